/*
 * A drop-down list whose CheckComboBoxItem entries are drawn as check boxes and flip their checked
 * state when the user picks them. The owner-draw handler paints each row. The commit handler
 * toggles the picked item, clears the selection and raises CheckStateChanged with the item as
 * sender.
 */
namespace AIM_Controller.Controls
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    public class CheckComboBox : ComboBox
    {
        public CheckComboBox()
            : base()
        {
            // OwnerDrawFixed sends every list row through CheckComboBox_DrawItem.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DrawItem += new DrawItemEventHandler(CheckComboBox_DrawItem);
            this.SelectionChangeCommitted += new EventHandler(CheckedComboBox_SelectedIndexChanged);
            this.SelectedText = "";
        }

        void CheckedComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckComboBoxItem item = this.SelectedItem as CheckComboBoxItem;
            if (item == null)
                return;
            item.CheckState = !item.CheckState;
            // Clearing the selection leaves the closed box blank, so choosing the same item again
            // is a new selection and toggles it back.
            this.SelectedIndex = -1;
            if (CheckStateChanged != null)
                CheckStateChanged(item, e);
        }

        void CheckComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index == -1)
            {
                // Combobox is trying to draw default entry. Ignore it.
                return;
            }

            // Items that are not check items are drawn as plain text
            if (!(this.Items[e.Index] is CheckComboBoxItem))
            {
                e.Graphics.DrawString(this.Items[e.Index].ToString(), this.Font, Brushes.Black, new Point(e.Bounds.X, e.Bounds.Y));
                return;
            }
            CheckComboBoxItem comboItem = (CheckComboBoxItem)this.Items[e.Index];
            CheckBoxRenderer.RenderMatchingApplicationState = true;

            // The row is drawn checked or unchecked from the item's current state, with the focus
            // cue on the highlighted row.
            CheckBoxRenderer.DrawCheckBox(e.Graphics,
                                        new System.Drawing.Point(e.Bounds.X, e.Bounds.Y),
                                        e.Bounds,
                                        comboItem.Text,
                                        this.Font,
                                        ((e.State & DrawItemState.Focus) != 0),
                                        comboItem.CheckState ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
        }

        public event EventHandler CheckStateChanged;
    }
}
