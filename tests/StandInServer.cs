/*
 * Class fixture that launches python3 with translate_server.py and a free loopback port as
 * arguments. It waits until the process writes anything to standard output, then makes that port
 * the process-wide default web proxy, so every WebRequest goes there. Lines the script writes to
 * standard error fill Log for tests to search. Dispose kills the process.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ZendeRia.Tools.Translate.Core;

namespace ZendeRia.Tools.Translate.Tests
{
    /// <summary>
    /// Runs stubs/translate_server.py on a free loopback port as the proxy of every request, and
    /// keeps the request lines it logs.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly Process process;
        public readonly ConcurrentQueue<string> Log = new ConcurrentQueue<string>();
        public readonly IWebProxy Proxy;

        public StandInServer()
        {
            // Tests build MainForm without going through Program.Main, so RunTimeData is prepared
            // here.
            RunTimeData.Init();
            int port = FreePort();
            var listening = new ManualResetEvent(false);
            process = new Process()
            {
                StartInfo = new ProcessStartInfo("python3", "translate_server.py " + port)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
                }
            };
            // Any output line sets the event, including the null raised when the stream closes, so
            // a process that exits early also ends the wait.
            process.OutputDataReceived += (s, e) => listening.Set();
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) Log.Enqueue(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            listening.WaitOne(10000);
            Proxy = WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            process.Kill();
        }
    }
}
