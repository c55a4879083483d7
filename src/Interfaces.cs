using Ivi.Driver;
using Ivi.DCPwr;
using Ivi.Visa;

namespace FenveRex.BP914X
{
    /// <summary>
    /// The root interface of the BP914X driver: the IVI inherent and IviDCPwr interfaces and the instrument's own objects.
    /// </summary>
    public interface IBP914X : IIviDriver, IIviDriverIdentity, IIviDriverOperation, IIviDriverUtility, IIviDCPwr, IIviDCPwrTrigger
    {
        IBP914XSystem System { get; }
        new IBP914XTrigger Trigger { get; }
        IBP914XStatus Status { get; }
        IBP914XDataLogger DataLogger { get; }
        IBP914XDigital Digital { get; }
        IBP914XInstrument Instrument { get; }
        IBP914XOutput Output { get; }
        IBP914XList List { get; }
        IBP914XBatteryTest BatteryTest { get; }
    }

    /// <summary>
    /// The instrument's channel selection and channel query.
    /// </summary>
    public interface IBP914XInstrument
    {
        Channel SelectedChannel { get; set; }
        void QueryChannel(out double voltage, out double current);
    }

    /// <summary>
    /// The instrument's system settings and direct I/O.
    /// </summary>
    public interface IBP914XSystem
    {
        PrecisionTimeSpan IOTimeout { get; set; }
        IMessageBasedFormattedIO DirectIO { get; }
        byte[] ReadBytes();
        string ReadString();
        void WriteBytes(byte[] Buffer);
        void WriteString(string Data);
        bool BeeperEnabled { get; set; }
        void Beep();
        void ClearAndReboot();
        string Date { get; set; }
        bool DisplayEnabled { get; set; }
        RemoteState RemoteState { get; set; }
        void RecallState(int memoryLocation);
        void SaveState(int memoryLocation);
        void RemoteLock();
        bool LxiIdentifyEnabled { get; set; }
        string ScpiVersion { get; }
        string Time { get; set; }
    }

    /// <summary>
    /// The selected channel's output.
    /// </summary>
    public interface IBP914XOutput
    {
        void ClearProtectionErrors();
        void ConfigurePowerOnState(PowerOnState state, int memoryLocation);
        bool Enabled { get; set; }
        OutputMode Mode { get; set; }
        void QueryPowerOnState(out PowerOnState state, out int memoryLocation);
        bool TimerEnabled { get; set; }
        string TimerRun { get; set; }
        IBP914XOutputCurrent Current { get; }
        IBP914XOutputVoltage Voltage { get; }
    }

    /// <summary>
    /// The selected channel's output current.
    /// </summary>
    public interface IBP914XOutputCurrent
    {
        void ClearOCP();
        double Level { get; set; }
        double Measure();
        bool OCPEnabled { get; set; }
        bool OCPTripped { get; }
        double ProtectionLevel { get; set; }
        double SlewRate { get; set; }
    }

    /// <summary>
    /// The selected channel's output voltage.
    /// </summary>
    public interface IBP914XOutputVoltage
    {
        void ClearOVP();
        double Level { get; set; }
        double Maximum { get; set; }
        double Measure();
        double Minimum { get; set; }
        bool OVPTripped { get; }
        double ProtectionLevel { get; set; }
        double SlewRate { get; set; }
        bool VoltageSenseEnabled { get; set; }
    }

    /// <summary>
    /// The instrument's data logger.
    /// </summary>
    public interface IBP914XDataLogger
    {
        void Initiate();
        double SampleInterval { get; set; }
        void Start();
        void Stop();
        TriggerSource TriggerSource { get; set; }
    }

    /// <summary>
    /// The instrument's digital I/O pins.
    /// </summary>
    public interface IBP914XDigital
    {
        void ConfigureFunction(int pin, DigitalPinFunction function);
        void ConfigurePolarity(int pin, DigitalPinPolarity polarity);
        InhibitMode InhibitMode { get; set; }
        byte InputData { get; }
        byte OutputData { get; set; }
    }

    /// <summary>
    /// The instrument's trigger system.
    /// </summary>
    public interface IBP914XTrigger
    {
        void GenerateImmediate();
        void Abort(Channel channel);
    }

