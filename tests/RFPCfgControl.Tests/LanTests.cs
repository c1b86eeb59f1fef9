using System.Linq;
using System.Windows.Forms;
using Elgar.StandIn;
using RFPCfgControl;
using Xunit;

/// <summary>The jobs of the main window in LAN, on the driver stand-in's unit at 127.0.0.1.</summary>
public class LanTests
{
    public LanTests()
    {
        Unit.ResetAll();
    }

    /// <summary>
    /// A slot name resolves to a one-module list; a name that is neither a slot nor a group throws
    /// and queues error -114.
    /// </summary>
    static Module Slot(string name)
    {
        return Unit.Resolve(name)[0];
    }

    [Fact]
    public void StartConnectsAndListsTheUnitsModulesKeepingTheirOutputs()
    {
        // Turned on before Start and checked again after it, to show that connecting leaves module
        // outputs as they were.
        Slot("5").Enabled = true;
        using (Rig rig = new Rig())
        {
            rig.Start(true);
            Assert.Empty(rig.Messages);
            Assert.Equal("Conneted... IP Address : 127.0.0.1", rig.Text("lblSimMode"));
            ListBox list = rig.Get<ListBox>("listBoxModules");
            // Nine entries, one per slot of the unit; the last is slot 7, its line starting with
            // the slot name and a fixed separator and carrying the identification.
            Assert.Equal(9, list.Items.Count);
            Assert.StartsWith("7 :    ", (string)list.Items[8]);
            Assert.Contains("RFP-L1LAN-000-1F00", (string)list.Items[8]);
            Assert.True(rig.Get<GroupBox>("fraMeas").Enabled);
            Assert.True(Slot("5").Enabled);

            // While connected the address box is locked; Connection() on a connected window
            // returns true, clears connectedFlag and unlocks the box again.
            Assert.False(rig.Get<TextBox>("txtIPAddress").Enabled);
            Assert.True(rig.Form.Connection());
            Assert.False(rig.Form.connectedFlag);
            Assert.True(rig.Get<TextBox>("txtIPAddress").Enabled);
        }
    }

    [Fact]
    public void StartOnAMalformedAddressLeavesTheFramesDisabled()
    {
        using (Rig rig = new Rig())
        {
            rig.Check("optTypeLan");
            rig.Set("txtIPAddress", "abc");
            rig.Click("cmdConnect");
            Assert.StartsWith("\nConnection is not established.", rig.Messages.First());
            Assert.False(rig.Get<GroupBox>("fraMeas").Enabled);
            Assert.False(rig.Get<GroupBox>("fraModuleSettings").Enabled);
        }
    }

    [Fact]
    public void StartAfterALanRunConnectsAtOnce()
    {
        using (Rig rig = new Rig())
        {
            rig.Start(true);
            rig.Configure("optACModule", "optParallel", "2,3,4");
        }
        // The second window gets no Start call, yet comes up on LAN, connected and on channel
        // 1002. The unit is not reset between the two rigs, so the group that the first rig
        // defined still exists.
        using (Rig rig = new Rig(null))
        {
            Assert.True(rig.Get<RadioButton>("optTypeLan").Checked);
            Assert.Equal("Conneted... IP Address : 127.0.0.1", rig.Text("lblSimMode"));
            Assert.Equal(9, rig.Get<ListBox>("listBoxModules").Items.Count);
            Assert.Equal("1002", rig.Text("txtModuleChan"));
            Assert.Equal("1002,2,3,4", Unit.Catalog("RAC", "Parallel"));
        }
    }

    /// <summary>
    /// Parallel or phase on 2,3,4 gives 1000 + 2 = 1002, series on 5,6 gives 2000 + 5 = 2005, and a
    /// single slot keeps its own name.
    /// </summary>
    [Theory]
    [InlineData("optACModule", "optParallel", "2,3,4", "1002")]
    [InlineData("optACModule", "optPhase", "2,3,4", "1002")]
    [InlineData("optACModule", "optSingle", "4", "4")]
    [InlineData("optDCModule", "optSeries", "5,6", "2005")]
    [InlineData("optDCModule", "optParallel", "5,6", "1005")]
    [InlineData("optLDModule", "optSingle", "7", "7")]
    public void ConfigureDefinesTheGroupAndReadsItsSetPointsBack(string module, string group, string channels, string channel)
    {
        // The first member gets 11 V, 3 A and output on before the window connects, so both the
        // read-back and the output state after configuring can be checked.
        Module first = Slot(channels.Split(',')[0]);
        first.Voltage = 11;
        first.Current = 3;
        first.Enabled = true;
        using (Rig rig = new Rig())
        {
            rig.Start(true);
            rig.Configure(module, group, channels);
            Assert.Empty(rig.Messages);
            Assert.Equal(channel, rig.Text("txtModuleChan"));
            Assert.Equal(channel, rig.Text("txtChanMeas"));
            // The defined group resolves to as many modules as were listed.
            Assert.Equal(channels.Split(',').Length, Unit.Resolve(channel).Count);
            // The load shows its current set-point in the voltage box; the other modules show it
            // in the current box.
            Assert.Equal("3", rig.Text(module == "optLDModule" ? "txtModuleVolt" : "txtModuleCurr"));
            Assert.StartsWith("Configuration Completed.  (", rig.Status);
            Assert.Contains("No error", rig.Status);
            // Configuring a group leaves the first member's output off, while configuring a single
            // slot leaves it on.
            Assert.Equal(channels.Contains(","), !first.Enabled);
        }
    }

