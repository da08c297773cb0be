/*
 * Reads a restaurant's orders for one date back from the Firebase tree that putSlave_orders
 * writes, under USA/Food/ToHost/{name-phone}/{date}. get_orderNumber reads the date's counter. The
 * header list then walks every index from 0 up to that counter, fetches each order node one at a
 * time and keeps those that carry an order number. The other readers fetch a whole date, one full
 * order with its items, or only an item list, and deserialize the JSON with JavaScriptSerializer.
 * Every method puts a new client into the shared static field and shows errors in a message box
 * instead of throwing, returning its default or partial result.
 */
using FireSharp.Config;
using FireSharp.Response;
using System.Threading.Tasks;
using System.Collections.Generic;
using FireSharp.Interfaces;
using FireSharp;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Web.Script.Serialization;

namespace POSRest
{
    class pullSlave_orders
    {
        private FirebaseConfig firebaseConfig = new FirebaseConfig
        {
            AuthSecret = "YOUR_FIREBASE_AUTH_SECRET",
            BasePath = "https://pos-orders-db.example/"
        };

        /// <summary>
        /// Static and shared by all instances; each method replaces it with a new client before its
        /// request.
        /// </summary>
        static IFirebaseClient firebaseClient = null;
        DGV_utilities DGV_utilities = new DGV_utilities();
        Global Global = new Global();

        string MainDirPath;
        DateTime GDate;

        public async Task<int> get_orderNumber(string restPhone, string restName, string orderDate)
        {
            int orderNumber = 0;

            string orderNumberNode = restName + "-" + restPhone.Replace("-", "").Trim();
            string orderNumberNode2 = "USA/Food/ToHost/" + orderNumberNode +
                 "/" + orderDate + "/OrderNumber/";
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                FirebaseResponse response = await firebaseClient.GetTaskAsync(orderNumberNode2);
                // The REST body is the text "null" when the node does not exist; that case returns
                // -1, while an exception leaves the initial 0.
                if (response.Body != "null")
                {
                    Dictionary<string, object> JsonResult =
                        JsonConvert.DeserializeObject<Dictionary<string, object>>(response.Body);
                    // The counter node holds a single child, which set_newOrderCount_toFireBase
                    // writes as a string; its first value is parsed, so a stored "7" yields 7, and
                    // a value outside the Int16 range throws into the catch.
                    orderNumber = Convert.ToInt16(JsonResult.ElementAt(0).Value);
                }
                else
                {
                    orderNumber = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }

            return orderNumber;
        }

