using System;

namespace FenveRex.BP914X
{
    /// <summary>
    /// An output channel; the 9240 family has CH1 alone.
    /// </summary>
    public enum Channel
    {
        CH1,
        CH2,
        CH3
    }

    /// <summary>
    /// Whether the front panel or the remote interface controls the instrument.
    /// </summary>
    public enum RemoteState
    {
        Local,
        Remote,
        RWLock
    }

    /// <summary>
    /// Where a trigger comes from.
    /// </summary>
    public enum TriggerSource
    {
        Bus,
        Immediate,
        External
    }

    /// <summary>
    /// The output state that the instrument takes at power on.
    /// </summary>
    public enum PowerOnState
    {
        Disabled,
        LastState,
        UserState
    }

    /// <summary>
    /// How the 9140 family pairs its channels.
    /// </summary>
    public enum OutputMode
    {
        Off,
        Parallel,
        Series
    }

    /// <summary>
    /// How the inhibit input acts on the output.
    /// </summary>
    public enum InhibitMode
    {
        Latching,
        Live,
        Off
    }

    /// <summary>
    /// The function of a digital I/O pin.
    /// </summary>
    public enum DigitalPinFunction
    {
        DIO,
        INHInput,
        FAIL,
        Quiet
    }

    /// <summary>
    /// The polarity of a digital I/O pin.
    /// </summary>
    public enum DigitalPinPolarity
    {
        Positive,
        Negative
    }

    /// <summary>
    /// What moves a list to its next step.
    /// </summary>
    public enum ListPace
    {
        Dwell,
        Trigger
    }

    /// <summary>
    /// The output's state when a list ends.
    /// </summary>
    public enum ListTerminateState
    {
        DC,
        Last
    }

    /// <summary>
    /// The status byte's bits (IEEE 488.2).
    /// </summary>
    [Flags]
    public enum StatusByteFlags
    {
        None = 0,
        MessageAvailable = 16,
        EventStatusSummary = 32,
        RequestingService = 64
    }

    /// <summary>
    /// The standard event status register's bits (IEEE 488.2).
    /// </summary>
    [Flags]
    public enum StandardEventStatusFlags
    {
        None = 0,
        OperationComplete = 1,
        RequestControl = 2,
        QueryError = 4,
        DeviceDependentError = 8,
        ExecutionError = 16,
        CommandError = 32,
        UserRequest = 64,
        PowerOn = 128
    }

    /// <summary>
    /// The questionable status register's bits, as the instrument reports them.
    /// </summary>
    [Flags]
    public enum QuestionableStatusFlags
    {
        None = 0
    }

    /// <summary>
    /// The questionable instrument status register's bits, as the instrument reports them.
    /// </summary>
    [Flags]
    public enum QuestionableInstrumentStatusFlags
    {
        None = 0
    }

    /// <summary>
    /// The questionable instrument summary registers' bits, as the instrument reports them.
    /// </summary>
    [Flags]
    public enum QuestionableInstrumentSummaryStatusFlags
    {
        None = 0
    }
}
