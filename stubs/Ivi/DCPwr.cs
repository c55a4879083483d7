// Stands in for the IVI Foundation's shared component Ivi.DCPwr (the IviDCPwr class interfaces), which no
// registry here serves: only the members that the BP914X driver and its output channels implement.
using System.Collections.Generic;
using Ivi.Driver;

namespace Ivi.DCPwr
{
    /// <summary>
    /// The IviDCPwr class interface of a DC power supply driver.
    /// </summary>
    public interface IIviDCPwr : IIviDriver
    {
        IIviDCPwrOutputCollection Outputs { get; }
        IIviDCPwrTrigger Trigger { get; }
    }

    /// <summary>
    /// The power supply's trigger system.
    /// </summary>
    public interface IIviDCPwrTrigger
    {
        void Abort();
        void Initiate();
        void SendSoftwareTrigger();
    }

    /// <summary>
    /// The power supply's outputs, by name.
    /// </summary>
    public interface IIviDCPwrOutputCollection : IEnumerable<IIviDCPwrOutput>
    {
        int Count { get; }
        IIviDCPwrOutput this[string name] { get; }
    }

    /// <summary>
    /// One output of the power supply.
    /// </summary>
    public interface IIviDCPwrOutput
    {
        string Name { get; }
        bool Enabled { get; set; }
        double VoltageLevel { get; set; }
        double CurrentLimit { get; set; }
    }
}
