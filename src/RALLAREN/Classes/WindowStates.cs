using System;
using System.Drawing;
using System.Windows.Forms;
using AIM_Controller.Classes;

namespace RALLAREN.Classes
{
    /// <summary>
    /// Remembers a window's position, size and state under its name when RegistrySettings.RememberWindowStates is set.
    /// </summary>
    public static class WindowStates
    {
        /// <summary>Restores the form's remembered state and keeps it when the form closes.</summary>
        public static void Instance(Form form)
        {
            string key = "WINDOWSTATE_" + form.Name.ToUpper();
            string[] parts = (SimpleRegistry.Read(key) ?? String.Empty).Split(',');
            int x, y, width, height;
            FormWindowState state;
            if (RegistrySettings.RememberWindowStates && parts.Length == 5 && Int32.TryParse(parts[0], out x) && Int32.TryParse(parts[1], out y)
                && Int32.TryParse(parts[2], out width) && Int32.TryParse(parts[3], out height) && Enum.TryParse(parts[4], out state))
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = new Rectangle(x, y, width, height);
                form.WindowState = state == FormWindowState.Minimized ? FormWindowState.Normal : state;
            }
            form.FormClosing += (sender, e) =>
            {
                if (!RegistrySettings.RememberWindowStates)
                    return;
                Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
                SimpleRegistry.Write(key, String.Join(",", bounds.X, bounds.Y, bounds.Width, bounds.Height, form.WindowState));
            };
        }
    }
}
