// Stands in for the IVI Foundation's shared component Ivi.Driver (IVI.NET), which no registry here serves:
// only the members that the BP914X driver, the Nimbus replacement and the output channels call.
using System;

[assembly: CLSCompliant(true)]
namespace Ivi.Driver
{
    /// <summary>
    /// The root interface of an IVI.NET driver.
    /// </summary>
    public interface IIviDriver : IDisposable
    {
        IIviDriverOperation DriverOperation { get; }
        IIviDriverIdentity Identity { get; }
        IIviDriverUtility Utility { get; }
        void Close();
    }

    /// <summary>
    /// Identifies a software component: its description, revision and vendor.
    /// </summary>
    public interface IIviComponentIdentity
    {
        string Description { get; }
        string Revision { get; }
        string Vendor { get; }
    }

    /// <summary>
    /// Identifies the driver and the instrument it talks to.
    /// </summary>
    public interface IIviDriverIdentity : IIviComponentIdentity
    {
        string InstrumentManufacturer { get; }
        string InstrumentModel { get; }
        string InstrumentFirmwareRevision { get; }
        string Identifier { get; }
        int SpecificationMajorVersion { get; }
        int SpecificationMinorVersion { get; }
        string[] GetSupportedInstrumentModels();
        string[] GetGroupCapabilities();
    }

    /// <summary>
    /// The driver's operating options and events.
    /// </summary>
    public interface IIviDriverOperation
    {
        /// <summary>
        /// The warning, coercion and interchange event arguments carry no data in this stub;
        /// IVI.NET's carry the warning or coercion text.
        /// </summary>
        event EventHandler<WarningEventArgs> Warning;
        event EventHandler<CoercionEventArgs> Coercion;
        event EventHandler<InterchangeCheckWarningEventArgs> InterchangeCheckWarning;
        string LogicalName { get; }
        string IOResourceDescriptor { get; }
        bool Cache { get; set; }
        bool QueryInstrumentStatus { get; set; }
        bool RangeCheck { get; set; }
        bool Simulate { get; set; }
        string DriverSetup { get; }
        void ResetInterchangeCheck();
        void InvalidateAllAttributes();
    }

    /// <summary>
    /// The driver's utility operations.
    /// </summary>
    public interface IIviDriverUtility
    {
        ErrorQueryResult ErrorQuery();
        SelfTestResult SelfTest();
        void Disable();
        void ResetWithDefaults();
        void Reset();
        IIviDriverLock Lock();
        IIviDriverLock Lock(PrecisionTimeSpan maxTime);
    }

    /// <summary>
    /// Holds the driver's lock until it is disposed.
    /// </summary>
    public interface IIviDriverLock : IDisposable
    {
    }

    /// <summary>
    /// An instrument error: its code and message.
    /// </summary>
    public readonly record struct ErrorQueryResult(int Code, string Message);

    /// <summary>
    /// The result of a self test: its code and message.
    /// </summary>
    public readonly record struct SelfTestResult(int Code, string Message);

    /// <summary>
    /// A span of time in milliseconds.
    /// </summary>
    public readonly struct PrecisionTimeSpan
    {
        /// <summary>
        /// This stub builds a span only from milliseconds; IVI.NET's PrecisionTimeSpan also builds
        /// from other units.
        /// </summary>
        private PrecisionTimeSpan(double milliseconds)
        {
            TotalMilliseconds = milliseconds;
        }

        public double TotalMilliseconds { get; }

        public static PrecisionTimeSpan FromMilliseconds(double milliseconds) => new PrecisionTimeSpan(milliseconds);
    }

    /// <summary>
    /// How a session locks the instrument.
    /// </summary>
    public enum LockType
    {
        /// <summary>
        /// None is the only lock type in this stub; IVI.NET's enum has more.
        /// </summary>
        None
    }

    /// <summary>
    /// A driver-specific warning.
    /// </summary>
    public class WarningEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A value that the driver coerced.
    /// </summary>
    public class CoercionEventArgs : EventArgs
    {
    }

    /// <summary>
    /// An interchangeability warning.
    /// </summary>
    public class InterchangeCheckWarningEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The instrument is not one that the driver supports.
    /// </summary>
    public class IdQueryFailedException : Exception
    {
        public IdQueryFailedException(string message) : base(message) { }
    }

    /// <summary>
    /// The driver, or the instrument model, does not support the operation.
    /// </summary>
    public class OperationNotSupportedException : Exception
    {
        public OperationNotSupportedException(string message) : base(message) { }
    }

    /// <summary>
    /// The instrument answered something the driver cannot read.
    /// </summary>
    public class UnexpectedResponseException : Exception
    {
        public UnexpectedResponseException(string message) : base(message) { }
    }

    /// <summary>
    /// The instrument reported an error after an operation.
    /// </summary>
    public class InstrumentStatusException : Exception
    {
        public InstrumentStatusException(int code, string message)
            : base(string.Format("The instrument reported error {0}: {1}", code, message))
        {
            Code = code;
        }

        public int Code { get; }
    }
}
