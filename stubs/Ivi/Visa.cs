// Stands in for the IVI Foundation's shared component Ivi.Visa (VISA.NET), which no registry here serves.
// It does real I/O, for TCPIP[board]::host::port::SOCKET resources only, with the formats the BP914X driver uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Ivi.Visa
{
    /// <summary>
    /// An open VISA session.
    /// </summary>
    public interface IVisaSession : IDisposable
    {
        int TimeoutMilliseconds { get; set; }
    }

    /// <summary>
    /// A session that exchanges messages with the instrument.
    /// </summary>
    public interface IMessageBasedSession : IVisaSession
    {
        byte TerminationCharacter { get; set; }
        bool TerminationCharacterEnabled { get; set; }
        IMessageBasedRawIO RawIO { get; }
        IMessageBasedFormattedIO FormattedIO { get; }
    }

    /// <summary>
    /// A message-based session over a TCP socket.
    /// </summary>
    public interface ITcpipSocketSession : IMessageBasedSession
    {
    }

    /// <summary>
    /// Unformatted reads and writes.
    /// </summary>
    public interface IMessageBasedRawIO
    {
        byte[] Read();
        string ReadString();
        void Write(byte[] buffer);
        void Write(string buffer);
    }

    /// <summary>
    /// Formatted reads and writes, printf and scanf style.
    /// </summary>
    public interface IMessageBasedFormattedIO
    {
        void PrintfAndFlush(string format, params object[] args);
        void Scanf<T>(string format, out T output);
        void Scanf<T1, T2>(string format, out T1 output1, out T2 output2);
        long ReadLineInt64();
    }

    /// <summary>
    /// Opens sessions by resource name.
    /// </summary>
    public static class GlobalResourceManager
    {
        public static IVisaSession Open(string resourceName)
        {
            Match match = Regex.Match(resourceName ?? string.Empty, @"^TCPIP\d*::([^:]+)::(\d+)::SOCKET$", RegexOptions.IgnoreCase);
            if (!match.Success)
                throw new ArgumentException(string.Format("'{0}' is not a resource this VISA can open: only TCPIP[board]::host::port::SOCKET is.", resourceName));
            return new TcpipSocketSession(match.Groups[1].Value, int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// A session over a TCP connection, with its raw and formatted I/O.
    /// </summary>
    internal sealed class TcpipSocketSession : ITcpipSocketSession, IMessageBasedRawIO, IMessageBasedFormattedIO
    {
        private static readonly Dictionary<string, string> ScanPatterns = new Dictionary<string, string>
        {
            { "%[^\n]", "([^\n]*)" },
            { "%d", @"\s*([+-]?\d+)" },
            { "%f", @"\s*([+-]?(?:\d+\.?\d*|\.\d+)(?:[eE][+-]?\d+)?)" },
            { "%*t", ".*" },
        };

        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly BufferedStream _input;

        internal TcpipSocketSession(string host, int port)
        {
            _client = new TcpClient(host, port) { NoDelay = true };
            _stream = _client.GetStream();
            _input = new BufferedStream(_stream);
        }

        public int TimeoutMilliseconds
        {
            get => _stream.ReadTimeout;
            set => _stream.ReadTimeout = value;
        }

        public byte TerminationCharacter { get; set; } = 10;

        public bool TerminationCharacterEnabled { get; set; }

        public IMessageBasedRawIO RawIO => this;

        public IMessageBasedFormattedIO FormattedIO => this;

        public byte[] Read()
        {
            try
            {
                if (!TerminationCharacterEnabled)
                {
                    byte[] buffer = new byte[4096];
                    return buffer.Take(_input.Read(buffer, 0, buffer.Length)).ToArray();
                }
                List<byte> data = new List<byte>();
                int next;
                do
                {
                    if ((next = _input.ReadByte()) < 0)
                        throw new IOException("The instrument closed the connection.");
                    data.Add((byte)next);
                } while (next != TerminationCharacter);
                return data.ToArray();
            }
            catch (IOException e) when (e.InnerException is SocketException { SocketErrorCode: SocketError.TimedOut })
            {
                throw new TimeoutException(string.Format("The instrument sent nothing within {0} ms.", TimeoutMilliseconds), e);
            }
        }

        public string ReadString() => Encoding.ASCII.GetString(Read());

        public void Write(byte[] buffer) => _stream.Write(buffer, 0, buffer.Length);

        public void Write(string buffer) => Write(Encoding.ASCII.GetBytes(buffer));

        // %s writes the value's text (an enum by its name), %d an integer, %0.15g a number to 15 significant digits.
        public void PrintfAndFlush(string format, params object[] args)
        {
            int next = 0;
            Write(Regex.Replace(format, @"%(s|d|0\.15g)", match =>
            {
                object arg = args[next++];
                switch (match.Groups[1].Value)
                {
                    case "s": return Convert.ToString(arg, CultureInfo.InvariantCulture);
                    case "d": return Convert.ToInt64(arg).ToString(CultureInfo.InvariantCulture);
                    default: return Convert.ToDouble(arg).ToString("G15", CultureInfo.InvariantCulture);
                }
            }));
        }

        public void Scanf<T>(string format, out T output)
        {
            string[] fields = Scan(format);
            output = ConvertTo<T>(fields[0]);
        }

        public void Scanf<T1, T2>(string format, out T1 output1, out T2 output2)
        {
            string[] fields = Scan(format);
            output1 = ConvertTo<T1>(fields[0]);
            output2 = ConvertTo<T2>(fields[1]);
        }

        public long ReadLineInt64() => ConvertTo<long>(ReadLine());

        public void Dispose() => _client.Dispose();

        private string ReadLine() => ReadString().TrimEnd((char)TerminationCharacter);

        // Reads one line and matches it against the format: %[^\n] the rest of the line, %d an integer,
        // %f a number, %*t discards up to the terminator, any other character stands for itself.
        private string[] Scan(string format)
        {
            string line = ReadLine();
            string pattern = Regex.Replace(format, @"%\[\^\n\]|%\*t|%d|%f|[^%]", token =>
                ScanPatterns.TryGetValue(token.Value, out string field) ? field : Regex.Escape(token.Value));
            Match match = Regex.Match(line, "^" + pattern + "$", RegexOptions.Singleline);
            if (!match.Success)
                throw new FormatException(string.Format("The reply '{0}' does not match '{1}'.", line, format));
            return match.Groups.Cast<Group>().Skip(1).Select(group => group.Value).ToArray();
        }

        // Strings as they are; bool from 1/0, ON/OFF or True/False; an enum by its name; numbers in the invariant culture.
        private static T ConvertTo<T>(string text)
        {
            Type type = typeof(T);
            if (type == typeof(string))
                return (T)(object)text;
            text = text.Trim();
            if (type == typeof(bool))
            {
                switch (text.ToUpperInvariant())
                {
                    case "1": case "ON": case "TRUE": return (T)(object)true;
                    case "0": case "OFF": case "FALSE": return (T)(object)false;
                }
            }
            else if (type.IsEnum)
            {
                string name = Enum.GetNames(type).FirstOrDefault(n => n.Equals(text, StringComparison.OrdinalIgnoreCase));
                if (name != null)
                    return (T)Enum.Parse(type, name);
            }
            else
                return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            throw new FormatException(string.Format("'{0}' is not a {1}.", text, type.Name));
        }
    }
}
