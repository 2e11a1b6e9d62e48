namespace ZendeRia.Tools.Translate
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.txtBoxFrom = new System.Windows.Forms.RichTextBox();
            this.WebBoxTo = new System.Windows.Forms.WebBrowser();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnQuick = new System.Windows.Forms.Button();
            this.BtnTranslate = new System.Windows.Forms.Button();
            this.cbxFrom = new System.Windows.Forms.ComboBox();
            this.cbxTo = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lbltext = new System.Windows.Forms.Label();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBoxFrom
            // 
            this.txtBoxFrom.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtBoxFrom.Location = new System.Drawing.Point(0, 0);
            this.txtBoxFrom.Name = "txtBoxFrom";
            this.txtBoxFrom.Size = new System.Drawing.Size(351, 328);
            this.txtBoxFrom.TabIndex = 0;
            this.txtBoxFrom.Text = "";
            this.txtBoxFrom.TextChanged += new System.EventHandler(this.txtBoxFrom_TextChanged);
            // 
            // WebBoxTo
            // 
            this.WebBoxTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBoxTo.Location = new System.Drawing.Point(354, 0);
            this.WebBoxTo.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebBoxTo.Name = "WebBoxTo";
            this.WebBoxTo.Size = new System.Drawing.Size(369, 328);
            this.WebBoxTo.TabIndex = 2;
            // 
            // btnQuick
            // 
            this.btnQuick.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuick.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnQuick.Location = new System.Drawing.Point(637, 9);
            this.btnQuick.Name = "btnQuick";
            this.btnQuick.Size = new System.Drawing.Size(91, 23);
            this.btnQuick.TabIndex = 1;
            this.btnQuick.Text = "启动快捷翻译";
            this.btnQuick.UseVisualStyleBackColor = true;
            this.btnQuick.Click += new System.EventHandler(this.btnQuick_Click);
            // 
            // BtnTranslate
            // 
            this.BtnTranslate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BtnTranslate.Location = new System.Drawing.Point(220, 10);
            this.BtnTranslate.Name = "BtnTranslate";
            this.BtnTranslate.Size = new System.Drawing.Size(75, 23);
            this.BtnTranslate.TabIndex = 0;
            this.BtnTranslate.Text = "翻译";
            this.BtnTranslate.UseVisualStyleBackColor = true;
            this.BtnTranslate.Click += new System.EventHandler(this.BtnTranslate_Click);
            // 
            // cbxFrom
            // 
            this.cbxFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFrom.FormattingEnabled = true;
            this.cbxFrom.Location = new System.Drawing.Point(8, 12);
            this.cbxFrom.Name = "cbxFrom";
            this.cbxFrom.Size = new System.Drawing.Size(101, 20);
            this.cbxFrom.TabIndex = 5;
            // 
            // cbxTo
            // 
            this.cbxTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTo.FormattingEnabled = true;
            this.cbxTo.Location = new System.Drawing.Point(120, 12);
            this.cbxTo.Name = "cbxTo";
            this.cbxTo.Size = new System.Drawing.Size(93, 20);
            this.cbxTo.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.WebBoxTo);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.txtBoxFrom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(6, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(723, 328);
            this.panel1.TabIndex = 7;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(351, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 328);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // lbltext
            // 
            this.lbltext.AutoSize = true;
            this.lbltext.Font = new System.Drawing.Font("宋体", 10F);
            this.lbltext.ForeColor = System.Drawing.Color.Maroon;
            this.lbltext.Location = new System.Drawing.Point(464, 14);
            this.lbltext.Name = "lbltext";
            this.lbltext.Size = new System.Drawing.Size(175, 14);
            this.lbltext.TabIndex = 8;
            this.lbltext.Text = "复制要翻译文本再按快捷F2";
            this.lbltext.Visible = false;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.BalloonTipText = "启动快捷翻译后，选中要翻译的文本再按F2翻译";
            this.notifyIcon1.BalloonTipTitle = "快捷翻译";
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "快捷翻译工具";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 374);
            this.Controls.Add(this.btnQuick);
            this.Controls.Add(this.lbltext);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cbxTo);
            this.Controls.Add(this.cbxFrom);
            this.Controls.Add(this.BtnTranslate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Padding = new System.Windows.Forms.Padding(6, 40, 6, 6);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "快捷翻译 1.1 beta版";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RichTextBox txtBoxFrom;
        private System.Windows.Forms.WebBrowser WebBoxTo;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnQuick;
        private System.Windows.Forms.Button BtnTranslate;
        private System.Windows.Forms.ComboBox cbxFrom;
        private System.Windows.Forms.ComboBox cbxTo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Label lbltext;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
    }
}
