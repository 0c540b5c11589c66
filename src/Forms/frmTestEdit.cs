/*
 * A modal editor that hosts a TaskControl for one test item: the caller assigns API, writes Item,
 * shows the dialog and reads Item back when the result is OK. OK stays disabled until the control
 * raises OnSelectionUpdate while it reports a selection, and both buttons set DialogResult before
 * closing.
 */
using System;
using System.Windows.Forms;

namespace AIM_Controller.Forms
{
    public class frmTestEdit : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpName;
        private AIM_Controller.Controls.TaskList.TaskControl tcTestInfo;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        #region Windows Form Designer generated code

        public frmTestEdit()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent because tcTestInfo does not exist
            // before it.
            tcTestInfo.OnSelectionUpdate += new EventHandler(Control_Update);
            // OK starts disabled, so the dialog cannot be confirmed before a selection update
            // arrives.
            btnOK.Enabled = false;
        }

        public AIMAPI.API API
        {
            set { tcTestInfo.API = value; }
        }

        public AIM_Controller.Classes.Test.TestItem Item
        {
            // The item is read back from the control on every get, so it reflects the edits made
            // in the dialog.
            get { return tcTestInfo.GetTestItem(); }
            set { tcTestInfo.SetTestItem(value); }
        }

        private void Control_Update(Object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(Controls.TaskList.TaskControl))
            {
                Controls.TaskList.TaskControl item = (Controls.TaskList.TaskControl)sender;
                // The button follows tcTestInfo.Selected, so a later update that clears the
                // selection disables OK again.
                btnOK.Enabled = tcTestInfo.Selected;
            }
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            // Setting DialogResult before Close passes Cancel back to the ShowDialog caller.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(System.Object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpName = new System.Windows.Forms.GroupBox();
            this.tcTestInfo = new AIM_Controller.Controls.TaskList.TaskControl();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpName.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpName
            // 
            this.grpName.Controls.Add(this.tcTestInfo);
            this.grpName.Location = new System.Drawing.Point(12, 12);
            this.grpName.Name = "grpName";
            this.grpName.Size = new System.Drawing.Size(415, 117);
            this.grpName.TabIndex = 45;
            this.grpName.TabStop = false;
            this.grpName.Text = "Test";
            // 
            // tcTestInfo
            // 
            this.tcTestInfo.Location = new System.Drawing.Point(14, 22);
            this.tcTestInfo.Name = "tcTestInfo";
            this.tcTestInfo.Size = new System.Drawing.Size(399, 80);
            this.tcTestInfo.TabIndex = 10;
                        // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(269, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 47;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(350, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 46;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmTestEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(437, 163);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpName);
            this.Name = "frmTestEdit";
            this.Text = "Test Editor";
            this.grpName.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
