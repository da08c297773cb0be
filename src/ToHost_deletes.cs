/*
 * Deletes order data from the Firebase tree under USA/Food/ToHost. Each restaurant's branch is
 * keyed by its name, a dash, and its phone number with dashes removed. Each of the three methods
 * builds its path that way, puts a new client into the shared static field and issues one delete.
 * Each reports success as a Boolean, and if anything throws it shows a message box and returns
 * false.
 */
using FireSharp.Config;
using FireSharp.Response;
using System.Threading.Tasks;
using FireSharp.Interfaces;
using FireSharp;
using System;
using System.Windows.Forms;

namespace POSRest
{
    class ToHost_deletes
    {
        /// <summary>
        /// Static, so every instance shares it; each method overwrites it with a new client before
        /// use, so no call depends on an earlier one.
        /// </summary>
        static IFirebaseClient firebaseClient = null;

        private FirebaseConfig firebaseConfig = new FirebaseConfig
        {
            AuthSecret = "YOUR_FIREBASE_AUTH_SECRET",
            BasePath = "https://pos-orders-db.example/"
        };

        public async Task<Boolean> delete_Order_at_requestID_Node(
            string restPhone, string restName, string orderDate, 
            string orderType, string requestID)
        {
            Boolean doneFlags = false;
            string USA_node = "USA" + "/Food/ToHost/";
            try
            {
                // For restName "Cafe" and restPhone "12-34" the branch key is "Cafe-1234"; Trim
                // runs after the dashes are removed, so it strips only outer spaces.
                string orderNode = restName + "-" + restPhone.Replace("-", "").Trim();
                // This path has no OrderData level: it goes straight from the date to the order
                // type and the request ID.
                string Apt_node = USA_node + orderNode + "/" + orderDate + "/" + orderType + "/" 
                    + requestID + "/";

                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                // mut use awit.  otherwise  do not able to delete msg
                await firebaseClient.DeleteTaskAsync(Apt_node);

                doneFlags = true;
                return doneFlags;
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_toHost_atTechNameNode: " + ex);
            }
            return doneFlags;
        }

        public Boolean delete_Order_AllItemList
            (string restPhone, string restName, string orderDate, string orderNumber)
        {
            Boolean done = false;
            string USA_node = "USA" + "/Food/ToHost/";

            try
            {
                string orderNode = restName + "-" + restPhone.Replace("-", "").Trim();
                // Removes only the ItemList child, so the order's header fields such as Status and
                // NItems stay in place.
                string Apt_node = USA_node + orderNode + "/" + orderDate + "/OrderData/" +
                     orderNumber + "/ItemList/";

                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                // The synchronous call blocks until the delete returns; done becomes true only if
                // it did not throw.
                firebaseClient.Delete(Apt_node);
                done = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_toHost_atTechNameNode: " + ex);
            }

            return done;
        }

        public Boolean delete_Order(string restPhone, string restName, string orderDate, string orderNumber)
        {
            Boolean doneFlag = false;
            string USA_node = "USA" + "/Food/ToHost/";

            try
            {
                string orderNode = restName + "-" + restPhone.Replace("-", "").Trim();
                // Removes the whole order, items included; the date's OrderNumber counter is left
                // as it is, so readers that walk indices up to it meet a missing node and skip it.
                string Apt_node = USA_node + orderNode + "/" + orderDate + "/OrderData/" + orderNumber + "/";

                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null) { MessageBox.Show("Database is not connected"); }

                firebaseClient.Delete(Apt_node);
                doneFlag = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_toHost_atTechNameNode: " + ex);
            }

            return doneFlag;
        }
    }
}
