/*
 * Reads AC output measurements (voltage, current, frequency, phase, real and apparent power, power
 * factor and crest factor) and shows them in text boxes, either once or repeatedly with a pause
 * given in seconds. The Measure button goes one of two ways. When busType is "0" it runs a
 * simulation built from globalVarClass setpoints with small random variation. Otherwise it
 * initializes the AC driver once, using settings from the open frmRFPCfg form, and then queries
 * the selected channel. initMeasFlag records whether the driver is open, so Stop and Dispose close
 * it only then. Cycle mode loops on the UI thread and pumps messages through WaitInMsec, so a Stop
 * click can clear cycleMeasFlag and end the loop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Elgar.ElgarRAC.Interop;
using Elgar.ElgarRDC.Interop;
using Elgar.ElgarRLD.Interop;

namespace RFPCfgControl
{
	public class frmMeas : System.Windows.Forms.Form
	{
		private Elgar.ElgarRLD.Interop.IElgarRLD LDdriver;
		private Elgar.ElgarRDC.Interop.IElgarRDC DCdriver;
		private Elgar.ElgarRAC.Interop.IElgarRAC ACdriver;

		private System.Windows.Forms.Label lblVolt;
		private System.Windows.Forms.Label lblCurr;
		private System.Windows.Forms.Label lblPhase;
		private System.Windows.Forms.Label lblPower;
		private System.Windows.Forms.Label lblApp;
		private System.Windows.Forms.Label lblPF;
		private System.Windows.Forms.Label lblCF;
		private System.Windows.Forms.Label lblPkCurr;
		private System.Windows.Forms.GroupBox fraMeasure;
		private System.Windows.Forms.TextBox txtPkCurrMeas;
		private System.Windows.Forms.Label lblFreq;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdStopMeas;
		private System.Windows.Forms.Button cmdExeMeas;
		private System.Windows.Forms.GroupBox fraMode;
		private System.Windows.Forms.TextBox txtCycle;
		private System.Windows.Forms.Label lblCycle;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton optMeasOnce;
		private System.Windows.Forms.RadioButton optMeasCycle;
		private System.Windows.Forms.TextBox txtFreqMeas;
		private System.Windows.Forms.TextBox txtVoltMeas;
		private System.Windows.Forms.TextBox txtCurrMeas;
		private System.Windows.Forms.TextBox txtPhaseMeas;
		private System.Windows.Forms.TextBox txtRealPwrMeas;
		private System.Windows.Forms.TextBox txtAppPwrMeas;
		private System.Windows.Forms.TextBox txtPfactorMeas;
		private System.Windows.Forms.TextBox txtCfactorMeas;

		/// <summary>
		/// While true, keeps the cycle-mode loop in measData running. The Stop and Close handlers
		/// clear it, and they can only run during the loop's message pumping.
		/// </summary>
		private bool cycleMeasFlag;
		/// <summary>
		/// Set once ACdriver.Initialize has returned without throwing. Stop and Dispose call Close
		/// only when it is set. Stop also clears it, so the next Measure click initializes again.
		/// </summary>
		private bool initMeasFlag;

		public frmMeas()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The driver objects are only created here; ACdriver is connected later by Initialize
			// in cmdExeMeas_Click.
			ACdriver = new Elgar.ElgarRAC.Interop.ElgarRACClass();
			DCdriver = new Elgar.ElgarRDC.Interop.ElgarRDCClass();
			LDdriver = new Elgar.ElgarRLD.Interop.ElgarRLDClass();

			initMeasFlag = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Closes the driver session only if it was opened. A form that never measured in
			// hardware mode skips this call.
			if (initMeasFlag)
			{
				ACdriver.Close();
			}

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( frmMeas ) );
			this.lblVolt = new System.Windows.Forms.Label();
			this.lblCurr = new System.Windows.Forms.Label();
			this.lblPhase = new System.Windows.Forms.Label();
			this.lblPower = new System.Windows.Forms.Label();
			this.lblApp = new System.Windows.Forms.Label();
			this.lblPF = new System.Windows.Forms.Label();
			this.lblCF = new System.Windows.Forms.Label();
			this.lblPkCurr = new System.Windows.Forms.Label();
			this.fraMeasure = new System.Windows.Forms.GroupBox();
			this.txtFreqMeas = new System.Windows.Forms.TextBox();
			this.lblFreq = new System.Windows.Forms.Label();
			this.txtPkCurrMeas = new System.Windows.Forms.TextBox();
			this.txtCfactorMeas = new System.Windows.Forms.TextBox();
			this.txtPfactorMeas = new System.Windows.Forms.TextBox();
			this.txtAppPwrMeas = new System.Windows.Forms.TextBox();
			this.txtRealPwrMeas = new System.Windows.Forms.TextBox();
			this.txtPhaseMeas = new System.Windows.Forms.TextBox();
			this.txtCurrMeas = new System.Windows.Forms.TextBox();
			this.txtVoltMeas = new System.Windows.Forms.TextBox();
			this.cmdClose = new System.Windows.Forms.Button();
			this.cmdStopMeas = new System.Windows.Forms.Button();
			this.cmdExeMeas = new System.Windows.Forms.Button();
			this.fraMode = new System.Windows.Forms.GroupBox();
			this.lblCycle = new System.Windows.Forms.Label();
			this.txtCycle = new System.Windows.Forms.TextBox();
			this.optMeasCycle = new System.Windows.Forms.RadioButton();
			this.optMeasOnce = new System.Windows.Forms.RadioButton();
			this.fraMeasure.SuspendLayout();
			this.fraMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblVolt
			// 
			this.lblVolt.Location = new System.Drawing.Point(16, 77);
			this.lblVolt.Name = "lblVolt";
			this.lblVolt.Size = new System.Drawing.Size(88, 16);
			this.lblVolt.TabIndex = 0;
			this.lblVolt.Text = "Voltage (Vrms) :";
			this.lblVolt.Click += new System.EventHandler(this.lblVolt_Click);
			// 
			// lblCurr
			// 
			this.lblCurr.Location = new System.Drawing.Point(16, 117);
			this.lblCurr.Name = "lblCurr";
			this.lblCurr.Size = new System.Drawing.Size(88, 16);
			this.lblCurr.TabIndex = 1;
			this.lblCurr.Text = "Current (A rms) :";
			// 
			// lblPhase
			// 
			this.lblPhase.Location = new System.Drawing.Point(16, 157);
			this.lblPhase.Name = "lblPhase";
			this.lblPhase.Size = new System.Drawing.Size(56, 16);
			this.lblPhase.TabIndex = 2;
			this.lblPhase.Text = "Phase :";
			// 
			// lblPower
			// 
			this.lblPower.Location = new System.Drawing.Point(16, 197);
			this.lblPower.Name = "lblPower";
			this.lblPower.Size = new System.Drawing.Size(72, 16);
			this.lblPower.TabIndex = 3;
			this.lblPower.Text = "Power (W) :";
			// 
			// lblApp
			// 
			this.lblApp.Location = new System.Drawing.Point(16, 237);
			this.lblApp.Name = "lblApp";
			this.lblApp.Size = new System.Drawing.Size(104, 16);
			this.lblApp.TabIndex = 4;
			this.lblApp.Text = "Appt. Power (VA) :";
			// 
			// lblPF
			// 
			this.lblPF.Location = new System.Drawing.Point(16, 277);
			this.lblPF.Name = "lblPF";
			this.lblPF.Size = new System.Drawing.Size(80, 16);
			this.lblPF.TabIndex = 5;
			this.lblPF.Text = "Power Factor :";
			// 
			// lblCF
			// 
			this.lblCF.Location = new System.Drawing.Point(16, 317);
			this.lblCF.Name = "lblCF";
			this.lblCF.Size = new System.Drawing.Size(72, 16);
			this.lblCF.TabIndex = 6;
			this.lblCF.Text = "Crest Factor :";
			// 
			// lblPkCurr
			// 
			this.lblPkCurr.Location = new System.Drawing.Point(16, 456);
			this.lblPkCurr.Name = "lblPkCurr";
			this.lblPkCurr.Size = new System.Drawing.Size(80, 16);
			this.lblPkCurr.TabIndex = 7;
			this.lblPkCurr.Text = "Peak Curr (A) :";
			this.lblPkCurr.Visible = false;
			// 
			// fraMeasure
			// 
			this.fraMeasure.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.txtFreqMeas,
																					 this.lblFreq,
																					 this.txtPkCurrMeas,
																					 this.txtCfactorMeas,
																					 this.txtPfactorMeas,
																					 this.txtAppPwrMeas,
																					 this.txtRealPwrMeas,
																					 this.txtPhaseMeas,
																					 this.txtCurrMeas,
																					 this.txtVoltMeas,
																					 this.lblVolt,
																					 this.lblCurr,
																					 this.lblPhase,
																					 this.lblPower,
																					 this.lblApp,
																					 this.lblPF,
																					 this.lblCF,
																					 this.lblPkCurr});
			this.fraMeasure.Location = new System.Drawing.Point(8, 8);
			this.fraMeasure.Name = "fraMeasure";
			this.fraMeasure.Size = new System.Drawing.Size(240, 352);
			this.fraMeasure.TabIndex = 8;
			this.fraMeasure.TabStop = false;
			this.fraMeasure.Text = "Measurements :";
			// 
			// txtFreqMeas
			// 
			this.txtFreqMeas.BackColor = System.Drawing.Color.Black;
			this.txtFreqMeas.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtFreqMeas.ForeColor = System.Drawing.Color.Yellow;
			this.txtFreqMeas.Location = new System.Drawing.Point(128, 32);
			this.txtFreqMeas.Name = "txtFreqMeas";
			this.txtFreqMeas.TabIndex = 17;
			this.txtFreqMeas.Text = "0.000";
			this.txtFreqMeas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblFreq
			// 
			this.lblFreq.Location = new System.Drawing.Point(16, 37);
			this.lblFreq.Name = "lblFreq";
			this.lblFreq.Size = new System.Drawing.Size(72, 16);
			this.lblFreq.TabIndex = 16;
			this.lblFreq.Text = "Frequency :";
			// 
			// txtPkCurrMeas
			// 
			this.txtPkCurrMeas.BackColor = System.Drawing.Color.Black;
			this.txtPkCurrMeas.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtPkCurrMeas.ForeColor = System.Drawing.Color.Yellow;
			this.txtPkCurrMeas.Location = new System.Drawing.Point(128, 456);
			this.txtPkCurrMeas.Name = "txtPkCurrMeas";
			this.txtPkCurrMeas.TabIndex = 15;
			this.txtPkCurrMeas.Text = "0.000";
			this.txtPkCurrMeas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtPkCurrMeas.Visible = false;
			// 
			// txtCfactorMeas
			// 
			this.txtCfactorMeas.BackColor = System.Drawing.Color.Black;
			this.txtCfactorMeas.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCfactorMeas.ForeColor = System.Drawing.Color.Yellow;
			this.txtCfactorMeas.Location = new System.Drawing.Point(128, 312);
			this.txtCfactorMeas.Name = "txtCfactorMeas";
			this.txtCfactorMeas.TabIndex = 14;
			this.txtCfactorMeas.Text = "0.000";
			this.txtCfactorMeas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtPfactorMeas
			// 
			this.txtPfactorMeas.BackColor = System.Drawing.Color.Black;
			this.txtPfactorMeas.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtPfactorMeas.ForeColor = System.Drawing.Color.Yellow;
			this.txtPfactorMeas.Location = new System.Drawing.Point(128, 272);
			this.txtPfactorMeas.Name = "txtPfactorMeas";
			this.txtPfactorMeas.TabIndex = 13;
			this.txtPfactorMeas.Text = "0.000";
			this.txtPfactorMeas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtAppPwrMeas
			// 
			this.txtAppPwrMeas.BackColor = System.Drawing.Color.Black;
			this.txtAppPwrMeas.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtAppPwrMeas.ForeColor = System.Drawing.Color.Yellow;
			this.txtAppPwrMeas.Location = new System.Drawing.Point(128, 232);
			this.txtAppPwrMeas.Name = "txtAppPwrMeas";
			this.txtAppPwrMeas.TabIndex = 12;
			this.txtAppPwrMeas.Text = "0.000";
			this.txtAppPwrMeas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtRealPwrMeas
			// 
			this.txtRealPwrMeas.BackColor = System.Drawing.Color.Black;
			this.txtRealPwrMeas.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRealPwrMeas.ForeColor = System.Drawing.Color.Yellow;
			this.txtRealPwrMeas.Location = new System.Drawing.Point(128, 192);
			this.txtRealPwrMeas.Name = "txtRealPwrMeas";
			this.txtRealPwrMeas.TabIndex = 11;
			this.txtRealPwrMeas.Text = "0.000";
			this.txtRealPwrMeas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtPhaseMeas
			// 
			this.txtPhaseMeas.BackColor = System.Drawing.Color.Black;
			this.txtPhaseMeas.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtPhaseMeas.ForeColor = System.Drawing.Color.Yellow;
			this.txtPhaseMeas.Location = new System.Drawing.Point(128, 152);
			this.txtPhaseMeas.Name = "txtPhaseMeas";
			this.txtPhaseMeas.TabIndex = 10;
			this.txtPhaseMeas.Text = "0.000";
			this.txtPhaseMeas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtCurrMeas
			// 
			this.txtCurrMeas.BackColor = System.Drawing.Color.Black;
			this.txtCurrMeas.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCurrMeas.ForeColor = System.Drawing.Color.Yellow;
			this.txtCurrMeas.Location = new System.Drawing.Point(128, 112);
			this.txtCurrMeas.Name = "txtCurrMeas";
			this.txtCurrMeas.TabIndex = 9;
			this.txtCurrMeas.Text = "0.000";
			this.txtCurrMeas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtVoltMeas
			// 
			this.txtVoltMeas.BackColor = System.Drawing.Color.Black;
			this.txtVoltMeas.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtVoltMeas.ForeColor = System.Drawing.Color.Yellow;
			this.txtVoltMeas.Location = new System.Drawing.Point(128, 72);
			this.txtVoltMeas.Name = "txtVoltMeas";
			this.txtVoltMeas.TabIndex = 8;
			this.txtVoltMeas.Text = "0.000";
			this.txtVoltMeas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(256, 24);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(96, 32);
			this.cmdClose.TabIndex = 9;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmdStopMeas
			// 
			this.cmdStopMeas.Location = new System.Drawing.Point(8, 200);
			this.cmdStopMeas.Name = "cmdStopMeas";
			this.cmdStopMeas.Size = new System.Drawing.Size(80, 32);
			this.cmdStopMeas.TabIndex = 10;
			this.cmdStopMeas.Text = "Stop";
			this.cmdStopMeas.Click += new System.EventHandler(this.cmdStopMeas_Click);
			// 
			// cmdExeMeas
			// 
			this.cmdExeMeas.Location = new System.Drawing.Point(8, 160);
			this.cmdExeMeas.Name = "cmdExeMeas";
			this.cmdExeMeas.Size = new System.Drawing.Size(80, 32);
			this.cmdExeMeas.TabIndex = 11;
			this.cmdExeMeas.Text = "Measure";
			this.cmdExeMeas.Click += new System.EventHandler(this.cmdExeMeas_Click);
			// 
			// fraMode
			// 
			this.fraMode.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.lblCycle,
																				  this.txtCycle,
																				  this.optMeasCycle,
																				  this.optMeasOnce,
																				  this.cmdStopMeas,
																				  this.cmdExeMeas});
			this.fraMode.Location = new System.Drawing.Point(256, 104);
			this.fraMode.Name = "fraMode";
			this.fraMode.Size = new System.Drawing.Size(96, 256);
			this.fraMode.TabIndex = 12;
			this.fraMode.TabStop = false;
			this.fraMode.Text = "Mode :";
			// 
			// lblCycle
			// 
			this.lblCycle.Location = new System.Drawing.Point(65, 92);
			this.lblCycle.Name = "lblCycle";
			this.lblCycle.Size = new System.Drawing.Size(24, 16);
			this.lblCycle.TabIndex = 12;
			this.lblCycle.Text = "Sec.";
			// 
			// txtCycle
			// 
			this.txtCycle.Location = new System.Drawing.Point(8, 88);
			this.txtCycle.Name = "txtCycle";
			this.txtCycle.Size = new System.Drawing.Size(50, 20);
			this.txtCycle.TabIndex = 2;
			this.txtCycle.Text = "1";
			this.txtCycle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// optMeasCycle
			// 
			this.optMeasCycle.Checked = true;
			this.optMeasCycle.Location = new System.Drawing.Point(8, 55);
			this.optMeasCycle.Name = "optMeasCycle";
			this.optMeasCycle.Size = new System.Drawing.Size(56, 16);
			this.optMeasCycle.TabIndex = 1;
			this.optMeasCycle.TabStop = true;
			this.optMeasCycle.Text = "Cycle";
			// 
			// optMeasOnce
			// 
			this.optMeasOnce.Location = new System.Drawing.Point(8, 30);
			this.optMeasOnce.Name = "optMeasOnce";
			this.optMeasOnce.Size = new System.Drawing.Size(56, 16);
			this.optMeasOnce.TabIndex = 0;
			this.optMeasOnce.Text = "Once";
			// 
			// frmMeas
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 366);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.fraMode,
																		  this.cmdClose,
																		  this.fraMeasure});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMeas";
			this.Text = "AC Measurements";
			this.Load += new System.EventHandler(this.frmMeas_Load);
			this.fraMeasure.ResumeLayout(false);
			this.fraMode.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void lblVolt_Click(object sender, System.EventArgs e)
		{

		}

		private void cmdStopMeas_Click(object sender, System.EventArgs e)
		{
			// The cycle loop tests this flag only at the top of each pass, so the pass already
			// under way, including its wait, runs to its end before the loop exits.
			cycleMeasFlag = false;
			cmdExeMeas.Enabled = true;
			cmdClose.Enabled = true;

			if (initMeasFlag)
			{
				// Closing here and clearing the flag makes the next Measure click call Initialize
				// again.
				ACdriver.Close();
				initMeasFlag = false;
			}
		}

		private void cmdExeMeas_Click(object sender, System.EventArgs e)
		{
			// measData does not turn Close back on. It is re-enabled here only by Stop or by the
			// Initialize failure path below. After a single measurement, Close therefore stays
			// disabled until Stop is clicked.
			cmdClose.Enabled = false;

            //Simulation mode
            if (globalVarClass.busType == "0")
            {
                // With busType "0" no driver is initialized. measData then takes its simulated
                // branch, because that branch is chosen for any busType other than "1".
                measData();
                return;
            }
            else
            {
                // Initialize runs only on the first Measure click after the form opens, or after
                // Stop has closed the driver.
                if (!initMeasFlag)
                {
                    try
                    {
                        // The main configuration form is found by name among the open forms; its
                        // resourceDesc and standardInitOptions supply the resource and option
                        // string, and a driver setup suffix is appended. If no form with that name
                        // is open, the lookup gives null, the property access throws, and the
                        // catch below reports it.
                        frmRFPCfg frmRFPCfgForm = (frmRFPCfg)Application.OpenForms["frmRFPCfg"];
                        ACdriver.Initialize(frmRFPCfgForm.resourceDesc, false,
                             false, frmRFPCfgForm.standardInitOptions + ",DriverSetup=NumPhases:2, Model=RFP-C1LAN-0000-0000, Trace=false");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + "\nIn Function: cmdExeMeas_Click", "RFPCfgControl");
                        cmdClose.Enabled = true;
                        return;
                    }
                }
                // The flag is set only after Initialize returns. If Initialize throws, the error
                // is shown, the Close button is enabled again and measData does not run.
                initMeasFlag = true;
                measData();
            }

		}


		/// <summary>
		/// Fills the eight measurement boxes from the AC driver when busType is "1", or from
		/// simulated values for any other busType. The Cycle and Once radio buttons decide whether
		/// this happens once or in a loop. The mode options are disabled for the run and re-enabled
		/// when it ends or when any step throws.
		/// </summary>
		public void measData() 
		{
			int measTime;
			double rmsVolt, rmsCurr, rmsFreq, rmsPhase, rmsPwr, rmsVa, rmsPF, rmsCF, randNum;

			// One random draw is made per call, and a new one on every pass of the simulated cycle
			// loop, so the simulated values vary from pass to pass.
			System.Random rndm = new System.Random();
			randNum = rndm.NextDouble();

			try 
			{
				// Locking the mode options keeps the branch chosen at the start fixed while a
				// cycle is running.
				optMeasCycle.Enabled = false;
				optMeasOnce.Enabled = false;   


                if (globalVarClass.busType == "1")
                {
                    //   The cycle is called
                    if (optMeasCycle.Checked == true)
                    {
                        cycleMeasFlag = true;
                        cmdExeMeas.Enabled = false;

                        // The loop runs on the UI thread, and Thread.Sleep pumps no messages. Only
                        // the DoEvents calls inside WaitInMsec let a Stop click be handled and
                        // clear cycleMeasFlag.
                        while (cycleMeasFlag == true)
                        {
                            // Each reading queries the output phase indexed by
                            // globalVarClass.acChannel. The eight 80 ms sleeps in a pass add up to
                            // 640 ms.
                            rmsVolt = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasureVoltage();
                            txtVoltMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsVolt));
                            Thread.Sleep(80);
                            rmsCurr = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasureCurrent();
                            txtCurrMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsCurr));
                            Thread.Sleep(80);
                            rmsFreq = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasureFrequency();
                            txtFreqMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsFreq));
                            Thread.Sleep(80);
                            rmsPhase = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasurePhase();
                            txtPhaseMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsPhase));
                            Thread.Sleep(80);
                            rmsPwr = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasurePower();
                            txtRealPwrMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsPwr));
                            Thread.Sleep(80);
                            rmsVa = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasurePowerApparent();
                            txtAppPwrMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsVa));
                            Thread.Sleep(80);
                            rmsPF = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasurePowerPFactor();
                            txtPfactorMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsPF));
                            Thread.Sleep(80);
                            rmsCF = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasurePowerCFactor();
                            txtCfactorMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsCF));
                            Thread.Sleep(80);
                            // The interval is read again on each pass, so an edit to txtCycle
                            // applies from the next pass. Text that is not an integer throws
                            // FormatException; the catch below shows a message, and the loop ends.
                            measTime = Convert.ToInt32(txtCycle.Text);
                            // With the default cycle of 1 second, the wait is 1000 - 250 = 750 ms,
                            // so a pass lasts about 640 + 750 = 1390 ms plus driver time. With a
                            // cycle of 0 the argument is -250, and WaitInMsec pumps messages once
                            // and returns.
                            WaitInMsec((measTime * 1000) - 250);
                        }
                    }
                    else if (optMeasOnce.Checked == true)
                    {
                        // In Once mode the Measure button is left enabled and no loop runs, so the
                        // controls are restored straight after the eight readings.
                        cycleMeasFlag = false;
                        cmdExeMeas.Enabled = true;

                        rmsVolt = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasureVoltage();
                        txtVoltMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsVolt));
                        rmsCurr = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasureCurrent();
                        txtCurrMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsCurr));
                        rmsFreq = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasureFrequency();
                        txtFreqMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsFreq));
                        rmsPhase = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasurePhase();
                        txtPhaseMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsPhase));
                        rmsPwr = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasurePower();
                        txtRealPwrMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsPwr));
                        rmsVa = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasurePowerApparent();
                        txtAppPwrMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsVa));
                        rmsPF = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasurePowerPFactor();
                        txtPfactorMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsPF));
                        rmsCF = ACdriver.OutputPhases[globalVarClass.acChannel].Measure.MeasurePowerCFactor();
                        txtCfactorMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsCF));
                    }
                }
                else
                {

                    //Simulation Mode
                    //   The cycle is called
                    if (optMeasCycle.Checked == true)
                    {
                        cycleMeasFlag = true;
                        cmdExeMeas.Enabled = false;

                        while (cycleMeasFlag == true)
                        {
                            randNum = rndm.NextDouble();
                            // The voltage varies by at most 1/3000 of the setpoint either way. For
                            // example, with measVoltage "120" and randNum 0.8: 120 * (1 +
                            // 0.3/1500) = 120.024.
                            rmsVolt = Convert.ToDouble(globalVarClass.measVoltage) * (1 + ((randNum - 0.500) / 1500));
                            rmsVolt = Math.Round(rmsVolt, 3);
                            txtVoltMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsVolt));
                            Thread.Sleep(80);
                            // The current varies by at most 1/2000 either way. With measCurrent
                            // "2" and randNum 0.8: 2 * 1.0003 = 2.0006, which rounds to 2.001.
                            rmsCurr = Convert.ToDouble(globalVarClass.measCurrent) * (1 + ((randNum - 0.500) / 1000));
                            rmsCurr = Math.Round(rmsCurr, 3);
                            txtCurrMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsCurr));
                            Thread.Sleep(80);
                            // Frequency and phase are the setpoints unchanged, only rounded to two
                            // places.
                            rmsFreq = Convert.ToDouble(globalVarClass.measFrequency); 
                            rmsFreq = Math.Round(rmsFreq, 2);
                            txtFreqMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsFreq));
                            Thread.Sleep(80);
                            rmsPhase = Convert.ToDouble(globalVarClass.measPhase); 
                            rmsPhase = Math.Round(rmsPhase, 2);
                            txtPhaseMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsPhase));
                            Thread.Sleep(80);
                            // The real power uses the same fixed 0.85 factor that is shown as the
                            // power factor. With 120.024 V and 2.001 A the apparent power is
                            // 240.168, which displays as 240.17, and the real power is 204.14.
                            rmsPwr = rmsVolt * rmsCurr * 0.850;
                            rmsPwr = Math.Round(rmsPwr, 2);
                            txtRealPwrMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsPwr));
                            Thread.Sleep(80);
                            rmsVa = rmsVolt * rmsCurr;
                            rmsVa = Math.Round(rmsVa, 2);
                            txtAppPwrMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsVa));
                            Thread.Sleep(80);
                            rmsPF = Convert.ToDouble("0.85"); 
                            rmsPF = Math.Round(rmsPF, 2);
                            txtPfactorMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsPF));
                            Thread.Sleep(80);
                            // This is 2.7 + randNum, giving a value in [2.7, 3.7).
                            rmsCF = 3 + (randNum - 0.300);
                            rmsCF = Math.Round(rmsCF, 2);
                            txtCfactorMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsCF));
                            Thread.Sleep(80);
                            measTime = Convert.ToInt32(txtCycle.Text);
                            WaitInMsec((measTime * 1000) - 250);
                        }
                    }
                    else if (optMeasOnce.Checked == true)
                    {
                        cycleMeasFlag = false;
                        cmdExeMeas.Enabled = true;

                        // Once mode uses the single random draw made at the start of the call, so
                        // voltage, current and crest factor all share it.
                        rmsVolt = Convert.ToDouble(globalVarClass.measVoltage) * (1 + ((randNum - 0.500) / 1500));
                        rmsVolt = Math.Round(rmsVolt, 3);
                        txtVoltMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsVolt));
                        rmsCurr = Convert.ToDouble(globalVarClass.measCurrent) * (1 + ((randNum - 0.500) / 1000));
                        rmsCurr = Math.Round(rmsCurr, 3);
                        txtCurrMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsCurr));
                        rmsFreq = Convert.ToDouble(globalVarClass.measFrequency); 
                        rmsFreq = Math.Round(rmsFreq, 2);
                        txtFreqMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsFreq));
                        rmsPhase = Convert.ToDouble(globalVarClass.measPhase); 
                        rmsPhase = Math.Round(rmsPhase, 2);
                        txtPhaseMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsPhase));
                        rmsPwr = rmsVolt * rmsCurr * 0.850;
                        rmsPwr = Math.Round(rmsPwr, 2);
                        txtRealPwrMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsPwr));
                        rmsVa = rmsVolt * rmsCurr;
                        rmsVa = Math.Round(rmsVa, 2);
                        txtAppPwrMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsVa));
                        rmsPF = Convert.ToDouble("0.85"); 
                        rmsPF = Math.Round(rmsPF, 2);
                        txtPfactorMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsPF));
                        rmsCF = 3 + (randNum - 0.300);
                        rmsCF = Math.Round(rmsCF, 2);
                        txtCfactorMeas.Text = string.Format("{0:0.##}", Convert.ToString(rmsCF));
                    }
                }

				// Reached when the cycle loop has ended because its flag was cleared, or after a
				// single measurement. Both paths restore the mode options and the Measure button.
				optMeasCycle.Enabled = true;
				optMeasOnce.Enabled = true;
				cmdExeMeas.Enabled = true;
			} 
			catch (Exception ex) 
			{
				MessageBox.Show(ex.Message + "\nIn Function: cmdExeMeas_Click", "RFPCfgControl");	
				optMeasCycle.Enabled = true;
				optMeasOnce.Enabled = true;
				cmdExeMeas.Enabled = true;

			}
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			// Clearing the flag first means no cycle loop keeps running once the form closes.
			cycleMeasFlag = false;
			Close();
		}

		/// <summary>
		/// Waits about ms milliseconds while keeping the form responsive. It calls DoEvents in a
		/// busy loop, so Stop clicks and repaints are handled during the wait. Because it is a
		/// do-while, it pumps messages at least once even when ms is zero or negative.
		/// </summary>
		private void WaitInMsec(int ms) 
		{
			// Environment.TickCount can wrap past int.MaxValue. The subtraction below runs
			// unchecked, so the elapsed difference still comes out right across the wrap. For a
			// 750 ms wait, the loop exits once the difference reaches 751.
			int startTime = Environment.TickCount;
			do
			{
				System.Windows.Forms.Application.DoEvents();
			}
			while (Environment.TickCount - startTime <= ms);
		}

		private void frmMeas_Load(object sender, System.EventArgs e)
		{
		}

	}
}
