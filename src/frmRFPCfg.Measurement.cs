/*
 * Takes readings for one channel and writes them into the form's measured-value boxes. Module type
 * comes from the AC, DC and LD options; one-shot or repeated runs come from optOnceMeas and
 * optCycleMeas. When globalVarClass.busType is "1", values come from ACdriver, DCdriver or
 * LDdriver, keyed by the channel text. Otherwise moduleConfiguration is split into module ids and
 * the channel is checked against popModules and a combined id. Readings are then computed from the
 * set-point boxes with a small random deviation, and shared among modules according to the
 * Parallel, Series, Phase or Single option. The option buttons and cmdMeasure are disabled while
 * it runs and re-enabled at the end or on an exception.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RFPCfgControl
{
	public partial class frmRFPCfg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Takes no arguments and returns nothing. All input comes from form controls and from the
		/// fields moduleConfiguration, popModules, popMCount, acVoltSet, acCurrSet and acPhaseSet.
		/// All output goes to the txtMeas text boxes and the status bar. In a continuous run the
		/// call does not return while cycleFlag stays true, so the caller is held for the whole
		/// run.
		/// </summary>
		public void measureData()
		{
			// Read from txtCycleDelay on every pass of a continuous run and multiplied by 1000
			// before it is passed to DelayInMsec.
			int cycledelay;
			double randNum, measVolt;
			// Holds the comma position while moduleConfiguration is split. It doubles as the loop
			// sentinel, since the parse loop stops once it is 0.
			int indexLoc;
			// Starts at 0 so that the first parsed id lands in moduleNum[0]. The final parse value
			// is also the divisor for a member module's share and the upper bound of the
			// membership scan. A configuration with no comma leaves it at 1.
			int moduleCnt = 0;
			// Numeric value of the first configuration field. It is added to 1000 or 2000 to form
			// groupChannelNum.
			int moduleChannel;
			// Stays "1000" when the first field is never parsed, which happens when the
			// configuration has no comma. It also stays "1000" when none of the mode options that
			// set it are checked; for example, DC or LD with optSingle keeps "1000".
			string groupChannelNum = "1000";
			// Holds the module ids parsed from moduleConfiguration. Index 0 is the first (master)
			// entry, and moduleCnt is the highest index written. A configuration with 100 or more
			// entries would overflow this array.
			string[] moduleNum = new string[100];
			string modConfig, tempModConfig;
			// Starts false so that the first pass that finds a comma parses the leading field.
			// That field sets moduleChannel and groupChannelNum.
			bool isFirst = false;
			// Becomes true only when txtChanMeas.Text equals one of moduleNum[0] to
			// moduleNum[moduleCnt−1]. It is never reset during the call.
			bool memberFlag = false;
			// Gates all simulated measurements. While it is false, the channel is rejected with a
			// warning and no box is written.
			bool foundFlag = false;

			// randNum is drawn once per call, and again on every pass of a continuous simulated
			// run, so the simulated values vary from pass to pass.
			Random rnd = new Random();
			randNum = rnd.NextDouble();
			// A single panel object serves the whole call. Each status change edits its Text, then
			// clears the status bar's panels and adds this one back, so the bar shows one panel at
			// a time.
			StatusBarPanel newPanel = new StatusBarPanel();
			newPanel.AutoSize = StatusBarPanelAutoSize.Spring;
			// This runs before the try block, so a missing or unreadable icon file throws to the
			// caller instead of reaching the catch below.
			newPanel.Icon = new Icon(Application.StartupPath + "\\CYRIVIK.ico");
			newPanel.AutoSize = StatusBarPanelAutoSize.Spring;

			try
			{
				// These are disabled so that the run mode cannot change mid-measurement. The
				// normal end of each bus branch re-enables them, and so does the catch.
				optCycleMeas.Enabled = false;
				optOnceMeas.Enabled = false;
				double measCurr, measFreq, measPhase;
				// In this branch the channel text goes straight to the driver objects as an index
				// key. The module configuration is not parsed and the channel is not checked
				// against popModules first.
				if (globalVarClass.busType == "1")
				{
					if (optACModule.Checked == true)
					{
						// If neither optCycleMeas nor optOnceMeas is checked, nothing is read and
						// control falls through to the reset at the end of the branch.
						if (optCycleMeas.Checked == true)
						{
							// The loop below checks cycleFlag only at the top of each pass. A pass
							// always completes before a false value takes effect.
							cycleFlag = true;
							cmdMeasure.Enabled = false;
							while (cycleFlag == true)
							{
								// The panel is re-added on every pass so the status bar keeps
								// showing the running state across passes.
								newPanel.Text = "Continuous Measurement in Process...";
								this.statusBarEvent.Panels.Clear();
								this.statusBarEvent.Panels.Add(newPanel);
								if (globalVarClass.busType == "1")
								{
									// txtChanMeas.Text is read again on every pass, so editing the
									// channel box during a run switches the channel measured on
									// the next pass.
									measVolt = ACdriver.OutputPhases[txtChanMeas.Text].Measure.MeasureVoltage();
								}
								else
								{
									// Simulated reading: set-point × (1 + (randNum − 0.5)/1500), so
									// it deviates by at most ±1/3000. For 230 V the result lies
									// between about 229.923 and 230.077, then it is rounded to 3
									// places.
									measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
									measVolt = Math.Round(measVolt, 3);
								}
								txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
								// The AC pass pauses 80 ms after each of its four readings, 320 ms
								// per pass in total, on top of the cycle delay below.
								System.Threading.Thread.Sleep(80);
								if (globalVarClass.busType == "1")
								{
									measCurr = ACdriver.OutputPhases[txtChanMeas.Text].Measure.MeasureCurrent();
								}
								else
								{
									measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
									measCurr = Math.Round(measCurr, 3);
								}
								txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
								System.Threading.Thread.Sleep(80);
								if (globalVarClass.busType == "1")
								{
									measFreq = ACdriver.OutputPhases[txtChanMeas.Text].Measure.MeasureFrequency();
								}
								else
								{
									measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
									measFreq = Math.Round(measFreq, 2);
								}
								txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
								System.Threading.Thread.Sleep(80);
								if (globalVarClass.busType == "1")
								{
									measPhase = ACdriver.OutputPhases[txtChanMeas.Text].Measure.MeasurePhase();
								}
								else
								{
									measPhase = System.Convert.ToDouble(txtModulePhase.Text);
									measPhase = Math.Round(measPhase, 2);
								}
								txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
								System.Threading.Thread.Sleep(80);
								// Because the delay text is re-read each pass, a change takes
								// effect on the next pass. For example, "2" gives DelayInMsec(2 ×
								// 1000 − 250) = DelayInMsec(1750).
								cycledelay = System.Convert.ToInt32(txtCycleDelay.Text);
								DelayInMsec(cycledelay * 1000 - 250);
							}
						}
						else
						{
							// The one-shot path sets cycleFlag false and enables cmdMeasure. It
							// then reads voltage, current, frequency and phase once each, with
							// none of the 80 ms pauses used by the continuous path.
							if (optOnceMeas.Checked == true)
							{
								newPanel.Text = "Measurement in Process...";
								this.statusBarEvent.Panels.Clear();
								this.statusBarEvent.Panels.Add(newPanel);
								cycleFlag = false;
								cmdMeasure.Enabled = true;
								if (globalVarClass.busType == "1")
								{
									// Same channel lookup as the continuous path, but taken only
									// once per call.
									measVolt = ACdriver.OutputPhases[txtChanMeas.Text].Measure.MeasureVoltage();
								}
								else
								{
									measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
									measVolt = Math.Round(measVolt, 3);
								}
								txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
								if (globalVarClass.busType == "1")
								{
									measCurr = ACdriver.OutputPhases[txtChanMeas.Text].Measure.MeasureCurrent();
								}
								else
								{
									measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
									measCurr = Math.Round(measCurr, 3);
								}
								txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
								if (globalVarClass.busType == "1")
								{
									measFreq = ACdriver.OutputPhases[txtChanMeas.Text].Measure.MeasureFrequency();
								}
								else
								{
									measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
									measFreq = Math.Round(measFreq, 2);
								}
								txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
								if (globalVarClass.busType == "1")
								{
									measPhase = ACdriver.OutputPhases[txtChanMeas.Text].Measure.MeasurePhase();
								}
								else
								{
									measPhase = System.Convert.ToDouble(txtModulePhase.Text);
									measPhase = Math.Round(measPhase, 2);
								}
								txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
							}
						}
					}
					else if (optDCModule.Checked == true)
					{
						// The DC branch reads only voltage and current. The frequency and phase
						// boxes keep whatever they held before.
						if (optCycleMeas.Checked == true)
						{
							cycleFlag = true;
							cmdMeasure.Enabled = false;
							while (cycleFlag == true)
							{
								newPanel.Text = "Continuous Measurement in Process...";
								this.statusBarEvent.Panels.Clear();
								this.statusBarEvent.Panels.Add(newPanel);
								// Same pass layout as AC, with two 80 ms pauses instead of four.
								if (globalVarClass.busType == "1")
								{
									measVolt = DCdriver.Channels[txtChanMeas.Text].Measure.MeasureVoltage();
								}
								else
								{
									measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
									measVolt = Math.Round(measVolt, 3);
								}
								txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
								System.Threading.Thread.Sleep(80);
								if (globalVarClass.busType == "1")
								{
									measCurr = DCdriver.Channels[txtChanMeas.Text].Measure.MeasureCurrent();
								}
								else
								{
									measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
									measCurr = Math.Round(measCurr, 3);
								}
								txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
								System.Threading.Thread.Sleep(80);
								cycledelay = System.Convert.ToInt32(txtCycleDelay.Text);
								// The DC offset is 200 ms. With a cycle delay of "3", this passes
								// 2800 to DelayInMsec.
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
									measVolt = DCdriver.Channels[txtChanMeas.Text].Measure.MeasureVoltage();
								}
								else
								{
									measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
									measVolt = Math.Round(measVolt, 3);
								}
								txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
								if (globalVarClass.busType == "1")
								{
									measCurr = DCdriver.Channels[txtChanMeas.Text].Measure.MeasureCurrent();
								}
								else
								{
									measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
									measCurr = Math.Round(measCurr, 3);
								}
								txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
							}
						}
					}
					else if (optLDModule.Checked == true)
					{
						// The LD branch takes a single current reading per pass.
						if (optCycleMeas.Checked == true)
						{
							cycleFlag = true;
							cmdMeasure.Enabled = false;
							while (cycleFlag == true)
							{
								newPanel.Text = "Continuous Measurement in Process...";
								this.statusBarEvent.Panels.Clear();
								this.statusBarEvent.Panels.Add(newPanel);
								// Each pass indexes LDdriver.Channels by the current channel text.
								if (globalVarClass.busType == "1")
								{
									measCurr = LDdriver.Channels[txtChanMeas.Text].Measure.MeasureCurrent();
								}
								else
								{
									measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
									measCurr = Math.Round(measCurr, 3);
								}
								txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
								System.Threading.Thread.Sleep(80);
								cycledelay = System.Convert.ToInt32(txtCycleDelay.Text);
								// Same 200 ms offset as the DC path. For example, "1" gives
								// DelayInMsec(800).
								DelayInMsec(cycledelay * 1000 - 200);
							}
						}
						else
						{
							if (optOnceMeas.Checked == true)
							{
								// One-shot LD reading. It clears cycleFlag and re-enables
								// cmdMeasure, like the AC and DC one-shot paths.
								newPanel.Text = "Measurement in Process...";
								this.statusBarEvent.Panels.Clear();
								this.statusBarEvent.Panels.Add(newPanel);
								cycleFlag = false;
								cmdMeasure.Enabled = true;
								if (globalVarClass.busType == "1")
								{
									measCurr = LDdriver.Channels[txtChanMeas.Text].Measure.MeasureCurrent();
								}
								else
								{
									measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
									measCurr = Math.Round(measCurr, 3);
								}
								txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
							}
						}
					}
					// This reset runs after a one-shot reading, after a continuous loop has ended,
					// or when no module option is checked. It puts the status panel back to
					// "Ready...".
					optCycleMeas.Enabled = true;
					optOnceMeas.Enabled = true;
					cmdMeasure.Enabled = true;
					newPanel.Text = "Ready...";
					this.statusBarEvent.Panels.Clear();
					this.statusBarEvent.Panels.Add(newPanel);
				}
				else
				{
					// With no driver available, the AC path first splits the configuration, then
					// sets memberFlag and foundFlag. It computes readings only if the channel is
					// accepted.
					if (optACModule.Checked == true)
					{
						// The parse splits moduleConfiguration at commas into moduleNum. The first
						// entry goes to moduleNum[0] and each later one to the next index. It stops
						// when indexLoc reaches 0: either there is no comma left, or the text after
						// the last comma is empty.
						modConfig = this.moduleConfiguration;
						// Trace for "3,4,5". Pass one stores "3" in slot 0 and sets isFirst; it
						// then cuts past the comma, finds "4" and stores it in slot 1 with
						// moduleCnt 1. Pass two stores "5" in slot 2 with moduleCnt 2. Pass three
						// finds no comma, so moduleCnt becomes 3 and the loop ends.
						do
						{
							indexLoc = modConfig.IndexOf(",", 0);
							if (indexLoc == -1)
							{
								// With no comma at all, this is the very first pass. moduleCnt
								// becomes 1, moduleNum[0] stays null, and groupChannelNum keeps
								// "1000".
								indexLoc = 0;
								moduleCnt = moduleCnt + 1;
								moduleNum[moduleCnt] = utilities.Left(modConfig, indexLoc);
								// Clearing isFirst here means the next call to measureData starts
								// with the master field again. Because isFirst is a local
								// variable, it starts false on each call anyway.
								isFirst = false;
							}
							else
							{
								// isFirst makes sure the first entry is parsed only once per call.
								// That entry sets the master id and the combined-channel id.
								if (!isFirst)
								{
									tempModConfig = utilities.Left(modConfig, indexLoc);
									// ToInt16 throws on a non-numeric field or on one outside the
									// Int16 range, which sends control to the catch. For a first
									// field of "3", groupChannelNum becomes "1003" in Parallel or
									// Phase mode and "2003" in Series mode.
									moduleChannel = System.Convert.ToInt16(tempModConfig);
									moduleNum[moduleCnt] = tempModConfig;
									if (this.optParallel.Checked == true || this.optPhase.Checked == true)
										groupChannelNum = System.Convert.ToString(1000 + moduleChannel);
									else if (this.optSeries.Checked == true)
										groupChannelNum = System.Convert.ToString(2000 + moduleChannel);
									isFirst = true;
								}
								// Keeps the text from the comma onward. The next step removes that
								// comma before searching for the following field.
								modConfig = utilities.Mid(modConfig, indexLoc);
								if (modConfig != "")
								{
									// Drops the leading comma left by Mid(modConfig, indexLoc)
									// before the next field is searched.
									modConfig = utilities.Mid(modConfig, 1);
									indexLoc = modConfig.IndexOf(",", 0);
									// For the last field, which has no trailing comma, indexLoc is
									// set to the field's length. Left then takes the whole field
									// and the loop goes round once more, where the no-comma case
									// ends it.
									if (indexLoc == -1)
										indexLoc = modConfig.Length;
									moduleCnt = moduleCnt + 1;
									moduleNum[moduleCnt] = utilities.Left(modConfig, indexLoc);
								}
								else
								{
									// Reached when the comma was the last character. A trailing
									// comma therefore ends the parse with no extra entry.
									indexLoc = 0;
								}
							}
						} while (indexLoc != 0);
						// memberFlag is set when the typed channel matches one of the parsed module
						// ids, in slots 0 to moduleCnt−1.
						int i = 0;
						// The scan stops before slot moduleCnt, which is the slot the final
						// no-comma pass writes. For "3,4,5", slots 0 to 2 are compared.
						for (; i < moduleCnt; i++)
						{
							if (txtChanMeas.Text == moduleNum[i])
							{
								memberFlag = true;
							}
						}
						i = 0;
						// foundFlag accepts a channel that is listed in popModules or equals the
						// combined id. Without a match, no measurement is taken.
						for (; i <= popMCount; i++)
						{
							if (txtChanMeas.Text == popModules[i] || txtChanMeas.Text == groupChannelNum)
							{
								foundFlag = true;
							}
						}
						// After the warning, control falls through to the reset at the end of the
						// branch, so the controls are re-enabled and the status shows "Ready...".
						if (foundFlag == false)
						{
							MessageBox.Show("Invavid channel number, please make sure the channel number is the module in the RFP system ! ", "RFPCfgControl", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							if (optCycleMeas.Checked == true)
							{
								// Continuous simulated run. On each pass, a fresh random value is
								// applied to the mode that is checked.
								cycleFlag = true;
								cmdMeasure.Enabled = false;
								while (cycleFlag == true)
								{
									newPanel.Text = "Continuous Measurement in Process...";
									this.statusBarEvent.Panels.Clear();
									this.statusBarEvent.Panels.Add(newPanel);
									// Drawing a new value per pass makes the numbers move between
									// passes. The one-shot path below uses only the value drawn
									// when the method started.
									randNum = rnd.NextDouble();
									// Modes are tested in the order Parallel, Phase, Single. AC
									// has no Series case here, so with optSeries checked each pass
									// only refreshes the status bar and reaches the delay.
									if (optParallel.Checked == true)
									{
										if (txtChanMeas.Text == groupChannelNum)
										{
											// The combined channel shows the full set points. For
											// example, with randNum 0.8, 230 V × (1 + 0.3/1500)
											// gives 230.046. A current of 10 A × (1 + 0.3/1000)
											// gives 10.003.
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
											// Frequency and phase get no random deviation. They
											// are the set-point text rounded to two places.
											measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
											measFreq = Math.Round(measFreq, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
											measPhase = System.Convert.ToDouble(txtModulePhase.Text);
											measPhase = Math.Round(measPhase, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
										}
										else if (memberFlag == true)
										{
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											// A member module gets the total current divided by
											// moduleCnt. With 30 A and moduleCnt = 3, that is about
											// 10 A. Then moduleNum[0] is lowered by 0.4 and
											// moduleNum[1] raised by 0.4, which makes the modules
											// differ while the sum over those two stays the same.
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) / moduleCnt * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											if (txtChanMeas.Text == moduleNum[0])
												measCurr = measCurr - 0.4;
											else if (txtChanMeas.Text == moduleNum[1])
												measCurr = measCurr + 0.4;
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
											measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
											measFreq = Math.Round(measFreq, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
											measPhase = System.Convert.ToDouble(txtModulePhase.Text);
											measPhase = Math.Round(measPhase, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
										}
									}
									else if (optPhase.Checked == true)
									{
										// In Phase mode, each of moduleNum[0] to moduleNum[2]
										// takes its own entry of acVoltSet, acCurrSet and
										// acPhaseSet at the same index. The combined channel
										// reuses index 0.
										if (txtChanMeas.Text == groupChannelNum)
										{
											measVolt = System.Convert.ToDouble(acVoltSet[0]) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(acCurrSet[0]) * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
											measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
											measFreq = Math.Round(measFreq, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
											measPhase = System.Convert.ToDouble(acPhaseSet[0]);
											measPhase = Math.Round(measPhase, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
										}
										else if (txtChanMeas.Text == moduleNum[0])
										{
											// The noise factor is applied in a separate statement
											// from the parse, but the result is the same as the
											// single-expression form used for the combined
											// channel.
											measVolt = System.Convert.ToDouble(acVoltSet[0]);
											measVolt = measVolt * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(acCurrSet[0]);
											measCurr = measCurr * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
											measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
											measFreq = Math.Round(measFreq, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
											measPhase = System.Convert.ToDouble(acPhaseSet[0]);
											measPhase = Math.Round(measPhase, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
										}
										else if (txtChanMeas.Text == moduleNum[1])
										{
											measVolt = System.Convert.ToDouble(acVoltSet[1]);
											measVolt = measVolt * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(acCurrSet[1]);
											measCurr = measCurr * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
											measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
											measFreq = Math.Round(measFreq, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
											measPhase = System.Convert.ToDouble(acPhaseSet[1]);
											measPhase = Math.Round(measPhase, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
										}
										else if (txtChanMeas.Text == moduleNum[2])
										{
											measVolt = System.Convert.ToDouble(acVoltSet[2]);
											measVolt = measVolt * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(acCurrSet[2]);
											measCurr = measCurr * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
											measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
											measFreq = Math.Round(measFreq, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
											measPhase = System.Convert.ToDouble(acPhaseSet[2]);
											measPhase = Math.Round(measPhase, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
										}
									}
									else if (optSingle.Checked == true)
									{
										// Single mode does not compare the channel with
										// groupChannelNum or with the module list. Any channel
										// accepted by foundFlag shows the full set points.
										measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
										measVolt = Math.Round(measVolt, 3);
										txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
										measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
										measCurr = Math.Round(measCurr, 3);
										txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
										measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
										measFreq = Math.Round(measFreq, 2);
										txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
										measPhase = System.Convert.ToDouble(txtModulePhase.Text);
										measPhase = Math.Round(measPhase, 2);
										txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
									}
									// The AC simulated path uses a 250 ms offset, the same as the
									// AC driver path.
									cycledelay = System.Convert.ToInt32(txtCycleDelay.Text);
									DelayInMsec(cycledelay * 1000 - 250);
								}
							}
							else
							{
								// One-shot simulated AC reading. It uses randNum from the start of
								// the call and sets cycleFlag false.
								if (optOnceMeas.Checked == true)
								{
									newPanel.Text = "Measurement in Process...";
									this.statusBarEvent.Panels.Clear();
									this.statusBarEvent.Panels.Add(newPanel);
									cycleFlag = false;
									cmdMeasure.Enabled = true;
									if (optParallel.Checked == true)
									{
										// Same Parallel logic as the continuous path, but
										// evaluated once, with no status refresh inside.
										if (txtChanMeas.Text == groupChannelNum)
										{
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
											measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
											measFreq = Math.Round(measFreq, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
											measPhase = System.Convert.ToDouble(txtModulePhase.Text);
											measPhase = Math.Round(measPhase, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
										}
										else if (memberFlag == true)
										{
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											// For example, 20 A with moduleCnt 2 gives a 10 A
											// share. moduleNum[0] then shows about 9.6 and
											// moduleNum[1] about 10.4.
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) / moduleCnt * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											if (txtChanMeas.Text == moduleNum[0])
												measCurr = measCurr - 0.4;
											else if (txtChanMeas.Text == moduleNum[1])
												measCurr = measCurr + 0.4;
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
											measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
											measFreq = Math.Round(measFreq, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
											measPhase = System.Convert.ToDouble(txtModulePhase.Text);
											measPhase = Math.Round(measPhase, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
										}
									}
									else if (optPhase.Checked == true)
									{
										// One-shot Phase mode. Each member position reads its own
										// set-point entry, as in the continuous path.
										if (txtChanMeas.Text == groupChannelNum)
										{
											measVolt = System.Convert.ToDouble(acVoltSet[0]) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(acCurrSet[0]) * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
											measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
											measFreq = Math.Round(measFreq, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
											measPhase = System.Convert.ToDouble(acPhaseSet[0]);
											measPhase = Math.Round(measPhase, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
										}
										else if (txtChanMeas.Text == moduleNum[0])
										{
											measVolt = System.Convert.ToDouble(acVoltSet[0]);
											measVolt = measVolt * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(acCurrSet[0]);
											measCurr = measCurr * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
											measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
											measFreq = Math.Round(measFreq, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
											measPhase = System.Convert.ToDouble(acPhaseSet[0]);
											measPhase = Math.Round(measPhase, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
										}
										else if (txtChanMeas.Text == moduleNum[1])
										{
											measVolt = System.Convert.ToDouble(acVoltSet[1]);
											measVolt = measVolt * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(acCurrSet[1]);
											measCurr = measCurr * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
											measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
											measFreq = Math.Round(measFreq, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
											measPhase = System.Convert.ToDouble(acPhaseSet[1]);
											measPhase = Math.Round(measPhase, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
										}
										else if (txtChanMeas.Text == moduleNum[2])
										{
											measVolt = System.Convert.ToDouble(acVoltSet[2]);
											measVolt = measVolt * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(acCurrSet[2]);
											measCurr = measCurr * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
											measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
											measFreq = Math.Round(measFreq, 2);
											txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
											measPhase = System.Convert.ToDouble(acPhaseSet[2]);
											measPhase = Math.Round(measPhase, 2);
											txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
										}
									}
									else if (optSingle.Checked == true)
									{
										// One-shot Single mode shows the set points for any
										// accepted channel.
										measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
										measVolt = Math.Round(measVolt, 3);
										txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
										measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
										measCurr = Math.Round(measCurr, 3);
										txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
										measFreq = System.Convert.ToDouble(txtModuleFreq.Text);
										measFreq = Math.Round(measFreq, 2);
										txtMeasFreq.Text = String.Format("{0:0.##}", System.Convert.ToString(measFreq));
										measPhase = System.Convert.ToDouble(txtModulePhase.Text);
										measPhase = Math.Round(measPhase, 2);
										txtMeasPhase.Text = String.Format("{0:0.##}", System.Convert.ToString(measPhase));
									}
								}
							}
						}
					}
					else if (optDCModule.Checked == true)
					{
						// The DC path splits the configuration the same way as AC. Here
						// groupChannelNum depends only on Parallel or Series, so Phase mode keeps
						// "1000".
						modConfig = this.moduleConfiguration;
						do
						{
							indexLoc = modConfig.IndexOf(",", 0);
							if (indexLoc == -1)
							{
								indexLoc = 0;
								moduleCnt = moduleCnt + 1;
								moduleNum[moduleCnt] = utilities.Left(modConfig, indexLoc);
								isFirst = false;
							}
							else
							{
								// The first field is parsed once per call here too. A non-numeric
								// field throws at ToInt16 and ends the call in the catch.
								if (!isFirst)
								{
									tempModConfig = utilities.Left(modConfig, indexLoc);
									moduleChannel = System.Convert.ToInt16(tempModConfig);
									moduleNum[moduleCnt] = tempModConfig;
									if (this.optParallel.Checked == true)
										groupChannelNum = System.Convert.ToString(1000 + moduleChannel);
									else if (this.optSeries.Checked == true)
										groupChannelNum = System.Convert.ToString(2000 + moduleChannel);
									isFirst = true;
								}
								modConfig = utilities.Mid(modConfig, indexLoc);
								if (modConfig != "")
								{
									modConfig = utilities.Mid(modConfig, 1);
									indexLoc = modConfig.IndexOf(",", 0);
									if (indexLoc == -1)
										indexLoc = modConfig.Length;
									moduleCnt = moduleCnt + 1;
									moduleNum[moduleCnt] = utilities.Left(modConfig, indexLoc);
								}
								else
								{
									indexLoc = 0;
								}
							}
						} while (indexLoc != 0);

						// The membership scan covers slots 0 to moduleCnt−1, as in the AC path.
						int i = 0;
						for (; i < moduleCnt; i++)
						{
							if (txtChanMeas.Text == moduleNum[i])
							{
								memberFlag = true;
							}
						}
						i = 0;
						// Accepts the channel if it is listed in popModules[0] to
						// popModules[popMCount], or if it equals the combined id.
						for (; i <= popMCount; i++)
						{
							if (txtChanMeas.Text == popModules[i] || txtChanMeas.Text == groupChannelNum)
							{
								foundFlag = true;
							}
						}
						// A rejected channel shows the warning and measures nothing. The normal
						// reset still runs afterwards.
						if (foundFlag == false)
						{
							MessageBox.Show("Invavid channel number, please make sure the channel number is the module in the RFP system ! ", "RFPCfgControl", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							// Continuous DC run. Only the voltage and current boxes are updated on
							// each pass.
							if (optCycleMeas.Checked == true)
							{
								cycleFlag = true;
								cmdMeasure.Enabled = false;
								while (cycleFlag == true)
								{
									newPanel.Text = "Continuous Measurement in Process...";
									this.statusBarEvent.Panels.Clear();
									this.statusBarEvent.Panels.Add(newPanel);
									randNum = rnd.NextDouble();
									// DC tests Parallel, then Series, then Single. With optPhase
									// checked, no box is written.
									if (optParallel.Checked == true)
									{
										if (txtChanMeas.Text == groupChannelNum)
										{
											// The combined channel shows the full voltage and
											// current set points, each with its own noise scale.
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
										}
										else if (memberFlag == true)
										{
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											// Same current split as AC. For example, 12 A with
											// moduleCnt 3 gives 4 A each, then 3.6 A for
											// moduleNum[0] and 4.4 A for moduleNum[1].
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) / moduleCnt * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											if (txtChanMeas.Text == moduleNum[0])
												measCurr = measCurr - 0.4;
											else if (txtChanMeas.Text == moduleNum[1])
												measCurr = measCurr + 0.4;
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
										}
									}
									else if (optSeries.Checked == true)
									{
										if (txtChanMeas.Text == groupChannelNum)
										{
											// In Series mode the combined channel also shows the
											// full set points. The division applies only to member
											// channels.
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
										}
										else if (memberFlag == true)
										{
											// In Series mode voltage is divided across modules
											// instead of current. With 48 V and moduleCnt = 2 each
											// module gets about 24 V, then moduleNum[0] is lowered
											// by 0.6 and moduleNum[1] raised by 0.6.
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) / moduleCnt * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											if (txtChanMeas.Text == moduleNum[0])
												measVolt = measVolt - 0.6;
											else if (txtChanMeas.Text == moduleNum[1])
												measVolt = measVolt + 0.6;
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											// A Series member keeps the full current. Only its
											// voltage is shared.
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
										}

									}
									else if (optSingle.Checked == true)
									{
										// Single mode shows the set points for any accepted
										// channel.
										measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
										measVolt = Math.Round(measVolt, 3);
										txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
										measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
										measCurr = Math.Round(measCurr, 3);
										txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
									}
									// DC uses a 200 ms offset. For example, "2" gives
									// DelayInMsec(1800).
									cycledelay = System.Convert.ToInt32(txtCycleDelay.Text);
									DelayInMsec(cycledelay * 1000 - 200);
								}
							}
							else
							{
								// One-shot DC reading. It uses randNum from the start of the call.
								if (optOnceMeas.Checked == true)
								{
									newPanel.Text = "Measurement in Process...";
									this.statusBarEvent.Panels.Clear();
									this.statusBarEvent.Panels.Add(newPanel);
									cycleFlag = false;
									cmdMeasure.Enabled = true;
									if (optParallel.Checked == true)
									{
										if (txtChanMeas.Text == groupChannelNum)
										{
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
										}
										else if (memberFlag == true)
										{
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											// Same split as the continuous path, computed once.
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) / moduleCnt * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											if (txtChanMeas.Text == moduleNum[0])
												measCurr = measCurr - 0.4;
											else if (txtChanMeas.Text == moduleNum[1])
												measCurr = measCurr + 0.4;
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
										}
									}
									else if (optSeries.Checked == true)
									{
										if (txtChanMeas.Text == groupChannelNum)
										{
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
										}
										else if (memberFlag == true)
										{
											// For example, 12 V with moduleCnt 2 gives 6 V.
											// moduleNum[0] then shows about 5.4 and moduleNum[1]
											// about 6.6.
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) / moduleCnt * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											if (txtChanMeas.Text == moduleNum[0])
												measVolt = measVolt - 0.6;
											else if (txtChanMeas.Text == moduleNum[1])
												measVolt = measVolt + 0.6;
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											// The Series member current is not divided, as in the
											// continuous path.
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
										}

									}
									else if (optSingle.Checked == true)
									{
										// Single mode writes voltage and current from the set
										// points.
										measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
										measVolt = Math.Round(measVolt, 3);
										txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
										measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
										measCurr = Math.Round(measCurr, 3);
										txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
									}
								}
							}
						}

					}
					else if (optLDModule.Checked == true)
					{
						// The LD path splits the configuration the same way. groupChannelNum is
						// set only for Parallel or Series.
						modConfig = this.moduleConfiguration;
						do
						{
							indexLoc = modConfig.IndexOf(",", 0);
							if (indexLoc == -1)
							{
								indexLoc = 0;
								moduleCnt = moduleCnt + 1;
								moduleNum[moduleCnt] = utilities.Left(modConfig, indexLoc);
								isFirst = false;
							}
							else
							{
								if (!isFirst)
								{
									tempModConfig = utilities.Left(modConfig, indexLoc);
									moduleChannel = System.Convert.ToInt16(tempModConfig);
									moduleNum[moduleCnt] = tempModConfig;
									if (this.optParallel.Checked == true)
										groupChannelNum = System.Convert.ToString(1000 + moduleChannel);
									else if (this.optSeries.Checked == true)
										groupChannelNum = System.Convert.ToString(2000 + moduleChannel);
									isFirst = true;
								}
								modConfig = utilities.Mid(modConfig, indexLoc);
								if (modConfig != "")
								{
									modConfig = utilities.Mid(modConfig, 1);
									indexLoc = modConfig.IndexOf(",", 0);
									if (indexLoc == -1)
										indexLoc = modConfig.Length;
									moduleCnt = moduleCnt + 1;
									moduleNum[moduleCnt] = utilities.Left(modConfig, indexLoc);
								}
								else
								{
									indexLoc = 0;
								}
							}
						} while (indexLoc != 0);

						// memberFlag is settled here, before the channel check and the loop.
						int i = 0;
						for (; i < moduleCnt; i++)
						{
							if (txtChanMeas.Text == moduleNum[i])
							{
								memberFlag = true;
							}
						}
						i = 0;
						for (; i <= popMCount; i++)
						{
							if (txtChanMeas.Text == popModules[i] || txtChanMeas.Text == groupChannelNum)
							{
								foundFlag = true;
							}
						}
						// A rejected channel measures nothing and falls through to the normal
						// reset.
						if (foundFlag == false)
						{
							MessageBox.Show("Invavid channel number, please make sure the channel number is the module in the RFP system ! ", "RFPCfgControl", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							if (optCycleMeas.Checked == true)
							{
								cycleFlag = true;
								cmdMeasure.Enabled = false;
								// Continuous LD run. LD handles only Parallel and Single, so with
								// Series or Phase checked each pass only refreshes the status bar
								// and reaches the delay.
								while (cycleFlag == true)
								{
									newPanel.Text = "Continuous Measurement in Process...";
									this.statusBarEvent.Panels.Clear();
									this.statusBarEvent.Panels.Add(newPanel);
									randNum = rnd.NextDouble();
									if (optParallel.Checked == true)
									{
										// The membership scan is repeated on each pass. memberFlag
										// can only become true here, never reset, so the result
										// matches the scan done before the loop.
										i = 0;
										for (; i < moduleCnt; i++)
										{
											if (txtChanMeas.Text == moduleNum[i])
											{
												memberFlag = true;
											}
										}
										// The combined channel shows full voltage and current.
										if (txtChanMeas.Text == groupChannelNum)
										{
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
										}
										else if (memberFlag == true)
										{
											// The load parallel member splits voltage rather than
											// current. It uses moduleCnt and the same ±0.4 offset
											// on moduleNum[0] and moduleNum[1].
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) / moduleCnt * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											if (txtChanMeas.Text == moduleNum[0])
												measVolt = measVolt - 0.4;
											else if (txtChanMeas.Text == moduleNum[1])
												measVolt = measVolt + 0.4;
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
										}

									}
									else if (optSingle.Checked == true)
									{
										// LD Single mode writes only the voltage box.
										measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
										measVolt = Math.Round(measVolt, 3);
										txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
									}
									// Same 200 ms offset as the DC path.
									cycledelay = System.Convert.ToInt32(txtCycleDelay.Text);
									DelayInMsec(cycledelay * 1000 - 200);
								}
							}
							else
							{
								// One-shot LD reading using randNum from the start of the call.
								if (optOnceMeas.Checked == true)
								{
									newPanel.Text = "Measurement in Process...";
									this.statusBarEvent.Panels.Clear();
									this.statusBarEvent.Panels.Add(newPanel);
									cycleFlag = false;
									cmdMeasure.Enabled = true;
									if (optParallel.Checked == true)
									{
										if (txtChanMeas.Text == groupChannelNum)
										{
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
											measCurr = System.Convert.ToDouble(txtModuleCurr.Text) * (1.0 + (randNum - 0.5) / 1000);
											measCurr = Math.Round(measCurr, 3);
											txtMeasCurr.Text = String.Format("{0:0.##}", System.Convert.ToString(measCurr));
										}
										else if (memberFlag == true)
										{
											// For example, 24 V with moduleCnt 3 gives 8 V.
											// moduleNum[0] then shows about 7.6 and moduleNum[1]
											// about 8.4.
											measVolt = System.Convert.ToDouble(txtModuleVolt.Text) / moduleCnt * (1.0 + (randNum - 0.5) / 1500);
											measVolt = Math.Round(measVolt, 3);
											if (txtChanMeas.Text == moduleNum[0])
												measVolt = measVolt - 0.4;
											else if (txtChanMeas.Text == moduleNum[1])
												measVolt = measVolt + 0.4;
											txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
										}

									}
									else if (optSingle.Checked == true)
									{
										// One-shot LD Single mode writes only the voltage box.
										measVolt = System.Convert.ToDouble(txtModuleVolt.Text) * (1.0 + (randNum - 0.5) / 1500);
										measVolt = Math.Round(measVolt, 3);
										txtMeasVolt.Text = String.Format("{0:0.##}", System.Convert.ToString(measVolt));
									}
								}
							}
						}
					}
					// Runs after any simulated path, including a rejected channel, and restores
					// the controls and the "Ready..." status.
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
				// The catch re-enables the controls but does not touch the status panel. The bar
				// keeps whatever text was last set before the exception.
				MessageBox.Show(exc.Message + "\nIn Function: cmdMeasure_Click", "RFPCfgControl");
				optCycleMeas.Enabled = true;
				optOnceMeas.Enabled = true;
				cmdMeasure.Enabled = true;
			}
		}
	}
}
