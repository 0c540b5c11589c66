namespace AIM_Controller.Forms
{
    partial class frmEditButtonPanelTile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditButtonPanelTile));
            this.manageTaskList1 = new AIM_Controller.Controls.ManageTaskList();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxTile = new System.Windows.Forms.GroupBox();
            this.buttonBackgroundColor = new System.Windows.Forms.Button();
            this.labelTextColor = new System.Windows.Forms.Label();
            this.buttonTextColor = new System.Windows.Forms.Button();
            this.labelBackgroundColor = new System.Windows.Forms.Label();
            this.labelColor = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.groupBoxTile.SuspendLayout();
            this.SuspendLayout();
            // 
            // manageTaskList1
            // 
            this.manageTaskList1.Location = new System.Drawing.Point(6, 118);
            this.manageTaskList1.Name = AIMController.StringTable.Get(9204);
            this.manageTaskList1.Size = new System.Drawing.Size(551, 458);
            this.manageTaskList1.TabIndex = 0;
            this.manageTaskList1.Tasks = ((System.Collections.Generic.List<AIM_Controller.Classes.Test.TestItem>)(resources.GetObject(AIMController.StringTable.Get(9223))));
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(394, 576);
            this.buttonOk.Name = AIMController.StringTable.Get(9254);
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = AIMController.StringTable.Get(9265);
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(475, 576);
            this.buttonCancel.Name = AIMController.StringTable.Get(7779);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = AIMController.StringTable.Get(7798);
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBoxTile
            // 
            this.groupBoxTile.Controls.Add(this.buttonBackgroundColor);
            this.groupBoxTile.Controls.Add(this.labelTextColor);
            this.groupBoxTile.Controls.Add(this.buttonTextColor);
            this.groupBoxTile.Controls.Add(this.labelBackgroundColor);
            this.groupBoxTile.Controls.Add(this.labelColor);
            this.groupBoxTile.Controls.Add(this.textBoxName);
            this.groupBoxTile.Controls.Add(this.labelName);
            this.groupBoxTile.Location = new System.Drawing.Point(12, 12);
            this.groupBoxTile.Name = AIMController.StringTable.Get(9270);
            this.groupBoxTile.Size = new System.Drawing.Size(538, 92);
            this.groupBoxTile.TabIndex = 3;
            this.groupBoxTile.TabStop = false;
            this.groupBoxTile.Text = AIMController.StringTable.Get(9297);
            // 
            // buttonBackgroundColor
            // 
            this.buttonBackgroundColor.Location = new System.Drawing.Point(236, 58);
            this.buttonBackgroundColor.Name = AIMController.StringTable.Get(9324);
            this.buttonBackgroundColor.Size = new System.Drawing.Size(24, 23);
            this.buttonBackgroundColor.TabIndex = 6;
            this.buttonBackgroundColor.UseVisualStyleBackColor = true;
            this.buttonBackgroundColor.Click += new System.EventHandler(this.buttonBackgroundColor_Click);
            // 
            // labelTextColor
            // 
            this.labelTextColor.AutoSize = true;
            this.labelTextColor.Location = new System.Drawing.Point(70, 63);
            this.labelTextColor.Name = AIMController.StringTable.Get(2089);
            this.labelTextColor.Size = new System.Drawing.Size(31, 13);
            this.labelTextColor.TabIndex = 5;
            this.labelTextColor.Text = AIMController.StringTable.Get(9351);
            // 
            // buttonTextColor
            // 
            this.buttonTextColor.Location = new System.Drawing.Point(102, 58);
            this.buttonTextColor.Name = AIMController.StringTable.Get(9362);
            this.buttonTextColor.Size = new System.Drawing.Size(24, 23);
            this.buttonTextColor.TabIndex = 4;
            this.buttonTextColor.UseVisualStyleBackColor = true;
            this.buttonTextColor.Click += new System.EventHandler(this.buttonTextColor_Click);
            // 
            // labelBackgroundColor
            // 
            this.labelBackgroundColor.AutoSize = true;
            this.labelBackgroundColor.Location = new System.Drawing.Point(166, 63);
            this.labelBackgroundColor.Name = AIMController.StringTable.Get(7905);
            this.labelBackgroundColor.Size = new System.Drawing.Size(68, 13);
            this.labelBackgroundColor.TabIndex = 3;
            this.labelBackgroundColor.Text = AIMController.StringTable.Get(9389);
            // 
            // labelColor
            // 
            this.labelColor.AutoSize = true;
            this.labelColor.Location = new System.Drawing.Point(20, 63);
            this.labelColor.Name = AIMController.StringTable.Get(6118);
            this.labelColor.Size = new System.Drawing.Size(40, 13);
            this.labelColor.TabIndex = 2;
            this.labelColor.Text = AIMController.StringTable.Get(9412);
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(64, 28);
            this.textBoxName.Name = AIMController.StringTable.Get(7890);
            this.textBoxName.Size = new System.Drawing.Size(452, 20);
            this.textBoxName.TabIndex = 1;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(20, 31);
            this.labelName.Name = AIMController.StringTable.Get(9427);
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = AIMController.StringTable.Get(7879);
            // 
            // frmEditButtonPanelTile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(562, 606);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxTile);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.manageTaskList1);
            this.MaximizeBox = false;
            base.Name = AIMController.StringTable.Get(9442);
            this.Text = AIMController.StringTable.Get(7196);
            this.groupBoxTile.ResumeLayout(false);
            this.groupBoxTile.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private AIM_Controller.Controls.ManageTaskList manageTaskList1;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBoxTile;
        private System.Windows.Forms.Button buttonBackgroundColor;
        private System.Windows.Forms.Label labelTextColor;
        private System.Windows.Forms.Button buttonTextColor;
        private System.Windows.Forms.Label labelBackgroundColor;
        private System.Windows.Forms.Label labelColor;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelName;
    }
}
