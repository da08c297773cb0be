/*
 * Adds order rows to a DataGridView and prices them from their text cells. A new row is either the
 * grid's first row or a clone of row 0, and then each named cell is set, either to fixed defaults
 * or to values copied from a second grid with the same column names. The parsing and pricing
 * methods read the Customize cell as three lines led by "No:", "Extra:" and "Special Note:". They
 * take prices from the text after a '$' in the Size cell and in each comma-separated Extra entry.
 * Three methods catch any exception and show it in a message box; the others let it reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;

namespace POSRest
{
    class Checkout_funcs
    {
        /// <summary>
        /// Its only use here is the call in getDGVRow_totalItemCost.
        /// </summary>
        DGV_utilities DGV_utilities = new DGV_utilities();
        /// <summary>
        /// Appends one row with defaults: quantity 1, a Size of "M,$0" that prices at 0, item name
        /// "Discount", pay type "Credit Card", server "Manager" and zero amounts; the date and
        /// pickup time come from the picker's current value.
        /// </summary>
        public void DGV_add_aNewRow(DataGridView dataGridViewMainDisplay, 
            DateTimePicker dateTimePickerTicketLog)
            {
            try
            {
                int rowNum;
                // An empty grid has no row 0 to clone, so its first row is made with Rows.Add(1);
                // later rows are clones of row 0, and every cell is overwritten below.
                if (dataGridViewMainDisplay.RowCount == 0)
                {
                    // Keeping AllowUserToAddRows off while adding keeps the editing placeholder
                    // row out of the grid, so the row just added is the last one and RowCount - 1
                    // indexes it.
                    dataGridViewMainDisplay.AllowUserToAddRows = false;
                    dataGridViewMainDisplay.Rows.Add(1);
                    dataGridViewMainDisplay.AllowUserToAddRows = false;
                    rowNum = 0;
                }
                else
                {
                    // clone the 1st row
                    DataGridViewRow clonedRow = (DataGridViewRow)dataGridViewMainDisplay.Rows[0].Clone();
                    // Add the cloned row to the DataGridView
                    dataGridViewMainDisplay.AllowUserToAddRows = false;
                    dataGridViewMainDisplay.Rows.Add(clonedRow);
                    dataGridViewMainDisplay.AllowUserToAddRows = false;
                    // With three rows already present, the clone becomes the fourth and rowNum is
                    // 3.
                    rowNum = dataGridViewMainDisplay.RowCount - 1; ;
                }

                DataGridViewRow row = dataGridViewMainDisplay.Rows[rowNum];
                row.Cells["MenuID"].Value = "";
                row.Cells["Quanity"].Value = "1";
                row.Cells["Size"].Value = "M,$0";
                row.Cells["ItemName"].Value = "Discount";
                row.Cells["Customize"].Value = "";
                row.Cells["PayType"].Value = "Credit Card";
                row.Cells["Amount"].Value = "0";
                row.Cells["TipAmount"].Value = "0";
                row.Cells["Server"].Value = "Manager";
                row.Cells["ItemNumber"].Value = "0";
                row.Cells["TicketNumber"].Value = "0";
                // Date is text in year-month-day form, while PickupTime is the same picker value
                // in the current culture's short time format.
                row.Cells["Date"].Value = dateTimePickerTicketLog.Value.ToString("yyyy-MM-dd");
                row.Cells["ID"].Value = "";
                row.Cells["PickupTime"].Value = dateTimePickerTicketLog.Value.ToShortTimeString();
                row.Cells["CustName"].Value = "";
                row.Cells["CustPhone"].Value = "";
                row.Cells["OrderType"].Value = "";
                row.Cells["Discount"].Value = "0";
                row.Cells["Refund"].Value = "0";
                row.Cells["BillNumber"].Value = "";
                row.Cells["PayStatus"].Value = "";
                row.Cells["CreditCardFee"].Value = "";
                row.Cells["OrderNumber"].Value = "";
                row.Cells["SaleTax"].Value = "0";
                row.Cells["GiftCard"].Value = "0";
                row.Cells["OrderStatus"].Value = "";
                row.DefaultCellStyle.ForeColor = Color.Black;
                // These style settings apply to the whole grid and are reapplied on each call;
                // wrapping plus row auto-size let multi-line Customize text show in full.
                dataGridViewMainDisplay.Columns["Customize"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                dataGridViewMainDisplay.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dataGridViewMainDisplay.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
                dataGridViewMainDisplay.Columns["Customize"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                row.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Regular);
                dataGridViewMainDisplay.Columns["Remove"].DefaultCellStyle.BackColor = Color.Red;
            }
            catch (Exception er)
            {
                // Any failure, such as a column name the grid lacks, ends the method with a
                // message; cells set before the failure keep their values.
                MessageBox.Show("Error " + er);
            }
        }

        /// <summary>
        /// Returns the text after each keyword on the first three lines of Customize, in the order
        /// No, Extra, Special Note, without trimming.
        /// </summary>
        public List<string> getDGVSpecialNote_fields(DataGridViewRow row)
        {
            // this function assums that No:, |Extra ,and Special Note:
            // exists in  customize.
            List<string> customizeSearcKeyword = new List<string> { "No:", "Extra:", "Special Note:" };
            List<string> templist = new List<string>();

            // Splitting on both '\r' and '\n' with empty entries removed treats a CRLF as one
            // break and skips blank lines, so the fields must be the first three non-blank lines;
            // fewer lines throw IndexOutOfRangeException, and a null Value throws on ToString.
            string[] DGV_CustomizeRowFields = row.Cells["Customize"].Value.ToString().Split(new char[] { '\r', '\n' },
                StringSplitOptions.RemoveEmptyEntries);
            string No = DGV_CustomizeRowFields[0];
            // The text after the first occurrence of the keyword is kept, so "No: onion" gives "
            // onion". If the keyword is missing, IndexOf returns -1 and the cut starts at keyword
            // length minus one, so "onion" gives "ion".
            string restOfTheNoString = No.Substring(No.IndexOf(customizeSearcKeyword[0].ToString()) + 
                customizeSearcKeyword[0].ToString().Length);
            string Extra = DGV_CustomizeRowFields[1];
            string restOfTheExtraString = Extra.Substring(Extra.IndexOf(customizeSearcKeyword[1].ToString()) + 
                customizeSearcKeyword[1].ToString().Length);
            // Each line is matched to its keyword by position only, so the lines must come in the
            // order No, Extra, Special Note.
            string Special = DGV_CustomizeRowFields[2];
            string restOfTheSpcialString = Special.Substring(Special.IndexOf(customizeSearcKeyword[2].ToString()) + 
                customizeSearcKeyword[2].ToString().Length);
            templist.Add(restOfTheNoString);
            templist.Add(restOfTheExtraString);
            templist.Add(restOfTheSpcialString);

            return templist;
        }

        /// <summary>
        /// Returns quantity times the sum of the size price and all extra prices for one row.
        /// Unlike getDGVRow_totalItemCost, it commits any pending edit first and lets parsing
        /// exceptions reach the caller.
        /// </summary>
        public double getDGVRow_totalCost(DataGridView DGV, int rowIndex)
        {
            // This method is to be called to calculte prices for individual row
            // And also be called in a loop (from another method) where DGV rows are 
            // added up togother for a grand total of all displayed (on the screen)
            // DGV row cost.
            DGV.EndEdit();  // Flush out unwanted last user input if any
            // ================ Get each fields from customize section ==============
            DataGridViewRow row = DGV.Rows[rowIndex];
            List<string> customizeSearcKeyword = new List<string> { "No:", "Extra:", "Special Note:" };
            List<string> templist = new List<string>();

            // Same three-line Customize parsing as getDGVSpecialNote_fields; only the Extra part
            // is used for pricing below.
            string[] DGV_CustomizeRowFields = row.Cells["Customize"].Value.ToString().Split(new char[] { '\r', '\n' },
                StringSplitOptions.RemoveEmptyEntries);
            string No = DGV_CustomizeRowFields[0];
            string restOfTheNoString = No.Substring(No.IndexOf(customizeSearcKeyword[0].ToString()) +
                customizeSearcKeyword[0].ToString().Length);
            string Extra = DGV_CustomizeRowFields[1];
            string restOfTheExtraString = Extra.Substring(Extra.IndexOf(customizeSearcKeyword[1].ToString()) + 
                customizeSearcKeyword[1].ToString().Length);
            string Special = DGV_CustomizeRowFields[2];
            string restOfTheSpcialString = Special.Substring(Special.IndexOf(customizeSearcKeyword[2].ToString()) +
                customizeSearcKeyword[2].ToString().Length);
            templist.Add(restOfTheNoString);
            templist.Add(restOfTheExtraString);
            templist.Add(restOfTheSpcialString);
            // ====================================  Calculate price start  =============================================
            // Get size section M/L and its price.
            string te = DGV.Rows[rowIndex].Cells["Size"].Value.ToString().Trim();
            int startIndex = te.IndexOf('$'); // $ is the price marker.
            // L $15.95 for example.
            double sizePrice = Convert.ToDouble(te.Substring(startIndex + 1));
            // Seperator for extra cost items in extra section
            string[] extraItems = restOfTheExtraString.Split(',');
            // Extras are summed one comma-separated entry at a time: " cheese $1.50, bacon $2"
            // gives 1.50 + 2 = 3.5.
            double extraTotalCost = 0.0;
            for (int extraCount = 0; extraCount < extraItems.Length; extraCount++)  // get multiple item extra options
            {
                // Blank entries are skipped, so an empty Extra part adds 0.
                if ((!string.IsNullOrWhiteSpace(extraItems[extraCount])))
                {
                    startIndex = extraItems[extraCount].IndexOf('$');  // separatate $n from words
                    // An entry ending in '$' leaves an empty string and adds nothing; an entry
                    // with no '$' is parsed whole and must then be a number.
                    string temp = extraItems[extraCount].Substring(startIndex + 1);  // get $n from the string 
                    if (!string.IsNullOrEmpty(temp))  // if not empty
                    {
                        extraTotalCost += Convert.ToDouble(temp.Trim());  // accumulate all in one variable
                    }
                }
            }
            // Quantity must parse as a whole number; with quantity 2, size 15.95 and extras 3.5,
            // the row costs 2 * 19.45 = 38.9.
            var totalCost = Convert.ToInt32(DGV.Rows[rowIndex].Cells["Quanity"].Value.ToString().Trim()) * (sizePrice + extraTotalCost);
            return (double)totalCost;
        }

        /// <summary>
        /// Returns the whole second Customize line with its keyword, e.g. "Extra: cheese $1.50". It
        /// still needs all three lines, since it indexes the first and third too, and throws on
        /// short or null input just as getDGVSpecialNote_fields does.
        /// </summary>
        public string getDGVRow_extralCostField(DataGridViewRow DGVRow)
        {
            // this function assums that No:, |Extra ,and Special Note:
            // exists in  customize.
            List<string> customizeSearcKeyword = new List<string> { "No:", "Extra:", "Special Note:" };
            List<string> templist = new List<string>();

            string[] DGV_CustomizeRowFields = DGVRow.Cells["Customize"].Value.ToString().Split(new char[] { '\r', '\n' },
                StringSplitOptions.RemoveEmptyEntries);
            string No = DGV_CustomizeRowFields[0];
            string restOfTheNoString = No.Substring(No.IndexOf(customizeSearcKeyword[0].ToString()) +
                customizeSearcKeyword[0].ToString().Length);
            string Extra = DGV_CustomizeRowFields[1];
            string restOfTheExtraString = Extra.Substring(Extra.IndexOf(customizeSearcKeyword[1].ToString()) +
                customizeSearcKeyword[1].ToString().Length);
            string Special = DGV_CustomizeRowFields[2];
            string restOfTheSpcialString = Special.Substring(Special.IndexOf(customizeSearcKeyword[2].ToString()) +
                customizeSearcKeyword[2].ToString().Length);
            templist.Add(restOfTheNoString);
            templist.Add(restOfTheExtraString);
            templist.Add(restOfTheSpcialString);

            return Extra;
        }

        /// <summary>
        /// Uses the same price rule as getDGVRow_totalCost, but takes the row directly, skips
        /// EndEdit, and returns 0 after a message box if anything fails.
        /// </summary>
        public double getDGVRow_totalItemCost(DataGridViewRow DGVRow)
        {
            double totalCost = 0;
            try
            {
                List<string> customizeSearcKeyword = new List<string> { "No:", "Extra:", "Special Note:" };
                List<string> templist = new List<string>();

                // ================ Get each fields from customize section ==============
                DGV_utilities.geDGVCell_returnNULL_if_Empty(DGVRow.Cells["Customize"]);
                string[] DGV_CustomizeRowFields = DGVRow.Cells["Customize"].Value.ToString().Split(new char[] { '\r', '\n' },
                    StringSplitOptions.RemoveEmptyEntries);
                string No = DGV_CustomizeRowFields[0];
                string restOfTheNoString = No.Substring(No.IndexOf(customizeSearcKeyword[0].ToString()) +
                    customizeSearcKeyword[0].ToString().Length);
                string Extra = DGV_CustomizeRowFields[1];
                string restOfTheExtraString = Extra.Substring(Extra.IndexOf(customizeSearcKeyword[1].ToString()) +
                    customizeSearcKeyword[1].ToString().Length);
                string Special = DGV_CustomizeRowFields[2];
                string restOfTheSpcialString = Special.Substring(Special.IndexOf(customizeSearcKeyword[2].ToString()) +
                    customizeSearcKeyword[2].ToString().Length);
                templist.Add(restOfTheNoString);
                templist.Add(restOfTheExtraString);
                templist.Add(restOfTheSpcialString);
                // ====================================  Calculate price start  =============================================
                // Get size section M/L and its price.
                string te = DGVRow.Cells["Size"].Value.ToString().Trim();
                int startIndex = te.IndexOf('$'); // $ is the price marker.
                // L $15.95 for example.
                double sizePrice = Convert.ToDouble(te.Substring(startIndex + 1));
                // Seperator for extra cost items in extra section
                string[] extraItems = restOfTheExtraString.Split(',');
                double extraTotalCost = 0.0;
                for (int extraCount = 0; extraCount < extraItems.Length; extraCount++)  // get multiple item extra options
                {
                    if ((!string.IsNullOrWhiteSpace(extraItems[extraCount])))
                    {
                        startIndex = extraItems[extraCount].IndexOf('$');  // separatate $n from words
                        string temp = extraItems[extraCount].Substring(startIndex + 1);  // get $n from the string 
                        if (!string.IsNullOrEmpty(temp))  // if not empty
                        {
                            extraTotalCost += Convert.ToDouble(temp.Trim());  // accumulate all in one variable
                        }
                    }
                }
                // totalCost is assigned only here, so an exception at any earlier step leaves the
                // 0 set at the start.
                totalCost = Convert.ToInt32(DGVRow.Cells["Quanity"].Value.ToString().Trim()) * (sizePrice + extraTotalCost);
            }
            catch (Exception er)
            {
                // The full exception text is shown, and the row then counts as 0 for any caller
                // adding up totals.
                MessageBox.Show("Error " + er);
            }
            return totalCost;
        }

        /// <summary>
        /// Appends every source row after the main display's existing rows and copies the named
        /// cells one by one; both grids must have all these column names.
        /// </summary>
        public void transfer_workingDGV_to_mainDisplayDGV(DataGridView srcDGV, DataGridView dataGridViewMainDisplay)
        {
            try
            {
                // srcDGV.RowCount includes its editing placeholder row when that grid allows
                // user-added rows, and that row's null cells make the ToString calls below throw.
                for (int x = 0; x < srcDGV.RowCount; x++)
                {
                    int rowNum;
                    Console.WriteLine("N col " + (dataGridViewMainDisplay.ColumnCount).ToString());
                    // Same append rule as DGV_add_aNewRow: the first row via Rows.Add(1), later
                    // rows cloned from row 0, with the placeholder row kept off so RowCount - 1 is
                    // the new row.
                    if (dataGridViewMainDisplay.RowCount == 0)
                    {
                        dataGridViewMainDisplay.AllowUserToAddRows = false;
                        dataGridViewMainDisplay.Rows.Add(1);
                        dataGridViewMainDisplay.AllowUserToAddRows = false;
                        rowNum = 0;
                    }
                    else
                    {
                        // clone the 1st row
                        DataGridViewRow clonedRow = (DataGridViewRow)dataGridViewMainDisplay.Rows[0].Clone();
                        // Add the cloned row to the DataGridView
                        dataGridViewMainDisplay.AllowUserToAddRows = false;
                        dataGridViewMainDisplay.Rows.Add(clonedRow);
                        dataGridViewMainDisplay.AllowUserToAddRows = false;
                        rowNum = dataGridViewMainDisplay.RowCount - 1; ;
                    }
                    DataGridViewRow row = dataGridViewMainDisplay.Rows[rowNum];
                    // The first five cells go through ToString, so a null in any of them throws
                    // and stops the copy; the rest copy the Value object as it is, nulls included.
                    row.Cells["MenuID"].Value = srcDGV.Rows[x].Cells["MenuID"].Value.ToString();
                    row.Cells["Quanity"].Value = srcDGV.Rows[x].Cells["Quanity"].Value.ToString();
                    row.Cells["Size"].Value = srcDGV.Rows[x].Cells["Size"].Value.ToString();
                    row.Cells["ItemName"].Value = srcDGV.Rows[x].Cells["ItemName"].Value.ToString();
                    row.Cells["Customize"].Value = srcDGV.Rows[x].Cells["Customize"].Value.ToString();
                    row.Cells["PayType"].Value = srcDGV.Rows[x].Cells["PayType"].Value;
                    row.Cells["Amount"].Value = srcDGV.Rows[x].Cells["Amount"].Value;
                    row.Cells["TipAmount"].Value = srcDGV.Rows[x].Cells["TipAmount"].Value;
                    row.Cells["TicketNumber"].Value = srcDGV.Rows[x].Cells["TicketNumber"].Value;
                    row.Cells["Date"].Value = srcDGV.Rows[x].Cells["Date"].Value;
                    row.Cells["ID"].Value = srcDGV.Rows[x].Cells["ID"].Value;
                    row.Cells["Server"].Value = srcDGV.Rows[x].Cells["Server"].Value;
                    row.Cells["PickupTime"].Value = srcDGV.Rows[x].Cells["PickupTime"].Value;
                    row.Cells["CustName"].Value = srcDGV.Rows[x].Cells["CustName"].Value;
                    row.Cells["CustPhone"].Value = srcDGV.Rows[x].Cells["CustPhone"].Value;
                    row.Cells["Discount"].Value = srcDGV.Rows[x].Cells["Discount"].Value;
                    row.Cells["Refund"].Value = srcDGV.Rows[x].Cells["Refund"].Value;
                    row.Cells["SaleTax"].Value = srcDGV.Rows[x].Cells["SaleTax"].Value;
                    row.Cells["GiftCard"].Value = srcDGV.Rows[x].Cells["GiftCard"].Value;
                    row.Cells["OrderStatus"].Value = srcDGV.Rows[x].Cells["OrderStatus"].Value;
                    row.Cells["BillNumber"].Value = srcDGV.Rows[x].Cells["BillNumber"].Value;
                    row.Cells["PayStatus"].Value = srcDGV.Rows[x].Cells["PayStatus"].Value;
                    row.Cells["CreditCardFee"].Value = srcDGV.Rows[x].Cells["CreditCardFee"].Value;
                    row.Cells["OrderNumber"].Value = srcDGV.Rows[x].Cells["OrderNumber"].Value;
                    row.Cells["OrderType"].Value = srcDGV.Rows[x].Cells["OrderType"].Value;
                    // ItemNumber is the row's position in the source grid, so numbering restarts
                    // at 0 on each call even when the main display already holds rows; copying
                    // three rows onto two existing ones gives item numbers 0, 1 and 2.
                    row.Cells["ItemNumber"].Value = x.ToString();
                    row.DefaultCellStyle.ForeColor = Color.Black;
                    dataGridViewMainDisplay.Columns["Customize"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                    dataGridViewMainDisplay.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    dataGridViewMainDisplay.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
                    dataGridViewMainDisplay.Columns["Customize"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    row.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Regular);
                    // The grid-wide settings, including this 40-pixel header height, are applied
                    // inside the loop, so they take effect only when the source has at least one
                    // row.
                    dataGridViewMainDisplay.ColumnHeadersHeight = 40;
                }
            }
            catch (Exception er)
            {
                // A failure leaves the rows copied so far in place, plus a partly filled row if it
                // happened midway through the cell copies.
                MessageBox.Show("Error " + er);
            }
        }
    }
}
