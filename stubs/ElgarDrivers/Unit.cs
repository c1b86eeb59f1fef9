// Stand-in, not the vendor's code: the RFP unit that the IVI drivers talk to, simulated in memory.
// One unit per process, shared by every driver object; its modules are those of modules.txt in the
// program's folder (first line the slot list, then one identification line per slot).
// The objects that the program reaches through a driver (System, Group, Utility, EIB, Configure) are
// the driver itself, and those it reaches through a channel (Output, Input, Source, System, Measure)
// are the channel itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;

namespace Elgar.StandIn
{
    /// <summary>One module of the unit and its settings.</summary>
    public class Module
    {
        public string Identification;
        public double Voltage, Current, Frequency, Phase;
        public bool Enabled;

        /// <summary>Puts the module back to its power-on values.</summary>
        public void Reset()
        {
            Voltage = 0;
            Current = 0;
            Frequency = 60;
            Phase = 0;
            Enabled = false;
        }
    }

    /// <summary>A parallel, phase or series group, defined through one driver type.</summary>
    class Group
    {
        public string Owner, Kind, Name;
        public string[] Members;
    }

    /// <summary>The simulated unit: its modules, groups, error queue and event register.</summary>
    public static class Unit
    {
        public static readonly string Slots;
        public static byte EventRegister;
        static readonly Dictionary<string, Module> modules = new Dictionary<string, Module>();
        static readonly List<Group> groups = new List<Group>();
        static readonly Queue<KeyValuePair<int, string>> errors = new Queue<KeyValuePair<int, string>>();

