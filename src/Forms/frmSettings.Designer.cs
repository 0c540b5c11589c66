namespace AIM_Controller.Forms
{
    partial class frmSettings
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
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.panelTabs = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxStartup = new System.Windows.Forms.GroupBox();
            this.ChkUpdates = new System.Windows.Forms.CheckBox();
            this.ChLastSch = new System.Windows.Forms.CheckBox();
            this.ChkAutoConnect = new System.Windows.Forms.CheckBox();
            this.groupBoxIntervals = new System.Windows.Forms.GroupBox();
            this.lblMaxLogMessages = new System.Windows.Forms.Label();
            this.OptMaxLogMessages = new System.Windows.Forms.NumericUpDown();
            this.OptAutoUpdateTime = new System.Windows.Forms.NumericUpDown();
            this.lblAutoUpdateTime = new System.Windows.Forms.Label();
            this.lblAutoUpdateMs = new System.Windows.Forms.Label();
            this.groupBoxMain = new System.Windows.Forms.GroupBox();
            this.lblTimeoutMs = new System.Windows.Forms.Label();
            this.lblRetries = new System.Windows.Forms.Label();
            this.NumRetries = new System.Windows.Forms.NumericUpDown();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.ChkSSL = new System.Windows.Forms.CheckBox();
            this.NumTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblPortHint = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.NumPort = new System.Windows.Forms.NumericUpDown();
            this.groupBoxSocks5 = new System.Windows.Forms.GroupBox();
            this.lblProxyIP = new System.Windows.Forms.Label();
            this.CboIPAddress = new IPAddressControlLib.IPAddressControl();
            this.lblProxyPort = new System.Windows.Forms.Label();
            this.ChkUseProxy = new System.Windows.Forms.CheckBox();
            this.NumProxyPort = new System.Windows.Forms.NumericUpDown();
            this.groupBoxOpen = new System.Windows.Forms.GroupBox();
            this.lblProxyed = new System.Windows.Forms.Label();
            this.CbProxyed = new System.Windows.Forms.ComboBox();
            this.lblMainWeb = new System.Windows.Forms.Label();
            this.CbMainWeb = new System.Windows.Forms.ComboBox();
            this.groupBoxWindow = new System.Windows.Forms.GroupBox();
            this.ChkSysTray = new System.Windows.Forms.CheckBox();
            this.ChkShowTabItemCount = new System.Windows.Forms.CheckBox();
            this.ChkRememberWindowStates = new System.Windows.Forms.CheckBox();
            this.groupBoxSettings.SuspendLayout();
            this.groupBoxStartup.SuspendLayout();
            this.groupBoxIntervals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OptMaxLogMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptAutoUpdateTime)).BeginInit();
            this.groupBoxMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumRetries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumPort)).BeginInit();
            this.groupBoxSocks5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumProxyPort)).BeginInit();
            this.groupBoxOpen.SuspendLayout();
            this.groupBoxWindow.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(331, 522);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.panelTabs);
            this.groupBoxSettings.Location = new System.Drawing.Point(6, 396);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(400, 120);
            this.groupBoxSettings.TabIndex = 1;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Visible Tabs";
            // 
            // panelTabs
            // 
            this.panelTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabs.Location = new System.Drawing.Point(3, 16);
            this.panelTabs.Margin = new System.Windows.Forms.Padding(0);
            this.panelTabs.Name = "panelTabs";
            this.panelTabs.Padding = new System.Windows.Forms.Padding(10, 1, 1, 1);
            this.panelTabs.Size = new System.Drawing.Size(394, 101);
            this.panelTabs.TabIndex = 0;
            // 
            // groupBoxStartup
            // 
            this.groupBoxStartup.Controls.Add(this.ChkUpdates);
            this.groupBoxStartup.Controls.Add(this.ChLastSch);
            this.groupBoxStartup.Controls.Add(this.ChkAutoConnect);
            this.groupBoxStartup.Location = new System.Drawing.Point(6, 12);
            this.groupBoxStartup.Name = "groupBoxStartup";
            this.groupBoxStartup.Size = new System.Drawing.Size(197, 104);
            this.groupBoxStartup.TabIndex = 2;
            this.groupBoxStartup.TabStop = false;
            this.groupBoxStartup.Text = "Start-up";
            // 
            // ChkUpdates
            // 
            this.ChkUpdates.AutoSize = true;
            this.ChkUpdates.Location = new System.Drawing.Point(15, 23);
            this.ChkUpdates.Name = "ChkUpdates";
            this.ChkUpdates.Size = new System.Drawing.Size(110, 17);
            this.ChkUpdates.TabIndex = 2;
            this.ChkUpdates.Text = "Check for updates";
            this.ChkUpdates.UseVisualStyleBackColor = true;
            // 
            // ChLastSch
            // 
            this.ChLastSch.AutoSize = true;
            this.ChLastSch.Location = new System.Drawing.Point(15, 71);
            this.ChLastSch.Name = "ChLastSch";
            this.ChLastSch.Size = new System.Drawing.Size(172, 17);
            this.ChLastSch.TabIndex = 1;
            this.ChLastSch.Text = "Load last schedule";
            this.ChLastSch.UseVisualStyleBackColor = true;
            // 
            // ChkAutoConnect
            // 
            this.ChkAutoConnect.AutoSize = true;
            this.ChkAutoConnect.Location = new System.Drawing.Point(15, 47);
            this.ChkAutoConnect.Name = "ChkAutoConnect";
            this.ChkAutoConnect.Size = new System.Drawing.Size(131, 17);
            this.ChkAutoConnect.TabIndex = 0;
            this.ChkAutoConnect.Text = "Connect automatically";
            this.ChkAutoConnect.UseVisualStyleBackColor = true;
            // 
            // groupBoxIntervals
            // 
            this.groupBoxIntervals.Controls.Add(this.lblMaxLogMessages);
            this.groupBoxIntervals.Controls.Add(this.OptMaxLogMessages);
            this.groupBoxIntervals.Controls.Add(this.OptAutoUpdateTime);
            this.groupBoxIntervals.Controls.Add(this.lblAutoUpdateTime);
            this.groupBoxIntervals.Controls.Add(this.lblAutoUpdateMs);
            this.groupBoxIntervals.Location = new System.Drawing.Point(209, 12);
            this.groupBoxIntervals.Name = "groupBoxIntervals";
            this.groupBoxIntervals.Size = new System.Drawing.Size(197, 104);
            this.groupBoxIntervals.TabIndex = 3;
            this.groupBoxIntervals.TabStop = false;
            this.groupBoxIntervals.Text = "General";
            // 
            // lblMaxLogMessages
            // 
            this.lblMaxLogMessages.AutoSize = true;
            this.lblMaxLogMessages.Location = new System.Drawing.Point(13, 47);
            this.lblMaxLogMessages.Name = "lblMaxLogMessages";
            this.lblMaxLogMessages.Size = new System.Drawing.Size(58, 13);
            this.lblMaxLogMessages.TabIndex = 16;
            this.lblMaxLogMessages.Text = "Log limit:";
            // 
            // OptMaxLogMessages
            // 
            this.OptMaxLogMessages.Location = new System.Drawing.Point(97, 43);
            this.OptMaxLogMessages.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.OptMaxLogMessages.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.OptMaxLogMessages.Name = "OptMaxLogMessages";
            this.OptMaxLogMessages.Size = new System.Drawing.Size(57, 20);
            this.OptMaxLogMessages.TabIndex = 15;
            this.OptMaxLogMessages.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.OptMaxLogMessages.Value = new decimal(new int[] { 5000, 0, 0, 0 });
            // 
            // OptAutoUpdateTime
            // 
            this.OptAutoUpdateTime.Location = new System.Drawing.Point(97, 21);
            this.OptAutoUpdateTime.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.OptAutoUpdateTime.Minimum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.OptAutoUpdateTime.Name = "OptAutoUpdateTime";
            this.OptAutoUpdateTime.Size = new System.Drawing.Size(57, 20);
            this.OptAutoUpdateTime.TabIndex = 12;
            this.OptAutoUpdateTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.OptAutoUpdateTime.Value = new decimal(new int[] { 5000, 0, 0, 0 });
            // 
            // lblAutoUpdateTime
            // 
            this.lblAutoUpdateTime.AutoSize = true;
            this.lblAutoUpdateTime.Location = new System.Drawing.Point(13, 23);
            this.lblAutoUpdateTime.Name = "lblAutoUpdateTime";
            this.lblAutoUpdateTime.Size = new System.Drawing.Size(82, 13);
            this.lblAutoUpdateTime.TabIndex = 13;
            this.lblAutoUpdateTime.Text = "Update interval:";
            // 
            // lblAutoUpdateMs
            // 
            this.lblAutoUpdateMs.AutoSize = true;
            this.lblAutoUpdateMs.Location = new System.Drawing.Point(156, 24);
            this.lblAutoUpdateMs.Name = "lblAutoUpdateMs";
            this.lblAutoUpdateMs.Size = new System.Drawing.Size(20, 13);
            this.lblAutoUpdateMs.TabIndex = 14;
            this.lblAutoUpdateMs.Text = "ms";
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Controls.Add(this.lblTimeoutMs);
            this.groupBoxMain.Controls.Add(this.lblRetries);
            this.groupBoxMain.Controls.Add(this.NumRetries);
            this.groupBoxMain.Controls.Add(this.lblTimeout);
            this.groupBoxMain.Controls.Add(this.ChkSSL);
            this.groupBoxMain.Controls.Add(this.NumTimeout);
            this.groupBoxMain.Controls.Add(this.lblPortHint);
            this.groupBoxMain.Controls.Add(this.lblPort);
            this.groupBoxMain.Controls.Add(this.NumPort);
            this.groupBoxMain.Location = new System.Drawing.Point(6, 200);
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.Size = new System.Drawing.Size(400, 75);
            this.groupBoxMain.TabIndex = 4;
            this.groupBoxMain.TabStop = false;
            this.groupBoxMain.Text = "Connection";
            // 
            // lblTimeoutMs
            // 
            this.lblTimeoutMs.AutoSize = true;
            this.lblTimeoutMs.Location = new System.Drawing.Point(252, 48);
            this.lblTimeoutMs.Name = "lblTimeoutMs";
            this.lblTimeoutMs.Size = new System.Drawing.Size(20, 13);
            this.lblTimeoutMs.TabIndex = 17;
            this.lblTimeoutMs.Text = "ms";
            // 
            // lblRetries
            // 
            this.lblRetries.AutoSize = true;
            this.lblRetries.Location = new System.Drawing.Point(12, 47);
            this.lblRetries.Name = "lblRetries";
            this.lblRetries.Size = new System.Drawing.Size(43, 13);
            this.lblRetries.TabIndex = 11;
            this.lblRetries.Text = "Retries:";
            // 
            // NumRetries
            // 
            this.NumRetries.Location = new System.Drawing.Point(57, 44);
            this.NumRetries.Name = "NumRetries";
            this.NumRetries.Size = new System.Drawing.Size(45, 20);
            this.NumRetries.TabIndex = 10;
            this.NumRetries.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NumRetries.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // lblTimeout
            // 
            this.lblTimeout.AutoSize = true;
            this.lblTimeout.Location = new System.Drawing.Point(140, 49);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(48, 13);
            this.lblTimeout.TabIndex = 9;
            this.lblTimeout.Text = "Timeout:";
            // 
            // ChkSSL
            // 
            this.ChkSSL.AutoSize = true;
            this.ChkSSL.Location = new System.Drawing.Point(15, 21);
            this.ChkSSL.Name = "ChkSSL";
            this.ChkSSL.Size = new System.Drawing.Size(113, 17);
            this.ChkSSL.TabIndex = 3;
            this.ChkSSL.Text = "Use SSL";
            this.ChkSSL.UseVisualStyleBackColor = true;
            this.ChkSSL.CheckedChanged += new System.EventHandler(this.ChkSSL_CheckedChanged);
            // 
            // NumTimeout
            // 
            this.NumTimeout.Location = new System.Drawing.Point(190, 46);
            this.NumTimeout.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.NumTimeout.Name = "NumTimeout";
            this.NumTimeout.Size = new System.Drawing.Size(57, 20);
            this.NumTimeout.TabIndex = 8;
            this.NumTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NumTimeout.Value = new decimal(new int[] { 5000, 0, 0, 0 });
            // 
            // lblPortHint
            // 
            this.lblPortHint.AutoSize = true;
            this.lblPortHint.Location = new System.Drawing.Point(255, 22);
            this.lblPortHint.Name = "lblPortHint";
            this.lblPortHint.Size = new System.Drawing.Size(114, 13);
            this.lblPortHint.TabIndex = 2;
            this.lblPortHint.Text = "(80 = HTTP, 443 = SSL)";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(155, 22);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(29, 13);
            this.lblPort.TabIndex = 1;
            this.lblPort.Text = "Port:";
            // 
            // NumPort
            // 
            this.NumPort.Location = new System.Drawing.Point(190, 19);
            this.NumPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.NumPort.Name = "NumPort";
            this.NumPort.Size = new System.Drawing.Size(57, 20);
            this.NumPort.TabIndex = 0;
            this.NumPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NumPort.Value = new decimal(new int[] { 80, 0, 0, 0 });
            // 
            // groupBoxSocks5
            // 
            this.groupBoxSocks5.Controls.Add(this.lblProxyIP);
            this.groupBoxSocks5.Controls.Add(this.CboIPAddress);
            this.groupBoxSocks5.Controls.Add(this.lblProxyPort);
            this.groupBoxSocks5.Controls.Add(this.ChkUseProxy);
            this.groupBoxSocks5.Controls.Add(this.NumProxyPort);
            this.groupBoxSocks5.Location = new System.Drawing.Point(6, 284);
            this.groupBoxSocks5.Name = "groupBoxSocks5";
            this.groupBoxSocks5.Size = new System.Drawing.Size(400, 50);
            this.groupBoxSocks5.TabIndex = 5;
            this.groupBoxSocks5.TabStop = false;
            this.groupBoxSocks5.Text = "SOCKS5 Proxy";
            // 
            // lblProxyIP
            // 
            this.lblProxyIP.AutoSize = true;
            this.lblProxyIP.Location = new System.Drawing.Point(108, 21);
            this.lblProxyIP.Name = "lblProxyIP";
            this.lblProxyIP.Size = new System.Drawing.Size(20, 13);
            this.lblProxyIP.TabIndex = 7;
            this.lblProxyIP.Text = "IP:";
            // 
            // CboIPAddress
            // 
            this.CboIPAddress.AllowInternalTab = false;
            this.CboIPAddress.AutoHeight = true;
            this.CboIPAddress.BackColor = System.Drawing.SystemColors.Window;
            this.CboIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CboIPAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.CboIPAddress.Location = new System.Drawing.Point(134, 19);
            this.CboIPAddress.MinimumSize = new System.Drawing.Size(87, 20);
            this.CboIPAddress.Name = "CboIPAddress";
            this.CboIPAddress.ReadOnly = false;
            this.CboIPAddress.Size = new System.Drawing.Size(129, 20);
            this.CboIPAddress.TabIndex = 6;
            this.CboIPAddress.Text = string.Empty;
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.AutoSize = true;
            this.lblProxyPort.Location = new System.Drawing.Point(277, 22);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Size = new System.Drawing.Size(29, 13);
            this.lblProxyPort.TabIndex = 5;
            this.lblProxyPort.Text = "Port:";
            // 
            // ChkUseProxy
            // 
            this.ChkUseProxy.AutoSize = true;
            this.ChkUseProxy.Location = new System.Drawing.Point(15, 21);
            this.ChkUseProxy.Name = "ChkUseProxy";
            this.ChkUseProxy.Size = new System.Drawing.Size(74, 17);
            this.ChkUseProxy.TabIndex = 0;
            this.ChkUseProxy.Text = "Use proxy";
            this.ChkUseProxy.UseVisualStyleBackColor = true;
            this.ChkUseProxy.CheckStateChanged += new System.EventHandler(this.ChkUseProxy_CheckedChanged);
            // 
            // NumProxyPort
            // 
            this.NumProxyPort.Location = new System.Drawing.Point(312, 19);
            this.NumProxyPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.NumProxyPort.Name = "NumProxyPort";
            this.NumProxyPort.Size = new System.Drawing.Size(57, 20);
            this.NumProxyPort.TabIndex = 4;
            this.NumProxyPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NumProxyPort.Value = new decimal(new int[] { 8080, 0, 0, 0 });
            // 
            // groupBoxOpen
            // 
            this.groupBoxOpen.Controls.Add(this.lblProxyed);
            this.groupBoxOpen.Controls.Add(this.CbProxyed);
            this.groupBoxOpen.Controls.Add(this.lblMainWeb);
            this.groupBoxOpen.Controls.Add(this.CbMainWeb);
            this.groupBoxOpen.Location = new System.Drawing.Point(6, 340);
            this.groupBoxOpen.Name = "groupBoxOpen";
            this.groupBoxOpen.Size = new System.Drawing.Size(400, 50);
            this.groupBoxOpen.TabIndex = 6;
            this.groupBoxOpen.TabStop = false;
            this.groupBoxOpen.Text = "Web Browsers";
            // 
            // lblProxyed
            // 
            this.lblProxyed.AutoSize = true;
            this.lblProxyed.Location = new System.Drawing.Point(219, 24);
            this.lblProxyed.Name = "lblProxyed";
            this.lblProxyed.Size = new System.Drawing.Size(33, 13);
            this.lblProxyed.TabIndex = 3;
            this.lblProxyed.Text = "Proxy:";
            // 
            // CbProxyed
            // 
            this.CbProxyed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbProxyed.FormattingEnabled = true;
            this.CbProxyed.Location = new System.Drawing.Point(258, 20);
            this.CbProxyed.Name = "CbProxyed";
            this.CbProxyed.Size = new System.Drawing.Size(121, 21);
            this.CbProxyed.TabIndex = 2;
            // 
            // lblMainWeb
            // 
            this.lblMainWeb.AutoSize = true;
            this.lblMainWeb.Location = new System.Drawing.Point(15, 24);
            this.lblMainWeb.Name = "lblMainWeb";
            this.lblMainWeb.Size = new System.Drawing.Size(40, 13);
            this.lblMainWeb.TabIndex = 1;
            this.lblMainWeb.Text = "Normal:";
            // 
            // CbMainWeb
            // 
            this.CbMainWeb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbMainWeb.FormattingEnabled = true;
            this.CbMainWeb.Location = new System.Drawing.Point(61, 20);
            this.CbMainWeb.Name = "CbMainWeb";
            this.CbMainWeb.Size = new System.Drawing.Size(121, 21);
            this.CbMainWeb.TabIndex = 0;
            // 
            // groupBoxWindow
            // 
            this.groupBoxWindow.Controls.Add(this.ChkRememberWindowStates);
            this.groupBoxWindow.Controls.Add(this.ChkSysTray);
            this.groupBoxWindow.Controls.Add(this.ChkShowTabItemCount);
            this.groupBoxWindow.Location = new System.Drawing.Point(6, 123);
            this.groupBoxWindow.Name = "groupBoxWindow";
            this.groupBoxWindow.Size = new System.Drawing.Size(400, 71);
            this.groupBoxWindow.TabIndex = 8;
            this.groupBoxWindow.TabStop = false;
            this.groupBoxWindow.Text = "Display";
            // 
            // ChkSysTray
            // 
            this.ChkSysTray.AutoSize = true;
            this.ChkSysTray.Location = new System.Drawing.Point(203, 19);
            this.ChkSysTray.Name = "ChkSysTray";
            this.ChkSysTray.Size = new System.Drawing.Size(139, 17);
            this.ChkSysTray.TabIndex = 1;
            this.ChkSysTray.Text = "Minimise to system tray";
            this.ChkSysTray.UseVisualStyleBackColor = true;
            // 
            // ChkShowTabItemCount
            // 
            this.ChkShowTabItemCount.AutoSize = true;
            this.ChkShowTabItemCount.Location = new System.Drawing.Point(15, 21);
            this.ChkShowTabItemCount.Name = "ChkShowTabItemCount";
            this.ChkShowTabItemCount.Size = new System.Drawing.Size(107, 17);
            this.ChkShowTabItemCount.TabIndex = 0;
            this.ChkShowTabItemCount.Text = "Show item counts";
            this.ChkShowTabItemCount.UseVisualStyleBackColor = true;
            this.ChkShowTabItemCount.CheckedChanged += new System.EventHandler(this.ChkShowTabItemCount_CheckedChanged);
            // 
            // ChkRememberWindowStates
            // 
            this.ChkRememberWindowStates.AutoSize = true;
            this.ChkRememberWindowStates.Location = new System.Drawing.Point(15, 44);
            this.ChkRememberWindowStates.Name = "ChkRememberWindowStates";
            this.ChkRememberWindowStates.Size = new System.Drawing.Size(144, 17);
            this.ChkRememberWindowStates.TabIndex = 2;
            this.ChkRememberWindowStates.Text = "Remember window states";
            this.ChkRememberWindowStates.UseVisualStyleBackColor = true;
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(412, 551);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxWindow);
            this.Controls.Add(this.groupBoxOpen);
            this.Controls.Add(this.groupBoxSocks5);
            this.Controls.Add(this.groupBoxMain);
            this.Controls.Add(this.groupBoxIntervals);
            this.Controls.Add(this.groupBoxStartup);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.btnOK);
            this.Name = "frmSettings";
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSettings_FormClosing);
            this.Load += new System.EventHandler(this.DataGridViewPassive_WindowOptions_Load);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxStartup.ResumeLayout(false);
            this.groupBoxStartup.PerformLayout();
            this.groupBoxIntervals.ResumeLayout(false);
            this.groupBoxIntervals.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OptMaxLogMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptAutoUpdateTime)).EndInit();
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumRetries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumPort)).EndInit();
            this.groupBoxSocks5.ResumeLayout(false);
            this.groupBoxSocks5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumProxyPort)).EndInit();
            this.groupBoxOpen.ResumeLayout(false);
            this.groupBoxOpen.PerformLayout();
            this.groupBoxWindow.ResumeLayout(false);
            this.groupBoxWindow.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.FlowLayoutPanel panelTabs;
        private System.Windows.Forms.GroupBox groupBoxStartup;
        private System.Windows.Forms.CheckBox ChLastSch;
        private System.Windows.Forms.CheckBox ChkAutoConnect;
        private System.Windows.Forms.GroupBox groupBoxIntervals;
        private System.Windows.Forms.Label lblMaxLogMessages;
        private System.Windows.Forms.NumericUpDown OptMaxLogMessages;
        private System.Windows.Forms.NumericUpDown OptAutoUpdateTime;
        private System.Windows.Forms.Label lblAutoUpdateTime;
        private System.Windows.Forms.Label lblAutoUpdateMs;
        private System.Windows.Forms.GroupBox groupBoxMain;
        private System.Windows.Forms.Label lblPortHint;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.NumericUpDown NumPort;
        private System.Windows.Forms.CheckBox ChkSSL;
        private System.Windows.Forms.GroupBox groupBoxSocks5;
        private System.Windows.Forms.Label lblProxyIP;
        private IPAddressControlLib.IPAddressControl CboIPAddress;
        private System.Windows.Forms.Label lblProxyPort;
        private System.Windows.Forms.CheckBox ChkUseProxy;
        private System.Windows.Forms.NumericUpDown NumProxyPort;
        private System.Windows.Forms.CheckBox ChkUpdates;
        private System.Windows.Forms.GroupBox groupBoxOpen;
        private System.Windows.Forms.Label lblProxyed;
        private System.Windows.Forms.ComboBox CbProxyed;
        private System.Windows.Forms.Label lblMainWeb;
        private System.Windows.Forms.ComboBox CbMainWeb;
        private System.Windows.Forms.Label lblRetries;
        private System.Windows.Forms.Label lblTimeoutMs;
        private System.Windows.Forms.NumericUpDown NumRetries;
        private System.Windows.Forms.Label lblTimeout;
        private System.Windows.Forms.NumericUpDown NumTimeout;
        private System.Windows.Forms.GroupBox groupBoxWindow;
        private System.Windows.Forms.CheckBox ChkShowTabItemCount;
        private System.Windows.Forms.CheckBox ChkSysTray;
        private System.Windows.Forms.CheckBox ChkRememberWindowStates;
    }
}
