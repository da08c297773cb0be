using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// The one-day sales report (Batch out): the day's orders read as the weekly report reads them
    /// and summed by pay type into Sale, Tips, Sale &amp; Tips, Refund, Discount, Sale Tax, Credit
    /// card Fee and Total, for the day picked on the calendar (today at first), printed on the
    /// receipt printer.
    /// </summary>
    class Income_Daily_Funcs
    {
        pullSlave_orders pullSlave_orders = new pullSlave_orders();
        Upload_Search_Click_dialog Upload_Search_Click_dialog = new Upload_Search_Click_dialog();
        Income_Weekly_Funcs Income_Weekly_Funcs = new Income_Weekly_Funcs();
        BigCalendarPanel_dialog BigCalendarPanel_dialog = new BigCalendarPanel_dialog();
        DGV_utilities DGV_utilities = new DGV_utilities();
        DateTimeUtility DateTimeUtility = new DateTimeUtility();
        FileUtilities FileUtilities = new FileUtilities();
        Print_report Print_report = new Print_report();
        static readonly string[] OrderTypes = { "DineOut", "DineIn", "Call-In", "WEB" };

        public void Daily_income_Entry(string configFilePath)
        {
            Form form = new Form { Text = "Daily Income", Size = new Size(900, 420), StartPosition = FormStartPosition.CenterScreen };
            DateTimePicker datePicker = new DateTimePicker { Enabled = false, Value = DateTime.Now, Bounds = new Rectangle(10, 10, 250, 30) };
            Button calendarBtn = new Button { Text = "Big Calendar", Bounds = new Rectangle(280, 8, 140, 34) };
            Button printBtn = new Button { Text = "Print", Bounds = new Rectangle(440, 8, 140, 34) };
            Button closeBtn = new Button { Text = "Close", Bounds = new Rectangle(600, 8, 140, 34) };
            DataGridView totalDGV = new DataGridView { Bounds = new Rectangle(10, 60, 860, 300), ReadOnly = true, AllowUserToAddRows = false };
            form.Controls.AddRange(new Control[] { datePicker, calendarBtn, printBtn, closeBtn, totalDGV });
            Func<Task> load = async () =>
                totalDGV.DataSource = totalsTable(await getDailyTotals(datePicker.Value.ToString("yyyy-MM-dd")), DateTimeUtility.getStringDay(datePicker.Value));
            form.Shown += async (sender, e) => await load();
            calendarBtn.Click += async (sender, e) => { datePicker.Value = BigCalendarPanel_dialog.createMonthlyCalendarPanel_dialog(); await load(); };
            printBtn.Click += (sender, e) =>
            {
                Print_report.IncomeDGV = totalDGV;
                Print_report.Date = DateTimeUtility.getStringDay(datePicker.Value);
                Print_report.Print_todayRepor(FileUtilities.getUserConfig(configFilePath).receiptPrinterName);
            };
            closeBtn.Click += (sender, e) => form.Close();
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// The day's rows of DineOut, DineIn, Call-In and WEB orders added into their pay types
        /// (Income_Weekly_Funcs.fillOrderPay); other order types are left out, as in the weekly report.
        /// </summary>
        public async Task<EachPayTypeRecDef> getDailyTotals(string date)
        {
            EachPayTypeRecDef total = new EachPayTypeRecDef();
            int maxOrder = await pullSlave_orders.get_orderNumber(Appointment_Utilities.SalonRec[0].tel.Trim(), Appointment_Utilities.SalonRec[0].name.Trim(), date);
            for (int orderNum = 0; orderNum <= maxOrder; orderNum++)
            {
                DataGridView order = Upload_Search_Click_dialog.Search_orders_fromFireBase_entry(date, orderNum.ToString());
                foreach (DataGridViewRow row in order.Rows)
                {
                    if (!OrderTypes.Contains(DGV_utilities.geDGVCell_returnNULL_if_Empty(row.Cells["OrderType"]))) continue;
                    double sale = DGV_utilities.convertDVGToDouble(row.Cells["Amount"]), tip = DGV_utilities.convertDVGToDouble(row.Cells["TipAmount"]);
                    total = Income_Weekly_Funcs.fillOrderPay(total, DGV_utilities.geDGVCell_returnNULL_if_Empty(row.Cells["PayType"]),
                        sale, tip, sale + tip, DGV_utilities.convertDVGToDouble(row.Cells["SaleTax"]), DGV_utilities.convertDVGToDouble(row.Cells["Refund"]),
                        DGV_utilities.convertDVGToDouble(row.Cells["Discount"]), DGV_utilities.convertDVGToDouble(row.Cells["CreditCardFee"]));
                }
            }
            return total;
        }

        /// <summary>
        /// The weekly report's table for one day (its columns are what Print_report prints): a
        /// date row, then a row per bucket with a column per pay type and a Total column. The Total
        /// row is sale and tips less refund and discount, plus tax, and the card fee under card.
        /// </summary>
        public DataTable totalsTable(EachPayTypeRecDef total, string date)
        {
            PayTotalRecDef[] byPayType = { total.payByCash, total.payByCreditCard, total.payByGiftCard, total.payByOthers };
            DataTable dt = new DataTable();
            foreach (string column in new[] { "Date", "Types", "Cash", "CreditCard", "GiftCard", "Others", "Total" }) dt.Columns.Add(column);
            dt.Rows.Add(date);
            Func<PayTotalRecDef, double>[] buckets =
            {
                p => p.totalOfSale, p => p.totalOfTips, p => p.totalOfSaleAndTips, p => p.totalOfRefund, p => p.totalOfDiscount,
                p => p.totalOfSaleTax, p => p.totalOfCreditCardFee,
                p => p.totalOfSaleAndTips - p.totalOfRefund - p.totalOfDiscount + p.totalOfSaleTax + p.totalOfCreditCardFee
            };
            string[] names = { "Sale", "Tips", "Sale & Tips", "Refund", "Discount", "Sale Tax", "Credit card Fee", "Total" };
            for (int b = 0; b < buckets.Length; b++)
            {
                double[] values = byPayType.Select(p => Math.Round(buckets[b](p), 2)).ToArray();
                dt.Rows.Add(new object[] { null, names[b] }.Concat(values.Cast<object>()).Concat(new object[] { values.Sum() }).ToArray());
            }
            return dt;
        }
    }
}
