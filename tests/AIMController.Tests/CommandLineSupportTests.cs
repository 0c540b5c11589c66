using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AIMController.Forms;
using AIM_Controller.Classes;
using Xunit;

namespace AIMController.Tests
{
    /// <summary>The command line, and the support mode's diagnostics.</summary>
    public class CommandLineSupportTests : IDisposable
    {
        // relative: the command line reads an argument that starts with '/' as a switch
        private readonly string folder = "aim-" + Guid.NewGuid().ToString("N");
        private readonly string token;

        public CommandLineSupportTests()
        {
            Directory.CreateDirectory(folder);
            token = Path.Combine(folder, "result.tmp");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
            RegistrySettings.WebBrowserPathNormal = string.Empty;
        }

        /// <summary>Runs Program.Main as the shell does and returns its exit status and what it printed.</summary>
        private static int Run(out string printed, params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                return Program.Main(args);
            }
            finally
            {
                Console.SetOut(console);
                printed = output.ToString().Trim();
            }
        }

        private int Action(out string printed, string password, params string[] action)
        {
            return Run(out printed, new[] { "-ip", Ui.Server, "-user", Ui.User, "-pswd", password, "-tokenfile", token }.Concat(action).ToArray());
        }

        [Fact]
        public void EachActionIsPerformedAndItsResultWrittenToTheTokenFile()
        {
            string printed;
            Assert.Equal(0, Action(out printed, Ui.Password, "-cx", "2", "-tx", "22", "-conmode", "exclusive", "-force"));
            Assert.Equal("OK", File.ReadAllText(token).Trim());
            Assert.Equal(0, Action(out printed, Ui.Password, "-preset", "31", "-conmode", "shared"));
            Assert.Equal(0, Action(out printed, Ui.Password, "-reboot", "12"));
            Assert.Equal("OK", printed);
        }

        [Fact]
        public void AFailedCallWritesTheFailure()
        {
            string printed;
            Assert.Equal(1, Action(out printed, "wrong", "-cx", "2", "-tx", "22"));
            Assert.Equal("ERROR 2: Invalid username or password", File.ReadAllText(token).Trim());
            Assert.Equal(1, Action(out printed, Ui.Password, "-preset", "99"));
            Assert.Equal("ERROR 10: Unknown id 99", File.ReadAllText(token).Trim());
        }

        [Fact]
        public void AnInvalidCommandLineIsRefusedWithItsMessage()
        {
            string printed;
            Assert.Equal(2, Run(out printed, "-ip", Ui.Server, "-user", Ui.User, "-cx", "2", "-tx", "22", "-tokenfile", token));
            Assert.Equal("Password missing", printed);
            Assert.Equal(2, Action(out printed, Ui.Password, "-cx", "two", "-tx", "22"));
            Assert.Equal("RX channel should be a numeric value.", printed);
            Assert.False(File.Exists(token));
            Assert.Equal(0, Run(out printed, "-help"));
            Assert.StartsWith("AIMController [-ip <address>", printed);
        }

        [Fact]
        public void SupportStartsTheMainWindowInSupportModeEvenWithAnAction()
        {
            bool support = false;
            Ui.OnForm<frmMain>(main =>
            {
                support = Ui.Get<bool>(main.Receivers, "_support");
                main.Close();
            });
            string printed;
            Assert.Equal(0, Run(out printed, "-support", "-cx", "2", "-tx", "22"));
            Assert.True(support);
        }

        /// <summary>A program that keeps the arguments it is started with, standing in for PuTTY or a browser.</summary>
        private string Recorder(string name)
        {
            string path = Path.GetFullPath(Path.Combine(folder, name));
            File.WriteAllText(path, "#!/bin/sh\necho \"$@\" > \"" + path + ".args\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return path;
        }

        [Fact]
        public void InSupportModeTheDeviceMenuOpensPuTTYTheWebUIAndTheDebugPage()
        {
            string putty = Recorder("putty"), browser = Recorder("browser");
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(folder) + ":" + path);
            RegistrySettings.WebBrowserPathNormal = browser;
            HttpListener device = new HttpListener();
            device.Prefixes.Add("http://127.0.0.11:80/");
            device.Start();
            new Thread(() =>
            {
                HttpListenerContext context = device.GetContext();
                byte[] page = Encoding.UTF8.GetBytes("<html><title>stats</title>" + context.Request.Url.PathAndQuery + "</html>");
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
            }) { IsBackground = true }.Start();
            try
            {
                using (frmMain main = Ui.Connected(true))
                {
                    Ui.Select(main.Receivers._lvlistview, "ID", "1");
                    main.Receivers.MouseUp(main.Receivers._lvlistview, EventArgs.Empty);
                    ToolStripItemCollection menu = main.Receivers._csMenu.Items;
                    ((ToolStripMenuItem)menu["PuTTY"]).DropDownItems[0].PerformClick();
                    ((ToolStripMenuItem)menu["Web UI"]).DropDownItems[0].PerformClick();
                    Assert.True(Ui.WaitFor(() => File.Exists(putty + ".args") && File.Exists(browser + ".args")));
                    Assert.Equal("-ssh 127.0.0.11", File.ReadAllText(putty + ".args").Trim());
                    Assert.Equal("http://127.0.0.11", File.ReadAllText(browser + ".args").Trim());

                    ((ToolStripMenuItem)menu["DVIX Debug"]).DropDownItems[0].PerformClick();
                    Assert.True(Ui.WaitFor(() => File.ReadAllText(browser + ".args").Contains("dvix_debug_127.0.0.11")));
                    Assert.Contains("/cgi-bin/stats.cgi?", File.ReadAllText(File.ReadAllText(browser + ".args").Trim()));

                    // with two devices selected the device menus are hidden, all four of them
                    main.Receivers._lvlistview.Items.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = true);
                    main.Receivers.MouseUp(main.Receivers._lvlistview, EventArgs.Empty);
                    Assert.All(new[] { "PuTTY", "DVIX Debug", "Web UI", "Web Statistics" }, name => Assert.False(menu[name].Available));
                }
            }
            finally
            {
                device.Close();
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