        static Unit()
        {
            string[] lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "modules.txt"));
            Slots = lines[0].Trim();
            string[] names = Slots.Split(',');
            for (int i = 0; i < names.Length; i++)
            {
                Module module = new Module { Identification = lines[i + 1].Trim() };
                module.Reset();
                modules[names[i]] = module;
            }
        }

        public static void QueueError(int code, string message)
        {
            errors.Enqueue(new KeyValuePair<int, string>(code, message));
        }

        /// <summary>Takes the oldest error; an empty queue gives 0, "No error".</summary>
        public static KeyValuePair<int, string> NextError()
        {
            return errors.Count > 0 ? errors.Dequeue() : new KeyValuePair<int, string>(0, "No error");
        }

        /// <summary>The modules of a slot or of a group; an unknown name throws and queues an error.</summary>
        public static List<Module> Resolve(string name)
        {
            if (name != null && modules.ContainsKey(name))
            {
                return new List<Module> { modules[name] };
            }
            Group group = groups.FirstOrDefault(g => g.Name == name);
            if (group == null)
            {
                QueueError(-114, "Header suffix out of range");
                throw new ArgumentException("Unknown channel name: " + name);
            }
            return group.Members.Select(m => modules[m]).ToList();
        }

        /// <summary>"name,members" of each group of this kind and driver type, joined by ';'.</summary>
        public static string Catalog(string owner, string kind)
        {
            return string.Join(";", groups.Where(g => g.Owner == owner && g.Kind == kind)
                .Select(g => g.Name + "," + string.Join(",", g.Members)));
        }

        /// <summary>Makes the group named offset + first member; an unknown or grouped member queues an error.</summary>
        public static void Define(string owner, string kind, int offset, string list)
        {
            string[] members = list.Split(',').Select(m => m.Trim()).ToArray();
            if (members.Any(m => !modules.ContainsKey(m) || groups.Any(g => g.Members.Contains(m))))
            {
                QueueError(-221, "Settings conflict");
                return;
            }
            groups.Add(new Group { Owner = owner, Kind = kind, Name = Convert.ToString(offset + Convert.ToInt32(members[0])), Members = members });
        }

        public static void Delete(string owner, string kind, int name)
        {
            if (groups.RemoveAll(g => g.Owner == owner && g.Kind == kind && g.Name == Convert.ToString(name)) == 0)
            {
                QueueError(-221, "Settings conflict");
            }
        }

        /// <summary>Every module back to its power-on values, and every group deleted.</summary>
        public static void ResetAll()
        {
            foreach (Module module in modules.Values)
            {
                module.Reset();
            }
            groups.Clear();
        }
    }

    /// <summary>What the three drivers share: the session and the unit-wide System, Group, Utility and EIB calls.</summary>
    public class Driver : Ivi.Driver.Interop.IIviDriver
    {
        readonly string owner;
        bool open;

        protected Driver(string owner)
        {
            this.owner = owner;
        }

        /// <summary>Opens a session on TCPIP0::address::2340::SOCKET; the unit answers at a loopback address only.</summary>
        public void Initialize(string ResourceName, bool IdQuery, bool Reset, string OptionString)
        {
            string[] parts = (ResourceName ?? "").Split(new[] { "::" }, StringSplitOptions.None);
            IPAddress address;
            if (parts.Length != 4 || parts[0] != "TCPIP0" || parts[2] != "2340" || parts[3] != "SOCKET"
                || !IPAddress.TryParse(parts[1], out address) || !IPAddress.IsLoopback(address))
            {
                throw new COMException("No instrument answers at " + ResourceName);
            }
            open = true;
        }

        public void Close()
        {
            open = false;
        }

        protected Driver Session
        {
            get
            {
                if (!open)
                {
                    throw new InvalidOperationException("The driver session is not initialized.");
                }
                return this;
            }
        }

        public Channel this[string name]
        {
            get { return new Channel(Unit.Resolve(name)); }
        }

        public Driver System { get { return Session; } }
        public Driver Utility { get { return Session; } }
        public Driver EIB { get { return Session; } }
        public Driver Group { get { return this; } }
        public Driver Configure { get { return this; } }

        public string ConfigureLAddress { get { return Unit.Slots; } }

        /// <summary>The unit's event register, cleared when read.</summary>
        public byte StandardEventRegister
        {
            get
            {
                byte value = Unit.EventRegister;
                Unit.EventRegister = 0;
                return value;
            }
        }

        public string Error
        {
            get
            {
                KeyValuePair<int, string> error = Unit.NextError();
                return error.Key + ",\"" + error.Value + "\"";
            }
        }

        public void ErrorQuery(ref int ErrorCode, ref string ErrorMessage)
        {
            KeyValuePair<int, string> error = Unit.NextError();
            ErrorCode = error.Key;
            ErrorMessage = error.Value;
        }

        public void ResetAll() { Unit.ResetAll(); }

        public string CatalogParallel { get { return Unit.Catalog(owner, "Parallel"); } }
        public string CatalogPhase { get { return Unit.Catalog(owner, "Phase"); } }
        public string CatalogSeries { get { return Unit.Catalog(owner, "Series"); } }
        public void DefineParallel(string Channels) { Unit.Define(owner, "Parallel", 1000, Channels); }
        public void DefinePhase(string Channels) { Unit.Define(owner, "Phase", 1000, Channels); }
        public void DefineSeries(string Channels) { Unit.Define(owner, "Series", 2000, Channels); }
        public void DeleteParallel(int Name) { Unit.Delete(owner, "Parallel", Name); }
        public void DeletePhase(int Name) { Unit.Delete(owner, "Phase", Name); }
        public void DeleteSeries(int Name) { Unit.Delete(owner, "Series", Name); }
    }

    /// <summary>A slot or a group: a group reads as its first member, and a write reaches every member.</summary>
    public class Channel : Elgar.ElgarRAC.Interop.IElgarRACOutputPhase, Elgar.ElgarRDC.Interop.IElgarRDCChannel, Elgar.ElgarRLD.Interop.IElgarRLDChannel
    {
        readonly List<Module> modules;

        public Channel(List<Module> modules)
        {
            this.modules = modules;
        }

        public Channel Output { get { return this; } }
        public Channel Input { get { return this; } }
        public Channel Source { get { return this; } }
        public Channel System { get { return this; } }
        public Channel Measure { get { return this; } }

        public bool OutputEnabled
        {
            get { return modules[0].Enabled; }
            set { modules.ForEach(m => m.Enabled = value); }
        }

        public bool InputEnabled
        {
            get { return OutputEnabled; }
            set { OutputEnabled = value; }
        }

        public Level Voltage { get { return new Level(modules, true); } }
        public Level Current { get { return new Level(modules, false); } }

        public double Frequency
        {
            get { return modules[0].Frequency; }
            set { modules.ForEach(m => m.Frequency = value); }
        }

        public double Phase
        {
            get { return modules[0].Phase; }
            set { modules.ForEach(m => m.Phase = value); }
        }

        public string DeviceIdentification { get { return modules[0].Identification; } }

        public bool OperationCompleteCommand { get { return true; } }

        public void Reset() { modules.ForEach(m => m.Reset()); }

        // Readings for a resistive load: voltage and current only while the output (input) is on.
        public double MeasureVoltage() { return OutputEnabled ? modules[0].Voltage : 0; }
        public double MeasureCurrent() { return OutputEnabled ? modules[0].Current : 0; }
        public double MeasureFrequency() { return Frequency; }
        public double MeasurePhase() { return Phase; }
        public double MeasurePowerApparent() { return MeasureVoltage() * MeasureCurrent(); }
        public double MeasurePowerPFactor() { return 1; }
        public double MeasurePower() { return MeasurePowerApparent() * MeasurePowerPFactor(); }
        public double MeasurePowerCFactor() { return Math.Sqrt(2); }
    }

    /// <summary>A voltage or current set-point of a channel.</summary>
    public class Level
    {
        readonly List<Module> modules;
        readonly bool voltage;

        public Level(List<Module> modules, bool voltage)
        {
            this.modules = modules;
            this.voltage = voltage;
        }

        public double Amplitude
        {
            get { return voltage ? modules[0].Voltage : modules[0].Current; }
            set { modules.ForEach(m => { if (voltage) m.Voltage = value; else m.Current = value; }); }
        }
    }
}
