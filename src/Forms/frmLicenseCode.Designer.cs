namespace AIM_Controller.Forms
{
    partial class frmLicenseCode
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
            this.lblMLICTitle = new System.Windows.Forms.Label();
            this.lblMLIC = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblLICTitle = new System.Windows.Forms.Label();
            this.txtLIC = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.imgKO = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgKO)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMLICTitle
            // 
            this.lblMLICTitle.AutoSize = true;
            this.lblMLICTitle.Location = new System.Drawing.Point(13, 13);
            this.lblMLICTitle.Name = "lblMLICTitle";
            this.lblMLICTitle.Size = new System.Drawing.Size(58, 13);
            this.lblMLICTitle.TabIndex = 0;
            this.lblMLICTitle.Text = AIMController.StringTable.Get(10202);
            // 
            // lblMLIC
            // 
            this.lblMLIC.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblMLIC.Font = new System.Drawing.Font(AIMController.StringTable.Get(10223), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMLIC.Location = new System.Drawing.Point(98, 10);
            this.lblMLIC.Name = "lblMLIC";
            this.lblMLIC.ReadOnly = true;
            this.lblMLIC.Size = new System.Drawing.Size(196, 20);
            this.lblMLIC.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(243, 73);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = AIMController.StringTable.Get(7798);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_OnClick);
            // 
            // lblLICTitle
            // 
            this.lblLICTitle.AutoSize = true;
            this.lblLICTitle.Location = new System.Drawing.Point(13, 40);
            this.lblLICTitle.Name = "lblLICTitle";
            this.lblLICTitle.Size = new System.Drawing.Size(72, 13);
            this.lblLICTitle.TabIndex = 3;
            this.lblLICTitle.Text = AIMController.StringTable.Get(10296);
            // 
            // txtLIC
            // 
            this.txtLIC.Font = new System.Drawing.Font(AIMController.StringTable.Get(10223), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLIC.Location = new System.Drawing.Point(98, 37);
            this.txtLIC.MaxLength = 23;
            this.txtLIC.Name = "txtLIC";
            this.txtLIC.Size = new System.Drawing.Size(196, 20);
            this.txtLIC.TabIndex = 2;
            this.txtLIC.TextChanged += new System.EventHandler(this.txtLIC_OnTextChanged);
            this.txtLIC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLIC_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(162, 73);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = AIMController.StringTable.Get(10367);
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnLIC_OnClick);
            // 
            // imgKO
            // 
            this.imgKO.Image = ((System.Drawing.Image)(AIMController.Icons.redcross));
            this.imgKO.Location = new System.Drawing.Point(298, 40);
            this.imgKO.Name = "imgKO";
            this.imgKO.Size = new System.Drawing.Size(18, 20);
            this.imgKO.TabIndex = 34;
            this.imgKO.TabStop = false;
            this.imgKO.Visible = false;
            // 
            // frmLicenseCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(323, 108);
            this.ControlBox = false;
            this.Controls.Add(this.imgKO);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtLIC);
            this.Controls.Add(this.lblLICTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMLIC);
            this.Controls.Add(this.lblMLICTitle);
            this.Name = "frmLicenseCode";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = AIMController.StringTable.Get(10432);
            ((System.ComponentModel.ISupportInitialize)(this.imgKO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblMLICTitle;
        private System.Windows.Forms.TextBox lblMLIC;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblLICTitle;
        private System.Windows.Forms.TextBox txtLIC;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.PictureBox imgKO;
    }
}
