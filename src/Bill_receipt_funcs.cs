/*
 * Links a split bill's receipt grid to the main order grid and to the per-item order records. Each
 * receipt item row carries an ItemNumber, which is the row index of that item in the main grid.
 * The methods read this number to stamp a pay type onto those main rows and to send the same
 * PayType through putSlave_orders.update_itemList. They also use it to list the bill's item
 * indices and to check whether any listed main row holds the second pay type in
 * Global.payTypeArray. update_bill_receipt_display fills the receipt's label rows with totals
 * taken from a totalCostDef.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.Media;


using System.IO.Ports;

namespace POSRest
{
    class Bill_receipt_funcs
    {
        DGV_utilities DGV_utilities = new DGV_utilities();
        Checkout_utilities Checkout_utilities = new Checkout_utilities();
        Global Global = new Global();
        SQL_dbTodayTicket SQL_dbTodayTicket = new SQL_dbTodayTicket();
        pullSlave_orders pullSlave_orders = new pullSlave_orders();
        putSlave_orders putSlave_orders = new putSlave_orders();

        /// <summary>
        /// Matches each receipt row by its ItemName label and writes the matching total into Amount
        /// as currency text in the current culture. Rows with any other label are left as they are.
        /// Example: totalAmount 20 and totalSaleTax 1.6 make the Total row read $21.60 in a
        /// US-dollar culture.
        /// </summary>
        public void update_bill_receipt_display(DataGridView receiptDGV, totalCostDef totalCost)
        {
            try
            {
                for (int i = 0; i < receiptDGV.Rows.Count; i++)
                {
                    string itemName = DGV_utilities.geDGVCell_returnNULL_if_Empty(receiptDGV.Rows[i].Cells["ItemName"]);
                    if (itemName == "Credit Card Fee")
                    {
                        string itemValue = (Convert.ToDouble(totalCost.totalCreditCardFee)).ToString("C2");
                        receiptDGV.Rows[i].Cells["Amount"].Value = itemValue;
                    }
                    else if (itemName == "Sub Total")
                    {
                        string itemValue = (Convert.ToDouble(totalCost.totalAmount)).ToString("C2");
                        receiptDGV.Rows[i].Cells["Amount"].Value = itemValue;
                    }
                    else if (itemName == "Discount")
                    {
                        string itemValue = (Convert.ToDouble(totalCost.totalDiscount)).ToString("C2");
                        // The discount is shown as a negative by prefixing "- " to the formatted
                        // positive value.
                        receiptDGV.Rows[i].Cells["Amount"].Value = "- " + itemValue;
                    }
                    else if (itemName == "Tax")
                    {
                        string itemValue = (Convert.ToDouble(totalCost.totalSaleTax)).ToString("C2");
                        receiptDGV.Rows[i].Cells["Amount"].Value = itemValue;
                    }
                    else if (itemName == "Total")
                    {
                        // Total here is the sub total plus tax only, and the discount and credit
                        // card fee values are not part of it.
                        double totalValue = totalCost.totalAmount + totalCost.totalSaleTax;
                        string itemValueStr = (totalValue).ToString("C2");
                        receiptDGV.Rows[i].Cells["Amount"].Value = itemValueStr;
                    }


                    else if (itemName == "Cash Total")
                    {
                        string itemValue = (totalCost.totalCashAmount).ToString("C2");
                        receiptDGV.Rows[i].Cells["Amount"].Value = itemValue;
                    }
                    else if (itemName == "Other Total")
                    {
                        string itemValue = (totalCost.totalOtherAmount).ToString("C2");
                        receiptDGV.Rows[i].Cells["Amount"].Value = itemValue;
                    }
                    else if (itemName == "Credit Card Total")
                    {
                        string itemValue = (totalCost.totalCreditCardAmount).ToString("C2");
                        receiptDGV.Rows[i].Cells["Amount"].Value = itemValue;
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);

            }

        }
        /// <summary>
        /// Returns false at the first listed main-grid row whose PayType equals
        /// payTypeArray[1].payType, and true otherwise, including for an empty list. A PayType cell
        /// with a null Value makes ToString throw, and nothing here catches it.
        /// </summary>
        public bool check_and_see_if_it_paid(DataGridView dataGridViewMainDisplay,List <int> mainDGV_itemNumberList)
        {
            bool retVal = true;
            for (int i = 0; i < mainDGV_itemNumberList.Count; i++)
            {
                int itemNumber = mainDGV_itemNumberList[i];

                string payType = dataGridViewMainDisplay.Rows[itemNumber].Cells["PayType"].Value.ToString();
                if (payType == Global.payTypeArray[1].payType)
                {
                    retVal = false;
                    break;
                }

            }

            return retVal;
        }

        /// <summary>
        /// For each receipt row with a non-empty ItemNumber, uses that number as a row index into
        /// the main grid and sets that row's PayType. It returns the indices in receipt order, with
        /// duplicates kept. Text that is not numeric or lies outside the Int16 range throws in
        /// Convert.ToInt16, and an index past the main grid's rows also throws.
        /// </summary>
        public List<int> update_mainDataGridView_paytype_baseon_billGV(DataGridView dataGridViewMainDisplay, DataGridView receiptDGV, string payType)
        {
            List<int> IntegerList = new List<int>();

            // Loop through the rows of the receipt
            for (int ii = 0; ii < receiptDGV.RowCount; ii++)
            {
                string itemName = DGV_utilities.geDGVCell_returnNULL_if_Empty(receiptDGV.Rows[ii].Cells["ItemNumber"]);
                if (!string.IsNullOrEmpty(itemName))
                {
                    int itemNumber = Convert.ToInt16(itemName);

                    dataGridViewMainDisplay.Rows[itemNumber].Cells["PayType"].Value = payType;

                    IntegerList.Add(itemNumber);
                }

            }

            return IntegerList;
        }

        /// <summary>
        /// Sends one update per receipt item, a single-field list that sets PayType. Each update is
        /// keyed by the first salon record's trimmed tel and name, today's date as yyyy-MM-dd, the
        /// order number, and the ItemNumber text as read from the cell.
        /// </summary>
        public void update_network_itemList_field(DataGridView receiptDGV, int orderNumber, string payType)
        {
            // retrieve network ticket base on the order number
            // update to the split item

            string corpAbbjName = Appointment_Utilities.SalonRec[0].tel.Trim();
            string storeName = Appointment_Utilities.SalonRec[0].name.Trim();
            string todayDateStr = System.DateTime.Now.ToString("yyyy-MM-dd");
            string ticketNumberStr = orderNumber.ToString();


            // Loop through the rows of the receipt
            for (int ii = 0; ii < receiptDGV.RowCount; ii++)
            {
                string itemNumberStr = DGV_utilities.geDGVCell_returnNULL_if_Empty(receiptDGV.Rows[ii].Cells["ItemNumber"]);
                if (!string.IsNullOrEmpty(itemNumberStr))
                {
                    List<updateFieldListDef> fieldList = new List<updateFieldListDef>();

                    // updateFieldListDef is a struct, since it becomes usable once both fields are
                    // assigned without new. Add stores a copy, and a fresh list is built for each
                    // row.
                    updateFieldListDef myField;

                    myField.fieldName = "PayType"; myField.fieldValue = payType;
                    fieldList.Add(myField);

                    putSlave_orders.update_itemList(corpAbbjName, storeName, todayDateStr, ticketNumberStr, itemNumberStr, fieldList);

                }

            }

        }

            /// <summary>
            /// Parses ItemNumber the same way as update_mainDataGridView_paytype_baseon_billGV but
            /// leaves the main grid untouched. The caller gets the bill's item count from the
            /// returned list's Count.
            /// </summary>
            public List<int> count_itemList_of_thisBill(DataGridView receiptDGV)
        {
            List<int> IntegerList = new List<int>();

            // Loop through the rows of the receipt
            for (int ii = 0; ii < receiptDGV.RowCount; ii++)
            {
                string itemName = DGV_utilities.geDGVCell_returnNULL_if_Empty(receiptDGV.Rows[ii].Cells["ItemNumber"]);
                if (!string.IsNullOrEmpty(itemName))
                {
                    int itemNumber = Convert.ToInt16(itemName);

                    IntegerList.Add(itemNumber);
                }

            }

            return IntegerList;
        }

    }
    
}
