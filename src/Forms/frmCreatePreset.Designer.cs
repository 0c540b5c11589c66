namespace AIM_Controller.Forms
{
    partial class frmCreatePreset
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
            this.groupBoxPreset = new System.Windows.Forms.GroupBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxPresetName = new System.Windows.Forms.TextBox();
            this.labelPluginPreset = new System.Windows.Forms.Label();
            this.textBoxPluginPreset = new System.Windows.Forms.TextBox();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxTimers = new System.Windows.Forms.CheckBox();
            this.checkBoxLayouts = new System.Windows.Forms.CheckBox();
            this.checkBoxIdItems = new System.Windows.Forms.CheckBox();
            this.checkBoxHandle = new System.Windows.Forms.CheckBox();
            this.checkBoxPlugins = new System.Windows.Forms.CheckBox();
            this.groupBoxReceivers = new System.Windows.Forms.GroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.presetSelector = new AIM_Controller.Controls.Presets.PresetSelector();
            this.groupBoxPreset.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
            this.groupBoxReceivers.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPreset
            // 
            this.groupBoxPreset.Controls.Add(this.labelName);
            this.groupBoxPreset.Controls.Add(this.textBoxPresetName);
            this.groupBoxPreset.Controls.Add(this.labelPluginPreset);
            this.groupBoxPreset.Controls.Add(this.textBoxPluginPreset);
            this.groupBoxPreset.Location = new System.Drawing.Point(12, 12);
            this.groupBoxPreset.Name = AIMController.StringTable.Get(7843);
            this.groupBoxPreset.Size = new System.Drawing.Size(298, 104);
            this.groupBoxPreset.TabIndex = 12;
            this.groupBoxPreset.TabStop = false;
            this.groupBoxPreset.Text = AIMController.StringTable.Get(7862);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(14, 32);
            this.labelName.Name = AIMController.StringTable.Get(6118);
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = AIMController.StringTable.Get(7879);
            // 
            // textBoxPresetName
            // 
            this.textBoxPresetName.Location = new System.Drawing.Point(83, 29);
            this.textBoxPresetName.Name = AIMController.StringTable.Get(7890);
            this.textBoxPresetName.Size = new System.Drawing.Size(201, 20);
            this.textBoxPresetName.TabIndex = 3;
            this.textBoxPresetName.TextChanged += new System.EventHandler(this.textBoxPresetName_TextChanged);
            // 
            // labelPluginPreset
            // 
            this.labelPluginPreset.AutoSize = true;
            this.labelPluginPreset.Location = new System.Drawing.Point(14, 58);
            this.labelPluginPreset.Name = AIMController.StringTable.Get(7905);
            this.labelPluginPreset.Size = new System.Drawing.Size(63, 13);
            this.labelPluginPreset.TabIndex = 4;
            this.labelPluginPreset.Text = AIMController.StringTable.Get(8577);
            // 
            // textBoxPluginPreset
            // 
            this.textBoxPluginPreset.Location = new System.Drawing.Point(83, 55);
            this.textBoxPluginPreset.Name = AIMController.StringTable.Get(8602);
            this.textBoxPluginPreset.Size = new System.Drawing.Size(201, 20);
            this.textBoxPluginPreset.TabIndex = 5;
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.checkBoxTimers);
            this.groupBoxSettings.Controls.Add(this.checkBoxLayouts);
            this.groupBoxSettings.Controls.Add(this.checkBoxIdItems);
            this.groupBoxSettings.Controls.Add(this.checkBoxHandle);
            this.groupBoxSettings.Controls.Add(this.checkBoxPlugins);
            this.groupBoxSettings.Location = new System.Drawing.Point(316, 12);
            this.groupBoxSettings.Name = AIMController.StringTable.Get(8631);
            this.groupBoxSettings.Size = new System.Drawing.Size(260, 104);
            this.groupBoxSettings.TabIndex = 14;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = AIMController.StringTable.Get(8650);
            // 
            // checkBoxTimers
            // 
            this.checkBoxTimers.AutoSize = true;
            this.checkBoxTimers.Location = new System.Drawing.Point(183, 52);
            this.checkBoxTimers.Name = AIMController.StringTable.Get(8691);
            this.checkBoxTimers.Size = new System.Drawing.Size(59, 17);
            this.checkBoxTimers.TabIndex = 4;
            this.checkBoxTimers.Text = AIMController.StringTable.Get(8712);
            this.checkBoxTimers.UseVisualStyleBackColor = true;
            // 
            // checkBoxLayouts
            // 
            this.checkBoxLayouts.AutoSize = true;
            this.checkBoxLayouts.Location = new System.Drawing.Point(183, 28);
            this.checkBoxLayouts.Name = AIMController.StringTable.Get(8727);
            this.checkBoxLayouts.Size = new System.Drawing.Size(71, 17);
            this.checkBoxLayouts.TabIndex = 3;
            this.checkBoxLayouts.Text = AIMController.StringTable.Get(8752);
            this.checkBoxLayouts.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdItems
            // 
            this.checkBoxIdItems.AutoSize = true;
            this.checkBoxIdItems.Location = new System.Drawing.Point(17, 75);
            this.checkBoxIdItems.Name = AIMController.StringTable.Get(8771);
            this.checkBoxIdItems.Size = new System.Drawing.Size(60, 17);
            this.checkBoxIdItems.TabIndex = 2;
            this.checkBoxIdItems.Text = AIMController.StringTable.Get(8790);
            this.checkBoxIdItems.UseVisualStyleBackColor = true;
            // 
            // checkBoxHandle
            // 
            this.checkBoxHandle.AutoSize = true;
            this.checkBoxHandle.Location = new System.Drawing.Point(17, 52);
            this.checkBoxHandle.Name = AIMController.StringTable.Get(8803);
            this.checkBoxHandle.Size = new System.Drawing.Size(73, 17);
            this.checkBoxHandle.TabIndex = 1;
            this.checkBoxHandle.Text = AIMController.StringTable.Get(8826);
            this.checkBoxHandle.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlugins
            // 
            this.checkBoxPlugins.AutoSize = true;
            this.checkBoxPlugins.Checked = true;
            this.checkBoxPlugins.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPlugins.Location = new System.Drawing.Point(17, 29);
            this.checkBoxPlugins.Name = AIMController.StringTable.Get(8845);
            this.checkBoxPlugins.Size = new System.Drawing.Size(152, 17);
            this.checkBoxPlugins.TabIndex = 0;
            this.checkBoxPlugins.Text = AIMController.StringTable.Get(8866);
            this.checkBoxPlugins.UseVisualStyleBackColor = true;
            this.checkBoxPlugins.Click += new System.EventHandler(this.checkBoxPlugins_Click);
            // 
            // groupBoxReceivers
            // 
            this.groupBoxReceivers.Controls.Add(this.presetSelector);
            this.groupBoxReceivers.Location = new System.Drawing.Point(12, 131);
            this.groupBoxReceivers.Name = AIMController.StringTable.Get(8159);
            this.groupBoxReceivers.Size = new System.Drawing.Size(564, 207);
            this.groupBoxReceivers.TabIndex = 15;
            this.groupBoxReceivers.TabStop = false;
            this.groupBoxReceivers.Text = AIMController.StringTable.Get(8923);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(502, 344);
            this.buttonCancel.Name = AIMController.StringTable.Get(7779);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 17;
            this.buttonCancel.Text = AIMController.StringTable.Get(7798);
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(421, 344);
            this.buttonOk.Name = AIMController.StringTable.Get(8972);
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 16;
            this.buttonOk.Text = AIMController.StringTable.Get(8991);
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // presetSelector
            // 
            this.presetSelector.Location = new System.Drawing.Point(17, 19);
            this.presetSelector.Name = AIMController.StringTable.Get(9004);
            this.presetSelector.Size = new System.Drawing.Size(542, 173);
            this.presetSelector.TabIndex = 18;
            // 
            // frmCreatePreset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(583, 374);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxReceivers);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.groupBoxPreset);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = AIMController.StringTable.Get(9033);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = AIMController.StringTable.Get(9064);
            this.Load += new System.EventHandler(this.frmCreatePreset_Load);
            this.groupBoxPreset.ResumeLayout(false);
            this.groupBoxPreset.PerformLayout();
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.groupBoxReceivers.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxPreset;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxPresetName;
        private System.Windows.Forms.Label labelPluginPreset;
        private System.Windows.Forms.TextBox textBoxPluginPreset;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.CheckBox checkBoxTimers;
        private System.Windows.Forms.CheckBox checkBoxLayouts;
        private System.Windows.Forms.CheckBox checkBoxIdItems;
        private System.Windows.Forms.CheckBox checkBoxHandle;
        private System.Windows.Forms.CheckBox checkBoxPlugins;
        private System.Windows.Forms.GroupBox groupBoxReceivers;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private AIM_Controller.Controls.Presets.PresetSelector presetSelector;
    }
}
