using System;
using Instrument;
using Ivi.DCPwr;
using Ivi.Driver;
using Xunit;

namespace FenveRex.BP914X.Tests
{
    /// <summary>
    /// The family branches and error paths that the jobs rest on.
    /// </summary>
    public class BranchTests
    {
        /// <summary>
        /// InitOptions.Parse gives DriverSetup the rest of the string, so it holds "Model=9242".
        /// Initialize then reads the model from it by regex and returns before any I/O is opened,
        /// so the resource's port is never contacted.
        /// </summary>
        private const string Simulated9242 = "Simulate=true, DriverSetup=Model=9242";

        [Fact]
        public void The9240FamilyGetsItsOwnCommands()
        {
            using (Bench bench = new Bench("9241", "QueryInstrStatus=true"))
            {
                bench.Driver.Trigger.Abort(Channel.CH2);
                bench.Driver.List.ConfigureContinuousTrigger(Channel.CH2, true);
                Assert.Equal("", bench.Ask("ABOR?"));
                Assert.Equal("True", bench.Ask("INIT:CONT?"));

                IBP914XStatusQuestionableInstrumentSummary1 summary = bench.Driver.Status.Questionable.Instrument.Summary1;
                summary.EnableRegister = 5;
                // Writing 5 to Summary1 lands on the unnumbered ISUM node, while ISUM1 keeps 0;
                // the register also reads back as 5.
                Assert.Equal(new[] { "5", "0" }, new[] { bench.Ask("STAT:QUES:ISUM:ENAB?"), bench.Ask("STAT:QUES:ISUM1:ENAB?") });
                Assert.Equal(5, summary.EnableRegister);
                bench.Send("STAT:QUES:ISUM:COND 2");
                bench.Send("STAT:QUES:ISUM 4");
                Assert.Equal((QuestionableInstrumentSummaryStatusFlags)2, summary.ConditionRegister);
                Assert.Equal((QuestionableInstrumentSummaryStatusFlags)4, summary.EventRegister);

                // Through the IVI class interface a 9241 shows one output, and a voltage set on
                // CH1 reads back through the driver's own Output.Voltage.Level.
                IIviDCPwrOutputCollection outputs = ((IIviDCPwr)bench.Driver).Outputs;
                Assert.Equal(1, outputs.Count);
                outputs["CH1"].VoltageLevel = 3;
                Assert.Equal(3, bench.Driver.Output.Voltage.Level);
            }
        }

        [Fact]
        public void The9240FamilyIsRefusedWhatItLacks()
        {
            // A 9242 opened with no options, still through Bench and so with the ID query and
            // reset.
            using (Bench bench = new Bench("9242"))
            {
                IBP914XStatusQuestionableInstrument instrument = bench.Driver.Status.Questionable.Instrument;
                // Both getter and setter are refused for SelectedChannel and Mode, and every
                // Summary2 and Summary3 register is refused as well.
                Assert.Throws<OperationNotSupportedException>(() => bench.Driver.Instrument.SelectedChannel);
                Assert.Throws<OperationNotSupportedException>(() => bench.Driver.Instrument.SelectedChannel = Channel.CH1);
                Assert.Throws<OperationNotSupportedException>(() => bench.Driver.Output.Mode);
                Assert.Throws<OperationNotSupportedException>(() => bench.Driver.Output.Mode = OutputMode.Off);
                Assert.Throws<OperationNotSupportedException>(() => instrument.Summary2.ConditionRegister);
                Assert.Throws<OperationNotSupportedException>(() => instrument.Summary2.EnableRegister = 1);
                Assert.Throws<OperationNotSupportedException>(() => instrument.Summary2.EventRegister);
                Assert.Throws<OperationNotSupportedException>(() => instrument.Summary3.ConditionRegister);
                Assert.Throws<OperationNotSupportedException>(() => instrument.Summary3.EnableRegister);
                Assert.Throws<OperationNotSupportedException>(() => instrument.Summary3.EventRegister);
            }
        }

        [Fact]
        public void The9140FamilyIsRefusedTheBatteryTest()
        {
            // A simulated 9141 is opened without the ID query; every battery test member is
            // refused, down to the nested FailSafe.Time setter.
            BP914X driver = new BP914X("TCPIP0::localhost::5025::SOCKET", false, false, "Simulate=true, DriverSetup=Model=9141");
            IBP914XBatteryTest battery = driver.BatteryTest;
            Assert.Throws<OperationNotSupportedException>(() => battery.AHLoggingEnabled);
            Assert.Throws<OperationNotSupportedException>(() => battery.Voltage = 4.2);
            Assert.Throws<OperationNotSupportedException>(() => battery.IsRunning);
            Assert.Throws<OperationNotSupportedException>(() => battery.Start());
            Assert.Throws<OperationNotSupportedException>(() => battery.FailSafe.Time = "01:00:00");
            driver.Close();
        }

