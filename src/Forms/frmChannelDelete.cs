/*
 * Lets the user pick a channel number and asks the API to delete it; the caller must assign API
 * before OK, or OK does nothing.
 */
using System;
using System.Windows.Forms;

using AIMAPI;
using AIMController;

namespace AIM_Controller.Forms
{
    public partial class frmChannelDelete : Form
    {
        #region Declarations
        private API _api;
        #endregion

        #region Start/End
        public frmChannelDelete()
        {
            InitializeComponent();
            AIM_Controller.Global.ShowNumbersUnderMono(this);
        }
        #endregion

        #region Getters/Setters
        public API API
        {
            set
            {
                _api = value;
            }
        }
        #endregion

        #region Button Events
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Close the form
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Delete the channel
            if (_api != null)
            {
                // The decimal value is sent as text, so 5 becomes "5"; the form stays open after
                // the call, and only Cancel closes it.
                _api.DeleteChannel(numericUpDown1.Value.ToString());
            }
        }
        #endregion
    }
}
