/*
 * Reads the manager password from the file at Global.ManagerLicensePathFile and passes it, with
 * the fixed name "Manager", to Password_dialog.loginDialog, returning whether that login
 * succeeded.
 */
namespace POSRest
{
    class Checkout_managerApprove
    {
        Global Global = new Global();
        Utilities Utilities = new Utilities();
        Password_dialog Password_dialog = new Password_dialog();

        public bool managerApprove()
        {
            string managerFilePath = Global.ManagerLicensePathFile;
            string managerPassword = Utilities.getManagerNameAndPassword(managerFilePath).passWord;
            string employerName = "Manager";
            bool succeedVerifyManager = Password_dialog.loginDialog(ref employerName, ref managerPassword);
            return succeedVerifyManager;
        }
    }

}
