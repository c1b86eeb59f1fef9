/*
 * Connects the form to an RFP system of AC, DC and load modules through three Elgar interop
 * drivers over a TCP socket, or, when the bus type is not "1", fills the module list from
 * modules.txt without touching hardware. getEnvironment restores the form's radio buttons and text
 * boxes from registry settings and, in LAN mode, calls Connection and then configureModule;
 * SaveEnvironment writes the same keys back. Connection builds the slot list popModules and its
 * index popMCount, which channelNamesCheck later uses to validate user-typed channel lists.
 * getReadyForGroup walks such a list and switches enabled channels off.
 */
namespace RFPCfgControl
{
	//------------------------------------------------------------------------
	public partial class frmRFPCfg : System.Windows.Forms.Form
	{
		//-----------------------------------------------------------------------------

		[System.STAThread]
		static void Main()
		{
			// Runs the message loop on this form until it closes; the STAThread attribute gives
			// the thread the single-threaded apartment Windows Forms requires.
			System.Windows.Forms.Application.Run(new frmRFPCfg());
		}
		//------------------------------------------------------------------------
		public void getReadyForGroup(string groupChannels)
		{
			// Turns off each channel named in the comma-separated groupChannels for the module
			// type selected on the form: AC output phases, DC channel outputs or load inputs. Only
			// channels that are currently enabled are switched, and OperationCompleteQ_Loop is
			// called only after such a change. When the bus type is "0" no driver is touched and
			// only the Open option is checked.
			try
			{
				if (globalVarClass.busType == "0")
				{
					optOpen.Checked = true;
				}
				else
				{
					int indexLoc;
					indexLoc = 0;

					string tempPars = groupChannels;

					do
					{
						// indexLoc doubles as the loop flag: -1 marks the last token and is turned
						// into 0 below, which ends the do-while after this pass.
						indexLoc = tempPars.IndexOf(",", 0);

						if (indexLoc == - 1)
						{
							indexLoc = 0;
							if (optACModule.Checked)
							{
								// Last token, no comma left: the whole remainder is used as the
								// channel name.
								Elgar.ElgarRAC.Interop.IElgarRACOutputPhase output = ACdriver.OutputPhases[tempPars];
								bool outputEnable = output.Output.OutputEnabled;
								if (outputEnable)
								{
									output.Output.OutputEnabled = false;
									OperationCompleteQ_Loop(tempPars);
								}
							}
							else if (optDCModule.Checked)
							{
								Elgar.ElgarRDC.Interop.IElgarRDCChannel channel = DCdriver.Channels[tempPars];
								bool outputEnable = channel.Output.OutputEnabled;
								if (outputEnable)
								{
									channel.Output.OutputEnabled = false;
									OperationCompleteQ_Loop(tempPars);
								}
							}

							else if (optLDModule.Checked)
							{
								Elgar.ElgarRLD.Interop.IElgarRLDChannel channel = LDdriver.Channels[tempPars];
								bool inputEnable = channel.Input.InputEnabled;
								if (inputEnable)
								{
									channel.Input.InputEnabled = false;
									OperationCompleteQ_Loop(tempPars);
								}
							}
						}
						else
						{
							// Token before the first comma; the remaining names are handled on
							// later passes.
							string tempChStr = utilities.Left(tempPars, indexLoc);
							if (optACModule.Checked)
							{
								Elgar.ElgarRAC.Interop.IElgarRACOutputPhase output = ACdriver.OutputPhases[tempChStr];
								bool outputEnable = output.Output.OutputEnabled;
								if (outputEnable)
								{
									output.Output.OutputEnabled = false;
									OperationCompleteQ_Loop(tempChStr);
								}
							}
							else if (optDCModule.Checked)
							{
								Elgar.ElgarRDC.Interop.IElgarRDCChannel channel = DCdriver.Channels[tempChStr];
								bool outputEnable = channel.Output.OutputEnabled;
								if (outputEnable)
								{
									channel.Output.OutputEnabled = false;
									OperationCompleteQ_Loop(tempChStr);
								}
							}

							else if (optLDModule.Checked)
							{
								Elgar.ElgarRLD.Interop.IElgarRLDChannel channel = LDdriver.Channels[tempChStr];
								bool inputEnable = channel.Input.InputEnabled;
								if (inputEnable)
								{
									channel.Input.InputEnabled = false;
									OperationCompleteQ_Loop(tempChStr);
								}
							}

							// Mid is applied twice, first from the comma position, then, if
							// anything remains, from offset 1 to leave the rest of the list; an
							// empty remainder sets indexLoc to 0 and ends the loop. A list that
							// starts with a comma gives indexLoc 0 on its first pass, so the loop
							// also ends there.
							tempPars = utilities.Mid(tempPars, indexLoc);
							if (tempPars != "")
							{
								tempPars = utilities.Mid(tempPars, 1);
							}
							else
							{
								indexLoc = 0;
							}
						}
					}
					while(indexLoc != 0);
				}
			}
			catch (System.Exception excep)
			{
				// Any driver or parse error stops the rest of the list; channels already switched
				// off stay off.
				System.Windows.Forms.MessageBox.Show(excep.Message + "\n" + "In Function: getReadyForGroup()", "RFPCfgControl");
			}
		}
		//------------------------------------------------------------------------
		public void getEnvironment()
		{
			try
			{
				// Each setting is read from the registry section regHeaderStr, falling back to the
				// given default when absent; the stored IP is also copied to
				// globalVarClass.ipAddress.
				remoteStr = RegistryCall.GetSetting(regHeaderStr, "Remote", "0");
				txtAddressStr = RegistryCall.GetSetting(regHeaderStr, "IPaddress", "0.0.0.0");
				txtIPAddress.Text = txtAddressStr;
				txtChannels.Text = RegistryCall.GetSetting(regHeaderStr, "groupChannels", "0,0,0...");
				globalVarClass.ipAddress = txtAddressStr;

				moduleTypeStr = RegistryCall.GetSetting(regHeaderStr, "moduleType", "0");
				// Codes "0", "1" and "2" select AC, DC or load, matching SaveEnvironment; any
				// other stored value leaves the radio buttons as they are.
				if (moduleTypeStr == "0")
				{
					optACModule.Checked = true;
				}
				else if (moduleTypeStr == "1")
				{
					optDCModule.Checked = true;
				}
				else if (moduleTypeStr == "2")
				{
					optLDModule.Checked = true;
				}
				// Group codes: 0 parallel, 1 series, 2 phase, 3 single.
				groupTypeStr = RegistryCall.GetSetting(regHeaderStr, "groupType", "0");
				if (groupTypeStr == "0")
				{
					optParallel.Checked = true;
				}
				else if (groupTypeStr == "1")
				{
					optSeries.Checked = true;
				}
				else if (groupTypeStr == "2")
				{
					optPhase.Checked = true;
				}
				else if (groupTypeStr == "3")
				{
					optSingle.Checked = true;
				}

				measTypeStr = RegistryCall.GetSetting(regHeaderStr, "measureType", "0");
				if (measTypeStr == "0")
				{
					optOnceMeas.Checked = true;
				}
				else if (measTypeStr == "1")
				{
					optCycleMeas.Checked = true;
				}
				txtChanMeas.Text = RegistryCall.GetSetting(regHeaderStr, "MeasModuleChannel", "");
				txtModuleChan.Text = RegistryCall.GetSetting(regHeaderStr, "ModuleChannel", "");
				txtModuleVolt.Text = RegistryCall.GetSetting(regHeaderStr, "ModuleVoltageSetting", "");
				txtModuleCurr.Text = RegistryCall.GetSetting(regHeaderStr, "ModuleCurrentSetting", "");
				txtModuleFreq.Text = RegistryCall.GetSetting(regHeaderStr, "ModuleFrequencySetting", "");
				txtModulePhase.Text = RegistryCall.GetSetting(regHeaderStr, "ModulePhaseSetting", "");

				// The bus type must be loaded before the branch below, which connects only for
				// "1".
				globalVarClass.busType = RegistryCall.GetSetting(regHeaderStr, "TypeInterface", "0");

				// AC modules allow phase grouping but not series; DC and load modules allow series
				// but not phase.
				if (optACModule.Checked)
				{
					fraModuleSettings.Visible = true;
					optSeries.Enabled = false;
					optPhase.Enabled = true;
				}
				else if (optDCModule.Checked)
				{
					optPhase.Enabled = false;
					optSeries.Enabled = true;
				}
				else if (optLDModule.Checked)
				{
					optPhase.Enabled = false;
					optSeries.Enabled = true;
				}
				// In LAN mode the form connects and then configures the module, and the stored
				// outputState key is not read; otherwise that key selects Open (0) or Close (1),
				// with Close shown in red.
				if (globalVarClass.busType == "1")
				{
					proceed = Connection();
					if (proceed)
					{
						configureModule();
					}
				}
				else
				{
					outputStateStr = RegistryCall.GetSetting(regHeaderStr, "outputState", "0");
					if (outputStateStr == "0")
					{
						optOpen.Checked = true;
						optClose.ForeColor = System.Drawing.Color.Black;
					}
					else if (outputStateStr == "1")
					{
						optClose.Checked = true;
						optClose.ForeColor = System.Drawing.Color.Red;
					}
				}
				measCycleDelayStr = RegistryCall.GetSetting(regHeaderStr, "MeasCycleDelay", "1");
				txtCycleDelay.Text = measCycleDelayStr;

				// The output picture follows the Close option whichever path set it.
				if (optClose.Checked)
				{
					picBoxOutput.Visible = true;
				}
				else
				{
					picBoxOutput.Visible = false;
				}
			}
			catch (System.Exception excep)
			{
				// Connection sets the wait cursor before its own try block, so an exception
				// escaping it lands here and the cursor is restored.
				System.Windows.Forms.MessageBox.Show(excep.Message + "\n" + "In Function: getEnvironment()", "RFPCfgControl");
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		//------------------------------------------------------------------------
		public void SaveEnvironment()
		{
			try
			{
				//For Module Type
				if (optACModule.Checked)
				{
					moduleTypeStr = "0";
				}
				else if (optDCModule.Checked)
				{
					moduleTypeStr = "1";
				}
				else if (optLDModule.Checked)
				{
					moduleTypeStr = "2";
				}
				//For Group Type
				if (optParallel.Checked)
				{
					groupTypeStr = "0";
				}
				else if (optSeries.Checked)
				{
					groupTypeStr = "1";
				}
				else if (optPhase.Checked)
				{
					groupTypeStr = "2";
				}
				else if (optSingle.Checked)
				{
					groupTypeStr = "3";
				}

				//for Output Status
				if (optOpen.Checked)
				{
					outputStateStr = "0";
				}
				else if (optClose.Checked)
				{
					outputStateStr = "1";
				}
				//for Measurement Type
				if (optOnceMeas.Checked)
				{
					measTypeStr = "0";
				}
				else if (optCycleMeas.Checked)
				{
					measTypeStr = "1";
				}

				// Remote records whether a connection is open at save time: 1 connected, 0 not.
				if (connectedFlag)
				{
					remoteStr = "1";
				}
				else
				{
					remoteStr = "0";
				}
				// The IP box is refreshed from globalVarClass.ipAddress first, so the saved
				// IPaddress is that value rather than whatever text the box held.
				txtIPAddress.Text = globalVarClass.ipAddress;

				RegistryCall.SaveSetting(regHeaderStr, "MeasModuleChannel", txtChanMeas.Text);
				RegistryCall.SaveSetting(regHeaderStr, "ModuleChannel", txtModuleChan.Text);
				RegistryCall.SaveSetting(regHeaderStr, "ModuleVoltageSetting", txtModuleVolt.Text);
				RegistryCall.SaveSetting(regHeaderStr, "ModuleCurrentSetting", txtModuleCurr.Text);
				RegistryCall.SaveSetting(regHeaderStr, "ModuleFrequencySetting", txtModuleFreq.Text);
				RegistryCall.SaveSetting(regHeaderStr, "ModulePhaseSetting", txtModulePhase.Text);

				RegistryCall.SaveSetting(regHeaderStr, "IPaddress", txtIPAddress.Text);
				RegistryCall.SaveSetting(regHeaderStr, "groupChannels", txtChannels.Text);
				RegistryCall.SaveSetting(regHeaderStr, "moduleType", moduleTypeStr);
				RegistryCall.SaveSetting(regHeaderStr, "groupType", groupTypeStr);
				RegistryCall.SaveSetting(regHeaderStr, "outputState", outputStateStr);
				RegistryCall.SaveSetting(regHeaderStr, "measureType", measTypeStr);

				RegistryCall.SaveSetting(regHeaderStr, "Remote", remoteStr);
				RegistryCall.SaveSetting(regHeaderStr, "MeasCycleDelay", txtCycleDelay.Text);

				// TypeInterface is written back from globalVarClass.busType.
				RegistryCall.SaveSetting(regHeaderStr, "TypeInterface", globalVarClass.busType);
			}
			catch (System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show(excep.Message + "\n" + "In Function: SaveEnvironment()", "RFPCfgControl");
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		//------------------------------------------------------------------------
		public bool Connection()
		{
			// Toggles the connection: when not connected it opens the drivers, lists the modules
			// and sets connectedFlag; when already connected it skips that block and closes the
			// drivers. Returns true on success and false after reporting an error.
			int indexLoc, modelTypeLoc;
			string tempPars;
			string infoStr;
			byte eventReg;
			// Per-slot enable state indexed by slot number, so slot names must convert to integers
			// 0 to 99.
			bool[] savedOutputState = new bool[100];
			// popMCount restarts at 0 because the module list is rebuilt on each connect.
			popMCount = 0;

			//added for Status bar
			System.Windows.Forms.StatusBarPanel stat = new System.Windows.Forms.StatusBarPanel();
			stat.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			stat.Icon = new System.Drawing.Icon(System.Windows.Forms.Application.StartupPath + "\\CYRIVIK.ico");
			stat.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			//added for module info test
			System.IO.StreamReader objFile = new System.IO.StreamReader(System.Windows.Forms.Application.StartupPath + "\\modules.txt");

			// The icon and modules.txt are opened before this try, so a missing file throws to the
			// caller instead of reaching the catch below; once inside, finally closes the reader.
			try
			{
				stat.Text = "Establishing Communication...";
				statusBarEvent.Panels.Clear();
				statusBarEvent.Panels.Add(stat);

                globalVarClass.ipAddress = txtIPAddress.Text;
				
				if (!connectedFlag)
				{

					// The resource string is rebuilt only when CompareString returns false for the
					// last used IP and the box text, giving TCPIP0::<ip>::2340::SOCKET.
					checkString = CompareString(ipAddressStr, txtIPAddress.Text);
					if (!checkString)
					{
                        resourceDesc = "TCPIP0::" + txtIPAddress.Text;

                        resourceDesc = resourceDesc + "::2340::SOCKET";
                        ipAddressStr = txtIPAddress.Text;
					}

					if (globalVarClass.busType == "1")
					{
						// All three drivers open the same socket resource, with a 50 ms pause
						// after each initialize; the AC driver is set up with two phases.
						LDdriver.Initialize(resourceDesc, false, false, standardInitOptions + ",Model=RFP-C1LAN-0000-0000, Trace=false");

						DelayInMsec(50);

						DCdriver.Initialize(resourceDesc, false, false, standardInitOptions + ",Model=RFP-C1LAN-0000-0000, Trace=false");
						DelayInMsec(50);

						ACdriver.Initialize(resourceDesc, false, false, standardInitOptions + ",DriverSetup=NumPhases:2, Model=RFP-C1LAN-0000-0000, Trace=false");
						DelayInMsec(50);

					}

					// Controls are enabled before the module scan; the catch disables them again
					// if anything below fails.
					fraMeas.Enabled = true;
					fraOutput.Enabled = true;
					cmdReset.Enabled = true;
					cmdResetChannels.Enabled = true;
					fraModuleSettings.Enabled = true;
					cmdConfigure.Enabled = true;
					//Get modules configured in the system
					if (globalVarClass.busType == "1")
					{
						// LAN mode asks the AC driver for the configured module addresses;
						// otherwise the first line of modules.txt supplies the comma-separated
						// list and each later line the identification text for one module, in list
						// order.
						modulesInfo = ACdriver.EIB.Configure.ConfigureLAddress;
					}
					else
					{ //get the info from the modules.txt file
						modulesInfo = objFile.ReadLine();
					}

					listBoxModules.Items.Clear();
					listBoxModules.Items.Add("Slot     Mfr.       Model                         S/N              Fw. Version");
					listBoxModules.Items.Add("------------------------------------------------------------------------------");
					tempPars = modulesInfo;


					// Pass one records each slot in popModules, shows its identification and saves
					// its current enable state. Non-final tokens increment popMCount and the final
					// one does not, so popMCount ends as the index of the last entry; for "1,2,5"
					// indices 0 to 2 are filled and popMCount is 2.
					do
					{
						indexLoc = tempPars.IndexOf(",", 0);

						if (indexLoc == - 1)
						{
							popModules[popMCount] = tempPars;
							indexLoc = 0;
							if (globalVarClass.busType == "1")
							{
								Elgar.ElgarRAC.Interop.IElgarRACOutputPhase output = ACdriver.OutputPhases[tempPars];
								infoStr = output.System.DeviceIdentification;
							}
							else
							{
								infoStr = objFile.ReadLine();
							}

							infoStr = tempPars + " :    " + infoStr;
							listBoxModules.Items.Add(infoStr);

							// The module family is taken from tags in the identification text: -A
							// for AC, -D for DC, -L for load; each test runs independently and
							// only in LAN mode.
							modelTypeLoc = infoStr.IndexOf("-A", 0);
							if (modelTypeLoc != - 1 && globalVarClass.busType == "1")
							{
								Elgar.ElgarRAC.Interop.IElgarRACOutputPhase output = ACdriver.OutputPhases[tempPars];
								savedOutputState[System.Convert.ToInt32(tempPars)] = output.Output.OutputEnabled;
							}
							modelTypeLoc = infoStr.IndexOf("-D", 0);
							if (modelTypeLoc != - 1 && globalVarClass.busType == "1")
							{
								Elgar.ElgarRDC.Interop.IElgarRDCChannel channel = DCdriver.Channels[tempPars];
								savedOutputState[System.Convert.ToInt32(tempPars)] = channel.Output.OutputEnabled;
							}

							modelTypeLoc = infoStr.IndexOf("-L", 0);
							if (modelTypeLoc != - 1 && globalVarClass.busType == "1")
							{
								Elgar.ElgarRLD.Interop.IElgarRLDChannel channel = LDdriver.Channels[tempPars];
								savedOutputState[System.Convert.ToInt32(tempPars)] = channel.Input.InputEnabled;
							}
						}

						else
						{

							string tempChStr = utilities.Left(tempPars, indexLoc);
							popModules[popMCount] = tempChStr;
							popMCount++;
							if (globalVarClass.busType == "1")
							{
								Elgar.ElgarRAC.Interop.IElgarRACOutputPhase output = ACdriver.OutputPhases[tempChStr];
								infoStr = output.System.DeviceIdentification;
							}
							else
							{
								infoStr = objFile.ReadLine();
							}
							infoStr = tempChStr + " :    " + infoStr;

							modelTypeLoc = infoStr.IndexOf("-A", 0);

							if (modelTypeLoc != - 1 && globalVarClass.busType == "1")
							{
								Elgar.ElgarRAC.Interop.IElgarRACOutputPhase output = ACdriver.OutputPhases[tempChStr];
								savedOutputState[System.Convert.ToInt32(tempChStr)] = output.Output.OutputEnabled;
							}
							modelTypeLoc = infoStr.IndexOf("-D", 0);
							if (modelTypeLoc != - 1 && globalVarClass.busType == "1")
							{
								Elgar.ElgarRDC.Interop.IElgarRDCChannel channel = DCdriver.Channels[tempChStr];
								savedOutputState[System.Convert.ToInt32(tempChStr)] = channel.Output.OutputEnabled;
							}
							//for LD
							modelTypeLoc = infoStr.IndexOf("-L", 0);
							if (modelTypeLoc != - 1 && globalVarClass.busType == "1")
							{
								Elgar.ElgarRLD.Interop.IElgarRLDChannel channel = LDdriver.Channels[tempChStr];
								savedOutputState[System.Convert.ToInt32(tempChStr)] = channel.Input.InputEnabled;
							}
							listBoxModules.Items.Add(infoStr);


							tempPars = utilities.Mid(tempPars, indexLoc);
							//tempPars holds the rest of the list to be processed
							if (tempPars != "")
							{
								tempPars = utilities.Mid(tempPars, 1);
							}
							else
							{
								indexLoc = 0;
							}
						}
					}
					while(indexLoc != 0);

					//Check the no-module event
					if (regHeaderStr == "RFPSettings1")
					{
						if (globalVarClass.busType == "1")
						{
							eventReg = DCdriver.System.StandardEventRegister;
						}
						else
						{
							eventReg = 0;
						}

						if (eventReg == 1)
						{
							System.Windows.Forms.MessageBox.Show("A system reset will be performed ! ", "RFPCfgControl", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
							ResetAll();
						}
					}

					// Pass two rescans the same list and writes the states saved in pass one back
					// to each channel, after any ResetAll has run.
					tempPars = modulesInfo;
					do
					{
						indexLoc = tempPars.IndexOf(",", 0);

						if (indexLoc == - 1)
						{
							indexLoc = 0;
							if (globalVarClass.busType == "1")
							{
								Elgar.ElgarRAC.Interop.IElgarRACOutputPhase output = ACdriver.OutputPhases[tempPars];
								infoStr = output.System.DeviceIdentification;
							}
							// In LAN mode infoStr is read fresh just above; otherwise it still
							// holds the last text from pass one, and the writes below are skipped
							// because each also requires bus type "1".
							modelTypeLoc = infoStr.IndexOf("-A", 0);
							if (modelTypeLoc != - 1 && globalVarClass.busType == "1")
							{
								Elgar.ElgarRAC.Interop.IElgarRACOutputPhase output = ACdriver.OutputPhases[tempPars];
								output.Output.OutputEnabled = savedOutputState[System.Convert.ToInt32(tempPars)];
							}
							modelTypeLoc = infoStr.IndexOf("-D", 0);
							if (modelTypeLoc != - 1 && globalVarClass.busType == "1")
							{
								Elgar.ElgarRDC.Interop.IElgarRDCChannel channel = DCdriver.Channels[tempPars];
								channel.Output.OutputEnabled = savedOutputState[System.Convert.ToInt32(tempPars)];
							}
							//for LD
							modelTypeLoc = infoStr.IndexOf("-L", 0);
							if (modelTypeLoc != - 1 && globalVarClass.busType == "1")
							{
								Elgar.ElgarRLD.Interop.IElgarRLDChannel channel = LDdriver.Channels[tempPars];
								channel.Input.InputEnabled = savedOutputState[System.Convert.ToInt32(tempPars)];
							}
						}

						else
						{

							string tempChStr = utilities.Left(tempPars, indexLoc);
							if (globalVarClass.busType == "1")
							{
								Elgar.ElgarRAC.Interop.IElgarRACOutputPhase output = ACdriver.OutputPhases[tempChStr];
								infoStr = output.System.DeviceIdentification;
							}
							modelTypeLoc = infoStr.IndexOf("-A", 0);
							if (modelTypeLoc != - 1 && globalVarClass.busType == "1")
							{
								Elgar.ElgarRAC.Interop.IElgarRACOutputPhase output = ACdriver.OutputPhases[tempChStr];
								output.Output.OutputEnabled = savedOutputState[System.Convert.ToInt32(tempChStr)];
							}
							modelTypeLoc = infoStr.IndexOf("-D", 0);
							if (modelTypeLoc != - 1 && globalVarClass.busType == "1")
							{
								Elgar.ElgarRDC.Interop.IElgarRDCChannel channel = DCdriver.Channels[tempChStr];
								channel.Output.OutputEnabled = savedOutputState[System.Convert.ToInt32(tempChStr)];
							}
							//for LD
							modelTypeLoc = infoStr.IndexOf("-L", 0);
							if (modelTypeLoc != - 1 && globalVarClass.busType == "1")
							{
								Elgar.ElgarRLD.Interop.IElgarRLDChannel channel = LDdriver.Channels[tempChStr];
								channel.Input.InputEnabled = savedOutputState[System.Convert.ToInt32(tempChStr)];
							}

							tempPars = utilities.Mid(tempPars, indexLoc);
							//tempPars holds the rest of the list to be processed
							if (tempPars != "")
							{
								tempPars = utilities.Mid(tempPars, 1);
							}
							else
							{
								indexLoc = 0;
							}
						}
					}
					while(indexLoc != 0);
				}
				// An enabled IP box means the form was disconnected, so this completes a connect
				// and locks the box; a disabled box means this call is a disconnect, which
				// re-enables the measurement buttons and closes the three drivers.
				if (txtIPAddress.Enabled)
				{
					connectedFlag = true;
					txtIPAddress.Enabled = false;
					cmdConnect.Enabled = false;
				}
				else
				{
					cycleFlag = false;
					cmdstopMeas.Enabled = true;
					cmdMeasure.Enabled = true;
					txtIPAddress.Enabled = true;
					cmdConnect.Enabled = true;
					if (globalVarClass.busType == "1")
					{
						ACdriver.Close();
						DCdriver.Close();
						LDdriver.Close();
					}
					connectedFlag = false;
				}
				stat.Text = "Ready...";
				statusBarEvent.Panels.Clear();
				statusBarEvent.Panels.Add(stat);
				this.Cursor = System.Windows.Forms.Cursors.Default;

				if (optClose.Checked)
				{
					picBoxOutput.Visible = true;
				}
				else
				{
					picBoxOutput.Visible = false;
				}

				// The status label shows the connection and IP only in LAN mode.
				if (globalVarClass.busType == "1")
				{
					lblSimMode.Visible = true;
					lblSimMode.ForeColor = System.Drawing.Color.Blue;
					lblSimMode.Font = new System.Drawing.Font(lblSimMode.Font.FontFamily, 12);
                    lblSimMode.Text = "Conneted... IP Address : " + txtIPAddress.Text;
				}
				return true;
			}
			catch (System.Exception excep)
			{
				// Returns the form to its disconnected state and disables the controls enabled
				// above before reporting the error twice.
				connectedFlag = false;
				txtIPAddress.Enabled = true;
				cycleFlag = false;
				fraMeas.Enabled = false;
				fraOutput.Enabled = false;
				cmdReset.Enabled = false;
				cmdResetChannels.Enabled = false;
				fraModuleSettings.Enabled = false;
				cmdConfigure.Enabled = false;

				cmdstopMeas.Enabled = true;
				cmdMeasure.Enabled = true;

				System.Windows.Forms.MessageBox.Show("\nConnection is not established. Please ensure unit is turned on and ethernet cable is connected !", "RFPCfgControl");
				System.Windows.Forms.MessageBox.Show(excep.Message + "\n" + "In Function: Connection", "RFPCfgControl");
				if (connectedFlag)
				{
					ACdriver.Close();
					DCdriver.Close();
					LDdriver.Close();
					connectedFlag = false;
				}

				stat.Text = "Error in Establishing Communication...";
				statusBarEvent.Panels.Clear();
				statusBarEvent.Panels.Add(stat);
				this.Cursor = System.Windows.Forms.Cursors.Default;
				if (optClose.Checked)
				{
					picBoxOutput.Visible = true;
				}
				else
				{
					picBoxOutput.Visible = false;
				}
				return false;
			}
			finally
			{
				// Runs on success and failure alike, so modules.txt is not left open.
				objFile.Close();
			}
		}
		//------------------------------------------------------------------------
		public bool channelNamesCheck(string nameCheck)
		{
			//checks the channel names used; to see whether they are the modules in the RFP system

			string tempPars;
			// Splits the comma list into tempChStr, at most 100 names, and looks for each name in
			// popModules as built by Connection; it warns and returns false at the first name not
			// found, and returns true if all match.
			string[] tempChStr = new string[100];
			int indexLoc, i, j;
			int indexTempChStr = 0;
            bool flag = false;

			tempPars = nameCheck;
			do
			{
				// Each pass stores the token before the first comma at indexTempChStr, then looks
				// ahead and stores the next token at indexTempChStr + 1, a slot the next pass
				// writes again. When no comma remains ahead, indexLoc becomes the remainder's
				// length, so one more pass runs, hits the -1 case and stops. For "1,2,3" this
				// leaves 1, 2 and 3 at indices 0 to 2 and indexTempChStr at 2.
				indexLoc = tempPars.IndexOf(",", 0);
				if (indexLoc == - 1)
				{
					indexLoc = 0;
					tempChStr[indexTempChStr] = tempPars;
				}

				else
				{
					tempChStr[indexTempChStr] = utilities.Left(tempPars, indexLoc);
					tempPars = utilities.Mid(tempPars, indexLoc);
					//tempPars holds the rest of the list to be processed
					if (tempPars != "")
					{
						tempPars = utilities.Mid(tempPars, 1);

						indexLoc = tempPars.IndexOf(",", 0);
						if (indexLoc == - 1)
						{
							indexLoc = tempPars.Length;
						}


						indexTempChStr++;
						tempChStr[indexTempChStr] = utilities.Left(tempPars, indexLoc);
					}
					else
					{
						indexLoc = 0;
					}
				}
			}


			while(indexLoc != 0);


            flag = false;
			for (i = 0; i <= indexTempChStr; i++)
			{
                flag = true;
				// j runs to popMCount inclusive because Connection leaves popMCount at the index
				// of the last module, not the count; setting j to popMCount ends the search on a
				// match.
				for (j = 0; j <= popMCount; j++)
				{
					if (tempChStr[i] == popModules[j])
					{
                        flag = false;
						j = popMCount;
					}
				}


				if (flag)
				{ //flag set means channel not in the list
					System.Windows.Forms.MessageBox.Show("Invavid channel number, please make sure the channel number is the module in the RFP system ! ", "RFPCfgControl", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					i = indexTempChStr;
					return false;
				}
			}
			return true;
		}
		//------------------------------------------------------------------------
	}
}
