using System;

namespace RFPCfgControl
{
    /// <summary>
    /// Holds session values as static strings, so one copy is shared across every form in the
    /// process. Each starts as an empty string, never null, until something assigns it.
    /// </summary>
    public class globalVarClass
    {
        private static String m_globalVar = "";
        /// <summary>
        /// No check is made on the value; whatever text is assigned, including null, is returned
        /// unchanged.
        /// </summary>
        public static String busType
        {
            get { return m_globalVar; }
            set { m_globalVar = value; }
        }

        private static String m_globalVar1 = "";
        public static String ipAddress
        {
            get { return m_globalVar1; }
            set { m_globalVar1 = value; }
        }

        private static String m_globalVar2 = "";
        public static String measVoltage
        {
            get { return m_globalVar2; }
            set { m_globalVar2 = value; }
        }

        private static String m_globalVar3 = "";
        public static String measCurrent
        {
            get { return m_globalVar3; }
            set { m_globalVar3 = value; }
        }

        private static String m_globalVar4 = "";
        public static String measFrequency
        {
            get { return m_globalVar4; }
            set { m_globalVar4 = value; }
        }

        private static String m_globalVar5 = "";
        public static String measPhase
        {
            get { return m_globalVar5; }
            set { m_globalVar5 = value; }
        }

        private static String m_globalVar6 = "";
        public static String acChannel
        {
            get { return m_globalVar6; }
            set { m_globalVar6 = value; }
        }
    }
}
