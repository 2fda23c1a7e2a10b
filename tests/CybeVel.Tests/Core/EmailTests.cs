/*
 * Tests an e-mail sender against a Python SMTP debugging server that xUnit's class fixture starts
 * once for the whole test class. The fixture takes a free loopback port, launches the process, and
 * polls until a TCP connection succeeds. Tests then poll the server's captured standard output for
 * a marker text. One test sends a message with several recipients and an attachment, then checks
 * the printed headers and body, that the Bcc address is absent, and that the file is no longer
 * locked. The other sends to a port with no listener and checks the wrapped exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CybeVel.CommonExt.Utils;
using Xunit;

namespace CybeVel.Tests.Core
{
    /// <summary>
    /// Python's SMTP debugging server on a free 127.0.0.1 port; it prints every message it receives.
    /// </summary>
    public sealed class SmtpDebugServer : IDisposable
    {
        private readonly Process _process;
        private readonly StringBuilder _output = new StringBuilder();

        public int Port { get; }

        public SmtpDebugServer()
        {
            Port = FreePort();
            _process = new Process
            {
                StartInfo = new ProcessStartInfo("python3", "-u -W ignore -m smtpd -n -c DebuggingServer 127.0.0.1:" + Port)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                }
            };
            // Output lines arrive on another thread, so appends take the same lock that
            // WaitForOutput holds while reading the builder.
            _process.OutputDataReceived += (s, e) => { lock (_output) { _output.AppendLine(e.Data); } };
            _process.Start();
            _process.BeginOutputReadLine();
            // Standard error is read asynchronously with no handler attached, so its lines are
            // discarded rather than left in the pipe.
            _process.BeginErrorReadLine();
            // Up to 100 tries 100 ms apart, about ten seconds in all; the first connection that
            // succeeds returns from the constructor.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", Port)) { return; }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("SMTP debugging server did not start");
        }

        /// <summary>Waits until the printed output holds the text (the server prints the whole message at its end).</summary>
        public string WaitForOutput(string text)
        {
            // Same ten-second limit as startup. On timeout it returns whatever was printed, so the
            // caller's assertions fail on the actual content.
            for (int i = 0; i < 100; i++)
            {
                lock (_output)
                {
                    if (_output.ToString().Contains(text)) { return _output.ToString(); }
                }
                Thread.Sleep(100);
            }
            lock (_output) { return _output.ToString(); }
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port. The listener is stopped at once, so nothing
            // listens there unless the caller starts something.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Killing only a process that is still running avoids an exception from Kill, and the
            // wait is capped at five seconds.
            if (!_process.HasExited)
            {
                _process.Kill();
                _process.WaitForExit(5000);
            }
            _process.Dispose();
        }
    }

    // E-mail with To, Cc, Bcc, subject, body and an attachment.
    public class EmailTests : IClassFixture<SmtpDebugServer>
    {
        private readonly SmtpDebugServer _server;

        public EmailTests(SmtpDebugServer server)
        {
            _server = server;
        }

        [Fact]
        public void SendsAMessageWithAnAttachment()
        {
            // The Guid keeps this file name from clashing with other runs in the shared temp
            // folder.
            string attachment = Path.Combine(Path.GetTempPath(), "cybevel-report-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(attachment, "attached text");
            try
            {
                var mail = new EmailExt("127.0.0.1", _server.Port)
                {
                    From = "support@example.com",
                    To = "first@example.com;second@example.com",
                    Cc = "copy@example.com",
                    Bcc = "hidden@example.com",
                    Subject = "Core test message",
                    Body = "Hello from EmailExt"
                };
                mail.AddAttachment(attachment);
                mail.SendMessage();

                string printed = _server.WaitForOutput("END MESSAGE");
                Assert.Contains("Subject: Core test message", printed);
                // Since .* does not cross a newline, both semicolon-separated addresses must
                // appear, in order, on the same To line.
                Assert.Matches("To: .*first@example.com.*second@example.com", printed);
                Assert.Contains("copy@example.com", printed);
                // The Bcc recipient is given to the server but must not appear in the printed
                // message.
                Assert.DoesNotContain("hidden@example.com", printed);
                Assert.Contains("Hello from EmailExt", printed);
                Assert.Contains(Path.GetFileName(attachment), printed);
                Assert.Contains("application/octet-stream", printed);
                // The attached file is released once the message is sent.
                using (new FileStream(attachment, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }

                // A list that ends with its separator still sends.
                new EmailExt("127.0.0.1", _server.Port) { From = "support@example.com", To = "third@example.com;", Subject = "Trailing separator", Body = "x" }.SendMessage();
                // This waits on this message's subject, not on END MESSAGE, because the first
                // message's END MESSAGE is already in the output.
                Assert.Contains("third@example.com", _server.WaitForOutput("Subject: Trailing separator"));
            }
            finally
            {
                File.Delete(attachment);
            }
        }

        [Fact]
        public void ReportsAServerThatRefuses()
        {
            var mail = new EmailExt("127.0.0.1", SmtpDebugServer.FreePort())
            {
                From = "support@example.com",
                To = "first@example.com",
                Subject = "Nobody listens",
                Body = "x"
            };

            // ThrowsAny also accepts derived exception types. The wrapper's message must name the
            // subject and wrap the SmtpException.
            Exception e = Assert.ThrowsAny<Exception>(() => mail.SendMessage());
            Assert.Contains("Error in Sendmessage with subject Nobody listens", e.Message);
            Assert.IsAssignableFrom<System.Net.Mail.SmtpException>(e.InnerException);
        }
    }
}
