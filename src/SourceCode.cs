/*
 * Drives one programmable DC power supply family through IVI driver interfaces. A single sealed
 * driver object implements every sub-interface, and each navigation property such as Output, List,
 * Status or BatteryTest returns that same instance, so all of them share one IO session, one cache
 * and one lock. Nearly every member runs the same steps in the same order: take the driver lock,
 * check disposal, reject members the connected model family lacks, then either answer from the
 * simulation cache or send a SCPI command string through the formatted IO session and parse the
 * reply, and finally poll instrument errors. The model string read when the session opens decides
 * the family ("91" versus "92" prefix). That family picks command variants and decides which
 * members throw, so construction must finish Initialize before any family check runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using Ivi.Driver;
using Ivi.Visa;
using Ivi.DCPwr;
using MindWorks.Nimbus;
using System.Runtime.CompilerServices;

[assembly: CLSCompliant(true)]
namespace FenveRex.BP914X
{
    /// <summary>
    /// This class provides base access to a BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply.
    /// </summary>
    public sealed class BP914X :
    Driver,
    IBP914X,
    IBP914XInstrument,
    IBP914XSystem,
    IBP914XOutput,
    IBP914XOutputCurrent,
    IBP914XOutputVoltage,
    IBP914XDataLogger,
    IBP914XDigital,
    IBP914XTrigger,
    IBP914XList,
    IBP914XBatteryTest,
    IBP914XBatteryTestFailSafe,
    IBP914XStatus,
    IBP914XStatusStatusByte,
    IBP914XStatusStandardEvent,
    IBP914XStatusQuestionable,
    IBP914XStatusQuestionableInstrument,
    IBP914XStatusQuestionableInstrumentSummary1,
    IBP914XStatusQuestionableInstrumentSummary2,
    IBP914XStatusQuestionableInstrumentSummary3
    {
        /// <summary>
        /// Creates a new instance of the <see cref="BP914X"/> driver.
        /// </summary>
        public BP914X(string resourceName, bool idQuery, bool reset)
            : this(resourceName, idQuery, reset, string.Empty)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="BP914X"/> driver.
        /// </summary>
        public BP914X(string resourceName, bool idQuery, bool reset, string options)
        {
            // Opens the session with the caller's resource, ID-query and reset choices, no lock
            // and an empty access key; the three numeric arguments go to the base unchanged. It
            // runs first because the next line calls InstrumentInFamily, which reads
            // Session.InstrumentModel.
            Initialize(resourceName, idQuery, reset, options, LockType.None, string.Empty, 2000, 2000, 5000);
            // Registers the channel collection under the BP914XOutputChannel key, which
            // IIviDCPwr.Outputs later reads back. The collection is told whether the model is in
            // Series9240: a model starting "92" passes true, and "9141" passes false.
            CollectionStyleRepCaps[typeof(BP914XOutputChannel)] = new BP914XOutputChannelCollection(this, InstrumentInFamily("Series9240"));
        }

        /// <summary>
        /// Creates a new instance of the <see cref="BP914X"/> driver.
        /// </summary>
        public BP914X(string resourceName, bool idQuery, bool reset, LockType lockType, string accessKey, string options)
        {
            // Same sequence as the constructor above, except that the caller's lock type and
            // access key are passed through in place of LockType.None and an empty key.
            Initialize(resourceName, idQuery, reset, options, lockType, accessKey, 2000, 2000, 5000);
            // Kept after Initialize for the same reason as in the other constructor: the family
            // flag is computed from the model string of the session that Initialize just opened.
            CollectionStyleRepCaps[typeof(BP914XOutputChannel)] = new BP914XOutputChannelCollection(this, InstrumentInFamily("Series9240"));
        }

        /// <summary>
        /// Matches 9, then 1 or 2, then 4, then one more digit. IgnorePatternWhitespace drops the
        /// literal spaces, and because IsMatch is unanchored, the \s* parts add nothing to what
        /// must match. "9141" and "9240" match, while "9130" fails because the third character must
        /// be 4.
        /// </summary>
        private static readonly Regex _modelPattern = new Regex(@"
            \s* 9(1|2)4(\d) \s*
            ", RegexOptions.IgnorePatternWhitespace);

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the <see cref="Driver" /> is reclaimed by garbage collection.
        /// </summary>
        protected override void CleanupUnmanagedResources()
        {
        }

        /// <summary>
        /// The supported-model rule here is only the regular expression above, applied to the model
        /// string the session reports.
        /// </summary>
        internal override void CheckInstrumentSupported()
        {
            // IsMatch searches anywhere in the string, so text around the number is tolerated. A
            // miss throws the ErrorService ID-query error rather than returning a value.
            if (!_modelPattern.IsMatch(Session.InstrumentModel))
                throw ErrorService.IdQuery();
        }

        /// <summary>
        ///  Checks if the instrument model reported by the instrument is in the same family as the specified instrument family.
        /// </summary>
        /// <param name="family">The name of the instrument family.</param>
        /// <returns><see langword="true"/> if the family matches the family reported by the instrument; otherwise, <see langword="false"/>.</returns>
        protected override bool InstrumentInFamily(string family)
        {
            // Pairs each prefix with exactly one family name. "91…" is true only for "Series9140",
            // and "92…" is true only for "Series9240"; && binds tighter than ||, so no
            // cross-pairing happens. Example: model "9241" gives false for "Series9140" and true
            // for "Series9240". Any other family string gives false.
            return Session.InstrumentModel.StartsWith("91") && family == "Series9140"
                || Session.InstrumentModel.StartsWith("92") && family == "Series9240";
        }

        /// <summary>
        /// Initializes the IO session. Socket connections use a line feed as termination character.
        /// </summary>
        protected override void InitializeIO()
        {
            // Base setup runs first so that IO exists before it is inspected and adjusted.
            base.InitializeIO();
            // Only TCP/IP socket sessions are changed here. For any other session type the as-cast
            // yields null and the base configuration stands untouched.
            ITcpipSocketSession socket = IO as ITcpipSocketSession;
            if (socket != null)
            {
                // 10 is the ASCII line feed. It matches the \n that ends every command string this
                // class sends, and the end of line the Scanf reads rely on.
                socket.TerminationCharacter = 10;
                // The character set above only takes effect once this flag is true. Without it, a
                // socket read would not stop at the line feed.
                socket.TerminationCharacterEnabled = true;
            }
        }

        #region IBP914X Members

        /// <summary>
        /// Gets a reference to the driver operation interface <see cref="IIviDriverOperation"/>.
        /// </summary>
        /// <remarks><i>Driver ID:</i> IVI-3.2<br/>
        /// The <see cref="DriverOperation" /> property contains an instance of the <see cref="IIviDriverOperation" />
        /// interface, which can be used to access the driver operation information.
        /// </remarks>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        public IIviDriverOperation DriverOperation
        {
            [NimbusCompilerModified]
            get
            {
                // The using block releases the driver lock when the accessor exits, including by
                // exception. If AcquireLock's result is not IDisposable, the as-cast gives null,
                // and a using on null simply does nothing.
                using (AcquireLock() as IDisposable)
                {
                    // Disposal is checked only once the lock is held. Every locked member in this
                    // class keeps this order: lock, then disposal check, then work.
                    CheckDisposed();

                    // Forwards to the shared inherent implementation. No instrument command is
                    // sent, which matches the attribute's suppression of error polling.
                    return DefaultImplementation.Inherent.DriverOperation;
                }
            }
        }

        /// <summary>
        /// Gets a reference to the driver identity interface <see cref="IIviDriverIdentity"/>.
        /// </summary>
        /// <remarks><i>Driver ID:</i> IVI-3.2<br/>
        /// The <see cref="Identity" /> property contains an instance of the <see cref="IIviDriverIdentity" />
        /// interface, which can be used to access the driver identity information.
        /// </remarks>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        public IIviDriverIdentity Identity
        {
            [NimbusCompilerModified]
            get
            {
                // Same lock-then-check order as DriverOperation. The identity object comes from
                // the inherent implementation, not from a query to the instrument.
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    return DefaultImplementation.Inherent.Identity;
                }
            }
        }

        /// <summary>
        /// Gets a reference to the driver utility interface <see cref="IIviDriverUtility"/>.
        /// </summary>
        /// <remarks><i>Driver ID:</i> IVI-3.2<br/>
        /// The <see cref="Utility" /> property contains an instance of the <see cref="IIviDriverUtility" />
        /// interface, which can be used to access the driver utility information.
        /// </remarks>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        public IIviDriverUtility Utility
        {
            [NimbusCompilerModified]
            get
            {
                // The utility object is fetched under the lock but used afterwards without it.
                // Each of its own members, implemented further down, takes the lock again.
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    return DefaultImplementation.Inherent.Utility;
                }
            }
        }

        [DriverMethod(SuppressPollInstrumentErrors = true)]
        [NimbusCompilerModified]
        public void Close()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Closing is delegated to the inherent implementation inside the lock, so it
                // cannot interleave with another locked call on this driver.
                DefaultImplementation.Inherent.Close();
            }
        }

        #endregion

        #region IIviDriverIdentity Members

        /// <summary>
        /// Gets the value of the ManufacturerName attribute.
        /// </summary>
        string IIviDriverIdentity.InstrumentManufacturer
        {
            [NimbusCompilerModified]
            [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
            get
            {
                // The identity getters are marked Lock = false. They take no driver lock and only
                // check disposal before forwarding.
                CheckDisposed();

                // Returns whatever the inherent implementation holds. This getter sends nothing to
                // the instrument.
                return DefaultImplementation.Inherent.InstrumentManufacturer;
            }
        }

        /// <summary>
        /// Gets the value of the Model attribute.
        /// </summary>
        string IIviDriverIdentity.InstrumentModel
        {
            [NimbusCompilerModified]
            [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
            get
            {
                // No lock is taken here either, so nothing in this getter waits for a thread that
                // is holding the driver lock.
                CheckDisposed();

                // Comes from the inherent implementation's stored identity; there is no SCPI
                // exchange in this path.
                return DefaultImplementation.Inherent.InstrumentModel;
            }
        }

        /// <summary>
        /// Gets the value of the FirmwareRevision attribute.
        /// </summary>
        string IIviDriverIdentity.InstrumentFirmwareRevision
        {
            [NimbusCompilerModified]
            [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
            get
            {
                // Like the other identity getters, this one forwards after the disposal check
                // alone.
                CheckDisposed();

                // The revision string is whatever the inherent implementation reports; it is not
                // parsed or validated here.
                return DefaultImplementation.Inherent.InstrumentFirmwareRevision;
            }
        }

        /// <summary>
        /// Gets the value of the DriverSetup attribute.
        /// </summary>
        string IIviDriverIdentity.Identifier
        {
            [NimbusCompilerModified]
            [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
            get
            {
                CheckDisposed();

                // Forwards Identifier from the inherent implementation without touching the IO
                // session.
                return DefaultImplementation.Inherent.Identifier;
            }
        }

        /// <summary>
        /// Gets the value of the SpecificationMajorVersion attribute.
        /// </summary>
        int IIviDriverIdentity.SpecificationMajorVersion
        {
            [NimbusCompilerModified]
            [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
            get
            {
                CheckDisposed();

                // The specification version numbers are fixed by the inherent implementation, not
                // read from the instrument.
                return DefaultImplementation.Inherent.SpecificationMajorVersion;
            }
        }

        /// <summary>
        /// Gets the value of the SpecificationMinorVersion attribute.
        /// </summary>
        int IIviDriverIdentity.SpecificationMinorVersion
        {
            [NimbusCompilerModified]
            [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
            get
            {
                CheckDisposed();

                // Same forwarding pattern as the major version above.
                return DefaultImplementation.Inherent.SpecificationMinorVersion;
            }
        }

        /// <summary>
        /// Gets a collection of friendly instrument model names, as stored in the IVI configuration server. The collection never includes model numbers from aliases or from <see cref="Ivi.Driver.IIviDriverIdentity.GetGroupCapabilities"/>
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        string[] IIviDriverIdentity.GetSupportedInstrumentModels()
        {
            // Unlike the identity getters above, this method takes the driver lock before
            // forwarding.
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // The array comes straight from the inherent implementation; this method neither
                // copies nor filters it.
                return DefaultImplementation.Inherent.GetSupportedInstrumentModels();
            }
        }

        /// <summary>
        /// Returns a collection of friendly group capability names, as stored in the IVI configuration server. This collection does not include friendly group capability names from aliases or from other groups.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        string[] IIviDriverIdentity.GetGroupCapabilities()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Forwarded under the lock, like the supported-models list.
                return DefaultImplementation.Inherent.GetGroupCapabilities();
            }
        }

        #endregion

        #region IIviDriverOperation Members

        /// <summary>
        /// Contains an event that is raised when a driver-specific warning occurs.
        /// </summary>
        [DriverEvent(SuppressPollInstrumentErrors = true)]
        event EventHandler<WarningEventArgs> IIviDriverOperation.Warning
        {
            [NimbusCompilerModified]
            add
            {
                // Adding a handler is serialized with every other locked driver call.
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Forwards the handler to the driver's own Warning event. This explicit
                    // interface event stores no handlers of its own, so add and remove must both
                    // go through it.
                    Warning += value;
                }
            }
            [NimbusCompilerModified]
            remove
            {
                using (AcquireLock() as IDisposable)
                {
                    // Removal checks disposal under the lock too, so unsubscribing from a disposed
                    // driver throws rather than silently succeeding.
                    CheckDisposed();

                    // Removes from the same underlying event the add accessor used. Removing a
                    // handler that was never added leaves the list unchanged.
                    Warning -= value;
                }
            }
        }

        /// <summary>
        /// Contains an event that is raised when a property coercion occurs.
        /// </summary>
        [DriverEvent(SuppressPollInstrumentErrors = true)]
        event EventHandler<CoercionEventArgs> IIviDriverOperation.Coercion
        {
            [NimbusCompilerModified]
            add
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Coercion handlers are stored on the driver's own event, as for Warning
                    // above.
                    Coercion += value;
                }
            }
            [NimbusCompilerModified]
            remove
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Mirrors the add accessor; both go through the same lock.
                    Coercion -= value;
                }
            }
        }

        /// <summary>
        /// Contains an event that is raised when an interchangeability warning occurs.
        /// </summary>
        [DriverEvent(SuppressPollInstrumentErrors = true)]
        event EventHandler<InterchangeCheckWarningEventArgs> IIviDriverOperation.InterchangeCheckWarning
        {
            [NimbusCompilerModified]
            add
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Interchange-check warnings share the same forwarding pattern as the other
                    // two events.
                    InterchangeCheckWarning += value;
                }
            }
            [NimbusCompilerModified]
            remove
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Unsubscribes from the driver's own InterchangeCheckWarning event.
                    InterchangeCheckWarning -= value;
                }
            }
        }

        /// <summary>
        /// Gets the logical name associated with the specific session of a driver.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        string IIviDriverOperation.LogicalName
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Read from the inherent implementation; no instrument IO takes place.
                    return DefaultImplementation.Inherent.LogicalName;
                }
            }
        }

        /// <summary>
        /// Gets the IO resource descriptor that the driver uses to identify and access the physical hardware.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        string IIviDriverOperation.IOResourceDescriptor
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // This is the descriptor the session was opened with, as held by the inherent
                    // implementation.
                    return DefaultImplementation.Inherent.IOResourceDescriptor;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Boolean value that indicates if caching of state is enabled.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        bool IIviDriverOperation.Cache
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Reports the inherent implementation's caching flag. The simulation cache
                    // used by the getters below is a separate mechanism, reached through
                    // GetCacheValue.
                    return DefaultImplementation.Inherent.Cache;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // The change goes through the driver lock, so it takes effect between locked
                    // calls, never in the middle of one.
                    DefaultImplementation.Inherent.Cache = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Boolean value that specifies whether the driver calls QueryInstrumentStatus before or after every instrument operation.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        bool IIviDriverOperation.QueryInstrumentStatus
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Reads the flag from the inherent implementation.
                    return DefaultImplementation.Inherent.QueryInstrumentStatus;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Set under the lock. Members in this class call PollInstrumentErrors
                    // regardless; what that call does with this flag is left to the base driver.
                    DefaultImplementation.Inherent.QueryInstrumentStatus = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Boolean value that specifies whether the driver performs range checking on property or method values.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        bool IIviDriverOperation.RangeCheck
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Reports the inherent implementation's range-check flag. None of the setters
                    // in this class range-check their values themselves.
                    return DefaultImplementation.Inherent.RangeCheck;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Stored by the inherent implementation; the setters below pass values through
                    // to the instrument unchecked.
                    DefaultImplementation.Inherent.RangeCheck = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Boolean value that specifies whether the driver actually communicates with the instrument.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        bool IIviDriverOperation.Simulate
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // The members in this class decide whether to send commands by reading
                    // Session.InitOptions.SimulationEnabled, not this property.
                    return DefaultImplementation.Inherent.Simulate;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Forwards the new flag to the inherent implementation.
                    DefaultImplementation.Inherent.Simulate = value;
                }
            }
        }

        /// <summary>
        /// Gets a string containing the driver setup string that was used to initialize the driver.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        string IIviDriverOperation.DriverSetup
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns the setup string held by the inherent implementation.
                    return DefaultImplementation.Inherent.DriverSetup;
                }
            }
        }

        /// <summary>
        /// Resets the interchangeability checking algorithms of the driver and clears the list of previously recorded interchangeability warnings or errors.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        void IIviDriverOperation.ResetInterchangeCheck()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Resets interchange tracking in the inherent implementation; no instrument
                // command is sent.
                DefaultImplementation.Inherent.ResetInterchangeCheck();
            }
        }

        /// <summary>
        /// Invalidates all cached values for properties implemented by the class. Any user modifications made to properties, which the driver normally does not overwrite, are overwritten on subsequent access. Use this method if you directly change properties on the underlying instrument and want the driver to query the instrument on subsequent access for any properties, which it normally caches.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        void IIviDriverOperation.InvalidateAllAttributes()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Invalidation is forwarded under the lock, so it cannot run while another locked
                // member is reading or writing a value.
                DefaultImplementation.Inherent.InvalidateAllAttributes();
            }
        }

        #endregion

        #region IIviDriverUtility Members

        /// <summary>
        /// Retrieves and clears the oldest instrument error information from the instrument’s error queue.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        ErrorQueryResult IIviDriverUtility.ErrorQuery()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Error query is delegated to the inherent implementation; its attribute
                // suppresses the extra error poll, which would otherwise consume the same queue.
                return DefaultImplementation.Inherent.ErrorQuery();
            }
        }

        /// <summary>
        /// Reports a passed self-test result.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        SelfTestResult IIviDriverUtility.SelfTest()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Returns code 0 with a fixed message and sends nothing to the instrument, in
                // simulation and otherwise alike, so callers cannot use it to detect a hardware
                // fault.
                return new SelfTestResult(0, "Self test passed.");
            }
        }

        /// <summary>
        /// Places the driver in the Not In Use state. In this state, the driver can not be accessed until the device is reinitialized.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        void IIviDriverUtility.Disable()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Forwarded to the inherent implementation under the lock.
                DefaultImplementation.Inherent.Disable();
            }
        }

        /// <summary>
        /// Resets the device to its factory default state. For most instruments, the device driver performs a Reset and then a ResetWithDefaults method. When <see cref="IIviDriverOperation.QueryInstrumentStatus"/> is enabled, the device driver queries the instrument status after every state-changing operation.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        void IIviDriverUtility.ResetWithDefaults()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Delegated whole; this class adds no commands of its own before or after.
                DefaultImplementation.Inherent.ResetWithDefaults();
            }
        }

        /// <summary>
        /// Resets the instrument to a known state. Sends instrument-specific commands to the instrument to reset it. When <see cref="IIviDriverOperation.QueryInstrumentStatus"/> is enabled, the device driver queries the instrument status after every state-changing operation.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        void IIviDriverUtility.Reset()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Reset is delegated to the inherent implementation; nothing in this class resends
                // cached settings afterwards.
                DefaultImplementation.Inherent.Reset();
            }
        }

        /// <summary>
        /// Acquires the device driver I/O lock.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod(Lock = false, SuppressPollInstrumentErrors = true)]
        IIviDriverLock IIviDriverUtility.Lock()
        {
            // There is no AcquireLock here. This method hands out the driver lock itself, and its
            // attribute sets Lock = false. The caller owns the returned lock and must release it.
            CheckDisposed();

            return DefaultImplementation.Inherent.Lock();
        }

        /// <summary>
        /// Acquires the device driver I/O lock.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod(Lock = false, SuppressPollInstrumentErrors = true)]
        IIviDriverLock IIviDriverUtility.Lock(PrecisionTimeSpan maxTime)
        {
            CheckDisposed();

            // Same as the parameterless overload, but with maxTime passed on as the limit on how
            // long acquisition may take.
            return DefaultImplementation.Inherent.Lock(maxTime);
        }

        #endregion

        #region IIviComponentIdentity Members

        /// <summary>
        /// Gets the driver description, a string containing an ASCII string that contains a brief description of the specific driver.
        /// </summary>
        [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
        string IIviComponentIdentity.Description
        {
            [NimbusCompilerModified]
            get
            {
                CheckDisposed();

                // No lock is taken; the description comes from the inherent implementation.
                return DefaultImplementation.Inherent.Description;
            }
        }

        /// <summary>
        /// Gets the driver revision, a string containing driver specific revision information.
        /// </summary>
        [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
        string IIviComponentIdentity.Revision
        {
            [NimbusCompilerModified]
            get
            {
                CheckDisposed();

                // Forwarded without the driver lock, like the other component-identity getters.
                return DefaultImplementation.Inherent.Revision;
            }
        }

        /// <summary>
        /// Gets the driver vendor, a string containing the name of the driver vendor.
        /// </summary>
        [DriverProperty(Lock = false, SuppressPollInstrumentErrors = true)]
        string IIviComponentIdentity.Vendor
        {
            [NimbusCompilerModified]
            get
            {
                CheckDisposed();

                // Returns the vendor string held by the inherent implementation.
                return DefaultImplementation.Inherent.Vendor;
            }
        }

        #endregion

        #region IIviDCPwr Members

        /// <summary>
        /// Contains an <see cref="IIviDCPwrOutputCollection" /> object that represents the set of channels available to the driver.
        /// </summary>
        /// <remarks>
        /// This type contains a collection of all of the output channels. You can iterate through the collection using a foreach loop
        /// and configure each channel individually.
        /// </remarks>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IIviDCPwrOutputCollection IIviDCPwr.Outputs
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Reads back the collection the constructors stored under the
                    // BP914XOutputChannel key. The cast throws InvalidCastException if the stored
                    // object does not implement IIviDCPwrOutputCollection.
                    return (IIviDCPwrOutputCollection)CollectionStyleRepCaps[typeof(BP914XOutputChannel)];
                }
            }
        }

        /// <summary>
        /// Gets a reference to the <see cref="IIviDCPwrTrigger" /> object.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IIviDCPwrTrigger IIviDCPwr.Trigger
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns the driver itself viewed as IIviDCPwrTrigger, so Abort, Initiate and
                    // SendSoftwareTrigger resolve to the explicit implementations just below.
                    return this;
                }
            }
        }

        #endregion

        #region IIviDCPwrTrigger Members

        /// <summary>
        /// Stops any internal trigger system activity in progress.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IIviDCPwrTrigger.Abort()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Aborts the three channels in turn through the IBP914XTrigger view, and each call
                // polls errors on its own. On Series9240 models the channel is ignored, so plain
                // ABOR is sent three times. If one call throws, the channels after it are not
                // aborted.
                Trigger.Abort(Channel.CH1);
                // Second channel, sent only after the first abort has returned.
                Trigger.Abort(Channel.CH2);
                // Third and last channel. In simulation all three calls return without IO.
                Trigger.Abort(Channel.CH3);

                // A final poll after all three aborts, on top of the polls each abort already
                // made.
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Not supported; always throws.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IIviDCPwrTrigger.Initiate()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Thrown inside the using, so the lock is still released on the way out. There is
                // no simulation branch, so this throws in simulation as well.
                throw ErrorService.OperationNotSupported("IIviDCPwrTrigger", "Initiate");
            }
        }

        /// <summary>
        /// Generates a software trigger. This happens as if a trigger arrived at the Output configured for the Software trigger source.
        /// </summary>
        [DriverMethod]
        [NimbusCompilerModified]
        void IIviDCPwrTrigger.SendSoftwareTrigger()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Routes through IBP914XTrigger.GenerateImmediate, which sends *TRG outside
                // simulation and polls errors itself; the poll below then runs a second time.
                Trigger.GenerateImmediate();

                PollInstrumentErrors();
            }
        }

        #endregion

        #region IBP914XSystem Members

        /// <summary>
        /// Gets the IO system object needed to control the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        public IBP914XSystem System
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this, so settings reached through System act on the same session and
                    // lock as every other view.
                    return this;
                }
            }
        }

        #endregion

        #region IBP914XInstrument Members

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 trigger object of the BP914X instrument control.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        public IBP914XTrigger Trigger
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // The trigger view is this same object; IBP914XTrigger.GenerateImmediate and
                    // Abort below implement it.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 status object of the BP914X instrument control.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        public IBP914XStatus Status
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this; the status registers below are explicit interface members on
                    // the same object.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141 9142, 9200, 9201, and 9202 data logger object of the BP914X instrument control.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        public IBP914XDataLogger DataLogger
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this; the data-logger members are in the IBP914XDataLogger region
                    // further down.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141 9142, 9200, 9201, and 9202 digital I/O object of the BP914X instrument control.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        public IBP914XDigital Digital
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this; the digital pin members are explicit implementations on this
                    // class.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 instrument control object of the BP914X instrument control.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        public IBP914XInstrument Instrument
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this; SelectedChannel and QueryChannel below implement this view.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 output object of the BP914X instrument control.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        public IBP914XOutput Output
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this. Its Current and Voltage properties also return this, so every
                    // level of the output chain is the same object.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 list object of the BP914X instrument control.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        public IBP914XList List
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this; the list members further down implement this view.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 battery test object of the BP914X instrument control.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        public IBP914XBatteryTest BatteryTest
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this. BatteryTest members throw on Series9140 models even though
                    // this getter itself does not.
                    return this;
                }
            }
        }

        #endregion
        #region RepCap IBP914XSystem.IOTimeout

        /// <summary>
        /// Gets or sets the IO timeout of the BP914X instrument control.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        PrecisionTimeSpan IBP914XSystem.IOTimeout
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // There is no cached or constant value for the timeout, so in simulation both
                    // accessors throw rather than return one.
                    if (Session.InitOptions.SimulationEnabled)
                        throw ErrorService.OperationNotAvailableInSimulationMode("IOTimeout");

                    // Wraps the session's integer milliseconds: 5000 becomes a five-second span.
                    return PrecisionTimeSpan.FromMilliseconds(IO.TimeoutMilliseconds);
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Same simulation refusal as the getter, checked before the session is
                    // touched.
                    if (Session.InitOptions.SimulationEnabled)
                        throw ErrorService.OperationNotAvailableInSimulationMode("IOTimeout");

                    // The cast to int drops the fraction, so 1500.7 ms becomes 1500.
                    IO.TimeoutMilliseconds = (int)value.TotalMilliseconds;
                }
            }
        }

        #endregion
		
        #region RepCap DirectIO

        /// <summary>
        /// Gets the direct IO object needed to control the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply.
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IMessageBasedFormattedIO IBP914XSystem.DirectIO
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // In simulation there is no real IO object to hand out, so this throws.
                    if (Session.InitOptions.SimulationEnabled)
                        throw ErrorService.OperationNotAvailableInSimulationMode("DirectIO");

                    // Hands out the formatted IO object itself. The lock covers only fetching the
                    // reference, and commands written through it bypass this driver's simulation
                    // handling and error polling.
                    return IO.FormattedIO;
                }
            }
        }

        #endregion

        #region RepCap ReadBytes

        /// <summary>
        /// Reads data from the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply.
        /// </summary>
        /// <returns>Returns the data read from the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply.</returns>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        byte[] IBP914XSystem.ReadBytes()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Raw reads have no simulated source, so they are refused in simulation.
                if (Session.InitOptions.SimulationEnabled)
                    throw ErrorService.OperationNotAvailableInSimulationMode("ReadBytes");

                // Reads raw bytes with no command sent first, so a preceding WriteString or
                // WriteBytes must already have produced a reply to read.
                return IO.RawIO.Read();
            }
        }

        #endregion

        #region RepCap ReadString

        /// <summary>
        /// Reads data from the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply.
        /// </summary>
        /// <returns>Returns the data read from the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply.</returns>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        string IBP914XSystem.ReadString()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                if (Session.InitOptions.SimulationEnabled)
                    throw ErrorService.OperationNotAvailableInSimulationMode("ReadString");

                // Same as ReadBytes but returns text. No query is sent here; the caller pairs it
                // with an earlier write.
                return IO.RawIO.ReadString();
            }
        }

        #endregion

        #region RepCap WriteBytes

        /// <summary>
        /// Writes data to the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply.
        /// </summary>
        /// <param name="Buffer">Data to be written to the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply.</param>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        void IBP914XSystem.WriteBytes(byte[] Buffer)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Null is rejected before the simulation test, so a null buffer throws
                // ArgumentNullException even when simulating.
                if (Buffer == null)
                    throw new ArgumentNullException("Buffer");

                if (Session.InitOptions.SimulationEnabled)
                    throw ErrorService.OperationNotAvailableInSimulationMode("WriteBytes");

                // The buffer goes out as given. Nothing is appended and nothing is read back.
                IO.RawIO.Write(Buffer);
            }
        }

        #endregion

        #region RepCap WriteString

        /// <summary>
        /// Writes data to the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply.
        /// </summary>
        /// <param name="Data">Data to be written to the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply.</param>
        [NimbusCompilerModified]
        [DriverMethod(SuppressPollInstrumentErrors = true)]
        void IBP914XSystem.WriteString(string Data)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Checked before the simulation branch, as in WriteBytes, so a null argument fails
                // the same way in both modes.
                if (Data == null)
                    throw new ArgumentNullException("Data");

                if (Session.InitOptions.SimulationEnabled)
                    throw ErrorService.OperationNotAvailableInSimulationMode("WriteString");

                // This method adds no \n of its own, unlike the command strings elsewhere in this
                // class, so the caller supplies any terminator the instrument needs.
                IO.RawIO.Write(Data);
            }
        }

        #endregion

        #region IBP914XSystem Members

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply beeper state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        bool IBP914XSystem.BeeperEnabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    // Simulation path: there is no IO, and the value comes from this property's
                    // slot in the driver cache.
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // GetCacheValue reports whether an earlier simulated set stored a value.
                        // If none did, the attribute's Default "True" is parsed, so a fresh
                        // simulated session reads true.
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        // Polled even though nothing was sent, so simulated and real paths end in
                        // the same way.
                        PollInstrumentErrors();
                        return value;
                    }

                    // PrintfAndFlush sends the query and flushes at once, so the reply can be read
                    // immediately.
                    IO.FormattedIO.PrintfAndFlush("SYST:BEEP:STAT?\n");
                    bool result;
                    // %[^\n] reads the reply up to the line feed and converts it to bool. %*t then
                    // discards anything left up to the terminator, leaving the input empty for the
                    // next command.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Stores the value for the getter above to return. Nothing is
                        // range-checked in simulation.
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sends the new state with %s, with no read-back. A value the instrument
                    // rejects shows up only through the error poll.
                    IO.FormattedIO.PrintfAndFlush("SYST:BEEP:STAT %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Description: Sounds the front panel beeper.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XSystem.Beep()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                // In simulation, Beep only polls errors; no sound and no command.
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // A bare command with no reply to read, so nothing follows but the error poll.
                IO.FormattedIO.PrintfAndFlush("SYST:BEEP:IMM\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Clears the device status and resets the device. Used after recovering from an error condition when the device displays a "FAULT" indicator
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XSystem.ClearAndReboot()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Sent with no confirmation read; the only feedback is the error poll that
                // follows.
                IO.FormattedIO.PrintfAndFlush("SYST:SEC:IMM\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply date
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "")]
        string IBP914XSystem.Date
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // The simulated default is the empty string until a simulated set stores
                        // one.
                        string value = !GetCacheValue(out cachedValue) ? "" : (string)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    IO.FormattedIO.PrintfAndFlush("SYST:DATE?\n");
                    string result;
                    // The whole reply line is returned as text in whatever format the instrument
                    // reports; no date parsing happens here.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    // Null is refused before the simulation branch, so the cache never holds null
                    // and the getter's string cast stays safe from a null default.
                    if (value == null)
                        throw new ArgumentNullException("value");

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // The string is sent after the command unchanged, so the caller must supply
                    // the format the instrument accepts.
                    IO.FormattedIO.PrintfAndFlush("SYST:DATE %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply display
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        bool IBP914XSystem.DisplayEnabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Defaults to true in simulation until a set stores a different value.
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Queries the display window state and reads the whole reply line as a bool.
                    IO.FormattedIO.PrintfAndFlush("DISP:WIND:STAT?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sends the display state with %s. The getter above reads it back from the
                    // instrument, not from a cache.
                    IO.FormattedIO.PrintfAndFlush("DISP:WIND:STAT %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply remote state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "Remote")]
        RemoteState IBP914XSystem.RemoteState
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Enum.Parse turns the default name "Remote" into the matching RemoteState
                        // member; a cached value is cast back as-is.
                        RemoteState value = !GetCacheValue(out cachedValue) ? (RemoteState)Enum.Parse(typeof(RemoteState), "Remote") : (RemoteState)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    IO.FormattedIO.PrintfAndFlush("SYST:COMM:RLST?\n");
                    RemoteState result;
                    // The reply line is parsed straight into the RemoteState enum by Scanf; no
                    // translation table exists in this class.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // The enum value is formatted with %s after the command. An unrecognized state
                    // is reported by the instrument, not caught here.
                    IO.FormattedIO.PrintfAndFlush("SYST:COMM:RLST %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Description: Recall the state from local registers.
        /// </summary>
        /// <param name="memoryLocation">Memory Location</param>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XSystem.RecallState(int memoryLocation)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // %d writes the location in decimal, so 3 gives "*RCL 3". The driver does not
                // range-check it, so an invalid slot is left for the instrument to reject.
                IO.FormattedIO.PrintfAndFlush("*RCL %d\n", memoryLocation);
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Description: Saves the current state to local registers.
        /// </summary>
        /// <param name="memoryLocation">Memory location</param>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XSystem.SaveState(int memoryLocation)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Mirrors RecallState: 3 gives "*SAV 3", with no range check in the driver.
                IO.FormattedIO.PrintfAndFlush("*SAV %d\n", memoryLocation);
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Description: Electronically lock all the front switches except the front output switch until the SYST:RLST LOCAL command is received.  This command is commonly used when a software application requires exclusive use of the power supply.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XSystem.RemoteLock()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // No argument and no reply. The lock stays in force on the instrument until a
                // later command releases it.
                IO.FormattedIO.PrintfAndFlush("SYST:RWL\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply Lxi Identify state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        bool IBP914XSystem.LxiIdentifyEnabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default is true, as parsed from the attribute's Default.
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the identify state as a bool from the whole reply line.
                    IO.FormattedIO.PrintfAndFlush("LXI:IDEN:STAT?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Formats the flag with %s after the command.
                    IO.FormattedIO.PrintfAndFlush("LXI:IDEN:STAT %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply SCPI version.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = @"1999.0")]
        string IBP914XSystem.ScpiVersion
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // ConstantValue mode: no cache is consulted, so simulated reads always
                        // return "1999.0", whatever was done before.
                        const string scpiVersion = "1999.0";

                        PollInstrumentErrors();
                        return scpiVersion;
                    }

                    IO.FormattedIO.PrintfAndFlush("SYST:VERS?\n");
                    string result;
                    // The version is returned as the raw reply text, not parsed into numbers.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply time
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "")]
        string IBP914XSystem.Time
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Empty until a simulated set stores a time string.
                        string value = !GetCacheValue(out cachedValue) ? "" : (string)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    IO.FormattedIO.PrintfAndFlush("SYST:TIME?\n");
                    string result;
                    // Returns the reply line as text; the time format is whatever the instrument
                    // sends.
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    // Checked before simulation, as for Date, so the cache never holds null.
                    if (value == null)
                        throw new ArgumentNullException("value");

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // The caller's string is sent unchanged after the command.
                    IO.FormattedIO.PrintfAndFlush("SYST:TIME %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        #endregion

        #region IBP914XTrigger Members

        /// <summary>
        /// Description: Generate continuous "immediate" triggers. When a trigger system is enabled by the proper INIT command, generates immediate triggers until the trigger system is disabled. 
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XTrigger.GenerateImmediate()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // *TRG takes no channel, so one call triggers whatever the instrument's trigger
                // system is armed for.
                IO.FormattedIO.PrintfAndFlush("*TRG\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Description: Cancels any triggered actions and returns the trigger system to the Idle state. Resets the WTG trigger bit in the condition register.
        /// </summary>
        /// <param name="channel">Channel to abort the trigger action. Ignored for the 9200 series instruments.</param>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XTrigger.Abort(Channel channel)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }

                //Some instruments don't accept the channel parameter
                if (InstrumentInFamily("Series9240"))
                {
                    // Series9240 models take ABOR with no channel. The argument is dropped and the
                    // method returns early, so the channel form below is never sent to them.
                    IO.FormattedIO.PrintfAndFlush("ABOR\n");
                    PollInstrumentErrors();
                    return;
                }
                // Other models get the channel appended, so only that channel's trigger system is
                // aborted.
                IO.FormattedIO.PrintfAndFlush("ABOR %s\n", channel);
                PollInstrumentErrors();
            }
        }

        #endregion

        #region IBP914XStatus Members

        #region RepCap StatusClear

        /// <summary>
        ///  Description: Clears the Standard Event Status Register, Service Request Status Register, Event Status Register, Device Status Register, Unit Status Register, Status Operation Event Register and Questionable Event Register. If *CLS immediately follows a program message terminator (<NL>), the output queue and the MAV bit are also cleared.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XStatus.Clear()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // A bare common command; the next register read reflects the cleared state.
                IO.FormattedIO.PrintfAndFlush("*CLS\n");
                PollInstrumentErrors();
            }
        }

        #endregion

        /// <summary>
        /// Description: Preset enables the Questionable Condition register report ing to the Enable Score.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XStatus.Preset()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Sent with no argument or reply; the error poll is the only feedback.
                IO.FormattedIO.PrintfAndFlush("STAT:PRES\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Causes setting of the OPC bit (bit 0) of the Standard Event Status Register at the completion of the current operation. Any information sent prior to the command is processed, and then the OPC command is sent. The additional information is not processed until the setting of the OPC bit is set from processing the OPC command. Use of OPC by itself disables overlapped information processing. See also, the Overlapped Information Processing heading in chapter 2. Note that operation complete true means that the floating point processor is no longer processing data. These conditions exist: the trigger system is in the Idle state and interconnected output enables are tripped (for example, when in constant voltage mode and a non-transient overcurrent condition exists, the output goes off and the OPC bit is set).
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XStatus.SetOperationComplete()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Only sends *OPC and reads nothing back, so completion has to be observed later,
                // for example through the Standard Event register.
                IO.FormattedIO.PrintfAndFlush("*OPC\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Description: Enters 1 into the output queue when all pending commands have been executed. In special cases, with limited highspeed command sets, pending commands that are deferred in a trigger system (such as for output and step changes) are considered complete: they do not need to be executed. Generally, when *WAI is used, all pending commands must be executed. An alternative is to execute *OPC at the end of the command sequence and then read the operation complete (OPC) status with a device-dependent command. 
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XStatus.WaitForOperationComplete()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                IO.FormattedIO.PrintfAndFlush("*OPC?\n");
                // Blocks on the read until the instrument answers or the IO timeout elapses, so
                // the timeout bounds how long this method can wait.
                long result = IO.FormattedIO.ReadLineInt64();
                // Any reply other than 1 is treated as a protocol error. A reply of 0 throws with
                // "*OPC? returned an unexpected result: 0", and the error poll below is skipped.
                if (result != 0x1)
                    throw ErrorService.UnexpectedResponse(String.Format("*OPC? returned an unexpected result: {0}", result));
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Description: Instructs the instrument not to process further commands until all pending operations are completed. Pending operations are as defined under the *OPC command.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XStatus.WaitToContinue()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Returns as soon as the command is sent; the wait happens on the instrument, not
                // in this method.
                IO.FormattedIO.PrintfAndFlush("*WAI\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply questionable state
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IBP914XStatusQuestionable IBP914XStatus.Questionable
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this; the questionable-register members below share this object's
                    // session.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply standardEvent state
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IBP914XStatusStandardEvent IBP914XStatus.StandardEvent
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this; the standard-event registers are explicit implementations
                    // further down.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply statusByte state
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IBP914XStatusStatusByte IBP914XStatus.StatusByte
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this; *SRE and *STB are handled by the StatusByte members below.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply powerOnStatusClear state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        bool IBP914XStatus.PowerOnStatusClearEnabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default true until set.
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the power-on status clear flag from the whole reply line.
                    IO.FormattedIO.PrintfAndFlush("*PSC?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sends the flag with %s; like every setter here, there is no read-back.
                    IO.FormattedIO.PrintfAndFlush("*PSC %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        #endregion

        #region IBP914XStatusStatusByte Members

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply enableRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        short IBP914XStatusStatusByte.EnableRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // The default "0" converts to a short 0 until a simulated set stores a
                        // value.
                        short value = !GetCacheValue(out cachedValue) ? Convert.ToInt16("0") : (short)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    IO.FormattedIO.PrintfAndFlush("*SRE?\n");
                    short result;
                    // %d reads a decimal integer into the short, and %*t drops the rest of the
                    // line.
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written in decimal, so 32 gives "*SRE 32". The short type admits negatives,
                    // and the driver passes any value through.
                    IO.FormattedIO.PrintfAndFlush("*SRE %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply eventRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "None")]
        StatusByteFlags IBP914XStatusStatusByte.EventRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // ConstantValue: simulated reads always give the None member, whatever was
                        // set elsewhere.
                        StatusByteFlags value = (StatusByteFlags)Enum.Parse(typeof(StatusByteFlags), "None");

                        PollInstrumentErrors();
                        return value;
                    }

                    IO.FormattedIO.PrintfAndFlush("*STB?\n");
                    // ReadLineInt64 reads one line as an integer, and the cast reinterprets it as
                    // flags. A reply of 64 sets bit 6 in the result; bits without a named member
                    // are kept by the cast.
                    StatusByteFlags result = (StatusByteFlags)IO.FormattedIO.ReadLineInt64();
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        #endregion

        #region IBP914XStatusStandardEvent Members

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply enableRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        short IBP914XStatusStandardEvent.EnableRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0, kept separately from the status-byte enable value
                        // because each property has its own cache slot.
                        short value = !GetCacheValue(out cachedValue) ? Convert.ToInt16("0") : (short)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    IO.FormattedIO.PrintfAndFlush("*ESE?\n");
                    short result;
                    // Parsed as a decimal short; the rest of the reply line is discarded.
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Decimal formatting, so 8 gives "*ESE 8".
                    IO.FormattedIO.PrintfAndFlush("*ESE %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply eventRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "None")]
        StandardEventStatusFlags IBP914XStatusStandardEvent.EventRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Simulated reads return None every time.
                        StandardEventStatusFlags value = (StandardEventStatusFlags)Enum.Parse(typeof(StandardEventStatusFlags), "None");

                        PollInstrumentErrors();
                        return value;
                    }

                    IO.FormattedIO.PrintfAndFlush("*ESR?\n");
                    // The event value is read as one integer line and cast to the flags enum, with
                    // the same bit-for-bit reinterpretation as *STB? above.
                    StandardEventStatusFlags result = (StandardEventStatusFlags)IO.FormattedIO.ReadLineInt64();
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        #endregion

        #region IBP914XStatusQuestionable Members

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply enableRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        int IBP914XStatusQuestionable.EnableRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0. This register is int, not short, unlike the two
                        // IEEE common-command registers.
                        int value = !GetCacheValue(out cachedValue) ? Convert.ToInt32("0") : (int)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Queries the questionable enable mask and reads it as a decimal int.
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:ENAB?\n");
                    int result;
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written in decimal, so 512 gives "STAT:QUES:ENAB 512".
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:ENAB %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply eventRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "None")]
        QuestionableStatusFlags IBP914XStatusQuestionable.EventRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Constant None in simulation.
                        QuestionableStatusFlags value = (QuestionableStatusFlags)Enum.Parse(typeof(QuestionableStatusFlags), "None");

                        PollInstrumentErrors();
                        return value;
                    }

                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:EVEN?\n");
                    // Integer reply cast to QuestionableStatusFlags.
                    QuestionableStatusFlags result = (QuestionableStatusFlags)IO.FormattedIO.ReadLineInt64();
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        #region RepCap Instrument

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply instrument state
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IBP914XStatusQuestionableInstrument IBP914XStatusQuestionable.Instrument
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this; the instrument-level questionable registers and Summary1–3
                    // below hang off it.
                    return this;
                }
            }
        }

        #endregion

        #endregion

        #region IBP914XStatusQuestionableInstrument Members

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply summary1 state
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IBP914XStatusQuestionableInstrumentSummary1 IBP914XStatusQuestionableInstrument.Summary1
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this. Summary1 works on both families, using different command
                    // names.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply summary2 state
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IBP914XStatusQuestionableInstrumentSummary2 IBP914XStatusQuestionableInstrument.Summary2
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this. The Summary2 members themselves throw on Series9240 models.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply summary3 state
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IBP914XStatusQuestionableInstrumentSummary3 IBP914XStatusQuestionableInstrument.Summary3
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this. Like Summary2, the Summary3 members reject Series9240 models.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply enableRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        int IBP914XStatusQuestionableInstrument.EnableRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0 until set.
                        int value = !GetCacheValue(out cachedValue) ? Convert.ToInt32("0") : (int)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the instrument-summary enable mask as a decimal int.
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:INST:ENAB?\n");
                    int result;
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Decimal, so 7 gives "STAT:QUES:INST:ENAB 7".
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:INST:ENAB %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply eventRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "None")]
        QuestionableInstrumentStatusFlags IBP914XStatusQuestionableInstrument.EventRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Simulated reads always return None.
                        QuestionableInstrumentStatusFlags value = (QuestionableInstrumentStatusFlags)Enum.Parse(typeof(QuestionableInstrumentStatusFlags), "None");

                        PollInstrumentErrors();
                        return value;
                    }

                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:INST:EVEN?\n");
                    // Integer reply cast to QuestionableInstrumentSummaryStatusFlags' sibling
                    // type, QuestionableInstrumentStatusFlags.
                    QuestionableInstrumentStatusFlags result = (QuestionableInstrumentStatusFlags)IO.FormattedIO.ReadLineInt64();
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        #endregion

        #region IBP914XStatusQuestionableInstrumentSummary1 Members

        #region RepCap ConditionRegister

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply conditionRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "None")]
        QuestionableInstrumentSummaryStatusFlags IBP914XStatusQuestionableInstrumentSummary1.ConditionRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Constant None in simulation, with no cache involved.
                        QuestionableInstrumentSummaryStatusFlags value = (QuestionableInstrumentSummaryStatusFlags)Enum.Parse(typeof(QuestionableInstrumentSummaryStatusFlags), "None");

                        PollInstrumentErrors();
                        return value;
                    }

                    // The two families name this register differently. Model "9240" sends
                    // STAT:QUES:ISUM:COND?, while "9141" sends STAT:QUES:ISUM1:COND?. Both replies
                    // are parsed the same way.
                    if (InstrumentInFamily("Series9240"))
                        IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM:COND?\n");
                    else
                        IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM1:COND?\n");
                    // Either reply is read as one integer line and cast to the summary flags enum.
                    QuestionableInstrumentSummaryStatusFlags result = (QuestionableInstrumentSummaryStatusFlags)IO.FormattedIO.ReadLineInt64();
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply enableRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        int IBP914XStatusQuestionableInstrumentSummary1.EnableRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0. The cache is shared regardless of family, since no
                        // command is built in simulation.
                        int value = !GetCacheValue(out cachedValue) ? Convert.ToInt32("0") : (int)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Series9240 uses the unnumbered ISUM form; its branch reads, polls and
                    // returns before the ISUM1 form is reached.
                    if (InstrumentInFamily("Series9240"))
                    {
                        IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM:ENAB?\n");
                        int result;
                        IO.FormattedIO.Scanf("%d%*t", out result);
                        PollInstrumentErrors();
                        return result;
                    }
                    // Non-9240 models, such as those starting "91", use ISUM1.
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM1:ENAB?\n");
                    int result1;
                    IO.FormattedIO.Scanf("%d%*t", out result1);
                    PollInstrumentErrors();
                    return result1;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // The setter picks the same command name the getter uses for the family, so a
                    // value written can be read back through the same register.
                    if (InstrumentInFamily("Series9240"))
                    {
                        IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM:ENAB %d\n", value);
                        PollInstrumentErrors();
                        return;
                    }
                    // Non-9240 path: 5 gives "STAT:QUES:ISUM1:ENAB 5".
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM1:ENAB %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply eventRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "None")]
        QuestionableInstrumentSummaryStatusFlags IBP914XStatusQuestionableInstrumentSummary1.EventRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // Constant None in simulation.
                        QuestionableInstrumentSummaryStatusFlags value = (QuestionableInstrumentSummaryStatusFlags)Enum.Parse(typeof(QuestionableInstrumentSummaryStatusFlags), "None");

                        PollInstrumentErrors();
                        return value;
                    }

                    // Event query without :COND. The register name follows the same ISUM versus
                    // ISUM1 choice as ConditionRegister.
                    if (InstrumentInFamily("Series9240"))
                        IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM?\n");
                    else
                        IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM1?\n");
                    // Parsed as an integer line into the summary flags.
                    QuestionableInstrumentSummaryStatusFlags result = (QuestionableInstrumentSummaryStatusFlags)IO.FormattedIO.ReadLineInt64();
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        #endregion

        #region IBP914XStatusQuestionableInstrumentSummary2 Members

        #region RepCap ConditionRegister

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply conditionRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "None")]
        [NotSupported("Series9240")]
        QuestionableInstrumentSummaryStatusFlags IBP914XStatusQuestionableInstrumentSummary2.ConditionRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // The family check comes before the simulation branch, so a Series9240 session
                    // throws not-supported even when simulating. GetCurrentMethod supplies the
                    // name of the accessor that was running.
                    if (InstrumentInFamily("Series9240"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        QuestionableInstrumentSummaryStatusFlags value = (QuestionableInstrumentSummaryStatusFlags)Enum.Parse(typeof(QuestionableInstrumentSummaryStatusFlags), "None");

                        PollInstrumentErrors();
                        return value;
                    }

                    // Only models outside Series9240 reach this line, so the ISUM2 name is always
                    // used.
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM2:COND?\n");
                    QuestionableInstrumentSummaryStatusFlags result = (QuestionableInstrumentSummaryStatusFlags)IO.FormattedIO.ReadLineInt64();
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply enableRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        [NotSupported("Series9240")]
        int IBP914XStatusQuestionableInstrumentSummary2.EnableRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Rejects Series9240 before any cache or IO, as in the condition register
                    // above.
                    if (InstrumentInFamily("Series9240"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0, reached only on families that support this
                        // register.
                        int value = !GetCacheValue(out cachedValue) ? Convert.ToInt32("0") : (int)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the second summary enable mask in decimal.
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM2:ENAB?\n");
                    int result;
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // The setter applies the same family rule, so a Series9240 session cannot
                    // store a value here even in simulation.
                    if (InstrumentInFamily("Series9240"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Decimal formatting, so 3 gives "STAT:QUES:ISUM2:ENAB 3".
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM2:ENAB %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply eventRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "None")]
        [NotSupported("Series9240")]
        QuestionableInstrumentSummaryStatusFlags IBP914XStatusQuestionableInstrumentSummary2.EventRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Not supported on Series9240; the check runs before simulation.
                    if (InstrumentInFamily("Series9240"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        QuestionableInstrumentSummaryStatusFlags value = (QuestionableInstrumentSummaryStatusFlags)Enum.Parse(typeof(QuestionableInstrumentSummaryStatusFlags), "None");

                        PollInstrumentErrors();
                        return value;
                    }

                    // Event query for the second summary register; the reply is cast to the
                    // summary flags.
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM2?\n");
                    QuestionableInstrumentSummaryStatusFlags result = (QuestionableInstrumentSummaryStatusFlags)IO.FormattedIO.ReadLineInt64();
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        #endregion

        #region IBP914XStatusQuestionableInstrumentSummary3 Members

        #region RepCap ConditionRegister

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply conditionRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "None")]
        [NotSupported("Series9240")]
        QuestionableInstrumentSummaryStatusFlags IBP914XStatusQuestionableInstrumentSummary3.ConditionRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Same family gate as Summary2: Series9240 throws before simulation is
                    // considered.
                    if (InstrumentInFamily("Series9240"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        QuestionableInstrumentSummaryStatusFlags value = (QuestionableInstrumentSummaryStatusFlags)Enum.Parse(typeof(QuestionableInstrumentSummaryStatusFlags), "None");

                        PollInstrumentErrors();
                        return value;
                    }

                    // Condition query for the third summary register; only the other family
                    // reaches it.
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM3:COND?\n");
                    QuestionableInstrumentSummaryStatusFlags result = (QuestionableInstrumentSummaryStatusFlags)IO.FormattedIO.ReadLineInt64();
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply enableRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        [NotSupported("Series9240")]
        int IBP914XStatusQuestionableInstrumentSummary3.EnableRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Rejects Series9240 before the cache is read.
                    if (InstrumentInFamily("Series9240"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        int value = !GetCacheValue(out cachedValue) ? Convert.ToInt32("0") : (int)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the third summary enable mask as a decimal int.
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM3:ENAB?\n");
                    int result;
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Family check first, so Series9240 throws even in simulation.
                    if (InstrumentInFamily("Series9240"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Decimal, so 1 gives "STAT:QUES:ISUM3:ENAB 1".
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM3:ENAB %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply eventRegister state
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "None")]
        [NotSupported("Series9240")]
        QuestionableInstrumentSummaryStatusFlags IBP914XStatusQuestionableInstrumentSummary3.EventRegister
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Not supported on Series9240; checked before simulation.
                    if (InstrumentInFamily("Series9240"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        QuestionableInstrumentSummaryStatusFlags value = (QuestionableInstrumentSummaryStatusFlags)Enum.Parse(typeof(QuestionableInstrumentSummaryStatusFlags), "None");

                        PollInstrumentErrors();
                        return value;
                    }

                    // Event query for the third summary register, parsed like the others.
                    IO.FormattedIO.PrintfAndFlush("STAT:QUES:ISUM3?\n");
                    QuestionableInstrumentSummaryStatusFlags result = (QuestionableInstrumentSummaryStatusFlags)IO.FormattedIO.ReadLineInt64();
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        #endregion

        #region IBP914XDataLogger Members

        /// <summary>
        /// Description: Initiate the data logging system.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XDataLogger.Initiate()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Only initiates data logging. Start below is the separate command that triggers
                // it.
                IO.FormattedIO.PrintfAndFlush("INIT:IMM:DLOG\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply sampleInterval
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        double IBP914XDataLogger.SampleInterval
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0.0 until set.
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    IO.FormattedIO.PrintfAndFlush("SENS:DLOG:FUNC:TINT?\n");
                    double result;
                    // %f reads the reply as a floating-point number; the rest of the line is
                    // discarded.
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // %0.15g writes up to 15 significant digits, dropping trailing zeros: 0.1 goes
                    // out as "0.1" and 0.0025 as "0.0025".
                    IO.FormattedIO.PrintfAndFlush("SENS:DLOG:FUNC:TINT %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Description: Start and immediately triggers the data logging system.  This command generates a "DLOG" type trigger that can be detected and trigger an action if configured to do so.  Before this command is executed the Sample Interval, Channel Data and Single channel setting need to be set.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XDataLogger.Start()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Triggers the logger with no arguments. The interval and other settings must
                // already be configured, since this method sends nothing else.
                IO.FormattedIO.PrintfAndFlush("TRIG:DLOG:IMM\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Description: Cancel the data logging trigger system if it is currently running logging data.  Instructs the trigger system to go back the idle state.  Can be called at any time and has no effect when the device is not currently logging data.  Often used by a software UI to stop logging before it has finished its data acquisition.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XDataLogger.Stop()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Sent whether or not logging is running; nothing is read back.
                IO.FormattedIO.PrintfAndFlush("ABOR:DLOG\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply triggerSource
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "Bus")]
        TriggerSource IBP914XDataLogger.TriggerSource
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // The simulated default is the Bus member, parsed by name.
                        TriggerSource value = !GetCacheValue(out cachedValue) ? (TriggerSource)Enum.Parse(typeof(TriggerSource), "Bus") : (TriggerSource)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // The data-logger trigger source has its own command, separate from the list
                    // trigger source.
                    IO.FormattedIO.PrintfAndFlush("TRIG:DLOG:SOUR?\n");
                    TriggerSource result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // The enum is formatted with %s after the command.
                    IO.FormattedIO.PrintfAndFlush("TRIG:DLOG:SOUR %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        #endregion

        #region IBP914XDigital Members

        /// <summary>
        /// Description: Set the function of the digital I/O pins. Does not apply to pin 15 which is a trigger input/output only.
        /// </summary>
        /// <param name="pin">Pin Number</param>
        /// <param name="function">Select the function of the digital I/O pin.  "DIO" means the pin is used to signal data logging, but not input or output system data, "INHInput" means the pin is used for trigger input signals (such as inhibiting), "FAIL" means the pin is used for signaling errors and faults, and "Quiet" disconnects the pin entirely.</param>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XDigital.ConfigureFunction(int pin, DigitalPinFunction function)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // The pin number goes into the command header: pin 3 gives "SOUR:DIG:PIN3:FUNC "
                // followed by the formatted function. The driver does not check the pin range.
                IO.FormattedIO.PrintfAndFlush("SOUR:DIG:PIN%d:FUNC %s\n", pin, function);
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Description: Configures the polarity of the digital pins. Does not apply to pin 15 which is a trigger input/output only. If POS is configured then the rising edge of the pulse is active and the falling edge is inactive the length of the signal is determined by the Pulse State duration.  If NEG is configured then the falling edge of the pulse is active and the rising edge is inactive the length of the signal is determined by the Pulse State duration.
        /// </summary>
        /// <param name="pin">Pin number</param>
        /// <param name="polarity">Polarity of the pin signal.</param>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XDigital.ConfigurePolarity(int pin, DigitalPinPolarity polarity)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Built like ConfigureFunction: pin 2 gives "SOUR:DIG:PIN2:POL " plus the
                // formatted polarity.
                IO.FormattedIO.PrintfAndFlush("SOUR:DIG:PIN%d:POL %s\n", pin, polarity);
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply inhibitMode
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "Latching")]
        InhibitMode IBP914XDigital.InhibitMode
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // The simulated default is Latching, parsed by name.
                        InhibitMode value = !GetCacheValue(out cachedValue) ? (InhibitMode)Enum.Parse(typeof(InhibitMode), "Latching") : (InhibitMode)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the inhibit mode line into the InhibitMode enum.
                    IO.FormattedIO.PrintfAndFlush("OUTP:INH:MODE?\n");
                    InhibitMode result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // The enum is sent with %s after the command.
                    IO.FormattedIO.PrintfAndFlush("OUTP:INH:MODE %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Description: Returns the input data on the digital bits.  Value can be anything from 0 to 15
        /// </summary>
        /// <returns>Input data</returns>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "0")]
        byte IBP914XDigital.InputData
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // ConstantValue: simulated reads always return 0, whatever OutputData
                        // holds.
                        byte value = Convert.ToByte("0");

                        PollInstrumentErrors();
                        return value;
                    }

                    // Queries the digital input bits.
                    IO.FormattedIO.PrintfAndFlush("SOUR:DIG:INP:DATA?\n");
                    byte result;
                    // %d reads a decimal integer into a byte.
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply outputData
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        byte IBP914XDigital.OutputData
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0 until set. This value is separate from InputData,
                        // which stays 0 in simulation.
                        byte value = !GetCacheValue(out cachedValue) ? Convert.ToByte("0") : (byte)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the output data back from the instrument, not from a cache.
                    IO.FormattedIO.PrintfAndFlush("SOUR:DIG:OUTP:DATA?\n");
                    byte result;
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // The byte is written in decimal, so 5 gives "SOUR:DIG:OUTP:DATA 5".
                    IO.FormattedIO.PrintfAndFlush("SOUR:DIG:OUTP:DATA %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        #endregion

        #region IBP914XInstrument Members

        /// <summary>
        /// Description: Sets which channel is selected on the multichannel instruments. Multichannel instruments only let you perform action s on one channel at a time. all settings are saved separately for each channel so there is no need to reapply settings every time you change selected channels.
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "CH1")]
        [NotSupported("Series9240")]
        Channel IBP914XInstrument.SelectedChannel
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Series9240 models have no selectable channel and are rejected before
                    // simulation is considered.
                    if (InstrumentInFamily("Series9240"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // The simulated default is CH1.
                        Channel value = !GetCacheValue(out cachedValue) ? (Channel)Enum.Parse(typeof(Channel), "CH1") : (Channel)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the selected channel line into the Channel enum.
                    IO.FormattedIO.PrintfAndFlush("INST:SEL?\n");
                    Channel result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9240"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Changes which channel later commands apply to on the instrument.
                    IO.FormattedIO.PrintfAndFlush("INST:SEL %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Description: Queries the voltage and current settings of the channel. This returns the voltage and current settings of the channel irrespective of whether the output is enabled or not.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XInstrument.QueryChannel(out double voltage, out double current)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                // The test is inverted here: the real path comes first and returns, and simulation
                // falls through to the fixed values below.
                if (!Session.InitOptions.SimulationEnabled)
                {
                    // A single query returns both settings, so both out parameters come from one
                    // reply.
                    IO.FormattedIO.PrintfAndFlush("APPL?\n");
                    // %f,%f splits the reply at the comma: "12.5,0.75" gives voltage 12.5 and
                    // current 0.75.
                    IO.FormattedIO.Scanf("%f,%f%*t", out voltage, out current);
                    PollInstrumentErrors();
                    return;
                }
                // Simulation returns a fixed 25 and 1.5, not cached Level values. Every path that
                // returns must assign both out parameters.
                voltage = 25;
                current = 1.5;
                PollInstrumentErrors();
            }
        }

        #endregion

        #region IBP914XOutput Members

        #region RepCap ClearProtectionErrors

        /// <summary>
        /// Instructs the instrument to clear protection faults.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XOutput.ClearProtectionErrors()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Clears protection faults with one bare command; no state is read back.
                IO.FormattedIO.PrintfAndFlush("OUTP:PROT:CLE\n");
                PollInstrumentErrors();
            }
        }

        #endregion

        #region ConfigurePowerOnState

        /// <summary>
        /// Description: Configures the power on output state settings. This option determines what the instruments overall power output state and voltage and current settings will be when the instrument first powers on.
        /// </summary>
        /// <param name="state">Power on state</param>
        /// <param name="memoryLocation">Memory Location
        /// </param>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XOutput.ConfigurePowerOnState(PowerOnState state, int memoryLocation)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // memoryLocation is sent only with UserState. With UserState and 2, the formatted
                // state is followed by ",2"; for any other state the location is ignored.
                if (state == PowerOnState.UserState)
                    IO.FormattedIO.PrintfAndFlush("OUTPut:PON:STATe %s,%d\n", state, memoryLocation);
                else
                    IO.FormattedIO.PrintfAndFlush("OUTPut:PON:STATe %s\n", state);
                // Polled after either command form.
                PollInstrumentErrors();
            }
        }

        #endregion

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply enabled
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        bool IBP914XOutput.Enabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default true until set.
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the output state line as a bool.
                    IO.FormattedIO.PrintfAndFlush("OUTP:STAT?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sends the output state with %s. Turning the output on or off takes effect
                    // immediately on the instrument.
                    IO.FormattedIO.PrintfAndFlush("OUTP:STAT %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply mode
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "Off")]
        [NotSupported("Series9240")]
        OutputMode IBP914XOutput.Mode
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Series9240 models do not support this mode and are rejected before
                    // simulation.
                    if (InstrumentInFamily("Series9240"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // The simulated default is Off, parsed by name.
                        OutputMode value = !GetCacheValue(out cachedValue) ? (OutputMode)Enum.Parse(typeof(OutputMode), "Off") : (OutputMode)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // The mode is read from OUTP:PAIR?, parsed into OutputMode.
                    IO.FormattedIO.PrintfAndFlush("OUTP:PAIR?\n");
                    OutputMode result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9240"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written with the same OUTP:PAIR command the getter queries.
                    IO.FormattedIO.PrintfAndFlush("OUTP:PAIR %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        #region RepCap QueryPowerOnState

        /// <summary>
        /// Description: Queries the power on output state settings.
        /// </summary>
        /// <param name="state">Power on state</param>
        /// <param name="memoryLocation">Memory Location</param>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XOutput.QueryPowerOnState(out PowerOnState state, out int memoryLocation)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                // Both out parameters get values first, because every path, including simulation,
                // must assign them before returning. Simulation returns Disabled and 0.
                state = PowerOnState.Disabled;
                memoryLocation = 0;

                // Simulation returns the defaults just assigned, with no cache lookup.
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }

                IO.FormattedIO.PrintfAndFlush("OUTP:PON:STAT?\n");
                string poweronstate;
                // Reads the whole reply as text, since it may hold one field or two.
                IO.FormattedIO.Scanf("%[^\n]%*t", out poweronstate);
                // Splits on comma or semicolon and drops empty pieces, so "A,,3" yields two
                // fields. A null reply gives null fields, which reaches the throw below.
                string[] fields = poweronstate?.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                // A single field means a state with no location; memoryLocation stays 0.
                if (fields != null && fields.Length == 1)
                {
                    state = ConvertStringToEnum<PowerOnState>(fields[0]);
                    PollInstrumentErrors();
                    return;
                }
                // Two fields: a state and a location, so "<state>,3" gives memoryLocation 3. Zero
                // fields, or three or more, fall to the else branch and throw.
                if (fields != null && fields.Length == 2)
                {
                    state = ConvertStringToEnum<PowerOnState>(fields[0]);
                    // A non-numeric second field throws. TryParse would have left memoryLocation
                    // at 0, but the exception means the caller never sees it.
                    if (!Int32.TryParse(fields[1], out memoryLocation))
                        throw ErrorService.UnexpectedResponse();
                }
                else
                    throw ErrorService.UnexpectedResponse();
                // Reached only on the two-field success path; any throw above skips this poll.
                PollInstrumentErrors();
            }
        }

        #endregion

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply timerEnabled
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        bool IBP914XOutput.TimerEnabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default true until set.
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the timer enable state as a bool.
                    IO.FormattedIO.PrintfAndFlush("OUTP:TIM?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // The timer flag is sent with %s.
                    IO.FormattedIO.PrintfAndFlush("OUTP:TIM %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply timerRun
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "")]
        string IBP914XOutput.TimerRun
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Empty string until a simulated set stores a value.
                        string value = !GetCacheValue(out cachedValue) ? "" : (string)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // The timer count is returned as the raw reply text, not parsed into a
                    // duration.
                    IO.FormattedIO.PrintfAndFlush("OUTP:TIM:COUN?\n");
                    string result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    // Null is rejected before simulation, so the cache never holds null.
                    if (value == null)
                        throw new ArgumentNullException("value");

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // The caller's string is sent as-is, so it must already be in a form the
                    // instrument accepts.
                    IO.FormattedIO.PrintfAndFlush("OUTP:TIM:COUN %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply current state
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IBP914XOutputCurrent IBP914XOutput.Current
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this; the current members below work on whichever channel the
                    // instrument currently has selected.
                    return this;
                }
            }
        }

        /// <summary>
        /// Gets the BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply voltage state
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IBP914XOutputVoltage IBP914XOutput.Voltage
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this; the voltage members below share this object's session.
                    return this;
                }
            }
        }

        #endregion

        #region IBP914XOutputCurrent Members

        #region RepCap ClearOcp

        /// <summary>
        /// Description: Instructs the instrument to clear an OCP condition after the instrument is in CV mode.  If the instrument is still in CC mode when the command is executed the OCP condition is not cleared and the output is not turned on.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XOutputCurrent.ClearOCP()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Bare command. Whether the condition actually clears depends on the instrument
                // state, so check OCPTripped afterwards.
                IO.FormattedIO.PrintfAndFlush("SOUR:CURR:PROT:CLE\n");
                PollInstrumentErrors();
            }
        }

        #endregion

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply level
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        double IBP914XOutputCurrent.Level
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0.0, independent of Measure, which always returns 0 in
                        // simulation.
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the programmed current setpoint, not the measured current.
                    IO.FormattedIO.PrintfAndFlush("SOUR:CURR:LEV:IMM:AMPL?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // %0.15g writes the setpoint with up to 15 significant digits, so 1.5 goes out
                    // as "1.5".
                    IO.FormattedIO.PrintfAndFlush("SOUR:CURR:LEV:IMM:AMPL %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Description: Queries the instrument and returns the measured current.
        /// </summary>
        /// <returns>Measured current.</returns>
        [NimbusCompilerModified]
        [DriverMethod]
        double IBP914XOutputCurrent.Measure()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    // Simulation returns 0 regardless of Level, since there is nothing to measure.
                    PollInstrumentErrors();
                    return 0;
                }
                // Measures the actual DC output current, as opposed to the setpoint that Level
                // reads.
                IO.FormattedIO.PrintfAndFlush("MEAS:SCAL:CURR:DC?\n");
                double result;
                // Parsed as a float, and the rest of the reply line is dropped.
                IO.FormattedIO.Scanf("%f%*t", out result);
                PollInstrumentErrors();
                return result;
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply OCP-Enabled
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        bool IBP914XOutputCurrent.OCPEnabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default true until set.
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the over-current protection enable state.
                    IO.FormattedIO.PrintfAndFlush("SOUR:CURR:PROT:STAT?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sends the OCP flag with %s.
                    IO.FormattedIO.PrintfAndFlush("SOUR:CURR:PROT:STAT %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply OCP-Tripped
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "False")]
        bool IBP914XOutputCurrent.OCPTripped
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // ConstantValue false: simulation never reports a trip.
                        bool value = Convert.ToBoolean("False");

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the trip state as a bool from the reply line.
                    IO.FormattedIO.PrintfAndFlush("SOUR:CURR:PROT:TRIP?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply protectionLevel
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        double IBP914XOutputCurrent.ProtectionLevel
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0.0 until set.
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the OCP threshold as a float.
                    IO.FormattedIO.PrintfAndFlush("SOUR:CURR:PROT:LEV?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // 2.25 goes out as "SOUR:CURR:PROT:LEV 2.25". No comparison with Level happens
                    // in the driver.
                    IO.FormattedIO.PrintfAndFlush("SOUR:CURR:PROT:LEV %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply slewRate
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        double IBP914XOutputCurrent.SlewRate
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0.0 until set.
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the current slope as a float.
                    IO.FormattedIO.PrintfAndFlush("SOUR:CURR:SLOP?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written with 15 significant digits and no range check.
                    IO.FormattedIO.PrintfAndFlush("SOUR:CURR:SLOP %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        #endregion

        #region IBP914XOutputVoltage Members

        #region RepCap ClearOvp

        /// <summary>
        /// Description: Instructs the instrument to clear an OVP condition after the instrument is in CC mode.  If the instrument is still CV mode when the command is executed the OVP condition is not cleared and the output is not turned on.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XOutputVoltage.ClearOVP()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Bare command. Whether the OVP condition clears depends on the instrument, so
                // read OVPTripped afterwards.
                IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:PROT:CLE\n");
                PollInstrumentErrors();
            }
        }

        #endregion

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply level
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        double IBP914XOutputVoltage.Level
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0.0 until set.
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the programmed voltage setpoint, not the measured value.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:LEV:IMM:AMPL?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // 12.5 goes out as "SOUR:VOLT:LEV:IMM:AMPL 12.5". The driver does not compare
                    // it with Minimum or Maximum.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:LEV:IMM:AMPL %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply maximum
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        double IBP914XOutputVoltage.Maximum
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0.0, kept in its own cache slot separate from Minimum.
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the voltage upper limit as a float.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:MAX?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written with 15 significant digits. The driver does not check that it
                    // exceeds Minimum.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:MAX %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Description: Queries the instrument and returns the measured voltage.
        /// </summary>
        /// <returns>Measured voltage</returns>
        [NimbusCompilerModified]
        [DriverMethod]
        double IBP914XOutputVoltage.Measure()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    // Simulation returns 0 regardless of the simulated Level.
                    PollInstrumentErrors();
                    return 0;
                }
                // Measures the actual DC output voltage.
                IO.FormattedIO.PrintfAndFlush("MEAS:SCAL:VOLT:DC?\n");
                double result;
                IO.FormattedIO.Scanf("%f%*t", out result);
                PollInstrumentErrors();
                return result;
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply minimum
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        double IBP914XOutputVoltage.Minimum
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0.0 until set.
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the voltage lower limit as a float.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:MIN?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sent as given, with no ordering check against Maximum.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:MIN %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply OVP-Tripped
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "False")]
        bool IBP914XOutputVoltage.OVPTripped
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // ConstantValue false: a simulated OVP trip is never reported.
                        bool value = Convert.ToBoolean("False");

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the OVP trip state as a bool.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:PROT:TRIP?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply protectionLevel
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        double IBP914XOutputVoltage.ProtectionLevel
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0.0 until set.
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the OVP threshold as a float.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:PROT:LEV:AMPL?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // 30 goes out as "SOUR:VOLT:PROT:LEV:AMPL 30", since %g drops trailing zeros.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:PROT:LEV:AMPL %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply slewRate
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        double IBP914XOutputVoltage.SlewRate
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0.0 until set.
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the voltage slope as a float.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:SLOP?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written with up to 15 significant digits.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:SLOP %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply voltageSenseEnabled
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        bool IBP914XOutputVoltage.VoltageSenseEnabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default true until set.
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the voltage-sense flag as a bool.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:SENS?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sends the sense flag with %s.
                    IO.FormattedIO.PrintfAndFlush("SOUR:VOLT:SENS %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        #endregion

        #region IBP914XList Members

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply beginningOfStepTriggerEnabled
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        bool IBP914XList.BeginningOfStepTriggerEnabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default true until set.
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the beginning-of-step trigger output flag for the list.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:TOUT:BOST:DATA?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sends the flag with %s. It applies to the list state on the instrument, not
                    // per channel here.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:TOUT:BOST:DATA %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply endOfStepTriggerEnabled
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        bool IBP914XList.EndOfStepTriggerEnabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default true, in its own cache slot separate from the
                        // beginning-of-step flag.
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the end-of-step trigger output flag.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:TOUT:EOST:DATA?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sends the end-of-step flag with %s.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:TOUT:EOST:DATA %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Description: Configure continuous trigger mode for list mode outputs to true to continuously re-arm a list operation after it completes and generates an end of list trigger.	The INIT[:IMM] command controls the running state of the list triggering system and will still need to be called if you want the list trigger system to run continuously.	You cannot enable continuous triggering while a list is already running.
        /// </summary>
        /// <param name="channel">Output channel.</param>
        /// <param name="enabled">Boolean value indicating if to enable continuous triggering.</param>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XList.ConfigureContinuousTrigger(Channel channel, bool enabled)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                //Some instruments don't accept the channel parameter
                if (InstrumentInFamily("Series9240"))
                {
                    // Series9240 models take only the flag. The channel argument is dropped, and
                    // the method returns before the two-argument form.
                    IO.FormattedIO.PrintfAndFlush("INIT:CONT %s\n", enabled);
                    PollInstrumentErrors();
                    return;
                }
                // Other models receive the channel and then the flag, separated by a comma.
                IO.FormattedIO.PrintfAndFlush("INIT:CONT %s,%s\n", channel, enabled);
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Description: Disable list mode. All list mode output changes are stopped and the instrument is placed into normal fixed output mode.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XList.Disable()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Switches the output back to fixed mode, the counterpart of Enable below.
                IO.FormattedIO.PrintfAndFlush("OUTP:MODE FIX\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply dwell
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        double IBP914XList.Dwell
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0.0 until set.
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the step dwell as a float.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:DWEL?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // 0.5 goes out as "SOUR:LIST:DWEL 0.5".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:DWEL %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Description: Enable one of the two list mode execution engines by specifying the corresponding list number.  Makes the channel output state sensitive to the list current and voltage settings and responsive to list trigger events.  Triggers are configured to be read o ff the configured trigger bus (such as USB or LAN) and can optionally be read off the BNC trigger terminal or the digital IO BNC terminal. 
        /// </summary>
        /// <param name="list">List number.</param>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XList.Enable(int list)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // The list number follows a comma, so list 2 gives "OUTP:MODE LIST,2". No range
                // check happens in the driver.
                IO.FormattedIO.PrintfAndFlush("OUTP:MODE LIST,%d\n", list);
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply nextList
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        int IBP914XList.NextList
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0 until set.
                        int value = !GetCacheValue(out cachedValue) ? Convert.ToInt32("0") : (int)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the next-list number as a decimal int.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:NEXT?\n");
                    int result;
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // 1 gives "SOUR:LIST:NEXT 1".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:NEXT %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply pace
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "Trigger")]
        ListPace IBP914XList.Pace
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // The simulated default is the Trigger member, parsed by name.
                        ListPace value = !GetCacheValue(out cachedValue) ? (ListPace)Enum.Parse(typeof(ListPace), "Trigger") : (ListPace)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // The pace is read from SOUR:LIST:STEP?, parsed into ListPace.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:STEP?\n");
                    ListPace result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written with the same command name the getter queries.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:STEP %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply repeatCount
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        int IBP914XList.RepeatCount
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0 until set.
                        int value = !GetCacheValue(out cachedValue) ? Convert.ToInt32("0") : (int)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the repeat count as a decimal int.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:COUN?\n");
                    int result;
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // 10 gives "SOUR:LIST:COUN 10".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:COUN %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Description: Saves the current instrument state to the currently selected list number. This command should not be sent while a list is actively running.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XList.Save()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Saves to whatever list SelectedList last chose, so set that first.
                IO.FormattedIO.PrintfAndFlush("SOUR:LIST:SAVE\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply selectedList
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        int IBP914XList.SelectedList
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0 until set.
                        int value = !GetCacheValue(out cachedValue) ? Convert.ToInt32("0") : (int)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads which list later list commands apply to.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:NUMB?\n");
                    int result;
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Changing this redirects later step, dwell and Save commands to another list.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:NUMB %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply selectedStep
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        int IBP914XList.SelectedStep
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0 until set.
                        int value = !GetCacheValue(out cachedValue) ? Convert.ToInt32("0") : (int)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the selected step number as a decimal int.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:STEP:NUMBER?\n");
                    int result;
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Selects the step that StepCurrent and StepVoltage then read and write.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:STEP:NUMBER %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Description: Initiates the list trigger system on the specified channel.
        /// </summary>
        /// <param name="channel">Channel to start</param>
        [NimbusCompilerModified]
        [DriverMethod]
        void IBP914XList.Start(Channel channel)
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // The channel is appended on every model, unlike Abort and
                // ConfigureContinuousTrigger, which drop it for Series9240.
                IO.FormattedIO.PrintfAndFlush("INIT:IMM %s\n", channel);
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply stepCurrent
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        double IBP914XList.StepCurrent
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0.0 until set.
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the current of the step chosen by SelectedStep.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:CURR:LEV?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written with up to 15 significant digits to the currently selected step.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:CURR:LEV %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply stepVoltage
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        double IBP914XList.StepVoltage
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default 0.0 until set.
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the voltage of the currently selected step.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:VOLT:LEV?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // 5 goes out as "SOUR:LIST:VOLT:LEV 5".
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:VOLT:LEV %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply terminateState
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "DC")]
        ListTerminateState IBP914XList.TerminateState
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // The simulated default is the DC member, parsed by name.
                        ListTerminateState value = !GetCacheValue(out cachedValue) ? (ListTerminateState)Enum.Parse(typeof(ListTerminateState), "DC") : (ListTerminateState)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the list termination state into ListTerminateState.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:TERM:LAST?\n");
                    ListTerminateState result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // The enum is sent with %s after the command.
                    IO.FormattedIO.PrintfAndFlush("SOUR:LIST:TERM:LAST %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply triggerSource
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "Bus")]
        TriggerSource IBP914XList.TriggerSource
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // The simulated default is Bus. This cache slot is separate from the
                        // data-logger and battery-test trigger sources.
                        TriggerSource value = !GetCacheValue(out cachedValue) ? (TriggerSource)Enum.Parse(typeof(TriggerSource), "Bus") : (TriggerSource)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // The list uses the sequence trigger source, a different command from the data
                    // logger's.
                    IO.FormattedIO.PrintfAndFlush("TRIG:SEQ:SOUR?\n");
                    TriggerSource result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written with the same TRIG:SEQ:SOUR command the getter reads.
                    IO.FormattedIO.PrintfAndFlush("TRIG:SEQ:SOUR %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        #endregion

        #region IBP914XBatteryTest Members

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply aHLoggingEnabled
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        [NotSupported("Series9140")]
        bool IBP914XBatteryTest.AHLoggingEnabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // The battery test is rejected for models starting "91". The check precedes
                    // simulation, so those sessions throw even when simulating.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default true, reached only by families that pass the check
                        // above.
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the amp-hour logging flag as a bool.
                    IO.FormattedIO.PrintfAndFlush("BATT:CONF:AH?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sends the flag with %s after the family check has passed.
                    IO.FormattedIO.PrintfAndFlush("BATT:CONF:AH %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply chargeModeEnabled
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        [NotSupported("Series9140")]
        bool IBP914XBatteryTest.ChargeModeEnabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Series9140 models throw before any cache or IO.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the battery-mode enable flag.
                    IO.FormattedIO.PrintfAndFlush("BATT:MOD:ENAB?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sends the enable flag with %s.
                    IO.FormattedIO.PrintfAndFlush("BATT:MOD:ENAB %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply current
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        [NotSupported("Series9140")]
        double IBP914XBatteryTest.Current
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Rejected for Series9140 before the simulation branch.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the battery-test current as a float.
                    IO.FormattedIO.PrintfAndFlush("BATT:MOD:CURR?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written with up to 15 significant digits, with no range check.
                    IO.FormattedIO.PrintfAndFlush("BATT:MOD:CURR %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply endCurrent
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        [NotSupported("Series9140")]
        double IBP914XBatteryTest.EndCurrent
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Series9140 is rejected first.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the end-current threshold as a float.
                    IO.FormattedIO.PrintfAndFlush("BATT:MOD:END:CURR?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // 0.05 goes out as "BATT:MOD:END:CURR 0.05".
                    IO.FormattedIO.PrintfAndFlush("BATT:MOD:END:CURR %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply endDelay
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        [NotSupported("Series9140")]
        int IBP914XBatteryTest.EndDelay
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Family check before simulation.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        int value = !GetCacheValue(out cachedValue) ? Convert.ToInt32("0") : (int)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // The end delay is an int, so it is read with %d, not %f.
                    IO.FormattedIO.PrintfAndFlush("BATT:MOD:END:DEL?\n");
                    int result;
                    IO.FormattedIO.Scanf("%d%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written as a decimal integer, so 30 gives "BATT:MOD:END:DEL 30".
                    IO.FormattedIO.PrintfAndFlush("BATT:MOD:END:DEL %d\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply isRunning
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.ConstantValue, Default = "True")]
        [NotSupported("Series9140")]
        bool IBP914XBatteryTest.IsRunning
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Rejected for Series9140 before the constant simulated value.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        // ConstantValue true: in simulation the test always reports running, even
                        // after Stop.
                        bool value = Convert.ToBoolean("True");

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the battery test state as a bool.
                    IO.FormattedIO.PrintfAndFlush("BATT:STAT?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply sampleTime
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        [NotSupported("Series9140")]
        double IBP914XBatteryTest.SampleTime
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Family check first.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the sample time as a float.
                    IO.FormattedIO.PrintfAndFlush("BATT:CONF:SAMPL?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written with up to 15 significant digits.
                    IO.FormattedIO.PrintfAndFlush("BATT:CONF:SAMPL %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Description: Starts a battery test.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        [NotSupported("Series9140")]
        void IBP914XBatteryTest.Start()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Series9140 models cannot start a battery test, even in simulation.
                if (InstrumentInFamily("Series9140"))
                    throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // Starting writes state 1 to the same command that Stop sets to 0.
                IO.FormattedIO.PrintfAndFlush("BATT:MOD:STAT 1\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Description: Stop a battery test.
        /// </summary>
        [NimbusCompilerModified]
        [DriverMethod]
        [NotSupported("Series9140")]
        void IBP914XBatteryTest.Stop()
        {
            using (AcquireLock() as IDisposable)
            {
                CheckDisposed();

                // Same family rule as Start.
                if (InstrumentInFamily("Series9140"))
                    throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                if (Session.InitOptions.SimulationEnabled)
                {
                    PollInstrumentErrors();
                    return;
                }
                // State 0 stops the test; nothing is read back to confirm it.
                IO.FormattedIO.PrintfAndFlush("BATT:MOD:STAT 0\n");
                PollInstrumentErrors();
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply triggerSource
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "Bus")]
        [NotSupported("Series9140")]
        TriggerSource IBP914XBatteryTest.TriggerSource
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Family check before the simulation cache.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        // Simulated default Bus, in a cache slot separate from the list and logger
                        // trigger sources.
                        TriggerSource value = !GetCacheValue(out cachedValue) ? (TriggerSource)Enum.Parse(typeof(TriggerSource), "Bus") : (TriggerSource)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // The battery test has its own trigger-source command.
                    IO.FormattedIO.PrintfAndFlush("BATT:CONF:TRIG:SOUR?\n");
                    TriggerSource result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // The enum is sent with %s.
                    IO.FormattedIO.PrintfAndFlush("BATT:CONF:TRIG:SOUR %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply voltage
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        [NotSupported("Series9140")]
        double IBP914XBatteryTest.Voltage
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Series9140 is rejected first.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the battery-test voltage as a float.
                    IO.FormattedIO.PrintfAndFlush("BATT:MOD:VOLT?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written with up to 15 significant digits.
                    IO.FormattedIO.PrintfAndFlush("BATT:MOD:VOLT %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply WHLoggingEnabled
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        [NotSupported("Series9140")]
        bool IBP914XBatteryTest.WHLoggingEnabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Family check before simulation.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the watt-hour logging flag as a bool.
                    IO.FormattedIO.PrintfAndFlush("BATT:CONF:WH?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sends the watt-hour flag with %s.
                    IO.FormattedIO.PrintfAndFlush("BATT:CONF:WH %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply FailSafe
        /// </summary>
        [DriverProperty(SuppressPollInstrumentErrors = true)]
        IBP914XBatteryTestFailSafe IBP914XBatteryTest.FailSafe
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Returns this. The fail-safe members below apply the Series9140 check
                    // themselves, but this getter does not.
                    return this;
                }
            }
        }

        #endregion

        #region IBP914XBatteryTestFailSafe Members

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply aHValue
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        [NotSupported("Series9140")]
        double IBP914XBatteryTestFailSafe.AHValue
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Rejected for Series9140 before any cache or IO.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the fail-safe amp-hour limit as a float.
                    IO.FormattedIO.PrintfAndFlush("BATT:FAILSAF:A?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written with up to 15 significant digits.
                    IO.FormattedIO.PrintfAndFlush("BATT:FAILSAF:A %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply enabled
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "True")]
        [NotSupported("Series9140")]
        bool IBP914XBatteryTestFailSafe.Enabled
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Family check first.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        bool value = !GetCacheValue(out cachedValue) ? Convert.ToBoolean("True") : (bool)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads whether the fail-safe is enabled.
                    IO.FormattedIO.PrintfAndFlush("BATT:FAILSAF:STAT?\n");
                    bool result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Sends the fail-safe flag with %s.
                    IO.FormattedIO.PrintfAndFlush("BATT:FAILSAF:STAT %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply overVoltageProtection
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        [NotSupported("Series9140")]
        double IBP914XBatteryTestFailSafe.OverVoltageProtection
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Series9140 is rejected before simulation.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the fail-safe over-voltage value as a float.
                    IO.FormattedIO.PrintfAndFlush("BATT:FAILSAF:OVP?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // 14.4 goes out as "BATT:FAILSAF:OVP 14.4".
                    IO.FormattedIO.PrintfAndFlush("BATT:FAILSAF:OVP %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply time
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "")]
        [NotSupported("Series9140")]
        string IBP914XBatteryTestFailSafe.Time
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Family check first, so a Series9140 session never reads the cache.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        string value = !GetCacheValue(out cachedValue) ? "" : (string)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Returns the fail-safe time as raw reply text, not as a parsed duration.
                    IO.FormattedIO.PrintfAndFlush("BATT:FAILSAF:TIM?\n");
                    string result;
                    IO.FormattedIO.Scanf("%[^\n]%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Here the family check runs before the null check, so a Series9140 session
                    // given null gets not-supported rather than ArgumentNullException.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    // Null is refused before simulation, so the cached value is never null.
                    if (value == null)
                        throw new ArgumentNullException("value");

                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // The caller's string is sent unchanged.
                    IO.FormattedIO.PrintfAndFlush("BATT:FAILSAF:TIM %s\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        /// <summary>
        /// Gets/Sets BK Precision Model 9140, 9141, 9142, 9200, 9201, and 9202 programmable power supply WHValue
        /// </summary>
        [DriverProperty]
        [Simulation(SimulationMode.LastValue, Default = "0")]
        [NotSupported("Series9140")]
        double IBP914XBatteryTestFailSafe.WHValue
        {
            [NimbusCompilerModified]
            get
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    // Rejected for Series9140 before any cache or IO.
                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        object cachedValue;
                        double value = !GetCacheValue(out cachedValue) ? Convert.ToDouble("0") : (double)cachedValue;

                        PollInstrumentErrors();
                        return value;
                    }

                    // Reads the fail-safe watt-hour limit as a float.
                    IO.FormattedIO.PrintfAndFlush("BATT:FAILSAF:W?\n");
                    double result;
                    IO.FormattedIO.Scanf("%f%*t", out result);
                    PollInstrumentErrors();
                    return result;
                }
            }
            [NimbusCompilerModified]
            set
            {
                using (AcquireLock() as IDisposable)
                {
                    CheckDisposed();

                    if (InstrumentInFamily("Series9140"))
                        throw ErrorService.OperationNotSupportedForModel(GetType().Name, MethodBase.GetCurrentMethod().Name, Session.InstrumentModel);
                    if (Session.InitOptions.SimulationEnabled)
                    {
                        UpdateCacheValue(value);

                        PollInstrumentErrors();
                        return;
                    }

                    // Written with up to 15 significant digits, after the family and simulation
                    // checks.
                    IO.FormattedIO.PrintfAndFlush("BATT:FAILSAF:W %0.15g\n", value);
                    PollInstrumentErrors();
                }
            }
        }

        #endregion
    }
}
