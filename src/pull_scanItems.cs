/*
 * Reads scan items from the Firebase Realtime Database through FireSharp. Both methods build the
 * restaurant path USA/Food/{restName}-{phone without dashes}/ScanItem/, create a new client from
 * firebaseConfig and issue a Get, where a body of the text "null" means nothing is stored.
 * firebase_read_individual_item deserializes one item node into an EACH_SCAN_ITEM_MSG.
 * firebase_read_AllItemList walks every item under ScanItem and adds one grid row per item. Errors
 * are shown in a message box instead of being thrown.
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
using System.Linq;

namespace POSRest
{
    class pull_scanItems
    {
        /// <summary>
        /// Static, so all instances share it; each call replaces it with a fresh client.
        /// </summary>
        static IFirebaseClient firebaseClient;
        FirebaseConfig firebaseConfig = new FirebaseConfig
        {
            AuthSecret = "YOUR_FIREBASE_AUTH_SECRET",
            BasePath = "https://pos-database.example/"
        };
        /// <summary>
        /// Returns the item at ScanItem/{itemNumberStr}; if the node is empty or a call throws, the
        /// newly built EACH_SCAN_ITEM_MSG comes back unfilled.
        /// </summary>
        public EACH_SCAN_ITEM_MSG firebase_read_individual_item(string restPhone, string restName, string itemNumberStr)
        {
            EACH_SCAN_ITEM_MSG originalItemNamestoAdd = new EACH_SCAN_ITEM_MSG();

            string country = "USA";
            // Dashes and surrounding spaces are dropped from the phone, so name "R" and phone
            // "12-34" give the key "R-1234"; put_scanItems writes under the same key.
            string restNametoPhonenumber = restName + "-" + restPhone.Replace("-", "").Trim();

            string node = country + "/Food/" + restNametoPhonenumber + "/ScanItem/" + itemNumberStr + "/";

            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                var response = firebaseClient.Get(node);
                // Firebase answers a missing node with the JSON literal null, so the body is
                // compared as text.
                if (response.Body != "null")
                {
                    JsonConvert.DeserializeObject<Dictionary<string, object>>(response.Body);

                    System.Web.Script.Serialization.JavaScriptSerializer test = new System.Web.Script.Serialization.JavaScriptSerializer();
                    // JavaScriptSerializer maps the item's JSON property names onto the members of
                    // EACH_SCAN_ITEM_MSG.
                    originalItemNamestoAdd = (EACH_SCAN_ITEM_MSG)test.Deserialize(response.Body, typeof(EACH_SCAN_ITEM_MSG));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }

            return originalItemNamestoAdd;

        }
        /// <summary>
        /// Appends rows to dgv and leaves its existing rows in place; the grid needs five columns
        /// in this order: item key, name, quantity, sold quantity, price.
        /// </summary>
        public void firebase_read_AllItemList (string restPhone, string restName, DataGridView dgv)
        {
            EACH_SCAN_ITEM_MSG originalItemNamestoAdd = new EACH_SCAN_ITEM_MSG();

            string country = "USA";
            string restNametoPhonenumber = restName + "-" + restPhone.Replace("-", "").Trim();

            string node = country + "/Food/" + restNametoPhonenumber + "/ScanItem/";

            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }

                var response = firebaseClient.Get(node);

                if (response.Body != "null")
                {

                    var parsed = JObject.Parse(response.Body);

                    Dictionary<string, dynamic> dict_MainOrder =
                    JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(response.Body);

                    // The top-level keys are item numbers, and each value is parsed again as that
                    // item's own field dictionary.
                    for (int x = 0; x < dict_MainOrder.Count; x++)
                    {
                        string key_parent = dict_MainOrder.ElementAt(x).Key;
                        Dictionary<string, dynamic> dict_each_item =
                            JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(
                            dict_MainOrder.ElementAt(x).Value.ToString());

                        for (int i = 0; i < dict_each_item.Count; i++)
                        {
                            string key = dict_each_item.ElementAt(i).Key;
                            dynamic val = dict_each_item.ElementAt(i).Value;

                            // Key spellings, Quanity and SoldQuanity included, must match what
                            // put_scanItems writes.
                            if (key == "ItemNumber")
                                originalItemNamestoAdd.ItemNumber = val.ToString();
                            else if (key == "ItemName")
                                originalItemNamestoAdd.ItemName = val.ToString();
                            else if (key == "Quanity")
                                originalItemNamestoAdd.Quanity = val.ToString();
                            else if (key == "SoldQuanity")
                                originalItemNamestoAdd.SoldQuanity = val.ToString();
                            else if (key == "Price")
                                originalItemNamestoAdd.Price = val.ToString();
                        }
                        // The first column takes the node key, not the ItemNumber field.
                        dgv.Rows.Add(new object[] { 
                            key_parent,
                            originalItemNamestoAdd.ItemName, 
                            originalItemNamestoAdd.Quanity, 
                            originalItemNamestoAdd.SoldQuanity,
                            originalItemNamestoAdd.Price });
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
        }

    }
}
