using System;
using System.IO;
using System.Windows.Forms;

namespace POSRest
{
    static class Program
    {
        /// <summary>
        /// Runs the start window; the main folder is the working folder.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Global.startDir = Environment.CurrentDirectory + Path.DirectorySeparatorChar;
            new Appointment_Utilities().getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);
            Application.Run(new StartupForm());
        }
    }
}
