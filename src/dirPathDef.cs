/*
 * Keeps the application's directory paths as strings, one per kind of stored data plus backup and
 * email folders. Nothing here builds, joins or checks them.
 */
using System.Windows.Forms;

/// <summary>
/// Every path starts null, so each one must be assigned before it is combined with a file name.
/// </summary>
public struct dirPathDef
{
    public string mainFileDirPath;
    public string incomeFileDirPath;
    public string employeeFileDirPath;
    public string expenseFileDirPath;
    public string taxFileDirPath;

    public string appointmentFileDirPath;
    public string customerFileDirPath;
    public string salonDirPath;
    public string appointmentEmployeeFileDirPath;
    public string techTermFileDirPath;
    public string checkInCustomersFileDirPath;
    public string dailyTicketFileDirPath;
    public string todayTicketFileDirPath;
    public string allYearSaleFileDirPath;
    public string giftRecordFileDirPath;
    public string backupDirPath;
    public string backupAppDirPath;
    public string backupIncomeDirPath;
    public string backupCustomerDirPath;
    public string backupEmployeeDirPath;
    public string backupTechTurnDirPath;
    public string emailDirPath;
}
