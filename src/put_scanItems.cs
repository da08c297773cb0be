/*
 * Writes scan items to the Firebase Realtime Database through FireSharp. Both methods create a
 * fresh client and gather values in a dictionary whose keys are paths below USA/Food/, such as
 * /{restName}-{phone digits}/ScanItem/{item}/Price. They send it with UpdateTaskAsync as a
 * multi-path update that touches only the listed paths. Save_newScanItem_toFireBaseDatabase copies
 * the rows of a DataGridView, while update_Field changes chosen fields of one item and reports
 * whether it wrote; the paths and field names match what pull_scanItems reads.
 */
using FireSharp;
using FireSharp.Config;
using FireSharp.Interfaces;
using FireSharp.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace POSRest
{
    class put_scanItems
    {
        DGV_utilities DGV_utilities = new DGV_utilities();
        /// <summary>
        /// Static, so all instances share it; each call replaces it with a fresh client.
        /// </summary>
        static IFirebaseClient firebaseClient;
        pullSlave_orders pullSlave_orders = new pullSlave_orders();
        FirebaseConfig firebaseConfig = new FirebaseConfig
        {
            AuthSecret = "YOUR_FIREBASE_AUTH_SECRET",
            BasePath = "https://pos-database.example/"
        };
        /// <summary>
        /// async void: the caller cannot await or observe the writes, and errors surface only
        /// through the message box.
        /// </summary>
        public async void Save_newScanItem_toFireBaseDatabase(string restPhone, string restName, DataGridView scanItemDGV)
        {
            string country = "USA";
            string node = country + "/Food/";

            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                // The lambda is awaited, so an error from a write reaches the catch below; the
                // method still returns to its caller at the first write.
                Func<Task> actionCall = async () =>
                {
                    // Add a scan item into a restName.
                    string restNametoPhonenumber = restName + "-" + restPhone.Replace("-", "").Trim();
                    string orderNumberNode = "/" + restNametoPhonenumber + "/ScanItem/";


                    Dictionary<string, object> childUpdates = new Dictionary<string, object>();

                    // Rows whose ItemNumber cell comes back null or empty, such as a blank row,
                    // are skipped.
                    for (int i = 0; i < scanItemDGV.RowCount; i++)
                    {
                        string tempItemNumber = DGV_utilities.geDGVCell_returnNULL_if_Empty(scanItemDGV.Rows[i].Cells["ItemNumber"]);

                        if (!string.IsNullOrEmpty(tempItemNumber))
                        {
                            string eachItemNuberNode = orderNumberNode + tempItemNumber + "/";

                            // childUpdates is never cleared, so each write resends every row
                            // gathered so far, and after the last row the whole grid has been
                            // written. Two rows with the same item number land on the same paths,
                            // and the later row wins.
                            childUpdates[eachItemNuberNode + "ItemNumber"] = tempItemNumber;
                            childUpdates[eachItemNuberNode + "ItemName"] = DGV_utilities.geDGVCell_returnNULL_if_Empty(scanItemDGV.Rows[i].Cells["ItemName"]);
                            childUpdates[eachItemNuberNode + "Quanity"] = DGV_utilities.geDGVCell_returnNULL_if_Empty(scanItemDGV.Rows[i].Cells["Quanity"]);
                            childUpdates[eachItemNuberNode + "Price"] = DGV_utilities.geDGVCell_returnNULL_if_Empty(scanItemDGV.Rows[i].Cells["Price"]);
                            childUpdates[eachItemNuberNode + "SoldQuanity"] = DGV_utilities.geDGVCell_returnNULL_if_Empty(scanItemDGV.Rows[i].Cells["SoldQuanity"]);

                            await firebaseClient.UpdateTaskAsync(node, childUpdates);
                        }
                    }
                };

                await actionCall();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
        }
        /// <summary>
        /// Writes each fieldName/fieldValue pair under ScanItem/{scanItemList}/ in one update and
        /// returns true once it completes; it returns false if any value is empty or the call
        /// throws.
        /// </summary>
        public async Task<bool> update_Field(
    string restPhone,
    string restName,
    string scanItemList,
    List<updateFieldScanItemListDef> updateFieldLists)
        {
            bool b_updateSaveRestaurantInfo = false;

            string country = "USA";
            string node = country + "/Food/";

            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                Func<Task> actionCall = async () =>
                {
                    // Update the fields of a scan item of a restName.
                    string restNametoPhonenumber = restName + "-" + restPhone.Replace("-", "").Trim();
                    string orderNumberNode = "/" + restNametoPhonenumber + "/ScanItem/" + scanItemList + "/";


                    Dictionary<string, object> childUpdates = new Dictionary<string, object>();

                    bool b_allFieldNotNull = true;
                    for (int i = 0; i < updateFieldLists.Count; i++)
                    {
                        // fieldName is appended as it stands, so it must be a stored field name
                        // such as Price or Quanity.
                        string eachItemNuberNode = orderNumberNode + updateFieldLists[i].fieldName;
                        string fieldValue = updateFieldLists[i].fieldValue;

                        // One empty value cancels the whole update, so no field is written on its
                        // own. With an empty list the loop adds nothing, an empty update is sent,
                        // and the result is true.
                        if (string.IsNullOrEmpty(fieldValue))
                        {
                            b_allFieldNotNull = false;
                            break;
                        }

                        childUpdates[eachItemNuberNode] = fieldValue;
                    }

                    if (b_allFieldNotNull)
                    {
                        await firebaseClient.UpdateTaskAsync(node, childUpdates);
                        b_updateSaveRestaurantInfo = true;
                    }
                    else
                    {
                        MessageBox.Show("Unsucessfully update, because one or more of the fields of the data are empty");
                    }

                };

                // True once the update has been written; an error from it reaches the catch below.
                await actionCall();


            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }

            return b_updateSaveRestaurantInfo;
        }
    }
}