    [Fact]
    public void ConfigureOffersToDeleteTheExistingGroup()
    {
        using (Rig rig = new Rig())
        {
            rig.Start(true);
            rig.Configure("optACModule", "optParallel", "2,3,4");
            rig.Configure("optACModule", "optParallel", "2,3,4");
            // The second identical request raises the delete prompt once, the catalog still ends
            // with the one group, and the status carries the bare message.
            Assert.Equal("This is an existing Parallel Group with the specified module channels, do you want to delete it ?", rig.Messages.Single());
            Assert.Equal("1002,2,3,4", Unit.Catalog("RAC", "Parallel"));
            Assert.Equal("Configuration Completed.  (No error)", rig.Status);

            // A load group 1007 made directly on the unit holds slot 7, so configuring 7 alone
            // prompts and deletes it. The status then shows the code-and-message form that the
            // driver's Error property returns, not the bare message from ErrorQuery.
            Unit.Define("RLD", "Parallel", 1000, "7,6");
            rig.Configure("optLDModule", "optSingle", "7");
            Assert.Equal("This is an existing Parallel Group with the specified module channels, do you want to delete it ?", rig.Messages.Last());
            Assert.Equal("", Unit.Catalog("RLD", "Parallel"));
            Assert.Equal("Configuration Completed.  (0,\"No error\")", rig.Status);
        }
    }

    [Fact]
    public void ExecuteWritesTheSetPointsToTheGroupOnly()
    {
        using (Rig rig = new Rig())
        {
            rig.Start(true);
            rig.Configure("optACModule", "optParallel", "2,3,4");
            rig.Execute("1002", "120", "5", "50");
            Assert.Equal("Ready...  (No error)", rig.Status);
            // All three members of 1002 get 120 V, 5 A and 50 Hz.
            Assert.All(Unit.Resolve("1002"), m => Assert.Equal(new[] { 120, 5, 50.0 }, new[] { m.Voltage, m.Current, m.Frequency }));

            // With a group configured, a write aimed at one of its slots is refused with a
            // message, and slot 3 keeps the 120 V from the group write.
            rig.Execute("3", "100", "5");
            Assert.Equal("\n Settings only allow for Group Channel Name ( 1xxx )!", rig.Messages.Single());
            Assert.Equal(120, Slot("3").Voltage);

            // 1009 names no slot or group: Resolve queues -114 and throws, the exception text
            // reaches a message, and the queued text reaches the status.
            rig.Execute("1009", "100", "5");
            Assert.StartsWith("Unknown channel name: 1009", rig.Messages.Last());
            Assert.Equal("Reported Error :  (Header suffix out of range)", rig.Status);
        }
    }

    [Fact]
    public void OutputOnOffSwitchesTheModuleAndTheLoadInput()
    {
        using (Rig rig = new Rig())
        {
            rig.Start(true);
            rig.Configure("optACModule", "optSingle", "4");
            rig.Check("optClose");
            Assert.True(Slot("4").Enabled);
            Assert.True(rig.Get<PictureBox>("picBoxOutput").Visible);
            rig.Check("optOpen");
            Assert.False(Slot("4").Enabled);

            rig.Configure("optLDModule", "optSingle", "7");
            rig.Check("optClose");
            Assert.True(Slot("7").Enabled);
            Assert.Empty(rig.Messages);
        }
    }

    [Fact]
    public void MeasureReadsTheUnitOnceAndInACycle()
    {
        using (Rig rig = new Rig())
        {
            rig.Start(true);
            rig.Configure("optDCModule", "optSingle", "5");
            rig.Execute("5", "48", "10");
            rig.Click("cmdMeasure");
            Assert.Equal("0", rig.Text("txtMeasVolt"));

            rig.Check("optClose");
            rig.Check("optCycleMeas");
            string during = null;
            // The delegate runs about 1.5 s later while the cycle is going: it reads the current
            // box, then presses stop. The asserts that follow expect the cycle to have stopped by
            // the time the cmdMeasure click returns.
            Rig.After(1500, delegate { during = rig.Text("txtMeasCurr"); rig.Click("cmdstopMeas"); });
            rig.Click("cmdMeasure");
            Assert.Equal("10", during);
            Assert.Equal("48", rig.Text("txtMeasVolt"));
            Assert.Equal("Ready...", rig.Status);
            Assert.Empty(rig.Messages);
        }
    }

