// Stands in for the MindWorks Nimbus driver runtime's default implementations: the IVI inherent capabilities
// (identity, operation, utility) that a generated driver hands on to.
using System;
using System.Linq;
using System.Reflection;
using Ivi.Driver;

namespace MindWorks.Nimbus
{
    /// <summary>
    /// The runtime's default implementations that a driver hands on to.
    /// </summary>
    internal sealed class DefaultImplementation
    {
        internal DefaultImplementation(Driver driver)
        {
            Inherent = new InherentCapabilities(driver);
        }

        internal InherentCapabilities Inherent { get; }
    }

    /// <summary>
    /// The IVI inherent capabilities: the driver's identity, operation and utility.
    /// </summary>
    internal sealed class InherentCapabilities
    {
        private readonly Driver _driver;

        internal InherentCapabilities(Driver driver)
        {
            _driver = driver;
        }

        private InitOptions Options => _driver.Session.InitOptions;

        private Assembly DriverAssembly => _driver.GetType().Assembly;

        internal IIviDriverOperation DriverOperation => (IIviDriverOperation)_driver;

        internal IIviDriverIdentity Identity => (IIviDriverIdentity)_driver;

        internal IIviDriverUtility Utility => (IIviDriverUtility)_driver;

        internal string InstrumentManufacturer => _driver.Session.InstrumentManufacturer;

        internal string InstrumentModel => _driver.Session.InstrumentModel;

        internal string InstrumentFirmwareRevision => _driver.Session.InstrumentFirmwareRevision;

        internal string Identifier => _driver.GetType().Name;

        internal string Description => DriverAssembly.GetCustomAttribute<AssemblyDescriptionAttribute>().Description;

        internal string Revision => DriverAssembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

        internal string Vendor => DriverAssembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company;

        // The IviDCPwr specification that the driver implements.
        internal int SpecificationMajorVersion => 3;

        internal int SpecificationMinorVersion => 0;

        // There is no IVI configuration store here, so no logical name.
        internal string LogicalName => string.Empty;

        internal string IOResourceDescriptor => _driver.Session.ResourceName;

        internal string DriverSetup => Options.DriverSetup;

        internal bool Cache
        {
            get => Options.CacheEnabled;
            set => Options.CacheEnabled = value;
        }

        internal bool QueryInstrumentStatus
        {
            get => Options.QueryInstrumentStatusEnabled;
            set => Options.QueryInstrumentStatusEnabled = value;
        }

        internal bool RangeCheck
        {
            get => Options.RangeCheckEnabled;
            set => Options.RangeCheckEnabled = value;
        }

        internal bool Simulate
        {
            get => Options.SimulationEnabled;
            set
            {
                if (!value && _driver.IO == null)
                    throw new InvalidOperationException("Simulation cannot be turned off: no instrument session is open.");
                Options.SimulationEnabled = value;
            }
        }

        // The driver's data, in its assembly's metadata (the driver's build file).
        internal string[] GetSupportedInstrumentModels() => Metadata("SupportedInstrumentModels");

        internal string[] GetGroupCapabilities() => Metadata("GroupCapabilities");

        internal void InvalidateAllAttributes() => _driver.ClearCache();

        // The driver does no interchangeability checking, so there is nothing to reset.
        internal void ResetInterchangeCheck()
        {
        }

        internal void Reset()
        {
            if (!Options.SimulationEnabled)
                _driver.IO.FormattedIO.PrintfAndFlush("*RST\n");
            _driver.ClearCache();
        }

        internal void ResetWithDefaults() => Reset();

        internal ErrorQueryResult ErrorQuery() => Options.SimulationEnabled ? new ErrorQueryResult(0, "No error") : _driver.QueryError();

        /// <summary>
        /// Disable closes the driver in this stub; IVI defines Disable as putting the instrument in
        /// a quiescent state.
        /// </summary>
        internal void Disable() => _driver.Dispose();

        internal IIviDriverLock Lock() => (IIviDriverLock)_driver.AcquireLock();

        internal IIviDriverLock Lock(PrecisionTimeSpan maxTime) => _driver.AcquireLock((int)maxTime.TotalMilliseconds);

        internal void Close() => _driver.Dispose();

        private string[] Metadata(string key)
        {
            return DriverAssembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == key).Value.Split(',');
        }
    }
}
