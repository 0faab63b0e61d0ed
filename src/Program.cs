using System;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    static class Program
    {
        /// <summary>
        /// The main entry point: log4net reads its settings from the exe.config, then the main
        /// window runs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
