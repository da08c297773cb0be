using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// The order grid: its columns, bill numbers, paid test and its copy in the cloud order store.
    /// </summary>
    class Order_functions_share
    {
        public struct OrderArrayDef
        {
            public string OrderType;
            public string TableNumber;
            public string OrderNumber;
            public string CustName;
            public string CustPhone;
        }

        /// <summary>
        /// The order slots that new orders take their defaults from (one slot, all empty).
        /// </summary>
        public static OrderArrayDef[] myOrderArrayDef =
            { new OrderArrayDef { OrderType = "", TableNumber = "", OrderNumber = "", CustName = "", CustPhone = "" } };

        public static readonly string[] OrderColumns =
        {
            "Date", "ID", "CreditCardFee", "PayStatus", "BillNumber", "TableNumber", "TicketNumber",
            "ItemNumber", "OrderNumber", "Server", "PickupTime", "CustName", "CustPhone", "OrderType",
            "MenuID", "Quanity", "Size", "ItemName", "Customize", "PayType", "Amount", "TipAmount",
            "Discount", "Refund", "SaleTax", "GiftCard", "OrderStatus"
        };

        putSlave_orders putSlave_orders = new putSlave_orders();
        ToHost_deletes ToHost_deletes = new ToHost_deletes();
        DGV_utilities DGV_utilities = new DGV_utilities();

        /// <summary>
        /// The order columns, hidden (the Remove button column too); each screen shows the ones it
        /// needs.
        /// </summary>
        public void DGV_create(DataGridView dgv)
        {
            foreach (string name in OrderColumns)
                dgv.Columns[dgv.Columns.Add(name, name)].Visible = false;
            dgv.AllowUserToAddRows = false;
            dgv.Columns.CollectionChanged -= resetMonoScroll;
            dgv.Columns.CollectionChanged += resetMonoScroll;
        }

        /// <summary>
        /// Mono's DataGridView keeps the index of the column it scrolled to when all its columns
        /// are cleared, and then throws painting the empty grid; this puts it back to the first.
        /// </summary>
        static void resetMonoScroll(object sender, CollectionChangeEventArgs e)
        {
            DataGridViewColumnCollection columns = (DataGridViewColumnCollection)sender;
            FieldInfo firstColumn = typeof(DataGridView).GetField("first_col_index", BindingFlags.NonPublic | BindingFlags.Instance);
            if (columns.Count == 0 && firstColumn != null)
                firstColumn.SetValue(typeof(DataGridViewColumnCollection).GetProperty("DataGridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(columns), 0);
        }

        public void DGV_insert_theRemove_columnBtn(DataGridView dgv)
        {
            if (dgv.Columns.Contains("Remove")) return;
            dgv.Columns.Add(new DataGridViewButtonColumn { Name = "Remove", HeaderText = "Remove", Text = "Remove", UseColumnTextForButtonValue = true, Visible = false });
        }

        /// <summary>
        /// The bills of the order in the order they first appear, each as its bill number and a
        /// second line with the indexes of its rows: "Bill #0\r\nItem #0,2".
        /// </summary>
        public List<string> estimateBillNumber(DataGridView dgv)
        {
            return billsWithRows(dgv, false);
        }

        /// <summary>
        /// The bills that still have unpaid rows, each with the indexes of those rows.
        /// </summary>
        public List<string> get_unpaid_BillNumber(DataGridView dgv)
        {
            return billsWithRows(dgv, true);
        }

        private List<string> billsWithRows(DataGridView dgv, bool unpaidOnly)
        {
            List<string> bills = new List<string>();
            Dictionary<string, List<int>> rows = new Dictionary<string, List<int>>();
            for (int i = 0; i < dgv.RowCount; i++)
            {
                string bill = DGV_utilities.geDGVCell_returnNULL_if_Empty(dgv.Rows[i].Cells["BillNumber"]).Trim();
                if (bill == "" || (unpaidOnly && isRowPaid(dgv.Rows[i]))) continue;
                if (!rows.ContainsKey(bill))
                {
                    bills.Add(bill);
                    rows[bill] = new List<int>();
                }
                rows[bill].Add(i);
            }
            return bills.Select(bill => bill + "\r\nItem #" + string.Join(",", rows[bill])).ToList();
        }

        private bool isRowPaid(DataGridViewRow row)
        {
            return DGV_utilities.geDGVCell_returnNULL_if_Empty(row.Cells["PayStatus"]).Trim() == "Paid";
        }

        /// <summary>
        /// True when the order has rows and every one of them is paid.
        /// </summary>
        public bool isOrderPaid(DataGridView dgv)
        {
            if (dgv.RowCount == 0) return false;
            foreach (DataGridViewRow row in dgv.Rows)
                if (!isRowPaid(row)) return false;
            return true;
        }

        /// <summary>
        /// Saves an unpaid order to the cloud order store under today's date: a new order number
        /// when the order has none (negative), else in place of the stored one.
        /// </summary>
        public async void save_newOrder_DGV_to_realtimeDB(DataGridView dgv, userConfigRecDef userConfig)
        {
            pullSlave_orders pullSlave_orders = new pullSlave_orders();
            string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
            string restName = Appointment_Utilities.SalonRec[0].name.Trim();
            string orderDate = DateTime.Now.ToString("yyyy-MM-dd");
            DataGridViewRow first = dgv.Rows[0];
            int orderNumber = Convert.ToInt32(DGV_utilities.geDGVCell_returnFloat_if_Empty(first.Cells["OrderNumber"]));
            if (orderNumber < 0)
            {
                orderNumber = await pullSlave_orders.get_orderNumber(restPhone, restName, orderDate) + 1;
                await putSlave_orders.set_newOrderCount_toFireBase(restPhone, restName, orderDate, orderNumber);
            }
            else
                ToHost_deletes.delete_Order(restPhone, restName, orderDate, orderNumber.ToString());
            putSlave_orders.Save_NewOrder_toFireBaseDatabase(restPhone, restName, orderDate,
                DGV_utilities.geDGVCell_returnNULL_if_Empty(first.Cells["PickupTime"]), dgv,
                DGV_utilities.geDGVCell_returnNULL_if_Empty(first.Cells["OrderType"]), "Save",
                DGV_utilities.geDGVCell_returnNULL_if_Empty(first.Cells["Server"]),
                DGV_utilities.geDGVCell_returnNULL_if_Empty(first.Cells["ID"]),
                DGV_utilities.geDGVCell_returnNULL_if_Empty(first.Cells["TableNumber"]),
                orderNumber.ToString(), userConfig);
        }

        /// <summary>
        /// After a row is removed: the stored order's item list is written again from the rows left.
        /// </summary>
        public void Network_delete_and_updateNewItemList(DataGridView dgv)
        {
            if (dgv.RowCount == 0) return;
            string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
            string restName = Appointment_Utilities.SalonRec[0].name.Trim();
            string orderNumber = DGV_utilities.geDGVCell_returnNULL_if_Empty(dgv.Rows[0].Cells["OrderNumber"]).Trim();
            if (orderNumber == "" || orderNumber.StartsWith("-")) return;
            string orderDate = DateTime.Now.ToString("yyyy-MM-dd");
            ToHost_deletes.delete_Order_AllItemList(restPhone, restName, orderDate, orderNumber);
            for (int i = 0; i < dgv.RowCount; i++)
                putSlave_orders.Insert_a_itemList_toFireBaseDatabase(restPhone, restName, orderDate, orderNumber, i.ToString(), dgv.RowCount.ToString(), dgv.Rows[i]);
        }
    }
}
