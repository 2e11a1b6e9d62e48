/*
 * xUnit tests that drive MainForm on the test thread and check its requests against the shared
 * proxy's log, or answer them from one-shot loopback servers. Parallel runs are off because the
 * tests share WebRequest.DefaultWebProxy, the clipboard and Application.OpenForms, and tests that
 * point the proxy elsewhere put server.Proxy back in finally. Every wait goes through PumpUntil,
 * whose nested message loop lets timers, posted calls, message boxes and key filters run in the
 * meantime.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZendeRia.Tools.Translate.Core;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZendeRia.Tools.Translate.Tests
{
    public class TranslatorTests : IClassFixture<StandInServer>
    {
        private readonly StandInServer server;

        public TranslatorTests(StandInServer server)
        {
            this.server = server;
        }

        [Fact]
        public void TranslateButtonSendsBothLinesFromEnglishToChinese()
        {
            using (var form = NewForm())
            {
                var from = Find<ComboBox>(form, "cbxFrom");
                var to = Find<ComboBox>(form, "cbxTo");
                Assert.Equal(RunTimeData.LanguageTypes, from.Items.Cast<string>());
                Assert.Equal(RunTimeData.LanguageTypes, to.Items.Cast<string>());
                Assert.Equal(14, to.Items.Count);
                Assert.Equal("英语->中文(简体)", from.Text + "->" + to.Text);

                Find<RichTextBox>(form, "txtBoxFrom").Text = "hello\nworld";
                Find<Button>(form, "BtnTranslate").PerformClick();
                // The newline goes out as %0a. The trailing space is the gap before the HTTP
                // version in the logged request line, so the text must end right there.
                Assert.True(PumpUntil(() => server.Log.Any(l => l.Contains("&sl=en&tl=zh-CN&ie=UTF-8&text=hello%0aworld "))));
                // Mono's WebBrowser keeps no text, so the pane is only given time to take the reply.
                PumpUntil(() => false, 500);
            }
        }

        [Fact]
        public void QuickButtonTurnsQuickTranslationOnAndOff()
        {
            using (var form = NewForm())
            {
                var quick = Find<Button>(form, "btnQuick");
                var hint = Find<Label>(form, "lbltext");
                quick.PerformClick();
                Assert.Equal("关闭快捷翻译", quick.Text);
                Assert.True(hint.Visible);
                // The balloon announcing the mode is found among the open forms by its title,
                // which ends with the current language pair.
                Assert.NotNull(OpenForm(f => f.Text.StartsWith("已开启快捷翻译") && f.Text.EndsWith("当前:英语->中文(简体)")));

                quick.PerformClick();
                Assert.Equal("启动快捷翻译", quick.Text);
                Assert.False(hint.Visible);
                Clipboard.SetText("switched off");
                PressF2(form);
                // With quick translation off, F2 must send nothing. The space would be encoded as
                // +, and the wait is expected to time out after 1.5 s.
                Assert.False(PumpUntil(() => server.Log.Any(l => l.Contains("text=switched+off")), 1500));
            }
        }

        [Fact]
        public void F2ShowsTheClipboardsTranslationInAPopup()
        {
            using (var form = NewForm())
            {
                Find<Button>(form, "btnQuick").PerformClick();
                Clipboard.SetText("one\ntwo");
                PressF2(form);
                var popup = OpenForm(f => f is PopupForm);
                Assert.NotNull(popup);
                Assert.Equal("one\ntwo", popup.Text);
                // The title keeps the real newline, while the label shows one line per source
                // line, joined by Environment.NewLine.
                Assert.Equal("en->zh-CN: one" + Environment.NewLine + "en->zh-CN: two", popup.Controls[0].Text);
                popup.Close();
            }
        }

        [Fact]
        public void ChangingEitherLanguageShowsBothInABalloon()
        {
            using (var form = NewForm())
            {
                // Index 3 of the source list is 日语 and index 2 of the target list is 英语; each
                // change on its own brings up a balloon naming the full pair.
                Find<ComboBox>(form, "cbxFrom").SelectedIndex = 3;
                Assert.NotNull(OpenForm(f => f.Text == "当前:日语->中文(简体)"));
                Find<ComboBox>(form, "cbxTo").SelectedIndex = 2;
                Assert.NotNull(OpenForm(f => f.Text == "当前:日语->英语"));
            }
        }

        [Fact]
        public void ClosingAsksAndNoHidesToTheTrayUntilADoubleClick()
        {
            var form = NewForm();
            // Answer is armed before Close because Close stays inside the modal message box until
            // a button is clicked, and its timer ticks in that box's own loop.
            Answer("Cancel");
            form.Close();
            Assert.True(form.Visible);

            Answer("No");
            form.Close();
            Assert.False(form.Visible);
            // Reflection reaches the private tray icon field and its non-public OnMouseDoubleClick
            // to raise a left double click as the icon itself would.
            var trayIcon = typeof(MainForm).GetField("notifyIcon1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            trayIcon.GetType().GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(trayIcon, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
            Assert.True(form.Visible);

            Answer("Yes");
            form.Close();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void FailedRequestTellsWhyAndHandsNothingOn()
        {
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", StandInServer.FreePort());
            try
            {
                var caption = Answer("OK");
                string result = null;
                TranslateHTTP.Request(new TranslateRequest() { Text = "x", From = "en", To = "zh-CN", OnRes = (req, text) => result = text });
                Assert.True(PumpUntil(() => caption() != null));
                Assert.Equal("翻译失败", caption());
                PumpUntil(() => false, 300);
                Assert.Null(result);
            }
            finally
            {
                WebRequest.DefaultWebProxy = server.Proxy;
            }
        }

        [Theory]
        [InlineData("text/javascript; charset=GB2312", "GB2312")]
        [InlineData("text/javascript", "UTF-8")]
        public void ReplyIsReadInItsCharsetUpToTheFirstGroupOfAnotherSize(string contentType, string encoding)
        {
            // Groups of four strings are read until the two-string group ["a","b"]. So only 你好\n
            // and 世界 are joined, with the literal backslash-n kept, and the later group with c is
            // ignored. The body is encoded in the charset under test.
            var body = Encoding.GetEncoding(encoding).GetBytes("[[[\"你好\\n\",\"hello\\n\",\"\",\"\"],[\"世界\",\"world\",\"\",\"\"],[\"a\",\"b\"],[\"c\",\"d\",\"\",\"\"]],,\"en\"]");
            // Used as a proxy, the one-shot server answers whatever URL the request names. Without
            // a charset in the content type, the expected decoding is UTF-8.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ServeOnce(contentType, body));
            try
            {
                string result = null;
                TranslateHTTP.Request(new TranslateRequest() { Text = "hello\nworld", From = "en", To = "zh-CN", OnRes = (req, text) => result = text });
                Assert.True(PumpUntil(() => result != null));
                Assert.Equal("你好\\n世界", result);
            }
            finally
            {
                WebRequest.DefaultWebProxy = server.Proxy;
            }
        }

        [Fact]
        public void FindStringCutsFromStartThroughEnd()
        {
            var text = "a[b]c[d]";
            // FindString returns the span from the first start match through the next end match,
            // e.g. [b]. An empty end runs to the end of the text, and a start or end that is not
            // found gives null. The text itself stays a[b]c[d] across all the calls.
            Assert.Equal("[b]", StringHelper.FindString(ref text, "[", "]"));
            Assert.Equal("[b]c[d]", StringHelper.FindString(ref text, "[", ""));
            Assert.Equal("c[d]", StringHelper.FindString(ref text, "c"));
            Assert.Null(StringHelper.FindString(ref text, "{"));
            Assert.Null(StringHelper.FindString(ref text, "c", "}"));
        }

        private static MainForm NewForm()
        {
            var form = new MainForm();
            form.Show();
            PumpUntil(() => false, 200);
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Presses F2 in the form through the X server, as a user would (Mono's SendKeys sends Q).
        /// </summary>
        private static void PressF2(Form form)
        {
            // The form's handle is passed as the X window id, and --sync waits for the focus
            // change. Waiting for xdotool to exit means the key has been sent, but it is handled
            // only once a message loop runs.
            Process.Start("xdotool", "windowfocus --sync " + form.Handle + " key F2").WaitForExit();
        }

        /// <summary>
        /// Runs a message loop on this thread, one that applies message filters as the program's
        /// does, until done holds or the time runs out.
        /// </summary>
        private static bool PumpUntil(Func<bool> done, int milliseconds = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            var loop = new ApplicationContext();
            var timer = new System.Windows.Forms.Timer() { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                // The check runs every 20 ms; once done holds or the deadline passes, the timer is
                // disposed and ExitThread ends the nested Application.Run.
                if (done() || DateTime.Now > end)
                {
                    timer.Dispose();
                    loop.ExitThread();
                }
            };
            timer.Start();
            Application.Run(loop);
            // done is asked once more after the loop, so false means the time ran out first.
            return done();
        }

        private static Form OpenForm(Func<Form, bool> match)
        {
            Form found = null;
            PumpUntil(() => (found = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(match)) != null);
            return found;
        }

        /// <summary>
        /// Clicks the named button of the next message box (a form of its own under Mono), from this
        /// thread's message loop, and gives back a function telling the answered box's caption
        /// (null until then).
        /// </summary>
        private static Func<string> Answer(string button)
        {
            string caption = null;
            var timer = new System.Windows.Forms.Timer() { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Dispose();
                // Disposing the timer first means only one box is answered, and BeginInvoke runs
                // the caption read and the click after this tick returns.
                box.BeginInvoke((MethodInvoker)(() =>
                {
                    caption = box.Text;
                    box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
                }));
            };
            timer.Start();
            return () => caption;
        }

        /// <summary>
        /// Answers one request on a loopback port with the given reply, and returns the port.
        /// </summary>
        private static int ServeOnce(string contentType, byte[] body)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream);
                    // Reads request header lines until the blank line that ends them or the end of
                    // the stream; any request body is left unread.
                    while (!String.IsNullOrEmpty(reader.ReadLine())) { }
                    // HTTP/1.0 with Content-Length lets the client read the whole body, and
                    // closing the connection ends the reply.
                    var head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: " + contentType + "\r\nContent-Length: " + body.Length + "\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }
    }
}
