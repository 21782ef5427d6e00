using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Prirodor.API.Domains;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Logic.Implementations.Core;

namespace Prirodor.Logic.Tests
{
    /// <summary>
    /// Builds the services the way AppBootstrapper joins them. The logs, the proxy manager and the
    /// task-worker factory are WPF-bound in the program (AppHub, OptionsManager, TaskWorker), so the
    /// tests hand in the small doubles below.
    /// </summary>
    internal static class TestHost
    {
        /// <summary>
        /// The program's defaults with its settings folder in a fresh temporary folder
        /// (BaseSoftwareDefaults.ApplicationDataFolder goes through Common.AppHelper, whose static
        /// ImageSource field needs PresentationCore).
        /// </summary>
        public sealed class TemporaryFolderDefaults : SoftwareDefaults
        {
            public TemporaryFolderDefaults() : base(0)
            {
                ApplicationDataFolder = Path.Combine(Path.GetTempPath(), "prirodor-logic-tests-" + Guid.NewGuid().ToString("N"));
            }

            public override string ApplicationDataFolder { get; }
        }

        public static NetProvider CreateNetProvider(UrlsLogDouble urlsLog)
        {
            return new NetProvider(new SoftwareDefaults(0), new WebResponseFactory(), urlsLog, new NoProxyManager());
        }
    }

    internal sealed class UrlsLogDouble : IUrlsLog
    {
        public readonly List<string> Added = new List<string>();

        public ObservableCollection<UrlLogItem> Log { get; } = new ObservableCollection<UrlLogItem>();

        public void Add(Uri uri, UrlLogSource source) { lock (Added) Added.Add(uri.AbsoluteUri); }

        public void Add(string url, UrlLogSource source) { lock (Added) Added.Add(url); }

        public void Clear() { lock (Added) Added.Clear(); }
    }

    internal sealed class DnsLogDouble : IDnsLog
    {
        public readonly List<string> Added = new List<string>();

        public ObservableCollection<DnsLogItem> Log { get; } = new ObservableCollection<DnsLogItem>();

        public void Add(string name, DnsRecordType recordType) { lock (Added) Added.Add(recordType + " " + name); }

        public void Clear() { lock (Added) Added.Clear(); }
    }

    /// <summary>No proxy: what ProxyManager gives when no proxy option is set.</summary>
    internal sealed class NoProxyManager : IProxyManager
    {
        public IWebProxy CreateProxy() => null;
    }

    /// <summary>The tested paths never start a task worker.</summary>
    internal sealed class NoTaskWorkerFactory : ITaskWorkerFactory
    {
        public ITaskWorker<NoWorkerType> Create(string title, TaskWorkerAction action = TaskWorkerAction.None) => throw new NotSupportedException();

        public ITaskWorker<TResultType> Create<TResultType>(string title, TaskWorkerAction action = TaskWorkerAction.None) where TResultType : class => throw new NotSupportedException();
    }

    /// <summary>A web site on 127.0.0.1: path → (status, headers, body).</summary>
    internal sealed class LocalWebServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<HttpListenerRequest, (int Status, string Location, string ContentType, byte[] Body)> _handler;
        public readonly List<string> Requests = new List<string>();

        public Uri BaseUri { get; }

        public LocalWebServer(Func<HttpListenerRequest, (int, string, string, byte[])> handler)
        {
            _handler = handler;
            var port = FreeTcpPort();
            BaseUri = new Uri($"http://127.0.0.1:{port}/");
            _listener.Prefixes.Add(BaseUri.AbsoluteUri);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch { return; }

                lock (Requests)
                    Requests.Add($"{context.Request.HttpMethod} {context.Request.Url.PathAndQuery} {context.Request.UserAgent}");

                var (status, location, contentType, body) = _handler(context.Request);
                context.Response.StatusCode = status;
                if (location != null)
                    context.Response.RedirectLocation = location;
                if (contentType != null)
                    context.Response.ContentType = contentType;
                body = body ?? new byte[0];
                if (context.Request.HttpMethod != "HEAD")
                {
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                context.Response.Close();
            }
        }

