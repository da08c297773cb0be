/*
 * Writes a restaurant's orders into the Firebase tree that pullSlave_orders reads, under
 * USA/Food/ToHost/{name-phone}/{date}. Every write is a multi-path update on the USA/Food/ToHost/
 * node whose keys are slash paths below it, so only the listed leaves change and their siblings
 * keep their values. set_newOrderCount_toFireBase stores the date's order counter.
 * Save_NewOrder_toFireBaseDatabase writes an order header plus one ItemList entry per grid row,
 * and the other methods add one item or overwrite named fields of an order or an item. Errors are
 * caught and shown in a message box, and the Boolean results are false on failure.
 */
using FireSharp.Config;
using FireSharp.Response;
using System.Threading.Tasks;
using System.Collections.Generic;
using FireSharp.Interfaces;
using FireSharp;
using System;
using System.Windows.Forms;

namespace POSRest
{
    class putSlave_orders
    {
        /// <summary>
        /// Static, so shared across instances; each method replaces it with a new client before
        /// writing.
        /// </summary>
        static IFirebaseClient firebaseClient = null;
        pullSlave_orders pullSlave_orders = new pullSlave_orders();

        private FirebaseConfig firebaseConfig = new FirebaseConfig
        {
            AuthSecret = "YOUR_FIREBASE_AUTH_SECRET",
            BasePath = "https://pos-orders-db.example/"
        };

