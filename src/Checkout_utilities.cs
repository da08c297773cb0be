/*
 * Computes checkout totals from a WinForms DataGridView of ticket items, and rebuilds the daily
 * per-employee income summary from the work-log income file. The three estimate methods each
 * reload the user config from a fixed path on every call, then add up amount minus discount minus
 * refund per pay type, with sales tax and card fee taken as percentages of those sums.
 * updateDailyWorkLogTotalDB must run before makeIncomeDataStructure, because it refills the shared
 * Incomes array that the summary is built from. getAmount is the shared parser for amount cells
 * that may carry a "$" prefix.
 */
using System;
using System.Windows.Forms;

using Firebase.Database;
using Firebase.Database.Query;

namespace POSRest
{
    class Checkout_utilities
    {
        private Global Global = new Global();
        /// <summary>
        /// Starts as 100 empty slots and is replaced as a whole by updateDailyWorkLogTotalDB, so
        /// its length afterwards is whatever getDailyTotalIncomeEachEmployeeFromWorkLog returns.
        /// </summary>
        private IncomesRecDef[] Incomes = new IncomesRecDef[100];
        private Utilities Utilities = new Utilities();
        private workform_dataGridView workform_dataGridView = new workform_dataGridView();
        private incomeFuncs IncomeFuncs = new incomeFuncs();
        private DGV_utilities DGV_utilities = new DGV_utilities();
        private FileUtilities FileUtilities = new FileUtilities();
        private Checkout_funcs Checkout_funcs = new Checkout_funcs();
        private ShowMessage_Dialog ShowMessage_Dialog = new ShowMessage_Dialog();

        /// <summary>
        /// Holds the last daily all-employee sum; it is passed into totalWorkLogFormDGVDaily and
        /// overwritten with what comes back.
        /// </summary>
        private SumAllEmployeesRecDef ADayAllEmployeesSum;

        /// <summary>
        /// Builds a throwaway grid with the work-log column layout so totalWorkLogFormDGVDaily can
        /// compute the day's sum from Incomes. If anything throws, the error is only written to the
        /// console and ADayAllEmployeesSum keeps its previous value.
        /// </summary>
        private void makeIncomeDataStructure(dirPathDef dirPath, string dateString, employeeRecDef[] employeeRec, int numEmployees)
        {
            DataGridView rckgvTicketOrder = new DataGridView();
            try
            {
                rckgvTicketOrder.ColumnHeadersHeight = 20;
                rckgvTicketOrder.AllowUserToAddRows = false;
                rckgvTicketOrder.Columns.Add("Date", "Date");
                rckgvTicketOrder.Columns.Add("ItemNumber", "Item #");
                rckgvTicketOrder.Columns.Add("TicketNumber", "Ticket #");
                rckgvTicketOrder.Columns.Add("ID", "ID");
                rckgvTicketOrder.Columns.Add("Employees", "Name");
                rckgvTicketOrder.Columns.Add("PayType", "Pay Type");
                rckgvTicketOrder.Columns.Add("Amount", "Service$");
                rckgvTicketOrder.Columns.Add("TipAmount", "Tip$");
                rckgvTicketOrder.Rows.Clear();

                // The grid has columns but no rows. The Incomes passed here are the ones just
                // loaded by updateDailyWorkLogTotalDB before this call.
                ADayAllEmployeesSum = workform_dataGridView.totalWorkLogFormDGVDaily(Utilities, rckgvTicketOrder, ADayAllEmployeesSum, Incomes, employeeRec, numEmployees);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error " + e);
            }
        }

        /// <summary>
        /// Public entry point for the daily total: reads the income file under
        /// dirPath.incomeFileDirPath for dateString, then summarises it into ADayAllEmployeesSum.
        /// </summary>
        public void updateDailyWorkLogTotalDB(dirPathDef dirPath, string dateString, employeeRecDef[] employeeRec, int numEmployees)
        {
            // Incomes is replaced first, so the daily total is built from the current Incomes.
            string incomeFilePath = dirPath.incomeFileDirPath;
            Incomes = IncomeFuncs.getDailyTotalIncomeEachEmployeeFromWorkLog(incomeFilePath, dateString, employeeRec, numEmployees);
            makeIncomeDataStructure(dirPath, dateString, employeeRec, numEmployees);
        }


