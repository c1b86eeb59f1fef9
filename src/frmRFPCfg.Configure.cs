/*
 * Sets up groups of AC source, DC source or load (LD) modules from a form, as part of the partial
 * frmRFPCfg class. The method reads the comma-separated channel list in txtChannels and picks a
 * branch from the module and group option buttons. In that branch it checks the instrument's group
 * catalogs, offers to delete the first group found and, for a real group, defines the new one. It
 * then runs UpdateSteadyState and reads the setpoints back into the text boxes. Every driver call
 * depends on globalVarClass.busType being "1"; on any other bus the same path runs using the text
 * boxes' own values and a fixed no-error text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RFPCfgControl
{
	public partial class frmRFPCfg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Defines a group of AC, DC or LD modules from txtChannels, using the module and group
		/// option buttons. It then reads the setpoints back into the text boxes and shows the
		/// instrument's error status in the status bar. Returns true on the normal path, including
		/// early exits through Finish, and false only when an exception is caught.
		/// </summary>
		public bool configureModule()
		{
			// Each ErrorQuery call fills err_number and err_string by reference. On AC paths the
			// status bar shows the values from the last query made.
			string tempStr, err_string= null;
			double volt, curr, freq, phase;
			// pos holds the numeric first channel plus an offset. indexLoc is reused for every
			// comma search, in both the channel text and the catalog text, so each use sets it
			// again before reading it.
			int err_number=-1, indexLoc, pos;

			// The wait cursor is set before the try. Both the Finish path and the catch block set
			// it back to Default, so any new exit path must do the same.
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// cmdConfigure stays disabled for the whole run. Only Finish and the catch block
				// enable it again, so a click on it cannot start a second run while driver calls
				// are still under way.
				cycleFlag = false;
				cmdConfigure.Enabled = false;

                // 用于模块分组
                StatusBarPanel statusBarPanel = new StatusBarPanel();
                // Finish re-adds this panel, and the readback code writes "Configuration
                // Completed" into it. After an early jump to Finish, its text still reads
                // "Configuring Modules Grouping...", because nothing on that path changes it.
                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
                statusBarPanel.Icon = new Icon(Application.StartupPath + "\\CYRIVIK.ico");
                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
                statusBarPanel.Text = "Configuring Modules Grouping...";
                statusBarEvent.Panels.Clear();
                statusBarEvent.Panels.Add(statusBarPanel);
                // The code waits 200 ms after showing the status panel and before it reads the
                // channel text or calls any driver.
                DelayInMsec(200);

                // moduleConfiguration is stored before validation, so it holds the text even when
                // channelNamesCheck rejects it and the run ends at Finish.
                moduleConfiguration = txtChannels.Text;

                // A failed name check skips every group step and the readback. It still passes
                // through Finish, so the controls are re-enabled, lastTxtChannels is updated and
                // the method returns true.
                if (channelNamesCheck(moduleConfiguration) == false)
                {
                    goto Finish;
                }

                // Only one module branch runs, tested in the order AC, DC, LD. If none is checked,
                // no group work is done, UpdateSteadyState still runs, the readback finds no
                // match, and the status text stays at its starting value.
                if (optACModule.Checked == true)			// AC 模块
                {
                    // lastOptModule records the branch taken: 0 for AC, 1 for DC, 2 for LD.
                    // lastOptGroup records 0 for parallel, 1 for series, 2 for phase and 3 for
                    // single.
                    lastOptModule = 0;
                    if (optParallel.Checked == true)		// 并联组
                    {
                        lastOptGroup = 0;
                        tempStr = txtChannels.Text;
                        // A group needs at least two channels, so text without a comma shows a
                        // message and ends the run through Finish.
                        indexLoc = tempStr.IndexOf(",", 0);		// 若检查不到逗号
                        if (indexLoc == -1)
                        {
                            MessageBox.Show("\nCan not confiure one module as a parallel group !", "RFPCfgControl");
                            goto Finish;
                        }
                        // When the text starts with a comma, indexLoc is 0 and both channel boxes
                        // keep their old values. Otherwise the first channel plus 1000 becomes the
                        // group channel. For "3,4,5" the comma is at index 1, "3" is taken, and
                        // txtModuleChan and txtChanMeas both become "1003". A non-numeric first
                        // entry makes Convert.ToInt32 throw, which ends in the catch block.
                        if (indexLoc != 0)
                        {
                            tempStr = utilities.Left(tempStr, indexLoc);
                            pos = Convert.ToInt32(tempStr) + 1000;
                            tempStr = Convert.ToString(pos);
                            this.txtModuleChan.Text = tempStr;
                            this.txtChanMeas.Text = tempStr;
                        }

                        // On a bus other than "1" the catalog is the empty string. Its
                        // IndexOf(",") is -1, so the delete prompts below are skipped and only the
                        // text boxes change.
                        if (globalVarClass.busType == "1")
                        {
                            moduleGroupStr = ACdriver.System.Group.CatalogParallel;
                        }
                        else
                        {
                            moduleGroupStr = "";
                        }
                        // The first channel is read again from the text box, not from tempStr,
                        // because tempStr now holds the offset channel.
                        indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                        tempStr = utilities.Left(this.txtChannels.Text, indexLoc);

                        if (globalVarClass.busType == "1")
                        {
                            // After the catalog query, the first channel is polled with
                            // OperationCompleteQ_Loop and the error queue is read. Both happen
                            // before the catalog reply is examined.
                            OperationCompleteQ_Loop(tempStr);
                            ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                        }

                        // Only the first catalog entry is examined. The text before its first
                        // comma is cut to its last four characters and parsed as the group number
                        // to delete. A catalog with no comma, or one that starts with a comma,
                        // raises no prompt. If those four characters are not a number,
                        // Convert.ToInt32 throws and the run ends in the catch block.
                        indexLoc = moduleGroupStr.IndexOf(",", 0);
                        if ((indexLoc != 0) && (indexLoc != -1))
                        {
                            tempStr = utilities.Left(moduleGroupStr, indexLoc);
                            tempStr = utilities.Right(tempStr, 4);

                            // The entry is offered without being compared to the typed channels.
                            // Answering No leaves the existing group on the instrument, and the
                            // code still goes on to define the new group.
                            DialogResult result = MessageBox.Show("This is an existing Parallel Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (result == DialogResult.Yes)
                            {
                                if (globalVarClass.busType == "1")
                                {
                                    ACdriver.System.Group.DeleteParallel(Convert.ToInt32(tempStr));
                                }
                                // After a deletion on bus "1", the first channel is polled and the
                                // error queue is read again before the next catalog is queried.
                                indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                                if (globalVarClass.busType == "1")
                                {
                                    OperationCompleteQ_Loop(tempStr);
                                    ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                }
                            }
                        }

                        // The phase catalog is read next, with no else branch. On another bus,
                        // moduleGroupStr is still the empty string set above, so the next check
                        // again finds no comma.
                        if (globalVarClass.busType == "1")
                        {
                            moduleGroupStr = ACdriver.System.Group.CatalogPhase;
                        }

                        indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                        tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                        if (globalVarClass.busType == "1")
                        {
                            OperationCompleteQ_Loop(tempStr);
                            ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                        }

                        // In this parallel branch the parallel catalog is offered first and the
                        // phase catalog second. The phase branch below checks them in the opposite
                        // order. In both branches, both catalogs are handled before anything is
                        // defined.
                        indexLoc = moduleGroupStr.IndexOf(",", 0);
                        if ((indexLoc != 0) && (indexLoc != -1))
                        {
                            tempStr = utilities.Left(moduleGroupStr, indexLoc);
                            tempStr = utilities.Right(tempStr, 4);

                            DialogResult result = MessageBox.Show("This is an existing Phase Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (result == DialogResult.Yes)
                            {
                                if (globalVarClass.busType == "1")
                                {
                                    ACdriver.System.Group.DeletePhase(Convert.ToInt32(tempStr));
                                }
                                indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                tempStr = utilities.Left(this.txtChannels.Text, indexLoc);

                                if (globalVarClass.busType == "1")
                                {
                                    OperationCompleteQ_Loop(tempStr);
                                    ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                }
                            }
                        }

                        // getReadyForGroup receives the full channel list and runs on every bus.
                        // The DefineParallel call after it runs only on bus "1".
                        getReadyForGroup(this.txtChannels.Text);
                        if (globalVarClass.busType == "1")
                        {
                            ACdriver.System.Group.DefineParallel(this.txtChannels.Text);
                        }

                        // After the group is defined, the first member channel is polled, then the
                        // group channel in txtModuleChan. No error query follows here. The
                        // readback later looks up the group by the same txtModuleChan text.
                        indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                        tempStr = utilities.Left(this.txtChannels.Text, indexLoc);

                        if (globalVarClass.busType == "1")
                        {
                            OperationCompleteQ_Loop(tempStr);
                            OperationCompleteQ_Loop(this.txtModuleChan.Text);
                        }
                    }
                    else if (optPhase.Checked == true)			// 相组
                    {
                        // The phase branch repeats the parallel steps with four differences: the
                        // catalogs are checked in reverse order, DefinePhase is used, there is a
                        // 1000 ms pause after defining, and an error query follows the final
                        // polls.
                        lastOptGroup = 2;
                        tempStr = txtChannels.Text;
                        indexLoc = tempStr.IndexOf(",", 0);		// 若检查不到逗号
                        if (indexLoc == -1)
                        {
                            MessageBox.Show("\nCan not confiure one module as a phase group !", "RFPCfgControl");
                            goto Finish;
                        }
                        if (indexLoc != 0)
                        {
                            tempStr = utilities.Left(tempStr, indexLoc);
                            // Phase groups use the same +1000 offset as parallel groups: "2,3"
                            // gives "1002".
                            pos = Convert.ToInt32(tempStr) + 1000;
                            tempStr = Convert.ToString(pos);
                            this.txtModuleChan.Text = tempStr;
                            this.txtChanMeas.Text = tempStr;
                        }

                        if (globalVarClass.busType == "1")
                        {
                            moduleGroupStr = ACdriver.System.Group.CatalogPhase;
                        }
                        else
                        {
                            moduleGroupStr = "";
                        }
                        indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                        tempStr = utilities.Left(this.txtChannels.Text, indexLoc);

                        if (globalVarClass.busType == "1")
                        {
                            OperationCompleteQ_Loop(tempStr);
                            ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                        }

                        indexLoc = moduleGroupStr.IndexOf(",", 0);
                        if ((indexLoc != 0) && (indexLoc != -1))
                        {
                            tempStr = utilities.Left(moduleGroupStr, indexLoc);
                            tempStr = utilities.Right(tempStr, 4);

                            DialogResult result = MessageBox.Show("This is an existing Phase Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (result == DialogResult.Yes)
                            {
                                if (globalVarClass.busType == "1")
                                {
                                    ACdriver.System.Group.DeletePhase(Convert.ToInt32(tempStr));
                                }
                                indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                tempStr = utilities.Left(this.txtChannels.Text, indexLoc);

                                if (globalVarClass.busType == "1")
                                {
                                    OperationCompleteQ_Loop(tempStr);
                                    ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                }
                            }
                        }

                        if (globalVarClass.busType == "1")
                        {
                            moduleGroupStr = ACdriver.System.Group.CatalogParallel;
                        }
                        indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                        tempStr = utilities.Left(this.txtChannels.Text, indexLoc);

                        if (globalVarClass.busType == "1")
                        {
                            OperationCompleteQ_Loop(tempStr);
                            ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                        }

                        indexLoc = moduleGroupStr.IndexOf(",", 0);
                        if ((indexLoc != 0) && (indexLoc != -1))
                        {
                            tempStr = utilities.Left(moduleGroupStr, indexLoc);
                            tempStr = utilities.Right(tempStr, 4);

                            DialogResult result = MessageBox.Show("This is an existing Parallel Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (result == DialogResult.Yes)
                            {
                                if (globalVarClass.busType == "1")
                                {
                                    ACdriver.System.Group.DeleteParallel(Convert.ToInt32(tempStr));
                                }
                                indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                                if (globalVarClass.busType == "1")
                                {
                                    OperationCompleteQ_Loop(tempStr);
                                    ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                }
                            }
                        }
                        getReadyForGroup(this.txtChannels.Text);
                        if (globalVarClass.busType == "1")
                        {
                            ACdriver.System.Group.DefinePhase(this.txtChannels.Text);
                            // The one-second pause comes between DefinePhase and the polls of the
                            // first channel and the group channel.
                            DelayInMsec(1000);
                        }
                        indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                        tempStr = utilities.Left(this.txtChannels.Text, indexLoc);

                        if (globalVarClass.busType == "1")
                        {
                            OperationCompleteQ_Loop(tempStr);
                            OperationCompleteQ_Loop(this.txtModuleChan.Text);
                            ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                        }
                    }

                    else if (optSingle.Checked == true)			// 单一模式
                    {
                        // Single mode defines no group and does not call getReadyForGroup. It
                        // copies the whole text into the channel boxes, selects the open output
                        // option, and only offers to delete a phase or parallel group that the
                        // catalogs still hold.
                        lastOptGroup = 3;
                        this.txtModuleChan.Text = this.txtChannels.Text;
                        // optOpen is checked before optClose is cleared, with a 100 ms pause
                        // between them. Because optClose ends unchecked, Finish hides picBoxOutput
                        // after a single-mode run.
                        optOpen.Checked = true;
                        
                        DelayInMsec(100);
                        optClose.Checked = false;
                        cycleFlag = false;
                        this.txtChanMeas.Text = this.txtChannels.Text;
                        if (globalVarClass.busType == "1")
                        {
                            // AC single mode reads the phase catalog first and the parallel
                            // catalog second.
                            moduleGroupStr = ACdriver.System.Group.CatalogPhase;
                        }
                        else
                        {
                            moduleGroupStr = "";
                        }
                        // Unlike the group branches, this one allows a missing comma. For a single
                        // channel such as "7", IndexOf returns -1 and the whole text is polled.
                        // For "7,8", only "7" is polled.
                        indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                        if (indexLoc != -1)
                        {
                            tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                        }
                        else
                        {
                            tempStr = this.txtChannels.Text;
                        }
                        if (globalVarClass.busType == "1")
                        {
                            OperationCompleteQ_Loop(tempStr);
                            ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                        }

                        // This follows the same rule as the group branches: the last four
                        // characters of the first catalog entry are parsed as the phase group
                        // number to offer for deletion.
                        indexLoc = moduleGroupStr.IndexOf(",", 0);
                        if ((indexLoc != 0) && (indexLoc != -1))
                        {
                            tempStr = utilities.Left(moduleGroupStr, indexLoc);
                            tempStr = utilities.Right(tempStr, 4);

                            DialogResult result = MessageBox.Show("This is an existing Phase Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (result == DialogResult.Yes)
                            {
                                if (globalVarClass.busType == "1")
                                {
                                    ACdriver.System.Group.DeletePhase(Convert.ToInt32(tempStr));
                                }
                                indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                if (indexLoc != -1)
                                {
                                    tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                                }
                                else
                                {
                                    tempStr = this.txtChannels.Text;
                                }

                                if (globalVarClass.busType == "1")
                                {
                                    OperationCompleteQ_Loop(tempStr);
                                    ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                }
                            }
                        }

                        // The parallel catalog is read second here, with no else branch. On other
                        // buses moduleGroupStr stays empty, so the prompt is skipped.
                        if (globalVarClass.busType == "1")
                        {
                            moduleGroupStr = ACdriver.System.Group.CatalogParallel;
                        }
                        indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                        if (indexLoc != -1)
                        {
                            tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                        }
                        else
                        {
                            tempStr = this.txtChannels.Text;
                        }

                        if (globalVarClass.busType == "1")
                        {
                            OperationCompleteQ_Loop(tempStr);
                            ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                        }

                        indexLoc = moduleGroupStr.IndexOf(",", 0);
                        if ((indexLoc != 0) && (indexLoc != -1))
                        {
                            tempStr = utilities.Left(moduleGroupStr, indexLoc);
                            tempStr = utilities.Right(tempStr, 4);

                            DialogResult result = MessageBox.Show("This is an existing Parallel Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (result == DialogResult.Yes)
                            {
                                if (globalVarClass.busType == "1")
                                {
                                    ACdriver.System.Group.DeleteParallel(Convert.ToInt32(tempStr));
                                }
                                indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                if (indexLoc != -1)
                                {
                                    tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                                }
                                else
                                {
                                    tempStr = this.txtChannels.Text;
                                }

                                if (globalVarClass.busType == "1")
                                {
                                    OperationCompleteQ_Loop(tempStr);
                                    ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                }
                            }
                        }
                    }
                }
			

                else if (optDCModule.Checked == true)		// DC 模块
                    {
                        // DC offers parallel, series and single modes. Every DC mode reads the
                        // series catalog first and the parallel catalog second.
                        lastOptModule = 1;
                        if (optParallel.Checked == true)	// 并联组
                        {
                            lastOptGroup = 0;
                            tempStr = this.txtChannels.Text;
                            indexLoc = tempStr.IndexOf(",", 0);
                            if (indexLoc == -1)
                            {
                                MessageBox.Show("\nCan not confiure one module as a parallel group !", "RFPCfgControl");
                                goto Finish;
                            }
                            if (indexLoc != 0)
                            {
                                tempStr = utilities.Left(tempStr, indexLoc);
                                // DC parallel groups also use the +1000 offset: "4,5" gives
                                // "1004".
                                pos = Convert.ToInt32(tempStr) + 1000;
                                tempStr = Convert.ToString(pos);
                                this.txtModuleChan.Text = tempStr;
                                this.txtChanMeas.Text = tempStr;
                            }

                            if (globalVarClass.busType == "1")
                            {
                                // The series catalog is checked first even when a parallel group
                                // is being made. This lets an existing series group be removed
                                // through DeleteSeries before DefineParallel runs.
                                moduleGroupStr = DCdriver.System.Group.CatalogSeries;
                            }
                            else
                            {
                                moduleGroupStr = "";
                            }
                            indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                            tempStr = utilities.Left(this.txtChannels.Text, indexLoc);

                            if (globalVarClass.busType == "1")
                            {
                                OperationCompleteQ_Loop(tempStr);
                                ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                            }

                            indexLoc = moduleGroupStr.IndexOf(",", 0);
                            if ((indexLoc != 0) && (indexLoc != -1))
                            {
                                tempStr = utilities.Left(moduleGroupStr, indexLoc);
                                tempStr = utilities.Right(tempStr, 4);

                                DialogResult result = MessageBox.Show("This is an existing Series Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                if (result == DialogResult.Yes)
                                {
                                    if (globalVarClass.busType == "1")
                                    {
                                        DCdriver.System.Group.DeleteSeries(Convert.ToInt32(tempStr));
                                    }
                                    indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                    tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                                    
                                    if (globalVarClass.busType == "1")
                                    {
                                        OperationCompleteQ_Loop(tempStr);
                                        ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                    }
                                }
                            }

                            if (globalVarClass.busType == "1")
                            {
                                moduleGroupStr = DCdriver.System.Group.CatalogParallel;
                            }
                            // This procedure must be done again after Catalog:Parallel, otherwise a communication error occurs.
                            indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                            tempStr = utilities.Left(this.txtChannels.Text, indexLoc);

                            if (globalVarClass.busType == "1")
                            {
                                OperationCompleteQ_Loop(tempStr);
                                ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                            }

                            indexLoc = moduleGroupStr.IndexOf(",", 0);
                            if ((indexLoc != 0) && (indexLoc != -1))
                            {
                                tempStr = utilities.Left(moduleGroupStr, indexLoc);
                                tempStr = utilities.Right(tempStr, 4);

                                DialogResult result = MessageBox.Show("This is an existing Parallel Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                if (result == DialogResult.Yes)
                                {
                                    if (globalVarClass.busType == "1")
                                    {
                                        DCdriver.System.Group.DeleteParallel(Convert.ToInt32(tempStr));
                                    }
                                    indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                    tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                                    
                                    if (globalVarClass.busType == "1")
                                    {
                                        OperationCompleteQ_Loop(tempStr);
                                        ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                    }
                                }
                            }
                            // As in AC, getReadyForGroup runs on every bus and DefineParallel only
                            // on bus "1". Afterwards the first channel and the group channel are
                            // polled, with no error query.
                            getReadyForGroup(this.txtChannels.Text);
                            if (globalVarClass.busType == "1")
                            {
                                DCdriver.System.Group.DefineParallel(this.txtChannels.Text);
                            }

                            indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                            tempStr = utilities.Left(this.txtChannels.Text, indexLoc);

                            if (globalVarClass.busType == "1")
                            {
                                OperationCompleteQ_Loop(tempStr);
                                OperationCompleteQ_Loop(this.txtModuleChan.Text);
                            }

                        } // if(optParallel.Checked==true)	// 并联组

                        else if (optSeries.Checked == true)	// 串联组
                        {
                            // Series groups use a +2000 offset instead of +1000. For "4,5,6" the
                            // comma is at index 1, so "4" becomes "2004" in txtModuleChan and
                            // txtChanMeas.
                            lastOptGroup = 1;
                            tempStr = this.txtChannels.Text;
                            indexLoc = tempStr.IndexOf(",", 0);		// 若检查不到逗号
                            if (indexLoc == -1)
                            {
                                MessageBox.Show("\nCan not confiure one module as a series group !", "RFPCfgControl");
                                goto Finish;
                            }
                            if (indexLoc != 0)
                            {
                                tempStr = utilities.Left(tempStr, indexLoc);
                                pos = Convert.ToInt32(tempStr) + 2000;
                                tempStr = Convert.ToString(pos);
                                this.txtModuleChan.Text = tempStr;
                                this.txtChanMeas.Text = tempStr;
                            }

                            if (globalVarClass.busType == "1")
                            {
                                moduleGroupStr = DCdriver.System.Group.CatalogSeries;
                            }
                            else
                            {
                                moduleGroupStr = "";
                            }
                            indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                            tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                            if (globalVarClass.busType == "1")
                            {
                                OperationCompleteQ_Loop(tempStr);
                                ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                            }

                            indexLoc = moduleGroupStr.IndexOf(",", 0);
                            if ((indexLoc != 0) && (indexLoc != -1))
                            {
                                tempStr = utilities.Left(moduleGroupStr, indexLoc);
                                tempStr = utilities.Right(tempStr, 4);

                                DialogResult result = MessageBox.Show("This is an existing Series Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                if (result == DialogResult.Yes)
                                {
                                    if (globalVarClass.busType == "1")
                                    {
                                        DCdriver.System.Group.DeleteSeries(Convert.ToInt32(tempStr));
                                    }
                                    indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                    tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                                    if (globalVarClass.busType == "1")
                                    {
                                        OperationCompleteQ_Loop(tempStr);
                                        ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                    }
                                }
                            }

                            if (globalVarClass.busType == "1")
                            {
                                moduleGroupStr = DCdriver.System.Group.CatalogParallel;
                            }
                            // This procedure must be done again after Catalog:Parallel, otherwise a communication error occurs.
                            indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                            tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                            if (globalVarClass.busType == "1")
                            {
                                OperationCompleteQ_Loop(tempStr);
                                ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                            }

                            indexLoc = moduleGroupStr.IndexOf(",", 0);
                            if ((indexLoc != 0) && (indexLoc != -1))
                            {
                                tempStr = utilities.Left(moduleGroupStr, indexLoc);
                                tempStr = utilities.Right(tempStr, 4);

                                DialogResult result = MessageBox.Show("This is an existing Parallel Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                if (result == DialogResult.Yes)
                                {
                                    if (globalVarClass.busType == "1")
                                    {
                                        DCdriver.System.Group.DeleteParallel(Convert.ToInt32(tempStr));
                                    }
                                    indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                    tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                                    if (globalVarClass.busType == "1")
                                    {
                                        OperationCompleteQ_Loop(tempStr);
                                        ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                    }
                                }
                            }
                            // DefineSeries receives the same comma-separated list that
                            // getReadyForGroup has just been given.
                            getReadyForGroup(this.txtChannels.Text);
                            if (globalVarClass.busType == "1")
                            {
                                DCdriver.System.Group.DefineSeries(this.txtChannels.Text);
                            }

                            indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                            tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                            if (globalVarClass.busType == "1")
                            {
                                OperationCompleteQ_Loop(tempStr);
                                OperationCompleteQ_Loop(this.txtModuleChan.Text);
                            }
                        } // else if (optSeries.Checked == true)	// 串联组

                        else if (optSingle.Checked == true)	// 单一模式
                        {
                            // DC single mode follows AC single mode but uses the DC series and
                            // parallel catalogs and their delete calls. No group is defined.
                            lastOptGroup = 3;
                            this.txtModuleChan.Text = this.txtChannels.Text;
                            this.optOpen.Checked = true;
                            
                            DelayInMsec(100);

                            this.optClose.Checked = false;
                            cycleFlag = false;
                            txtChanMeas.Text = this.txtChannels.Text;
                            if (globalVarClass.busType == "1")
                            {
                                moduleGroupStr = DCdriver.System.Group.CatalogSeries;
                            }
                            else
                            {
                                moduleGroupStr = "";
                            }
                            indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                            if (indexLoc != -1)
                            {
                                tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                            }
                            else
                            {
                                tempStr = this.txtChannels.Text;
                            }
                            if (globalVarClass.busType == "1")
                            {
                                OperationCompleteQ_Loop(tempStr);
                                ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                            }

                            indexLoc = moduleGroupStr.IndexOf(",", 0);
                            if ((indexLoc != 0) && (indexLoc != -1))
                            {
                                tempStr = utilities.Left(moduleGroupStr, indexLoc);
                                tempStr = utilities.Right(tempStr, 4);

                                DialogResult result = MessageBox.Show("This is an existing Series Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                if (result == DialogResult.Yes)
                                {
                                    if (globalVarClass.busType == "1")
                                    {
                                        DCdriver.System.Group.DeleteSeries(Convert.ToInt32(tempStr));
                                    }
                                    indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                    if (indexLoc != -1)
                                    {
                                        tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                                    }
                                    else
                                    {
                                        tempStr = this.txtChannels.Text;
                                    }

                                    if (globalVarClass.busType == "1")
                                    {
                                        OperationCompleteQ_Loop(tempStr);
                                        ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                    }
                                }
                            }

                            if (globalVarClass.busType == "1")
                            {
                                moduleGroupStr = DCdriver.System.Group.CatalogParallel;
                            }
                            indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                            if (indexLoc != -1)
                            {
                                tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                            }
                            else
                            {
                                tempStr = this.txtChannels.Text;
                            }

                            if (globalVarClass.busType == "1")
                            {
                                OperationCompleteQ_Loop(tempStr);
                                ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                            }

                            indexLoc = moduleGroupStr.IndexOf(",", 0);
                            if ((indexLoc != 0) && (indexLoc != -1))
                            {
                                tempStr = utilities.Left(moduleGroupStr, indexLoc);
                                tempStr = utilities.Right(tempStr, 4);

                                DialogResult result = MessageBox.Show("This is an existing Parallel Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                if (result == DialogResult.Yes)
                                {
                                    if (globalVarClass.busType == "1")
                                    {
                                        DCdriver.System.Group.DeleteParallel(Convert.ToInt32(tempStr));
                                    }
                                    indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                    if (indexLoc != -1)
                                    {
                                        tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                                    }
                                    else
                                    {
                                        tempStr = this.txtChannels.Text;
                                    }

                                    if (globalVarClass.busType == "1")
                                    {
                                        OperationCompleteQ_Loop(tempStr);
                                        ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                    }
                                }
                            }
                        } // else if (optSingle.Checked == true)	// 单一模式
                    }
                    else if (optLDModule.Checked == true)	// LD 模块
                    {
                        // LD offers only parallel and single modes. Both read only the LD parallel
                        // catalog; no series or phase catalog is checked.
                        lastOptModule = 2;
                        if (optParallel.Checked == true)	// 并联组
                        {
                            lastOptGroup = 0;
                            tempStr = this.txtChannels.Text;
                            indexLoc = tempStr.IndexOf(",", 0);
                            if (indexLoc == -1)
                            {
                                MessageBox.Show("\nCan not confiure one module as a parallel group !", "RFPCfgControl");
                                goto Finish;
                            }
                            if (indexLoc != 0)
                            {
                                tempStr = utilities.Left(tempStr, indexLoc);
                                // LD parallel groups use the +1000 offset: "1,2" gives "1001".
                                pos = Convert.ToInt32(tempStr) + 1000;
                                tempStr = Convert.ToString(pos);
                                this.txtModuleChan.Text = tempStr;
                                this.txtChanMeas.Text = tempStr;
                            }

                            if (globalVarClass.busType == "1")
                            {
                                moduleGroupStr = LDdriver.System.Group.CatalogParallel;
                            }
                            else
                            {
                                moduleGroupStr = "";
                            }
                            indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                            tempStr = utilities.Left(this.txtChannels.Text, indexLoc);

                            if (globalVarClass.busType == "1")
                            {
                                OperationCompleteQ_Loop(tempStr);
                                ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                            }

                            indexLoc = moduleGroupStr.IndexOf(",", 0);
                            if ((indexLoc != 0) && (indexLoc != -1))
                            {
                                tempStr = utilities.Left(moduleGroupStr, indexLoc);
                                tempStr = utilities.Right(tempStr, 4);

                                DialogResult result = MessageBox.Show("This is an existing Parallel Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                if (result == DialogResult.Yes)
                                {
                                    if (globalVarClass.busType == "1")
                                    {
                                        LDdriver.System.Group.DeleteParallel(Convert.ToInt32(tempStr));
                                    }
                                    indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                    tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                                    if (globalVarClass.busType == "1")
                                    {
                                        OperationCompleteQ_Loop(tempStr);
                                        ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                    }
                                }
                            }
                            // As in the other branches, the full list goes to getReadyForGroup
                            // first, then to DefineParallel on bus "1". The first channel and the
                            // group channel are then polled.
                            getReadyForGroup(this.txtChannels.Text);
                            if (globalVarClass.busType == "1")
                            {
                                LDdriver.System.Group.DefineParallel(this.txtChannels.Text);
                            }

                            indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                            tempStr = utilities.Left(this.txtChannels.Text, indexLoc);

                            if (globalVarClass.busType == "1")
                            {
                                OperationCompleteQ_Loop(tempStr);
                                OperationCompleteQ_Loop(this.txtModuleChan.Text);
                            }
                        }
                        else if (optSingle.Checked == true)	// 单一模式
                        {
                            // LD single mode reads the LD parallel catalog and, on Yes, deletes that
                            // parallel group through LDdriver.
                            lastOptGroup = 3;
                            this.txtModuleChan.Text = this.txtChannels.Text;
                            this.optOpen.Checked = true;
                            DelayInMsec(100);
                            this.optClose.Checked = false;
                            cycleFlag = false;
                            txtChanMeas.Text = this.txtChannels.Text;

                            if (globalVarClass.busType == "1")
                            {
                                moduleGroupStr = LDdriver.System.Group.CatalogParallel;
                            }
                            else
                            {
                                moduleGroupStr = "";
                            }
                            indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                            if (indexLoc != -1)
                            {
                                tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                            }
                            else
                            {
                                tempStr = this.txtChannels.Text;
                            }

                            if (globalVarClass.busType == "1")
                            {
                                OperationCompleteQ_Loop(tempStr);
                                ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                            }

                            indexLoc = moduleGroupStr.IndexOf(",", 0);
                            if ((indexLoc != 0) && (indexLoc != -1))
                            {
                                tempStr = utilities.Left(moduleGroupStr, indexLoc);
                                tempStr = utilities.Right(tempStr, 4);

                                DialogResult result = MessageBox.Show("This is an existing Parallel Group with the specified module channels, do you want to delete it ?", "RFPCfgControl", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                if (result == DialogResult.Yes)
                                {
                                    if (globalVarClass.busType == "1")
                                    {
                                        LDdriver.System.Group.DeleteParallel(Convert.ToInt32(tempStr));
                                    }
                                    indexLoc = this.txtChannels.Text.IndexOf(",", 0);
                                    if (indexLoc != -1)
                                    {
                                        tempStr = utilities.Left(this.txtChannels.Text, indexLoc);
                                    }
                                    else
                                    {
                                        tempStr = this.txtChannels.Text;
                                    }

                                    if (globalVarClass.busType == "1")
                                    {
                                        OperationCompleteQ_Loop(tempStr);
                                        ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
                                    }
                                }
                            }
                        } // else if (optSingle.Checked == true)	// 单一模式
                    }


                    // UpdateSteadyState runs after every module branch, even one where no group
                    // option matched. For example, DC with optPhase checked configures nothing but
                    // still reaches this point. Any jump to Finish skips it.
                    UpdateSteadyState();

                    // The readback is chosen by the module option again. On bus "1", each value
                    // comes from the channel named by txtModuleChan: for a group that is the
                    // offset channel such as "1003", and for single mode it is the typed text. On
                    // other buses the box's own text is parsed, so non-numeric text throws and
                    // ends in the catch block.
                    if (optACModule.Checked == true)
                    {
                        if (globalVarClass.busType == "1")
                        {
                            // A new OutputPhases lookup with the same txtModuleChan key is made
                            // for each of the four values read.
                            Elgar.ElgarRAC.Interop.IElgarRACOutputPhase acChan = ACdriver.OutputPhases[this.txtModuleChan.Text];
                            volt = acChan.Source.Voltage.Amplitude;
                        }
                        else
                        {
                            volt = Convert.ToDouble(this.txtModuleVolt.Text);
                        }
                        this.txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(volt));

                        if (globalVarClass.busType == "1")
                        {
                            Elgar.ElgarRAC.Interop.IElgarRACOutputPhase acChan = ACdriver.OutputPhases[this.txtModuleChan.Text];
                            curr = acChan.Source.Current.Amplitude;
                        }
                        else
                        {
                            curr = Convert.ToDouble(this.txtModuleCurr.Text);
                        }
                        this.txtModuleCurr.Text = string.Format("{0:0.##}", System.Convert.ToString(curr));

                        if (globalVarClass.busType == "1")
                        {
                            Elgar.ElgarRAC.Interop.IElgarRACOutputPhase acChan = ACdriver.OutputPhases[this.txtModuleChan.Text];
                            freq = acChan.Source.Frequency;
                        }
                        else
                        {
                            freq = Convert.ToDouble(this.txtModuleFreq.Text);
                        }
                        this.txtModuleFreq.Text = string.Format("{0:0.##}", System.Convert.ToString(freq));

                        if (globalVarClass.busType == "1")
                        {
                            Elgar.ElgarRAC.Interop.IElgarRACOutputPhase acChan = ACdriver.OutputPhases[this.txtModuleChan.Text];
                            phase = acChan.Source.Phase;
                        }
                        else
                        {
                            phase = Convert.ToDouble(this.txtModulePhase.Text);
                        }
                        this.txtModulePhase.Text = string.Format("{0:0.##}", System.Convert.ToString(phase));

                        // AC reads its error with Utility.ErrorQuery, while DC and LD below read
                        // System.Error. Off bus "1", the fixed text 0,"No error" is shown.
                        if (globalVarClass.busType == "1")
                        {
                            ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);

                        }
                        else
                        {
                            err_string = "0,\"No error\"";
                        }
                        // The error text appears in parentheses. Off bus "1" the message reads:
                        // Configuration Completed.  (0,"No error").
                        statusBarPanel.Text = "Configuration Completed." + "  (" + err_string + ")";
                    } // if (optACModule.Checked == true)
                    else if (optDCModule.Checked == true)
                    {
                        // DC reads back only voltage and current. The frequency and phase boxes
                        // keep their previous contents.
                        if (globalVarClass.busType == "1")
                        {
                            Elgar.ElgarRDC.Interop.IElgarRDCChannel dcChan = DCdriver.Channels[this.txtModuleChan.Text];
                            volt = dcChan.Source.Voltage.Amplitude;
                        }
                        else
                        {
                            volt = Convert.ToDouble(this.txtModuleVolt.Text);
                        }
                        this.txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(volt));

                        if (globalVarClass.busType == "1")
                        {
                            Elgar.ElgarRDC.Interop.IElgarRDCChannel dcChan = DCdriver.Channels[this.txtModuleChan.Text];
                            curr = dcChan.Source.Current.Amplitude;
                        }
                        else
                        {
                            curr = Convert.ToDouble(this.txtModuleCurr.Text);
                        }
                        this.txtModuleCurr.Text = string.Format("{0:0.##}", System.Convert.ToString(curr));

                        if (globalVarClass.busType == "1")
                        {
                            // DC takes its error from the DC driver's System.Error property.
                            err_string = DCdriver.System.Error;
                        }
                        else
                        {
                            err_string = "0,\"No error\"";
                        }
                        statusBarPanel.Text = "Configuration Completed." + "  (" + err_string + ")";
                    }
                    else if (optLDModule.Checked == true)
                    {
                        if (globalVarClass.busType == "1")
                        {
                            Elgar.ElgarRLD.Interop.IElgarRLDChannel ldChan = LDdriver.Channels[this.txtModuleChan.Text];
                            curr = ldChan.Source.Current.Amplitude;
                        }
                        else
                        {
                            // Off bus "1", the current is parsed from txtModuleVolt, which is the
                            // same box it is written back to below.
                            curr = Convert.ToDouble(this.txtModuleVolt.Text);
                        }

                        // The load's current goes to the voltage box, which the load option
                        // relabels "Current".
                        this.txtModuleVolt.Text = string.Format("{0:0.##}", System.Convert.ToString(curr));

                        if (globalVarClass.busType == "1")
                        {
                            // LD takes its error from the LD driver's System.Error property.
                            err_string = LDdriver.System.Error;
                        }
                        else
                        {
                            err_string = "0,\"No error\"";
                        }
                        statusBarPanel.Text = "Configuration Completed." + "  (" + err_string + ")";
                    }
                
                // Finish is reached either by falling through after the readback or by a goto from
                // an early exit. The panel list is cleared and the same panel re-added, so the
                // status bar shows whatever text the panel holds by then.
                Finish:	// 分组程序跳转点
				statusBarEvent.Panels.Clear();
				statusBarEvent.Panels.Add(statusBarPanel);

				// The execute, output, measure and reset controls are enabled only when
				// connectedFlag is true. cmdConfigure is enabled in either case.
				if(connectedFlag == true)
				{
					this.cmdModuleExe.Enabled = true;
					this.optClose.Enabled = true;
					this.optOpen.Enabled = true;
					this.cmdMeasure.Enabled = true;
					this.cmdResetChannels.Enabled = true;
					this.cmdReset.Enabled = true;
				}
				this.cmdConfigure.Enabled = true;
				this.Cursor = Cursors.Default;
				// picBoxOutput follows optClose. Single mode unchecks optClose, so the picture is
				// hidden after a single-mode run.
				if(optClose.Checked == true)
				{
					picBoxOutput.Visible = true;
				}
				else
				{
					picBoxOutput.Visible = false;
				}
				// The channel text is remembered on both the success path and every early exit
				// through Finish. It is not stored when an exception is caught.
				lastTxtChannels = this.txtChannels.Text;
				return true;
			}
			catch (Exception myException)
			{
				// Any exception from a driver call, a number conversion or a text box parse lands
				// here. Group deletions and definitions that already ran are not undone.
				MessageBox.Show(myException.Message + "\nIn Function: configureModule", "RFPCfgControl");

                // A new panel is built because the try block's panel is out of scope here. Its
                // text is set only when connectedFlag is true and a module option is checked.
                // Otherwise the status bar shows an icon with no text.
                StatusBarPanel statusBarPanel = new StatusBarPanel();
            
                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
                statusBarPanel.Icon = new Icon(Application.StartupPath + "\\CYRIVIK.ico");
                statusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;
				if(connectedFlag == true)
				{
					// On bus "1" the error is read from the driver of the checked module. On other
					// buses the text is just "0", which gives Reported Error :  (0).
					if(optACModule.Checked == true)
					{
						if(globalVarClass.busType == "1")
						{
							ACdriver.Utility.ErrorQuery(ref err_number, ref err_string);
						}
						else 
						{
							err_string = "0";
						}
						statusBarPanel.Text = "Reported Error :" + "  (" + err_string + ")";
					}
					else if( optDCModule.Checked == true)
					{
						if(globalVarClass.busType == "1")
						{
							err_string = DCdriver.System.Error;
						}
						else
						{
							err_string = "0";
						}
						statusBarPanel.Text = "Reported Error :" + "  (" + err_string + ")";
					}
					else if( optLDModule.Checked == true)
					{
						if(globalVarClass.busType == "1")
						{
							err_string = LDdriver.System.Error;
						}
						else
						{
							err_string = "0";
						}
						statusBarPanel.Text = "Reported Error :" + "  (" + err_string + ")";
					}
				}
				this.statusBarEvent.Panels.Clear();
				this.statusBarEvent.Panels.Add(statusBarPanel);

                // Unlike Finish, this path re-enables only cmdConfigure. The execute, output,
                // measure and reset controls keep their current state, and lastTxtChannels is not
                // updated.
                cmdConfigure.Enabled = true;
                this.Cursor = Cursors.Default;

				if(optClose.Checked == true)
				{
					picBoxOutput.Visible = true;
				}
				else
				{
					picBoxOutput.Visible = false;
				}
				return false;
			}
		} // public bool configureModule()
    }//class
}
