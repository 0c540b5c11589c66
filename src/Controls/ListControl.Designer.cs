namespace AIM_Controller.Controls
{
    partial class ListControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbDisplayed = new System.Windows.Forms.ListBox();
            this.lbSelected = new System.Windows.Forms.ListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnLeftAll = new System.Windows.Forms.Button();
            this.btnLeft = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.btnRightAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbDisplayed
            // 
            this.lbDisplayed.FormattingEnabled = true;
            this.lbDisplayed.Location = new System.Drawing.Point(0, 0);
            this.lbDisplayed.Name = "lbDisplayed";
            this.lbDisplayed.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbDisplayed.Size = new System.Drawing.Size(240, 160);
            this.lbDisplayed.TabIndex = 0;
            this.lbDisplayed.DoubleClick += new System.EventHandler(this.lbDisplayed_DoubleClick);
            // 
            // lbSelected
            // 
            this.lbSelected.FormattingEnabled = true;
            this.lbSelected.Location = new System.Drawing.Point(278, 0);
            this.lbSelected.Name = "lbSelected";
            this.lbSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbSelected.Size = new System.Drawing.Size(240, 160);
            this.lbSelected.TabIndex = 1;
            this.lbSelected.DoubleClick += new System.EventHandler(this.lbSelected_DoubleClick);
            // 
            // btnDown
            // 
            this.btnDown.Image = Resource1.Down;
            this.btnDown.Location = new System.Drawing.Point(524, 40);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(26, 23);
            this.btnDown.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btnDown, "Move down");
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Image = Resource1.Up;
            this.btnUp.Location = new System.Drawing.Point(524, 11);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(26, 23);
            this.btnUp.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnUp, "Move up");
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnLeftAll
            // 
            this.btnLeftAll.Image = Resource1.LeftEnd3;
            this.btnLeftAll.Location = new System.Drawing.Point(246, 125);
            this.btnLeftAll.Name = "btnLeftAll";
            this.btnLeftAll.Size = new System.Drawing.Size(26, 23);
            this.btnLeftAll.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnLeftAll, "Remove all");
            this.btnLeftAll.UseVisualStyleBackColor = true;
            this.btnLeftAll.Click += new System.EventHandler(this.btnLeftAll_Click);
            // 
            // btnLeft
            // 
            this.btnLeft.Image = Resource1.Left;
            this.btnLeft.Location = new System.Drawing.Point(246, 96);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(26, 23);
            this.btnLeft.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnLeft, "Remove selected");
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnRight
            // 
            this.btnRight.Image = Resource1.Right1;
            this.btnRight.Location = new System.Drawing.Point(246, 40);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(26, 23);
            this.btnRight.TabIndex = 3;
            this.btnRight.TabStop = false;
            this.toolTip1.SetToolTip(this.btnRight, "Add selected");
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnRightAll
            // 
            this.btnRightAll.Image = Resource1.RightEnd6;
            this.btnRightAll.Location = new System.Drawing.Point(246, 11);
            this.btnRightAll.Name = "btnRightAll";
            this.btnRightAll.Size = new System.Drawing.Size(26, 23);
            this.btnRightAll.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnRightAll, "Add all");
            this.btnRightAll.UseVisualStyleBackColor = true;
            this.btnRightAll.Click += new System.EventHandler(this.btnRightAll_Click);
            // 
            // ListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnLeftAll);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnRightAll);
            this.Controls.Add(this.lbSelected);
            this.Controls.Add(this.lbDisplayed);
            this.Name = "ListControl";
            this.Size = new System.Drawing.Size(555, 163);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ListBox lbDisplayed;
        private System.Windows.Forms.ListBox lbSelected;
        private System.Windows.Forms.Button btnRightAll;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.Button btnLeftAll;
        private System.Windows.Forms.Button btnLeft;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
