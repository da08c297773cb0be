/*
 * Adds up each employee's income record into one day total. The total is split into services and
 * tips, both overall and by cash, credit card, gift card and other payments.
 */
namespace POSRest
{
    /// <summary>
    /// Sums the day's work-log incomes of all employees.
    /// </summary>
    class workform_dataGridView
    {
        public SumAllEmployeesRecDef totalWorkLogFormDGVDaily(Utilities utilities, System.Windows.Forms.DataGridView workLogDGV, SumAllEmployeesRecDef sum, IncomesRecDef[] incomes, employeeRecDef[] employeeRec, int numEmployees)
        {
            // A fresh record keeps only the caller's date, so any totals already in sum are
            // dropped rather than added to.
            sum = new SumAllEmployeesRecDef { date = sum.date };
            // Only the first numEmployees slots are summed, capped at the array length, which
            // matches the per-index layout of incomes.
            for (int i = 0; i < numEmployees && i < incomes.Length; i++)
            {
                sum.totalAllEmployeesTips += incomes[i].totalOfAllTips;
                sum.totalAllEmployeesSerives += incomes[i].totalOfAllServices;
                sum.totalAllEmployeesTipsOnCash += incomes[i].totalOfAllCashTips;
                sum.totalAllEmployeesSerivesOnCash += incomes[i].totalOfAllCashServices;
                sum.totalAllEmployeesTipsOnCreditCard += incomes[i].totalOfAllCreditCardTips;
                sum.totalAllEmployeesSerivesOnCreditCard += incomes[i].totalOfAllCreditCardServices;
                sum.totalAllEmployeesTipsOnGiftCard += incomes[i].totalOfAllGiftCardTips;
                sum.totalAllEmployeesSerivesOnGiftCard += incomes[i].totalOfAllGiftCardServices;
                sum.totalAllEmployeesTipsOnOthers += incomes[i].totalOfAllOthersTips;
                sum.totalAllEmployeesSerivesOnOthers += incomes[i].totalOfAllOthersServices;
            }
            // The grand total is tips plus services: 120.00 in services and 18.50 in tips gives
            // 138.50. The per-payment-type totals are not added into it.
            sum.totalAllEmployeesSerivesAndTips = sum.totalAllEmployeesTips + sum.totalAllEmployeesSerives;
            return sum;
        }
    }
}
