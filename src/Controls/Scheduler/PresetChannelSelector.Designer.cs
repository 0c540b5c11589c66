namespace AIM_Controller.Controls.Scheduler
{
    partial class PresetChannelSelector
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

        #region Component Designer generated code

        
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresetChannelSelector));
            this.cbConnection = new System.Windows.Forms.ComboBox();
            this.cbSource = new System.Windows.Forms.ComboBox();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.cbReceiver = new System.Windows.Forms.ComboBox();
            this.lvPresets = new AIM_Controller.Controls.ListViewExtended();
            this.colMode = new System.Windows.Forms.ColumnHeader();
            this.colPreset = new System.Windows.Forms.ColumnHeader();
            this.colReceiver = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            
            this.cbConnection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConnection.FormattingEnabled = true;
            this.cbConnection.Location = new System.Drawing.Point(575, 1);
            this.cbConnection.Name = "cbConnection";
            this.cbConnection.Size = new System.Drawing.Size(105, 21);
            this.cbConnection.TabIndex = 23;
            
            this.cbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSource.FormattingEnabled = true;
            this.cbSource.Location = new System.Drawing.Point(111, 1);
            this.cbSource.Name = "cbSource";
            this.cbSource.Size = new System.Drawing.Size(226, 21);
            this.cbSource.TabIndex = 22;
            this.cbSource.SelectedIndexChanged += new System.EventHandler(this.OnSourceSelectedIndexChanged);
            
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(0, 1);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(105, 21);
            this.cbType.TabIndex = 21;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.OnTypeSelectedIndexChanged);
            
            this.btnDown.Image = global::AIMController.Icons.Down;
            this.btnDown.Location = new System.Drawing.Point(688, 113);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(24, 23);
            this.btnDown.TabIndex = 28;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.OnMovePresetDown);
            
            this.btnUp.Image = global::AIMController.Icons.Up;
            this.btnUp.Location = new System.Drawing.Point(688, 84);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(24, 23);
            this.btnUp.TabIndex = 27;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.OnMovePresetUp);
            
            this.btnAdd.Image = global::AIMController.Icons.greenplus;
            this.btnAdd.Location = new System.Drawing.Point(688, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(24, 23);
            this.btnAdd.TabIndex = 26;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.OnAddPresetClick);
            
            this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
            this.btnRemove.Location = new System.Drawing.Point(688, 31);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(24, 23);
            this.btnRemove.TabIndex = 25;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.OnRemovePresetClick);
            
            this.cbReceiver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReceiver.FormattingEnabled = true;
            this.cbReceiver.Location = new System.Drawing.Point(343, 1);
            this.cbReceiver.Name = "cbReceiver";
            this.cbReceiver.Size = new System.Drawing.Size(226, 21);
            this.cbReceiver.TabIndex = 29;
            this.cbReceiver.SelectedIndexChanged += new System.EventHandler(this.OnReceiverSelectedIndexChanged);
            
            this.lvPresets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMode,
            this.colPreset,
            this.colReceiver});
            this.lvPresets.Location = new System.Drawing.Point(0, 31);
            this.lvPresets.Name = "lvPresets";
            this.lvPresets.Size = new System.Drawing.Size(680, 139);
            this.lvPresets.SmartVerticalScroll = false;
            this.lvPresets.TabIndex = 24;
            this.lvPresets.UseCompatibleStateImageBehavior = false;
            this.lvPresets.View = System.Windows.Forms.View.Details;
            this.lvPresets.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.OnListItemSelectionChanged);
            
            this.colMode.Text = "Enabled";
            this.colMode.Width = 104;
            
            this.colPreset.Text = "Preset";
            this.colPreset.Width = 230;
            
            this.colReceiver.Text = "Receiver";
            this.colReceiver.Width = 91;
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbReceiver);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lvPresets);
            this.Controls.Add(this.cbConnection);
            this.Controls.Add(this.cbSource);
            this.Controls.Add(this.cbType);
            this.Name = "ElementActivator";
            this.Size = new System.Drawing.Size(715, 173);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox cbConnection;
        private System.Windows.Forms.ComboBox cbSource;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private AIM_Controller.Controls.ListViewExtended lvPresets;
        private System.Windows.Forms.ColumnHeader colMode;
        private System.Windows.Forms.ColumnHeader colPreset;
        private System.Windows.Forms.ColumnHeader colReceiver;
        private System.Windows.Forms.ComboBox cbReceiver;

    }
}
