/*
 * Reads one day's income file and, for each ticket line, adds its service amount and tip to the
 * employee's totals. Each total sits at that employee's index in employeeRec.
 */
using System.IO;

namespace POSRest
{
    /// <summary>
    /// Each employee's income of a day from the work-log file "&lt;date&gt;.txt" in the income
    /// folder: one "id,name,payType,amount,tip" line per ticket.
    /// </summary>
    class incomeFuncs
    {
        public IncomesRecDef[] getDailyTotalIncomeEachEmployeeFromWorkLog(string incomeFilePath, string dateString, employeeRecDef[] employeeRec, int numEmployees)
        {
            // The result has 100 slots indexed like employeeRec, so employee positions must stay
            // below 100. Slots with no lines keep their default values.
            IncomesRecDef[] incomes = new IncomesRecDef[100];
            // Slashes in the date become dashes to form the file name. A missing file gives the
            // empty array.
            string file = Path.Combine(incomeFilePath ?? "", dateString.Replace("/", "-") + ".txt");
            if (!File.Exists(file)) return incomes;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split(',');
                // Only the first numEmployees records are searched. f[0] exists even on a blank
                // line, because Split always returns at least one element. Lines with fewer than
                // five fields or an unknown id are skipped.
                int i = System.Array.FindIndex(employeeRec, 0, System.Math.Min(numEmployees, employeeRec.Length), e => e.id == f[0].Trim());
                if (f.Length < 5 || i < 0) continue;
                // Both fields are parsed with the current culture. Text that is not a number
                // throws FormatException and ends the whole read.
                double amount = double.Parse(f[3]), tip = double.Parse(f[4]);
                incomes[i].date = dateString;
                incomes[i].id = f[0].Trim();
                incomes[i].employeeName = f[1].Trim();
                incomes[i].totalOfAllServices += amount;
                incomes[i].totalOfAllTips += tip;
                incomes[i].totalOfAllServicesAndTips += amount + tip;
            }
            return incomes;
        }
    }
}