        public async Task<Boolean> set_newOrderCount_toFireBase(string restPhone, string restName,
            string orderDate, int OrderNumber)
        {
            string USA_node = "USA" + "/Food/ToHost/";
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                var orderNumberNode = restName + "-" + restPhone.Replace("-", "").Trim();
                // The key starts with a slash and is relative to USA_node. For restName "Cafe",
                // phone "12-34", date d and OrderNumber 7, the leaf
                // .../Cafe-1234/d/OrderNumber/OrderNumber becomes the string "7", which
                // get_orderNumber later parses back.
                var individualOrderNumberNode = "/" + orderNumberNode +
                    "/" + orderDate + "/OrderNumber/";

                Dictionary<string, object> childUpdates = new Dictionary<string, object>();
                childUpdates[individualOrderNumberNode + "OrderNumber"] = OrderNumber.ToString();

                await firebaseClient.UpdateTaskAsync(
                    USA_node, childUpdates);

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return false;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or learn whether the save succeeded; a
        /// failure shows only as a message box.
        /// </summary>
        public async void Save_NewOrder_toFireBaseDatabase(string restPhone, string restName,
            string orderDate, string pickupTime,
            DataGridView OrderDGV, string orderType, string status,
            string serverName, string serverID, string TableNumberStr,
            string orderNumberStr, userConfigRecDef userConfig)
        {
            string USA_node = "USA" +
                "/Food/ToHost/";

            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                // The writes run inside an async lambda, so this method returns to its caller
                // before they finish; it is awaited, so an error from it reaches the catch below.
                await new Func<Task>(async () =>
                {
                    var orderNumberNode = restName + "-" + restPhone.Replace("-", "").Trim();
                    string orderNumberNode2 = "/" + orderNumberNode +
                        "/" + orderDate + "/OrderData/" + orderNumberStr + "/";

                    Dictionary<string, object> childUpdates = new Dictionary<string, object>();

                    childUpdates[orderNumberNode2 + "Status"] = status;
                    childUpdates[orderNumberNode2 + "PickupDate"] = orderDate;
                    childUpdates[orderNumberNode2 + "PickupTime"] = pickupTime;
                    childUpdates[orderNumberNode2 + "OrderType"] = orderType;
                    // Address is always written empty, and RequestID and RequestName carry the
                    // server's ID and name.
                    childUpdates[orderNumberNode2 + "Address"] = "";
                    childUpdates[orderNumberNode2 + "RequestID"] = serverID;
                    childUpdates[orderNumberNode2 + "RequestName"] = serverName;
                    childUpdates[orderNumberNode2 + "TableNumber"] = TableNumberStr;
                    childUpdates[orderNumberNode2 + "OrderNumber"] = orderNumberStr;
                    // NItems is stored as the grid's row count, an integer, whereas
                    // Insert_a_itemList_toFireBaseDatabase stores the string it is given.
                    childUpdates[orderNumberNode2 + "NItems"] = OrderDGV.RowCount;
                    childUpdates[orderNumberNode2 + "Shows"] = "Yes";

                    string[] customizesFour = new string[3];

                    // Items are keyed by row index, so row 0 becomes ItemList/0. With an empty
                    // grid the loop body never runs, and since the update is sent inside it,
                    // nothing at all is written.
                    for (int i = 0; i < OrderDGV.RowCount; i++)
                    {
                        // Writes the order number back into the grid row as a side effect, before
                        // the row is sent.
                        OrderDGV.Rows[i].Cells["OrderNumber"].Value = orderNumberStr;
                        string ItemListStr = "ItemList/" + i + "/";

                        // The Customize cell is split on any line break into No, Extra and
                        // SpecialNote. Fewer than three lines makes the indexing below throw,
                        // which ends the save in the catch after earlier rows have already been
                        // sent.
                        customizesFour = OrderDGV.Rows[i].Cells["Customize"].Value.ToString()
                            .Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

                        string itemListAndMenuID = orderNumberNode2 + ItemListStr;

                        childUpdates[itemListAndMenuID + "ItemName"] = OrderDGV.Rows[i].Cells["ItemName"].Value.ToString();
                        childUpdates[itemListAndMenuID + "Customize/No"] = customizesFour[0].Trim();
                        childUpdates[itemListAndMenuID + "Customize/Extra"] = customizesFour[1].Trim();
                        childUpdates[itemListAndMenuID + "Customize/SpecialNote"] = customizesFour[2].Trim();

                        childUpdates[itemListAndMenuID + "Quanity"] = OrderDGV.Rows[i].Cells["Quanity"].Value.ToString();
                        childUpdates[itemListAndMenuID + "Size"] = OrderDGV.Rows[i].Cells["Size"].Value.ToString();
                        childUpdates[itemListAndMenuID + "MenuID"] = OrderDGV.Rows[i].Cells["MenuID"].Value.ToString();
                        childUpdates[itemListAndMenuID + "Discount"] = OrderDGV.Rows[i].Cells["Discount"].Value.ToString();
                        childUpdates[itemListAndMenuID + "Refund"] = OrderDGV.Rows[i].Cells["Refund"].Value.ToString();
                        childUpdates[itemListAndMenuID + "PayType"] = OrderDGV.Rows[i].Cells["PayType"].Value.ToString();
                        childUpdates[itemListAndMenuID + "BillNumber"] = OrderDGV.Rows[i].Cells["BillNumber"].Value.ToString();
                        childUpdates[itemListAndMenuID + "TipAmount"] = OrderDGV.Rows[i].Cells["TipAmount"].Value.ToString();
                        childUpdates[itemListAndMenuID + "Amount"] = OrderDGV.Rows[i].Cells["Amount"].Value.ToString();

                        // Amount is expected as text like "$20.00", so element 1 is the number
                        // after the dollar sign.
                        string[] amountSplit = OrderDGV.Rows[i].Cells["Amount"].Value.ToString().Split('$');

                        string CreditCardFeeStr = "$0.00";
                        if (OrderDGV.Rows[i].Cells["PayType"].Value.ToString() == "Credit Card")
                        {
                            // The fee is the configured percent of the amount: with
                            // CreditCardChargeFeePercent 3 and "$20.00", 3 × 20 / 100 = 0.6. It is
                            // formatted in the current culture's currency format to two decimals,
                            // e.g. "$0.60"; other pay types keep "$0.00".
                            CreditCardFeeStr = ((userConfig.CreditCardChargeFeePercent * Convert.ToDouble(amountSplit[1]) / 100d)).ToString("C2");
                        }
                        // Tax applies to every pay type: SaleTaxPercent 8 on "$20.00" gives 1.6,
                        // written as "$1.60" under a US culture.
                        string SaleTaxStr = ((userConfig.SaleTaxPercent * Convert.ToDouble(amountSplit[1]) / 100d)).ToString("C2");

                        childUpdates[itemListAndMenuID + "CreditCardFee"] = CreditCardFeeStr;
                        childUpdates[itemListAndMenuID + "SaleTax"] = SaleTaxStr;

                        // Each row sends the dictionary built so far, so row 1's update also
                        // resends the header and row 0; the final update holds every key, and the
                        // earlier ones are partial copies of it.
                        await firebaseClient.UpdateTaskAsync(
                              USA_node,                     // parent node
                              childUpdates);                // child node
                    }
                }).Invoke();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
        }

        /// <summary>
        /// Adds or replaces one item at ItemList/{itemNumberStr} and sets NItems to the caller's
        /// value without counting items; unlike the full save, it writes no CreditCardFee or
        /// SaleTax.
        /// </summary>
        public bool Insert_a_itemList_toFireBaseDatabase(string restPhone, string restName,
            string orderDate, string orderNummberStr, string itemNumberStr, string NItems,
             DataGridViewRow OrderDGVRow)
        {
            Boolean doneFlags = false;
            string USA_node = "USA" +
                "/Food/ToHost/";

            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                var orderNumberNode = restName + "-" + restPhone.Replace("-", "").Trim();
                string orderNumberNode2 = "/" + orderNumberNode +
                     "/" + orderDate + "/OrderData/" + orderNummberStr + "/";

                Dictionary<string, object> childUpdates = new Dictionary<string, object>();

                childUpdates[orderNumberNode2 + "NItems"] = NItems;

                string[] customizesFour = new string[3];
                string ItemListStr = "ItemList/" + itemNumberStr + "/";

                // Same three-line Customize layout as the full save; fewer lines throw, and the
                // method returns false.
                customizesFour = OrderDGVRow.Cells["Customize"].Value.ToString()
                    .Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

                string itemListAndMenuID = orderNumberNode2 + ItemListStr;

                childUpdates[itemListAndMenuID + "ItemName"] = OrderDGVRow.Cells["ItemName"].Value.ToString();
                childUpdates[itemListAndMenuID + "Customize/No"] = customizesFour[0].Trim();
                childUpdates[itemListAndMenuID + "Customize/Extra"] = customizesFour[1].Trim();
                childUpdates[itemListAndMenuID + "Customize/SpecialNote"] = customizesFour[2].Trim();

                childUpdates[itemListAndMenuID + "Quanity"] = OrderDGVRow.Cells["Quanity"].Value.ToString();
                childUpdates[itemListAndMenuID + "Size"] = OrderDGVRow.Cells["Size"].Value.ToString();
                childUpdates[itemListAndMenuID + "MenuID"] = OrderDGVRow.Cells["MenuID"].Value.ToString();
                childUpdates[itemListAndMenuID + "Discount"] = OrderDGVRow.Cells["Discount"].Value.ToString();
                childUpdates[itemListAndMenuID + "Refund"] = OrderDGVRow.Cells["Refund"].Value.ToString();
                childUpdates[itemListAndMenuID + "PayType"] = OrderDGVRow.Cells["PayType"].Value.ToString();
                childUpdates[itemListAndMenuID + "BillNumber"] = OrderDGVRow.Cells["BillNumber"].Value.ToString();
                childUpdates[itemListAndMenuID + "TipAmount"] = OrderDGVRow.Cells["TipAmount"].Value.ToString();
                childUpdates[itemListAndMenuID + "Amount"] = OrderDGVRow.Cells["Amount"].Value.ToString();

                // Blocking update; doneFlags becomes true only when it returns without throwing.
                firebaseClient.Update(
                      USA_node,                     // parent node
                      childUpdates);                // child node
                doneFlags = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }

            return doneFlags; 
        }

