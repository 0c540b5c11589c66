using System;
using System.Collections.Generic;
using System.Windows.Forms;

using AIMAPI;
using AIMAPI.Classes.Data;
using AIMController;
using AIM_Controller.Controls;

namespace AIM_Controller.Forms
{
    public partial class frmCreatePreset : Form
    {
        #region Declarations
        private API _api;

        /// <summary>
        /// Initializes a new instance of the <see cref="frmCreatePreset" /> class.
        /// </summary>
        public frmCreatePreset()
        {
            InitializeComponent();

            presetSelector.OnUpdate += textBoxPresetName_TextChanged;
        }
        #endregion

        #region Getters/Setters
        /// <summary>
        /// Gets or sets the Api.
        /// </summary>
        /// <value>The Api.</value>
        public API Api
        {
            get
            {
                return _api;
            }
            set
            {
                _api = value;
            }
        }
        #endregion

        #region Start/End
        /// <summary>
        /// Handles the Load event of the frmCreatePreset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void frmCreatePreset_Load(object sender, EventArgs e)
        {
            // Disables the ok button
            buttonOk.Enabled = false;

            if (_api != null)
            {
                // Enabled the checkboxes accordingly
                UpdateStore(!checkBoxPlugins.Checked);

                // Populate the preset selector
                presetSelector.Populate(_api.Channels, _api.Receivers);
            }
        }

        #endregion

        #region Checkbox
        private void UpdateStore(bool flag)
        {
            checkBoxHandle.Enabled = flag;
            checkBoxIdItems.Enabled = flag;
            checkBoxLayouts.Enabled = flag;
            checkBoxTimers.Enabled = flag;
        }

        /// <summary>
        /// Handles the Click event of the checkBoxPlugins control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void checkBoxPlugins_Click(object sender, EventArgs e)
        {
            UpdateStore(!checkBoxPlugins.Checked);
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles the TextChanged event of the textBoxPresetName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void textBoxPresetName_TextChanged(object sender, EventArgs e)
        {
            UpdateStore();
        }

        /// <summary>
        /// Updates the store.
        /// </summary>
        private void UpdateStore()
        {
            buttonOk.Enabled = textBoxPresetName.Text != string.Empty &&
                               presetSelector.Count > 0;
        }

        /// <summary>
        /// Handles the Click event of the buttonCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Close the preset window
            Close();
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Returns true if the duplicate exist
        /// </summary>
        /// <returns></returns>
        private bool DuplicateExist()
        {
            bool exist = false;

            // Gets the receiver ids
            List<string> receiverIds = new List<string>();
            foreach (PresetPair pair in presetSelector.PresetPairs)
            {
                if (pair.ReceiverId != string.Empty)
                {
                    // Adds the receiver id
                    receiverIds.Add(pair.ReceiverId);
                }
            }

            // Get the hashset
            HashSet<string> hashSet = new HashSet<string>();

            // Iterate
            foreach (string receiverId in receiverIds)
            {
                // Check if duplicate exist
                if (!hashSet.Add(receiverId))
                {
                    // Exist
                    exist = true;
                    break;
                }
            }

            // Return the result
            return exist;
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Handles the Click event of the buttonOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Check if duplicate exist and display the error message
            if (DuplicateExist())
            {
                MessageBoxEx.Show(this, StringTable.Get(8435), StringTable.Get(8538), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Otherwise save the preset
            else
            {
                // Check the settings to save the preset
                ConnectionMode connectionMode = 0;
                if (!checkBoxPlugins.Checked)
                {
                    if (checkBoxHandle.Checked)
                    {
                        connectionMode |= ConnectionMode.Handle;
                    }
                    if (checkBoxIdItems.Checked)
                    {
                        connectionMode |= ConnectionMode.ID_Items;
                    }
                    if (checkBoxLayouts.Checked)
                    {
                        connectionMode |= ConnectionMode.Layouts;
                    }
                    if (checkBoxTimers.Checked)
                    {
                        connectionMode |= ConnectionMode.Timers;
                    }
                }

                // Save the preset
                if (_api.CreatePreset(textBoxPresetName.Text, textBoxPluginPreset.Text, presetSelector.PresetPairs, connectionMode))
                {
                    // Close the form
                    Close();
                }
                else
                {
                    // Show error message
                    MessageBoxEx.Show(this, StringTable.Get(7740) + _api.Error.Code + StringTable.Get(7753) + _api.Error.Message, StringTable.Get(7760), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion
    }
}
