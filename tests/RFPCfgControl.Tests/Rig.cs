using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RFPCfgControl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the main window on the given stored settings (section RFPSettings1) and answers every
/// message box with Yes (or its only button), keeping the box texts in Messages.
/// </summary>
public sealed class Rig : IDisposable
{
    public readonly frmRFPCfg Form;
    public readonly List<string> Messages = new List<string>();
    readonly Timer boxes = new Timer { Interval = 100 };

    public Rig(params string[] settings)
    {
        if (settings != null)
        {
            RegistryCall.DeleteSetting("RFPSettings1");
            for (int i = 0; i < settings.Length; i += 2)
            {
                RegistryCall.SaveSetting("RFPSettings1", settings[i], settings[i + 1]);
            }
        }
        boxes.Tick += delegate
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                Button[] buttons = box.Controls.OfType<Button>().ToArray();
                (buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "Yes") ?? buttons[0]).PerformClick();
            }
        };
        boxes.Start();
        Form = new frmRFPCfg();
        Form.Show();
        Application.DoEvents();
    }

    public T Get<T>(string name) where T : Control
    {
        return (T)Form.Controls.Find(name, true)[0];
    }

    public string Text(string name) { return Get<Control>(name).Text; }
    public void Set(string name, string text) { Get<Control>(name).Text = text; }
    public void Check(string name) { Get<RadioButton>(name).Checked = true; }
    public void Click(string name) { Get<Button>(name).PerformClick(); }
    public string Status { get { return Get<StatusBar>("statusBarEvent").Panels[0].Text; } }

    public void Menu(string text)
    {
        Form.Menu.MenuItems.Cast<MenuItem>().SelectMany(m => m.MenuItems.Cast<MenuItem>()).First(m => m.Text == text).PerformClick();
    }

    /// <summary>Starts in Simulation, or in LAN on the stand-in unit at 127.0.0.1.</summary>
    public void Start(bool lan = false)
    {
        Check(lan ? "optTypeLan" : "optTypeSim");
        if (lan)
        {
            Set("txtIPAddress", "127.0.0.1");
        }
        Click("cmdConnect");
    }

    /// <summary>Chooses module and group type, types the channels and clicks Configure.</summary>
    public void Configure(string module, string group, string channels)
    {
        Check(module);
        Check(group);
        Set("txtChannels", channels);
        Click("cmdConfigure");
    }

    /// <summary>Types the set-points for the channel and clicks Execute.</summary>
    public void Execute(string channel, string volt, string curr, string freq = "60", string phase = "0")
    {
        Set("txtModuleChan", channel);
        Set("txtModuleVolt", volt);
        Set("txtModuleCurr", curr);
        Set("txtModuleFreq", freq);
        Set("txtModulePhase", phase);
        Click("cmdModuleExe");
    }

    /// <summary>Runs action after the given time, on this thread's message loop, once.</summary>
    public static void After(int ms, Action action)
    {
        Timer timer = new Timer { Interval = ms };
        timer.Tick += delegate { timer.Stop(); timer.Dispose(); action(); };
        timer.Start();
    }

    public void Dispose()
    {
        foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
        {
            other.Close();
        }
        Form.Dispose();
        boxes.Dispose();
    }
}
