/*
 * Builds and styles the checkout register grids and prepares the register for saving.
 * build_receipt_for_printer turns each register row into three receipt lines, then adds four
 * summary lines read from fixed rows of the totals grid. Save_register_to_daily_dabase first
 * commits any pending edit. It then calls apply_discount on its own Checkout_discountDialog
 * instance, refreshes the totals grid through tips_dialog, and reads every row's values as
 * strings. Each instance creates its own helper objects, so no state is shared between instances.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using static POSRest.Global;
using Newtonsoft.Json;
using System.Drawing;

namespace POSRest
{
    class Checkout_dailyTicket
    {
        Global Global = new Global();
        tips_dialog tips_dialog = new tips_dialog();
        /// <summary>
        /// Its apply_discount is run by Save_register_to_daily_dabase before the totals are
        /// refreshed.
        /// </summary>
        Checkout_discountDialog Checkout_discountDialog = new Checkout_discountDialog();
        Checkout_utilities Checkout_utilities = new Checkout_utilities();

        #region clear tips quickly
        /// <summary>
        /// Restores every given button to LightGray and empties the grid.
        /// </summary>
        private void clearAfterSave(DataGridView dgv, Button[] btnArray)
        {
            // i holds the array length and j counts up to it, so an empty array changes no button.
            for (int i = btnArray.Length, j = 0; j < i; j++)
            {
                btnArray[j].BackColor = Color.LightGray;
            }


           

            dgv.Rows.Clear();
            // Detaching the data source after clearing leaves the grid with no rows and no bound
            // list.
            dgv.DataSource = null;
        }

        #endregion
        /// <summary>
        /// A true defaultFlag gives the fixed table look: beige rows alternating with light gray,
        /// and custom header styling. A false flag turns both row colors white and restores the
        /// system header style. The header font is the same in both cases.
        /// </summary>
        public void changeCheckoutDVG_displayStatus(DataGridView dataGridViewMainDisplay, Boolean defaultFlag)
        {
            if (defaultFlag)//default display for talble format fixed
            {
                // Header cell style colors only take effect when visual styles for headers are
                // off.
                dataGridViewMainDisplay.EnableHeadersVisualStyles = false;
                dataGridViewMainDisplay.RowsDefaultCellStyle.BackColor = Color.Beige;
                dataGridViewMainDisplay.AlternatingRowsDefaultCellStyle.BackColor = Color.LightGray;
                dataGridViewMainDisplay.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);

            }
            else
            {
                dataGridViewMainDisplay.EnableHeadersVisualStyles = true;
                dataGridViewMainDisplay.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridViewMainDisplay.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
                dataGridViewMainDisplay.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);

            }

        }

        /// <summary>
        /// Receipt lines are written into DGVReceipt, which must already have Title, SAmount,
        /// TAmount and Total columns.
        /// </summary>
        public void build_receipt_for_printer(DataGridView DGVReceipt, DataGridView dataGridViewMainDisplay, DataGridView dataGridViewCheckoutTotal)
        {
            DGVReceipt.Rows.Clear();
            // With the new-row placeholder off, RowCount - 1 is always the row just added.
            DGVReceipt.AllowUserToAddRows = false;

            for (int i = 0; i < dataGridViewMainDisplay.RowCount; i++)
            {
                // Discount rows are left off the receipt. Every row needs a non-null ItemName, or
                // ToString throws here.
                if (dataGridViewMainDisplay.Rows[i].Cells["ItemName"].Value.ToString() != "Discount") //don't build discount reciept
                {
                    DGVReceipt.Rows.Add();

                    //add employee name:
                    DataGridViewRow newItemDGV0 = DGVReceipt.Rows[DGVReceipt.RowCount - 1];
                    newItemDGV0.Cells["Title"].Value = dataGridViewMainDisplay.Rows[i].Cells["Server"].Value.ToString();
                    newItemDGV0.Cells["SAmount"].Value = "";
                    newItemDGV0.Cells["TAmount"].Value = "";

                    DGVReceipt.Rows.Add();
                    DataGridViewRow newItemDGV = DGVReceipt.Rows[DGVReceipt.RowCount - 1];
                    newItemDGV.Cells["Title"].Value = dataGridViewMainDisplay.Rows[i].Cells["ItemName"].Value;
                    newItemDGV.Cells["SAmount"].Value = ""; //always empty
                    newItemDGV.Cells["TAmount"].Value = "";

                    DGVReceipt.Rows.Add();
                    DataGridViewRow newItemDGV2 = DGVReceipt.Rows[DGVReceipt.RowCount - 1];
                    newItemDGV2.Cells["Title"].Value = dataGridViewMainDisplay.Rows[i].Cells["PayType"].Value;
                    // A null Amount prints as a bare "$" because of the null-conditional call.
                    newItemDGV2.Cells["SAmount"].Value = "$" + dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value?.ToString() ;
                    newItemDGV2.Cells["TAmount"].Value = "$" + dataGridViewMainDisplay.Rows[i].Cells["TipAmount"].Value?.ToString(); ;
                    double total = 0;
                    total = Convert.ToDouble(dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value) + Convert.ToDouble(dataGridViewMainDisplay.Rows[i].Cells["TipAmount"].Value);

                    // No number format is applied, so 23.5 prints as "$23.5" and 23 as "$23".
                    newItemDGV2.Cells["Total"].Value = "$" + Convert.ToString(total).Trim();

                }
            }//each row

            //build grand summary:

            DGVReceipt.Rows.Add();//skip 1 line

            // Rows 1 to 4 of the totals grid are read as cash, gift card, credit card and grand
            // total, and row 0 is not read. The totals grid therefore needs at least five rows
            // with non-null Services, Tips and Total cells.
            int item = 1;
            DGVReceipt.Rows.Add();
            DataGridViewRow newItemDGV3 = DGVReceipt.Rows[DGVReceipt.RowCount - 1];
            newItemDGV3.Cells["Title"].Value = "Total Cash";
            newItemDGV3.Cells["SAmount"].Value = "$" + dataGridViewCheckoutTotal.Rows[item].Cells["Services"].Value.ToString().Trim();
            newItemDGV3.Cells["TAmount"].Value = "$" + dataGridViewCheckoutTotal.Rows[item].Cells["Tips"].Value.ToString().Trim();
            newItemDGV3.Cells["Total"].Value = "$" + dataGridViewCheckoutTotal.Rows[item].Cells["Total"].Value.ToString().Trim();

            item = 2;
            DGVReceipt.Rows.Add();
            DataGridViewRow newItemDGV4 = DGVReceipt.Rows[DGVReceipt.RowCount - 1];
            newItemDGV4.Cells["Title"].Value = "Total Gift card";
            newItemDGV4.Cells["SAmount"].Value = "$" + dataGridViewCheckoutTotal.Rows[item].Cells["Services"].Value.ToString().Trim();
            newItemDGV4.Cells["TAmount"].Value = "$" + dataGridViewCheckoutTotal.Rows[item].Cells["Tips"].Value.ToString().Trim();
            newItemDGV4.Cells["Total"].Value = "$" + dataGridViewCheckoutTotal.Rows[item].Cells["Total"].Value.ToString().Trim();


            item = 3;
            DGVReceipt.Rows.Add();
            DataGridViewRow newItemDGV5 = DGVReceipt.Rows[DGVReceipt.RowCount - 1];
            newItemDGV5.Cells["Title"].Value = "Total credit card";
            newItemDGV5.Cells["SAmount"].Value = "$" + dataGridViewCheckoutTotal.Rows[item].Cells["Services"].Value.ToString().Trim();
            newItemDGV5.Cells["TAmount"].Value = "$" + dataGridViewCheckoutTotal.Rows[item].Cells["Tips"].Value.ToString().Trim();
            newItemDGV5.Cells["Total"].Value = "$" + dataGridViewCheckoutTotal.Rows[item].Cells["Total"].Value.ToString().Trim();

            item = 4;
            DGVReceipt.Rows.Add();
            DataGridViewRow newItemDGV6 = DGVReceipt.Rows[DGVReceipt.RowCount - 1];
            newItemDGV6.Cells["Title"].Value = "Total";
            newItemDGV6.Cells["SAmount"].Value = "$" + dataGridViewCheckoutTotal.Rows[item].Cells["Services"].Value.ToString().Trim();
            newItemDGV6.Cells["TAmount"].Value = "$" + dataGridViewCheckoutTotal.Rows[item].Cells["Tips"].Value.ToString().Trim();
            newItemDGV6.Cells["Total"].Value = "$" + dataGridViewCheckoutTotal.Rows[item].Cells["Total"].Value.ToString().Trim();





        }

        /// <summary>
        /// Commits the current edit, applies any discount row, and refreshes the totals. It then
        /// reads the last row's ticket and item numbers and normalises null amounts in every row.
        /// </summary>
        public void Save_register_to_daily_dabase(DataGridView dataGridViewMainDisplay, DataGridView dataGridViewCheckoutTotal, DateTimePicker dateTimePickerTicketLog, userConfigRecDef userConfig, dirPathDef dirPath, employeeRecDef[] EmployeeRec, int NumEmployees, Boolean askConfirmFlag)
        {
            // The custom format gives a two-digit month and an unpadded day. "/" is the culture's
            // date separator.
            string regDate = dateTimePickerTicketLog.Value.ToString("MM/d/yyyy");

            try
            {
                // Ends the active cell edit so that a value still being typed is in the cell
                // before the discount and totals read it.
                dataGridViewMainDisplay.EndEdit();

                // This must run before the totals update: it removes the Discount row and appends
                // negative rows, and the totals should include those.
                Checkout_discountDialog.apply_discount(dataGridViewMainDisplay); // discount DGV
                tips_dialog.updateRegTotalDGV(dataGridViewMainDisplay, dataGridViewCheckoutTotal, userConfig.CreditCardChargeFeePercent);                          

                // The ticket and item numbers come from the last grid row. An empty grid gives
                // index -1, and the exception goes to the catch below.
                string ItemNumberStr = dataGridViewMainDisplay.Rows[dataGridViewMainDisplay.Rows.Count - 1].Cells["ItemNumber"].Value.ToString().Trim();
                string sqlTicketNumber = dataGridViewMainDisplay.Rows[dataGridViewMainDisplay.Rows.Count - 1].Cells["TicketNumber"].Value.ToString().Trim();

                // As written, check_if_ticket_exist returns false for any input.
                bool isTicketExist = check_if_ticket_exist(dateTimePickerTicketLog, dirPath, sqlTicketNumber);

                for (int i = 0; i < dataGridViewMainDisplay.RowCount; i++)
                {
                    // Null Amount and TipAmount cells are set to 0 in the grid itself, so the
                    // ToString calls below cannot hit null for these two columns.
                    if (dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value == null)
                        dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value = 0;
                    if (dataGridViewMainDisplay.Rows[i].Cells["TipAmount"].Value == null)
                        dataGridViewMainDisplay.Rows[i].Cells["TipAmount"].Value = 0;

                    string sqlAmount = dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value.ToString();
                    string sqlTipAmount = dataGridViewMainDisplay.Rows[i].Cells["TipAmount"].Value.ToString();
                    string sqlTicketNumberStr = dataGridViewMainDisplay.Rows[i].Cells["TicketNumber"].Value.ToString();
                    string sqlItemNumberStr = dataGridViewMainDisplay.Rows[i].Cells["ItemNumber"].Value.ToString();

                }//each row

            }
            catch (Exception e)
            {
                // Any failure shows the full exception text and ends the method. Discount rows
                // already removed or added by apply_discount stay in the grid.
                System.Windows.Forms.MessageBox.Show("Data field invalid " + e);
            }

            

        }//saveRegisterDGVtoDatabase 


        /// <summary>
        /// Ignores its arguments and returns false.
        /// </summary>
        public Boolean check_if_ticket_exist(DateTimePicker dateTimePickerTicketLog, dirPathDef dirPath, string tickenumber)
        {

                return false;
 

        }//check_if_ticket_exist
        /// <summary>
        /// Removes only the rows; columns and styling stay in place.
        /// </summary>
        public void clear_registerDGV(
       DataGridView dataGridViewMainDisplay)
        {
            dataGridViewMainDisplay.Rows.Clear();
        }
            
    }

}
