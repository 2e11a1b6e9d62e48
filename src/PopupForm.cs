/*
 * A small always-on-top tool window, kept out of the taskbar, that shows the translation in a
 * label filling it; the constructor both lays it out and shows it, so creating one is enough.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZendeRia.Tools.Translate
{
    /// <summary>
    /// 翻译结果弹窗: shows itself at the bottom right of the screen until the user closes it.
    /// </summary>
    public class PopupForm : Form
    {
        public PopupForm(PopupConfig config)
        {
            this.Text = config.TitleText;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(300, 150);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Width and Height include the frame, so the whole window, not only its client area,
            // meets the working area's bottom-right corner, which leaves out the taskbar.
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
            this.Controls.Add(new Label()
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(6),
                Text = config.MessageText.Replace("\\n", Environment.NewLine)
            });
            this.Show();
        }
    }
}
