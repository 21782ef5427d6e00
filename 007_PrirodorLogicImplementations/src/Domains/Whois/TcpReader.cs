/*
 * Sends one text command over a TCP connection and collects every line the server returns until it
 * closes the stream. Read calls Connect, Send and Receive in that order, and the reader and writer
 * fields set by Connect are used by the later two.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Prirodor.Logic.Implementations.Domains.Whois
{
    public class TcpReader : IDisposable
    {
        private readonly TcpClient _client;

        private StreamReader _sr;
        private StreamWriter _sw;

        public Encoding CurrentEncoding { get; }

        [SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope", Justification = "No the streams are not disposable.")]
        public TcpReader(Encoding encoding)
        {
            _client = new TcpClient();
            CurrentEncoding = encoding;
        }

        [SuppressMessage("Style", "IDE0063:Use simple 'using' statement", Justification = "We want to dispose manually.")]
        public string Read(string url, int port, string command)
        {
            StringBuilder sb = new StringBuilder();

            if (Connect(url, port))
            {
                Send(command);
                Receive(sb);
            }

            // An empty string is returned when Connect reports no connection.
            return sb.ToString();
        }

        public void Dispose()
        {
            if (_client != null && _client.Connected)
            {
                _client.Close();
            }
        }

        #region Connection methods

        private bool Connect(string host, int port)
        {
            _client.Connect(host, port);
            _sr = new StreamReader(_client.GetStream(), CurrentEncoding);
            // Lines end with CR LF, so a command of "example.com" goes out followed by \r\n.
            _sw = new StreamWriter(_client.GetStream()) { NewLine = "\r\n" };
            return _client.Connected;
        }

        private void Send(string text)
        {
            _sw.WriteLine(text);
            // The flush pushes the buffered command onto the socket before Receive blocks waiting
            // for the reply.
            _sw.Flush();
        }

        private void Receive(StringBuilder sb)
        {
            // ReadLine returns null only once the server ends the stream, so the loop gathers the
            // whole reply.
            string line = _sr.ReadLine();
            while (line != null)
            {
                sb.AppendLine(line);
                line = _sr.ReadLine();
            }
        }

        #endregion
    }
}