        /// <summary>
        /// Totals only the grid rows whose indexes are listed in bill.Bill.ItemsList; those indexes
        /// must be valid row numbers in dgv. The pay type comes from the bill, not from each row,
        /// so every counted row falls into the same bucket.
        /// </summary>
        public totalCostDef estimate_selected_bill_number_totals(DataGridView dgv, ORDER_CHECKOUT_DEF bill)
        {
            totalCostDef result = new totalCostDef();
            result.cashSaleTax = 0;
            result.creditCardSaleTax = 0;
            result.otherSaleTax = 0;
            result.unpaidSaleTax = 0;
            result.totalSaleTax = 0;
            result.totalCreditCardFee = 0;

            // The config is read again on each call, so a change to the tax or card-fee percent is
            // picked up on the next estimate.
            userConfigRecDef usercon = FileUtilities.getUserConfig("C:\\TELREVEXRest\\userConfig.txt");

            for (int i = 0; i < bill.Bill.ItemsList.Count; i++)
            {
                int row = bill.Bill.ItemsList[i];
                DataGridViewRow dgvr = dgv.Rows[row];
                // Rows with an empty ItemNumber cell, such as blank or note rows, add nothing.
                if (!string.IsNullOrEmpty(DGV_utilities.geDGVCell_returnNULL_if_Empty(dgvr.Cells["ItemNumber"])))
                {
                    string payType = bill.PayType;
                    // Matching is by substring and the checks run in order, so a pay type
                    // containing both "Credit Card" and "Cash" counts as credit card. A pay type
                    // matching none of the three adds nothing, and the unpaid fields are never
                    // added to here.
                    if (payType.Contains("Credit Card"))   // Credit Card
                    {
                        string amountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Amount"]);
                        double amount = getAmount(amountStr);

                        string discountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Discount"]);

                        string refundStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Refund"]);

                        string ccFeeStr = DGV_utilities.geDGVCell_returnFloat_if_Empty((dgvr.Cells["CreditCardFee"]));
                        // The fee cell is read as getAmount reads it, so "$0.27" and "0.27"
                        // both give 0.27.
                        double ccFee = getAmount(ccFeeStr);

                        double discount = Convert.ToDouble(discountStr);
                        double refund = Convert.ToDouble(refundStr);
                        result.creditCardDiscount += discount;
                        // Tax leaves out the card fee but the fee is figured before it. Example:
                        // amount 10, discount 1, refund 0, fee cell 0.27, tax 8 gives (10 - 1 - 0
                        // - 0.27) * 8 / 100 = 0.6984.
                        result.creditCardSaleTax += (amount - discount - refund - ccFee) * usercon.SaleTaxPercent / 100.0f;
                        // The fee uses the net amount without the per-row fee cell: with net 9 and
                        // a 3 percent card fee, 0.27 is added.
                        result.totalCreditCardFee += ((amount - discount - refund) * usercon.CreditCardChargeFeePercent / 100.0f);
                        result.totalCreditCardAmount += amount - discount - refund;
                    }
                    else if (payType.Contains("Cash"))  // Cash
                    {
                        string amountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Amount"]);
                        double amount = getAmount(amountStr);

                        string discountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Discount"]);
                        string refundStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Refund"]);

                        double discount = Convert.ToDouble(discountStr);
                        double refund = Convert.ToDouble(refundStr);
                        result.cashDiscount += discount;
                        result.cashSaleTax += (amount - discount - refund) * usercon.SaleTaxPercent / 100.0f;
                        result.totalCashAmount += amount - discount - refund;
                    }
                    else if (payType.Contains("Other"))  // Other
                    {
                        string amountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Amount"]);
                        double amount = getAmount(amountStr);

                        string discountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Discount"]);
                        string refundStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Refund"]);

                        double discount = Convert.ToDouble(discountStr);
                        double refund = Convert.ToDouble(refundStr);
                        result.otherDiscount += discount;
                        result.otherSaleTax += (amount - discount - refund) * usercon.SaleTaxPercent / 100.0f;
                        result.totalOtherAmount += amount - discount - refund;
                    }
                 }
            }
            // The grand totals add all four pay-type buckets, so they equal the sum of what the
            // branches above put in.
            result.totalDiscount = result.creditCardDiscount + result.cashDiscount + result.otherDiscount + result.unpaidDiscount;
            result.totalAmount = result.totalCreditCardAmount + result.totalCashAmount + result.totalOtherAmount + result.totalUnpaidAmount;
            result.totalSaleTax = result.creditCardSaleTax + result.cashSaleTax + result.otherSaleTax + result.unpaidSaleTax;

            return result;
        }

