using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RFPCfgControl
{
    public partial class frmRFPCfg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds every control with layout suspended; settings and measurement groups start
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRFPCfg));
            cmdReset = new System.Windows.Forms.Button();
            txtIPAddress = new System.Windows.Forms.TextBox();
            lblIPAddress = new System.Windows.Forms.Label();
            cmdConnect = new System.Windows.Forms.Button();
            fraOutput = new System.Windows.Forms.GroupBox();
            optClose = new System.Windows.Forms.RadioButton();
            optOpen = new System.Windows.Forms.RadioButton();
            picBoxOutput = new System.Windows.Forms.PictureBox();
            txtMeasVolt = new System.Windows.Forms.TextBox();
            lblMeasVolt = new System.Windows.Forms.Label();
            txtMeasCurr = new System.Windows.Forms.TextBox();
            lblMeasCurr = new System.Windows.Forms.Label();
            fraMeas = new System.Windows.Forms.GroupBox();
            lblMeasFreq = new System.Windows.Forms.Label();
            txtMeasFreq = new System.Windows.Forms.TextBox();
            lblCycleSec = new System.Windows.Forms.Label();
            txtCycleDelay = new System.Windows.Forms.TextBox();
            lblChanMeas = new System.Windows.Forms.Label();
            txtChanMeas = new System.Windows.Forms.TextBox();
            optCycleMeas = new System.Windows.Forms.RadioButton();
            lblMeasPhase = new System.Windows.Forms.Label();
            txtMeasPhase = new System.Windows.Forms.TextBox();
            cmdstopMeas = new System.Windows.Forms.Button();
            optOnceMeas = new System.Windows.Forms.RadioButton();
            cmdMeasure = new System.Windows.Forms.Button();
            fraConfigSelect = new System.Windows.Forms.GroupBox();
            cmdLastCfg = new System.Windows.Forms.Button();
            fraSelection = new System.Windows.Forms.GroupBox();
            optParallel = new System.Windows.Forms.RadioButton();
            optSeries = new System.Windows.Forms.RadioButton();
            optSingle = new System.Windows.Forms.RadioButton();
            optPhase = new System.Windows.Forms.RadioButton();
            lblSlotChannel = new System.Windows.Forms.Label();
            txtChannels = new System.Windows.Forms.TextBox();
            cmdConfigure = new System.Windows.Forms.Button();
            fraModuleType = new System.Windows.Forms.GroupBox();
            optACModule = new System.Windows.Forms.RadioButton();
            optDCModule = new System.Windows.Forms.RadioButton();
            optLDModule = new System.Windows.Forms.RadioButton();
            fraModuleSettings = new System.Windows.Forms.GroupBox();
            lblModuleFreq = new System.Windows.Forms.Label();
            txtModuleFreq = new System.Windows.Forms.TextBox();
            cmdRefreshSettings = new System.Windows.Forms.Button();
            lblModulePhase = new System.Windows.Forms.Label();
            lblModuleCurr = new System.Windows.Forms.Label();
            txtModulePhase = new System.Windows.Forms.TextBox();
            txtModuleCurr = new System.Windows.Forms.TextBox();
            cmdModuleExe = new System.Windows.Forms.Button();
            txtModuleChan = new System.Windows.Forms.TextBox();
            lblModuleChan = new System.Windows.Forms.Label();
            txtModuleVolt = new System.Windows.Forms.TextBox();
            lblModuleVolt = new System.Windows.Forms.Label();
            cmdResetChannels = new System.Windows.Forms.Button();
            statusBarEvent = new System.Windows.Forms.StatusBar();
            statusBarPanelEvent = new System.Windows.Forms.StatusBarPanel();
            mainMenu = new System.Windows.Forms.MainMenu(this.components);
            menuItemFile = new System.Windows.Forms.MenuItem();
            menuItemExit = new System.Windows.Forms.MenuItem();
            menuItemPrograms = new System.Windows.Forms.MenuItem();
            menuItemRFPCC = new System.Windows.Forms.MenuItem();
            menuItemEVxiBrowse = new System.Windows.Forms.MenuItem();
            menuItemENetTest = new System.Windows.Forms.MenuItem();
            menuItemMeas = new System.Windows.Forms.MenuItem();
            menuItemACmodules = new System.Windows.Forms.MenuItem();
            menuItemDCmodules = new System.Windows.Forms.MenuItem();
            menuItemLDmodules = new System.Windows.Forms.MenuItem();
            menuItemHelp = new System.Windows.Forms.MenuItem();
            menuItemAbout = new System.Windows.Forms.MenuItem();
            listBoxModules = new System.Windows.Forms.ListBox();
            pictureBoxLogo = new System.Windows.Forms.PictureBox();
            fraInterfaceType = new System.Windows.Forms.GroupBox();
            optTypeLan = new System.Windows.Forms.RadioButton();
            optTypeSim = new System.Windows.Forms.RadioButton();
            lblSimMode = new System.Windows.Forms.Label();
            this.fraOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxOutput)).BeginInit();
            this.fraMeas.SuspendLayout();
            this.fraConfigSelect.SuspendLayout();
            this.fraSelection.SuspendLayout();
            this.fraModuleType.SuspendLayout();
            this.fraModuleSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.fraInterfaceType.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdReset
            // 
            this.cmdReset.Location = new System.Drawing.Point(210, 125);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new System.Drawing.Size(110, 30);
            this.cmdReset.TabIndex = 0;
            this.cmdReset.Text = "Reset &All";
            this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIPAddress.Location = new System.Drawing.Point(170, 38);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(105, 22);
            this.txtIPAddress.TabIndex = 6;
            this.txtIPAddress.Text = "255.255.255.255";
            this.txtIPAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtIPAddress.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Location = new System.Drawing.Point(184, 19);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(80, 13);
            this.lblIPAddress.TabIndex = 7;
            this.lblIPAddress.Text = "IP Address";
            this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdConnect
            // 
            this.cmdConnect.BackColor = System.Drawing.Color.SpringGreen;
            this.cmdConnect.Location = new System.Drawing.Point(280, 24);
            this.cmdConnect.Name = "cmdConnect";
            this.cmdConnect.Size = new System.Drawing.Size(58, 38);
            this.cmdConnect.TabIndex = 8;
            this.cmdConnect.Text = "S&tart";
            this.cmdConnect.UseVisualStyleBackColor = false;
            this.cmdConnect.Click += new System.EventHandler(this.cmdConnect_Click);
            // 
            // fraOutput
            // 
            this.fraOutput.Controls.Add(this.optClose);
            this.fraOutput.Controls.Add(this.optOpen);
            this.fraOutput.Controls.Add(this.picBoxOutput);
            this.fraOutput.Location = new System.Drawing.Point(210, 10);
            this.fraOutput.Name = "fraOutput";
            this.fraOutput.Size = new System.Drawing.Size(110, 75);
            this.fraOutput.TabIndex = 10;
            this.fraOutput.TabStop = false;
            this.fraOutput.Text = "Output :";
            // 
            // optClose
            // 
            this.optClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optClose.Location = new System.Drawing.Point(23, 47);
            this.optClose.Name = "optClose";
            this.optClose.Size = new System.Drawing.Size(39, 16);
            this.optClose.TabIndex = 1;
            this.optClose.Text = "On";
            this.optClose.CheckedChanged += new System.EventHandler(this.optClose_CheckedChanged);
            // 
            // optOpen
            // 
            this.optOpen.Checked = true;
            this.optOpen.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optOpen.Location = new System.Drawing.Point(23, 25);
            this.optOpen.Name = "optOpen";
            this.optOpen.Size = new System.Drawing.Size(39, 16);
            this.optOpen.TabIndex = 0;
            this.optOpen.TabStop = true;
            this.optOpen.Text = "Off";
            this.optOpen.CheckedChanged += new System.EventHandler(this.optOpen_CheckedChanged);
            // 
            // picBoxOutput
            // 
            this.picBoxOutput.Image = ((System.Drawing.Image)(resources.GetObject("picBoxOutput.Image")));
            this.picBoxOutput.Location = new System.Drawing.Point(68, 28);
            this.picBoxOutput.Name = "picBoxOutput";
            this.picBoxOutput.Size = new System.Drawing.Size(30, 32);
            this.picBoxOutput.TabIndex = 24;
            this.picBoxOutput.TabStop = false;
            this.picBoxOutput.Visible = false;
            // 
            // txtMeasVolt
            // 
            this.txtMeasVolt.BackColor = System.Drawing.SystemColors.WindowText;
            this.txtMeasVolt.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMeasVolt.ForeColor = System.Drawing.Color.Yellow;
            this.txtMeasVolt.Location = new System.Drawing.Point(80, 40);
            this.txtMeasVolt.Name = "txtMeasVolt";
            this.txtMeasVolt.Size = new System.Drawing.Size(75, 25);
            this.txtMeasVolt.TabIndex = 11;
            this.txtMeasVolt.Text = "000.00";
            this.txtMeasVolt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblMeasVolt
            // 
            this.lblMeasVolt.Location = new System.Drawing.Point(95, 24);
            this.lblMeasVolt.Name = "lblMeasVolt";
            this.lblMeasVolt.Size = new System.Drawing.Size(48, 16);
            this.lblMeasVolt.TabIndex = 12;
            this.lblMeasVolt.Text = "Voltage";
            this.lblMeasVolt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMeasCurr
            // 
            this.txtMeasCurr.BackColor = System.Drawing.SystemColors.WindowText;
            this.txtMeasCurr.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMeasCurr.ForeColor = System.Drawing.Color.Yellow;
            this.txtMeasCurr.Location = new System.Drawing.Point(160, 40);
            this.txtMeasCurr.Name = "txtMeasCurr";
            this.txtMeasCurr.Size = new System.Drawing.Size(75, 25);
            this.txtMeasCurr.TabIndex = 13;
            this.txtMeasCurr.Text = "000.00";
            this.txtMeasCurr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblMeasCurr
            // 
            this.lblMeasCurr.Location = new System.Drawing.Point(170, 24);
            this.lblMeasCurr.Name = "lblMeasCurr";
            this.lblMeasCurr.Size = new System.Drawing.Size(48, 16);
            this.lblMeasCurr.TabIndex = 14;
            this.lblMeasCurr.Text = "Current";
            this.lblMeasCurr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fraMeas
            // 
            this.fraMeas.Controls.Add(this.lblMeasFreq);
            this.fraMeas.Controls.Add(this.txtMeasFreq);
            this.fraMeas.Controls.Add(this.lblCycleSec);
            this.fraMeas.Controls.Add(this.txtCycleDelay);
            this.fraMeas.Controls.Add(this.lblChanMeas);
            this.fraMeas.Controls.Add(this.txtChanMeas);
            this.fraMeas.Controls.Add(this.optCycleMeas);
            this.fraMeas.Controls.Add(this.lblMeasPhase);
            this.fraMeas.Controls.Add(this.txtMeasPhase);
            this.fraMeas.Controls.Add(this.cmdstopMeas);
            this.fraMeas.Controls.Add(this.optOnceMeas);
            this.fraMeas.Controls.Add(this.cmdMeasure);
            this.fraMeas.Controls.Add(this.txtMeasVolt);
            this.fraMeas.Controls.Add(this.txtMeasCurr);
            this.fraMeas.Controls.Add(this.lblMeasVolt);
            this.fraMeas.Controls.Add(this.lblMeasCurr);
            this.fraMeas.Enabled = false;
            this.fraMeas.Location = new System.Drawing.Point(344, 192);
            this.fraMeas.Name = "fraMeas";
            this.fraMeas.Size = new System.Drawing.Size(328, 146);
            this.fraMeas.TabIndex = 15;
            this.fraMeas.TabStop = false;
            this.fraMeas.Text = "Measurements :";
            // 
            // lblMeasFreq
            // 
            this.lblMeasFreq.Location = new System.Drawing.Point(176, 75);
            this.lblMeasFreq.Name = "lblMeasFreq";
            this.lblMeasFreq.Size = new System.Drawing.Size(64, 16);
            this.lblMeasFreq.TabIndex = 27;
            this.lblMeasFreq.Text = "Frequency";
            this.lblMeasFreq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMeasFreq
            // 
            this.txtMeasFreq.BackColor = System.Drawing.SystemColors.WindowText;
            this.txtMeasFreq.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMeasFreq.ForeColor = System.Drawing.Color.Yellow;
            this.txtMeasFreq.Location = new System.Drawing.Point(240, 72);
            this.txtMeasFreq.Name = "txtMeasFreq";
            this.txtMeasFreq.Size = new System.Drawing.Size(75, 25);
            this.txtMeasFreq.TabIndex = 26;
            this.txtMeasFreq.Text = "000.00";
            this.txtMeasFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCycleSec
            // 
            this.lblCycleSec.Location = new System.Drawing.Point(103, 116);
            this.lblCycleSec.Name = "lblCycleSec";
            this.lblCycleSec.Size = new System.Drawing.Size(24, 16);
            this.lblCycleSec.TabIndex = 25;
            this.lblCycleSec.Text = "Sec.";
            // 
            // txtCycleDelay
            // 
            this.txtCycleDelay.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCycleDelay.Location = new System.Drawing.Point(61, 112);
            this.txtCycleDelay.Name = "txtCycleDelay";
            this.txtCycleDelay.Size = new System.Drawing.Size(40, 21);
            this.txtCycleDelay.TabIndex = 24;
            this.txtCycleDelay.Text = "1";
            this.txtCycleDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblChanMeas
            // 
            this.lblChanMeas.Location = new System.Drawing.Point(16, 24);
            this.lblChanMeas.Name = "lblChanMeas";
            this.lblChanMeas.Size = new System.Drawing.Size(48, 16);
            this.lblChanMeas.TabIndex = 23;
            this.lblChanMeas.Text = "Channel";
            // 
            // txtChanMeas
            // 
            this.txtChanMeas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtChanMeas.Location = new System.Drawing.Point(8, 40);
            this.txtChanMeas.Name = "txtChanMeas";
            this.txtChanMeas.Size = new System.Drawing.Size(65, 22);
            this.txtChanMeas.TabIndex = 22;
            this.txtChanMeas.Text = "1012";
            this.txtChanMeas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtChanMeas.TextChanged += new System.EventHandler(this.txtChanMeas_TextChanged);
            // 
            // optCycleMeas
            // 
            this.optCycleMeas.Location = new System.Drawing.Point(12, 115);
            this.optCycleMeas.Name = "optCycleMeas";
            this.optCycleMeas.Size = new System.Drawing.Size(56, 16);
            this.optCycleMeas.TabIndex = 21;
            this.optCycleMeas.Text = "Cycle";
            this.optCycleMeas.CheckedChanged += new System.EventHandler(this.optCycleMeas_CheckedChanged);
            // 
            // lblMeasPhase
            // 
            this.lblMeasPhase.Location = new System.Drawing.Point(245, 24);
            this.lblMeasPhase.Name = "lblMeasPhase";
            this.lblMeasPhase.Size = new System.Drawing.Size(64, 16);
            this.lblMeasPhase.TabIndex = 20;
            this.lblMeasPhase.Text = "Phase";
            this.lblMeasPhase.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMeasPhase
            // 
            this.txtMeasPhase.BackColor = System.Drawing.SystemColors.WindowText;
            this.txtMeasPhase.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMeasPhase.ForeColor = System.Drawing.Color.Yellow;
            this.txtMeasPhase.Location = new System.Drawing.Point(240, 40);
            this.txtMeasPhase.Name = "txtMeasPhase";
            this.txtMeasPhase.Size = new System.Drawing.Size(75, 25);
            this.txtMeasPhase.TabIndex = 19;
            this.txtMeasPhase.Text = "000.00";
            this.txtMeasPhase.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmdstopMeas
            // 
            this.cmdstopMeas.Location = new System.Drawing.Point(232, 106);
            this.cmdstopMeas.Name = "cmdstopMeas";
            this.cmdstopMeas.Size = new System.Drawing.Size(90, 30);
            this.cmdstopMeas.TabIndex = 18;
            this.cmdstopMeas.Text = "S&top";
            this.cmdstopMeas.Click += new System.EventHandler(this.cmdstopMeas_Click);
            // 
            // optOnceMeas
            // 
            this.optOnceMeas.Checked = true;
            this.optOnceMeas.Location = new System.Drawing.Point(12, 90);
            this.optOnceMeas.Name = "optOnceMeas";
            this.optOnceMeas.Size = new System.Drawing.Size(56, 16);
            this.optOnceMeas.TabIndex = 17;
            this.optOnceMeas.TabStop = true;
            this.optOnceMeas.Text = "Once";
            // 
            // cmdMeasure
            // 
            this.cmdMeasure.Location = new System.Drawing.Point(136, 106);
            this.cmdMeasure.Name = "cmdMeasure";
            this.cmdMeasure.Size = new System.Drawing.Size(90, 30);
            this.cmdMeasure.TabIndex = 15;
            this.cmdMeasure.Text = "Meas&ure";
            this.cmdMeasure.Click += new System.EventHandler(this.cmdMeasure_Click);
            // 
            // fraConfigSelect
            // 
            this.fraConfigSelect.Controls.Add(this.cmdLastCfg);
            this.fraConfigSelect.Controls.Add(this.fraSelection);
            this.fraConfigSelect.Controls.Add(this.lblSlotChannel);
            this.fraConfigSelect.Controls.Add(this.txtChannels);
            this.fraConfigSelect.Controls.Add(this.cmdConfigure);
            this.fraConfigSelect.Controls.Add(this.fraModuleType);
            this.fraConfigSelect.Location = new System.Drawing.Point(8, 192);
            this.fraConfigSelect.Name = "fraConfigSelect";
            this.fraConfigSelect.Size = new System.Drawing.Size(330, 233);
            this.fraConfigSelect.TabIndex = 17;
            this.fraConfigSelect.TabStop = false;
            this.fraConfigSelect.Text = "Configuration Setup :";
            // 
            // cmdLastCfg
            // 
            this.cmdLastCfg.Location = new System.Drawing.Point(8, 200);
            this.cmdLastCfg.Name = "cmdLastCfg";
            this.cmdLastCfg.Size = new System.Drawing.Size(312, 24);
            this.cmdLastCfg.TabIndex = 23;
            this.cmdLastCfg.Text = "Refresh to Last Configuration";
            this.cmdLastCfg.Click += new System.EventHandler(this.cmdLastCfg_Click);
            // 
            // fraSelection
            // 
            this.fraSelection.Controls.Add(this.optParallel);
            this.fraSelection.Controls.Add(this.optSeries);
            this.fraSelection.Controls.Add(this.optSingle);
            this.fraSelection.Controls.Add(this.optPhase);
            this.fraSelection.Location = new System.Drawing.Point(160, 24);
            this.fraSelection.Name = "fraSelection";
            this.fraSelection.Size = new System.Drawing.Size(160, 112);
            this.fraSelection.TabIndex = 21;
            this.fraSelection.TabStop = false;
            this.fraSelection.Text = "Selections :";
            // 
            // optParallel
            // 
            this.optParallel.Checked = true;
            this.optParallel.Location = new System.Drawing.Point(20, 24);
            this.optParallel.Name = "optParallel";
            this.optParallel.Size = new System.Drawing.Size(104, 16);
            this.optParallel.TabIndex = 0;
            this.optParallel.TabStop = true;
            this.optParallel.Text = "Parallel Group";
            this.optParallel.CheckedChanged += new System.EventHandler(this.optParallel_CheckedChanged);
            // 
            // optSeries
            // 
            this.optSeries.Location = new System.Drawing.Point(20, 44);
            this.optSeries.Name = "optSeries";
            this.optSeries.Size = new System.Drawing.Size(104, 16);
            this.optSeries.TabIndex = 1;
            this.optSeries.Text = "Series Group";
            this.optSeries.CheckedChanged += new System.EventHandler(this.optSeries_CheckedChanged);
            // 
            // optSingle
            // 
            this.optSingle.Location = new System.Drawing.Point(20, 84);
            this.optSingle.Name = "optSingle";
            this.optSingle.Size = new System.Drawing.Size(104, 16);
            this.optSingle.TabIndex = 3;
            this.optSingle.Text = "Single Module";
            this.optSingle.CheckedChanged += new System.EventHandler(this.optSingle_CheckedChanged);
            // 
            // optPhase
            // 
            this.optPhase.Location = new System.Drawing.Point(20, 64);
            this.optPhase.Name = "optPhase";
            this.optPhase.Size = new System.Drawing.Size(96, 16);
            this.optPhase.TabIndex = 2;
            this.optPhase.Text = "Phase Group";
            this.optPhase.CheckedChanged += new System.EventHandler(this.optPhase_CheckedChanged);
            // 
            // lblSlotChannel
            // 
            this.lblSlotChannel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSlotChannel.Location = new System.Drawing.Point(8, 144);
            this.lblSlotChannel.Name = "lblSlotChannel";
            this.lblSlotChannel.Size = new System.Drawing.Size(224, 16);
            this.lblSlotChannel.TabIndex = 20;
            this.lblSlotChannel.Text = "Enter channels to be grouped (x,y,z,...)";
            // 
            // txtChannels
            // 
            this.txtChannels.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtChannels.Location = new System.Drawing.Point(10, 165);
            this.txtChannels.Name = "txtChannels";
            this.txtChannels.Size = new System.Drawing.Size(184, 22);
            this.txtChannels.TabIndex = 19;
            this.txtChannels.Text = "8,10,12";
            this.txtChannels.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtChannels.TextChanged += new System.EventHandler(this.txtChannels_TextChanged);
            // 
            // cmdConfigure
            // 
            this.cmdConfigure.Location = new System.Drawing.Point(200, 163);
            this.cmdConfigure.Name = "cmdConfigure";
            this.cmdConfigure.Size = new System.Drawing.Size(120, 30);
            this.cmdConfigure.TabIndex = 18;
            this.cmdConfigure.Text = "Confi&gure...";
            this.cmdConfigure.Click += new System.EventHandler(this.cmdConfigure_Click);
            // 
            // fraModuleType
            // 
            this.fraModuleType.Controls.Add(this.optACModule);
            this.fraModuleType.Controls.Add(this.optDCModule);
            this.fraModuleType.Controls.Add(this.optLDModule);
            this.fraModuleType.Location = new System.Drawing.Point(8, 24);
            this.fraModuleType.Name = "fraModuleType";
            this.fraModuleType.Size = new System.Drawing.Size(144, 112);
            this.fraModuleType.TabIndex = 22;
            this.fraModuleType.TabStop = false;
            this.fraModuleType.Text = "Module Type :";
            // 
            // optACModule
            // 
            this.optACModule.Checked = true;
            this.optACModule.Location = new System.Drawing.Point(20, 30);
            this.optACModule.Name = "optACModule";
            this.optACModule.Size = new System.Drawing.Size(96, 16);
            this.optACModule.TabIndex = 0;
            this.optACModule.TabStop = true;
            this.optACModule.Text = "AC Module(s)";
            this.optACModule.CheckedChanged += new System.EventHandler(this.optACModule_CheckedChanged);
            // 
            // optDCModule
            // 
            this.optDCModule.Location = new System.Drawing.Point(20, 55);
            this.optDCModule.Name = "optDCModule";
            this.optDCModule.Size = new System.Drawing.Size(96, 16);
            this.optDCModule.TabIndex = 1;
            this.optDCModule.Text = "DC Module(s)";
            this.optDCModule.CheckedChanged += new System.EventHandler(this.optDCModule_CheckedChanged);
            // 
            // optLDModule
            // 
            this.optLDModule.Location = new System.Drawing.Point(20, 80);
            this.optLDModule.Name = "optLDModule";
            this.optLDModule.Size = new System.Drawing.Size(104, 16);
            this.optLDModule.TabIndex = 2;
            this.optLDModule.Text = "Load Module(s)";
            this.optLDModule.CheckedChanged += new System.EventHandler(this.optLDModule_CheckedChanged);
            // 
            // fraModuleSettings
            // 
            this.fraModuleSettings.Controls.Add(this.lblModuleFreq);
            this.fraModuleSettings.Controls.Add(this.txtModuleFreq);
            this.fraModuleSettings.Controls.Add(this.cmdRefreshSettings);
            this.fraModuleSettings.Controls.Add(this.lblModulePhase);
            this.fraModuleSettings.Controls.Add(this.lblModuleCurr);
            this.fraModuleSettings.Controls.Add(this.txtModulePhase);
            this.fraModuleSettings.Controls.Add(this.txtModuleCurr);
            this.fraModuleSettings.Controls.Add(this.cmdModuleExe);
            this.fraModuleSettings.Controls.Add(this.txtModuleChan);
            this.fraModuleSettings.Controls.Add(this.lblModuleChan);
            this.fraModuleSettings.Controls.Add(this.txtModuleVolt);
            this.fraModuleSettings.Controls.Add(this.lblModuleVolt);
            this.fraModuleSettings.Controls.Add(this.cmdReset);
            this.fraModuleSettings.Controls.Add(this.cmdResetChannels);
            this.fraModuleSettings.Controls.Add(this.fraOutput);
            this.fraModuleSettings.Enabled = false;
            this.fraModuleSettings.Location = new System.Drawing.Point(344, 18);
            this.fraModuleSettings.Name = "fraModuleSettings";
            this.fraModuleSettings.Size = new System.Drawing.Size(328, 172);
            this.fraModuleSettings.TabIndex = 18;
            this.fraModuleSettings.TabStop = false;
            this.fraModuleSettings.Text = "AC Module Settings :";
            // 
            // lblModuleFreq
            // 
            this.lblModuleFreq.Location = new System.Drawing.Point(142, 30);
            this.lblModuleFreq.Name = "lblModuleFreq";
            this.lblModuleFreq.Size = new System.Drawing.Size(63, 16);
            this.lblModuleFreq.TabIndex = 22;
            this.lblModuleFreq.Text = "Frequency";
            this.lblModuleFreq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtModuleFreq
            // 
            this.txtModuleFreq.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtModuleFreq.Location = new System.Drawing.Point(142, 48);
            this.txtModuleFreq.Name = "txtModuleFreq";
            this.txtModuleFreq.Size = new System.Drawing.Size(62, 22);
            this.txtModuleFreq.TabIndex = 21;
            this.txtModuleFreq.Text = "999.999";
            this.txtModuleFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmdRefreshSettings
            // 
            this.cmdRefreshSettings.Location = new System.Drawing.Point(75, 31);
            this.cmdRefreshSettings.Name = "cmdRefreshSettings";
            this.cmdRefreshSettings.Size = new System.Drawing.Size(62, 40);
            this.cmdRefreshSettings.TabIndex = 20;
            this.cmdRefreshSettings.Text = "Re&fresh Settings";
            this.cmdRefreshSettings.Click += new System.EventHandler(this.cmdRefreshSettings_Click);
            // 
            // lblModulePhase
            // 
            this.lblModulePhase.Location = new System.Drawing.Point(137, 78);
            this.lblModulePhase.Name = "lblModulePhase";
            this.lblModulePhase.Size = new System.Drawing.Size(72, 16);
            this.lblModulePhase.TabIndex = 14;
            this.lblModulePhase.Text = "Phase";
            this.lblModulePhase.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblModulePhase.Click += new System.EventHandler(this.lblModuleFreq_Click);
            // 
            // lblModuleCurr
            // 
            this.lblModuleCurr.Location = new System.Drawing.Point(82, 78);
            this.lblModuleCurr.Name = "lblModuleCurr";
            this.lblModuleCurr.Size = new System.Drawing.Size(48, 16);
            this.lblModuleCurr.TabIndex = 13;
            this.lblModuleCurr.Text = "Current";
            this.lblModuleCurr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtModulePhase
            // 
            this.txtModulePhase.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtModulePhase.Location = new System.Drawing.Point(142, 95);
            this.txtModulePhase.Name = "txtModulePhase";
            this.txtModulePhase.Size = new System.Drawing.Size(62, 22);
            this.txtModulePhase.TabIndex = 12;
            this.txtModulePhase.Text = "999.999";
            this.txtModulePhase.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtModulePhase.TextChanged += new System.EventHandler(this.txtModulePhase_TextChanged);
            // 
            // txtModuleCurr
            // 
            this.txtModuleCurr.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtModuleCurr.Location = new System.Drawing.Point(75, 95);
            this.txtModuleCurr.Name = "txtModuleCurr";
            this.txtModuleCurr.Size = new System.Drawing.Size(62, 22);
            this.txtModuleCurr.TabIndex = 11;
            this.txtModuleCurr.Text = "999.999";
            this.txtModuleCurr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmdModuleExe
            // 
            this.cmdModuleExe.Location = new System.Drawing.Point(8, 125);
            this.cmdModuleExe.Name = "cmdModuleExe";
            this.cmdModuleExe.Size = new System.Drawing.Size(196, 30);
            this.cmdModuleExe.TabIndex = 10;
            this.cmdModuleExe.Text = "E&xecute";
            this.cmdModuleExe.Click += new System.EventHandler(this.cmdModuleExe_Click);
            // 
            // txtModuleChan
            // 
            this.txtModuleChan.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtModuleChan.Location = new System.Drawing.Point(8, 48);
            this.txtModuleChan.Name = "txtModuleChan";
            this.txtModuleChan.Size = new System.Drawing.Size(62, 22);
            this.txtModuleChan.TabIndex = 5;
            this.txtModuleChan.Text = "7";
            this.txtModuleChan.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblModuleChan
            // 
            this.lblModuleChan.Location = new System.Drawing.Point(19, 31);
            this.lblModuleChan.Name = "lblModuleChan";
            this.lblModuleChan.Size = new System.Drawing.Size(48, 16);
            this.lblModuleChan.TabIndex = 4;
            this.lblModuleChan.Text = "Channel";
            // 
            // txtModuleVolt
            // 
            this.txtModuleVolt.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtModuleVolt.Location = new System.Drawing.Point(8, 95);
            this.txtModuleVolt.Name = "txtModuleVolt";
            this.txtModuleVolt.Size = new System.Drawing.Size(62, 22);
            this.txtModuleVolt.TabIndex = 9;
            this.txtModuleVolt.Text = "999.999";
            this.txtModuleVolt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblModuleVolt
            // 
            this.lblModuleVolt.Location = new System.Drawing.Point(16, 78);
            this.lblModuleVolt.Name = "lblModuleVolt";
            this.lblModuleVolt.Size = new System.Drawing.Size(48, 16);
            this.lblModuleVolt.TabIndex = 3;
            this.lblModuleVolt.Text = "Voltage";
            this.lblModuleVolt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdResetChannels
            // 
            this.cmdResetChannels.Location = new System.Drawing.Point(210, 90);
            this.cmdResetChannels.Name = "cmdResetChannels";
            this.cmdResetChannels.Size = new System.Drawing.Size(110, 30);
            this.cmdResetChannels.TabIndex = 19;
            this.cmdResetChannels.Text = "Reset C&hannel(s)";
            this.cmdResetChannels.Click += new System.EventHandler(this.cmdResetChannels_Click);
            // 
            // statusBarEvent
            // 
            this.statusBarEvent.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusBarEvent.Location = new System.Drawing.Point(0, 428);
            this.statusBarEvent.Name = "statusBarEvent";
            this.statusBarEvent.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelEvent});
            this.statusBarEvent.ShowPanels = true;
            this.statusBarEvent.Size = new System.Drawing.Size(680, 29);
            this.statusBarEvent.TabIndex = 20;
            this.statusBarEvent.Text = "Ready...";
            // 
            // statusBarPanelEvent
            // 
            this.statusBarPanelEvent.Name = "statusBarPanelEvent";
            this.statusBarPanelEvent.Text = "Ready...";
            this.statusBarPanelEvent.Width = 700;
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFile,
            this.menuItemPrograms,
            this.menuItemMeas,
            this.menuItemHelp});
            // 
            // menuItemFile
            // 
            this.menuItemFile.Index = 0;
            this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemExit});
            this.menuItemFile.Text = "File";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Enabled = false;
            this.menuItemExit.Index = 0;
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemPrograms
            // 
            this.menuItemPrograms.Index = 1;
            this.menuItemPrograms.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemRFPCC,
            this.menuItemEVxiBrowse,
            this.menuItemENetTest});
            this.menuItemPrograms.Text = "Programs";
            // 
            // menuItemRFPCC
            // 
            this.menuItemRFPCC.Index = 0;
            this.menuItemRFPCC.Text = "RFP Cfg Control";
            this.menuItemRFPCC.Click += new System.EventHandler(this.menuItemRFPCC_Click);
            // 
            // menuItemEVxiBrowse
            // 
            this.menuItemEVxiBrowse.Index = 1;
            this.menuItemEVxiBrowse.Text = "EVxiBrowse";
            this.menuItemEVxiBrowse.Click += new System.EventHandler(this.menuItemEVxiBrowse_Click);
            // 
            // menuItemENetTest
            // 
            this.menuItemENetTest.Index = 2;
            this.menuItemENetTest.Text = "ENetTest";
            this.menuItemENetTest.Click += new System.EventHandler(this.menuItemENetTest_Click);
            // 
            // menuItemMeas
            // 
            this.menuItemMeas.Index = 2;
            this.menuItemMeas.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemACmodules,
            this.menuItemDCmodules,
            this.menuItemLDmodules});
            this.menuItemMeas.Text = "Measurements";
            // 
            // menuItemACmodules
            // 
            this.menuItemACmodules.Index = 0;
            this.menuItemACmodules.Text = "AC Module(s)";
            this.menuItemACmodules.Click += new System.EventHandler(this.menuItemACmodules_Click);
            // 
            // menuItemDCmodules
            // 
            this.menuItemDCmodules.Enabled = false;
            this.menuItemDCmodules.Index = 1;
            this.menuItemDCmodules.Text = "DC Module(s)";
            // 
            // menuItemLDmodules
            // 
            this.menuItemLDmodules.Enabled = false;
            this.menuItemLDmodules.Index = 2;
            this.menuItemLDmodules.Text = "Load Module(s)";
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Index = 3;
            this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAbout});
            this.menuItemHelp.Text = "Help";
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Index = 0;
            this.menuItemAbout.Text = "About";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // listBoxModules
            // 
            this.listBoxModules.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxModules.HorizontalScrollbar = true;
            this.listBoxModules.ItemHeight = 14;
            this.listBoxModules.Items.AddRange(new object[] {
            "Slot     Model\t\t      Serial Number\t     Fw. Version",
            "1         RFP-C1LAN-000-1F00\t      0719A02423\t     3.001.000xL",
            "2         RFP-A1LAN-000-1F00\t      0719A02424\t     3.001.000xL",
            "3         RFP-A1LAN-000-1F00\t      0719A02425\t     3.001.000xL",
            "4         RFP-A1LAN-000-1F00\t      0719A02426\t     3.001.000xL",
            "5         RFP-D1LAN-000-1F00\t      0719A02427\t     3.001.000xL",
            "6         RFP-D1LAN-000-1F00\t      0719A02427\t     3.001.000xL",
            "7         RFP-L1LAN-000-1F00\t      0719A02429\t     3.001.000xL"});
            this.listBoxModules.Location = new System.Drawing.Point(8, 72);
            this.listBoxModules.Name = "listBoxModules";
            this.listBoxModules.Size = new System.Drawing.Size(330, 116);
            this.listBoxModules.TabIndex = 22;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
            this.pictureBoxLogo.Location = new System.Drawing.Point(512, 384);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(160, 40);
            this.pictureBoxLogo.TabIndex = 23;
            this.pictureBoxLogo.TabStop = false;
            // 
            // fraInterfaceType
            // 
            this.fraInterfaceType.Controls.Add(this.optTypeLan);
            this.fraInterfaceType.Controls.Add(this.optTypeSim);
            this.fraInterfaceType.Location = new System.Drawing.Point(8, 20);
            this.fraInterfaceType.Name = "fraInterfaceType";
            this.fraInterfaceType.Size = new System.Drawing.Size(157, 40);
            this.fraInterfaceType.TabIndex = 24;
            this.fraInterfaceType.TabStop = false;
            this.fraInterfaceType.Text = "Interface Type :";
            // 
            // optTypeLan
            // 
            this.optTypeLan.Location = new System.Drawing.Point(99, 16);
            this.optTypeLan.Name = "optTypeLan";
            this.optTypeLan.Size = new System.Drawing.Size(48, 16);
            this.optTypeLan.TabIndex = 1;
            this.optTypeLan.Text = "LAN";
            this.optTypeLan.CheckedChanged += new System.EventHandler(this.optTypeLan_CheckedChanged);
            // 
            // optTypeSim
            // 
            this.optTypeSim.Checked = true;
            this.optTypeSim.Location = new System.Drawing.Point(13, 16);
            this.optTypeSim.Name = "optTypeSim";
            this.optTypeSim.Size = new System.Drawing.Size(76, 16);
            this.optTypeSim.TabIndex = 0;
            this.optTypeSim.TabStop = true;
            this.optTypeSim.Text = "Simulation";
            this.optTypeSim.CheckedChanged += new System.EventHandler(this.optTypeSim_CheckedChanged);
            // 
            // lblSimMode
            // 
            this.lblSimMode.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSimMode.ForeColor = System.Drawing.Color.Red;
            this.lblSimMode.Location = new System.Drawing.Point(360, 347);
            this.lblSimMode.Name = "lblSimMode";
            this.lblSimMode.Size = new System.Drawing.Size(304, 32);
            this.lblSimMode.TabIndex = 25;
            this.lblSimMode.Text = "Simulation Mode";
            this.lblSimMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmRFPCfg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(680, 457);
            this.Controls.Add(this.lblSimMode);
            this.Controls.Add(this.fraInterfaceType);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.listBoxModules);
            this.Controls.Add(this.statusBarEvent);
            this.Controls.Add(this.fraConfigSelect);
            this.Controls.Add(this.fraMeas);
            this.Controls.Add(this.cmdConnect);
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.fraModuleSettings);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu;
            this.Name = "frmRFPCfg";
            this.Text = "RFP Configuration Control Program Rev 1.0.1.0 Beta 1";
            this.Load += new System.EventHandler(this.frmRFPCfg_Load);
            this.fraOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxOutput)).EndInit();
            this.fraMeas.ResumeLayout(false);
            this.fraMeas.PerformLayout();
            this.fraConfigSelect.ResumeLayout(false);
            this.fraConfigSelect.PerformLayout();
            this.fraSelection.ResumeLayout(false);
            this.fraModuleType.ResumeLayout(false);
            this.fraModuleSettings.ResumeLayout(false);
            this.fraModuleSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.fraInterfaceType.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
