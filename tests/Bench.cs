using System;
using Instrument;

namespace FenveRex.BP914X.Tests
{
    /// <summary>
    /// The device stand-in on a free loopback port, and the driver opened on it as a user's program opens it.
    /// </summary>
    public sealed class Bench : IDisposable
    {
        public Bench(string model = "9141", string options = "")
        {
            // The supply is created first, because the driver's resource name is built from its
            // port.
            Supply = new PowerSupply(0, model);
            // ID query and reset are on, so the model must be one the driver supports; a 9130
            // would make this constructor throw IdQueryFailedException.
            Driver = new BP914X(Resource, true, true, options);
        }

        public PowerSupply Supply { get; }

        public BP914X Driver { get; }

        public string Resource => string.Format("TCPIP0::localhost::{0}::SOCKET", Supply.Port);

        // Sends a line to the instrument through the driver's direct I/O.
        public void Send(string line) => Driver.System.WriteString(line + "\n");

        // Asks the instrument through the driver's direct I/O: what a command stored, or what a query answers.
        public string Ask(string query)
        {
            Send(query);
            // The trailing newline is dropped so that replies compare as plain strings.
            return Driver.System.ReadString().TrimEnd('\n');
        }

        public void Dispose()
        {
            // The driver is disposed before the supply it is connected to.
            Driver.Dispose();
            Supply.Dispose();
        }
    }
}
