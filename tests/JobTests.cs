/*
 * Tests each area of the IVI.NET driver, with one xUnit fact per area. Most facts open a Bench,
 * reach a driver subsystem through bench.Driver, write properties and read them back, and then
 * check side effects. Each Send pushes a line to the instrument side, such as a malformed command
 * or a register value. Each Ask returns the argument text the instrument side recorded for a
 * command, and an empty string for a command sent with no argument. Options of
 * "QueryInstrStatus=true" make the driver report queued instrument errors as
 * InstrumentStatusException, so a rejected command fails the fact. OpenAndClose builds its own
 * PowerSupply, Simulation runs without one, and OnAnotherThread probes the session lock from a
 * second thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Instrument;
using Ivi.DCPwr;
using Ivi.Driver;
using Xunit;

namespace FenveRex.BP914X.Tests
{
    /// <summary>
    /// One test for each of the driver's jobs, against the device stand-in (or in simulation, for simulation).
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Opens three sessions in turn against one PowerSupply, so instrument-side state outlives
        /// each driver. The second driver passes false for both idQuery and reset and still reads
        /// the 5 V set by the first. The third passes reset true and reads 0. After each Close or
        /// Dispose, any subsystem access must throw ObjectDisposedException.
        /// </summary>
        [Fact]
        public void OpenAndClose()
        {
            // The model assertion below expects "9142" back, so the second argument sets the model
            // the instrument side identifies as. supply.Port gives the TCP port that the resource
            // string is built from.
            using (PowerSupply supply = new PowerSupply(0, "9142"))
            {
                // Builds a socket resource string for the local port. For example, port 5025 gives
                // "TCPIP0::localhost::5025::SOCKET".
                string resource = string.Format("TCPIP0::localhost::{0}::SOCKET", supply.Port);
                // The arguments follow the IVI.NET constructor order: resource, idQuery, reset,
                // then an optional options string.
                BP914X driver = new BP914X(resource, true, true);
                Assert.Equal("9142", driver.Identity.InstrumentModel);
                driver.Output.Voltage.Level = 5;
                driver.Close();
                // The getter is wrapped in a lambda that returns its value, because Assert.Throws
                // cannot take a property directly.
                Assert.Throws<ObjectDisposedException>(() => driver.Output);

                // There is no reset here, so the voltage written by the previous session must
                // still be on the instrument side. The options string turns on error polling for
                // this session only.
                driver = new BP914X(resource, false, false, "QueryInstrStatus=true");
                Assert.True(driver.DriverOperation.QueryInstrumentStatus);
                Assert.Equal(5, driver.Output.Voltage.Level);
                driver.Dispose();
                Assert.Throws<ObjectDisposedException>(() => driver.Identity);

                // This overload adds the IVI lock type and access key ahead of the options string.
                // RangeCheck=false must read back false. Because reset is true, the level returns
                // to 0.
                driver = new BP914X(resource, true, true, LockType.None, string.Empty, "RangeCheck=false");
                Assert.False(driver.DriverOperation.RangeCheck);
                Assert.Equal(0, driver.Output.Voltage.Level);
                driver.Close();
            }
        }

        /// <summary>
        /// Checks the driver's fixed identity strings against the instrument ones read from a Bench
        /// built without a model argument, which reports model 9141.
        /// </summary>
        [Fact]
        public void Identity()
        {
            using (Bench bench = new Bench())
            {
                IIviDriverIdentity identity = bench.Driver.Identity;
                Assert.Equal("B&K Precision", identity.InstrumentManufacturer);
                Assert.Equal("9141", identity.InstrumentModel);
                Assert.Equal("1.00", identity.InstrumentFirmwareRevision);
                Assert.Equal("BP914X", identity.Identifier);
                Assert.Equal("IVI.NET driver for the BK Precision 9140 and 9240 families of programmable power supplies", identity.Description);
                Assert.Equal("FenveRex", identity.Vendor);
                Assert.Equal("1.0.0", identity.Revision);
                Assert.Equal(3, identity.SpecificationMajorVersion);
                Assert.Equal(0, identity.SpecificationMinorVersion);
                // The comparison is ordered, so the driver must list the supported models in
                // exactly this sequence.
                Assert.Equal(new[] { "9140", "9141", "9142", "9240", "9241", "9242" }, identity.GetSupportedInstrumentModels());
                // The driver must claim only the base and software-trigger DC power capability
                // groups.
                Assert.Equal(new[] { "IviDCPwrBase", "IviDCPwrSoftwareTrigger" }, identity.GetGroupCapabilities());
            }
        }

        [Fact]
        public void DriverOperation()
        {
            // The DriverSetup value itself contains '='. The assertion below expects the whole
            // "Trace=on" as the value, so the option parser must not split it again.
            using (Bench bench = new Bench(options: "Cache=false, DriverSetup=Trace=on"))
            {
                IIviDriverOperation operation = bench.Driver.DriverOperation;
                Assert.False(operation.Cache);
                operation.Cache = true;
                Assert.True(operation.Cache);
                operation.QueryInstrumentStatus = true;
                Assert.True(operation.QueryInstrumentStatus);
                operation.RangeCheck = false;
                Assert.False(operation.RangeCheck);
                // The session was opened from a resource string rather than a logical name, so
                // LogicalName must be empty.
                Assert.Equal(string.Empty, operation.LogicalName);
                Assert.Equal(bench.Resource, operation.IOResourceDescriptor);
                Assert.Equal("Trace=on", operation.DriverSetup);

                // 7 V goes to the instrument before simulation starts. In simulation, 3 V is
                // written and read back. InvalidateAllAttributes makes the next simulated read
                // give 0. Turning simulation off then reads 7 again, showing the simulated write
                // never reached the instrument side.
                bench.Driver.Output.Voltage.Level = 7;
                operation.Simulate = true;
                Assert.True(operation.Simulate);
                bench.Driver.Output.Voltage.Level = 3;
                Assert.Equal(3, bench.Driver.Output.Voltage.Level);
                operation.InvalidateAllAttributes();
                Assert.Equal(0, bench.Driver.Output.Voltage.Level);
                operation.Simulate = false;
                Assert.Equal(7, bench.Driver.Output.Voltage.Level);

                // These calls only have to complete without throwing. Each empty handler is added
                // and removed again, so no event is left subscribed.
                operation.ResetInterchangeCheck();
                EventHandler<WarningEventArgs> warning = (sender, e) => { };
                EventHandler<CoercionEventArgs> coercion = (sender, e) => { };
                EventHandler<InterchangeCheckWarningEventArgs> interchange = (sender, e) => { };
                operation.Warning += warning;
                operation.Coercion += coercion;
                operation.InterchangeCheckWarning += interchange;
                operation.Warning -= warning;
                operation.Coercion -= coercion;
                operation.InterchangeCheckWarning -= interchange;
            }
        }

        /// <summary>
        /// Both reset calls must bring a 5 V level back to 0. The error queue must report a syntax
        /// error once and then "No error". The session lock must block a second thread until it is
        /// released. Disable must leave the driver as unusable as Close does.
        /// </summary>
        [Fact]
        public void Utility()
        {
            using (Bench bench = new Bench())
            {
                IIviDriverUtility utility = bench.Driver.Utility;
                bench.Driver.Output.Voltage.Level = 5;
                utility.Reset();
                Assert.Equal(0, bench.Driver.Output.Voltage.Level);
                bench.Driver.Output.Voltage.Level = 5;
                utility.ResetWithDefaults();
                Assert.Equal(0, bench.Driver.Output.Voltage.Level);

                // "VOLT$" is not a valid header, so the instrument side queues error -102 without
                // any driver call.
                bench.Send("VOLT$ 5");
                Assert.Equal(new ErrorQueryResult(-102, "Syntax error"), utility.ErrorQuery());
                // The second query returns "No error", which shows that ErrorQuery removes the
                // entry it reads rather than peeking at it.
                Assert.Equal(new ErrorQueryResult(0, "No error"), utility.ErrorQuery());
                Assert.Equal(0, utility.SelfTest().Code);

                // The lock is disposed as soon as it is taken. A successful attempt therefore
                // never keeps the lock past the call.
                Action lockWithin50ms = () => utility.Lock(PrecisionTimeSpan.FromMilliseconds(50)).Dispose();
                // This thread holds the lock while the other thread tries for 50 ms. The other
                // thread must get TimeoutException instead of waiting forever.
                using (utility.Lock())
                {
                    Assert.IsType<TimeoutException>(OnAnotherThread(lockWithin50ms));
                }
                // After the using block releases the lock, the same attempt must succeed, and
                // OnAnotherThread then returns null.
                Assert.Null(OnAnotherThread(lockWithin50ms));

                // After Disable, the driver must reject subsystem access the same way a closed
                // driver does.
                utility.Disable();
                Assert.Throws<ObjectDisposedException>(() => bench.Driver.Output);
            }
        }

        /// <summary>
        /// Runs the action on a new thread and returns the exception it threw, or null if it
        /// finished normally. Join blocks until that thread ends. This makes the captured exception
        /// complete and visible to the caller before it is returned.
        /// </summary>
        private static Exception OnAnotherThread(Action action)
        {
            Exception exception = null;
            // Record.Exception catches anything the action throws. A failure therefore comes back
            // as a value instead of ending the worker thread unhandled.
            Thread thread = new Thread(() => exception = Record.Exception(action));
            thread.Start();
            thread.Join();
            return exception;
        }

        /// <summary>
        /// Checks that with status polling on, an error already queued on the instrument side is
        /// reported by the next driver write. With polling off, the same error passes unnoticed.
        /// </summary>
        [Fact]
        public void ErrorPolling()
        {
            using (Bench bench = new Bench(options: "QueryInstrStatus=true"))
            {
                bench.Driver.Output.Voltage.Level = 5;
                // Queues error -102 on the instrument side, separate from anything the driver
                // sends.
                bench.Send("VOLT$ 6");
                // The write of 6 is valid, yet it throws with the earlier error's code, because
                // polling runs after the command and reads whatever is queued.
                InstrumentStatusException error = Assert.Throws<InstrumentStatusException>(() => bench.Driver.Output.Voltage.Level = 6);
                Assert.Equal(-102, error.Code);
                // The level still reads 6, so the write was applied before the error surfaced.
                // This read does not throw, so the poll consumed the queued error.
                Assert.Equal(6, bench.Driver.Output.Voltage.Level);

                bench.Driver.DriverOperation.QueryInstrumentStatus = false;
                // The same malformed line is queued again. With polling off, the following write
                // must complete without an exception.
                bench.Send("VOLT$ 7");
                bench.Driver.Output.Voltage.Level = 7;
            }
        }

        /// <summary>
        /// Runs with no instrument side: the resource names port 5025, but Simulate=true keeps the
        /// driver off the socket. DriverSetup=Model=9242 picks the reported model. Written settings
        /// read back as written. BatteryTest.TriggerSource is never written here and must read Bus.
        /// </summary>
        [Fact]
        public void Simulation()
        {
            BP914X driver = new BP914X("TCPIP0::localhost::5025::SOCKET", true, true, "Simulate=true, DriverSetup=Model=9242");
            Assert.Equal("9242", driver.Identity.InstrumentModel);
            driver.Output.Voltage.Level = 12;
            driver.Output.Current.Level = 2;
            driver.Status.StatusByte.EnableRegister = 1;
            driver.Status.StandardEvent.EnableRegister = 2;
            driver.Status.Questionable.EnableRegister = 3;
            driver.Status.Questionable.Instrument.EnableRegister = 4;
            driver.Status.Questionable.Instrument.Summary1.EnableRegister = 5;
            driver.DataLogger.TriggerSource = TriggerSource.External;
            driver.List.TriggerSource = TriggerSource.Immediate;
            driver.Output.Enabled = false;
            driver.BatteryTest.FailSafe.Enabled = true;
            Assert.Equal(12, driver.Output.Voltage.Level);
            Assert.Equal(2, driver.Output.Current.Level);
            Assert.Equal(1, driver.Status.StatusByte.EnableRegister);
            Assert.Equal(2, driver.Status.StandardEvent.EnableRegister);
            Assert.Equal(3, driver.Status.Questionable.EnableRegister);
            Assert.Equal(4, driver.Status.Questionable.Instrument.EnableRegister);
            Assert.Equal(5, driver.Status.Questionable.Instrument.Summary1.EnableRegister);
            Assert.Equal(TriggerSource.External, driver.DataLogger.TriggerSource);
            Assert.Equal(TriggerSource.Immediate, driver.List.TriggerSource);
            Assert.Equal(TriggerSource.Bus, driver.BatteryTest.TriggerSource);
            Assert.False(driver.Output.Enabled);
            Assert.True(driver.BatteryTest.FailSafe.Enabled);

            // These values are fixed by simulation rather than by earlier writes. QueryChannel
            // must give 25 and 1.5 even though 12 and 2 were set.
            Assert.Equal("1999.0", driver.System.ScpiVersion);
            Assert.True(driver.BatteryTest.IsRunning);
            driver.Instrument.QueryChannel(out double voltage, out double current);
            Assert.Equal(new[] { 25, 1.5 }, new[] { voltage, current });
            // A session opened in simulation must refuse to leave it, and the attempt throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => driver.DriverOperation.Simulate = false);
            driver.Close();

            // The option name is matched regardless of case, and "1" counts as true. With no Model
            // setup, the simulated model defaults to 9140.
            driver = new BP914X("TCPIP0::localhost::5025::SOCKET", false, false, "simulate=1");
            Assert.Equal("9140", driver.Identity.InstrumentModel);
            driver.Close();
        }

        /// <summary>
        /// Writes and reads back the system settings. Then the action methods are checked through
        /// what the instrument side recorded.
        /// </summary>
        [Fact]
        public void SystemSettings()
        {
            using (Bench bench = new Bench(options: "QueryInstrStatus=true"))
            {
                IBP914XSystem system = bench.Driver.System;
                system.BeeperEnabled = false;
                system.Date = "2026,12,11";
                system.Time = "07:30:00";
                system.DisplayEnabled = false;
                system.RemoteState = RemoteState.RWLock;
                system.LxiIdentifyEnabled = true;
                Assert.False(system.BeeperEnabled);
                Assert.Equal("2026,12,11", system.Date);
                Assert.Equal("07:30:00", system.Time);
                Assert.False(system.DisplayEnabled);
                Assert.Equal(RemoteState.RWLock, system.RemoteState);
                Assert.True(system.LxiIdentifyEnabled);

                system.Beep();
                system.ClearAndReboot();
                system.RemoteLock();
                system.SaveState(3);
                system.RecallState(2);
                // The query-less actions are recorded with an empty argument. *SAV and *RCL record
                // their memory slots, 3 and 2. The comparison is in order, one result per command.
                Assert.Equal(new[] { "", "", "", "3", "2" }, new[] { "SYST:BEEP:IMM?", "SYST:SEC:IMM?", "SYST:RWL?", "*SAV?", "*RCL?" }.Select(bench.Ask));

                // The version comes from a value set on the instrument side, so the getter must
                // query the instrument rather than return a constant.
                bench.Send("SYST:VERS 1999.0");
                Assert.Equal("1999.0", system.ScpiVersion);
            }
        }

        /// <summary>
        /// Uses direct I/O around the driver. Formatted writes, raw strings, raw bytes and an
        /// integer read must all work, and a read with nothing pending must time out.
        /// </summary>
        [Fact]
        public void DirectIO()
        {
            using (Bench bench = new Bench())
            {
                IBP914XSystem system = bench.Driver.System;
                system.IOTimeout = PrecisionTimeSpan.FromMilliseconds(300);
                // The 300 ms timeout set here is also what bounds the final read that is expected
                // to time out.
                Assert.Equal(300, system.IOTimeout.TotalMilliseconds);

                // "%0.15g" prints 4.25 as "4.25" with no trailing zeros. That is why the reply
                // below shows exactly that text.
                system.DirectIO.PrintfAndFlush("SOUR:VOLT:LEV:IMM:AMPL %0.15g\n", 4.25);
                system.WriteString("APPL?\n");
                // APPL? answers with the voltage and current joined by a comma. ReadString keeps
                // the terminating newline.
                Assert.Equal("4.25,0\n", system.ReadString());
                system.WriteBytes(Encoding.ASCII.GetBytes("*IDN?\n"));
                Assert.StartsWith("B&K Precision,9141,", Encoding.ASCII.GetString(system.ReadBytes()));
                system.DirectIO.PrintfAndFlush("*OPC?\n");
                Assert.Equal(1, system.DirectIO.ReadLineInt64());

                // Nothing is pending now, so the read must wait out the 300 ms IOTimeout. The 250
                // to 1500 ms range allows for timer and scheduling slack.
                Stopwatch watch = Stopwatch.StartNew();
                Assert.Throws<TimeoutException>(() => system.ReadString());
                Assert.InRange(watch.ElapsedMilliseconds, 250, 1500);
            }
        }

        /// <summary>
        /// Covers output enable, mode, timer and power-on state, then checks that clearing
        /// protection errors sends its command.
        /// </summary>
        [Fact]
        public void Output()
        {
            using (Bench bench = new Bench(options: "QueryInstrStatus=true"))
            {
                IBP914XOutput output = bench.Driver.Output;
                output.Enabled = true;
                output.Mode = OutputMode.Series;
                output.TimerEnabled = false;
                output.TimerRun = "00:10:00";
                Assert.True(output.Enabled);
                Assert.Equal(OutputMode.Series, output.Mode);
                Assert.False(output.TimerEnabled);
                Assert.Equal("00:10:00", output.TimerRun);

                output.ConfigurePowerOnState(PowerOnState.UserState, 3);
                output.QueryPowerOnState(out PowerOnState state, out int memoryLocation);
                Assert.Equal((PowerOnState.UserState, 3), (state, memoryLocation));
                // 7 is passed with LastState, but the location must read back as 0. For UserState
                // the location read back is the one given, 3.
                output.ConfigurePowerOnState(PowerOnState.LastState, 7);
                output.QueryPowerOnState(out state, out memoryLocation);
                Assert.Equal((PowerOnState.LastState, 0), (state, memoryLocation));

                output.ClearProtectionErrors();
                // An empty recorded argument shows the clear command was sent with no parameters.
                Assert.Equal("", bench.Ask("OUTP:PROT:CLE?"));
            }
        }

        /// <summary>
        /// Reads back every voltage setting as one ordered array. The protection trip is raised
        /// from the instrument side and then cleared.
        /// </summary>
        [Fact]
        public void OutputVoltage()
        {
            using (Bench bench = new Bench(options: "QueryInstrStatus=true"))
            {
                IBP914XOutputVoltage voltage = bench.Driver.Output.Voltage;
                voltage.Level = 12.5;
                voltage.Minimum = 1;
                voltage.Maximum = 30;
                voltage.ProtectionLevel = 31.5;
                voltage.SlewRate = 0.5;
                voltage.VoltageSenseEnabled = false;
                Assert.Equal(new[] { 12.5, 1, 30, 31.5, 0.5 }, new[] { voltage.Level, voltage.Minimum, voltage.Maximum, voltage.ProtectionLevel, voltage.SlewRate });
                Assert.False(voltage.VoltageSenseEnabled);

                Assert.False(voltage.OVPTripped);
                // The instrument side raises the over-voltage trip flag, so the next OVPTripped
                // read must query the instrument rather than reuse an earlier value.
                bench.Send("SOUR:VOLT:PROT:TRIP 1");
                Assert.True(voltage.OVPTripped);
                voltage.ClearOVP();
                Assert.Equal("", bench.Ask("SOUR:VOLT:PROT:CLE?"));

                // While the output is disabled, Measure must give 0. Once the output is enabled it
                // gives the programmed 12.5.
                Assert.Equal(0, voltage.Measure());
                bench.Driver.Output.Enabled = true;
                Assert.Equal(12.5, voltage.Measure());
            }
        }

        /// <summary>
        /// Same pattern as the voltage test, but the trip flag is raised with the text "ON" instead
        /// of "1".
        /// </summary>
        [Fact]
        public void OutputCurrent()
        {
            using (Bench bench = new Bench(options: "QueryInstrStatus=true"))
            {
                IBP914XOutputCurrent current = bench.Driver.Output.Current;
                current.Level = 1.5;
                current.ProtectionLevel = 2.25;
                current.SlewRate = 0.1;
                current.OCPEnabled = false;
                Assert.Equal(new[] { 1.5, 2.25, 0.1 }, new[] { current.Level, current.ProtectionLevel, current.SlewRate });
                Assert.False(current.OCPEnabled);

                Assert.False(current.OCPTripped);
                bench.Send("SOUR:CURR:PROT:TRIP ON");
                Assert.True(current.OCPTripped);
                current.ClearOCP();
                Assert.Equal("", bench.Ask("SOUR:CURR:PROT:CLE?"));

                bench.Driver.Output.Enabled = true;
                // Even with the output enabled, the measured current must be 0 rather than the
                // programmed 1.5 A level.
                Assert.Equal(0, current.Measure());
            }
        }

        /// <summary>
        /// Output levels apply to the selected channel. CH2 reads back the 5 V and 0.5 A set after
        /// selecting it. CH1 was never programmed and reads 0 and 0, so each channel keeps its own
        /// setpoints.
        /// </summary>
        [Fact]
        public void Instrument()
        {
            using (Bench bench = new Bench(options: "QueryInstrStatus=true"))
            {
                IBP914XInstrument instrument = bench.Driver.Instrument;
                instrument.SelectedChannel = Channel.CH2;
                Assert.Equal(Channel.CH2, instrument.SelectedChannel);
                bench.Driver.Output.Voltage.Level = 5;
                bench.Driver.Output.Current.Level = 0.5;
                instrument.QueryChannel(out double voltage, out double current);
                Assert.Equal(new[] { 5, 0.5 }, new[] { voltage, current });

                instrument.SelectedChannel = Channel.CH1;
                instrument.QueryChannel(out voltage, out current);
                Assert.Equal(new[] { 0.0, 0.0 }, new[] { voltage, current });
            }
        }

        /// <summary>
        /// GenerateImmediate sends *TRG with no argument. Abort must carry the channel name it was
        /// given.
        /// </summary>
        [Fact]
        public void Trigger()
        {
            using (Bench bench = new Bench(options: "QueryInstrStatus=true"))
            {
                bench.Driver.Trigger.GenerateImmediate();
                bench.Driver.Trigger.Abort(Channel.CH2);
                Assert.Equal("", bench.Ask("*TRG?"));
                Assert.Equal("CH2", bench.Ask("ABOR?"));
            }
        }

        /// <summary>
        /// Covers status actions, enable registers and event and condition registers for each level
        /// of the status tree.
        /// </summary>
        [Fact]
        public void Status()
        {
            using (Bench bench = new Bench(options: "QueryInstrStatus=true"))
            {
                IBP914XStatus status = bench.Driver.Status;
                status.Preset();
                status.SetOperationComplete();
                status.WaitForOperationComplete();
                status.WaitToContinue();
                Assert.Equal(new[] { "", "" }, new[] { "STAT:PRES?", "*WAI?" }.Select(bench.Ask));
                bench.Send("VOLT$ 1");
                // A malformed line is queued just before this call. The zero code afterwards shows
                // that Clear also empties the error queue.
                status.Clear();
                Assert.Equal(0, bench.Driver.Utility.ErrorQuery().Code);
                status.PowerOnStatusClearEnabled = false;
                Assert.False(status.PowerOnStatusClearEnabled);

                IBP914XStatusQuestionableInstrument instrument = status.Questionable.Instrument;
                status.StatusByte.EnableRegister = 48;
                status.StandardEvent.EnableRegister = 60;
                status.Questionable.EnableRegister = 1024;
                instrument.EnableRegister = 14;
                instrument.Summary1.EnableRegister = 1;
                instrument.Summary2.EnableRegister = 2;
                instrument.Summary3.EnableRegister = 3;
                Assert.Equal(new[] { 48, 60, 1024, 14, 1, 2, 3 }, new[] { status.StatusByte.EnableRegister, status.StandardEvent.EnableRegister, status.Questionable.EnableRegister,
                    instrument.EnableRegister, instrument.Summary1.EnableRegister, instrument.Summary2.EnableRegister, instrument.Summary3.EnableRegister });

                // A bare register name sets its event register, and a ":COND" suffix sets the
                // condition register.
                foreach (string line in new[] { "*STB 80", "*ESR 33", "STAT:QUES:EVEN 4", "STAT:QUES:INST:EVEN 2", "STAT:QUES:ISUM1:COND 5", "STAT:QUES:ISUM1 6",
                    "STAT:QUES:ISUM2:COND 7", "STAT:QUES:ISUM2 8", "STAT:QUES:ISUM3:COND 9", "STAT:QUES:ISUM3 10" })
                    bench.Send(line);
                // 80 is 64 plus 16. In the IEEE 488.2 status byte, bit 6 (64) is the service
                // request and bit 4 (16) is message available.
                Assert.Equal(StatusByteFlags.MessageAvailable | StatusByteFlags.RequestingService, status.StatusByte.EventRegister);
                // 33 is 32 plus 1. In the standard event register these are command error and
                // operation complete.
                Assert.Equal(StandardEventStatusFlags.OperationComplete | StandardEventStatusFlags.CommandError, status.StandardEvent.EventRegister);
                // The questionable registers are compared as raw casts, so the test only needs the
                // bit value to pass through unchanged.
                Assert.Equal((QuestionableStatusFlags)4, status.Questionable.EventRegister);
                Assert.Equal((QuestionableInstrumentStatusFlags)2, instrument.EventRegister);
                // The summary flags are turned into int so that all six raw values can be compared
                // in order against the numbers written above.
                Assert.Equal(new[] { 5, 6, 7, 8, 9, 10 }, new[] { instrument.Summary1.ConditionRegister, instrument.Summary1.EventRegister, instrument.Summary2.ConditionRegister,
                    instrument.Summary2.EventRegister, instrument.Summary3.ConditionRegister, instrument.Summary3.EventRegister }.Select(flags => (int)flags));
            }
        }

        /// <summary>
        /// The data logger settings read back as written. Initiate, Start and Stop each send their
        /// own command with no argument.
        /// </summary>
        [Fact]
        public void DataLogger()
        {
            using (Bench bench = new Bench(options: "QueryInstrStatus=true"))
            {
                IBP914XDataLogger logger = bench.Driver.DataLogger;
                logger.SampleInterval = 0.5;
                logger.TriggerSource = TriggerSource.External;
                Assert.Equal(0.5, logger.SampleInterval);
                Assert.Equal(TriggerSource.External, logger.TriggerSource);

                logger.Initiate();
                logger.Start();
                logger.Stop();
                Assert.Equal(new[] { "", "", "" }, new[] { "INIT:IMM:DLOG?", "TRIG:DLOG:IMM?", "ABOR:DLOG?" }.Select(bench.Ask));
            }
        }

        [Fact]
        public void Digital()
        {
            using (Bench bench = new Bench(options: "QueryInstrStatus=true"))
            {
                IBP914XDigital digital = bench.Driver.Digital;
                digital.ConfigureFunction(3, DigitalPinFunction.INHInput);
                digital.ConfigurePolarity(2, DigitalPinPolarity.Negative);
                // The pin number is part of the command header. The recorded argument must be the
                // enum member name exactly as spelled.
                Assert.Equal(new[] { "INHInput", "Negative" }, new[] { "SOUR:DIG:PIN3:FUNC?", "SOUR:DIG:PIN2:POL?" }.Select(bench.Ask));

                digital.InhibitMode = InhibitMode.Live;
                digital.OutputData = 6;
                // The input data comes from the instrument side, so the InputData getter must
                // query the instrument.
                bench.Send("SOUR:DIG:INP:DATA 9");
                Assert.Equal(InhibitMode.Live, digital.InhibitMode);
                Assert.Equal(6, digital.OutputData);
                Assert.Equal(9, digital.InputData);
            }
        }

        /// <summary>
        /// Every list property reads back as written. The action methods are then checked through
        /// their recorded arguments.
        /// </summary>
        [Fact]
        public void List()
        {
            using (Bench bench = new Bench(options: "QueryInstrStatus=true"))
            {
                IBP914XList list = bench.Driver.List;
                list.BeginningOfStepTriggerEnabled = false;
                list.EndOfStepTriggerEnabled = true;
                list.Dwell = 1.5;
                list.NextList = 2;
                list.Pace = ListPace.Dwell;
                list.RepeatCount = 4;
                list.SelectedList = 3;
                list.SelectedStep = 5;
                list.StepCurrent = 0.25;
                list.StepVoltage = 9;
                list.TerminateState = ListTerminateState.Last;
                list.TriggerSource = TriggerSource.Immediate;
                Assert.Equal(new[] { false, true }, new[] { list.BeginningOfStepTriggerEnabled, list.EndOfStepTriggerEnabled });
                Assert.Equal(new[] { 1.5, 0.25, 9 }, new[] { list.Dwell, list.StepCurrent, list.StepVoltage });
                Assert.Equal(new[] { 2, 4, 3, 5 }, new[] { list.NextList, list.RepeatCount, list.SelectedList, list.SelectedStep });
                Assert.Equal(ListPace.Dwell, list.Pace);
                Assert.Equal(ListTerminateState.Last, list.TerminateState);
                Assert.Equal(TriggerSource.Immediate, list.TriggerSource);

                list.ConfigureContinuousTrigger(Channel.CH2, true);
                list.Save();
                list.Start(Channel.CH3);
                list.Enable(2);
                // The continuous-trigger flag is recorded as "True", the .NET text of a bool.
                // Enable(2) sets the output mode to "LIST,2".
                Assert.Equal(new[] { "CH2,True", "", "CH3", "LIST,2" }, new[] { "INIT:CONT?", "SOUR:LIST:SAVE?", "INIT:IMM?", "OUTP:MODE?" }.Select(bench.Ask));
                list.Disable();
                // Disable must switch the output mode back to "FIX".
                Assert.Equal("FIX", bench.Ask("OUTP:MODE?"));
            }
        }

        [Fact]
        public void BatteryTest()
        {
            // The first argument picks the instrument model. Battery testing is run here on a 9241
            // rather than the default model.
            using (Bench bench = new Bench("9241", "QueryInstrStatus=true"))
            {
                IBP914XBatteryTest battery = bench.Driver.BatteryTest;
                battery.AHLoggingEnabled = false;
                battery.ChargeModeEnabled = true;
                battery.WHLoggingEnabled = false;
                battery.Current = 1.25;
                battery.EndCurrent = 0.1;
                battery.SampleTime = 2;
                battery.Voltage = 4.2;
                battery.EndDelay = 30;
                battery.TriggerSource = TriggerSource.External;
                Assert.Equal(new[] { false, true, false }, new[] { battery.AHLoggingEnabled, battery.ChargeModeEnabled, battery.WHLoggingEnabled });
                Assert.Equal(new[] { 1.25, 0.1, 2, 4.2 }, new[] { battery.Current, battery.EndCurrent, battery.SampleTime, battery.Voltage });
                Assert.Equal(30, battery.EndDelay);
                Assert.Equal(TriggerSource.External, battery.TriggerSource);

                Assert.False(battery.IsRunning);
                battery.Start();
                // Start and Stop must set the battery mode state to "1" and "0". IsRunning read
                // false before Start.
                Assert.Equal("1", bench.Ask("BATT:MOD:STAT?"));
                battery.Stop();
                Assert.Equal("0", bench.Ask("BATT:MOD:STAT?"));

                IBP914XBatteryTestFailSafe failSafe = battery.FailSafe;
                failSafe.AHValue = 2.5;
                failSafe.OverVoltageProtection = 4.3;
                failSafe.WHValue = 10;
                failSafe.Enabled = true;
                failSafe.Time = "01:00:00";
                Assert.Equal(new[] { 2.5, 4.3, 10 }, new[] { failSafe.AHValue, failSafe.OverVoltageProtection, failSafe.WHValue });
                Assert.True(failSafe.Enabled);
                Assert.Equal("01:00:00", failSafe.Time);
            }
        }

        /// <summary>
        /// Uses the driver through the standard IIviDCPwr class interface. That interface must
        /// expose three outputs named CH1 to CH3, indexed by name.
        /// </summary>
        [Fact]
        public void IviDCPwrClassInterface()
        {
            using (Bench bench = new Bench(options: "QueryInstrStatus=true"))
            {
                IIviDCPwr dcpwr = bench.Driver;
                IIviDCPwrOutputCollection outputs = dcpwr.Outputs;
                Assert.Equal(3, outputs.Count);
                Assert.Equal(new[] { "CH1", "CH2", "CH3" }, outputs.Select(output => output.Name));
                outputs["CH1"].VoltageLevel = 5;
                outputs["CH2"].VoltageLevel = 9;
                outputs["CH2"].CurrentLimit = 0.5;
                outputs["CH3"].Enabled = true;
                // CH1's current limit was never written and must read 0. Settings on one output
                // must not leak into another.
                Assert.Equal(new[] { 5, 9, 0, 0.5 }, new[] { outputs["CH1"].VoltageLevel, outputs["CH2"].VoltageLevel, outputs["CH1"].CurrentLimit, outputs["CH2"].CurrentLimit });
                Assert.Equal(new[] { false, true }, new[] { outputs["CH1"].Enabled, outputs["CH3"].Enabled });
                // A name outside CH1 to CH3 must throw KeyNotFoundException from the indexer.
                Assert.Throws<KeyNotFoundException>(() => outputs["CH4"]);

                dcpwr.Trigger.Abort();
                dcpwr.Trigger.SendSoftwareTrigger();
                // The class-level Abort takes no channel, yet the recorded argument must be "CH3".
                // The software trigger sends *TRG with no argument.
                Assert.Equal(new[] { "CH3", "" }, new[] { "ABOR?", "*TRG?" }.Select(bench.Ask));
            }
        }
    }
}
