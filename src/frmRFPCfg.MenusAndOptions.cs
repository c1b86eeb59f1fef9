/*
 * Handles the configuration form's menus, buttons and option controls. The menu items save the
 * environment and end the program, show the About form, or start companion executables from the
 * application's startup folder. OperationCompleteQ_Loop polls *OPC? on the AC, DC or load driver,
 * whichever module option is checked. cmdLastCfg_Click restores the module, grouping and channel
 * selections from stored indices. The main form and frmMeas share state through static
 * globalVarClass fields, where busType "0" selects simulation mode and drives the connection label
 * in updateMainForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using Elgar.ElgarRLD.Interop;

using Elgar.ElgarRDC.Interop;

using Elgar.ElgarRAC.Interop;


namespace RFPCfgControl
{
    public partial class frmRFPCfg : Form
    {
        //***************** menuItemExit_Click *******************
        private void menuItemExit_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // The environment is saved before End_Prog runs, so the saved state reflects the form
            // as it stood when Exit was chosen.
            SaveEnvironment();
            End_Prog();
        }

        //***************** menuItemAbout_Click *******************
        private void menuItemAbout_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // The About form is shown modeless, and each click opens a new instance.
            frmAbout tempForm = new frmAbout();
            tempForm.Show();
        }

        //***************** txtChanMeas_TextChanged *******************
        private void txtChanMeas_TextChanged(Object eventSender, EventArgs eventArgs)
        {
            // TextChanged fires for both user edits and code that sets Text, so either kind of
            // change clears cycleFlag.
            cycleFlag = false;
        }

        //****************** cmdRefreshSettings_Click ******************
        private void cmdRefreshSettings_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            UpdateSteadyState();
        }

        //***************** menuItemRFPCC_Click *******************
        private void menuItemRFPCC_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                // With EnableRaisingEvents false no Exited event is raised. Dispose only frees
                // this Process object, and the started program keeps running. A missing executable
                // makes Start throw, which the catch turns into a message box.
                Process myProcess = new Process();
                myProcess.EnableRaisingEvents = false;
                myProcess.StartInfo.FileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "RFPCfgControl.exe");
                myProcess.Start();
                myProcess.Dispose();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message + "\nIn Function: menuItemRFPCC_Click" , "RFPCfgControl");
                
            }
        }
        //***************** menuItemEVxiBrowse_Click *******************
        private void menuItemEVxiBrowse_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                Process myProcess = new Process();
                myProcess.EnableRaisingEvents = false;
                // The path is joined with a literal backslash rather than Path.Combine, which
                // gives the same path for an ordinary startup folder.
                myProcess.StartInfo.FileName = System.Windows.Forms.Application.StartupPath + @"\EVxiBrowse.exe";
                myProcess.Start();
                myProcess.Dispose();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message + "\nIn Function: menuItemEVxBrowse_Click", "RFPCfgControl");

            }
        }

        //***************** menuItemENetTest_Click *******************
        private void menuItemENetTest_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                Process myProcess = new Process();
                myProcess.EnableRaisingEvents = false;
                myProcess.StartInfo.FileName = System.Windows.Forms.Application.StartupPath + @"\ENetTest.exe";
                myProcess.Start();
                myProcess.Dispose();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message + "\nIn Function: menuItemENetTest_Click", "RFPCfgControl");

            }
        }  

        //***************** lblModuleFreq_Click *******************
        private void lblModuleFreq_Click(System.Object eventSender, System.EventArgs eventArgs)
        {

        }
        //******************** OperationCompleteQ_Loop *************
        public bool OperationCompleteQ_Loop(string chanName)
        {
            // Polls the module's *OPC? query every 100 ms, giving up after about 31 polls (roughly
            // 3 seconds). Returns true only when the command completed; false when the limit was
            // hit or the driver threw.
            bool opc = false;
            int loopCount = 0;
            int maxloopCount = 30;

         try
         {
             // Wait for Command to Complete using *OPC? Command
            do
            {
                // The channel is looked up by name on the driver for the checked module option,
                // tested in the order AC, DC, load. If no option is checked, opc stays false and
                // the loop runs to the limit and shows the error box.
                if (optACModule.Checked == true)
                {
                    Elgar.ElgarRAC.Interop.IElgarRACOutputPhase acChan = ACdriver.OutputPhases[chanName];
                    opc = acChan.System.OperationCompleteCommand;
                }
                else if (optDCModule.Checked == true)
                {
                    Elgar.ElgarRDC.Interop.IElgarRDCChannel dcChan = DCdriver.Channels[chanName];
                    opc = dcChan.System.OperationCompleteCommand;
                }
                else if (optLDModule.Checked == true)
                {
                    Elgar.ElgarRLD.Interop.IElgarRLDChannel ldChan = LDdriver.Channels[chanName];
                    opc = ldChan.System.OperationCompleteCommand;
                }
                // The delay comes after every query, so even a command that has already completed
                // costs 100 ms before the loop exits.
                DelayInMsec(100);
                if (loopCount >= maxloopCount)
                {
                    MessageBox.Show("\n**** ERROR: *OPC? REACHED THE MAX LOOP COUNT **** !", "RFPCfgControl");
                    break;
                }
                loopCount++;
            }
        
            while (opc == false);

         return opc;

         }
        catch (Exception exc)
        {
            // Driver exceptions, such as an unknown channel name, are reported and returned as
            // false, just like a timeout.
            MessageBox.Show(exc.Message + "\nIn Function: OperationCompleteQ_Loop", "RFPCfgControl");
            return false;
        }
        }

private void cmdLastCfg_Click(System.Object eventSender, System.EventArgs eventArgs)
{
    // lastOptModule 0, 1 and 2 select AC, DC and load. Any other value leaves the current module
    // selection unchanged.
    if (lastOptModule == 0)
    {
        optACModule.Checked = true;
    }
    else if (lastOptModule == 1)
    {
        optDCModule.Checked = true;
    }
    else if (lastOptModule == 2)
    {
        optLDModule.Checked = true;
    }

    // Setting Checked raises that option's CheckedChanged handler, so the slot/channel prompt
    // label is updated too. For example, lastOptGroup 3 selects Single and sets the single-channel
    // prompt.
    if (lastOptGroup == 0)
    {
        optParallel.Checked = true;
    }
    else if (lastOptGroup == 1)
    {
        optSeries.Checked = true;
    }
    else if (lastOptGroup == 2)
    {
        optPhase.Checked = true;
    }
    else if (lastOptGroup == 3)
    {
        optSingle.Checked = true;
    }

    // The channel text is restored after the options, so a grouping change cannot overwrite it.
    txtChannels.Text = lastTxtChannels;
}
private void menuItemACmodules_Click(System.Object eventSender, System.EventArgs eventArgs)
{
      //----Open Meas External Window and stop all current AC output measurements
      stopMeasure();

       //------ Create Global Reference to allow communication between the two forms !!!!!
       globalVarClass.acChannel = txtModuleChan.Text;
       // The text boxes are copied into the shared fields once, when the menu is clicked. Later
       // edits on this form do not change what was stored.
       globalVarClass.measVoltage = txtModuleVolt.Text;
       globalVarClass.measCurrent = txtModuleCurr.Text;
       globalVarClass.measFrequency = txtModuleFreq.Text;
       globalVarClass.measPhase = txtModulePhase.Text;

       // The measurement form is shown modeless, so this form stays usable while it is open.
       frmMeas tempForm = new frmMeas();
       tempForm.Show();
    }

private void frmRFPCfg_Load(System.Object sender, System.EventArgs e)
{
}

//-------------------------------------------------------------
//--------------------   CLOSE FORM  --------------------------
//-------------------------------------------------------------

public void closeExtMeasWin()
{
  try
        {
    // Re-enables the measurement frame. Because the method is public, other forms can call it.
    fraMeas.Enabled = true;
  }
  catch (Exception ex)
  {
      MessageBox.Show(ex.Message + "\nIn Function: closeExtMeasWin", "RFPCfgControl");
  }
}

 //********************** Functions *************************
 private void optTypeLan_CheckedChanged(object sender, EventArgs e)
 {

 }

public void updateMainForm()
{

    // busType "0" always produces the red simulation label and disables the IP box, whatever
    // proceed holds. Any other busType uses proceed to choose between the blue connected label and
    // the same simulation label.
    if (globalVarClass.busType == "0")
    {
        // We are in simulation mode.. Proceed !

        lblSimMode.Visible = true;
        // A new Font is built on every call: 22 points for the simulation label, 12 points for the
        // connected label.
        lblSimMode.Font = new System.Drawing.Font(lblSimMode.Font.FontFamily, 22);
        lblSimMode.ForeColor = System.Drawing.Color.Red;
        lblSimMode.Text = "Simulation Mode";
        txtIPAddress.Enabled = false;
    }
    else
    {
        //Check proceed flag

        if (proceed == true)
        {
            lblSimMode.Visible = true;
            lblSimMode.Font = new System.Drawing.Font(lblSimMode.Font.FontFamily, 12);
            lblSimMode.ForeColor = System.Drawing.Color.Blue;
            lblSimMode.Text = "Conneted... IP Address : " + txtIPAddress.Text;
            txtIPAddress.Enabled = true;
        }
        else
        {
            lblSimMode.Visible = true;
            lblSimMode.Font = new System.Drawing.Font(lblSimMode.Font.FontFamily, 22);
            lblSimMode.ForeColor = System.Drawing.Color.Red;
            lblSimMode.Text = "Simulation Mode";
            txtIPAddress.Enabled = false;
            
        }
    }
}

private void optTypeSim_CheckedChanged(object sender, EventArgs e)
{
    // CheckedChanged fires on unchecking as well, so clearing this option sets busType to "1" and
    // enables the IP address box.
    if(optTypeSim.Checked == true)
    {
        // Reset global var busType
        globalVarClass.busType = "0";
        txtIPAddress.Enabled = false;
    }
    else
    {
        globalVarClass.busType = "1";
        txtIPAddress.Enabled = true;
    }
    // Connect becomes available after either choice, so the bus type can be applied.
    cmdConnect.Enabled = true;
}

 private void txtModulePhase_TextChanged(object sender, EventArgs e)
 {

 }

 private void optCycleMeas_CheckedChanged(object sender, EventArgs e)
 {

 }

private void optSingle_CheckedChanged(object sender, EventArgs e)
{
    // Single mode expects one channel, while the grouping modes expect a comma-separated list.
    lblSlotChannel.Text = "Enter channel to be configured";
}

   private void optParallel_CheckedChanged(object sender, EventArgs e)
   {
        // Parallel, series and phase grouping all show the same prompt, so the channel entry
        // format is identical for each.
        lblSlotChannel.Text = "Enter channels to be grouped (x,y,z,...)";
   }

   private void optSeries_CheckedChanged(object sender, EventArgs e)
{
    lblSlotChannel.Text = "Enter channels to be grouped (x,y,z,...)";
}

   private void optPhase_CheckedChanged(object sender, EventArgs e)
{
    lblSlotChannel.Text = "Enter channels to be grouped (x,y,z,...)";
}
    }

}
