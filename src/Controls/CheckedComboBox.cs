/*
 * A Windows Forms ComboBox subclass that adds no behavior of its own.
 */
namespace AIM_Controller.Controls
{
    #region Using
    using System.Windows.Forms;
    #endregion

    public class CheckedComboBox : ComboBox
    {
        #region Public Constructor
        /// <summary>
        /// Only runs the base constructor, so defaults match a plain ComboBox.
        /// </summary>
        public CheckedComboBox()
            : base()
        {
        }
        #endregion
    }
}