        [Fact]
        public void TheIdQueryRefusesAModelOutsideBothFamiliesAndClosesTheSession()
        {
            // Model 9130 is in neither family. With the ID query on, construction throws
            // IdQueryFailedException, and Initialize's catch disposes the session first. With it
            // off, the same instrument opens, and its model comes from the second *IDN? field.
            using (PowerSupply supply = new PowerSupply(0, "9130"))
            {
                string resource = string.Format("TCPIP0::localhost::{0}::SOCKET", supply.Port);
                Assert.Throws<IdQueryFailedException>(() => new BP914X(resource, true, false));
                BP914X driver = new BP914X(resource, false, false);
                Assert.Equal("9130", driver.Identity.InstrumentModel);
                driver.Close();
            }
        }

        [Fact]
        public void ThePowerOnStateQueryRefusesAReplyItCannotRead()
        {
            using (Bench bench = new Bench())
            {
                foreach (string reply in new[] { "Sometimes", "UserState,first", "UserState,1,2", "0" })
                {
                    bench.Send("OUTP:PON:STAT " + reply);
                    Assert.Throws<UnexpectedResponseException>(() => bench.Driver.Output.QueryPowerOnState(out PowerOnState state, out int memoryLocation));
                }
            }
        }

        [Fact]
        public void InitiateIsNotSupported()
        {
            BP914X driver = new BP914X("TCPIP0::localhost::5025::SOCKET", false, false, Simulated9242);
            // Initiate is reached through the IVI class interface, and the refusal's message must
            // name it.
            OperationNotSupportedException refused = Assert.Throws<OperationNotSupportedException>(() => ((IIviDCPwr)driver).Trigger.Initiate());
            Assert.Contains("Initiate", refused.Message);
            driver.Close();
        }

        [Fact]
        public void NullStringsAndBuffersAreRefused()
        {
            BP914X driver = new BP914X("TCPIP0::localhost::5025::SOCKET", false, false, Simulated9242);
            // ParamName is checked only for the two direct writes: "Buffer" and "Data".
            Assert.Equal("Buffer", Assert.Throws<ArgumentNullException>(() => driver.System.WriteBytes(null)).ParamName);
            Assert.Equal("Data", Assert.Throws<ArgumentNullException>(() => driver.System.WriteString(null)).ParamName);
            Assert.Throws<ArgumentNullException>(() => driver.System.Date = null);
            Assert.Throws<ArgumentNullException>(() => driver.System.Time = null);
            Assert.Throws<ArgumentNullException>(() => driver.Output.TimerRun = null);
            Assert.Throws<ArgumentNullException>(() => driver.BatteryTest.FailSafe.Time = null);
            driver.Close();
        }

        [Fact]
        public void DirectIOIsRefusedInSimulation()
        {
            BP914X driver = new BP914X("TCPIP0::localhost::5025::SOCKET", false, false, Simulated9242);
            IBP914XSystem system = driver.System;
            // In simulation, Initialize returns before InitializeIO, so IO stays null; every
            // direct I/O member, the timeout included, must refuse rather than touch it.
            Assert.Throws<OperationNotSupportedException>(() => system.IOTimeout);
            Assert.Throws<OperationNotSupportedException>(() => system.IOTimeout = PrecisionTimeSpan.FromMilliseconds(100));
            Assert.Throws<OperationNotSupportedException>(() => system.DirectIO);
            Assert.Throws<OperationNotSupportedException>(() => system.ReadBytes());
            Assert.Throws<OperationNotSupportedException>(() => system.ReadString());
            Assert.Throws<OperationNotSupportedException>(() => system.WriteBytes(new byte[0]));
            Assert.Throws<OperationNotSupportedException>(() => system.WriteString(""));
            driver.Close();
        }

        [Fact]
        public void NothingWorksAfterClose()
        {
            // The interfaces are taken before Close and each must throw afterwards, including an
            // event add and Lock. A second Close throws too, although Driver.Dispose on its own
            // would return quietly on a second call.
            BP914X driver = new BP914X("TCPIP0::localhost::5025::SOCKET", false, false, Simulated9242);
            IBP914XOutputVoltage voltage = driver.Output.Voltage;
            IIviDriverIdentity identity = driver.Identity;
            IIviDriverOperation operation = driver.DriverOperation;
            IIviDriverUtility utility = driver.Utility;
            driver.Close();
            Assert.Throws<ObjectDisposedException>(() => voltage.Level);
            Assert.Throws<ObjectDisposedException>(() => identity.InstrumentModel);
            Assert.Throws<ObjectDisposedException>(() => operation.Warning += (sender, e) => { });
            Assert.Throws<ObjectDisposedException>(() => utility.Lock());
            Assert.Throws<ObjectDisposedException>(() => driver.Close());
        }
    }
}
