using System;
using System.Drawing;
using System.Windows.Forms;

namespace AIM_Controller.Classes
{
    /// <summary>
    /// Minimise Windows to system tray.
    /// Adds show and close menu to system tray .
    /// </summary>
    public class MinimiseWindow2Tray
    {
        #region Variables ==========================================================

        private readonly Form form;
        private NotifyIcon notifyIcon;
        private FormWindowState lastState; //remember state if window dialog is not minimised to restore to.
        private ContextMenuStrip contextMenu;
        private ApplicationSettings settings = ApplicationSettings.Instance;
        private bool enabled = true;

        /// <summary>
        /// Initiate and open form and event handlers.
        /// </summary>
        /// <param name="form">minimise to windows system tray</param>
        public MinimiseWindow2Tray(Form form)
        {
            this.form = form;
            lastState = this.form.WindowState;
            this.form.Resize += Form_Resize; // restore window if minimised to the windows system tray.
            this.form.FormClosed += (s, e) => notifyIcon.Dispose(); // no dead icon left in the tray after exit.
            contextMenu = new ContextMenuStrip();
            ToolStripMenuItem openwindowitem = new ToolStripMenuItem();
            openwindowitem.Text = "Open Window";
            openwindowitem.Font = new Font(openwindowitem.Font, FontStyle.Bold);
            openwindowitem.Click += RestoreWindow_Click; // restore application from icon in tray.
            ToolStripMenuItem closeapp = new ToolStripMenuItem();
            closeapp.Text = "Close";
            closeapp.Click += Close_Click; // menu version of clsoing the applcation.
            contextMenu.Items.Add(openwindowitem);
            contextMenu.Items.Add(new ToolStripSeparator());
            contextMenu.Items.Add(closeapp);            
            notifyIcon = new NotifyIcon();
            notifyIcon.Icon = new Icon(this.form.Icon, 40, 40);  // Taskbar system tray icon.
            notifyIcon.MouseDoubleClick += NotifyIcon_MouseDoubleClick; // restore window from icon in taskbar.
            notifyIcon.BalloonTipClicked += RestoreWindow_Click; // restore window from ballon tooltip
            notifyIcon.ContextMenuStrip = contextMenu;           
        }

        #endregion

        #region Properties =========================================================

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        #endregion

        /// <summary>
        /// Minimise form to Sytem TaskBar
        /// </summary>
        private void MinimiseToTray()
        {
            form.WindowState = FormWindowState.Minimized;
            form.Visible = false;
            notifyIcon.Visible = true;
            form.ShowInTaskbar = false;  
            notifyIcon.Text = settings.ApplicationProduct;
            notifyIcon.ShowBalloonTip(0, settings.ApplicationProduct + " Version " + Application.ProductVersion, settings.ApplicationProduct + " is located here", ToolTipIcon.Info);
        }
        
        /// <summary>
        /// Restore form from tray to taskbar or display.
        /// </summary>
        private void RestoreFromTray()
        {
            form.ShowInTaskbar = true;
            form.Visible = true;
            form.WindowState = lastState;
            notifyIcon.Visible = false;
        }

        private void NotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            RestoreFromTray();
        }
      
        private void RestoreWindow_Click(object sender, EventArgs e)
        {
            RestoreFromTray();
        }

        /// <summary>
        /// User has clicked minimise button.
        /// </summary>
        private void Form_Resize(object sender, EventArgs e)
        {
            if (form.WindowState == FormWindowState.Minimized)
            {
                if (Enabled)
                {
                    MinimiseToTray();
                    return;
                }
            }
            lastState = form.WindowState;
        }

        /// <summary>
        /// Close Window from system Tray icon menu.
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            form.Close();
        }

    }
}
