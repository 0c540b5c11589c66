using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AIM_Controller.Enums;

namespace AIM_Controller.Classes
{
    public static class Extension
    {
        /// <summary>
        /// Centers the form on its parent.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <param name="parent">The parent.</param>
        public static Form CenterForm(this Form child, Form parent)
        {
            // Manual keeps the Location set below when the form is shown.
            child.StartPosition = FormStartPosition.Manual;
            // Parent at (100,50) sized 800x600 and child 400x300 gives (300,200). A child larger
            // than the parent lands left of or above it.
            child.Location = new Point(parent.Location.X + (parent.Width - child.Width) / 2, parent.Location.Y + (parent.Height - child.Height) / 2); 
            
            return child;
        }

        /// <summary>
        /// Enables double buffering on the control to increase drawing performance and
        /// remove flicker when rows are colored
        /// http://support.microsoft.com/kb/319875/en-us
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="enable">Whether double buffering is enabled.</param>
        public static void DoubleBuffering(this Control control, bool enable)
        {
            var controlType = typeof(Control);
            // SetStyle is protected on Control, so it is reached through reflection.
            MethodInfo propInfo = controlType.GetMethod("SetStyle", BindingFlags.NonPublic | BindingFlags.Instance);
            propInfo.Invoke(control, new Object[] { ControlStyles.OptimizedDoubleBuffer, enable }); 
        }
    }
}
