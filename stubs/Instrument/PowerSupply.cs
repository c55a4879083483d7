// Stands in for the instrument: a BK Precision 9140- or 9240-family programmable power supply, reached over a
// socket. It listens on loopback and answers the SCPI that the driver sends, so that the driver's code runs for real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Instrument
{
    /// <summary>
    /// A plain stand-in for the power supply: it stores each setting, for the selected channel, and answers queries from them.
    /// </summary>
    public sealed class PowerSupply : IDisposable
    {
        private const string VoltageLevel = "SOUR:VOLT:LEV:IMM:AMPL";
        private const string CurrentLevel = "SOUR:CURR:LEV:IMM:AMPL";

        private readonly TcpListener _listener;
        private readonly string _model;
        private readonly Dictionary<string, Dictionary<string, string>> _channels = new Dictionary<string, Dictionary<string, string>>();
        private readonly Queue<string> _errors = new Queue<string>();
        private string _channel = "CH1";
        private volatile bool _stopped;

        /// <summary>
        /// Listens on 127.0.0.1 at the port (0 for a free one) as the model, serving one connection after another.
        /// </summary>
        public PowerSupply(int port, string model)
        {
            _model = model;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public static void Main(string[] args)
        {
            string model = args.Length > 1 ? args[1] : "9141";
            using (PowerSupply supply = new PowerSupply(args.Length > 0 ? int.Parse(args[0]) : 5025, model))
            {
                Console.WriteLine("BK Precision {0} stand-in listening on 127.0.0.1:{1}; Ctrl+C stops it.", model, supply.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            _stopped = true;
            _listener.Stop();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                    using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\n" })
                    {
                        try
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                string reply = Answer(line.Trim());
                                if (reply != null)
                                    writer.WriteLine(reply);
                            }
                        }
                        catch (IOException)
                        {
                            // The driver went away; serve the next connection.
                        }
                    }
                }
            }
            catch (Exception) when (_stopped)
            {
                // Disposed: no more connections.
            }
        }

        // One line: a query (its header ends in ?) gets its answer, a setting gets none.
        private string Answer(string line)
        {
            if (line.Length == 0)
                return null;
            int space = line.IndexOf(' ');
            string header = space < 0 ? line : line.Substring(0, space);
            string parameter = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            if (!Regex.IsMatch(header, @"^[A-Za-z0-9*:]+\??$"))
            {
                _errors.Enqueue("-102,\"Syntax error\"");
                return null;
            }

            bool query = header.EndsWith("?");
            string key = ShortForm(header.TrimEnd('?'));
            switch (key + (query ? "?" : string.Empty))
            {
                case "*IDN?": return "B&K Precision," + _model + ",000000000001,1.00";
                case "*OPC?": return "1";
                case "*RST": _channels.Clear(); _channel = "CH1"; return null;
                case "*CLS": _errors.Clear(); return null;
                case "SYST:ERR?": return _errors.Count > 0 ? _errors.Dequeue() : "0,\"No error\"";
                case "INST:SEL": _channel = parameter.ToUpperInvariant(); return null;
                case "INST:SEL?": return _channel;
                case "APPL?": return Stored(VoltageLevel) + "," + Stored(CurrentLevel);
                case "MEAS:SCAL:VOLT:DC?": return Regex.IsMatch(Stored("OUTP:STAT"), "^(1|ON|TRUE)$", RegexOptions.IgnoreCase) ? Stored(VoltageLevel) : "0";
                case "MEAS:SCAL:CURR:DC?": return "0"; // no load is connected
            }
            if (query)
                return Stored(key);
            Settings()[key] = parameter;
            return null;
        }

        private Dictionary<string, string> Settings()
        {
            if (!_channels.TryGetValue(_channel, out Dictionary<string, string> settings))
                _channels[_channel] = settings = new Dictionary<string, string>();
            return settings;
        }

        private string Stored(string key) => Settings().TryGetValue(key, out string value) ? value : "0";

        // SCPI matches each node by its short form: the first four letters, or three where the fourth is a vowel,
        // then its digits. Common commands (*IDN and the like) stand as they are.
        private static string ShortForm(string header)
        {
            return string.Join(":", header.ToUpperInvariant().Split(':').Select(node =>
            {
                Match word = Regex.Match(node, @"^([A-Z]*)(\d*)$");
                if (node.StartsWith("*") || !word.Success)
                    return node;
                string letters = word.Groups[1].Value;
                if (letters.Length >= 4)
                    letters = letters.Substring(0, "AEIOU".Contains(letters[3]) ? 3 : 4);
                return letters + word.Groups[2].Value;
            }));
        }
    }
}
