/*
 * Works out the set of data folders under a main folder, some of them per day, and creates them on
 * disk. Each path goes through the local dir function, which joins the parts onto the main folder,
 * adds the separator and creates the folder. So every call to getCurrentDirPaths also makes any
 * folders that are missing.
 */
using System;
using System.IO;

namespace POSRest
{
    /// <summary>
    /// The data folders of a day under the main folder; each path ends with a separator, as the
    /// SQL helpers join folder and file name by concatenation.
    /// </summary>
    class Utilities_dailyTicket
    {
        public dirPathDef getCurrentDirPaths(string mainDirPath, DateTime ticketDate)
        {
            // Day folders are named yyyy-MM-dd, so sorting them as text also sorts them by date.
            string day = ticketDate.ToString("yyyy-MM-dd");
            Func<string[], string> dir = parts =>
            {
                // Directory.CreateDirectory also makes missing parent folders and does nothing
                // when the folder already exists, so this can run every time a path set is needed.
                string path = Path.Combine(mainDirPath, Path.Combine(parts)) + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(path);
                return path;
            };
            return new dirPathDef
            {
                mainFileDirPath = dir(new[] { "" }),
                incomeFileDirPath = dir(new[] { "Income" }),
                employeeFileDirPath = dir(new[] { "Employee" }),
                expenseFileDirPath = dir(new[] { "Expense" }),
                taxFileDirPath = dir(new[] { "Tax" }),
                appointmentFileDirPath = dir(new[] { "Appointment" }),
                customerFileDirPath = dir(new[] { "Customer" }),
                salonDirPath = dir(new[] { "Company" }),
                appointmentEmployeeFileDirPath = dir(new[] { "Appointment", "Employee" }),
                techTermFileDirPath = dir(new[] { "TechTurn" }),
                checkInCustomersFileDirPath = dir(new[] { "CheckIn", day }),
                dailyTicketFileDirPath = dir(new[] { "DailyTicket", day }),
                todayTicketFileDirPath = dir(new[] { "TodayTicket", day }),
                allYearSaleFileDirPath = dir(new[] { "AllYearSale" }),
                giftRecordFileDirPath = dir(new[] { "GiftCard" }),
                backupDirPath = dir(new[] { "Backup" }),
                backupAppDirPath = dir(new[] { "Backup", "Appointment" }),
                backupIncomeDirPath = dir(new[] { "Backup", "Income" }),
                backupCustomerDirPath = dir(new[] { "Backup", "Customer" }),
                backupEmployeeDirPath = dir(new[] { "Backup", "Employee" }),
                backupTechTurnDirPath = dir(new[] { "Backup", "TechTurn" }),
                emailDirPath = dir(new[] { "Email" })
            };
        }
    }
}
