/*
 * Keeps one set of string values for the whole process in static fields, so any code in the
 * program reads and replaces the same copy through the paired properties. Each value starts as an
 * empty string, and no property checks, converts or locks what is assigned.
 */
using System;

namespace RFPCfgControl
{
    public class globalVarClass
    {
        /// <summary>
        /// Because of this initialiser, reading busType before any assignment yields "", not null;
        /// assigning null is still stored as null.
        /// </summary>
        private static String m_busType = "";
        public static String busType
        {
            get { return m_busType; }
            set { m_busType = value; }
        }

        private static String m_ipAddress = "";
        public static String ipAddress
        {
            get { return m_ipAddress; }
            set { m_ipAddress = value; }
        }

        private static String m_measVoltage = "";
        public static String measVoltage
        {
            get { return m_measVoltage; }
            set { m_measVoltage = value; }
        }

        private static String m_measCurrent = "";
        public static String measCurrent
        {
            get { return m_measCurrent; }
            set { m_measCurrent = value; }
        }

        private static String m_measFrequency = "";
        public static String measFrequency
        {
            get { return m_measFrequency; }
            set { m_measFrequency = value; }
        }

        private static String m_measPhase = "";
        public static String measPhase
        {
            get { return m_measPhase; }
            set { m_measPhase = value; }
        }

        private static String m_acChannel = "";
        public static String acChannel
        {
            get { return m_acChannel; }
            set { m_acChannel = value; }
        }
    }
}