        public async Task<List<EACH_ORDER_HEADER_MSG>> firebase_read_only_header_of_all_orders(string restPhone, string restName, string orderDate)
        {

            List<EACH_ORDER_HEADER_MSG> orderOverHeadList = new List<EACH_ORDER_HEADER_MSG>();

            string orderNumberNode = restName + "-" + restPhone.Replace("-", "").Trim();
            string orderNumberNode2 = "USA/Food/ToHost/" + orderNumberNode +
                 "/" + orderDate + "/OrderData/" ;
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                int orderNumber = await get_orderNumber(restPhone, restName, orderDate);

                // Inclusive bound: a counter of 3 probes orders 0, 1, 2 and 3, one blocking Get
                // each; a counter of -1 runs no iteration and returns an empty list.
                for (int i = 0; i <= orderNumber; i++)
                {
                    EACH_ORDER_HEADER_MSG eachOrderOverHeadMsg = 
                        firebase_read_toHost_individual_order_header(restPhone, restName, orderDate, i.ToString());
                    // Null means the order node does not exist; headers with no OrderNumber are
                    // left out as well.
                    if (eachOrderOverHeadMsg != null)
                    {
                        if (!string.IsNullOrEmpty(eachOrderOverHeadMsg.OrderNumber))
                        {
                            orderOverHeadList.Add(eachOrderOverHeadMsg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }

            return orderOverHeadList;
        }

        public async Task<EACH_TABLE_MSG[]> firebase_read_all_orders(string restPhone, string restName, string orderDate)
        {
            EACH_TABLE_MSG[] tableListArray = null;
            string orderNumberNode = restName + "-" + restPhone.Replace("-", "").Trim();
            string orderNumberNode2 = "USA/Food/ToHost/" + orderNumberNode +
                 "/" + orderDate + "/OrderData/";
            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                FirebaseResponse response = await firebaseClient.GetTaskAsync(orderNumberNode2);
                if (response.Body != "null")
                {
                    var jss = new JavaScriptSerializer();
                    List<string> strList = new List<string>();

                    // The whole OrderData node is read as an array of orders indexed by order
                    // number; when the node is absent, a message is shown and null is returned.
                    var gameAsObject = jss.Deserialize(response.Body, typeof(EACH_TABLE_MSG[]));
                    tableListArray = (EACH_TABLE_MSG[])gameAsObject;
                }
                else
                {
                    MessageBox.Show("There are no orders available.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }

            return tableListArray;
        }

        public EACH_ORDER_HEADER_MSG firebase_read_toHost_individual_order_header
            (string restPhone, string restName, string orderDate, string orderNumberStr)
        {
            // Returned as constructed if the read throws, whereas an absent node returns null.
            EACH_ORDER_HEADER_MSG getApt = new EACH_ORDER_HEADER_MSG();

            string orderNumberNode = restName + "-" + restPhone.Replace("-", "").Trim();
            string orderNumberNode2 = "USA" + "/Food/ToHost/" + orderNumberNode +
                 "/" + orderDate + "/OrderData/" + orderNumberStr + "/";

            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                // Blocking Get rather than the async form, since the header loop calls this once
                // per index.
                FirebaseResponse response = firebaseClient.Get(orderNumberNode2);
                if (response.Body != "null")
                {
                    Dictionary<string, object> JsonResult = 
                        JsonConvert.DeserializeObject<Dictionary<string, object>>(response.Body);

                    var jss = new JavaScriptSerializer();
                    getApt = (EACH_ORDER_HEADER_MSG)jss.Deserialize(response.Body, typeof(EACH_ORDER_HEADER_MSG));
                }
                else
                {
                    getApt = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }

            return getApt;
        }

        public EACH_TABLE_MSG firebase_read_toHost_individual_order
            (string restPhone, string restName, string orderDate, string orderNumberStr)
        {
            // Unlike the header reader, an absent node returns this empty instance rather than
            // null.
            EACH_TABLE_MSG getApt = new EACH_TABLE_MSG();

            string orderNumberNode = restName + "-" + restPhone.Replace("-", "").Trim();
            string orderNumberNode2 = "USA" + "/Food/ToHost/" + orderNumberNode +
                 "/" + orderDate + "/OrderData/" + orderNumberStr + "/";

            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                FirebaseResponse response = firebaseClient.Get(orderNumberNode2);
                if (response.Body != "null")
                {
                    Dictionary<string, object> JsonResult = JsonConvert.DeserializeObject<Dictionary<string, object>>(response.Body);

                    var jss = new JavaScriptSerializer();
                    // This first pass fills the order's own fields; the item array is filled
                    // afterwards by a pass over the Newtonsoft dictionary below.
                    getApt = (EACH_TABLE_MSG)jss.Deserialize(response.Body, typeof(EACH_TABLE_MSG));

                    for (int i = 0; i < JsonResult.Count; i++)
                    {
                        string keys = JsonResult.ElementAt(i).Key;
                        object values = JsonResult.ElementAt(i).Value;

                        // Any key containing "ItemList" matches; its value is a Newtonsoft token
                        // whose ToString gives JSON text, which is parsed again as an item array
                        // and stored in eachItemMsg.
                        if (keys.Contains("ItemList"))
                        {
                            string jasonStr = JsonResult.ElementAt(i).Value.ToString();
                            var jss2 = new JavaScriptSerializer();
                            var gameAsObject = jss2.Deserialize(jasonStr, typeof(EACH_ITEMLIST_MSG[]));
                            getApt.eachItemMsg = (EACH_ITEMLIST_MSG[])gameAsObject;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }

            return getApt;
        }

        public EACH_ITEMLIST_MSG[] firebase_read_AllItemList_ofIndividual_order
           (string restPhone, string restName, string orderDate, string orderNumberStr)
        {
            // Stays null when the ItemList node is absent or the read fails, so callers must check
            // for null.
            EACH_ITEMLIST_MSG[] eachItemMsg = null;

            string orderNumberNode = restName + "-" + restPhone.Replace("-", "").Trim();
            // Targets only the ItemList child; order "5" reads .../OrderData/5/ItemList/.
            string orderNumberNode2 = "USA" + "/Food/ToHost/" + orderNumberNode +
                 "/" + orderDate + "/OrderData/" + orderNumberStr + "/ItemList/";

            try
            {
                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                FirebaseResponse response = firebaseClient.Get(orderNumberNode2);
                if (response.Body != "null")
                {
                    var jss = new JavaScriptSerializer();
                    eachItemMsg = (EACH_ITEMLIST_MSG[])jss.Deserialize(response.Body, typeof(EACH_ITEMLIST_MSG[]));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }

            return eachItemMsg;
        }
    }
}