    /// <summary>
    /// The instrument's list mode.
    /// </summary>
    public interface IBP914XList
    {
        bool BeginningOfStepTriggerEnabled { get; set; }
        bool EndOfStepTriggerEnabled { get; set; }
        void ConfigureContinuousTrigger(Channel channel, bool enabled);
        void Disable();
        double Dwell { get; set; }
        void Enable(int list);
        int NextList { get; set; }
        ListPace Pace { get; set; }
        int RepeatCount { get; set; }
        void Save();
        int SelectedList { get; set; }
        int SelectedStep { get; set; }
        void Start(Channel channel);
        double StepCurrent { get; set; }
        double StepVoltage { get; set; }
        ListTerminateState TerminateState { get; set; }
        TriggerSource TriggerSource { get; set; }
    }

    /// <summary>
    /// The battery test of the 9240 family.
    /// </summary>
    public interface IBP914XBatteryTest
    {
        bool AHLoggingEnabled { get; set; }
        bool ChargeModeEnabled { get; set; }
        double Current { get; set; }
        double EndCurrent { get; set; }
        int EndDelay { get; set; }
        bool IsRunning { get; }
        double SampleTime { get; set; }
        void Start();
        void Stop();
        TriggerSource TriggerSource { get; set; }
        double Voltage { get; set; }
        bool WHLoggingEnabled { get; set; }
        IBP914XBatteryTestFailSafe FailSafe { get; }
    }

    /// <summary>
    /// The battery test's fail-safe limits.
    /// </summary>
    public interface IBP914XBatteryTestFailSafe
    {
        double AHValue { get; set; }
        bool Enabled { get; set; }
        double OverVoltageProtection { get; set; }
        string Time { get; set; }
        double WHValue { get; set; }
    }

    /// <summary>
    /// The instrument's status system.
    /// </summary>
    public interface IBP914XStatus
    {
        void Clear();
        void Preset();
        void SetOperationComplete();
        void WaitForOperationComplete();
        void WaitToContinue();
        IBP914XStatusQuestionable Questionable { get; }
        IBP914XStatusStandardEvent StandardEvent { get; }
        IBP914XStatusStatusByte StatusByte { get; }
        bool PowerOnStatusClearEnabled { get; set; }
    }

    /// <summary>
    /// The status byte and its service request enable register.
    /// </summary>
    public interface IBP914XStatusStatusByte
    {
        short EnableRegister { get; set; }
        StatusByteFlags EventRegister { get; }
    }

    /// <summary>
    /// The standard event status register and its enable register.
    /// </summary>
    public interface IBP914XStatusStandardEvent
    {
        short EnableRegister { get; set; }
        StandardEventStatusFlags EventRegister { get; }
    }

    /// <summary>
    /// The questionable status registers.
    /// </summary>
    public interface IBP914XStatusQuestionable
    {
        int EnableRegister { get; set; }
        QuestionableStatusFlags EventRegister { get; }
        IBP914XStatusQuestionableInstrument Instrument { get; }
    }

    /// <summary>
    /// The questionable instrument status registers.
    /// </summary>
    public interface IBP914XStatusQuestionableInstrument
    {
        IBP914XStatusQuestionableInstrumentSummary1 Summary1 { get; }
        IBP914XStatusQuestionableInstrumentSummary2 Summary2 { get; }
        IBP914XStatusQuestionableInstrumentSummary3 Summary3 { get; }
        int EnableRegister { get; set; }
        QuestionableInstrumentStatusFlags EventRegister { get; }
    }

    /// <summary>
    /// The questionable instrument summary registers of channel 1 (of the 9240 family's one output).
    /// </summary>
    public interface IBP914XStatusQuestionableInstrumentSummary1
    {
        QuestionableInstrumentSummaryStatusFlags ConditionRegister { get; }
        int EnableRegister { get; set; }
        QuestionableInstrumentSummaryStatusFlags EventRegister { get; }
    }

    /// <summary>
    /// The questionable instrument summary registers of channel 2 (9140 family only).
    /// </summary>
    public interface IBP914XStatusQuestionableInstrumentSummary2
    {
        QuestionableInstrumentSummaryStatusFlags ConditionRegister { get; }
        int EnableRegister { get; set; }
        QuestionableInstrumentSummaryStatusFlags EventRegister { get; }
    }

    /// <summary>
    /// The questionable instrument summary registers of channel 3 (9140 family only).
    /// </summary>
    public interface IBP914XStatusQuestionableInstrumentSummary3
    {
        QuestionableInstrumentSummaryStatusFlags ConditionRegister { get; }
        int EnableRegister { get; set; }
        QuestionableInstrumentSummaryStatusFlags EventRegister { get; }
    }
}
