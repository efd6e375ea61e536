namespace AlviLin.WifiSamurai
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageSync = new System.Windows.Forms.TabPage();
            this.lblSyncPin = new System.Windows.Forms.Label();
            this.tbSyncpin = new System.Windows.Forms.TextBox();
            this.lblGoogleAcct = new System.Windows.Forms.Label();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.btnSync = new System.Windows.Forms.Button();
            this.pbSync = new System.Windows.Forms.PictureBox();
            this.tabPageWifi = new System.Windows.Forms.TabPage();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.btnWifiOff = new System.Windows.Forms.Button();
            this.btnWifiOn = new System.Windows.Forms.Button();
            this.btnFiller = new System.Windows.Forms.Button();
            this.lbxAccessPointList = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblComment = new System.Windows.Forms.Label();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.pbInfo = new System.Windows.Forms.PictureBox();
            this.lblWebsite = new System.Windows.Forms.Label();
            this.lblAlvilin = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPageSync.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSync)).BeginInit();
            this.tabPageWifi.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageSync);
            this.tabControl1.Controls.Add(this.tabPageWifi);
            this.tabControl1.Controls.Add(this.tabPageInfo);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(370, 223);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawOnTab);
            // 
            // tabPageSync
            // 
            this.tabPageSync.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(32)))), ((int)(((byte)(14)))));
            this.tabPageSync.Controls.Add(this.lblSyncPin);
            this.tabPageSync.Controls.Add(this.tbSyncpin);
            this.tabPageSync.Controls.Add(this.lblGoogleAcct);
            this.tabPageSync.Controls.Add(this.tbUsername);
            this.tabPageSync.Controls.Add(this.btnSync);
            this.tabPageSync.Controls.Add(this.pbSync);
            this.tabPageSync.Location = new System.Drawing.Point(4, 22);
            this.tabPageSync.Name = "tabPageSync";
            this.tabPageSync.Size = new System.Drawing.Size(362, 197);
            this.tabPageSync.TabIndex = 0;
            this.tabPageSync.Text = "Sync Settings";
            // 
            // lblSyncPin
            // 
            this.lblSyncPin.BackColor = System.Drawing.Color.Black;
            this.lblSyncPin.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblSyncPin.ForeColor = System.Drawing.Color.Peru;
            this.lblSyncPin.Location = new System.Drawing.Point(95, 76);
            this.lblSyncPin.Name = "lblSyncPin";
            this.lblSyncPin.Size = new System.Drawing.Size(87, 23);
            this.lblSyncPin.TabIndex = 0;
            this.lblSyncPin.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbSyncpin
            // 
            this.tbSyncpin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSyncpin.Font = new System.Drawing.Font("Tahoma", 20F);
            this.tbSyncpin.Location = new System.Drawing.Point(213, 76);
            this.tbSyncpin.MaxLength = 11;
            this.tbSyncpin.Name = "tbSyncpin";
            this.tbSyncpin.Size = new System.Drawing.Size(141, 40);
            this.tbSyncpin.TabIndex = 5;
            // 
            // lblGoogleAcct
            // 
            this.lblGoogleAcct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGoogleAcct.BackColor = System.Drawing.Color.Black;
            this.lblGoogleAcct.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblGoogleAcct.ForeColor = System.Drawing.Color.Peru;
            this.lblGoogleAcct.Location = new System.Drawing.Point(98, 9);
            this.lblGoogleAcct.Name = "lblGoogleAcct";
            this.lblGoogleAcct.Size = new System.Drawing.Size(261, 18);
            this.lblGoogleAcct.TabIndex = 6;
            // 
            // tbUsername
            // 
            this.tbUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbUsername.Font = new System.Drawing.Font("Tahoma", 20F);
            this.tbUsername.Location = new System.Drawing.Point(98, 30);
            this.tbUsername.MaxLength = 30;
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(256, 40);
            this.tbUsername.TabIndex = 4;
            // 
            // btnSync
            // 
            this.btnSync.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSync.BackColor = System.Drawing.Color.Black;
            this.btnSync.ForeColor = System.Drawing.Color.Peru;
            this.btnSync.Location = new System.Drawing.Point(213, 122);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(141, 39);
            this.btnSync.TabIndex = 2;
            this.btnSync.Text = "Sync";
            this.btnSync.UseVisualStyleBackColor = false;
            this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
            // 
            // pbSync
            // 
            this.pbSync.Image = global::AlviLin.WifiSamurai.Properties.Resources.dark_clouds_btm;
            this.pbSync.Location = new System.Drawing.Point(0, 3);
            this.pbSync.Name = "pbSync";
            this.pbSync.Size = new System.Drawing.Size(505, 174);
            this.pbSync.TabIndex = 7;
            this.pbSync.TabStop = false;
            // 
            // tabPageWifi
            // 
            this.tabPageWifi.Controls.Add(this.bottomPanel);
            this.tabPageWifi.Controls.Add(this.lbxAccessPointList);
            this.tabPageWifi.Controls.Add(this.panel1);
            this.tabPageWifi.Location = new System.Drawing.Point(4, 22);
            this.tabPageWifi.Name = "tabPageWifi";
            this.tabPageWifi.Size = new System.Drawing.Size(362, 197);
            this.tabPageWifi.TabIndex = 1;
            this.tabPageWifi.Tag = "";
            this.tabPageWifi.Text = "WiFi";
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.bottomPanel.Controls.Add(this.btnWifiOff);
            this.bottomPanel.Controls.Add(this.btnWifiOn);
            this.bottomPanel.Controls.Add(this.btnFiller);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 145);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(362, 52);
            this.bottomPanel.TabIndex = 0;
            // 
            // btnWifiOff
            // 
            this.btnWifiOff.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnWifiOff.BackColor = System.Drawing.Color.Black;
            this.btnWifiOff.ForeColor = System.Drawing.Color.Peru;
            this.btnWifiOff.Location = new System.Drawing.Point(83, 10);
            this.btnWifiOff.Name = "btnWifiOff";
            this.btnWifiOff.Size = new System.Drawing.Size(57, 26);
            this.btnWifiOff.TabIndex = 25;
            this.btnWifiOff.Text = "WiFi Off";
            this.btnWifiOff.UseVisualStyleBackColor = false;
            this.btnWifiOff.Click += new System.EventHandler(this.btnWifiOff_Click);
            // 
            // btnWifiOn
            // 
            this.btnWifiOn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnWifiOn.BackColor = System.Drawing.Color.Black;
            this.btnWifiOn.ForeColor = System.Drawing.Color.Peru;
            this.btnWifiOn.Location = new System.Drawing.Point(19, 10);
            this.btnWifiOn.Name = "btnWifiOn";
            this.btnWifiOn.Size = new System.Drawing.Size(58, 26);
            this.btnWifiOn.TabIndex = 23;
            this.btnWifiOn.Text = "WiFi On";
            this.btnWifiOn.UseVisualStyleBackColor = false;
            this.btnWifiOn.Click += new System.EventHandler(this.btnWifiOn_Click);
            // 
            // btnFiller
            // 
            this.btnFiller.BackColor = System.Drawing.Color.Black;
            this.btnFiller.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFiller.Enabled = false;
            this.btnFiller.Location = new System.Drawing.Point(0, 0);
            this.btnFiller.Name = "btnFiller";
            this.btnFiller.Size = new System.Drawing.Size(362, 52);
            this.btnFiller.TabIndex = 24;
            this.btnFiller.UseVisualStyleBackColor = false;
            // 
            // lbxAccessPointList
            // 
            this.lbxAccessPointList.BackColor = System.Drawing.Color.Peru;
            this.lbxAccessPointList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxAccessPointList.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lbxAccessPointList.ForeColor = System.Drawing.Color.Black;
            this.lbxAccessPointList.Location = new System.Drawing.Point(0, 16);
            this.lbxAccessPointList.Name = "lbxAccessPointList";
            this.lbxAccessPointList.Size = new System.Drawing.Size(362, 173);
            this.lbxAccessPointList.TabIndex = 22;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblComment);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(362, 16);
            this.panel1.TabIndex = 23;
            // 
            // lblComment
            // 
            this.lblComment.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblComment.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblComment.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblComment.ForeColor = System.Drawing.Color.Peru;
            this.lblComment.Location = new System.Drawing.Point(0, 0);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(362, 20);
            this.lblComment.TabIndex = 0;
            this.lblComment.Text = "Access Points";
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.BackColor = System.Drawing.SystemColors.ControlText;
            this.tabPageInfo.Controls.Add(this.label1);
            this.tabPageInfo.Controls.Add(this.pbInfo);
            this.tabPageInfo.Controls.Add(this.lblWebsite);
            this.tabPageInfo.Controls.Add(this.lblAlvilin);
            this.tabPageInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.Size = new System.Drawing.Size(362, 197);
            this.tabPageInfo.TabIndex = 2;
            this.tabPageInfo.Text = "Info";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.SystemColors.ControlText;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Peru;
            this.label1.Location = new System.Drawing.Point(92, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(193, 22);
            this.label1.TabIndex = 9;
            this.label1.Text = "http://www.product.example";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pbInfo
            // 
            this.pbInfo.Image = global::AlviLin.WifiSamurai.Properties.Resources.dark_clouds_btm;
            this.pbInfo.Location = new System.Drawing.Point(0, 48);
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.Size = new System.Drawing.Size(505, 176);
            this.pbInfo.TabIndex = 8;
            this.pbInfo.TabStop = false;
            // 
            // lblWebsite
            // 
            this.lblWebsite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWebsite.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblWebsite.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblWebsite.ForeColor = System.Drawing.Color.Peru;
            this.lblWebsite.Location = new System.Drawing.Point(21, 23);
            this.lblWebsite.Name = "lblWebsite";
            this.lblWebsite.Size = new System.Drawing.Size(290, 22);
            this.lblWebsite.TabIndex = 0;
            this.lblWebsite.Text = "http://www.vendor.example/";
            this.lblWebsite.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAlvilin
            // 
            this.lblAlvilin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAlvilin.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblAlvilin.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblAlvilin.ForeColor = System.Drawing.Color.Peru;
            this.lblAlvilin.Location = new System.Drawing.Point(21, 10);
            this.lblAlvilin.Name = "lblAlvilin";
            this.lblAlvilin.Size = new System.Drawing.Size(290, 22);
            this.lblAlvilin.TabIndex = 1;
            this.lblAlvilin.Text = "© 2009 Vendor Example";
            this.lblAlvilin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 223);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(376, 300);
            this.Name = "MainForm";
            this.Text = "<<wifi samurai>>";
            this.tabControl1.ResumeLayout(false);
            this.tabPageSync.ResumeLayout(false);
            this.tabPageSync.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSync)).EndInit();
            this.tabPageWifi.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPageInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageSync;
        private System.Windows.Forms.Label lblSyncPin;
        private System.Windows.Forms.TextBox tbSyncpin;
        private System.Windows.Forms.Label lblGoogleAcct;
        private System.Windows.Forms.TextBox tbUsername;
        private System.Windows.Forms.Button btnSync;
        private System.Windows.Forms.TabPage tabPageWifi;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button btnWifiOn;
        private System.Windows.Forms.Button btnFiller;
        private System.Windows.Forms.ListBox lbxAccessPointList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.Label lblWebsite;
        private System.Windows.Forms.Label lblAlvilin;
        private System.Windows.Forms.Button btnWifiOff;
        private System.Windows.Forms.PictureBox pbSync;
        private System.Windows.Forms.PictureBox pbInfo;
        private System.Windows.Forms.Label label1;
    }
}
