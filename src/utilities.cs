using System;
using System.Reflection;


namespace RFPCfgControl
{
    public class utilities
    {
        /// <summary>
        /// Substring throws when length is negative or greater than the string length. For example,
        /// Left("ABCDE", 2) gives "AB".
        /// </summary>
        public static string Left(string param, int length)
        {
            //start at the beginning of the string and take the specified
            //number of characters and assign it a variable
            string result = param.Substring(0, length);
            //return the result of the operation
            return result;
        }

        /// <summary>
        /// Right("ABCDE", 2) starts at 5 - 2 = 3 and gives "DE". A length over param.Length makes
        /// the start index negative and throws.
        /// </summary>
        public static string Right(string param, int length)
        {
            //start at the character represented by the lenght of the string minus
            //the specified lenght and assign it a variable
            string result = param.Substring(param.Length - length, length);
            //return the result of the operation
            return result;
	    }

        /// <summary>
        /// Zero-based, unlike VB Mid. For example, Mid("ABCDE", 1, 3) gives "BCD".
        /// </summary>
        public static string Mid(string param, int startIndex, int length)
        {
            //start at the specified index in the string ang get N number of
            //characters depending on the lenght and assign it to a variable
            string result = param.Substring(startIndex, length);
            //return the result of the operation
            return result;
        }

        /// <summary>
        /// A startIndex equal to param.Length returns an empty string. Anything greater throws.
        /// </summary>
        public static string Mid(string param, int startIndex)
        {
            //start at the specified index and return all characters after it
            //and assign it to a variable
            string result = param.Substring(startIndex);
            //return the result of the operation
            return result;
        }

        /// <summary>
        /// Reads the version of the assembly that defines System.Int32, but the result is neither
        /// returned nor stored.
        /// </summary>
        public static void getVersion()
        {
            Type int32Type = Type.GetType("System.Int32");
            Assembly assembly = Assembly.GetAssembly(int32Type);
            AssemblyName assemblyName = assembly.GetName();
            Version version = assemblyName.Version;
        }
    }
}