        public static int FreeTcpPort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            _listener.Stop();
            _listener.Close();
        }
    }

    /// <summary>
    /// A DNS server on 127.0.0.1 (UDP) answering from a fixed table; ANY (255) gets every record of
    /// the name. Unknown names get NXDOMAIN.
    /// </summary>
    internal sealed class LocalDnsServer : IDisposable
    {
        private readonly UdpClient _udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        private readonly List<(string Name, ushort Type, byte[] Data)> _records = new List<(string, ushort, byte[])>();

        public int Port => ((IPEndPoint)_udp.Client.LocalEndPoint).Port;

        public LocalDnsServer()
        {
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public LocalDnsServer A(string name, string address) => Add(name, 1, IPAddress.Parse(address).GetAddressBytes());

        public LocalDnsServer Mx(string name, ushort preference, string exchange) =>
            Add(name, 15, new[] { (byte)(preference >> 8), (byte)preference }.Concat(EncodeName(exchange)).ToArray());

        public LocalDnsServer Txt(string name, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            return Add(name, 16, new[] { (byte)bytes.Length }.Concat(bytes).ToArray());
        }

        private LocalDnsServer Add(string name, ushort type, byte[] data)
        {
            lock (_records) _records.Add((name.TrimEnd('.').ToLowerInvariant(), type, data));
            return this;
        }

        private void Serve()
        {
            while (true)
            {
                IPEndPoint remote = null;
                byte[] query;
                try { query = _udp.Receive(ref remote); }
                catch { return; }

                // Question: labels from offset 12, then type and class.
                var offset = 12;
                var labels = new List<string>();
                while (query[offset] != 0)
                {
                    labels.Add(Encoding.ASCII.GetString(query, offset + 1, query[offset]));
                    offset += query[offset] + 1;
                }
                offset++;
                var type = (ushort)(query[offset] << 8 | query[offset + 1]);
                var questionEnd = offset + 4;
                var name = string.Join(".", labels).ToLowerInvariant();

                List<(string Name, ushort Type, byte[] Data)> answers;
                lock (_records)
                    answers = _records.Where(r => r.Name == name && (type == 255 || r.Type == type)).ToList();
                var known = _records.Any(r => r.Name == name);

                var response = new List<byte> { query[0], query[1], (byte)(0x80 | (query[2] & 0x01)), (byte)(known ? 0x80 : 0x83), 0, 1, 0, (byte)answers.Count, 0, 0, 0, 0 };
                response.AddRange(query.Skip(12).Take(questionEnd - 12));
                foreach (var answer in answers)
                {
                    response.AddRange(new byte[] { 0xC0, 0x0C, (byte)(answer.Type >> 8), (byte)answer.Type, 0, 1, 0, 0, 0x0E, 0x10 });
                    response.Add((byte)(answer.Data.Length >> 8));
                    response.Add((byte)answer.Data.Length);
                    response.AddRange(answer.Data);
                }
                _udp.Send(response.ToArray(), response.Count, remote);
            }
        }

        private static IEnumerable<byte> EncodeName(string name)
        {
            foreach (var label in name.TrimEnd('.').Split('.'))
            {
                yield return (byte)label.Length;
                foreach (var b in Encoding.ASCII.GetBytes(label))
                    yield return b;
            }
            yield return 0;
        }

        public void Dispose() => _udp.Close();
    }

    /// <summary>
    /// A whois server on 127.0.0.1 (TCP): reads the one query line, answers from the handler and
    /// closes the connection, which ends the answer.
    /// </summary>
    internal sealed class LocalWhoisServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Func<string, string> _handler;
        public readonly List<string> Queries = new List<string>();

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public LocalWhoisServer(Func<string, string> handler)
        {
            _handler = handler;
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch { return; }

                using (client)
                using (var stream = client.GetStream())
                {
                    var query = new StreamReader(stream, Encoding.UTF8).ReadLine();
                    lock (Queries) Queries.Add(query);
                    var answer = Encoding.UTF8.GetBytes(_handler(query));
                    stream.Write(answer, 0, answer.Length);
                }
            }
        }

        public void Dispose() => _listener.Stop();
    }
}
