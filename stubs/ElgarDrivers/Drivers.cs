// Stand-in, not the vendor's code: the driver types that the program names, over the simulated unit
// of Unit.cs, with only the members that the program calls.
using Elgar.StandIn;

namespace Ivi.Driver.Interop
{
    public interface IIviDriver
    {
        void Initialize(string ResourceName, bool IdQuery, bool Reset, string OptionString);
        void Close();
    }
}

namespace Elgar.ElgarRAC.Interop
{
    public interface IElgarRAC : Ivi.Driver.Interop.IIviDriver
    {
        Driver OutputPhases { get; }
        Driver System { get; }
        Driver Utility { get; }
        Driver EIB { get; }
    }

    public interface IElgarRACOutputPhase
    {
        Channel Output { get; }
        Channel Source { get; }
        Channel System { get; }
        Channel Measure { get; }
    }

    public class ElgarRACClass : Driver, IElgarRAC
    {
        public ElgarRACClass() : base("RAC") { }
        public Driver OutputPhases { get { return Session; } }
    }
}

namespace Elgar.ElgarRDC.Interop
{
    public interface IElgarRDC : Ivi.Driver.Interop.IIviDriver
    {
        Driver Channels { get; }
        Driver System { get; }
    }

    public interface IElgarRDCChannel
    {
        Channel Output { get; }
        Channel Source { get; }
        Channel System { get; }
        Channel Measure { get; }
    }

    public class ElgarRDCClass : Driver, IElgarRDC
    {
        public ElgarRDCClass() : base("RDC") { }
        public Driver Channels { get { return Session; } }
    }
}

namespace Elgar.ElgarRLD.Interop
{
    public interface IElgarRLD : Ivi.Driver.Interop.IIviDriver
    {
        Driver Channels { get; }
        Driver System { get; }
    }

    public interface IElgarRLDChannel
    {
        Channel Input { get; }
        Channel Source { get; }
        Channel System { get; }
        Channel Measure { get; }
    }

    public class ElgarRLDClass : Driver, IElgarRLD
    {
        public ElgarRLDClass() : base("RLD") { }
        public Driver Channels { get { return Session; } }
    }
}
