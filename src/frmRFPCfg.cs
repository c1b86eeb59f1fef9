/*
 * Main window of the RFP configuration tool. The constructor sets up tooltips, claims a
 * per-instance registry settings section, creates the AC, DC and load driver objects, then loads
 * the saved environment and picks the interface option. Running instances share two registry
 * counters under RegeditSettings: regIndex numbers the settings section each new instance gets,
 * and regInstance counts the instances still open. Dispose reverses this: it saves the
 * environment, deletes the instance's section unless it is RFPSettings1, lowers the open count and
 * closes the drivers if a connection was made.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace RFPCfgControl
{
	/// <summary>
	/// Summary description for frmRFPCfg.
	/// </summary>
	public partial class frmRFPCfg : System.Windows.Forms.Form
	{
		/// <summary>
		/// There is one driver object per module type. All three are created in the constructor and
		/// closed together in Dispose, but only while connectedFlag is true.
		/// </summary>
		private Elgar.ElgarRLD.Interop.IElgarRLD LDdriver;
		private Elgar.ElgarRDC.Interop.IElgarRDC DCdriver;
		private Elgar.ElgarRAC.Interop.IElgarRAC ACdriver;
        /// <summary>
        /// A comma-separated list of name=value options in which every listed option is false,
        /// including Simulate.
        /// </summary>
        public string standardInitOptions = "Cache=false, InterchangeCheck=false, QueryInstrStatus=false, RangeCheck=false, RecordCoercions=false, Simulate=false";

		private System.Windows.Forms.Button cmdReset;
		private System.Windows.Forms.TextBox txtIPAddress;
		private System.Windows.Forms.Label lblIPAddress;
		private System.Windows.Forms.Button cmdConnect;
		private System.Windows.Forms.RadioButton optClose;
		public System.Windows.Forms.Label lblMeasVolt;
		public System.Windows.Forms.Label lblMeasCurr;
		public System.Windows.Forms.Button cmdMeasure;
		public System.Windows.Forms.TextBox txtMeasVolt;
		public System.Windows.Forms.TextBox txtMeasCurr;
		public System.Windows.Forms.RadioButton optOnceMeas;
		public System.Windows.Forms.Button cmdstopMeas;
		private System.Windows.Forms.RadioButton optOpen;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox fraOutput;
		public System.Windows.Forms.GroupBox fraMeas;
		private System.Windows.Forms.GroupBox fraConfigSelect;
		private System.Windows.Forms.Button cmdConfigure;
		public System.Windows.Forms.Label lblSlotChannel;
		private System.Windows.Forms.RadioButton optSingle;
		private System.Windows.Forms.RadioButton optPhase;
		private System.Windows.Forms.RadioButton optSeries;
		private System.Windows.Forms.RadioButton optParallel;
        private System.Windows.Forms.RadioButton optACModule;
        private System.Windows.Forms.RadioButton optDCModule;
        private System.Windows.Forms.RadioButton optLDModule;
        private System.Windows.Forms.GroupBox fraModuleType;
        public System.Windows.Forms.TextBox txtChannels;
        private System.Windows.Forms.GroupBox fraSelection;
        private System.Windows.Forms.Button cmdResetChannels;
		private System.Windows.Forms.StatusBar statusBarEvent;
		private System.Windows.Forms.StatusBarPanel statusBarPanelEvent;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.ListBox listBoxModules;

		public string resourceDesc;
		private string ipAddressStr;
		private string moduleTypeStr;
		private string groupTypeStr;
		private string outputStateStr;
		private string txtAddressStr;
		private string measTypeStr;
		private string remoteStr;
		private string measCycleDelayStr;
		/// <summary>
		/// Name of the registry section this instance owns: "RFPSettings" followed by the number
		/// taken from regIndex. It is set once in the constructor, and Dispose uses it to decide
		/// whether to delete the section.
		/// </summary>
		private string regHeaderStr;
		private string regIndexStr;
		private string regInstanceStr;
		private string lastTxtChannels;
		private string moduleGroupStr;

		/// <summary>
		/// regIndex is the last section number handed out and regInstance is the number of
		/// instances still open. Both are mirrored in the shared RegeditSettings section, so every
		/// instance works from the same counts.
		/// </summary>
		private int regIndex;
		private int regInstance;
		private int lastOptModule;
		private int lastOptGroup;

        /// <summary>
        /// Dispose clears cycleFlag before any other step.
        /// </summary>
        public bool   cycleFlag;
		/// <summary>
		/// When true, Dispose closes all three drivers; when false, it leaves them untouched.
		/// </summary>
		public bool   connectedFlag;
		public bool   checkString;
        public string[] acVoltSet = new string[3];
        public string[] acCurrSet = new string[3];
        public string[] acPhaseSet = new string[3];
        public string modulesInfo;
        public string moduleConfiguration;
        public string acFreqSet;
        /// <summary>
        /// This array has a fixed size of 100 entries. popMCount is the index of the last one in use.
        /// </summary>
        public string[] popModules = new string[100]; 
        public int popMCount;
        public bool proceed;

        private System.Windows.Forms.Label lblModuleCurr;
        private System.Windows.Forms.TextBox txtModuleCurr;
        private System.Windows.Forms.TextBox txtModuleChan;
        private System.Windows.Forms.Label lblModuleChan;
        private System.Windows.Forms.TextBox txtModuleVolt;
        private System.Windows.Forms.Label lblModuleVolt;
        private System.Windows.Forms.Button cmdModuleExe;
        private System.Windows.Forms.Button cmdRefreshSettings;
        public System.Windows.Forms.RadioButton optCycleMeas;
        public System.Windows.Forms.TextBox txtChanMeas;
        public System.Windows.Forms.Label lblChanMeas;
        public System.Windows.Forms.TextBox txtCycleDelay;
        private System.Windows.Forms.Label lblCycleSec;
        private System.Windows.Forms.PictureBox picBoxOutput;
        private System.Windows.Forms.MenuItem menuItemRFPCC;
        private System.Windows.Forms.MenuItem menuItemENetTest;
        private System.Windows.Forms.MenuItem menuItemEVxiBrowse;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.MenuItem menuItemPrograms;
        private System.Windows.Forms.Label lblModulePhase;
        private System.Windows.Forms.TextBox txtModulePhase;
        private System.Windows.Forms.TextBox txtModuleFreq;
        private System.Windows.Forms.Label lblModuleFreq;
        public System.Windows.Forms.Label lblMeasPhase;
        public System.Windows.Forms.TextBox txtMeasPhase;
        public System.Windows.Forms.TextBox txtMeasFreq;
        public System.Windows.Forms.Label lblMeasFreq;
        private System.Windows.Forms.MenuItem menuItemMeas;
        private System.Windows.Forms.MenuItem menuItemACmodules;
        private System.Windows.Forms.MenuItem menuItemDCmodules;
        private System.Windows.Forms.MenuItem menuItemLDmodules;
        private System.Windows.Forms.Button cmdLastCfg;
        private System.Windows.Forms.GroupBox fraInterfaceType;
        private System.Windows.Forms.RadioButton optTypeLan;
        private System.Windows.Forms.RadioButton optTypeSim;
        private System.Windows.Forms.Label lblSimMode;
        private System.Windows.Forms.GroupBox fraModuleSettings;

		public frmRFPCfg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Passing this.components adds the tooltip to the form's container, so it is disposed
			// along with the other components in Dispose. The delays are in milliseconds: a tip
			// appears after 0.5 s, stays for 5 s, and takes 50 ms to reappear when moving between
			// controls. ShowAlways shows tips even when the form is inactive.
			System.Windows.Forms.ToolTip RFPCCToolTip = new System.Windows.Forms.ToolTip(this.components);
			RFPCCToolTip.AutoPopDelay = 5000;
			RFPCCToolTip.InitialDelay = 500;
			RFPCCToolTip.ReshowDelay = 50;
			RFPCCToolTip.ShowAlways = true;
			RFPCCToolTip.Active = true;
			RFPCCToolTip.SetToolTip(this.cmdConnect,"Connect PC to RFP with a known IP address");
			RFPCCToolTip.SetToolTip(this.cmdConfigure,"Configure modules as a group or single module");
			RFPCCToolTip.SetToolTip(this.txtIPAddress,"Enter an available IP address");
			RFPCCToolTip.SetToolTip(this.txtModuleChan,"Enter module channel number for the settings to be applied");
			RFPCCToolTip.SetToolTip(this.txtChanMeas,"Enter module channel number for quering measurement");
			RFPCCToolTip.SetToolTip(this.txtChannels,"Enter module channel numbers to be configured as a group");
			RFPCCToolTip.SetToolTip(this.pictureBoxLogo,"Company Logo");
			RFPCCToolTip.SetToolTip(this.cmdModuleExe,"Execute settings to RFP specified module channel");
			RFPCCToolTip.SetToolTip(this.cmdRefreshSettings,"Update steady state settings");
			RFPCCToolTip.SetToolTip(this.optClose,"Turn module(s) output ON");
			RFPCCToolTip.SetToolTip(this.optOpen,"Turn module(s) output OFF");
			RFPCCToolTip.SetToolTip(this.optCycleMeas,"Choice to cycle measurement on specified module channel");
			RFPCCToolTip.SetToolTip(this.optOnceMeas,"Choice to measure once on specified module channel");
			RFPCCToolTip.SetToolTip(this.cmdReset,"Reset all modules(*RST)");
			RFPCCToolTip.SetToolTip(this.cmdResetChannels,"Reset specified module channel");
			RFPCCToolTip.SetToolTip(this.txtModuleVolt,"Module(s) voltage setting");
			RFPCCToolTip.SetToolTip(this.txtModuleCurr,"Module(s) current setting");
			RFPCCToolTip.SetToolTip(this.txtModuleFreq,"Module(s) frequency setting");
			RFPCCToolTip.SetToolTip(this.txtCycleDelay,"Interval for cycling measurement");
			RFPCCToolTip.SetToolTip(this.cmdMeasure,"Start measurement");
			RFPCCToolTip.SetToolTip(this.cmdstopMeas,"Stop measurement");
			RFPCCToolTip.SetToolTip(this.txtMeasVolt,"Voltage measurement on module(s)");
			RFPCCToolTip.SetToolTip(this.txtMeasCurr,"Current measurement on module(s)");
			RFPCCToolTip.SetToolTip(this.txtMeasFreq,"Frequency measurement on module(s)");
			RFPCCToolTip.SetToolTip(this.listBoxModules,"Display of all module(s) in the RFP system");
			RFPCCToolTip.SetToolTip(this.optACModule,"Choice for selecting AC module(s) to be configured");
			RFPCCToolTip.SetToolTip(this.optDCModule,"Choice for selecting DC module(s) to be configured");
			RFPCCToolTip.SetToolTip(this.optLDModule,"Choice for selecting Load module(s) to be configured");
			RFPCCToolTip.SetToolTip(this.optParallel,"Choice for configuring modules as a parallel group");
			RFPCCToolTip.SetToolTip(this.optSeries,"Choice for configuring modules as a series group");
			RFPCCToolTip.SetToolTip(this.optPhase,"Choice for configuring modules as a phase group");
			RFPCCToolTip.SetToolTip(this.optSingle,"Choice for configuring module as a single module");
			RFPCCToolTip.SetToolTip(this.cmdLastCfg,"Click to show last configuration");

            // GetProcessesByName also returns the current process, so more than one match means
            // another process with the same name is already running.
            Process p = Process.GetCurrentProcess();
			System.Diagnostics.Process[] processes = Process.GetProcessesByName(p.ProcessName);
			string msg;
			DialogResult response;
			if (processes.Length > 1)
			{
				msg =  "A previous instance of this\n";
				msg += "program is already running.\n";
				msg += "Do you want to start a new instance ?\n";
				response =  MessageBox.Show(msg,"RFPCfgControl",MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
				if (response == DialogResult.No)
				{
					// Exiting here happens before either registry counter changes and before any
					// driver is created, so a declined start leaves the registry as it was.
					Environment.Exit(0);
				}
				// Worked example: with one instance open, both counters are 1. A second start
				// reads 1, saves regIndex 2 and regInstance 2, and takes RFPSettings2; a third
				// takes RFPSettings3 with regInstance 3. If the second then closes, regInstance
				// drops to 2 but regIndex stays 3, so the next start takes RFPSettings4. A missing
				// value reads as "1", and non-numeric text makes Convert.ToInt32 throw.
				regIndexStr = RegistryCall.GetSetting("RegeditSettings","regIndex","1");
				regIndex = Convert.ToInt32(regIndexStr);
				regIndex++;
				regIndexStr = Convert.ToString(regIndex);
				regHeaderStr = "RFPSettings" + regIndexStr;
				RegistryCall.SaveSetting("RegeditSettings","regIndex",regIndexStr);
				regInstanceStr = RegistryCall.GetSetting("RegeditSettings","regInstance","1");
				regInstance = Convert.ToInt32(regInstanceStr);
				regInstance++;
				regInstanceStr = Convert.ToString(regInstance);
				RegistryCall.SaveSetting("RegeditSettings","regInstance",regInstanceStr);
			}
			else 
			{	
				// A lone instance resets both counters to 1 whatever they held before, so values
				// left over from earlier runs do not matter and it always uses RFPSettings1.
				regIndex = 1;
				regHeaderStr = "RFPSettings1";
				regIndexStr = Convert.ToString(regIndex);
				RegistryCall.SaveSetting("RegeditSettings","regIndex",regIndexStr);
				regInstance = 1;
				regInstanceStr = Convert.ToString(regInstance);
				RegistryCall.SaveSetting("RegeditSettings","regInstance",regInstanceStr);
			}
			// The drivers are created after regHeaderStr is fixed. getEnvironment and
			// updateMainForm run only after the module list box has been emptied.
			ACdriver = new Elgar.ElgarRAC.Interop.ElgarRACClass();
			DCdriver = new Elgar.ElgarRDC.Interop.ElgarRDCClass();
			LDdriver = new Elgar.ElgarRLD.Interop.ElgarRLDClass();
			listBoxModules.Items.Clear();
			getEnvironment();
			updateMainForm();
            // busType is read after getEnvironment has run. "0" selects the simulated interface
            // and disables the IP address box; any other value, null included, selects LAN.
            if (globalVarClass.busType == "0")
            {
                optTypeSim.Checked = true;
                txtIPAddress.Enabled = false;
            }
            else
            {
                optTypeLan.Checked = true;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// cycleFlag is cleared first. The environment is then saved while regHeaderStr and the
			// counters still hold this instance's values.
			cycleFlag = false;
			SaveEnvironment();
			// Only sections numbered above one are deleted, so RFPSettings1 persists from one run
			// to the next, while later sections last only as long as their instance.
			if (regHeaderStr != "RFPSettings1")
			{
				RegistryCall.DeleteSetting(regHeaderStr); 
			}
			// The open count is re-read from the registry rather than taken from the field,
			// because other instances may have changed it since this one started. For example, a
			// stored 3 becomes 2.
			regInstanceStr = RegistryCall.GetSetting("RegeditSettings","regInstance","1");
			regInstance = Convert.ToInt32(regInstanceStr);
			regInstance--;
			regInstanceStr = Convert.ToString(regInstance);
			RegistryCall.SaveSetting("RegeditSettings","regInstance",regInstanceStr);
			// When the last instance closes, regIndex is also written as 0, so both counters end
			// at zero; the next lone start sets them back to 1.
			if (regInstance == 0)
			{
				regInstanceStr = Convert.ToString(regInstance);
				RegistryCall.SaveSetting("RegeditSettings","regIndex",regInstanceStr);
			}
			// The drivers are closed in the order AC, DC, load. The flag is then cleared so that a
			// second Dispose call does not close them again.
			if (connectedFlag == true)
			{
			    ACdriver.Close();
			    DCdriver.Close();
			    LDdriver.Close();
    			connectedFlag = false;
			}
			
			// Only the component disposal depends on the disposing argument; the registry
			// bookkeeping and driver closing above run on every call.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	}
}
