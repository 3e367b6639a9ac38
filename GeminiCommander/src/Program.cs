using System;
using System.Windows.Forms;

namespace Gemini_Commander
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: "firmware" runs the firmware upgrade
        /// assistant, "tempcomp" the temperature compensation wizard.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ASCOM.DriverAccess.Focuser focuser = new ASCOM.DriverAccess.Focuser("ASCOM.DalroTix.Focuser");
            ASCOM.DriverAccess.Rotator rotator = new ASCOM.DriverAccess.Rotator("ASCOM.DalroTix.Rotator");
            string mode = args.Length > 0 ? args[0] : "";
            if (mode == "firmware")
            {
                Application.Run(new Firmware_Upgrade_Assistant(focuser, rotator));
            }
            else if (mode == "tempcomp")
            {
                focuser.Connected = true;
                Application.Run(new TempCompWizard(focuser));
            }
        }
    }
}
