/*
 * Lists available driver updates and downloads the newest one into a folder the user picks.
 * Updates must be filled before the form loads, because Load takes its last entry as _latest and
 * writes every entry into the notes box. The Download click asks for a folder and then starts an
 * asynchronous WebClient download into a timestamped temp file. DownloadProgressChanged drives the
 * bar while data arrives, and DownloadComplete works out the file name from the response or the
 * URL and moves the temp file into the folder. The fields savePath, TempDownloadName and fileName
 * carry state from the click through to the completion handler.
 */
using System;
using System.Linq;

namespace AIM_Controller.Forms
{
    public class frmUpdateAvailable : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Stays null when Updates is empty, and the Download click then does nothing.
        /// </summary>
        private AIM_Controller.Classes.CheckForUpgrade.Update _latest;
        private System.Windows.Forms.Button btnInstallUpdate;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblReleaseType;
        private System.Windows.Forms.Label lblLatestVersion;
        private System.Windows.Forms.Label lblCurrentVersion;
        private System.Windows.Forms.Label lblAvailableVersion;
        private System.Windows.Forms.Label lblReleaseNotes;
        private System.Windows.Forms.RichTextBox rtbUpdates;
        private System.Windows.Forms.ProgressBar Progress;

        #region Windows Form Designer generated code

        public frmUpdateAvailable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load reads Count without checking for null, so this list must be assigned before the
        /// form is shown.
        /// </summary>
        public System.Collections.Generic.List<AIM_Controller.Classes.CheckForUpgrade.Update> Updates;

        private String savePath = String.Empty;
        private string TempDownloadName = string.Empty; 
        private string fileName = string.Empty;

        private void frmUpdateAvailable_Load(Object sender, EventArgs e)
        {
            // With an empty list the version labels keep their designer text and no download can
            // start.
            if (Updates.Count > 0)
            {
                // The final list entry is taken as the one offered, so the list's order decides
                // which build is downloaded.
                _latest = Updates.Last<AIM_Controller.Classes.CheckForUpgrade.Update>();
                lblCurrentVersion.Text = System.Windows.Forms.Application.ProductVersion;
                lblAvailableVersion.Text = _latest.Build.ToString(); ;
                foreach (AIM_Controller.Classes.CheckForUpgrade.Update item in Updates)
                {
                    // A separating blank line is added only once text exists, so the first entry
                    // gets no extra gap.
                    if (rtbUpdates.Text != String.Empty)
                        rtbUpdates.Text += Environment.NewLine;
                    rtbUpdates.Text += Environment.NewLine + "Driver Rev. " + item.Build.ToString() + Environment.NewLine;
                    rtbUpdates.Text += "Release Date: " + item.Date.ToShortDateString() + Environment.NewLine;
                    // That character sequence is removed from each description before it is shown.
                    rtbUpdates.Text += item.Description.Replace("……", "") + Environment.NewLine;
                }
            }
        }

        private void btnOK_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        private void rtbUpdates_SelectionChanged(Object sender, EventArgs e)
        {
            // Collapsing every selection to zero length stops text in the read-only box from being
            // highlighted.
            rtbUpdates.SelectionLength = 0;
        }