    [Fact]
    public void RefreshSettingsReadsTheUnitBack()
    {
        using (Rig rig = new Rig())
        {
            rig.Start(true);
            rig.Configure("optACModule", "optSingle", "4");
            // These values are changed on the unit without going through the window, so only a
            // read-back can show 77 V, 400 Hz and output on.
            Slot("4").Voltage = 77;
            Slot("4").Frequency = 400;
            Slot("4").Enabled = true;
            rig.Click("cmdRefreshSettings");
            Assert.Equal("77", rig.Text("txtModuleVolt"));
            Assert.Equal("400", rig.Text("txtModuleFreq"));
            Assert.True(rig.Get<RadioButton>("optClose").Checked);
            Assert.Equal("Ready...  (No error)", rig.Status);

            rig.Configure("optLDModule", "optSingle", "7");
            // For the load, the current set-point again shows in the voltage box.
            Slot("7").Current = 6;
            rig.Click("cmdRefreshSettings");
            Assert.Equal("6", rig.Text("txtModuleVolt"));
        }
    }

    [Fact]
    public void ResetChannelResetsTheModuleAndReadsItBack()
    {
        using (Rig rig = new Rig())
        {
            rig.Start(true);
            rig.Configure("optACModule", "optSingle", "4");
            rig.Execute("4", "120", "5", "50");
            rig.Check("optClose");
            rig.Click("cmdResetChannels");
            Assert.Equal("0", rig.Text("txtModuleVolt"));
            Assert.Equal("60", rig.Text("txtModuleFreq"));
            Assert.True(rig.Get<RadioButton>("optOpen").Checked);
            Assert.Equal(0, Slot("4").Voltage);
            Assert.False(Slot("4").Enabled);
            Assert.Empty(rig.Messages);

            rig.Configure("optLDModule", "optSingle", "7");
            // For the load, the first value, entered as voltage, lands in the module's current,
            // and the reset clears it to 0.
            rig.Execute("7", "5", "0");
            Assert.Equal(5, Slot("7").Current);
            rig.Click("cmdResetChannels");
            Assert.Equal("0", rig.Text("txtModuleVolt"));
        }
    }

    [Fact]
    public void ResetAllResetsTheRackAndDeletesItsGroups()
    {
        using (Rig rig = new Rig())
        {
            rig.Start(true);
            rig.Configure("optACModule", "optParallel", "2,3,4");
            rig.Execute("1002", "120", "5");
            // Reset all deletes the group as well as resetting every module.
            rig.Click("cmdReset");
            Assert.Equal("", Unit.Catalog("RAC", "Parallel"));
            Assert.Equal(0, Slot("2").Voltage);
            Assert.Equal("0", rig.Text("txtModuleVolt"));
            Assert.Equal("Ready...  (No error)", rig.Status);
            Assert.Empty(rig.Messages);
        }
    }

    [Fact]
    public void AcMeasurementWindowReadsTheMainWindowsChannelFromTheUnit()
    {
        using (Rig rig = new Rig())
        {
            rig.Start(true);
            rig.Configure("optACModule", "optSingle", "2");
            rig.Execute("2", "230", "4", "50");
            rig.Check("optClose");
            rig.Menu("AC Module(s)");
            // The menu opens a measurement window on the main window's channel, slot 2.
            frmMeas meas = Application.OpenForms.OfType<frmMeas>().Single();
            ((RadioButton)meas.Controls.Find("optMeasOnce", true)[0]).Checked = true;
            ((Button)meas.Controls.Find("cmdExeMeas", true)[0]).PerformClick();
            Assert.Equal("230", meas.Controls.Find("txtVoltMeas", true)[0].Text);
            Assert.Equal("920", meas.Controls.Find("txtRealPwrMeas", true)[0].Text);
            Assert.Equal("1", meas.Controls.Find("txtPfactorMeas", true)[0].Text);

            ((RadioButton)meas.Controls.Find("optMeasCycle", true)[0]).Checked = true;
            string during = null;
            Rig.After(1500, delegate
            {
                during = meas.Controls.Find("txtCurrMeas", true)[0].Text;
                ((Button)meas.Controls.Find("cmdStopMeas", true)[0]).PerformClick();
            });
            ((Button)meas.Controls.Find("cmdExeMeas", true)[0]).PerformClick();
            Assert.Equal("4", during);
            ((Button)meas.Controls.Find("cmdClose", true)[0]).PerformClick();
            Assert.Equal("1", globalVarClass.busType);
            Assert.Empty(rig.Messages);
        }
        using (Rig rig = new Rig())
        {
            // This window failed to connect to "abc", so the measurement window's own Initialize
            // fails on the resource string built from that address. The error names the handler,
            // and Close stays usable.
            rig.Check("optTypeLan");
            rig.Set("txtIPAddress", "abc");
            rig.Click("cmdConnect");
            rig.Menu("AC Module(s)");
            frmMeas meas = Application.OpenForms.OfType<frmMeas>().Single();
            ((Button)meas.Controls.Find("cmdExeMeas", true)[0]).PerformClick();
            Assert.Equal("No instrument answers at TCPIP0::abc::2340::SOCKET\nIn Function: cmdExeMeas_Click", rig.Messages.Last());
            Assert.True(meas.Controls.Find("cmdClose", true)[0].Enabled);
        }
    }
}
