// Stands in for the MindWorks Nimbus driver runtime's Driver class, the base of a generated driver: its session,
// I/O, lock, simulation cache and options. Compiled into the driver, which overrides its internal members.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Ivi.Driver;
using Ivi.Visa;

namespace MindWorks.Nimbus
{
    /// <summary>
    /// The base class of a driver: its session, I/O, lock, simulation cache and inherent IVI capabilities.
    /// </summary>
    public abstract class Driver : IDisposable
    {
        private readonly object _syncRoot = new object();
        private readonly Dictionary<string, object> _cache = new Dictionary<string, object>();
        private int _ioTimeout;
        private bool _disposed;

        internal Driver()
        {
            DefaultImplementation = new DefaultImplementation(this);
        }

#pragma warning disable CS0067 // the driver adds to and removes from them; nothing in this replacement raises them
        internal event EventHandler<WarningEventArgs> Warning;

        internal event EventHandler<CoercionEventArgs> Coercion;

        internal event EventHandler<InterchangeCheckWarningEventArgs> InterchangeCheckWarning;
#pragma warning restore CS0067

        internal DriverSession Session { get; } = new DriverSession();

        internal IMessageBasedSession IO { get; private set; }

        internal DefaultImplementation DefaultImplementation { get; }

        internal Dictionary<Type, object> CollectionStyleRepCaps { get; } = new Dictionary<Type, object>();

