/*
 * Edits a button panel tile's name, text colour, background colour and task list. The two colour
 * choices are stored in the BackColor of two small swatch buttons, so the colour properties read
 * and write those swatches directly. The caller fills the properties, may call Add to change the
 * caption, shows the form, and reads the properties back when DialogResult is OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using AIMAPI;
using AIMController;
using AIM_Controller.Classes.Test;

namespace AIM_Controller.Forms
{
    public partial class frmEditButtonPanelTile : Form
    {
        #region Constructor
        public frmEditButtonPanelTile()
        {
            InitializeComponent();
        }
        #endregion

        #region Getters/Setters
        /// <summary>
        /// Reads and writes the name text box; the form's own control name is set separately
        /// through base.Name in the designer code.
        /// </summary>
        public string Name
        {
            get
            {
                return textBoxName.Text;
            }
            set
            {
                textBoxName.Text = value;
            }
        }

        public Color TextColor
        {
            get
            {
                return buttonTextColor.BackColor;
            }
            set
            {
                buttonTextColor.BackColor = value;
            }
        }

        public Color BackgroundColor
        {
            get
            {
                return buttonBackgroundColor.BackColor;
            }
            set
            {
                buttonBackgroundColor.BackColor = value;
            }
        }

        /// <summary>
        /// Kept out of the property grid and editor listings; get and set pass straight through to
        /// the task list control.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public List<TestItem> Tasks
        {
            get
            {
                return manageTaskList1.Tasks;
            }
            set
            {
                manageTaskList1.Tasks = value;
            }
        }

        /// <summary>
        /// Set-only: the form keeps no reference of its own and hands the API to the task list
        /// control.
        /// </summary>
        public API API
        {
            set
            {
                manageTaskList1.API = value;
            }
        }
        #endregion

        #region Display Functions
        /// <summary>
        /// Add
        /// </summary>
        public void Add()
        {
            // Replaces the designer's caption with the add caption; call it before the form is
            // shown.
            Text = StringTable.Get(7122);
        }
        #endregion

        #region Button Events
        /// <summary>
        /// Buttons the text color click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void buttonTextColor_Click(object sender, EventArgs e)
        {
            // Initialize
            ColorDialog cd = new ColorDialog();
            // The dialog opens on the current swatch colour, with the custom colour editor turned
            // off.
            cd.AllowFullOpen = false;
            cd.AnyColor = true;
            cd.SolidColorOnly = false;
            cd.Color = buttonTextColor.BackColor;

            // Show the color dialog
            if (cd.ShowDialog() == DialogResult.OK)
            {
                // Only OK updates the swatch, so cancelling the dialog leaves TextColor as it was.
                buttonTextColor.BackColor = cd.Color;
            }
        }

        /// <summary>
        /// Buttons the background color click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void buttonBackgroundColor_Click(object sender, EventArgs e)
        {
            // Initialize
            ColorDialog cd = new ColorDialog();
            cd.AllowFullOpen = false;
            cd.AnyColor = true;
            cd.SolidColorOnly = false;
            cd.Color = buttonBackgroundColor.BackColor;

            // Show the color dialog
            if (cd.ShowDialog() == DialogResult.OK)
            {
                // Same as the text colour: cancelling the dialog leaves BackgroundColor unchanged.
                buttonBackgroundColor.BackColor = cd.Color;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The edited values stay in the controls either way, so callers must check
            // DialogResult to tell Cancel from OK.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion
    }
}
