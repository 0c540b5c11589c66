/*
 * Holds the text, the checked state and an arbitrary tag for one CheckComboBox entry.
 */
namespace AIM_Controller.Controls
{
    public class CheckComboBoxItem
    {
        private bool isChecked;
        private object tag;
        private string text = "";

        public CheckComboBoxItem(string text, bool initialCheckState)
        {
            this.isChecked = initialCheckState;
            this.text = text;
        }

        public bool CheckState
        {
            get { return isChecked; }
            set { isChecked = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// An empty string keeps the combo box's own text blank for this item; the drawn label
        /// comes from Text.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
    }
}