        /// <summary>
        /// Opens the driver: reads the options, and, unless simulating, opens the I/O session, identifies the
        /// instrument, checks it with the ID query and resets it. The lock type, access key and the last two
        /// timeouts are not used by this replacement.
        /// </summary>
        protected void Initialize(string resourceName, bool idQuery, bool reset, string options, LockType lockType, string accessKey, int ioTimeout, int lockTimeout, int resetTimeout)
        {
            Session.ResourceName = resourceName;
            Session.InitOptions.Parse(options);
            if (Session.InitOptions.SimulationEnabled)
            {
                Match model = Regex.Match(Session.InitOptions.DriverSetup, @"Model\s*=\s*([^,;\s]+)", RegexOptions.IgnoreCase);
                Session.InstrumentModel = model.Success ? model.Groups[1].Value : DefaultImplementation.Inherent.GetSupportedInstrumentModels()[0];
                return;
            }

            _ioTimeout = ioTimeout;
            InitializeIO();
            try
            {
                IO.FormattedIO.PrintfAndFlush("*IDN?\n");
                string identity;
                IO.FormattedIO.Scanf("%[^\n]%*t", out identity);
                string[] fields = identity.Split(',');
                if (fields.Length < 4)
                    throw ErrorService.UnexpectedResponse(string.Format("*IDN? returned an unexpected result: {0}", identity));
                Session.InstrumentManufacturer = fields[0].Trim();
                Session.InstrumentModel = fields[1].Trim();
                Session.InstrumentFirmwareRevision = fields[3].Trim();
                if (idQuery)
                    CheckInstrumentSupported();
                if (reset)
                    DefaultImplementation.Inherent.Reset();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Opens the VISA session for the resource name, with the I/O timeout.
        /// </summary>
        protected virtual void InitializeIO()
        {
            IO = (IMessageBasedSession)GlobalResourceManager.Open(Session.ResourceName);
            IO.TimeoutMilliseconds = _ioTimeout;
        }

        internal abstract void CheckInstrumentSupported();

        protected abstract bool InstrumentInFamily(string family);

        protected abstract void CleanupUnmanagedResources();

        internal object AcquireLock()
        {
            return AcquireLock(Timeout.Infinite);
        }

        internal IIviDriverLock AcquireLock(int timeoutMilliseconds)
        {
            return new DriverLock(_syncRoot, timeoutMilliseconds);
        }

        internal void CheckDisposed()
        {
            if (_disposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        internal void PollInstrumentErrors()
        {
            if (!Session.InitOptions.QueryInstrumentStatusEnabled || Session.InitOptions.SimulationEnabled)
                return;
            ErrorQueryResult error = QueryError();
            if (error.Code != 0)
                throw new InstrumentStatusException(error.Code, error.Message);
        }

        internal ErrorQueryResult QueryError()
        {
            IO.FormattedIO.PrintfAndFlush("SYST:ERR?\n");
            int code;
            string message;
            IO.FormattedIO.Scanf("%d,%[^\n]%*t", out code, out message);
            return new ErrorQueryResult(code, message.Trim().Trim('"'));
        }

        // The simulated value of the calling property, keyed by its accessor's name less get_ or set_: an explicit
        // implementation names its interface too ("FenveRex.BP914X.IBP914XOutputVoltage.get_Level"). The driver
        // assembly is built without JIT optimisation, so that no accessor is inlined and lost from the stack.
        internal bool GetCacheValue(out object value)
        {
            return _cache.TryGetValue(CallerKey(), out value);
        }

        internal void UpdateCacheValue(object value)
        {
            _cache[CallerKey()] = value;
        }

        internal void ClearCache()
        {
            _cache.Clear();
        }

        internal T ConvertStringToEnum<T>(string value) where T : struct, Enum
        {
            string name = Enum.GetNames(typeof(T)).FirstOrDefault(n => n.Equals(value.Trim(), StringComparison.OrdinalIgnoreCase));
            if (name == null)
                throw ErrorService.UnexpectedResponse(string.Format("'{0}' is not a {1}.", value, typeof(T).Name));
            return (T)Enum.Parse(typeof(T), name);
        }

        public void Dispose()
        {
            using (AcquireLock() as IDisposable)
            {
                if (_disposed)
                    return;
                _disposed = true;
                IO?.Dispose();
                IO = null;
                CleanupUnmanagedResources();
            }
        }

        private static string CallerKey()
        {
            string accessor = new StackFrame(2).GetMethod().Name;
            return accessor.Remove(accessor.LastIndexOf('.') + 1, 4);
        }
    }

    /// <summary>
    /// Holds a driver's lock, re-entrantly, from its creation until it is disposed.
    /// </summary>
    internal sealed class DriverLock : IIviDriverLock
    {
        private object _syncRoot;

        internal DriverLock(object syncRoot, int timeoutMilliseconds)
        {
            if (!Monitor.TryEnter(syncRoot, timeoutMilliseconds))
                throw new TimeoutException(string.Format("The driver's lock was not acquired within {0} ms.", timeoutMilliseconds));
            _syncRoot = syncRoot;
        }

        public void Dispose()
        {
            if (_syncRoot != null)
                Monitor.Exit(_syncRoot);
            _syncRoot = null;
        }
    }

    /// <summary>
    /// The options and instrument identity of one driver session.
    /// </summary>
    internal sealed class DriverSession
    {
        internal InitOptions InitOptions { get; } = new InitOptions();

        internal string ResourceName { get; set; }

        internal string InstrumentManufacturer { get; set; } = string.Empty;

        internal string InstrumentModel { get; set; }

        internal string InstrumentFirmwareRevision { get; set; } = string.Empty;
    }

    /// <summary>
    /// The IVI options that a driver session was opened with.
    /// </summary>
    internal sealed class InitOptions
    {
        internal bool SimulationEnabled { get; set; }

        internal bool CacheEnabled { get; set; } = true;

        internal bool QueryInstrumentStatusEnabled { get; set; }

        internal bool RangeCheckEnabled { get; set; } = true;

        internal string DriverSetup { get; set; } = string.Empty;

        // "Simulate=true, QueryInstrStatus=1, DriverSetup=Model=9242": names in any case, values true/false or 1/0;
        // DriverSetup takes the rest of the string.
        internal void Parse(string options)
        {
            options = options ?? string.Empty;
            Match setup = Regex.Match(options, @"DriverSetup\s*=(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (setup.Success)
            {
                DriverSetup = setup.Groups[1].Value.Trim();
                options = options.Substring(0, setup.Index);
            }

            foreach (string option in options.Split(',').Where(o => o.Trim().Length > 0))
            {
                Match pair = Regex.Match(option, @"^\s*(\w+)\s*=\s*(true|false|1|0)\s*$", RegexOptions.IgnoreCase);
                if (!pair.Success)
                    throw new ArgumentException(string.Format("'{0}' is not an option of the form Name=true or Name=false.", option.Trim()), "options");
                bool value = pair.Groups[2].Value == "1" || pair.Groups[2].Value.Equals("true", StringComparison.OrdinalIgnoreCase);
                switch (pair.Groups[1].Value.ToLowerInvariant())
                {
                    case "simulate": SimulationEnabled = value; break;
                    case "cache": CacheEnabled = value; break;
                    case "queryinstrstatus": QueryInstrumentStatusEnabled = value; break;
                    case "rangecheck": RangeCheckEnabled = value; break;
                    // RecordCoercions and InterchangeCheck, which IVI option strings also allow,
                    // are refused here as unknown options.
                    default: throw new ArgumentException(string.Format("'{0}' is not an option this driver knows.", pair.Groups[1].Value), "options");
                }
            }
        }
    }
}