        /// <summary>
        /// Totals every row of the grid, taking the pay type from each row's own PayType cell. The
        /// cell value must be non-null, since ToString is called on it directly.
        /// </summary>
        public totalCostDef estimate_bill_totals(DataGridView dgv)
        {
            totalCostDef result = new totalCostDef();
            result.cashSaleTax = 0;
            result.creditCardSaleTax = 0;
            result.otherSaleTax = 0;
            result.unpaidSaleTax = 0;
            result.totalSaleTax = 0;
            result.totalCreditCardFee = 0;

            userConfigRecDef usercon = FileUtilities.getUserConfig("C:\\TELREVEXRest\\userConfig.txt");

            for (int i = 0; i < dgv.RowCount; i++)
            {
                DataGridViewRow dgvr = dgv.Rows[i];
                if (!string.IsNullOrEmpty(DGV_utilities.geDGVCell_returnNULL_if_Empty(dgvr.Cells["ItemNumber"])))
                {
                    string payType = dgv.Rows[i].Cells["PayType"].Value.ToString(); 
                    // Exact string comparison against Global.payTypeArray: index 3 is the
                    // credit-card bucket, index 2 cash, index 5 other and index 1 unpaid. Rows
                    // with any other pay type are skipped.
                    if (payType == Global.payTypeArray[3].payType)        // Credit Card
                    {
                        string amountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Amount"]);
                        double amount = getAmount(amountStr);

                        string discountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Discount"]);
                        string refundStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Refund"]);
                        string ccFeeStr = DGV_utilities.geDGVCell_returnFloat_if_Empty((dgvr.Cells["CreditCardFee"]));
                        double ccFee = getAmount(ccFeeStr);

                        double discount = Convert.ToDouble(discountStr);
                        double refund = Convert.ToDouble(refundStr);
                        result.creditCardDiscount += discount;
      
                        // Same rule as the selected-bill path: tax excludes the row's card-fee
                        // cell, while the new fee is taken on the amount before that cell is
                        // removed.
                        result.creditCardSaleTax += (amount - discount - refund - ccFee) * usercon.SaleTaxPercent / 100.0f;
                        result.totalCreditCardFee += (amount - discount - refund) * usercon.CreditCardChargeFeePercent / 100.0f;
                        result.totalCreditCardAmount += amount - discount- refund;


                    }
                    else if (payType == Global.payTypeArray[2].payType)   // Cash
                    {
                        string amountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Amount"]);
                        double amount = getAmount(amountStr);

                        string discountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Discount"]);
                        string refundStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Refund"]);

                        double discount = Convert.ToDouble(discountStr);
                        double refund = Convert.ToDouble(refundStr);
                        result.cashDiscount += discount;
                        result.cashSaleTax += (amount - discount - refund)* usercon.SaleTaxPercent / 100.0f;
                        result.totalCashAmount += amount - discount - refund;
                    }
                    else if (payType == Global.payTypeArray[5].payType) // Other
                    {
                        string amountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Amount"]);
                        double amount = getAmount(amountStr);

                        string discountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Discount"]);
                        string refundStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Refund"]);

                        double discount = Convert.ToDouble(discountStr);
                        double refund = Convert.ToDouble(refundStr);
                        result.otherDiscount += discount;
                        result.otherSaleTax += (amount - discount - refund) * usercon.SaleTaxPercent / 100.0f;
                        result.totalOtherAmount += amount - discount - refund;
                    }
                    else if (payType == Global.payTypeArray[1].payType) // Unpaid
                    {
                        string amountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Amount"]);
                        double amount = getAmount(amountStr);

                        string discountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Discount"]);
                        string refundStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dgvr.Cells["Refund"]);

                        double discount = Convert.ToDouble(discountStr);
                        double refund = Convert.ToDouble(refundStr); 
                        result.unpaidDiscount += discount;
                        result.unpaidSaleTax += (amount - discount - refund) * usercon.SaleTaxPercent / 100.0f;
                        result.totalUnpaidAmount += amount - discount- refund;
                    }
                }
            }
            result.totalDiscount = result.creditCardDiscount + result.cashDiscount + result.otherDiscount + result.unpaidDiscount;
            result.totalAmount = result.totalCreditCardAmount + result.totalCashAmount + result.totalOtherAmount + result.totalUnpaidAmount;
            result.totalSaleTax = result.creditCardSaleTax + result.cashSaleTax + result.otherSaleTax + result.unpaidSaleTax;

