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
            // The program writes and reads amounts as US dollars ("$12.50").
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentCulture;
            Global.startDir = Environment.CurrentDirectory + Path.DirectorySeparatorChar;
            new Appointment_Utilities().getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);
            Application.Run(new StartupForm());
        }
    }
}
