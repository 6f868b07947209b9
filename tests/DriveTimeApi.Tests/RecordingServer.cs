/*
 * Provides the local HTTP server the tests call instead of real services. The constructor finds a
 * free port, starts the listener, points LI_API_BASE_URI at it and starts a background loop.
 * Answer queues replies, and Serve records each request under a lock before sending the next
 * reply. Dispose clears the variable and closes the listener, which ends the loop. Boundary builds
 * the JSON that travel boundary answers use.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

// The server points the process-wide LI_API_BASE_URI at itself, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DriveTimeApi.Tests
{
    /// <summary>
    /// An HttpListener on 127.0.0.1 that records each request and gives the scripted answers in
    /// order (404 once they run out). The cloud address points at it while it lives.
    /// </summary>
    internal sealed class RecordingServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentQueue<(int Status, string Body)> _answers = new ConcurrentQueue<(int, string)>();

        public RecordingServer()
        {
            // Binding to port 0 makes the OS choose a free port, which is read and then released
            // for the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            _listener.Start();
            // Set after Start, so the address is already live when a client reads it.
            Environment.SetEnvironmentVariable("LI_API_BASE_URI", $"http://127.0.0.1:{Port}/");
            // Not awaited; the loop runs in the background until closing the listener stops it.
            Task.Run(() => Serve());
        }

        public int Port { get; }

        public List<Request> Requests { get; } = new List<Request>();

        public RecordingServer Answer(int status, string body)
        {
            _answers.Enqueue((status, body));
            return this;
        }

        /// <summary>
        /// A travel boundary answer with one entry per cost; a null cost gives an entry without one.
        /// </summary>
        public static string Boundary(params double?[] costs)
        {
            // For example, Boundary(5, null) gives one entry that starts with "cost":5 and one
            // that starts at costUnit.
            var entries = costs.Select(c => (c == null ? "" : $"\"cost\":{c},") +
                "\"costUnit\":\"m\",\"geometry\":{\"type\":\"MultiPolygon\",\"coordinates\":[[[[0,0],[1,0],[1,1],[0,0]]]]}");
            return "{\"travelBoundary\":{\"costs\":[{" + string.Join("},{", entries) + "}]}}";
        }

        public void Dispose()
        {
            // Clearing the variable keeps later clients off a closed port; closing the listener
            // makes GetContext throw, which ends Serve.
            Environment.SetEnvironmentVariable("LI_API_BASE_URI", null);
            _listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    // Blocks until a request arrives; any exception, including the one Close
                    // causes, ends the loop.
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                var request = context.Request;
                // Recorded before the reply is written, so a test sees the request as soon as its
                // call returns; the lock guards the list that this background thread fills.
                lock (Requests)
                {
                    Requests.Add(new Request
                    {
                        Method = request.HttpMethod,
                        Path = request.Url.AbsolutePath,
                        Query = request.QueryString,
                        Authorization = request.Headers["Authorization"],
                        Body = new StreamReader(request.InputStream).ReadToEnd()
                    });
                }

                var answer = _answers.TryDequeue(out var scripted) ? scripted : (Status: 404, Body: "{}");
                var bytes = Encoding.UTF8.GetBytes(answer.Body);
                context.Response.StatusCode = answer.Status;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// One recorded request; Query holds the listener's parsed query string, so a missing key
        /// reads as null.
        /// </summary>
        internal class Request
        {
            public string Method { get; set; }

            public string Path { get; set; }

            public NameValueCollection Query { get; set; }

            public string Authorization { get; set; }

            public string Body { get; set; }
        }
    }
}
