/*
 * Sends voltage, current, frequency and phase settings to AC source, DC source and load channels
 * through ACdriver, DCdriver and LDdriver, switches their outputs, resets them and adjusts the
 * form to the chosen module type. When globalVarClass.busType is "0" (simulation), values are kept
 * only in the form's arrays and globalVarClass fields and no driver is called. cmdConnect_Click
 * sets busType before calling Connection(). The module type options decide which driver later
 * handlers use and which entry boxes are shown, and txtModuleChan names the channel each handler
 * reads or writes. Most operations show a wait cursor and replace the single status bar panel with
 * progress text, then with the driver's error text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elgar.ElgarRAC.Interop;
using Elgar.ElgarRDC.Interop;
using Elgar.ElgarRLD.Interop;


namespace RFPCfgControl
{
    //<summary>
    //Summary description for frmRFPCfg.
    //</summary>
    public partial class frmRFPCfg : System.Windows.Forms.Form
    {

        // Procedure to exit the program
        public void End_Prog()
        {
            // Ends the whole process with exit code 0 at once, so no statement after a call to
            // End_Prog runs.
            System.Environment.Exit(0);
        }

        // Sub to excute the settings of module
        private void cmdModuleExe_Click(object sender, System.EventArgs e)
        {
            // errorMessage and isErr are passed by ref to the AC driver's ErrorQuery; the DC and
            // load paths fill errorMessage from a property instead.
            string errorMessage = null;
            int i;
            int moduleCnt = 0;
            int moduleChannel;
            int isErr = -1;

            // groupChannelNum stays "1000" unless the simulation parser finds a first entry while
            // parallel, phase or series is checked. moduleNum has 100 slots, so a list of 100 or
            // more entries overruns it and the exception goes to the catch block below.
            string groupChannelNum = "1000";
            string[] moduleNum = new string[100];
            string tempModConfig;
            bool isFirst = false;
            bool foundFlag = false;

            //******************************
            // For source mode
            //******************************
            Cursor = Cursors.WaitCursor;

            try
            {
                int indexLoc;
                double curVal;
                double volVal;
                double phaseVal;
                double freqVal;
                double prevVal;
                string staticStr;
                string modConfig;
                string txtChan;               

                // Every status update builds a new panel and swaps it in after Panels.Clear(), so
                // the bar holds exactly one panel; the icon file is loaded from the application
                // folder each time, and if it cannot be loaded the constructor throws before any
                // setting is applied.
                StatusBarPanel statusBarPanel = new StatusBarPanel();
                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
                statusBarPanel.Icon = new Icon(Application.StartupPath + "\\CYRIVIK.ico");
                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
                statusBarPanel.Text = "Applying Settings to Modules...";
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statusBarPanel);

                modConfig = txtChannels.Text;
                // indexLoc keeps this result, and the AC branch tests it against -1 later to
                // decide whether a list was entered. The simulation branch overwrites it, but that
                // branch never reaches the AC code.
                indexLoc = modConfig.IndexOf(",", 0);
                // With a comma-separated list, the text before the first comma is parsed as an
                // integer and offset by 1000 to form txtChan, the group channel name; a list
                // starting with 3 gives txtChan "1003". A non-numeric first entry makes
                // Convert.ToInt32 throw and lands in the catch block.
                if (indexLoc != -1)
                {
                    staticStr = utilities.Left(modConfig, indexLoc);
                    moduleChannel = System.Convert.ToInt32(staticStr);
                    moduleChannel = moduleChannel + 1000;
                    txtChan = System.Convert.ToString(moduleChannel);
                }
                else
                {
                    // Without a list, staticStr and txtChan both equal the entered channel, so the
                    // later "first entry or group name" tests pass for whatever channel is
                    // selected.
                    staticStr = txtModuleChan.Text;
                    txtChan = txtModuleChan.Text;
                }

                //********************************************
                // For simulation mode
                //********************************************

                if (globalVarClass.busType == "0")
                {
                    // Simulation calls no driver, so the status goes straight back to Ready before
                    // the list is parsed.
                    statusBarPanel.Text = "Ready...";
                    statusBarEvent.Panels.Clear();
                    statusBarEvent.Panels.Add(statusBarPanel);
                    // The simulation list comes from the moduleConfiguration field, not from
                    // txtChannels, so the group name built here can differ from txtChan above.
                    modConfig = moduleConfiguration;
                    // This loop walks moduleConfiguration one comma-separated entry at a time and
                    // fills moduleNum. It stops when indexLoc becomes 0, either when no
                    // comma is left or when the remainder is empty.
                    do
                    {
                        indexLoc = modConfig.IndexOf(",", 0);
                        if (indexLoc == -1)
                        {
                            // With no comma left, indexLoc is forced to 0 to end the loop and
                            // moduleCnt gains one more step. Together with one step per entry read
                            // after the first, this leaves moduleCnt equal to the number of
                            // entries, e.g. 3 for a three-entry list, which the group phase split
                            // divides by.
                            indexLoc = 0;
                            moduleCnt = moduleCnt + 1;
                            moduleNum[moduleCnt] = utilities.Left(modConfig, indexLoc);
                            isFirst = false;
                        }
                        else
                        {
                            if (!isFirst)
                            {
                                // Only the first entry, stored in moduleNum[0] because moduleCnt
                                // is still 0, sets the group name: its number plus 1000 for
                                // parallel or phase, plus 2000 for series, so a first entry of 2
                                // gives "1002" or "2002". Convert.ToInt16 throws on non-numeric
                                // text or values above 32767.
                                tempModConfig = utilities.Left(modConfig, indexLoc);
                                moduleChannel = System.Convert.ToInt16(tempModConfig);
                                moduleNum[moduleCnt] = tempModConfig;
                                if (optParallel.Checked || optPhase.Checked)
                                {
                                    groupChannelNum = System.Convert.ToString(1000 + moduleChannel);
                                }
                                else if (optSeries.Checked)
                                {
                                    groupChannelNum = System.Convert.ToString(2000 + moduleChannel);
                                }
                                isFirst = true;
                            }
                            // The remainder is advanced past the entry just handled; if nothing is
                            // left, indexLoc becomes 0 and the loop ends without another count.
                            modConfig = utilities.Mid(modConfig, indexLoc);
                            if (modConfig != "")
                            {
                                modConfig = utilities.Mid(modConfig, 1);
                                // The next entry runs up to the next comma, or to the end of the
                                // remainder when none is left, and goes into the next moduleNum
                                // slot.
                                indexLoc = modConfig.IndexOf(",", 0);
                                if (indexLoc == -1)
                                {
                                    indexLoc = modConfig.Length;
                                }
                                moduleCnt = moduleCnt + 1;
                                moduleNum[moduleCnt] = utilities.Left(modConfig, indexLoc);
                            }
                            else
                            {
                                indexLoc = 0;
                            }
                        }

                    } while (indexLoc != 0);

                    // The channel is accepted if it matches a populated module name or the group
                    // name. popModules is checked up to and including popMCount, the last slot.
                    for (i = 0; i <= popMCount; i++)
                    {
                        if (txtModuleChan.Text == popModules[i] || txtModuleChan.Text == groupChannelNum)
                        {
                            foundFlag = true;
                        }
                    }

                    // A channel that matches neither a popModules entry nor the group name stops
                    // here and nothing is stored.
                    if (!foundFlag)
                    {
                        MessageBox.Show("Invavid channel number, please make sure the channel number is the module in the RFP system ! ",
                        "RFPCfgControl", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // The cursor is reset before returning because this early return skips the
                        // reset at the end of the method.
                        Cursor = Cursors.Default;
                        return;
                    }

                    // Save the frequency setting in the grobal variance
                    acFreqSet = txtModuleFreq.Text;

                    // Only slots 0 to 2 of acVoltSet, acCurrSet and acPhaseSet are kept, one per
                    // module. A channel that passed the popModules check but matches none of
                    // moduleNum[0] to moduleNum[2] or the group name stores nothing.
                    if (txtModuleChan.Text == moduleNum[0] || txtModuleChan.Text == groupChannelNum)
                    {
                        // Save the settings for inverter #1 in the grobal variance
                        acVoltSet[0] = txtModuleVolt.Text;
                        acCurrSet[0] = txtModuleCurr.Text;
                        acPhaseSet[0] = txtModulePhase.Text;
                        //' If channel is 1000, set Module # 2 and # 3's voltage and current to the same as Module # 1. But, phase angle is offset with 120 degree for three phase system
                        if (txtModuleChan.Text == groupChannelNum)
                        {
                            // For the group channel the first module's phase is forced to 0 and
                            // the next two are spaced by integer division of 360 by moduleCnt: 3
                            // modules give 0, 120 and 240, and 4 modules give 0, 90 and 180. Only
                            // three slots are written whatever moduleCnt is.
                            acPhaseSet[0] = "0";
                            acVoltSet[1] = txtModuleVolt.Text;
                            acCurrSet[1] = txtModuleCurr.Text;
                            acPhaseSet[1] = System.Convert.ToString(360 / moduleCnt);
                            acVoltSet[2] = txtModuleVolt.Text;
                            acCurrSet[2] = txtModuleCurr.Text;                            
                            acPhaseSet[2] = System.Convert.ToString(System.Convert.ToInt16(acPhaseSet[1]) + (360 / moduleCnt));
                        }

                        // The entered values are also copied to globalVarClass, whose acChannel
                        // and meas fields then hold the last applied channel and its settings.
                        globalVarClass.acChannel = txtModuleChan.Text;
                        globalVarClass.measVoltage = txtModuleVolt.Text;
                        globalVarClass.measCurrent = txtModuleCurr.Text;
                        globalVarClass.measFrequency = txtModuleFreq.Text;
                        globalVarClass.measPhase = txtModulePhase.Text;

                    }
                    else if (txtModuleChan.Text == moduleNum[1])
                    {
                        acVoltSet[1] = txtModuleVolt.Text;
                        acCurrSet[1] = txtModuleCurr.Text;
                        acPhaseSet[1] = txtModulePhase.Text;
                        globalVarClass.acChannel = txtModuleChan.Text;
                        globalVarClass.measVoltage = txtModuleVolt.Text;
                        globalVarClass.measCurrent = txtModuleCurr.Text;
                        globalVarClass.measFrequency = txtModuleFreq.Text;
                        globalVarClass.measPhase = txtModulePhase.Text;
                    }
                    else if (txtModuleChan.Text == moduleNum[2])
                    {
                        acVoltSet[2] = txtModuleVolt.Text;
                        acCurrSet[2] = txtModuleCurr.Text;
                        acPhaseSet[2] = txtModulePhase.Text;
                        globalVarClass.acChannel = txtModuleChan.Text;
                        globalVarClass.measVoltage = txtModuleVolt.Text;
                        globalVarClass.measCurrent = txtModuleCurr.Text;
                        globalVarClass.measFrequency = txtModuleFreq.Text;
                        globalVarClass.measPhase = txtModulePhase.Text;
                    }
                }

                    //********************************************
                     // For AC Module
                    //********************************************
     
                else if (optACModule.Checked)
                {
                    // Every AC read and write below goes to the output phase found by the channel
                    // text exactly as typed.
                    IElgarRACOutputPhase activeChannel = ACdriver.OutputPhases[txtModuleChan.Text];
                    //****
                    // Set Voltage
                    //****
                    if (optPhase.Checked || optSingle.Checked)
                    {
                        prevVal = activeChannel.Source.Voltage.Amplitude;
                        volVal = System.Convert.ToDouble(txtModuleVolt.Text);
                        if (prevVal != volVal)
                        {
                            activeChannel.Source.Voltage.Amplitude = volVal;
                        }
                        // The single & evaluates all three tests. The block runs only when a list
                        // was entered and the selected channel is neither the first entry nor the
                        // group name; it reads the voltage of the channel named by the first entry
                        // and writes that same value back to it.
                        if (indexLoc != -1 & txtModuleChan.Text != staticStr & txtModuleChan.Text != txtChan)
                        {
                            IElgarRACOutputPhase setupChannel = ACdriver.OutputPhases[staticStr];
                            volVal = setupChannel.Source.Voltage.Amplitude;
                            setupChannel.Source.Voltage.Amplitude = volVal;
                        }
                        //****
                        // Set Current
                        //****
                        prevVal = activeChannel.Source.Current.Amplitude;
                        curVal = System.Convert.ToDouble(txtModuleCurr.Text);
                        if (prevVal != curVal)
                        {
                            activeChannel.Source.Current.Amplitude = curVal;
                        }
                        
                        // Same guard as the voltage block, applied to the first entry's current.
                        if (indexLoc != -1 & txtModuleChan.Text != staticStr & txtModuleChan.Text != txtChan)
                        {
                            IElgarRACOutputPhase setupChannel = ACdriver.OutputPhases[staticStr];
                            curVal = setupChannel.Source.Current.Amplitude;
                            setupChannel.Source.Current.Amplitude = curVal;
                        }
                        //****
                        // Set Phase
                        //****
                        prevVal = activeChannel.Source.Phase;
                        phaseVal = System.Convert.ToDouble(txtModulePhase.Text);
                        if (prevVal != phaseVal)
                        {
                            activeChannel.Source.Phase = phaseVal;
                        }
                        
                        // Same guard again, applied to the first entry's phase.
                        if (indexLoc != -1 & txtModuleChan.Text != staticStr & txtModuleChan.Text != txtChan)
                        {
                            IElgarRACOutputPhase setupChannel = ACdriver.OutputPhases[staticStr];
                            phaseVal = setupChannel.Source.Phase;
                            setupChannel.Source.Phase = phaseVal;
                        }
                        //****
                        // set group channel
                        //****
                        if (txtModuleChan.Text == staticStr || txtModuleChan.Text == txtChan)
                        {
                            //****
                            // Set Frequency
                            //****
                            prevVal = activeChannel.Source.Frequency;
                            freqVal = System.Convert.ToDouble(txtModuleFreq.Text);
                            if (prevVal != freqVal)
                            {
                                activeChannel.Source.Frequency = freqVal;
                            }
                            //****
                            // Set Phase
                            //****
                            prevVal = activeChannel.Source.Phase;
                            phaseVal = System.Convert.ToDouble(txtModulePhase.Text);
                            if (prevVal != phaseVal)
                            {
                                activeChannel.Source.Phase = phaseVal;
                            }
                        }
                    }
                    else if (txtModuleChan.Text == txtChan)
                    {
                        //****
                        // Set Voltage
                        //****
                        prevVal = activeChannel.Source.Voltage.Amplitude;
                        volVal = System.Convert.ToDouble(txtModuleVolt.Text);
                        if (prevVal != volVal)
                        {
                            activeChannel.Source.Voltage.Amplitude = volVal;
                        }
                        //****
                        // Set Current
                        //****
                        prevVal = activeChannel.Source.Current.Amplitude;
                        curVal = System.Convert.ToDouble(txtModuleCurr.Text);
                        if (prevVal != curVal)
                        {
                            activeChannel.Source.Current.Amplitude = curVal;
                        }
                        //****
                        // Set Frequency
                        //****
                        prevVal = activeChannel.Source.Frequency;
                        freqVal = System.Convert.ToDouble(txtModuleFreq.Text);
                        if (prevVal != freqVal)
                        {
                            activeChannel.Source.Frequency = freqVal;
                        }
                        //****
                        // Set Phase
                        //****
                        prevVal = activeChannel.Source.Phase;
                        phaseVal = System.Convert.ToDouble(txtModulePhase.Text);
                        if (prevVal != phaseVal)
                        {
                            activeChannel.Source.Phase = phaseVal;
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("\n Settings only allow for Group Channel Name ( 1xxx )!", "RFPCfgControl");
                    }
                    // ErrorQuery runs after every AC attempt, including a rejected channel, and
                    // its text replaces the progress message in the status bar.
                    ACdriver.Utility.ErrorQuery(ref isErr, ref errorMessage);
                    statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                    statusBarEvent.Panels.Clear();
                    statusBarEvent.Panels.Add(statusBarPanel);
                }

                     //********************************************
                      // For DC Module
                     //********************************************

                else if (optDCModule.Checked)
                {
                    // In parallel or single mode only the first entry or the group name is
                    // written, and any other channel is left unchanged without a message.
                    // Otherwise the selected channel is written directly. Voltage is set before
                    // current in both cases.
                    IElgarRDCChannel activeChannel = DCdriver.Channels[txtModuleChan.Text];
                     //****
                     // Set Current & Voltage for single mode
                     //****
                    if (optParallel.Checked || optSingle.Checked)
                    {
                        statusBarPanel.Text = "Applying Settings to Modules...";
                        statusBarEvent.Panels.Clear();
                        statusBarEvent.Panels.Add(statusBarPanel);
                        if (txtModuleChan.Text == staticStr || txtModuleChan.Text == txtChan)
                        {
                            prevVal = activeChannel.Source.Voltage.Amplitude;
                            volVal = System.Convert.ToDouble(txtModuleVolt.Text);
                            if (prevVal != volVal)
                            {
                                activeChannel.Source.Voltage.Amplitude = volVal;
                            }
                            prevVal = activeChannel.Source.Current.Amplitude;
                            curVal = System.Convert.ToDouble(txtModuleCurr.Text);
                            if (prevVal != curVal)
                            {
                                activeChannel.Source.Current.Amplitude = curVal;
                            }
                        }
                    }
                        //****
                        // Set Voltage & Current for independent mode
                        //****
                    else
                    {
                        prevVal = activeChannel.Source.Voltage.Amplitude;
                        volVal = System.Convert.ToDouble(txtModuleVolt.Text);
                        if (prevVal != volVal)
                        {
                            activeChannel.Source.Voltage.Amplitude = volVal;
                        }
                        prevVal = activeChannel.Source.Current.Amplitude;
                        curVal = System.Convert.ToDouble(txtModuleCurr.Text);
                        if (prevVal != curVal)
                        {
                            activeChannel.Source.Current.Amplitude = curVal;
                        }
                    }

                    // The DC driver reports its error through the System.Error property rather
                    // than a query call.
                    errorMessage = DCdriver.System.Error;
                    statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                    statusBarEvent.Panels.Clear();
                    statusBarEvent.Panels.Add(statusBarPanel);
                }

                      //********************************************
                      // For Load Module
                      //********************************************

                else if (optLDModule.Checked)
                {
                    statusBarPanel.Text = "Applying Settings to Modules...";
                    statusBarEvent.Panels.Clear();
                    statusBarEvent.Panels.Add(statusBarPanel);

                    // A load channel takes one current setting, read from txtModuleVolt, the box
                    // optLDModule_CheckedChanged relabels as Current. Channels other than the
                    // first entry or the group name are left unchanged.
                    IElgarRLDChannel activeChannel = LDdriver.Channels[txtModuleChan.Text];
                    if (txtModuleChan.Text == staticStr || txtModuleChan.Text == txtChan)
                    {
                        prevVal = activeChannel.Source.Current.Amplitude;
                        curVal = System.Convert.ToDouble(txtModuleVolt.Text);
                        if (prevVal != curVal)
                        {
                            activeChannel.Source.Current.Amplitude = curVal;
                        }
                    }
                    errorMessage = LDdriver.System.Error;
                    statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                    statusBarEvent.Panels.Clear();
                    statusBarEvent.Panels.Add(statusBarPanel);
                }
            }
            catch (System.Exception eX)
            {
                // The try block's panel is out of scope here, so a new one is built. Its text
                // comes from the driver of the checked module type and stays empty when no module
                // type is checked.
                System.Windows.Forms.MessageBox.Show(eX.Message + "\nIn Function: cmdModuleExe_Click", "RFPCfgControl");
                StatusBarPanel statusBarPanel = new StatusBarPanel();
                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
                statusBarPanel.Icon = new Icon(Application.StartupPath + "\\CYRIVIK.ico");
                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
                if (optACModule.Checked)
                {
                    ACdriver.Utility.ErrorQuery(ref isErr, ref errorMessage);
                    statusBarPanel.Text = "Reported Error :  (" + errorMessage + ")";
                }
                else if (optDCModule.Checked)
                {
                    errorMessage = DCdriver.System.Error;
                    statusBarPanel.Text = "Reported Error :  (" + errorMessage + ")";
                }
                else if (optLDModule.Checked)
                {
                    errorMessage = LDdriver.System.Error;
                    statusBarPanel.Text = "Reported Error :  (" + errorMessage + ")";
                }
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statusBarPanel);
                // The cursor is also reset after the try block, so it returns to default whether
                // or not an exception was caught.
                Cursor = Cursors.Default;
            }

            Cursor = Cursors.Default;
        }

        private void cmdReset_Click(object sender, System.EventArgs e)
        {
            // Resets every module through ResetAll; cmdResetChannels_Click is the per-channel
            // counterpart.
            ResetAll();
        }

        private void txtChannel_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void cmdConnect_Click(object sender, System.EventArgs e)
        {
            // Choosing simulation closes all three drivers if a connection was open and clears
            // connectedFlag; the IP address box can only be edited in Ethernet mode.
            if (optTypeSim.Checked)
            {
                globalVarClass.busType = "0";				//simulation 
                lblSimMode.Visible = true;
                lblSimMode.Font = new System.Drawing.Font(lblSimMode.Font.FontFamily, 22.0f);
                lblSimMode.ForeColor = Color.Red;
                lblSimMode.Text = "Simulation Mode";
                txtIPAddress.Enabled = false;
                if (connectedFlag)
                {
                    ACdriver.Close();
                    DCdriver.Close();
                    LDdriver.Close();
                    connectedFlag = false;
                }
            }
            else
            {
                // Any other connection type selects Ethernet with busType "1", and drivers that
                // are already open stay open.
                globalVarClass.busType = "1";				//Ethernet
                txtIPAddress.Enabled = true;
            }
            // The settings and measurement frames are enabled here only when Connection()
            // succeeds; a failed connection leaves them as they were.
            if (Connection())
            {
                fraModuleSettings.Enabled = true;
                fraMeas.Enabled = true;
            }
        }


        private void txtCurr_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void txtIPAddress_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void optClose_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Hardware outputs are switched only outside simulation; in simulation the handler
                // only updates the option colour and the output picture.
                Cursor = Cursors.WaitCursor;
                //out of simulation mode
                if (globalVarClass.busType != "0")
                {
                    // Turn on/off AC Outputs
                    if (optACModule.Checked)
                    {
                        // AC and DC modules switch their Output, while a load switches its Input,
                        // each for the channel named in txtModuleChan.
                        IElgarRACOutputPhase activeChannel = ACdriver.OutputPhases[txtModuleChan.Text];
                        if (optClose.Checked)
                        {
                            activeChannel.Output.OutputEnabled = true;
                        }
                        else
                        {
                            activeChannel.Output.OutputEnabled = false;
                        }
                    }
                        // Turn on/off DC Outputs
                    else if (optDCModule.Checked)
                    {
                        IElgarRDCChannel activeChannel = DCdriver.Channels[txtModuleChan.Text];
                        if (optClose.Checked)
                        {
                            activeChannel.Output.OutputEnabled = true;
                        }
                        else
                        {
                            activeChannel.Output.OutputEnabled = false;
                        }

                    }
                        //Turn on/off Load Loads
                    else if (optLDModule.Checked)
                    {
                        IElgarRLDChannel activeChannel = LDdriver.Channels[txtModuleChan.Text];
                        if (optClose.Checked)
                        {
                            activeChannel.Input.InputEnabled = true;
                        }
                        else
                        {
                            activeChannel.Input.InputEnabled = false;
                        }

                    }
                }
                // The closed option turns red while outputs are enabled and black otherwise.
                if (optClose.Checked)
                {
                    optClose.ForeColor = Color.Red;
                }
                else
                {
                    optClose.ForeColor = Color.Black;
                }
                Cursor = Cursors.Default;
            }
            catch (System.Exception eX)
            {
                MessageBox.Show(eX.Message + "\nIn Function: optClose_CheckedChanged", "RFPCfgControl");
                Cursor = Cursors.Default;
            }
            // The output picture follows optClose after the try block, so it is updated even when
            // the driver call threw.
            if (optClose.Checked)
            {
                picBoxOutput.Visible = true;
            }
            else
            {
                picBoxOutput.Visible = false;
            }
            // The 500 ms wait keeps processing window messages, so other handlers can run before
            // this one returns.
            DelayInMsec(500);
        }

        private void cmdMeasure_Click(object sender, System.EventArgs e)
        {
            if (globalVarClass.busType == "0")
            {
                // In simulation, measuring requires the output to be enabled; with Ethernet,
                // measureData runs regardless of the output state.
                if (optOpen.Checked)
                {
                    System.Windows.Forms.MessageBox.Show("Please enable the output ! ",
                    "RFPCfgControl", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                measureData();
            }
            else
            {
                measureData();
            }
        }

        //Sub stopMeasure()

        private void cmdstopMeas_Click(object sender, System.EventArgs e)
        {
            stopMeasure();
        }

        public void stopMeasure()
        {
            // cycleFlag is the shared flag that ResetAll and ResetIndividualChannel also clear;
            // the Measure button is re-enabled and the status returns to Ready.
            cycleFlag = false;
            cmdMeasure.Enabled = true;
            StatusBarPanel statusBarPanel = new StatusBarPanel();
            statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
            statusBarPanel.Icon = new Icon(Application.StartupPath + "\\CYRIVIK.ico");
            statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
            statusBarPanel.Text = "Ready...";
            statusBarEvent.Panels.Clear();
            statusBarEvent.Panels.Add(statusBarPanel);
        }

        //Sub DelayInMsec

        private void DelayInMsec(int ms)
        {
            int base_time;
            // Spins on Application.DoEvents until more than ms milliseconds have passed, so the
            // window keeps painting and other event handlers can run in the middle of the caller.
            // The int subtraction stays correct when TickCount wraps past int.MaxValue, and with
            // ms 0 the loop still runs until the tick count advances.
            base_time = System.Environment.TickCount;
            do
            {
                System.Windows.Forms.Application.DoEvents();
            }
            while (System.Environment.TickCount - base_time <= ms);
        }

        //Function for comparing strings
        public bool CompareString(string s1, string s2)
        {
            // Plain string equality: ordinal, case-sensitive, and true when both are null.
            return (s1 == s2);
        }

        //Sub cmdLDExe_click

        private void cmdLDExe_Click(object sender, System.EventArgs e)
        {
            try
            {
                double stVal;
                StatusBarPanel statusBarPanel = new StatusBarPanel();
                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
                statusBarPanel.Icon = new Icon(Application.StartupPath + "\\CYRIVIK.ico");
                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
                statusBarPanel.Text = "Applying Settings to Modules...";
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statusBarPanel);
                // The short message-pumping wait lets the status text paint before the driver
                // call. The load current comes from txtModuleVolt and is written without comparing
                // it to the present value.
                DelayInMsec(100);
                IElgarRLDChannel activeChannel = LDdriver.Channels[txtModuleChan.Text];
                stVal = System.Convert.ToDouble(txtModuleVolt.Text);
                activeChannel.Source.Current.Amplitude = stVal;
                statusBarPanel.Text = "Ready...";
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statusBarPanel);
            }
            catch (System.Exception eX)
            {
                MessageBox.Show(eX.Message + "\nIn Function: cmdExecute_Click", "RFPCfgControl");
            }
        }

        private void optOpen_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        private void cmdConfigure_Click(object sender, System.EventArgs e)
        {
            configureModule();
        }

        private void optACModule_CheckedChanged(object sender, System.EventArgs e)
        {
            // Choosing a module type enables the settings frame when connected but never disables
            // it. The AC layout allows phase but not series, checks parallel, and shows the
            // frequency, phase and current fields.
            if (connectedFlag)
            {
                fraModuleSettings.Enabled = true;
            }
            fraModuleSettings.Text = "AC Module Settings :";
            fraModuleSettings.Visible = true;
            optSeries.Enabled = false;
            optPhase.Enabled = true;
            optParallel.Checked = true;
            txtMeasFreq.Visible = true;
            lblMeasFreq.Visible = true;
            txtMeasPhase.Visible = true;
            lblMeasPhase.Visible = true;
            lblModuleFreq.Visible = true;
            txtModuleFreq.Visible = true;
            lblModulePhase.Visible = true;
            txtModulePhase.Visible = true;
            lblModuleCurr.Visible = true;
            txtModuleCurr.Visible = true;
            txtMeasCurr.Visible = true;
            lblMeasCurr.Visible = true;
            lblModuleVolt.Text = "Voltage";
            lblMeasVolt.Text = "Voltage";
        }

        private void optDCModule_CheckedChanged(object sender, System.EventArgs e)
        {
            // DC allows series but not phase and hides the frequency and phase fields; parallel is
            // checked as for the other types.
            if (connectedFlag)
            {
                fraModuleSettings.Enabled = true;
            }
            fraModuleSettings.Text = "DC Module Settings :";
            optPhase.Enabled = false;
            optSeries.Enabled = true;
            optParallel.Checked = true;
            txtMeasFreq.Visible = false;
            lblMeasFreq.Visible = false;
            txtMeasPhase.Visible = false;
            lblMeasPhase.Visible = false;
            lblModuleFreq.Visible = false;
            txtModuleFreq.Visible = false;
            lblModulePhase.Visible = false;
            txtModulePhase.Visible = false;
            lblModuleCurr.Visible = true;
            txtModuleCurr.Visible = true;
            txtMeasCurr.Visible = true;
            lblMeasCurr.Visible = true;
            lblModuleVolt.Text = "Voltage";
            lblMeasVolt.Text = "Voltage";
        }

        private void optLDModule_CheckedChanged(object sender, System.EventArgs e)
        {
            // The load layout disables both phase and series, hides the current fields and
            // relabels the voltage boxes as Current, which is why the load handlers read the load
            // current from txtModuleVolt.
            if (connectedFlag)
            {
                fraModuleSettings.Enabled = true;
            }
            fraModuleSettings.Text = "Load Module Settings :";
            optPhase.Enabled = false;
            optSeries.Enabled = false;
            optParallel.Checked = true;
            txtMeasFreq.Visible = false;
            lblMeasFreq.Visible = false;
            txtMeasPhase.Visible = false;
            lblMeasPhase.Visible = false;
            lblModuleFreq.Visible = false;
            txtModuleFreq.Visible = false;
            lblModulePhase.Visible = false;
            txtModulePhase.Visible = false;
            lblModuleCurr.Visible = false;
            txtModuleCurr.Visible = false;
            txtMeasCurr.Visible = false;
            lblMeasCurr.Visible = false;
            lblModuleVolt.Text = "Current";
            lblMeasVolt.Text = "Current";
        }

        private void txtChannels_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void cmdDCExe_Click(object sender, System.EventArgs e)
        {
            try
            {
                double stVal;
                StatusBarPanel statusBarPanel = new StatusBarPanel();
                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
                statusBarPanel.Icon = new Icon(Application.StartupPath + "\\CYRIVIK.ico");
                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
                statusBarPanel.Text = "Applying Settings to Modules...";
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statusBarPanel);
                DelayInMsec(100);
                IElgarRDCChannel activeChannel = DCdriver.Channels[txtModuleChan.Text];
                // Voltage is written before current, each without a read-back comparison; if the
                // current text fails to parse, the voltage is already applied.
                stVal = System.Convert.ToDouble(txtModuleVolt.Text);
                activeChannel.Source.Voltage.Amplitude = stVal;
                stVal = System.Convert.ToDouble(txtModuleCurr.Text);
                activeChannel.Source.Current.Amplitude = stVal;
                statusBarPanel.Text = "Ready...";
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statusBarPanel);
            }
            catch (System.Exception eX)
            {
                MessageBox.Show(eX.Message + "\nIn Function: cmdDCExe_Click", "RFPCfgControl");
            }
        }

        private void cmdResetChannels_Click(object sender, System.EventArgs e)
        {
            ResetIndividualChannel();
        }

        public void ResetAll()
        {
            string errorMessage = null;
            bool optFrontSta;
            int isErr = -1;
            Cursor = Cursors.WaitCursor;

            StatusBarPanel statusBarPanel = new StatusBarPanel();
            statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
            statusBarPanel.Icon = new Icon(Application.StartupPath + "\\CYRIVIK.ico");
            statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
            statusBarPanel.Text = "Resetting All Modules...";
            statusBarEvent.Panels.Clear();
            statusBarEvent.Panels.Add(statusBarPanel);

            try
            {
                // cycleFlag is cleared before anything is reset, as stopMeasure does.
                cycleFlag = false;
                if (globalVarClass.busType == "0")
                {
                    if (optACModule.Checked)
                    {
                        // Simulation only clears the entry boxes and reports a fixed no-error
                        // text; the load layout has only txtModuleVolt, which holds its current.
                        txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Voltage
                        txtModuleCurr.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Current
                        errorMessage = "0,\"No error\"";	//Error
                        statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                    }
                    else if (optDCModule.Checked)
                    {
                        txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Voltage
                        txtModuleCurr.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Current
                        errorMessage = "0,\"No error\"";	//Error
                        statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                    }
                    else if (optLDModule.Checked)
                    {
                        txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Current
                        errorMessage = "0,\"No error\"";	//Error
                        statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                    }
                    // The output option is set back to its present state here; the optOpen.Checked
                    // after the branches then shows the output as open in either case.
                    if (optClose.Checked)
                    {
                        optFrontSta = true;
                    }
                    else
                    {
                        optFrontSta = false;
                    }
                    if (optFrontSta)
                    {
                        optClose.Checked = true;
                    }
                    else
                    {
                        optOpen.Checked = true;
                    }
                }
                else
                {
                    // In hardware mode the reset is always issued through the AC driver, whichever
                    // module type is checked, followed by a 3 second message-pumping wait before
                    // the error is read from the driver of the checked type.
                    ACdriver.System.ResetAll();
                    DelayInMsec(3000);
                    if (optACModule.Checked)
                    {
                        txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Voltage
                        txtModuleCurr.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Current
                        ACdriver.Utility.ErrorQuery(ref isErr, ref errorMessage);
                        statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                    }
                    else if (optDCModule.Checked)
                    {
                        txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Voltage
                        txtModuleCurr.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Current
                        errorMessage = DCdriver.System.Error;
                        statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                    }
                    else if (optLDModule.Checked)
                    {
                        txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Current
                        errorMessage = LDdriver.System.Error;
                        statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                    }
                }
                // Every successful reset ends with the output option set to open.
                optOpen.Checked = true;
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statusBarPanel);
                Cursor = Cursors.Default;
            }
            catch (System.Exception eX)
            {
                // On failure the status shows the error reported by the checked type's driver
                // before the exception message box appears.
                if (optACModule.Checked)
                {
                    ACdriver.Utility.ErrorQuery(ref isErr, ref errorMessage);
                    statusBarPanel.Text = "Reported Error :  (" + errorMessage + ")";
                }
                else if (optDCModule.Checked)
                {
                    errorMessage = DCdriver.System.Error;
                    statusBarPanel.Text = "Reported Error :  (" + errorMessage + ")";
                }
                else if (optLDModule.Checked)
                {
                    errorMessage = LDdriver.System.Error;
                    statusBarPanel.Text = "Reported Error :  (" + errorMessage + ")";
                }
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statusBarPanel);
                System.Windows.Forms.MessageBox.Show(eX.Message + "\nIn Function: ResetAll()", "RFPCfgControl");
                Cursor = Cursors.Default;
            }
        }

        //Sub ResetChannel

        public void ResetIndividualChannel()
        {
            double settingValue;
            string errorMessage = null;
            bool optFrontSta;
            int isErr = -1;
            Cursor = Cursors.WaitCursor;
            StatusBarPanel statusBarPanel = new StatusBarPanel();
            statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
            statusBarPanel.Icon = new Icon(Application.StartupPath + "\\CYRIVIK.ico");
            statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;

            try
            {
                statusBarPanel.Text = "Resetting Individual Channel...";
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statusBarPanel);
                cycleFlag = false;

                // In simulation no channel is touched: the boxes are zeroed, a fixed no-error text
                // is shown and the output option is set to open.
                if (globalVarClass.busType == "0")
                {
                    if (optACModule.Checked)
                    {
                        txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Voltage
                        txtModuleCurr.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Current
                        errorMessage = "0,\"No error\"";	//Error
                        statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                    }
                    else if (optDCModule.Checked)
                    {
                        txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Voltage
                        txtModuleCurr.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Current
                        errorMessage = "0,\"No error\"";	//Error
                        statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                    }
                    else if (optLDModule.Checked)
                    {
                        txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(0));	//Current
                        errorMessage = "0,\"No error\"";	//Error
                        statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                    }
                    optOpen.Checked = true;
                }
                else if (optACModule.Checked)
                {
                    // The hardware path resets only the channel named in txtModuleChan, waits 3
                    // seconds while pumping messages, then reads its settings back so the entry
                    // boxes show the values after the reset.
                    IElgarRACOutputPhase activeChannel = ACdriver.OutputPhases[txtModuleChan.Text];
                    activeChannel.System.Reset();
                    DelayInMsec(3000);
                    settingValue = activeChannel.Source.Voltage.Amplitude;
                    txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(settingValue));
                    settingValue = activeChannel.Source.Current.Amplitude;
                    txtModuleCurr.Text = string.Format("{0:0.##}", System.Convert.ToString(settingValue));
                    settingValue = activeChannel.Source.Frequency;
                    txtModuleFreq.Text = string.Format("{0:0.##}", System.Convert.ToString(settingValue));
                    settingValue = activeChannel.Source.Phase;
                    txtModulePhase.Text = string.Format("{0:0.##}", System.Convert.ToString(settingValue));
                    // The output option mirrors the channel's actual OutputEnabled state instead
                    // of being forced to open as in ResetAll.
                    optFrontSta = activeChannel.Output.OutputEnabled;
                    if (optFrontSta)
                    {
                        optClose.Checked = true;
                    }
                    else
                    {
                        optOpen.Checked = true;
                    }
                    ACdriver.Utility.ErrorQuery(ref isErr, ref errorMessage);
                    statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                }
                else if (optDCModule.Checked)
                {
                    // DC reads back only voltage and current, since its layout has no frequency or
                    // phase boxes.
                    IElgarRDCChannel activeChannel = DCdriver.Channels[txtModuleChan.Text];
                    activeChannel.System.Reset();
                    DelayInMsec(3000);
                    settingValue = activeChannel.Source.Voltage.Amplitude;
                    txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(settingValue));
                    settingValue = activeChannel.Source.Current.Amplitude;
                    txtModuleCurr.Text = string.Format("{0:0.##}", System.Convert.ToString(settingValue));
                    optFrontSta = activeChannel.Output.OutputEnabled;
                    if (optFrontSta)
                    {
                        optClose.Checked = true;
                    }
                    else
                    {
                        optOpen.Checked = true;
                    }
                    errorMessage = DCdriver.System.Error;
                    statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                }
                else if (optLDModule.Checked)
                {
                    // The load reads its current back into txtModuleVolt and mirrors
                    // Input.InputEnabled, since loads switch their input rather than an output.
                    IElgarRLDChannel activeChannel = LDdriver.Channels[txtModuleChan.Text];
                    activeChannel.System.Reset();
                    DelayInMsec(3000);
                    settingValue = activeChannel.Source.Current.Amplitude;
                    txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(settingValue));
                    optFrontSta = activeChannel.Input.InputEnabled;
                    if (optFrontSta)
                    {
                        optClose.Checked = true;
                    }
                    else
                    {
                        optOpen.Checked = true;
                    }
                    errorMessage = LDdriver.System.Error;
                    statusBarPanel.Text = "Ready...  (" + errorMessage + ")";
                }
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statusBarPanel);
                Cursor = Cursors.Default;
            }
            catch (System.Exception eX)
            {
                // The message names the button handler that calls this method, then the status
                // shows the checked type's driver error.
                System.Windows.Forms.MessageBox.Show(eX.Message + "\nIn Function: cmdResetChannels_Click", "RFPCfgControl");
                if (optACModule.Checked)
                {
                    ACdriver.Utility.ErrorQuery(ref isErr, ref errorMessage);
                    statusBarPanel.Text = "Reported Error :  (" + errorMessage + ")";
                }
                else if (optDCModule.Checked)
                {
                    errorMessage = DCdriver.System.Error;
                    statusBarPanel.Text = "Reported Error :  (" + errorMessage + ")";
                }
                else if (optLDModule.Checked)
                {
                    errorMessage = LDdriver.System.Error;
                    statusBarPanel.Text = "Reported Error :  (" + errorMessage + ")";
                }
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statusBarPanel);
                Cursor = Cursors.Default;
            }
        }
    }
}
