namespace AIM_Controller.Forms
{
	partial class frmActiveConnections
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.pnlActiveChannels = new AIM_Controller.Controls.DoubleBufferedFlowLayoutPanel();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.txtFilterValue = new System.Windows.Forms.TextBox();
			this.cboFilter = new System.Windows.Forms.ComboBox();
			this.lblFilter = new System.Windows.Forms.Label();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(106, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.pnlActiveChannels);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(987, 429);
			this.splitContainer1.SplitterDistance = 382;
			this.splitContainer1.TabIndex = 1;
			// 
			// pnlActiveChannels
			// 
			this.pnlActiveChannels.AutoScroll = true;
			this.pnlActiveChannels.BackColor = System.Drawing.SystemColors.Window;
			this.pnlActiveChannels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlActiveChannels.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.pnlActiveChannels.Location = new System.Drawing.Point(0, 0);
			this.pnlActiveChannels.Margin = new System.Windows.Forms.Padding(0);
			this.pnlActiveChannels.Name = "pnlActiveChannels";
			this.pnlActiveChannels.Size = new System.Drawing.Size(987, 382);
			this.pnlActiveChannels.TabIndex = 0;
			this.pnlActiveChannels.WrapContents = false;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2.IsSplitterFixed = true;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.txtFilterValue);
			this.splitContainer2.Panel1.Controls.Add(this.cboFilter);
			this.splitContainer2.Panel1.Controls.Add(this.lblFilter);
			this.splitContainer2.Panel1.Controls.Add(this.btnClear);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.btnClose);
			this.splitContainer2.Panel2.Controls.Add(this.btnSave);
			this.splitContainer2.Size = new System.Drawing.Size(987, 43);
			this.splitContainer2.SplitterDistance = 790;
			this.splitContainer2.TabIndex = 1;
			// 
			// txtFilterValue
			// 
			this.txtFilterValue.Location = new System.Drawing.Point(136, 11);
			this.txtFilterValue.Name = "txtFilterValue";
			this.txtFilterValue.Size = new System.Drawing.Size(176, 20);
			this.txtFilterValue.TabIndex = 2;
			this.txtFilterValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtFilterValueKeyDown);
			// 
			// cboFilter
			// 
			this.cboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFilter.FormattingEnabled = true;
			this.cboFilter.Location = new System.Drawing.Point(50, 10);
			this.cboFilter.Name = "cboFilter";
			this.cboFilter.Size = new System.Drawing.Size(80, 21);
			this.cboFilter.TabIndex = 1;
			this.cboFilter.SelectedIndexChanged += new System.EventHandler(this.CboFilterSelectedIndexChanged);
			// 
			// lblFilter
			// 
			this.lblFilter.AutoSize = true;
			this.lblFilter.Location = new System.Drawing.Point(12, 13);
			this.lblFilter.Name = "lblFilter";
			this.lblFilter.Size = new System.Drawing.Size(32, 13);
			this.lblFilter.TabIndex = 2;
			this.lblFilter.Text = "Filter:";
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(318, 9);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 23);
			this.btnClear.TabIndex = 3;
			this.btnClear.Text = "Refresh";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.BtnClearClick);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(25, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Save Image";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
			// 
			// frmActiveConnections
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(987, 429);
			this.ControlBox = false;
			this.Controls.Add(this.splitContainer1);
			this.DoubleBuffered = true;
			this.Name = "frmActiveConnections";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Active Connections";
			this.Load += new System.EventHandler(this.FrmActiveConnectionsLoad);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.FlowLayoutPanel pnlActiveChannels;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.TextBox txtFilterValue;
		private System.Windows.Forms.ComboBox cboFilter;
		private System.Windows.Forms.Label lblFilter;
	}
}
