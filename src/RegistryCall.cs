using System;
using Microsoft;
using Microsoft.Win32;
using System.Windows.Forms;
namespace RFPCfgControl
{
    public class RegistryCall
    {
        private static String FormRegKey(String sSect)
        {
            //Returns the section name unchanged as the registry key path
            return sSect;
        }

        public static void SaveSetting(String Section, String Key, string Setting)
        {
            //Save Key/Setting pair to the specified section
            String regKey = FormRegKey(Section);
            // CreateSubKey opens the section if it exists and creates it otherwise, under the
            // per-user application registry key.
            RegistryKey appKey = Application.UserAppDataRegistry;
            RegistryKey sectionKey =
            appKey.CreateSubKey(regKey);
            appKey.Close();
            //This sets the HKEY_CURRENT_USER\Software\[Company Name]\
            //[Product Name]\[Section]\Key
            if (sectionKey == null)
            {
                return;
            }
            // Any failure while writing is swallowed, so the caller gets no sign that the setting
            // was not saved.
            try
            {
                sectionKey.SetValue(Key, Setting);
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                // Runs on both the success and the failure path, so the key handle is always
                // released.
                sectionKey.Close();
            }
        }

        /// <summary>
        /// A missing section returns Default, with null turned into an empty string. A value that
        /// is present but not a string returns null.
        /// </summary>
        public static String GetSetting(String Section, String Key, String Default)
        {
            //Get a key value from a specific section

            if (Default == null)
            {
                Default = "";
            }
            String regKey = FormRegKey(Section);

            RegistryKey appKey = Application.UserAppDataRegistry;
            RegistryKey sectionKey = appKey.OpenSubKey(regKey);
            appKey.Close();

            //This retrieves the HKEY_CURRENT_USER\Software\[Company Name]\
            //     [Product Name]\[Section]\Key
            if (sectionKey != null)
            {
                // A missing value inside an existing section gives Default here, not null.
                Object st = sectionKey.GetValue(Key, Default);
                // Closed before the type check, so none of the return paths below leave the handle
                // open.
                sectionKey.Close();
                if (st != null)
                {
                    if (!(st is String))
                    {
                        //the returned value is invalid
                        return null;
                    }

                    return (string)st;
                }
                else
                {//the returned value is null
                    return null;
                }
            }
            else
            {
                return Default;
            }
        }

        /// <summary>
        /// Key is a subkey path under the per-user application key. A null key and any delete
        /// failure both return quietly.
        /// </summary>
        public static void DeleteSetting(String Key)
        {
            //Delete the given key and all of its subkeys

            if (Key == null)
            {
                return;
            }
            RegistryKey appKey = Application.UserAppDataRegistry;
            try
            {
                appKey.DeleteSubKeyTree(Key);
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                // Closes the application key opened for the delete, whether the delete worked or
                // not.
                appKey.Close();
            }
        }
    }
}
