namespace AIM_Controller.Forms
{
    partial class frmExportCSV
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportCSV));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.grpFields = new System.Windows.Forms.GroupBox();
            this.lblSelectedFields = new System.Windows.Forms.Label();
            this.lblAvailableFields = new System.Windows.Forms.Label();
            this.grpItemType = new System.Windows.Forms.GroupBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cbxItemType = new System.Windows.Forms.ComboBox();
            this.listControl = new AIM_Controller.Controls.ListControl();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblFilter = new System.Windows.Forms.Label();
            this.grpFields.SuspendLayout();
            this.grpItemType.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(513, 312);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = AIMController.StringTable.Get(5960);
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_OnClick);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(432, 312);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = AIMController.StringTable.Get(9667);
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // grpFields
            // 
            this.grpFields.Controls.Add(this.lblSelectedFields);
            this.grpFields.Controls.Add(this.lblAvailableFields);
            this.grpFields.Controls.Add(this.listControl);
            this.grpFields.Location = new System.Drawing.Point(13, 87);
            this.grpFields.Name = "grpFields";
            this.grpFields.Size = new System.Drawing.Size(575, 219);
            this.grpFields.TabIndex = 3;
            this.grpFields.TabStop = false;
            this.grpFields.Text = AIMController.StringTable.Get(9680);
            // 
            // lblSelectedFields
            // 
            this.lblSelectedFields.AutoSize = true;
            this.lblSelectedFields.Location = new System.Drawing.Point(294, 22);
            this.lblSelectedFields.Name = "lblSelectedFields";
            this.lblSelectedFields.Size = new System.Drawing.Size(89, 13);
            this.lblSelectedFields.TabIndex = 2;
            this.lblSelectedFields.Text = AIMController.StringTable.Get(9717);
            // 
            // lblAvailableFields
            // 
            this.lblAvailableFields.AutoSize = true;
            this.lblAvailableFields.Location = new System.Drawing.Point(16, 22);
            this.lblAvailableFields.Name = "lblAvailableFields";
            this.lblAvailableFields.Size = new System.Drawing.Size(53, 13);
            this.lblAvailableFields.TabIndex = 1;
            this.lblAvailableFields.Text = AIMController.StringTable.Get(9754);
            // 
            // grpItemType
            // 
            this.grpItemType.Controls.Add(this.lblType);
            this.grpItemType.Controls.Add(this.cbxItemType);
            this.grpItemType.Location = new System.Drawing.Point(13, 12);
            this.grpItemType.Name = "grpItemType";
            this.grpItemType.Size = new System.Drawing.Size(571, 57);
            this.grpItemType.TabIndex = 4;
            this.grpItemType.TabStop = false;
            this.grpItemType.Text = AIMController.StringTable.Get(9775);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(16, 27);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(34, 13);
            this.lblType.TabIndex = 1;
            this.lblType.Text = AIMController.StringTable.Get(9820);
            // 
            // cbxItemType
            // 
            this.cbxItemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxItemType.FormattingEnabled = true;
            this.cbxItemType.Location = new System.Drawing.Point(56, 24);
            this.cbxItemType.Name = "cbxItemType";
            this.cbxItemType.Size = new System.Drawing.Size(248, 21);
            this.cbxItemType.TabIndex = 0;
            this.cbxItemType.SelectedIndexChanged += new System.EventHandler(this.cbxItemType_OnSelectedIndexChanged);
            // 
            // listControl
            // 
            this.listControl.Location = new System.Drawing.Point(16, 42);
            this.listControl.Name = "listControl";
            this.listControl.Size = new System.Drawing.Size(556, 163);
            this.listControl.SourceList = ((System.Collections.Generic.List<string>)(resources.GetObject("listControl.SourceList")));
            this.listControl.TabIndex = 0;
            this.listControl.TargetList = ((System.Collections.Generic.List<string>)(resources.GetObject("listControl.TargetList")));
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(66, 315);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(116, 18);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 5;
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(12, 317);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(47, 13);
            this.lblFilter.TabIndex = 6;
            this.lblFilter.Text = AIMController.StringTable.Get(10001);
            // 
            // frmExportCSV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 341);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.grpItemType);
            this.Controls.Add(this.grpFields);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmExportCSV";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = AIMController.StringTable.Get(1038);
            this.Load += new System.EventHandler(this.frmExportCSV_OnLoad);
            this.grpFields.ResumeLayout(false);
            this.grpFields.PerformLayout();
            this.grpItemType.ResumeLayout(false);
            this.grpItemType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private AIM_Controller.Controls.ListControl listControl;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.GroupBox grpFields;
        private System.Windows.Forms.Label lblSelectedFields;
        private System.Windows.Forms.Label lblAvailableFields;
        private System.Windows.Forms.GroupBox grpItemType;
        private System.Windows.Forms.ComboBox cbxItemType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblFilter;
    }
}
