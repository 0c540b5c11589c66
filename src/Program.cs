using System;
using System.IO;
using System.Windows.Forms;
using AIMAPI;
using AIMAPI.Classes.Data;
using AIM_Controller.Classes;
using AIMController.Forms;

namespace AIMController
{
    public static class Program
    {
        public const string Usage =
            "AIMController [-ip <address> -user <name> -pswd <password> <action> -tokenfile <file>] [-support] [-help]\n" +
            "Actions:\n" +
            "  -cx <receiver id> -tx <channel id> [-conmode view|shared|exclusive] [-force]  connect a channel to a receiver\n" +
            "  -preset <preset id> [-conmode view|shared|exclusive]                         connect a preset\n" +
            "  -reboot <device id>                                                          reboot a device\n" +
            "The result is written to the token file. -support starts the program in support mode.";

        [STAThread]
        public static int Main(string[] args)
        {
            CmdLineOpts opts = new CmdLineOpts(args);
            if (opts.Help)
            {
                Console.WriteLine(Usage);
                return 0;
            }
            if (args.Length > 0 && !opts.SupportMode)
            {
                if (!opts.Valid)
                {
                    Console.WriteLine(opts.Error);
                    return 2;
                }
                return RunAction(new API(), opts) ? 0 : 1;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(opts.SupportMode));
            return 0;
        }

        /// <summary>
        /// Connects, performs the command line's action and writes its result to the token file.
        /// </summary>
        public static bool RunAction(API api, CmdLineOpts opts)
        {
            bool done = api.Connect(opts.IPAddress, opts.Username, opts.Password);
            if (done)
            {
                ConnectionMode mode = opts.ConMode == CmdLineOpts.ConnectionMode.view ? ConnectionMode.View
                    : opts.ConMode == CmdLineOpts.ConnectionMode.exclusive ? ConnectionMode.Exclusive : ConnectionMode.Locked;
                switch (opts.Action)
                {
                    case CmdLineOpts.ActionMode.channel:
                        if (opts.Force)
                            api.DisconnectChannel(opts.Receiver, true);
                        done = api.ConnectChannel(opts.Receiver, opts.Channel, mode);
                        break;
                    case CmdLineOpts.ActionMode.preset:
                        done = api.ConnectPreset(opts.Preset, mode);
                        break;
                    case CmdLineOpts.ActionMode.reboot:
                        done = api.ResetDevice(opts.Reboot);
                        break;
                }
                api.Disconnect();
            }
            string result = done ? "OK" : "ERROR " + api.Error.Code + ": " + api.Error.Message;
            Console.WriteLine(result);
            if (opts.TokenFile != string.Empty)
                File.WriteAllText(opts.TokenFile, result + Environment.NewLine);
            return done;
        }
    }
}