        private void btnInstallUpdate_Click(Object sender, EventArgs e)
        {
            if (_latest != null)
            {
                // The name carries a timestamp to the second, so each click in a new second writes
                // a different temp file.
                TempDownloadName = System.IO.Path.GetTempPath() + @"NexstarMCUpdate_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".tmp";
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                dialog.RootFolder = Environment.SpecialFolder.Desktop;
                // The browser is rooted at the Desktop and opens on the user's Documents folder.
                dialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                dialog.Description = "Select the location to Save the drivers.";
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    savePath = dialog.SelectedPath;
                    // No download starts when the folder dialog is cancelled.
                    Download();
                }
            }
        }

        private void Download()
        {
            // Hide the Download button and disable the Close button
            btnInstallUpdate.Visible = false;
            // Close is disabled so the form stays open while the asynchronous download runs and
            // later reports back.
            btnOK.Enabled = false;

            string url = _latest.DownloadURL;
            try
            {
                // Google Drive links require TLS 1.2
                if (url.ToLower().Contains(@"https://drive.google.com"))
                {
                    // These ServicePointManager settings are process-wide, so they remain in
                    // effect for later requests as well.
                    System.Net.ServicePointManager.Expect100Continue = true;
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                }


                // Begin the Asynchronous download.
                System.Net.WebClient webClient = new System.Net.WebClient();
                // NoCacheNoStore makes each attempt fetch the file from the server rather than
                // from a cache.
                webClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
                webClient.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(DownloadProgressChanged);
                webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(DownloadComplete);
                // DownloadFileAsync returns at once, so this catch only sees errors raised while
                // starting, such as a malformed URI; transfer errors arrive in DownloadComplete.
                webClient.DownloadFileAsync(new Uri(url), TempDownloadName);
            }
            catch (Exception ex)
            {
                // The buttons are restored so the user can close the form or try again.
                btnOK.Enabled = true;
                btnInstallUpdate.Visible = true;
                AIM_Controller.Controls.MessageBoxEx.Show(this, ex.Message, @"Error!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void DownloadProgressChanged(Object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            if (!Progress.Visible)
            {
                Progress.Visible = true;
                // The first progress event widens the bar to 19 + 306 = 325 pixels, into the area
                // of the now hidden Download button.
                Progress.Size = new System.Drawing.Size(Progress.Location.X + btnInstallUpdate.Location.X, Progress.Height);
            }
            double bytesIn = double.Parse(e.BytesReceived.ToString());
            double totalBytes = double.Parse(e.TotalBytesToReceive.ToString());
            // For example, 512 of 2048 bytes gives 25; truncation turns 99.9 into 99, so the bar
            // reads 100 only when every byte has arrived.
            double percentage = bytesIn / totalBytes * 100;
            // no percentage while the server does not tell the length
            if (totalBytes > 0)
                Progress.Value = int.Parse(Math.Truncate(percentage).ToString());
        }

        private void DownloadComplete(Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Close is re-enabled whatever the outcome, including each early return below.
            btnOK.Enabled = true;
            if (e.Error != null) // The download failed.
            {
                Progress.Visible = false;
                btnInstallUpdate.Visible = true;
                // GetResponse returns 0 for anything that is not an HTTP response, so only a real
                // 404 takes this branch.
                if (GetResponse(e.Error) == System.Net.HttpStatusCode.NotFound)
                {
                    AIM_Controller.Controls.MessageBoxEx.Show(this, "Resource Not Found : URI Incorrect.", @"Error!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // The inner exception, when there is one, usually carries the more specific
                    // message.
                    Exception error = e.Error.InnerException ?? e.Error;
                    AIM_Controller.Controls.MessageBoxEx.Show(this, error.Message, @"Error!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                    return;
                }
            }// Save the file to the folder.
            // Stays false unless the temp file is moved into the chosen folder; the else branch
            // below then restores the Download button.
            bool Saved = false;
            try
            {
                if (sender.GetType() == typeof(System.Net.WebClient))
                {
                    System.Net.WebClient webClient = (System.Net.WebClient)(System.Net.WebClient)sender;
                    if (!String.IsNullOrEmpty(webClient.ResponseHeaders["Content-Disposition"]))
                    {
                        // The text after "filename=" (9 characters) is kept and its quotes
                        // removed, so attachment; filename="drv.exe" yields drv.exe.
                        fileName = webClient.ResponseHeaders["Content-Disposition"].Substring(webClient.ResponseHeaders["Content-Disposition"].IndexOf("filename=") + 9).Replace("\"", "");
                    }
                    else
                    {
                        // no name from the server: the name that the download's address ends in
                        fileName = System.IO.Path.GetFileName(new Uri(_latest.DownloadURL).LocalPath);
                    }
                }
            }
            catch
            {
            }
            // With no file name nothing is moved and Saved stays false, so the download remains
            // under its temp name.
            try
            {
                if (fileName != String.Empty)
                {
                    String newPath = System.IO.Path.Combine(savePath, fileName);
                    // Defaults to Yes so that a path with no existing file is written without
                    // asking.
                    System.Windows.Forms.DialogResult response = System.Windows.Forms.DialogResult.Yes;
                    // Does the file exist?
                    if (System.IO.File.Exists(newPath))
                    {
                        response = AIM_Controller.Controls.MessageBoxEx.Show(this, "A file exists with same name! \rDo you want to overwrite it?", @"File Exists", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    }

                    if (response == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The existing file is deleted first because File.Move throws when the
                        // destination already exists.
                        System.IO.File.Delete(newPath);
                        System.IO.File.Move(TempDownloadName, newPath);
                        Saved = true;
                    }
                }
            }
            catch (Exception exx)
            {
                // On a failed move or delete the temp download is removed before the error is
                // shown.
                System.IO.File.Delete(TempDownloadName);

                AIM_Controller.Controls.MessageBoxEx.Show(this, exx.Message, @"Error!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            if (Saved)
            {
                // After a successful save only Close remains, so the same update cannot be
                // downloaded again from this form.
                btnInstallUpdate.Enabled = false;
                btnInstallUpdate.Visible = false;
                AIM_Controller.Controls.MessageBoxEx.Show(this, "Driver download complete." + Environment.NewLine + Environment.NewLine + "Once opened the new drivers will be ready to install." + Environment.NewLine + "Please close any INDI connections before installing." + Environment.NewLine + "Restart the INDI Server and Ascom after the installation is complete.", @"Driver Update", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                // The Download button is shown again so the user can retry, for example after
                // declining to overwrite.
                Progress.Visible = false;
                btnInstallUpdate.Visible = true;
            }
        }

        /// <summary>
        /// Returns the HTTP status code when the error is a WebException that carries an
        /// HttpWebResponse; any other error yields 0, which matches no status that callers compare
        /// against.
        /// </summary>
        private System.Net.HttpStatusCode GetResponse(Exception err)
        {
            if (err is System.Net.WebException)
            {
                System.Net.WebException webEx = (System.Net.WebException)err;

                if (webEx.Response is System.Net.HttpWebResponse)
                {
                    System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)webEx.Response;
                    return response.StatusCode;
                }
            }
            return 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnInstallUpdate = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblReleaseType = new System.Windows.Forms.Label();
            this.lblLatestVersion = new System.Windows.Forms.Label();
            this.lblCurrentVersion = new System.Windows.Forms.Label();
            this.lblReleaseNotes = new System.Windows.Forms.Label();
            this.lblAvailableVersion = new System.Windows.Forms.Label();
            this.rtbUpdates = new System.Windows.Forms.RichTextBox();
            this.Progress = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // btnInstallUpdate
            // 
            this.btnInstallUpdate.Location = new System.Drawing.Point(306, 344);
            this.btnInstallUpdate.Name = "btnInstallUpdate";
            this.btnInstallUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnInstallUpdate.TabIndex = 1;
            this.btnInstallUpdate.Text = "Download";
            this.btnInstallUpdate.UseVisualStyleBackColor = true;
            this.btnInstallUpdate.Click += new System.EventHandler(this.btnInstallUpdate_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(387, 344);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "Close";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblReleaseType
            // 
            this.lblReleaseType.AutoSize = true;
            this.lblReleaseType.Location = new System.Drawing.Point(13, 13);
            this.lblReleaseType.Name = "lblReleaseType";
            this.lblReleaseType.Size = new System.Drawing.Size(82, 13);
            this.lblReleaseType.TabIndex = 2;
            this.lblReleaseType.Text = "Installed Version";
            // 
            // lblLatestVersion
            // 
            this.lblLatestVersion.AutoSize = true;
            this.lblLatestVersion.Location = new System.Drawing.Point(13, 35);
            this.lblLatestVersion.Name = "lblLatestVersion";
            this.lblLatestVersion.Size = new System.Drawing.Size(77, 13);
            this.lblLatestVersion.TabIndex = 3;
            this.lblLatestVersion.Text = "Latest Version";
            // 
            // lblCurrentVersion
            // 
            this.lblCurrentVersion.AutoSize = true;
            this.lblCurrentVersion.Location = new System.Drawing.Point(101, 13);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new System.Drawing.Size(31, 13);
            this.lblCurrentVersion.TabIndex = 4;
            this.lblCurrentVersion.Text = "1.1.1";
            // 
            // lblReleaseNotes
            // 
            this.lblReleaseNotes.AutoSize = true;
            this.lblReleaseNotes.Location = new System.Drawing.Point(16, 61);
            this.lblReleaseNotes.Name = "lblReleaseNotes";
            this.lblReleaseNotes.Size = new System.Drawing.Size(138, 13);
            this.lblReleaseNotes.TabIndex = 7;
            this.lblReleaseNotes.Text = "Driver Development Notes";
            // 
            // lblAvailableVersion
            // 
            this.lblAvailableVersion.AutoSize = true;
            this.lblAvailableVersion.Location = new System.Drawing.Point(101, 35);
            this.lblAvailableVersion.Name = "lblAvailableVersion";
            this.lblAvailableVersion.Size = new System.Drawing.Size(31, 13);
            this.lblAvailableVersion.TabIndex = 5;
            this.lblAvailableVersion.Text = "1.1.1";
            // 
            // rtbUpdates
            // 
            this.rtbUpdates.BackColor = System.Drawing.SystemColors.Window;
            this.rtbUpdates.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbUpdates.Location = new System.Drawing.Point(19, 77);
            this.rtbUpdates.Name = "rtbUpdates";
            this.rtbUpdates.ReadOnly = true;
            this.rtbUpdates.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.rtbUpdates.ShortcutsEnabled = false;
            this.rtbUpdates.Size = new System.Drawing.Size(443, 261);
            this.rtbUpdates.TabIndex = 8;
            this.rtbUpdates.Text = string.Empty;
            this.rtbUpdates.SelectionChanged += new System.EventHandler(this.rtbUpdates_SelectionChanged);
            // 
            // Progress
            // 
            this.Progress.Location = new System.Drawing.Point(19, 344);
            this.Progress.Name = "Progress";
            this.Progress.Size = new System.Drawing.Size(258, 23);
            this.Progress.TabIndex = 9;
            this.Progress.Visible = false;
            // 
            // frmUpdateAvailable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(470, 372);
            this.ControlBox = false;
            this.Controls.Add(this.Progress);
            this.Controls.Add(this.rtbUpdates);
            this.Controls.Add(this.lblReleaseNotes);
            this.Controls.Add(this.lblAvailableVersion);
            this.Controls.Add(this.lblCurrentVersion);
            this.Controls.Add(this.lblLatestVersion);
            this.Controls.Add(this.lblReleaseType);
            this.Controls.Add(this.btnInstallUpdate);
            this.Controls.Add(this.btnOK);
            this.Name = "frmUpdateAvailable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Driver Updates";
            this.Load += new System.EventHandler(this.frmUpdateAvailable_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
