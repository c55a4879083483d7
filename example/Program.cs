/*
 * Connects to the power supply named by the first argument, prints its identity, sets 12.5 V with
 * a 1.5 A limit, enables the output, prints the measured voltage and the error query, and closes
 * the driver however the steps end.
 */
using System;
using FenveRex.BP914X;
using Ivi.Driver;

namespace Example
{
    /// <summary>
    /// Opens a power supply, sets its output and reads it back.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Without an argument, it uses port 5025 on this machine, which is the
            // Instrument.PowerSupply listener's default port.
            string resourceName = args.Length > 0 ? args[0] : "TCPIP0::localhost::5025::SOCKET";
            BP914X supply = new BP914X(resourceName, true, true);
            try
            {
                IIviDriverIdentity identity = supply.Identity;
                Console.WriteLine("{0} {1}, firmware {2}", identity.InstrumentManufacturer, identity.InstrumentModel, identity.InstrumentFirmwareRevision);

                supply.Output.Voltage.Level = 12.5;
                supply.Output.Current.Level = 1.5;
                // Levels are set first, so the output turns on at the programmed values.
                supply.Output.Enabled = true;
                Console.WriteLine("Measured voltage: {0} V", supply.Output.Voltage.Measure());

                ErrorQueryResult error = supply.Utility.ErrorQuery();
                Console.WriteLine("Error query: {0}, {1}", error.Code, error.Message);
            }
            finally
            {
                supply.Close();
            }
        }
    }
}
