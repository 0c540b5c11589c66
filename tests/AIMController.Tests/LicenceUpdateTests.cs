using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AIMController.Forms;
using AIM_Controller.Classes;
using AIM_Controller.Forms;
using Xunit;

namespace AIMController.Tests
{
    /// <summary>The licence dialog and the check for updates.</summary>
    public class LicenceUpdateTests : IDisposable
    {

        [Fact]
        public void TheLicenceDialogShowsTheMachineCodeAndRefusesAWrongCode()
        {
            using (frmMain main = new frmMain(false))
            {
                string code = null;
                bool okWhenShort = true, okWhenComplete = false, refused = false;
                Ui.OnForm<frmLicenseCode>(form =>
                {
                    code = Ui.Get<TextBox>(form, "lblMLIC").Text;
                    TextBox licence = Ui.Get<TextBox>(form, "txtLIC");
                    Button ok = Ui.Get<Button>(form, "btnOK");
                    licence.Text = "0123-4567";
                    okWhenShort = ok.Enabled;
                    licence.Text = "01234-56789-ABCDE-F0123";
                    okWhenComplete = ok.Enabled;
                    ok.PerformClick();
                    refused = licence.BackColor == Color.LightPink && Ui.Get<PictureBox>(form, "imgKO").Visible && form.Visible;
                    form.Close();
                });
                Ui.MainMenu(main, "&Help", "&Licence...");
                Assert.Matches("^[0-9A-F]{5}-[0-9A-F]{5}-[0-9A-F]{5}-[0-9A-F]{5}$", code);
                Assert.Equal(code, Tools.Mlic());
                Assert.False(okWhenShort);
                Assert.True(okWhenComplete);
                Assert.True(refused);
                Assert.Equal(string.Empty, RegistrySettings.LicCode);
            }
        }

        /// <summary>An update list served on this machine, and the file it offers.</summary>
        private readonly HttpListener server = new HttpListener();
        private readonly string prefix;
        private string updateList;

        public LicenceUpdateTests()
        {
            prefix = "http://127.0.0.1:" + new Random().Next(20000, 40000) + "/";
            server.Prefixes.Add(prefix);
            server.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (server.IsListening)
                {
                    HttpListenerContext context = server.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath.EndsWith(".xml") ? updateList : "new build");
                    if (context.Request.Url.AbsolutePath.EndsWith("/download"))
                        context.Response.AddHeader("Content-Disposition", "attachment; filename=\"AIMController-9.1.0.zip\"");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            server.Close();
            SimpleRegistry.Write("UPDATEXMLURL", null);
        }

        private static string List(string build)
        {
            return "<AIM-Controller><update><file><build>" + build + "</build><released>2026-11-30</released>"
                + "<description>Faster lists</description><link>LINK</link></file></update></AIM-Controller>";
        }

        [Theory]
        [InlineData("download")]
        [InlineData("files/AIMController-9.1.0.zip")] // no file name from the server: the link's
        public void ANewerBuildIsListedAndItsFileDownloaded(string link)
        {
            updateList = List("9.1.0").Replace("LINK", prefix + link);
            SimpleRegistry.Write("UPDATEXMLURL", prefix + "updates.xml");
            string saved = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "AIMController-9.1.0.zip");
            File.Delete(saved);
            using (frmMain main = new frmMain(false))
            {
                string available = null, text = null;
                Func<string> done = null;
                Ui.OnForm<frmUpdateAvailable>(form =>
                {
                    available = Ui.Get<Label>(form, "lblAvailableVersion").Text;
                    text = Ui.Get<RichTextBox>(form, "rtbUpdates").Text;
                    done = Ui.OnMessage();
                    Ui.OnForm<Form>(folder => folder.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick(), f => f.Text == "Browse For Folder");
                    Ui.Get<Button>(form, "btnInstallUpdate").PerformClick();
                    Ui.WaitFor(() => done() != null);
                    form.Close();
                });
                Ui.MainMenu(main, "&Help", "Check for &Updates...");
                Assert.True(Ui.WaitFor(() => available != null));
                Assert.Equal("9.1.0", available);
                Assert.StartsWith("Driver Rev. 9.1.0", text.Trim());
                Assert.Contains("Faster lists", text);
                Assert.Contains("Driver download complete.", done());
                Assert.Equal("new build", File.ReadAllText(saved));
                File.Delete(saved);
            }
        }

        [Fact]
        public void AListWithNoNewerBuildSaysSoAndAnUnreachableListGivesAnError()
        {
            updateList = List("0.9.0");
            SimpleRegistry.Write("UPDATEXMLURL", prefix + "updates.xml");
            using (frmMain main = new frmMain(false))
            {
                Func<string> latest = Ui.OnMessage();
                Ui.MainMenu(main, "&Help", "Check for &Updates...");
                Assert.True(Ui.WaitFor(() => latest() != null));
                Assert.StartsWith("You have the latest version", latest());

                SimpleRegistry.Write("UPDATEXMLURL", "http://127.0.0.1:1/updates.xml");
                Func<string> error = Ui.OnMessage();
                Ui.MainMenu(main, "&Help", "Check for &Updates...");
                Assert.True(Ui.WaitFor(() => error() != null));
                Assert.StartsWith("Could not check for updates.", error());

                // a list that is not one is an error too
                updateList = List("not a build");
                SimpleRegistry.Write("UPDATEXMLURL", prefix + "updates.xml");
                error = Ui.OnMessage();
                Ui.MainMenu(main, "&Help", "Check for &Updates...");
                Assert.True(Ui.WaitFor(() => error() != null));
                Assert.StartsWith("Could not check for updates.", error());
            }
        }

        [Fact]
        public void AtStartTheCheckOpensTheUpdateWindowOnlyForANewerBuild()
        {
            SimpleRegistry.Write("UPDATEXMLURL", prefix + "updates.xml");
            RegistrySettings.CheckForUpdates = true;
            try
            {
                updateList = List("0.9.0");
                using (frmMain main = new frmMain(false))
                {
                    Func<bool> opened = Ui.OnForm<Form>(form => form.Close(), form => !(form is frmMain), 2);
                    main.Show();
                    Assert.False(Ui.WaitFor(opened, 3));
                }
                updateList = List("9.1.0").Replace("LINK", prefix + "download");
                using (frmMain main = new frmMain(false))
                {
                    Func<bool> opened = Ui.OnForm<frmUpdateAvailable>(form => form.Close());
                    main.Show();
                    Assert.True(Ui.WaitFor(opened));
                }
            }
            finally
            {
                RegistrySettings.CheckForUpdates = false;
            }
        }
    }
}
