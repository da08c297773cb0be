/*
 * Lets a user add items to a new order through a modal menu dialog, then fills in the order fields
 * on every row of the main grid. The click handler shows the dialog, stamps each row with server,
 * table, order type, date and customer details, adds the remove-button column, and finally sets
 * which columns are shown.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Newtonsoft.Json;


namespace POSRest
{    
    class New_FastFood_main
    {
        private Order_functions_share Order_functions_share = new Order_functions_share();

        public void addNewItemBtn_Click(object sender, EventArgs e, DateTimePicker OrderDateTimePicker, DataGridView dataGridViewMainDisplay, menuMainArrayDef[] menuArray, int nItems, dirPathDef dirPath, string serverStr, string serverIDStr, string orderTypeStr, string tableNumberStr)
        {   
            Button button = (Button)sender;
            
            mainMenuForm mainMenu = new mainMenuForm(menuArray, nItems, dataGridViewMainDisplay,  OrderDateTimePicker, dirPath, REQUEST_TYPE.NEW_ORDER, orderTypeStr, serverStr, serverIDStr, tableNumberStr);            
            // ShowDialog blocks until the menu form closes, so the loop below sees the rows that
            // form added to the grid.
            mainMenu.ShowDialog();
            int j = 0;
            // Every row is overwritten, including rows that were in the grid before the dialog
            // opened. Each row gets the placeholder bill "Bill #0" and the pay type at index 1 of
            // Global.payTypeArray.
            for (int i = 0; i < dataGridViewMainDisplay.RowCount; i++)
            {
                dataGridViewMainDisplay.Rows[i].Cells["Server"].Value = serverStr;
                dataGridViewMainDisplay.Rows[i].Cells["ID"].Value = serverIDStr;
                dataGridViewMainDisplay.Rows[i].Cells["TableNumber"].Value = tableNumberStr;
                dataGridViewMainDisplay.Rows[i].Cells["OrderType"].Value = orderTypeStr;
                dataGridViewMainDisplay.Rows[i].Cells["Date"].Value = OrderDateTimePicker.Value.ToString("MM/d/yyyy");
                dataGridViewMainDisplay.Rows[i].Cells["BillNumber"].Value = "Bill #0";
                // j stays 0, so every row takes its customer name and phone from the first entry
                // of the shared order array.
                dataGridViewMainDisplay.Rows[i].Cells["CustName"].Value = Order_functions_share.myOrderArrayDef[j].CustName;
                dataGridViewMainDisplay.Rows[i].Cells["CustPhone"].Value = Order_functions_share.myOrderArrayDef[j].CustPhone;
                dataGridViewMainDisplay.Rows[i].Cells["PayType"].Value = Global.payTypeArray[1].payType;
            }
            // This must run before enableDGVColsDisplay, which looks up the "Remove" column by
            // name.
            Order_functions_share.DGV_insert_theRemove_columnBtn(dataGridViewMainDisplay);
            enableDGVColsDisplay(dataGridViewMainDisplay);
        }

        /// <summary>
        /// Hides all columns, then shows only the named ones. A missing column name returns null
        /// from the indexer, so setting Visible on it throws.
        /// </summary>
        public void enableDGVColsDisplay(DataGridView DGV)
        {
            for (int kk = 0; kk < DGV.ColumnCount; kk++)
            {
                DGV.Columns[kk].Visible = false;
            }
            DGV.Columns["Remove"].Visible = true;
            DGV.Columns["Quanity"].Visible = true;
            DGV.Columns["Size"].Visible = true;
            DGV.Columns["Customize"].Visible = true;
            DGV.Columns["MenuID"].Visible = false;
            DGV.Columns["ItemName"].Visible = true;
            DGV.Columns["BillNumber"].Visible = true;
            DGV.Columns["PayStatus"].Visible = true;
            DGV.Columns["Refund"].Visible = true;
            DGV.Columns["Discount"].Visible = true;
        }
    }

    
}