        // make a list of fieldnames and value and feed to function
        public async Task<Boolean> update_Field(string restPhone, string restName,
            string orderDate, string OrderNumber, List<updateFieldListDef> updateFieldLists)
        {
            Boolean doneFlags = false;

            string USA_node = "USA" +
                "/Food/ToHost/";

            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                var orderNumberNode = restName + "-" + restPhone.Replace("-", "").Trim();
                string orderNumberNode2 = "/" + orderNumberNode +
                     "/" + orderDate + "/OrderData/" + OrderNumber + "/";

                Dictionary<string, object> childUpdates = new Dictionary<string, object>();

                // emptyField stays true only while every value is non-empty; the first null or
                // empty value clears it and stops the loop, and then nothing is written.
                bool emptyField = true;

                for (int i = 0; i < updateFieldLists.Count; i++)
                {
                    string fieldName = updateFieldLists[i].fieldName;
                    string fieldValue = updateFieldLists[i].fieldValue;

                    if (string.IsNullOrEmpty(fieldValue))
                    {
                        emptyField = false; break;
                    }
                    // Field names are appended to the order path, so a name containing a slash
                    // reaches a nested child.
                    childUpdates[orderNumberNode2 + fieldName] = fieldValue;
                }

                // All or nothing: the fields go out in one update or not at all; an empty list
                // sends an update with no keys and still returns true.
                if (emptyField)
                {
                    await firebaseClient.UpdateTaskAsync(
                          USA_node,                     // parent node
                          childUpdates);                // child node
                    doneFlags = true;
                    return doneFlags;
                }
                MessageBox.Show("Unsucessfully update, because one or more of the fields of the data are empty");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return doneFlags;
        }

        /// <summary>
        /// Works like update_Field but targets one ItemList entry and does not check for empty
        /// values, so null or empty values are sent as given; it returns nothing, so callers cannot
        /// tell whether the write happened.
        /// </summary>
        public void update_itemList(string restPhone, string restName,
            string orderDate, string OrderNumber, string itemListNumber, 
            List<updateFieldListDef> updateFieldLists)
        {
            string USA_node = "USA" + "/Food/ToHost/";

            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                var orderNumberNode = restName + "-" + restPhone.Replace("-", "").Trim();
                string orderNumberNode2 = "/" + orderNumberNode +
                     "/" + orderDate + "/OrderData/" + OrderNumber + "/";

                Dictionary<string, object> childUpdates = new Dictionary<string, object>();

                // For itemListNumber "2", the field "Amount" goes to
                // .../OrderData/{OrderNumber}/ItemList/2/Amount.
                string ItemListStr = "ItemList/" + itemListNumber + "/";
                string itemListAndMenuID = orderNumberNode2 + ItemListStr;

                for (int i = 0; i < updateFieldLists.Count; i++)
                {
                    string fieldName = updateFieldLists[i].fieldName;
                    string fieldValue = updateFieldLists[i].fieldValue;

                    childUpdates[itemListAndMenuID + fieldName] = fieldValue;
                }

                // One blocking update carries all the listed fields of the item.
                firebaseClient.Update(
                      USA_node,                     // parent node
                      childUpdates);                // child node
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
        }
    }
}
