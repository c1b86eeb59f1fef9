/*
 * Refreshes the form's steady-state panel for the selected module type: AC, DC or load. When
 * globalVarClass.busType is "1", it reads the output state, set-points and error text from the
 * matching driver, keyed by the channel name in txtModuleChan. Otherwise it takes the values from
 * the form's own controls and fills empty boxes with defaults. It then writes the values back to
 * the boxes, sets the open/close radio buttons, reports the result in the status bar and shows
 * picBoxOutput only when the output is closed. Any exception inside the try is shown in a message
 * box, and the status bar then reports the selected module's error.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RFPCfgControl
{
    public partial class frmRFPCfg : Form
    {
        /// <summary>
        /// Takes no arguments. All input comes from form controls and driver objects, and all
        /// results go back to them. The wait cursor set here is restored at the end of both the
        /// normal path and the error path.
        /// </summary>
        public void UpdateSteadyState()
        {
            double settingValue;
            // SysErrText starts null and SysErrNumber starts at -1. On the AC bus path both are
            // passed by ref to ErrorQuery, so whatever that call leaves in SysErrText is what the
            // status bar shows.
            string SysErrText = null;
            bool outputState;
            int SysErrNumber = -1;
            this.Cursor = Cursors.WaitCursor;

            // One panel is built per call and then swapped into statusBarEvent, so the bar only
            // ever holds this single message panel. These lines run before the try, so an
            // exception here, such as one from loading the icon file in the startup folder, goes
            // to the caller rather than to the message box.
            StatusBarPanel statBarMsg = new StatusBarPanel();
            statBarMsg.AutoSize = StatusBarPanelAutoSize.Spring;
            statBarMsg.Icon = new Icon(Application.StartupPath + "\\CYRIVIK.ico");
            statBarMsg.AutoSize = StatusBarPanelAutoSize.Spring;

            fraMeas.Enabled = true;

            try
            {
                statBarMsg.Text = "Updating Steady State...";
                // The busy message is shown at once, before any driver reads. If none of the three
                // module options is checked, this text stays as the final message.
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statBarMsg);

                if (optACModule.Checked)
                {
                    if (globalVarClass.busType == "1")
                    {
                        // The channel name typed in txtModuleChan is the key into OutputPhases. A
                        // read that throws sends control to the catch.
                        outputState = ACdriver.OutputPhases[txtModuleChan.Text].Output.OutputEnabled;

                    }
                    else
                    {
                        // Off the bus the state simply mirrors optClose, so the radio update below
                        // keeps the buttons as they were while making sure one of them is checked.
                        if (optClose.Checked) outputState = true;
                        else outputState = false;
                    }

                    if (outputState == true) optClose.Checked = true;
                    else optOpen.Checked = true;

                    if (globalVarClass.busType == "1") { settingValue = ACdriver.OutputPhases[txtModuleChan.Text].Source.Voltage.Amplitude; }
                    else { if (txtModuleVolt.Text == "") { txtModuleVolt.Text = "0"; } settingValue = Convert.ToDouble(txtModuleVolt.Text); }

                    txtModuleVolt.Text = String.Format("{0:0.##}", Convert.ToString(settingValue));

                    if (globalVarClass.busType == "1") { settingValue = ACdriver.OutputPhases[txtModuleChan.Text].Source.Current.Amplitude; }
                    else { if (txtModuleCurr.Text == "") { txtModuleCurr.Text = "0"; } settingValue = Convert.ToDouble(txtModuleCurr.Text); }

                    txtModuleCurr.Text = String.Format("{0:0.##}", Convert.ToString(settingValue));

                    if (globalVarClass.busType == "1") { settingValue = ACdriver.OutputPhases[txtModuleChan.Text].Source.Frequency; }
                    else { if (txtModuleFreq.Text == "") { txtModuleFreq.Text = "60"; } settingValue = Convert.ToDouble(txtModuleFreq.Text); }

                    txtModuleFreq.Text = String.Format("{0:0.##}", Convert.ToString(settingValue));

                    if (globalVarClass.busType == "1") { settingValue = ACdriver.OutputPhases[txtModuleChan.Text].Source.Phase; }
                    else { if (txtModulePhase.Text == "") { txtModulePhase.Text = "0"; } settingValue = Convert.ToDouble(txtModulePhase.Text); }

                    txtModulePhase.Text = String.Format("{0:0.##}", Convert.ToString(settingValue));

                    if (globalVarClass.busType == "1")
                    {
                        SysErrText = ACdriver.System.Error;
                        // The AC path reads System.Error and then hands that text to ErrorQuery by
                        // ref. The DC and load branches read System.Error only.
                        ACdriver.Utility.ErrorQuery(ref SysErrNumber, ref SysErrText);
                    }
                    else { SysErrText = "0,\"No error\"" ; }

                    statBarMsg.Text = "Ready...  (" + SysErrText + ")";

                }
                else if (optDCModule.Checked)
                {
                    // Follows the AC branch, but reads from Channels and has no frequency or phase
                    // set-points.
                    if (globalVarClass.busType == "1")
                    {
                        outputState = DCdriver.Channels[txtModuleChan.Text].Output.OutputEnabled;
                    }
                    else
                    {
                        if (optClose.Checked) outputState = true;
                        else outputState = false;
                    }

                    if (outputState == true) optClose.Checked = true;
                    else optOpen.Checked = true;

                    if (globalVarClass.busType == "1") { settingValue = DCdriver.Channels[txtModuleChan.Text].Source.Voltage.Amplitude; }
                    else { if (txtModuleVolt.Text == "") { txtModuleVolt.Text = "0"; } settingValue = Convert.ToDouble(txtModuleVolt.Text); }

                    txtModuleVolt.Text = String.Format("{0:0.##}", Convert.ToString(settingValue));

                    if (globalVarClass.busType == "1") { settingValue = DCdriver.Channels[txtModuleChan.Text].Source.Current.Amplitude; }
                    else { if (txtModuleCurr.Text == "") { txtModuleCurr.Text = "0"; } settingValue = Convert.ToDouble(txtModuleCurr.Text); }

                    txtModuleCurr.Text = String.Format("{0:0.##}", Convert.ToString(settingValue));

                    if (globalVarClass.busType == "1") {
                        SysErrText = DCdriver.System.Error;
                    } else {
                        SysErrText = "0,\"No error\"";
                    }


                    statBarMsg.Text = "Ready...  (" + SysErrText + ")";

                }
                else if (optLDModule.Checked)
                {
                    // For a load, the enabled state comes from the channel's input rather than
                    // from an output.
                    if (globalVarClass.busType == "1") { outputState = LDdriver.Channels[txtModuleChan.Text].Input.InputEnabled; } else { if (optClose.Checked) outputState = true; else outputState = false; }

                    if (outputState == true) optClose.Checked = true;
                    else optOpen.Checked = true;

                    // The load's current set-point is kept in the voltage box, which the load
                    // option relabels "Current"; the current box is hidden for loads.
                    if (globalVarClass.busType == "1") { settingValue = LDdriver.Channels[txtModuleChan.Text].Source.Current.Amplitude; }
                    else { if (txtModuleVolt.Text == "") { txtModuleVolt.Text = "0"; } settingValue = Convert.ToDouble(txtModuleVolt.Text); }

                    txtModuleVolt.Text = String.Format("{0:0.##}", Convert.ToString(settingValue));

                    if (globalVarClass.busType == "1")
                    {
                        SysErrText = LDdriver.System.Error;
                    }
                    else
                    {
                        SysErrText = "0,\"No error\""; 
                    }

                    statBarMsg.Text = "Ready...  (" + SysErrText + ")";
                }

                // Clearing and re-adding the panel makes the final text replace the busy message.
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statBarMsg);

                // picBoxOutput follows the radio state settled above, so it is visible exactly
                // when optClose ended up checked.
                if (optClose.Checked)
                {
                    picBoxOutput.Visible = true;
                }
                else
                {
                    picBoxOutput.Visible = false;
                }

                this.Cursor = Cursors.Default;

 
            }
            catch (Exception Error)
            {
                // After the message box, the driver of the selected module is asked again for its
                // error text, which goes into the status bar.
                MessageBox.Show(Error.Message + "\nIn Function: UpdatingSteadyState()", "RFPCfgControl");

                if (optACModule.Checked)
                { 
                    if (globalVarClass.busType == "1")
                    {
                        SysErrText = ACdriver.System.Error;
                        ACdriver.Utility.ErrorQuery(ref SysErrNumber, ref SysErrText);
                    }
                    else
                    {
                        // Off the bus there is no driver to ask, so the error is reported as "0".
                        SysErrText = "0";
                    }
                    statBarMsg.Text = "Reported Error :  (" + SysErrText + ")";

                }
                else if (optDCModule.Checked)
                {
                    if (globalVarClass.busType == "1")
                    {
                        SysErrText = DCdriver.System.Error;
                    }
                    else
                    {
                        SysErrText = "0";
                    }
                    statBarMsg.Text = "Reported Error :  (" + SysErrText + ")";
                }
                else if (optLDModule.Checked)
                {
                    if (globalVarClass.busType == "1")
                    {
                        SysErrText = LDdriver.System.Error;
                    } else{
                        SysErrText = "0";
                    }
                    statBarMsg.Text = "Reported Error :  (" + SysErrText + ")"; 
                }

                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statBarMsg);

                // The output picture and the cursor are set here as well, because the try block's
                // own settings are skipped once an exception is thrown.
                if (optClose.Checked)
                {
                    picBoxOutput.Visible = true;
                }
                else
                {
                    picBoxOutput.Visible = false;
                }
                this.Cursor = Cursors.Default;
            }
        }
    }

}
