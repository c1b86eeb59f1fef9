using System;
using System.Drawing;
using System.Windows.Forms;
using Elgar.ElgarRLD.Interop;
using Elgar.ElgarRDC.Interop;
using Elgar.ElgarRAC.Interop;

namespace RFPCfgControl
{
	public partial class frmRFPCfg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Takes one reading or a repeating series for the AC, DC or load channel typed in
		/// txtChanMeas. On bus type "1" the values come from the drivers. Otherwise they are
		/// simulated from the set-points on the form and checked against moduleConfiguration first.
		/// Every failure, including bad numeric text in any box, lands in the single catch at the
		/// end.
		/// </summary>
		public void measureData()
		{
			int cycledelay;
			double r, c;
			int n;
			int k = 0;
			int mnum;
			// Default combined-channel id. It keeps this value unless the first configuration
			// entry is parsed and Parallel, Phase (AC only) or Series is checked.
			string ParralMCh = "1000";
			// Holds the module ids parsed from moduleConfiguration. Index 0 is the first (master)
			// entry, and k is the highest index written. A configuration with 100 or more entries
			// would overflow this array.
			string[] ch = new string[100];
			string lch, lstr, lstr1;
			bool flag = false;
			bool flag1 = false;
			bool flag2 = false;

			// r is drawn once per call, and again on every pass of a continuous simulated run, so
			// the simulated values vary from pass to pass.
			Random rnd = new Random();
			r = rnd.NextDouble();
			StatusBarPanel newPanel = new StatusBarPanel();
			newPanel.AutoSize = StatusBarPanelAutoSize.Spring;
			// The icon is loaded from the startup folder. If the file is missing, the constructor
			// throws here, before the try, so the catch below does not handle it.
			newPanel.Icon = new Icon(Application.StartupPath + "\\CYRIVIK.ico");
			newPanel.AutoSize = StatusBarPanelAutoSize.Spring;

			try
			{
				// These options are disabled for the whole measurement. Every exit path re-enables
				// them, including the catch.
				optCycleMeas.Enabled = false;
				optOnceMeas.Enabled = false;
				double rVolt, hVolt, fVolt;
				// Bus type "1" takes live readings through the IVI drivers. Any other value uses
				// the simulation branch further down.
				if (globalVarClass.busType == "1")
				{
					if (optACModule.Checked == true)
					{
						if (optCycleMeas.Checked == true)
						{
							// cycleFlag is the only stop condition for this loop. It has to be
							// cleared outside this method, for example by a handler that runs
							// during DelayInMsec.
							cycleFlag = true;
							cmdMeasure.Enabled = false;
							// The status panel is cleared and re-added on every pass, so the text
							// stays current after anything else has replaced the panels.
							while (cycleFlag == true)
							{
								newPanel.Text = "Continuous Measurement in Process...";
								this.statusBarEvent.Panels.Clear();
								this.statusBarEvent.Panels.Add(newPanel);
								if (globalVarClass.busType == "1")
								{
									// The phase is looked up by the channel text on each read. A
									// name the driver does not know throws, and the catch ends the
									// run.
									IElgarRACOutputPhase rACOutputPhase1 = ACdriver.OutputPhases[txtChanMeas.Text];
									c = rACOutputPhase1.Measure.MeasureVoltage();
								}
								else
								{
									// Simulated reading: set-point × (1 + (r − 0.5)/1500), so it
									// deviates by at most ±1/3000. For 230 V the result lies
									// between about 229.923 and 230.077, then it is rounded to 3
									// places.
									c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
									c = Math.Round(c, 3);
								}
								txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
								// Each of the four reads is followed by an 80 ms pause, which adds
								// 320 ms per pass.
								System.Threading.Thread.Sleep(80);
								if (globalVarClass.busType == "1")
								{
									IElgarRACOutputPhase rACOutputPhase2 = ACdriver.OutputPhases[txtChanMeas.Text];
									rVolt = rACOutputPhase2.Measure.MeasureCurrent();
								}
								else
								{
									// Current uses a ±1/2000 band. For 10 A the result lies
									// between 9.995 and 10.005.
									rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
									rVolt = Math.Round(rVolt, 3);
								}
								txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
								System.Threading.Thread.Sleep(80);
								if (globalVarClass.busType == "1")
								{
									IElgarRACOutputPhase rACOutputPhase3 = ACdriver.OutputPhases[txtChanMeas.Text];
									hVolt = rACOutputPhase3.Measure.MeasureFrequency();
								}
								else
								{
									// Frequency and phase are not perturbed. They are only rounded
									// to 2 places.
									hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
									hVolt = Math.Round(hVolt, 2);
								}
								txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
								System.Threading.Thread.Sleep(80);
								if (globalVarClass.busType == "1")
								{
									IElgarRACOutputPhase rACOutputPhase4 = ACdriver.OutputPhases[txtChanMeas.Text];
									fVolt = rACOutputPhase4.Measure.MeasurePhase();
								}
								else
								{
									fVolt = System.Convert.ToDouble(txtModulePhase.Text);
									fVolt = Math.Round(fVolt, 2);
								}
								txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
								System.Threading.Thread.Sleep(80);
								// Read on every pass, so editing the delay box takes effect on the
								// next cycle. Non-integer text throws and stops the run through
								// the catch.
								cycledelay = System.Convert.ToInt32(txtCycleDelay.Text);
								// 250 ms is taken off the requested period. With a delay of 1, the
								// wait is 750 ms. A delay of 0 gives a negative value, and what
								// that does depends on DelayInMsec.
								DelayInMsec(cycledelay * 1000 - 250);
							}
						}
						else
						{
							if (optOnceMeas.Checked == true)
							{
								newPanel.Text = "Measurement in Process...";
								this.statusBarEvent.Panels.Clear();
								this.statusBarEvent.Panels.Add(newPanel);
								// A single reading leaves cycleFlag false, so a loop started later
								// begins from a known state.
								cycleFlag = false;
								cmdMeasure.Enabled = true;
								if (globalVarClass.busType == "1")
								{
									IElgarRACOutputPhase rACOutputPhase5 = ACdriver.OutputPhases[txtChanMeas.Text];
									c = rACOutputPhase5.Measure.MeasureVoltage();
								}
								else
								{
									c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
									c = Math.Round(c, 3);
								}
								txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
								if (globalVarClass.busType == "1")
								{
									IElgarRACOutputPhase rACOutputPhase6 = ACdriver.OutputPhases[txtChanMeas.Text];
									rVolt = rACOutputPhase6.Measure.MeasureCurrent();
								}
								else
								{
									rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
									rVolt = Math.Round(rVolt, 3);
								}
								txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
								if (globalVarClass.busType == "1")
								{
									IElgarRACOutputPhase rACOutputPhase7 = ACdriver.OutputPhases[txtChanMeas.Text];
									hVolt = rACOutputPhase7.Measure.MeasureFrequency();
								}
								else
								{
									hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
									hVolt = Math.Round(hVolt, 2);
								}
								txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
								if (globalVarClass.busType == "1")
								{
									IElgarRACOutputPhase rACOutputPhase8 = ACdriver.OutputPhases[txtChanMeas.Text];
									fVolt = rACOutputPhase8.Measure.MeasurePhase();
								}
								else
								{
									fVolt = System.Convert.ToDouble(txtModulePhase.Text);
									fVolt = Math.Round(fVolt, 2);
								}
								txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
							}
						}
					}
					else if (optDCModule.Checked == true)
					{
						if (optCycleMeas.Checked == true)
						{
							cycleFlag = true;
							cmdMeasure.Enabled = false;
							while (cycleFlag == true)
							{
								newPanel.Text = "Continuous Measurement in Process...";
								this.statusBarEvent.Panels.Clear();
								this.statusBarEvent.Panels.Add(newPanel);
								if (globalVarClass.busType == "1")
								{
									IElgarRDCChannel rDCChannel1 = DCdriver.Channels[txtChanMeas.Text];
									// The DC path reads only voltage and current, so its pauses
									// add 160 ms per pass. It subtracts 200 ms rather than 250 ms
									// from the period.
									c = rDCChannel1.Measure.MeasureVoltage();
								}
								else
								{
									c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
									c = Math.Round(c, 3);
								}
								txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
								System.Threading.Thread.Sleep(80);
								if (globalVarClass.busType == "1")
								{
									IElgarRDCChannel rDCChannel2 = DCdriver.Channels[txtChanMeas.Text];
									rVolt = rDCChannel2.Measure.MeasureCurrent();
								}
								else
								{
									rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
									rVolt = Math.Round(rVolt, 3);
								}
								txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
								System.Threading.Thread.Sleep(80);
								cycledelay = System.Convert.ToInt32(txtCycleDelay.Text);
								// With a delay of 2, the wait is 1800 ms.
								DelayInMsec(cycledelay * 1000 - 200);
							}
						}
						else
						{
							if (optOnceMeas.Checked == true)
							{
								newPanel.Text = "Measurement in Process...";
								this.statusBarEvent.Panels.Clear();
								this.statusBarEvent.Panels.Add(newPanel);
								cycleFlag = false;
								cmdMeasure.Enabled = true;
								if (globalVarClass.busType == "1")
								{
									IElgarRDCChannel rDCChannel3 = DCdriver.Channels[txtChanMeas.Text];
									c = rDCChannel3.Measure.MeasureVoltage();
								}
								else
								{
									c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
									c = Math.Round(c, 3);
								}
								txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
								if (globalVarClass.busType == "1")
								{
									IElgarRDCChannel rDCChannel4 = DCdriver.Channels[txtChanMeas.Text];
									rVolt = rDCChannel4.Measure.MeasureCurrent();
								}
								else
								{
									rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
									rVolt = Math.Round(rVolt, 3);
								}
								txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
							}
						}
					}
					else if (optLDModule.Checked == true)
					{
						if (optCycleMeas.Checked == true)
						{
							cycleFlag = true;
							cmdMeasure.Enabled = false;
							while (cycleFlag == true)
							{
								newPanel.Text = "Continuous Measurement in Process...";
								this.statusBarEvent.Panels.Clear();
								this.statusBarEvent.Panels.Add(newPanel);
								if (globalVarClass.busType == "1")
								{
									IElgarRLDChannel rLDChannel1 = LDdriver.Channels[txtChanMeas.Text];
									// A load channel gives only a current reading, yet the value
									// is written to the voltage box.
									rVolt = rLDChannel1.Measure.MeasureCurrent();
								}
								else
								{
									rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
									rVolt = Math.Round(rVolt, 3);
								}
								txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
								System.Threading.Thread.Sleep(80);
								cycledelay = System.Convert.ToInt32(txtCycleDelay.Text);
								DelayInMsec(cycledelay * 1000 - 200);
							}
						}
						else
						{
							if (optOnceMeas.Checked == true)
							{
								newPanel.Text = "Measurement in Process...";
								this.statusBarEvent.Panels.Clear();
								this.statusBarEvent.Panels.Add(newPanel);
								cycleFlag = false;
								cmdMeasure.Enabled = true;
								if (globalVarClass.busType == "1")
								{
									IElgarRLDChannel rLDChannel2 = LDdriver.Channels[txtChanMeas.Text];
									rVolt = rLDChannel2.Measure.MeasureCurrent();
								}
								else
								{
									rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
									rVolt = Math.Round(rVolt, 3);
								}
								txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
							}
						}
					}
					// These steps are reached only after a single reading or after the loop has
					// been stopped. They return the controls and the status panel to the idle
					// state.
					optCycleMeas.Enabled = true;
					optOnceMeas.Enabled = true;
					cmdMeasure.Enabled = true;
					newPanel.Text = "Ready...";
					this.statusBarEvent.Panels.Clear();
					this.statusBarEvent.Panels.Add(newPanel);
				}
				else
				{
					if (optACModule.Checked == true)
					{
						// The parse splits moduleConfiguration at commas into ch. The first entry
						// goes to ch[0] and each later one to the next index. It stops when n
						// reaches 0: either there is no comma left, or the text after the last
						// comma is empty.
						lch = this.moduleConfiguration;
						do
						{
							n = lch.IndexOf(",", 0);
							if (n == -1)
							{
								n = 0;
								k = k + 1;
								ch[k] = utilities.Left(lch, n);
								flag = false;
							}
							else
							{
								// flag makes sure the first entry is parsed only once per call.
								// That entry sets the master id and the combined-channel id.
								if (!flag)
								{
									lstr = utilities.Left(lch, n);
									// Convert.ToInt16 throws on a non-numeric or out-of-range
									// first entry, which ends the call in the catch.
									mnum = System.Convert.ToInt16(lstr);
									ch[k] = lstr;
									// The combined id is the first module number plus 1000 for
									// Parallel or Phase, or plus 2000 for Series. A first module
									// of 3 gives "1003" or "2003".
									if (this.optParallel.Checked == true || this.optPhase.Checked == true)
										ParralMCh = System.Convert.ToString(1000 + mnum);
									else if (this.optSeries.Checked == true)
										ParralMCh = System.Convert.ToString(2000 + mnum);
									flag = true;
								}
								lch = utilities.Mid(lch, n);
								if (lch != "")
								{
									// Drops the leading comma left by Mid(lch, n) before the next
									// field is searched.
									lstr1 = utilities.Mid(lch, 1);
									lch = lstr1;
									n = lch.IndexOf(",", 0);
									// The last field has no trailing comma, so its whole remaining
									// length is taken.
									if (n == -1)
										n = lch.Length;
									k = k + 1;
									ch[k] = utilities.Left(lch, n);
								}
								else
								{
									n = 0;
								}
							}
						} while (n != 0);
						// flag1 is set when the typed channel matches one of the parsed module
						// ids, in slots 0 to k−1.
						int i = 0;
						for (; i < k; i++)
						{
							if (txtChanMeas.Text == ch[i])
							{
								flag1 = true;
							}
						}
						i = 0;
						// flag2 accepts a channel that is listed in popModules or equals the
						// combined id. Without a match, no measurement is taken.
						for (; i <= popMCount; i++)
						{
							if (txtChanMeas.Text == popModules[i] || txtChanMeas.Text == ParralMCh)
							{
								flag2 = true;
							}
						}
						if (flag2 == false)
						{
							MessageBox.Show("Invavid channel number, please make sure the channel number is the module in the RFP system ! ", "RFPCfgControl", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							if (optCycleMeas.Checked == true)
							{
								cycleFlag = true;
								cmdMeasure.Enabled = false;
								while (cycleFlag == true)
								{
									newPanel.Text = "Continuous Measurement in Process...";
									this.statusBarEvent.Panels.Clear();
									this.statusBarEvent.Panels.Add(newPanel);
									r = rnd.NextDouble();
									// In this simulation branch the values are built only from the
									// form's set-points and the ac*Set arrays. No driver is
									// called.
									if (optParallel.Checked == true)
									{
										// The combined channel reports the full set-point.
										if (txtChanMeas.Text == ParralMCh)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
											hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
											hVolt = Math.Round(hVolt, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
											fVolt = System.Convert.ToDouble(txtModulePhase.Text);
											fVolt = Math.Round(fVolt, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
										}
										else if (flag1 == true)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											// A member module gets the total current divided by k.
											// With 30 A and k = 3, that is about 10 A. Then ch[0]
											// is lowered by 0.4 and ch[1] raised by 0.4, which
											// makes the modules differ while the sum over those
											// two stays the same.
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) / k * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											if (txtChanMeas.Text == ch[0])
												rVolt = rVolt - 0.4;
											else if (txtChanMeas.Text == ch[1])
												rVolt = rVolt + 0.4;
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
											hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
											hVolt = Math.Round(hVolt, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
											fVolt = System.Convert.ToDouble(txtModulePhase.Text);
											fVolt = Math.Round(fVolt, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
										}
									}
									else if (optPhase.Checked == true)
									{
										if (txtChanMeas.Text == ParralMCh)
										{
											// In Phase mode the combined id reports the first
											// phase's set-points from acVoltSet[0], acCurrSet[0]
											// and acPhaseSet[0].
											c = System.Convert.ToDouble(acVoltSet[0]) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(acCurrSet[0]) * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
											hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
											hVolt = Math.Round(hVolt, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
											fVolt = System.Convert.ToDouble(acPhaseSet[0]);
											fVolt = Math.Round(fVolt, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
										}
										else if (txtChanMeas.Text == ch[0])
										{
											c = System.Convert.ToDouble(acVoltSet[0]);
											c = (Convert.ToDouble(c) *
												 (1.0 + (r - 0.5) / 1500));
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(acCurrSet[0]);
											rVolt = (Convert.ToDouble(rVolt) *
													 (1.0 + (r - 0.5) / 1000));
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
											hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
											hVolt = Math.Round(hVolt, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
											fVolt = System.Convert.ToDouble(acPhaseSet[0]);
											fVolt = (Convert.ToDouble(fVolt));
											fVolt = Math.Round(fVolt, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
										}
										else if (txtChanMeas.Text == ch[1])
										{
											c = System.Convert.ToDouble(acVoltSet[1]);
											c = (Convert.ToDouble(c) *
												 (1.0 + (r - 0.5) / 1500));
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(acCurrSet[1]);
											rVolt = (Convert.ToDouble(rVolt) *
													 (1.0 + (r - 0.5) / 1000));
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
											hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
											hVolt = Math.Round(hVolt, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
											fVolt = System.Convert.ToDouble(acPhaseSet[1]);
											fVolt = (Convert.ToDouble(fVolt));
											fVolt = Math.Round(fVolt, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
										}
										else if (txtChanMeas.Text == ch[2])
										{
											c = System.Convert.ToDouble(acVoltSet[2]);
											c = (Convert.ToDouble(c) *
												 (1.0 + (r - 0.5) / 1500));
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(acCurrSet[2]);
											rVolt = (Convert.ToDouble(rVolt) *
													 (1.0 + (r - 0.5) / 1000));
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
											hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
											hVolt = Math.Round(hVolt, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
											fVolt = System.Convert.ToDouble(acPhaseSet[2]);
											fVolt = (Convert.ToDouble(fVolt));
											fVolt = Math.Round(fVolt, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
										}
									}
									else if (optSingle.Checked == true)
									{
										c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
										c = Math.Round(c, 3);
										txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
										rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
										rVolt = Math.Round(rVolt, 3);
										txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
										hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
										hVolt = Math.Round(hVolt, 2);
										txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
										fVolt = System.Convert.ToDouble(txtModulePhase.Text);
										fVolt = Math.Round(fVolt, 2);
										txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
									}
									cycledelay = System.Convert.ToInt32(txtCycleDelay.Text);
									// The simulation loop has no per-read pauses, but it still
									// subtracts the same 250 ms as the live AC loop.
									DelayInMsec(cycledelay * 1000 - 250);
								}
							}
							else
							{
								if (optOnceMeas.Checked == true)
								{
									newPanel.Text = "Measurement in Process...";
									this.statusBarEvent.Panels.Clear();
									this.statusBarEvent.Panels.Add(newPanel);
									cycleFlag = false;
									cmdMeasure.Enabled = true;
									if (optParallel.Checked == true)
									{
										if (txtChanMeas.Text == ParralMCh)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
											hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
											hVolt = Math.Round(hVolt, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
											fVolt = System.Convert.ToDouble(txtModulePhase.Text);
											fVolt = Math.Round(fVolt, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
										}
										else if (flag1 == true)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) / k * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											if (txtChanMeas.Text == ch[0])
												rVolt = rVolt - 0.4;
											else if (txtChanMeas.Text == ch[1])
												rVolt = rVolt + 0.4;
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
											hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
											hVolt = Math.Round(hVolt, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
											fVolt = System.Convert.ToDouble(txtModulePhase.Text);
											fVolt = Math.Round(fVolt, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
										}
									}
									else if (optPhase.Checked == true)
									{
										if (txtChanMeas.Text == ParralMCh)
										{
											c = System.Convert.ToDouble(acVoltSet[0]) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(acCurrSet[0]) * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
											hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
											hVolt = Math.Round(hVolt, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
											fVolt = System.Convert.ToDouble(acPhaseSet[0]);
											fVolt = Math.Round(fVolt, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
										}
										else if (txtChanMeas.Text == ch[0])
										{
											c = System.Convert.ToDouble(acVoltSet[0]);
											c = (Convert.ToDouble(c) *
												 (1.0 + (r - 0.5) / 1500));
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(acCurrSet[0]);
											rVolt = (Convert.ToDouble(rVolt) *
													 (1.0 + (r - 0.5) / 1000));
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
											hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
											hVolt = Math.Round(hVolt, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
											fVolt = System.Convert.ToDouble(acPhaseSet[0]);
											fVolt = (Convert.ToDouble(fVolt));
											fVolt = Math.Round(fVolt, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
										}
										else if (txtChanMeas.Text == ch[1])
										{
											c = System.Convert.ToDouble(acVoltSet[1]);
											c = (Convert.ToDouble(c) *
												 (1.0 + (r - 0.5) / 1500));
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(acCurrSet[1]);
											rVolt = (Convert.ToDouble(rVolt) *
													 (1.0 + (r - 0.5) / 1000));
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
											hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
											hVolt = Math.Round(hVolt, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
											fVolt = System.Convert.ToDouble(acPhaseSet[1]);
											fVolt = (Convert.ToDouble(fVolt));
											fVolt = Math.Round(fVolt, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
										}
										else if (txtChanMeas.Text == ch[2])
										{
											c = System.Convert.ToDouble(acVoltSet[2]);
											c = (Convert.ToDouble(c) *
												 (1.0 + (r - 0.5) / 1500));
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(acCurrSet[2]);
											rVolt = (Convert.ToDouble(rVolt) *
													 (1.0 + (r - 0.5) / 1000));
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
											hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
											hVolt = Math.Round(hVolt, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
											fVolt = System.Convert.ToDouble(acPhaseSet[2]);
											fVolt = (Convert.ToDouble(fVolt));
											fVolt = Math.Round(fVolt, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
										}
									}
									else if (optSingle.Checked == true)
									{
										c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
										c = Math.Round(c, 3);
										txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
										rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
										rVolt = Math.Round(rVolt, 3);
										txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
										hVolt = System.Convert.ToDouble(txtModuleFreq.Text);
										hVolt = Math.Round(hVolt, 2);
										txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(hVolt));
										fVolt = System.Convert.ToDouble(txtModulePhase.Text);
										fVolt = Math.Round(fVolt, 2);
										txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(fVolt));
									}
								}
							}
						}
					}
					else if (optDCModule.Checked == true)
					{
						lch = this.moduleConfiguration;
						do
						{
							n = lch.IndexOf(",", 0);
							if (n == -1)
							{
								n = 0;
								k = k + 1;
								ch[k] = utilities.Left(lch, n);
								flag = false;
							}
							else
							{
								if (!flag)
								{
									lstr = utilities.Left(lch, n);
									mnum = System.Convert.ToInt16(lstr);
									ch[k] = lstr;
									// For DC and load, only Parallel and Series set a combined id.
									// Phase leaves it at "1000".
									if (this.optParallel.Checked == true)
										ParralMCh = System.Convert.ToString(1000 + mnum);
									else if (this.optSeries.Checked == true)
										ParralMCh = System.Convert.ToString(2000 + mnum);
									flag = true;
								}
								lch = utilities.Mid(lch, n);
								if (lch != "")
								{
									lstr1 = utilities.Mid(lch, 1);
									lch = lstr1;
									n = lch.IndexOf(",", 0);
									if (n == -1)
										n = lch.Length;
									k = k + 1;
									ch[k] = utilities.Left(lch, n);
								}
								else
								{
									n = 0;
								}
							}
						} while (n != 0);

						int i = 0;
						for (; i < k; i++)
						{
							if (txtChanMeas.Text == ch[i])
							{
								flag1 = true;
							}
						}
						i = 0;
						for (; i <= popMCount; i++)
						{
							if (txtChanMeas.Text == popModules[i] || txtChanMeas.Text == ParralMCh)
							{
								flag2 = true;
							}
						}
						if (flag2 == false)
						{
							MessageBox.Show("Invavid channel number, please make sure the channel number is the module in the RFP system ! ", "RFPCfgControl", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							if (optCycleMeas.Checked == true)
							{
								cycleFlag = true;
								cmdMeasure.Enabled = false;
								while (cycleFlag == true)
								{
									newPanel.Text = "Continuous Measurement in Process...";
									this.statusBarEvent.Panels.Clear();
									this.statusBarEvent.Panels.Add(newPanel);
									r = rnd.NextDouble();
									if (optParallel.Checked == true)
									{
										if (txtChanMeas.Text == ParralMCh)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
										}
										else if (flag1 == true)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) / k * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											if (txtChanMeas.Text == ch[0])
												rVolt = rVolt - 0.4;
											else if (txtChanMeas.Text == ch[1])
												rVolt = rVolt + 0.4;
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
										}
									}
									else if (optSeries.Checked == true)
									{
										if (txtChanMeas.Text == ParralMCh)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
										}
										else if (flag1 == true)
										{
											// In Series mode voltage is divided across modules
											// instead of current. With 48 V and k = 2 each module
											// gets about 24 V, then ch[0] is lowered by 0.6 and
											// ch[1] raised by 0.6.
											c = System.Convert.ToDouble(txtModuleVolt.Text) / k * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											if (txtChanMeas.Text == ch[0])
												c = c - 0.6;
											else if (txtChanMeas.Text == ch[1])
												c = c + 0.6;
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											// Current is the same in every series module, so the
											// full set-point is reported.
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
										}

									}
									else if (optSingle.Checked == true)
									{
										c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
										c = Math.Round(c, 3);
										txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
										rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
										rVolt = Math.Round(rVolt, 3);
										txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
									}
									cycledelay = System.Convert.ToInt32(txtCycleDelay.Text);
									DelayInMsec(cycledelay * 1000 - 200);
								}
							}
							else
							{
								if (optOnceMeas.Checked == true)
								{
									newPanel.Text = "Measurement in Process...";
									this.statusBarEvent.Panels.Clear();
									this.statusBarEvent.Panels.Add(newPanel);
									cycleFlag = false;
									cmdMeasure.Enabled = true;
									if (optParallel.Checked == true)
									{
										if (txtChanMeas.Text == ParralMCh)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
										}
										else if (flag1 == true)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) / k * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											if (txtChanMeas.Text == ch[0])
												rVolt = rVolt - 0.4;
											else if (txtChanMeas.Text == ch[1])
												rVolt = rVolt + 0.4;
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
										}
									}
									else if (optSeries.Checked == true)
									{
										if (txtChanMeas.Text == ParralMCh)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
										}
										else if (flag1 == true)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) / k * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											if (txtChanMeas.Text == ch[0])
												c = c - 0.6;
											else if (txtChanMeas.Text == ch[1])
												c = c + 0.6;
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
										}

									}
									else if (optSingle.Checked == true)
									{
										c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
										c = Math.Round(c, 3);
										txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
										rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
										rVolt = Math.Round(rVolt, 3);
										txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
									}
								}
							}
						}

					}
					else if (optLDModule.Checked == true)
					{
						lch = this.moduleConfiguration;
						do
						{
							n = lch.IndexOf(",", 0);
							if (n == -1)
							{
								n = 0;
								k = k + 1;
								ch[k] = utilities.Left(lch, n);
								flag = false;
							}
							else
							{
								if (!flag)
								{
									lstr = utilities.Left(lch, n);
									mnum = System.Convert.ToInt16(lstr);
									ch[k] = lstr;
									if (this.optParallel.Checked == true)
										ParralMCh = System.Convert.ToString(1000 + mnum);
									else if (this.optSeries.Checked == true)
										ParralMCh = System.Convert.ToString(2000 + mnum);
									flag = true;
								}
								lch = utilities.Mid(lch, n);
								if (lch != "")
								{
									lstr1 = utilities.Mid(lch, 1);
									lch = lstr1;
									n = lch.IndexOf(",", 0);
									if (n == -1)
										n = lch.Length;
									k = k + 1;
									ch[k] = utilities.Left(lch, n);
								}
								else
								{
									n = 0;
								}
							}
						} while (n != 0);

						int i = 0;
						for (; i < k; i++)
						{
							if (txtChanMeas.Text == ch[i])
							{
								flag1 = true;
							}
						}
						i = 0;
						for (; i <= popMCount; i++)
						{
							if (txtChanMeas.Text == popModules[i] || txtChanMeas.Text == ParralMCh)
							{
								flag2 = true;
							}
						}
						if (flag2 == false)
						{
							MessageBox.Show("Invavid channel number, please make sure the channel number is the module in the RFP system ! ", "RFPCfgControl", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							if (optCycleMeas.Checked == true)
							{
								cycleFlag = true;
								cmdMeasure.Enabled = false;
								while (cycleFlag == true)
								{
									newPanel.Text = "Continuous Measurement in Process...";
									this.statusBarEvent.Panels.Clear();
									this.statusBarEvent.Panels.Add(newPanel);
									r = rnd.NextDouble();
									if (optParallel.Checked == true)
									{
										// The membership scan is repeated on each pass. flag1 can
										// only become true here, never reset, so the result
										// matches the scan done before the loop.
										i = 0;
										for (; i < k; i++)
										{
											if (txtChanMeas.Text == ch[i])
											{
												flag1 = true;
											}
										}
										if (txtChanMeas.Text == ParralMCh)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
										}
										else if (flag1 == true)
										{
											// The load parallel member splits voltage rather than
											// current. It uses k and the same ±0.4 offset on ch[0]
											// and ch[1].
											c = System.Convert.ToDouble(txtModuleVolt.Text) / k * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											if (txtChanMeas.Text == ch[0])
												c = c - 0.4;
											else if (txtChanMeas.Text == ch[1])
												c = c + 0.4;
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
										}

									}
									else if (optSingle.Checked == true)
									{
										c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
										c = Math.Round(c, 3);
										txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
									}
									cycledelay = System.Convert.ToInt32(txtCycleDelay.Text);
									DelayInMsec(cycledelay * 1000 - 200);
								}
							}
							else
							{
								if (optOnceMeas.Checked == true)
								{
									newPanel.Text = "Measurement in Process...";
									this.statusBarEvent.Panels.Clear();
									this.statusBarEvent.Panels.Add(newPanel);
									cycleFlag = false;
									cmdMeasure.Enabled = true;
									if (optParallel.Checked == true)
									{
										if (txtChanMeas.Text == ParralMCh)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
											rVolt = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (r - 0.5) / 1000);
											rVolt = Math.Round(rVolt, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(rVolt));
										}
										else if (flag1 == true)
										{
											c = System.Convert.ToDouble(txtModuleVolt.Text) / k * (1.0 + (r - 0.5) / 1500);
											c = Math.Round(c, 3);
											if (txtChanMeas.Text == ch[0])
												c = c - 0.4;
											else if (txtChanMeas.Text == ch[1])
												c = c + 0.4;
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
										}

									}
									else if (optSingle.Checked == true)
									{
										c = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (r - 0.5) / 1500);
										c = Math.Round(c, 3);
										txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(c));
									}
								}
							}
						}
					}
					optCycleMeas.Enabled = true;
					optOnceMeas.Enabled = true;
					cmdMeasure.Enabled = true;
					newPanel.Text = "Ready...";
					this.statusBarEvent.Panels.Clear();
					this.statusBarEvent.Panels.Add(newPanel);
				}
			}
			catch (Exception exc)
			{
				// The message names cmdMeasure_Click, the handler that calls this method. The
				// status panel is left showing its last text.
				MessageBox.Show(exc.Message + "\nIn Function: cmdMeasure_Click", "RFPCfgControl");
				optCycleMeas.Enabled = true;
				optOnceMeas.Enabled = true;
				cmdMeasure.Enabled = true;
			}
		}
	}
}
