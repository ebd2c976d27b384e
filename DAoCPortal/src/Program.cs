using System;
using System.Windows.Forms;
using DAoCPortal.Helpers;

namespace DAoCPortal
{
    static class Program
    {
        /// <summary>
        /// The running main form: the owner of Client's message boxes and the window that the
        /// after-connect action applies to. MainForm clears it when it closes.
        /// </summary>
        public static MainForm Form { get; set; }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Config.Load();

            if (args.Length > 0 && args[0].StartsWith("daoc://"))
            {
                // Started from a shortcut: the launch dialog alone
                QuickloginMgr.Load();
                Application.Run(new UrlHandlerDialog(args));
            }
            else
            {
                Form = args.Length > 0 ? new MainForm(args[0]) : new MainForm();
                Application.Run(Form);
            }

            Config.Save();
        }
    }
}
