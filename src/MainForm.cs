/*
 * Main window of a translator: the user picks source and target languages, and text is sent
 * through TranslateHTTP.Request either from the left text box by button or from the clipboard
 * after a global F2 press. On the F2 path, the keyboard hook handler simulates a copy and signals
 * _manualReset. A background thread then wakes, pauses and marshals the clipboard read and the
 * request onto the UI thread, and the response appears through ShowPopup. Both paths map a combo
 * box index into RunTimeData.LanguageCodes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using MouseKeyboardLibrary;

using ZendeRia.Tools.Translate.Core;

namespace ZendeRia.Tools.Translate
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class MainForm : Form
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, uint wParam, uint lParam);
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, string lParam);
        [DllImport("user32", EntryPoint = "WindowFromPoint")]
        private static extern IntPtr WindowFromPoint(Point Point);
        /// <summary>
        /// Injects key events into system input, so the simulated copy reaches whichever window has
        /// focus, not this form.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "keybd_event", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern void keybd_event(byte vk, byte scan, int flags, int extrainfo);
        private const int WM_CHAR = 0x0102;

        private MouseHook mouseHook = null;
        private KeyboardHook keyboardHook = null;
        private Thread _thread = null;
        private const int KEYEVENTF_EXTENDEDKEY = 0x0001;
        private const int KEYEVENTF_KEYUP = 0x0002; //键盘释放
        private PopupConfig popupConfig = null;
        /// <summary>
        /// Starts unsignaled; the F2 handler sets it, and the worker loop waits on it and then
        /// resets it, so it acts as a trigger.
        /// </summary>
        private ManualResetEvent _manualReset = new ManualResetEvent(false);

        //构造函数
        public MainForm()
        {
            //组件初始化
            InitializeComponent();
            // Mono's NotifyIcon(IContainer) does not join the container, so the icon would outlive
            // the form and crash the exit; adding it again is a no-op on .NET.
            this.components.Add(this.notifyIcon1);

            //鼠标键盘事件
            mouseHook = new MouseHook();
            // The hooks are only created here; they begin capturing input when the quick-translate
            // button is switched on.
            keyboardHook = new KeyboardHook();

            //键盘事件
            this.keyboardHook.KeyDown += new KeyEventHandler(keyboardHook_KeyDown);

            //窗口关闭时出现提示


            this.FormClosing += (s, e) =>
                {
                    // Yes leaves e.Cancel false so the form closes; No cancels the close and hides
                    // the window for the tray icon to restore; Cancel keeps it open.
                    DialogResult dr = MessageBox.Show("是否退出快捷翻译?\n[Yes]:退出程序\n[No]:隐藏到任务栏\n[Cancel]:取消", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                    if (dr == DialogResult.Yes)
                    {
                        e.Cancel = false;
                    }
                    if (dr == DialogResult.No)
                    {
                        e.Cancel = true;
                        this.Hide();
                    }
                };

            _thread = new Thread(() => {
                while (true)
                {
                    _manualReset.WaitOne();
                    // The pause gives the simulated Ctrl+C time to fill the clipboard before it is
                    // read.
                    Thread.Sleep(200);
                    // Reset comes after the pause, so F2 presses at 0 ms and 150 ms yield a single
                    // translation.
                    _manualReset.Reset();
                    // The clipboard and combo boxes are read inside this delegate, which runs on
                    // the UI thread; Clipboard needs an STA thread, and this worker is not set to
                    // one.
                    MethodInvoker action = () =>
                    {
                        TranslateHTTP.Request(new TranslateRequest()
                        {
                            Text = Clipboard.GetText(),
                            From = RunTimeData.LanguageCodes[this.cbxFrom.SelectedIndex],
                            To = RunTimeData.LanguageCodes[this.cbxTo.SelectedIndex],
                            OnRes = (req, text) =>
                            {
                                this.DetermineCall(() =>
                                {
                                    // The clipboard is read again when the response arrives, so
                                    // the title shows what it holds at that moment.
                                    this.ShowPopup(Clipboard.GetText(), text);
                                });
                            }
                        });
                    };
                    // Invoke blocks until the UI thread runs the action, so the loop returns to
                    // WaitOne only after the request call returns.
                    DetermineCall(action);
                }
            });
            // As a background thread, the endless loop does not keep the process alive after the
            // form exits.
            _thread.IsBackground = true;
            _thread.Start();

            popupConfig = new PopupConfig();


            this.cbxFrom.Items.AddRange(RunTimeData.LanguageTypes);
            this.cbxTo.Items.AddRange(RunTimeData.LanguageTypes);
            // These indexes assume RunTimeData.LanguageTypes has at least three entries; each index
            // also selects the code from LanguageCodes, so both arrays must stay in the same order.
            this.cbxFrom.SelectedIndex = 2;
            this.cbxTo.SelectedIndex = 0;

            // Subscribed after the initial indexes are set, so start-up shows no balloon; later
            // changes to either list announce the new pair by name.
            EventHandler eh = (s, e) => {
                this.notifyIcon1.ShowBalloonTip(1000, "快捷翻译", string.Format("当前:{0}->{1}",RunTimeData.LanguageTypes[this.cbxFrom.SelectedIndex],RunTimeData.LanguageTypes[this.cbxTo.SelectedIndex]),ToolTipIcon.Info);
            };
            this.cbxFrom.SelectedIndexChanged += eh;
            this.cbxTo.SelectedIndexChanged += eh;

        }
        //按键事件
        void keyboardHook_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                //模拟按下Ctrl+C
                keybd_event(0x11, 0, 0, 0);
                keybd_event(0x43, 0, 0, 0);
                keybd_event(0x43, 0, KEYEVENTF_KEYUP, 0);
                keybd_event(0x11, 0, KEYEVENTF_KEYUP, 0);

                // Only signals; the translation waits on the worker thread, so this hook callback
                // returns at once.
                _manualReset.Set();
            }
        }

        public void ShowPopup(string sourceText, string resText)
        {
            popupConfig.TitleText = sourceText;
            popupConfig.MessageText = resText;


            // The instance is not kept and the shared popupConfig is overwritten on each call, so
            // any display must happen in the PopupForm constructor.
            new PopupForm(popupConfig);
        }

        //启动快捷翻译
        void btnQuick_Click(object sender, EventArgs e)
        {
            // The caption doubles as the on/off state, so changing this text without the literals
            // here breaks the toggle.
            if (this.btnQuick.Text == "启动快捷翻译")
            {
                this.lbltext.Visible = true;
                this.mouseHook.Start();
                this.keyboardHook.Start();
                this.btnQuick.Text = "关闭快捷翻译";
                this.notifyIcon1.ShowBalloonTip(1000, "快捷翻译", string.Format("已开启快捷翻译，选中要翻译的文本再按F2翻译 \r\n当前:{0}->{1}", RunTimeData.LanguageTypes[this.cbxFrom.SelectedIndex],RunTimeData.LanguageTypes[this.cbxTo.SelectedIndex]), ToolTipIcon.Info);
            }
            else
            {
                if (this.mouseHook.IsStarted)
                {
                    this.mouseHook.Stop();
                }
                if (this.keyboardHook.IsStarted)
                {
                    this.keyboardHook.Stop();
                }
                this.btnQuick.Text = "启动快捷翻译";
                this.notifyIcon1.ShowBalloonTip(1000, "快捷翻译", "已关闭快捷翻译功能.....", ToolTipIcon.Info);
                this.lbltext.Visible = false;
            }
        }

        private void txtBoxFrom_TextChanged(object sender, EventArgs e)
        {

        }
        void BtnTranslate_Click(object sender, EventArgs e)
        {
            TranslateHTTP.Request(new TranslateRequest() { Text = this.txtBoxFrom.Text, From = RunTimeData.LanguageCodes[this.cbxFrom.SelectedIndex], To = RunTimeData.LanguageCodes[this.cbxTo.SelectedIndex], OnRes = (req, text) =>
            {
                DetermineCall(() =>
                {
                    // HtmlEncode keeps the result from being parsed as markup; then only the
                    // two-character sequence backslash-n becomes a break, so a\nb renders on two
                    // lines, while real newline characters stay as they are.
                    this.WebBoxTo.DocumentText = System.Net.WebUtility.HtmlEncode(text).Replace("\\n","<br>");
                });
            } });
        }

        /// <summary>
        /// Runs the delegate directly on the UI thread, otherwise marshals it there synchronously;
        /// both translation callbacks go through it.
        /// </summary>
        private void DetermineCall(MethodInvoker method)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(method);
            }
            else
            {
                method.Invoke();
            }
        }

        /// <summary>
        /// Restores a window hidden by the No choice in the closing prompt.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
        }


    }
}