            return result;
        }

        /// <summary>
        /// Totals every row whatever its pay type or ItemNumber, using Checkout_funcs for each
        /// row's cost. All tax and card fee is booked to the credit-card fields, and the discount
        /// total is set to zero.
        /// </summary>
        public totalCostDef estimate_DGVtotals(DataGridView dgv)
        {
            totalCostDef result = new totalCostDef();
            result.cashSaleTax = 0;
            result.creditCardSaleTax = 0;
            result.otherSaleTax = 0;
            result.totalSaleTax = 0;
            result.totalCreditCardFee = 0;

            userConfigRecDef usercon = FileUtilities.getUserConfig("C:\\TELREVEXRest\\userConfig.txt");

            // Sum starts at zero, so an empty grid gives zero amount, tax and fee.
            double totalItemAmount = 0.0f;
            for (int i = 0; i < dgv.RowCount; i++)
            {
                DataGridViewRow dgvr = dgv.Rows[i];

                // Each row cost is rounded to cents before summing: 3.456 becomes 3.46.
                totalItemAmount += Math.Round(Checkout_funcs.getDGVRow_totalItemCost(dgvr), 2, MidpointRounding.AwayFromZero);
            }
            result.totalDiscount = 0.0f;
            result.totalAmount = totalItemAmount;

            // Example: rounded rows adding to 20 with an 8 percent tax rate give a credit-card
            // sales tax of 1.6, which is also the total sales tax.
            result.creditCardSaleTax = (result.totalAmount) * usercon.SaleTaxPercent / 100.0f;
            result.totalCreditCardFee = (result.totalAmount) * usercon.CreditCardChargeFeePercent / 100.0f;
            result.totalSaleTax = result.creditCardSaleTax;

            return result;
        }


        public double getAmount(string amountStr)
        {
            double amount = 0;
            if (amountStr.Contains("$"))
            {
                amount = Convert.ToDouble(amountStr.Split('$')[1]);
            }
            else
            {
                amount = Convert.ToDouble(amountStr);
            }
            return amount;
        }

        /// <summary>
        /// Picks a pay type for the whole grid: index 0 when rows with the index-1 pay type sit
        /// alongside rows with any other value, otherwise index 1.
        /// </summary>
        public string Get_order_payType(DataGridView dgv)
        {
            // Index 1 is the default, so an empty grid, or a grid where no row holds index 1, also
            // returns index 1.
            string result = Global.payTypeArray[1].payType;
            int cashPayTypeCounter = 0;
            int noCashPayTypeCounter = 0;
            for (int i = 0; i < dgv.RowCount; i++)
            {
                string payTypeStr = DGV_utilities.geDGVCell_returnNULL_if_Empty(dgv.Rows[i].Cells["PayType"]);
                if (payTypeStr == Global.payTypeArray[1].payType) { cashPayTypeCounter++; }
                else if (payTypeStr != Global.payTypeArray[1].payType) { noCashPayTypeCounter++; }
            }

            // Example: rows holding index 1, index 1 and index 3 give counts 2 and 1, so the
            // result is index 0.
            if (noCashPayTypeCounter > 0 && cashPayTypeCounter > 0)
                result = Global.payTypeArray[0].payType;
            return result;
        }
    }
}
