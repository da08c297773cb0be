using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// The one-day sales report (Batch out): the day's orders from the cloud order store summed by
    /// pay type into Sale, Tips, Sale &amp; Tips, Refund, Discount, Sale Tax, Credit card Fee and
    /// Total, for the day picked on the calendar (today at first).
    /// </summary>
    class Income_Daily_Funcs
    {
        pullSlave_orders pullSlave_orders = new pullSlave_orders();
        BigCalendarPanel_dialog BigCalendarPanel_dialog = new BigCalendarPanel_dialog();
        Checkout_utilities Checkout_utilities = new Checkout_utilities();
        public static readonly string[] PayTypes = { "Cash", "Credit Card", "GiftCard", "Others" };
        public static readonly string[] Buckets = { "Sale", "Tips", "Sale & Tips", "Refund", "Discount", "Sale Tax", "Credit card Fee", "Total" };

        public void Daily_income_Entry(string configFilePath)
        {
            Form form = new Form { Text = "Daily Income", Size = new Size(900, 420), StartPosition = FormStartPosition.CenterScreen };
            DateTimePicker datePicker = new DateTimePicker { Enabled = false, Value = DateTime.Now, Bounds = new Rectangle(10, 10, 250, 30) };
            Button calendarBtn = new Button { Text = "Big Calendar", Bounds = new Rectangle(280, 8, 140, 34) };
            Button closeBtn = new Button { Text = "Close", Bounds = new Rectangle(440, 8, 140, 34) };
            DataGridView totalDGV = new DataGridView { Bounds = new Rectangle(10, 60, 860, 300), ReadOnly = true, AllowUserToAddRows = false };
            form.Controls.AddRange(new Control[] { datePicker, calendarBtn, closeBtn, totalDGV });
            Func<System.Threading.Tasks.Task> load = async () =>
                totalDGV.DataSource = await getDailyTotals(datePicker.Value.ToString("yyyy-MM-dd"));
            form.Shown += async (sender, e) => await load();
            calendarBtn.Click += async (sender, e) => { datePicker.Value = BigCalendarPanel_dialog.createMonthlyCalendarPanel_dialog(); await load(); };
            closeBtn.Click += (sender, e) => form.Close();
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// One row per bucket, one column per pay type and a Total column. Refund and discount
        /// reduce the Total row; the tip of an item counts under its pay type.
        /// </summary>
        public async System.Threading.Tasks.Task<DataTable> getDailyTotals(string date)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Type");
            foreach (string payType in PayTypes) dt.Columns.Add(payType, typeof(double));
            dt.Columns.Add("Total", typeof(double));
            foreach (string bucket in Buckets)
            {
                DataRow row = dt.Rows.Add(bucket);
                for (int c = 1; c < dt.Columns.Count; c++) row[c] = 0.0;
            }
            EACH_TABLE_MSG[] orders = await pullSlave_orders.firebase_read_all_orders(Appointment_Utilities.SalonRec[0].tel.Trim(), Appointment_Utilities.SalonRec[0].name.Trim(), date);
            foreach (EACH_TABLE_MSG order in orders ?? new EACH_TABLE_MSG[0])
            {
                foreach (EACH_ITEMLIST_MSG item in order?.eachItemMsg ?? new EACH_ITEMLIST_MSG[0])
                {
                    if (item == null) continue;
                    int col = Array.IndexOf(PayTypes, (item.PayType ?? "").Trim()) + 1;
                    if (col == 0) continue;   // unpaid
                    double sale = Checkout_utilities.getAmount(item.Amount ?? "0"), tip = number(item.TipAmount), refund = number(item.Refund),
                           discount = number(item.Discount), tax = number(item.SaleTax), fee = number(item.CreditCardFee);
                    double[] values = { sale, tip, sale + tip, refund, discount, tax, fee, sale + tip - refund - discount + tax + fee };
                    for (int b = 0; b < values.Length; b++)
                    {
                        dt.Rows[b][col] = (double)dt.Rows[b][col] + values[b];
                        dt.Rows[b]["Total"] = (double)dt.Rows[b]["Total"] + values[b];
                    }
                }
            }
            return dt;
        }

        private static double number(string str)
        {
            double value;
            Double.TryParse((str ?? "").Replace("$", ""), out value);
            return value;
        }
    }
}
