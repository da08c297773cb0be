/*
 * Reads and writes a Firebase Realtime Database tree through FireSharp. The tree holds license and
 * advertising records, per-store employee, hours and menu settings, two appointment trees and a
 * daily check-in list. Readers fetch one path, treat the body "null" as no data, deserialize it
 * with Json.NET and copy the fields into a record or into a DataTable of string columns. Writers
 * send a multi-path update whose keys are paths under a base node, and deleters remove one node.
 * The FromHost tree nests salon phone, date, customer phone and tech. The ToHost tree nests salon
 * phone, customer phone, date and tech. The static client is shared: most methods replace it with
 * a new one, while the delete methods create one only when none exists. Failures inside each
 * method's try block are shown in a message box rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FireSharp;
using FireSharp.Config;
using FireSharp.Interfaces;
using FireSharp.Response;
using POSRest;
namespace POSRest
{
    /// <summary>
    /// Each public method builds its own database path from the phone and date strings it is given,
    /// so one instance can serve any store. No call order is required, except that deletes reuse
    /// whatever client an earlier call left in the static field.
    /// </summary>
    class firebase_util
    {
        /// <summary>
        /// Connection settings used every time a FirebaseClient is built in this class. BasePath is
        /// the database root that the relative paths below are appended to, and AuthSecret is sent
        /// with each request.
        /// </summary>
        private FirebaseConfig firebaseConfig = new FirebaseConfig
        {
            AuthSecret = "YOUR_FIREBASE_AUTH_SECRET",
            BasePath = "https://pos-appointments.example/"
        };
        /// <summary>
        /// Static, so every instance of this class shares one client. Most methods overwrite it
        /// with a fresh client before each request. The delete methods only fill it when it is
        /// still null, so they run on the last client any instance created.
        /// </summary>
        private static IFirebaseClient firebaseClient;
        private DGV_utilities DGV_utilities = new DGV_utilities();
        /// <summary>
        /// Global.Language is read in the store-info reader to choose whether a second-language
        /// line is added to the setup message.
        /// </summary>
        private Global Global = new Global();
        private string MainDirPath;
        private DateTime GDate;
        private static int _syncPoint = 0;
        private static int sync = 0;
        private const int
           TICKFOR_1MS = 10000;
        private TOHOST_MSG[] toHostMsg;
        private RECORD_MSG licenseRecord;
        private apptOnlineStoreInfoRecDef storeInfo;
        private Color cancel_color = Color.Red;
        private Color new_color = Color.Blue;
        private Color accept_color = Color.Teal;
        private Color confirm_color = Color.Green;
        private class TOCLIENT_MSG
        {
            public string ClientName { get; set; }
            public string ClientPhone { get; set; }
            public string HostName { get; set; }
            public string HostPhone { get; set; }
            public string OrderDate { get; set; }
            public string Paid { get; set; }
            public string Services { get; set; }
            public string ServicesDateTime { get; set; }
            public string Status { get; set; }            
        }
        public class TOHOST_MSG
        {
            public string Firstname { get; set; }
            public string ClientName { get; set; }
            public string ClientPhone { get; set; }
            public string HostName { get; set; }
            public string HostPhone { get; set; }
            public string OrderDate { get; set; }
            public string Paid { get; set; }
            public PhoneInformation PhoneInfo { get; set; }
            public string Services { get; set; }
            public string ServicesDateTime { get; set; }
            public string Status { get; set; }            
        }

        public class PhoneInformation
        {
            public string Carrier { get; set; }
            public string isoCountryCode { get; set; }
            public string mobileNetworkCode { get; set; }            
        }
        /// <summary>
        /// Shape of one child under an account node. Json.NET fills these properties by name, and
        /// only Accounting, Appointment and Restaurant are copied out by firebase_get_license.
        /// </summary>
        public class RECORD_MSG
        {
            public string accttype { get; set; }
            public string businessType { get; set; }
            public string date { get; set; }
            public string email { get; set; }
            public string expiredate { get; set; }
            public string lastlogindate { get; set; }
            public string loginoutstatus { get; set; }
            public string name { get; set;}
            public string password { get; set; }
            public string phone { get; set; }
            public string signupdate { get; set; }
            public string Appointment { get; set; }
            public string Accounting { get; set; }
            public string Restaurant { get; set; }

        }
        /// <summary>
        /// Shape of one advertisement child; firebase_get_advertise copies every property into an
        /// advertiseRecDef slot.
        /// </summary>
        public class ADVERTISE_MSG
        {
            public string Name { get; set; }
            public string Phone { get; set; }
            public string Status { get; set; }
            public string Offer { get; set; }
            public string Website { get; set; }
            public string YouTubeLink { get; set; }
            public string DisplayType { get; set; }
        }
        public class DataType1
        {
            public string EntityList { get; set; }            
            public string KeyName { get; set; }
            public string Value { get; set; }            
        }

        public class DataType2
        {
            public string Id { get; set; }
            public string Status { get; set; } 
        }

        public class MyData
        {
            public DataType1 data1 { get; set; }
            public DataType1 data2 { get; set; }
            public DataType1 data3 { get; set; }
            public DataType1 data4 { get; set; }
            public DataType1 data5 { get; set; }            
        }

        /// <summary>
        /// Has no properties of its own, only nested types. Deserializing into it therefore keeps
        /// just the keys of the map (customer phones), and the child data is read separately from
        /// the parsed JObject.
        /// </summary>
        public class DateMakeAppt
        {
            public class Client_phone
            { 
            public class Tech_name
            {
                public string BusySchedule { get; set; }
                public string ClientName { get; set; }
                public string Services { get; set; }
                public string ServicesDate { get; set; }
                public string ServicesTime { get; set; }
                public string Status { get; set; }
            }
            }
        }
        /// <summary>
        /// One appointment under a FromHost customer-phone node, keyed by tech name. CustRespSMS
        /// may be absent, and firebase_read_fromHostApt turns that into an empty string.
        /// </summary>
        public class Tech_name
        {
            public string BusySchedule { get; set; }
            public string ClientName { get; set; }
            public string Services { get; set; }
            public string ServicesDate { get; set; }
            public string ServicesTime { get; set; }
            public string Status { get; set; }
            public string CustRespSMS { get; set; }
        }

        /// <summary>
        /// Used only as a placeholder value type, so that a deserialized map keeps its keys
        /// (customer phones, then dates) while the nested content is read from the JObject.
        /// </summary>
        public class ClientPhone_root
        {
            public class DateMakeAppt
            {
                public class ClientName_1
                {
                    public string ClientName { get; set; }
                    public string ClientPhone { get; set; }
                    public string HostName { get; set; }
                    public string HostPhone { get; set; }
                    public string ServiceDate { get; set; }
                    public string ServiceTime { get; set; }
                    public string Status { get; set; }
                }
            }
        }

        /// <summary>
        /// One appointment leaf under ToHost/salon/customer/date, keyed by tech name. It matches
        /// the fields written by set_online_ToHost_appt, plus CustRespSMS.
        /// </summary>
        public class onlineAppt_ClientName
        {
            public string ClientName { get; set; }
            public string ClientPhone { get; set; }
            public string HostName { get; set; }
            public string HostPhone { get; set; }
            public string Services { get; set; }
            public string ServicesDate { get; set; }
            public string ServicesTime { get; set; }            
            public string Status { get; set; }
            public string CustRespSMS{ get; set; }
        }

        public class chkin_salon_phone
        {
            public class chkin_cust_phone
            {
                public string CustName { get; set; }
                public string CustPhone { get; set; }
                public string ServiceDate { get; set; }
                public string ServiceTime { get; set; }
                public string ServiceType { get; set; }
                public string ServiceName { get; set; }                
                public string HasAppointment { get; set; }
                public string AgreePolicy { get; set; }
                public string Count { get; set; }
                public string HasDiscount { get; set; }
                public string ServiceStatus { get; set; }
            }
        }
   
        /// <summary>
        /// One check-in record under DailyCheckin/date/salon, keyed by customer. All fields except
        /// none are optional to Json.NET, but every one is ToString'ed when a row is built.
        /// </summary>
        public class chkin_cust_phone
        {
            public string CustName { get; set; }
            public string CustPhone { get; set; }
            public string ServiceDate { get; set; }
            public string ServiceTime { get; set; }
            public string ServiceType { get; set; }
            public string ServiceName { get; set; }
            public string HasAppointment { get; set; }
            public string AgreePolicy { get; set; }
            public string Count { get; set; }
            public string HasDiscount { get; set; }
            public string ServiceStatus { get; set; }
        }

        /// <summary>
        /// Looks up the license flags for business id bid under USA/Accounts/TELREVEXRest. All
        /// three flags start as "No Information", so a missing account or any failure returns those
        /// defaults rather than null.
        /// </summary>
        public async Task <licenseRecDef> firebase_get_license(string bid)
        {
            // Fields are set on an unassigned local here, which the language only allows for a
            // value type. The result is therefore returned as a copy.
            licenseRecDef license_status;
            license_status.Accounting = "No Information";
            license_status.Appointment = "No Information";
            license_status.Restaurant = "No Information";
            // The account node holds child records keyed by some id, and the flags are read from
            // one of those children, not from this node itself.
            string url_key2 = "USA/Accounts/TELREVEXRest/" + bid;
            try
            {
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                FirebaseResponse res = await firebaseClient.GetTaskAsync(url_key2);
                // The REST API answers a path that holds no data with the JSON literal null, so
                // the text "null" marks an account that does not exist.
                if (res.Body != "null")
                {
                    Dictionary<string, RECORD_MSG> thListStates = JsonConvert.DeserializeObject<Dictionary<string, RECORD_MSG>>(res.Body);
                    // Only the first child in the dictionary's enumeration order is used. Any
                    // further records under the same account are ignored, and the child's key is
                    // read but not used.
                    var thKeyValuePair = thListStates.ElementAt(0);
                    string thrKey = thKeyValuePair.Key;
                    RECORD_MSG value = thKeyValuePair.Value;
                    license_status.Accounting = value.Accounting;
                    license_status.Appointment = value.Appointment;
                    license_status.Restaurant = value.Restaurant;                    
                }
                else
                {
                    // The user is told the account must be set up. The method still returns the
                    // default "No Information" flags.
                    MessageBox.Show("Sorry, the key " + bid + " account is need to signup or activate before running");
                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            // Callers get three strings: either the stored flag values, or the defaults if the
            // node was missing or the request or parse threw.
            return license_status;
        }
        /// <summary>
        /// Returns every advertisement under USA/Advertise/TELREVEXRest as an array, one slot per
        /// child in dictionary order.
        /// </summary>
        public async Task<advertiseRecDef[]> firebase_get_advertise()
        {
            // Stays null when the node is empty or an exception is caught, so callers must check
            // for null before indexing.
            advertiseRecDef[] msg = null;           
            string url_key2 = "USA/Advertise/TELREVEXRest/";            
            try
            {
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }               
                FirebaseResponse res = await firebaseClient.GetTaskAsync(url_key2);
                // Only a non-empty node is parsed. For the literal "null" body the method falls
                // through and returns null.
                if (res.Body != "null")
                {
                    Dictionary<string, ADVERTISE_MSG> thListStates = JsonConvert.DeserializeObject<Dictionary<string, ADVERTISE_MSG>>(res.Body);
                    // The array length equals the child count; for example, three advertisement
                    // children give slots 0 to 2, each filled in the loop below.
                    msg = new advertiseRecDef[thListStates.Count];
                    // ElementAt(k) walks the dictionary to position k on each pass, so slot k
                    // receives the k-th child in enumeration order. The child keys are not kept.
                    for (int k = 0; k < thListStates.Count; k++)
                    {
                        var thKeyValuePair = thListStates.ElementAt(k);
                        string thrKey = thKeyValuePair.Key;
                        ADVERTISE_MSG value = thKeyValuePair.Value;
                        msg[k].DisplayType = value.DisplayType;
                        msg[k].Name = value.Name;
                        msg[k].Phone = value.Phone;
                        msg[k].Website = value.Website;
                        msg[k].YouTubeLink = value.YouTubeLink;
                        msg[k].Offer = value.Offer;
                        msg[k].Status= value.Status;
                    }                    
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return msg;
        }

        /// <summary>
        /// Reads the store node USA/OnlineAppt/Stores/phone and fills the shared storeInfo field
        /// with employees, weekly hours and menu, then returns it. Because storeInfo is a field,
        /// values from an earlier call persist unless this call overwrites them.
        /// </summary>
        public async Task<apptOnlineStoreInfoRecDef> firebase_get_storeApptEmpNameHrsAndMenuInfo(string SalonPhone)
        {            
            // A fresh seven-slot hours array replaces any previous one on every call. A store
            // whose hours node has more than seven children makes the loop below throw, and that
            // exception is caught and shown.
            storeInfo.WeekHrs = new storeHrRecDef[7];
            try
            {
                // Hyphens are stripped so the key matches the way the writers store phones; for
                // example "123-456-7890" becomes "1234567890".
                string ss_phone = SalonPhone.Replace("-", "").Trim();
                string url_key2 = "USA/OnlineAppt/Stores/" + ss_phone + "/";
                Dictionary<string, object> thListStates;              
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                FirebaseResponse res = await firebaseClient.GetTaskAsync(url_key2);
                if (res.Body != "null")
                {
                    JObject thJsonObjectsList = JObject.Parse(res.Body);
                    thListStates = JsonConvert.DeserializeObject<Dictionary<string, object>>(res.Body);
                    // The store node must have at least three children before it is used. With the
                    // keys this class writes (Emps, Hrs, Menu), those are the employees, hours and
                    // menu.
                    if (thListStates.Count >= 3)
                    {
                        // Children are taken by position, not by name. Position 0 becomes Emp, 1
                        // becomes the hours and 2 becomes Menu, which matches Emps, Hrs and Menu
                        // in alphabetical order.
                        var thKeyValuePair = thListStates.ElementAt(0);
                        string thrKey = thKeyValuePair.Key;
                        object value = thKeyValuePair.Value;

                        // Json.NET turns a nested object inside Dictionary<string, object> into a
                        // JObject, so ToString here yields the hours child as JSON text that can
                        // be parsed again.
                        var thKeyValuePair1 = thListStates.ElementAt(1);
                        string thrKey1 = thKeyValuePair1.Key;
                        string value1 = thKeyValuePair1.Value.ToString();                        
                        // The hours text parses into a map from day key to value. For example
                        // {"Mon":"Open,09:00 AM,07:00 PM","Sun":"Close"} gives two entries.
                        Dictionary<string, object> thListStates1 = JsonConvert.DeserializeObject<Dictionary<string, object>>(value1);
                        Dictionary<string, object> thListStates2 = JsonConvert.DeserializeObject<Dictionary<string, object>>(value1);
                        // Each day key and its text go into the matching WeekHrs slot in
                        // enumeration order. Slots past the child count keep their default values.
                        for (int k = 0; k < thListStates2.Count; k++)
                        {                            
                            storeInfo.WeekHrs[k].Date = thListStates2.ElementAt(k).Key;
                            storeInfo.WeekHrs[k].DateHrs = thListStates2.ElementAt(k).Value;
                        }

                        // The third child is kept as a raw object, like the first, so the caller
                        // decides how to read the menu and employee data.
                        var thKeyValuePair2 = thListStates.ElementAt(2);
                        string thrKey2 = thKeyValuePair2.Key;
                        object value2 = thKeyValuePair2.Value;
                        // Emp and Menu are only set when three or more children exist. In the
                        // other branch they keep whatever an earlier call left in storeInfo.
                        storeInfo.Emp = value;
                        storeInfo.Menu = value2; 
                    }
                    else
                    {
                        // Shown when the store node exists but has fewer than three children. The
                        // method still returns storeInfo with a fresh, empty hours array.
                        string msgStr = "Appointment needs store operating hours and menu before use.";
                        if (Global.Language == "VIET")
                        {
                            msgStr += "\n\rLấy hẹn cần giờ hoạt động và thực đơn trước khi sử dụng.";
                        }
                        MessageBox.Show(msgStr);
                    }

                }
                else
                {
                    // A missing store node clears employees and menu, so the caller can tell "no
                    // store data" from a partial store.
                    storeInfo.Emp = null;
                    storeInfo.Menu = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            // storeInfo is returned even after a caught exception, possibly partly filled.
            return storeInfo;
        }

        /// <summary>
        /// Answers whether a FromHost appointment exists at salon/date/customer/tech by testing the
        /// node for data. A caught failure leaves the answer false.
        /// </summary>
        public async Task<bool> firebase_checkTechApptExist_fromHostApt(string SalonPhone,
            string date, string custPhone,string techName)
        {
            string ss_phone = SalonPhone.Replace("-", "").Trim();
            string cust_phone = custPhone.Replace("-", "").Trim();
            // The phones are normalized before the try block, so a null SalonPhone or custPhone
            // throws to the caller instead of reaching the message box. date and techName are used
            // exactly as passed.
            string url_key2 = "USA/OnlineAppt/FromHost/" + ss_phone + "/" + date + "/"
                + cust_phone + "/" + techName + "/";            
            bool existFlag = false;
            try
            {
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }                
                FirebaseResponse res = await firebaseClient.GetTaskAsync(url_key2);
                // Any non-null body counts as existing, whatever its content.
                if (res.Body != "null")
                {
                    existFlag = true;
                }
                else
                {
                    existFlag = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return (existFlag);
        }

        /// <summary>
        /// Lists every FromHost appointment for one salon and date as a DataTable, with one row per
        /// customer-phone and tech pair under that date.
        /// </summary>
        public async Task<DataTable> firebase_read_fromHostApt(string SalonPhone,
           string date)
        {
            int nRow = 0;
            string ss_phone = SalonPhone.Replace("-", "").Trim();            
            // FromHost layout is salon/date/customer phone/tech, so this node's children are
            // customer phones.
            string url_key2 = "USA/OnlineAppt/FromHost/" + ss_phone + "/" + date + "/";
            // The table is returned even when nothing is found or an error is caught. Callers
            // therefore get the column set with zero or partial rows, never null.
            DataTable dt = new DataTable("Appointment_Online");
            dt.Rows.Clear();            
            try
            {
                DataRow dRow = dt.NewRow();
                // The column names are the keys used when rows are filled below, so renaming a
                // column means renaming it in both places.
                DataColumn[] column = new DataColumn[9];
                int k = 0;
                column[k] = new DataColumn("TechName", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("ServicesDate", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("ServicesTime", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("CustName", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("CustPhone", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("BusySchedule", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("Services", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);

                column[k] = new DataColumn("Status", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);

                column[k] = new DataColumn("CustRespSMS", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                FirebaseResponse res = await firebaseClient.GetTaskAsync(url_key2);
                // When the date node is empty the method returns the table with its columns and no
                // rows.
                if (res.Body != "null")
                {
                    JObject thJsonObjectsList = JObject.Parse(res.Body);
                    // This pass only yields the customer-phone keys, because DateMakeAppt has no
                    // properties. The per-tech data comes from the JObject parsed just above.
                    Dictionary<string, DateMakeAppt> thListStates = JsonConvert.DeserializeObject<Dictionary<string, DateMakeAppt>>(res.Body);                    

                    // The outer loop visits customer phones, and the inner loop visits the techs
                    // booked for each phone.
                    for (int j = 0; j < thListStates.Count; j++)
                    {
                        var thKeyValuePair1 = thListStates.ElementAt(j);
                        string thrKey1 = thKeyValuePair1.Key; // ClientPhone

                        // The child for one phone is re-serialized and read as a tech name to
                        // Tech_name map. For example {"TechA":{...},"TechB":{...}} under phone
                        // 1234567890 gives two rows, both with CustPhone 1234567890.
                        Dictionary<string, Tech_name> thListStates1 = JsonConvert.DeserializeObject<Dictionary<string, Tech_name>>
                            (JsonConvert.SerializeObject(thJsonObjectsList[thrKey1]));
                        
                        for (int i = 0; i < thListStates1.Count; i++) // Tech_Name
                        {
                            var thKeyValuePair = thListStates1.ElementAt(i);
                            string thrKey = thKeyValuePair.Key; // Techer Name
                            Tech_name value = thKeyValuePair.Value;
                           
                            nRow += 1;
                            dRow = dt.NewRow();
                            dRow["TechName"] = thrKey.ToString();
                            // ClientName, BusySchedule, ServicesDate, ServicesTime, Services and
                            // Status must all be present. A missing one makes ToString throw, the
                            // catch shows it, and only the rows added before it are returned.
                            dRow["CustName"] = value.ClientName.ToString();
                            // The customer phone comes from the node key, not from a stored field,
                            // because FromHost records do not store the phone.
                            dRow["CustPhone"] = thrKey1.ToString();
                            dRow["BusySchedule"] = value.BusySchedule.ToString();
                            dRow["ServicesDate"] = value.ServicesDate.ToString();
                            dRow["ServicesTime"] = value.ServicesTime.ToString();
                            dRow["Services"] = value.Services.ToString();
                            dRow["Status"] = value.Status.ToString();

                            // CustRespSMS is optional in stored records and is written as an empty
                            // string when absent, so this column never holds DBNull.
                            if (string.IsNullOrEmpty(value.CustRespSMS))
                            {
                                dRow["CustRespSMS"] = "";
                            }
                            else
                            {
                                dRow["CustRespSMS"] = value.CustRespSMS.ToString();
                            }
                            dt.Rows.Add(dRow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return dt;
        }
        /// <summary>
        /// Lists all ToHost appointments for one salon as a DataTable, walking customer phone, then
        /// date, then tech. Each tech leaf becomes one row.
        /// </summary>
        public async Task<DataTable> firebase_read_onlineAppt_ToHost(string SalonPhone)
        {
            int nRow = 0;
            string ss_phone = SalonPhone.Replace("-", "").Trim();                                    
            // ToHost layout is salon/customer phone/date/tech, the reverse of FromHost in its
            // middle two levels.
            string url_key2 = "USA/OnlineAppt/ToHost/" + ss_phone + "/";
            DataTable dt = new DataTable("Appointment_Online");
            dt.Rows.Clear();            
            try
            {
                DataRow dRow = dt.NewRow();
                DataColumn[] column = new DataColumn[8];
                int k = 0;                
                column[k] = new DataColumn("ServicesDate", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("ServicesTime", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);                
                column[k] = new DataColumn("TechName", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("CustName", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("CustPhone", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("Services", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("Status", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                FirebaseResponse res = await firebaseClient.GetTaskAsync(url_key2);
                if (res.Body != "null")
                {
                    JObject thJsonObjectsList = JObject.Parse(res.Body);
                    // ClientPhone_root has no properties, so this pass only supplies the
                    // customer-phone keys for the loop.
                    Dictionary<string, ClientPhone_root> thListStates = JsonConvert.DeserializeObject<Dictionary<string, ClientPhone_root>>(res.Body);

                    for (int j = 0; j < thListStates.Count; j++)
                    {
                        var thKeyValuePair1 = thListStates.ElementAt(j);
                        string thrKey1 = thKeyValuePair1.Key; // ClientPhone

                        // The phone's child is read only for its keys, which are the dates booked
                        // for that customer.
                        Dictionary<string, ClientPhone_root> thListStates1 = JsonConvert.DeserializeObject<Dictionary<string, ClientPhone_root>>
                            (JsonConvert.SerializeObject(thJsonObjectsList[thrKey1]));
                        // The first date key is needed only in the single-date branch below.
                        string thrKey2 = thListStates1.ElementAt(0).Key; //Date
                        int count1 = thListStates1.Count;
                        Console.WriteLine("Date Make Appt " + count1.ToString());
                        bool dateAltKey = false;
                        // When the customer has more than one date, every date is visited. With
                        // exactly one date, that date is read directly through thrKey2.
                        if (count1 > 1)
                        {
                            dateAltKey = true;
                        }
                        if (dateAltKey == false)
                        {
                            // Indexing the parsed JObject by phone and then date reaches the tech
                            // map for that booking. It is re-serialized so Json.NET can bind it to
                            // onlineAppt_ClientName.
                            Dictionary<string, onlineAppt_ClientName>
                                thListStates2 = JsonConvert.DeserializeObject<Dictionary<string, onlineAppt_ClientName>>
                                         (JsonConvert.SerializeObject(thJsonObjectsList[thrKey1][thrKey2]));
                            int count2 = thListStates2.Count;
                            // For more than one tech each is added in turn; for one tech the else
                            // branch adds it directly. Either way, every tech under the date gets
                            // one row.
                            if (count2 > 1)
                            {
                                for (int c = 0; c < count2; c++)
                                {
                                    var thKeyValuePair2 = thListStates2.ElementAt(c);
                                    string thrKey4 = thKeyValuePair2.Key; // Take Name
                                    onlineAppt_ClientName value1 = thKeyValuePair2.Value;

                                    nRow += 1;
                                    dRow = dt.NewRow();
                                    dRow["TechName"] = thrKey4.ToString();
                                    dRow["CustName"] = value1.ClientName.ToString();
                                    // Unlike the FromHost reader, CustPhone here comes from the
                                    // stored ClientPhone field. It is written already stripped of
                                    // hyphens by set_online_ToHost_appt.
                                    dRow["CustPhone"] = value1.ClientPhone.ToString();
                                    dRow["ServicesDate"] = value1.ServicesDate.ToString();
                                    dRow["ServicesTime"] = value1.ServicesTime.ToString();
                                    dRow["Services"] = value1.Services.ToString();
                                    dRow["Status"] = value1.Status.ToString();
                                    dt.Rows.Add(dRow);
                                }
                            }
                            else
                            {
                                // ElementAt(0) throws on an empty tech map. The catch then shows
                                // the error and returns the rows gathered so far.
                                var thKeyValuePair2 = thListStates2.ElementAt(0);
                                string thrKey4 = thKeyValuePair2.Key; // Take Name
                                onlineAppt_ClientName value1 = thKeyValuePair2.Value;

                                nRow += 1;
                                dRow = dt.NewRow();
                                dRow["TechName"] = thrKey4.ToString();
                                dRow["CustName"] = value1.ClientName.ToString();
                                dRow["CustPhone"] = value1.ClientPhone.ToString();
                                dRow["ServicesDate"] = value1.ServicesDate.ToString();
                                dRow["ServicesTime"] = value1.ServicesTime.ToString();
                                dRow["Services"] = value1.Services.ToString();
                                dRow["Status"] = value1.Status.ToString();
                                dt.Rows.Add(dRow);
                            }                            
                        }
                        else //We are facing with the Date as key
                        {
                            // Each date key for this customer is visited, and its tech map is
                            // expanded the same way as in the single-date branch.
                            for (int d = 0; d < count1; d++)
                            {
                                string thrKey3 = thListStates1.ElementAt(d).Key; //Date
                                // Path phone, then date thrKey3, selects one day's bookings for
                                // the customer.
                                Dictionary<string, onlineAppt_ClientName>
                                    thListStates2 = JsonConvert.DeserializeObject<Dictionary<string, onlineAppt_ClientName>>
                                               (JsonConvert.SerializeObject(thJsonObjectsList[thrKey1][thrKey3]));
                                int count2 = thListStates2.Count;
                                if (count2 > 1)
                                {
                                    for (int c = 0; c < count2; c++)
                                    {
                                        var thKeyValuePair2 = thListStates2.ElementAt(c);
                                        string thrKey4 = thKeyValuePair2.Key; // Take Name
                                        onlineAppt_ClientName value1 = thKeyValuePair2.Value;

                                        nRow += 1;
                                        dRow = dt.NewRow();
                                        dRow["TechName"] = thrKey4.ToString();
                                        dRow["CustName"] = value1.ClientName.ToString();
                                        dRow["CustPhone"] = value1.ClientPhone.ToString();
                                        dRow["ServicesDate"] = value1.ServicesDate.ToString();
                                        dRow["ServicesTime"] = value1.ServicesTime.ToString();
                                        dRow["Services"] = value1.Services.ToString();
                                        dRow["Status"] = value1.Status.ToString();                                    
                                        dt.Rows.Add(dRow);
                                    }
                                }
                                else
                                {
                                    var thKeyValuePair2 = thListStates2.ElementAt(0);
                                    string thrKey4 = thKeyValuePair2.Key; // Take Name
                                    onlineAppt_ClientName value1 = thKeyValuePair2.Value;

                                    nRow += 1;
                                    dRow = dt.NewRow();
                                    dRow["TechName"] = thrKey4.ToString();
                                    dRow["CustName"] = value1.ClientName.ToString();
                                    dRow["CustPhone"] = value1.ClientPhone.ToString();
                                    dRow["ServicesDate"] = value1.ServicesDate.ToString();
                                    dRow["ServicesTime"] = value1.ServicesTime.ToString();
                                    dRow["Services"] = value1.Services.ToString();
                                    dRow["Status"] = value1.Status.ToString();                                
                                    dt.Rows.Add(dRow);
                                }
                            }
                        }                        
                    }                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return dt;
        }

        /// <summary>
        /// Reads the ToHost node for one customer on one date and returns a table with at most one
        /// row, built from the first tech under that date.
        /// </summary>
        public async Task<DataTable> firebase_read_appt_atDateNode(string SalonPhone,
            string clientPhone, string dateStr)
        {
            string ss_phone = SalonPhone.Replace("-", "").Trim();
            string cust_phone = clientPhone.Replace("-", "").Trim();
            // The date string must match the key format used when the appointment was written,
            // because it is placed in the path unchanged.
            string url_key2 = "USA/OnlineAppt/ToHost/" + ss_phone + "/" + cust_phone + "/" + dateStr + "/";
            DataTable dt = new DataTable("Appointment_Online");
            dt.Rows.Clear();
            try
            {
                DataRow dRow = dt.NewRow();
                DataColumn[] column = new DataColumn[8];
                int k = 0;
                column[k] = new DataColumn("ServicesDate", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("ServicesTime", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("TechName", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("CustName", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("CustPhone", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("Services", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("Status", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("CustRespSMS", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                FirebaseResponse res = await firebaseClient.GetTaskAsync(url_key2);
                if (res.Body != "null")
                {
                    // The date node's children are keyed by tech name. Only the first one in
                    // enumeration order is turned into a row, so other techs booked that day are
                    // left out.
                    Dictionary<string, onlineAppt_ClientName>
                        thListStates = JsonConvert.DeserializeObject<Dictionary<string, onlineAppt_ClientName>>
                                 (res.Body);
                    // The key read below is the tech name and becomes the TechName column.
                    onlineAppt_ClientName value1 = thListStates.ElementAt(0).Value;
                    string thrKey4 = thListStates.ElementAt(0).Key.ToString(); // Take Name
                    dRow = dt.NewRow();
                    dRow["TechName"] = thrKey4.ToString();
                    dRow["CustName"] = value1.ClientName.ToString();
                    dRow["CustPhone"] = value1.ClientPhone.ToString();
                    dRow["ServicesDate"] = value1.ServicesDate.ToString();
                    dRow["ServicesTime"] = value1.ServicesTime.ToString();
                    dRow["Services"] = value1.Services.ToString();
                    dRow["Status"] = value1.Status.ToString();
                    // When CustRespSMS is missing or empty the cell is left unset, so it holds
                    // DBNull rather than an empty string.
                    if (!string.IsNullOrEmpty(value1.CustRespSMS))
                    {
                        dRow["CustRespSMS"] = value1.CustRespSMS.ToString();
                    }
                    
                    dt.Rows.Add(dRow);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return dt;
        }

        /// <summary>
        /// Lists one salon's check-ins for one date from USA/DailyCheckin/date/salon as a
        /// DataTable, one row per child. dateStr must use the same key format as the writer, which
        /// is yyyy-MM-dd in set_update_checkin_customer_status.
        /// </summary>
        public async Task<DataTable> firebase_read_checkin_customer(string dateStr, string SalonPhone)
        {
            int nRow = 0;
            string ss_phone = SalonPhone.Replace("-", "").Trim();            
            // The check-in tree is keyed date first, then salon, the opposite order from the
            // appointment trees.
            string url_key2 = "USA/DailyCheckin/" + dateStr + "/" + ss_phone + "/";
            DataTable dt = new DataTable("Checkin_table");
            dt.Rows.Clear();            
            try
            {
                DataRow dRow = dt.NewRow();
                DataColumn[] column = new DataColumn[11];
                int k = 0;
                column[k] = new DataColumn("CustName", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("CustPhone", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("ServiceDate", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("ServiceTime", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("ServiceType", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("ServiceName", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("Count", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);                
                column[k] = new DataColumn("HasDiscount", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("HasAppointment", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("AgreePolicy", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                column[k] = new DataColumn("ServiceStatus", Type.GetType("System.String"));
                dt.Columns.Add(column[k++]);
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                FirebaseResponse res = await firebaseClient.GetTaskAsync(url_key2);
                if (res.Body != "null")
                {
                    JObject thJsonObjectsList = JObject.Parse(res.Body);
                    // Each child of the salon node is one customer's check-in record. The child
                    // key is read but the row uses the stored CustPhone field instead.
                    Dictionary<string, chkin_cust_phone> thListStates = JsonConvert.DeserializeObject<Dictionary<string, chkin_cust_phone>>(res.Body);                    
                    for (int i = 0; i < thListStates.Count; i++)
                    {
                        var thKeyValuePair = thListStates.ElementAt(i);
                        string thrKey = thKeyValuePair.Key;
                        chkin_cust_phone value = thKeyValuePair.Value;
                        nRow += 1;
                        dRow = dt.NewRow();
                        // All eleven fields are ToString'ed, so a record missing any of them
                        // throws. The catch then returns only the rows added before it.
                        dRow["CustName"] = value.CustName.ToString();
                        dRow["CustPhone"] = value.CustPhone.ToString();
                        dRow["ServiceDate"] = value.ServiceDate.ToString();                        
                        dRow["ServiceTime"] = value.ServiceTime.ToString();
                        dRow["ServiceType"] = value.ServiceType.ToString();
                        dRow["ServiceName"] = value.ServiceName.ToString();
                        dRow["Count"] = value.Count.ToString();                        
                        dRow["HasDiscount"] = value.HasDiscount.ToString();
                        dRow["HasAppointment"] = value.HasAppointment.ToString();
                        dRow["AgreePolicy"] = value.AgreePolicy.ToString();
                        dRow["ServiceStatus"] = value.ServiceStatus.ToString();                        
                        dt.Rows.Add(dRow);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return (dt);
        }

        /// <summary>
        /// Writes a tech's busySchedule text under FromHost/salon/date/tech using a multi-path
        /// update.
        /// </summary>
        public async Task<bool> set_onlineAptSchedule(string serviceName, string serviceDate,
        string salonPhone, string busySchedule)
        {
            bool done = false;            
            string servTechTreeParStr = "USA" + "/OnlineAppt/FromHost/";
            try
            {
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                // Slashes in the date become hyphens, so "1/2/3" becomes "1-2-3" and does not
                // create extra path levels. The other FromHost writers in this class use their
                // date string unchanged.
                string command_time0 = serviceDate.Replace('/', '-');
                string ss_phone = salonPhone.Replace("-", "").Trim();
                string dateKey = command_time0;
                string techKey = serviceName;
                // Traced for salonPhone "123-456-7890", serviceDate "1/2/3" and serviceName
                // "TechA", the key becomes "/1234567890//1-2-3//TechA/" plus "busySchedule". The
                // tech key sits directly under the date, with no customer-phone level.
                string objStr = "/" + ss_phone + "/" + "/" + dateKey + "/" + "/" + techKey + "/";                
                Dictionary<string, object> itemObj = new Dictionary<string, object>();
                // Only this one field is sent. A multi-path update leaves sibling fields at that
                // node untouched.
                itemObj[objStr+ "busySchedule"] = busySchedule;
                // Awaited, so a failed request surfaces in the catch below before the method
                // returns.
                await firebaseClient.UpdateTaskAsync(servTechTreeParStr, itemObj);                
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error set_onlineAptSchedule" + ex);
            }            
            return (done);
        }

        /// <summary>
        /// Writes a store's employee list and a fixed default week of hours in one update. Any
        /// hours already stored for those seven days are replaced by these defaults.
        /// </summary>
        public async Task<bool> set_onlineAptStoreInfo(string salonPhone, string[] emps, int nEmps)
        {
            bool done = false;
            string servTechTreeParStr = "USA" + "/OnlineAppt/Stores/";

            try
            {
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                string ss_phone = salonPhone.Replace("-", "").Trim();  

                // objStr is the Emps leaf and objStr1 is the parent for the per-day hours keys.
                // Both are relative to USA/OnlineAppt/Stores.
                string objStr = "/" + ss_phone + "/" + "/" +"Emps/";
                string objStr1 = "/" + ss_phone + "/" + "/"  +"Hrs/";
                Dictionary<string, object> itemObj = new Dictionary<string, object>();
                // Each open day is stored as "Open,start,end", the format set_onlineAptStoreHr
                // also produces, and the same text the store-info reader hands back per day.
                itemObj[objStr1 + "Mon"] = "Open,09:00 AM,07:00 PM";
                itemObj[objStr1 + "Tue"] = "Open,09:00 AM,07:00 PM";
                itemObj[objStr1 + "Wed"] = "Open,09:00 AM,07:00 PM";
                itemObj[objStr1 + "Thu"] = "Open,09:00 AM,07:00 PM";
                itemObj[objStr1 + "Fri"] = "Open,09:00 AM,07:00 PM";
                itemObj[objStr1 + "Sat"] = "Open,09:00 AM,07:00 PM";
                // A closed day stores just the status word, with no times.
                itemObj[objStr1 + "Sun"] = "Close";
                string emp_tup = "";
                // Joins the first nEmps names with "; " between them. For example
                // {"TechA","TechB"} with nEmps 2 gives "TechA; TechB", and nEmps 0 gives "". An
                // nEmps larger than the array throws, and the catch shows it before anything is
                // written.
                for (int k = 0; k < nEmps; k++)
                {
                    if (k < (nEmps - 1))
                    {
                        emp_tup = emp_tup + emps[k] + "; ";
                    }
                    else
                    {
                        emp_tup= emp_tup+emps[k];
                    }
                }
                // The whole list is stored as one string under Emps, not as child nodes.
                itemObj[objStr ] = emp_tup;

                // Hours and employees go out in a single update request, so both paths are written
                // together.
                await firebaseClient.UpdateTaskAsync(servTechTreeParStr, itemObj);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error set_onlineAptSchedule" + ex);
            }
            return (done);
        }
        /// <summary>
        /// Stores the menu text for a salon under Stores/phone/Menu, replacing any earlier value at
        /// that leaf.
        /// </summary>
        public async Task<bool> set_onlineAptStoreMenu(string salonPhone, string menuStr)
        {
            bool done = false;
            string servTechTreeParStr = "USA" + "/OnlineAppt/Stores/";
            try
            {
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                string ss_phone = salonPhone.Replace("-", "").Trim();

                string objStr = "/" + ss_phone + "/" + "/" + "Menu/";               
                Dictionary<string, object> itemObj = new Dictionary<string, object>();
                // The menu is stored as one opaque string. Its structure is up to the caller and
                // to whoever reads the Menu child back.
                itemObj[objStr] = menuStr;
                await firebaseClient.UpdateTaskAsync(servTechTreeParStr, itemObj);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error set_onlineAptSchedule" + ex);
            }
            return (done);
        }
        /// <summary>
        /// Stores the employee text for a salon under Stores/phone/Emps. The caller supplies the
        /// joined form, such as the "; "-separated list built by set_onlineAptStoreInfo.
        /// </summary>
        public async Task<bool> set_onlineAptStoreEmployee(string salonPhone, string empStr)
        {
            bool done = false;
            string servTechTreeParStr = "USA" + "/OnlineAppt/Stores/";
            try
            {
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                string ss_phone = salonPhone.Replace("-", "").Trim();

                string objStr = "/" + ss_phone + "/" + "/" + "Emps/";
                Dictionary<string, object> itemObj = new Dictionary<string, object>();                
                // Only the Emps leaf is written, so hours and menu are left as they are.
                itemObj[objStr] = empStr;                
                await firebaseClient.UpdateTaskAsync(servTechTreeParStr, itemObj);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error set_onlineAptSchedule" + ex);
            }
            return (done);
        }
        /// <summary>
        /// Parses seven day entries of the form "Day: Status, start, end" and writes each under
        /// Stores/phone/Hrs/Day in one update. The list needs at least seven entries; fewer throw,
        /// and the catch shows it before anything is written, while entries past the seventh are
        /// ignored.
        /// </summary>
        public async Task<bool> set_onlineAptStoreHr(string salonPhone, List<string> listStr)
        {
            bool done = false;
            string servTechTreeParStr = "USA" + "/OnlineAppt/Stores/";
            try
            {
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                string ss_phone = salonPhone.Replace("-", "").Trim();
                string objStr1 = "/" + ss_phone + "/" + "/" + "Hrs/";
                Dictionary<string, object> itemObj = new Dictionary<string, object>();
                int p = 0;
                // Splitting "Mon: Open, 09:00 AM, 07:00 PM" on commas gives "Mon: Open", " 09:00
                // AM" and " 07:00 PM". The colons inside the times therefore never reach the day
                // split below.
                string[] info = listStr[p++].Split(',');
                // The day name taken from the entry itself becomes the key, so entry order does
                // not decide which day is written. Two entries for the same day leave the later
                // value.
                string day = info[0].Split(':')[0].Trim();
                string stat = info[0].Split(':')[1].Trim();
                string stime = "";
                string etime = "";
                // Only the exact text "Open" keeps times, giving for example "Open,09:00 AM,07:00
                // PM". Any other status is stored alone, as in "Close".
                if (stat == "Open")
                {                    
                    stime = info[1].Trim();
                    etime = info[2].Trim();
                    itemObj[objStr1 + day] = stat + "," + stime + "," + etime;
                }
                else
                {                    
                    stime = info[1].Trim();
                    etime = info[2].Trim();
                    // Non-open days store only the status word, matching the "Close" default
                    // written by set_onlineAptStoreInfo.
                    itemObj[objStr1 + day] = stat;
                }
                // The same parse repeats for each of the remaining six entries, advancing p each
                // time.
                info = listStr[p++].Split(',');
                day = info[0].Split(':')[0].Trim();
                stat = info[0].Split(':')[1].Trim();                
                if (stat == "Open")
                {
                    stime = info[1].Trim();
                    etime = info[2].Trim();
                    itemObj[objStr1 + day] = stat + "," + stime + "," + etime;
                }
                else
                {
                    stime = info[1].Trim();
                    etime = info[2].Trim();
                    itemObj[objStr1 + day] = stat;
                }
                info = listStr[p++].Split(',');
                day = info[0].Split(':')[0].Trim();
                stat = info[0].Split(':')[1].Trim();
                if (stat == "Open")
                {
                    stime = info[1].Trim();
                    etime = info[2].Trim();
                    itemObj[objStr1 + day] = stat + "," + stime + "," + etime;
                }
                else
                {
                    itemObj[objStr1 + day] = stat;
                }
                info = listStr[p++].Split(',');
                day = info[0].Split(':')[0].Trim();
                stat = info[0].Split(':')[1].Trim();
                if (stat == "Open")
                {
                    stime = info[1].Trim();
                    etime = info[2].Trim();
                    itemObj[objStr1 + day] = stat + "," + stime + "," + etime;
                }
                else
                {
                    itemObj[objStr1 + day] = stat;
                }
                info = listStr[p++].Split(',');
                day = info[0].Split(':')[0].Trim();
                stat = info[0].Split(':')[1].Trim();
                if (stat == "Open")
                {
                    stime = info[1].Trim();
                    etime = info[2].Trim();
                    itemObj[objStr1 + day] = stat + "," + stime + "," + etime;
                }
                else
                {
                    itemObj[objStr1 + day] = stat;
                }
                info = listStr[p++].Split(',');
                day = info[0].Split(':')[0].Trim();
                stat = info[0].Split(':')[1].Trim();
                if (stat == "Open")
                {
                    stime = info[1].Trim();
                    etime = info[2].Trim();
                    itemObj[objStr1 + day] = stat + "," + stime + "," + etime;
                }
                else
                {
                    itemObj[objStr1 + day] = stat;
                }
                info = listStr[p++].Split(',');
                day = info[0].Split(':')[0].Trim();
                stat = info[0].Split(':')[1].Trim();
                if (stat == "Open")
                {
                    stime = info[1].Trim();
                    etime = info[2].Trim();
                    itemObj[objStr1 + day] = stat + "," + stime + "," + etime;
                }
                else
                {
                    itemObj[objStr1 + day] = stat;
                }
                // All seven day keys are sent in one awaited update.
                await firebaseClient.UpdateTaskAsync(servTechTreeParStr, itemObj);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error set_onlineAptSchedule" + ex);
            }
            return (done);
        }

        /// <summary>
        /// Writes or overwrites a host-created appointment at FromHost/salon/date/customer
        /// phone/tech, always marking its Status as "From Host".
        /// </summary>
        public void set_fromHost_appt(string salonPhone, string clientPhone, string clientName, string techName,
            string servicesTime, string servicesDate, string services, string busySchedule,
            string custRespSMS)
        {
            string txt_tree_path = "USA" + "/OnlineAppt/FromHost/";
            try
            {
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                string ss_phone = salonPhone.Replace("-", "").Trim();
                string cust_phone = clientPhone.Replace("-", "").Trim();
                // servicesDate is used as given, so it must match the date key format the readers
                // and deletes are called with. For example, a date of "1-2-3" and phone
                // "1234567890" give "/1234567890/1-2-3/1234567890/TechA/".
                string objStr = "/" + ss_phone + "/" + servicesDate +"/" +cust_phone+ "/" + techName + "/";
                            
                Dictionary<string, object> itemObj = new Dictionary<string, object>();
                itemObj[objStr + "ClientName"] = clientName;                
                itemObj[objStr + "ServicesDate"] = servicesDate;
                itemObj[objStr + "ServicesTime"] = servicesTime;
                itemObj[objStr + "Services"] = services;
                // The status is fixed here, not taken from a parameter, so every appointment
                // written by this method reads back with Status "From Host".
                itemObj[objStr + "Status"] = "From Host";
                itemObj[objStr + "BusySchedule"] = busySchedule;
                itemObj[objStr + "CustRespSMS"] = custRespSMS;
                // The update task is started but not awaited, so the method returns before the
                // write finishes. Only exceptions thrown while starting it reach the catch.
                firebaseClient.UpdateTaskAsync(txt_tree_path, itemObj);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error set_onlineAptSchedule" + ex);
            }
        }

        /// <summary>
        /// Changes only the CustRespSMS field of one FromHost appointment and leaves its other
        /// fields as stored.
        /// </summary>
        public void set_update_fromHost_appt(string salonPhone, string clientPhone, string techName,
            string servicesDate,string custRespSMS)
        {
            string txt_tree_path = "USA" + "/OnlineAppt/FromHost/";
            try
            {
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                string ss_phone = salonPhone.Replace("-", "").Trim();
                string cust_phone = clientPhone.Replace("-", "").Trim();
                string objStr = "/" + ss_phone + "/" + servicesDate + "/" + cust_phone + "/" + techName + "/";

                Dictionary<string, object> itemObj = new Dictionary<string, object>();                
                // If the node did not exist yet, this update creates it holding just this one
                // field.
                itemObj[objStr + "CustRespSMS"] = custRespSMS;
                firebaseClient.UpdateTaskAsync(txt_tree_path, itemObj);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error set_onlineAptSchedule" + ex);
            }
        }
        /// <summary>
        /// Writes a ToHost appointment at salon/customer phone/date/tech with both parties' names
        /// and phones and a caller-given status.
        /// </summary>
        public void set_online_ToHost_appt(string salonPhone, string salonName, string clientPhone, string clientName, string techName,
            string servicesTime, string servicesDate, string services, string status)
        {
            string txt_tree_path = "USA" + "/OnlineAppt/ToHost/";
            try
            {
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                string ss_phone = salonPhone.Replace("-", "").Trim();
                string cust_phone = clientPhone.Replace("-", "").Trim();
                // Customer phone comes before date here, which is the reverse of the FromHost path
                // order.
                string objStr = "/" + ss_phone+"/" + cust_phone + "/" + servicesDate + "/" + techName + "/";
                
                Dictionary<string, object> itemObj = new Dictionary<string, object>();
                itemObj[objStr + "ClientName"] = clientName;
                // The stored phones are the hyphen-stripped forms, so rows read back by
                // firebase_read_onlineAppt_ToHost show "1234567890" rather than "123-456-7890".
                itemObj[objStr + "ClientPhone"] = cust_phone;
                itemObj[objStr + "HostName"] = salonName;
                itemObj[objStr + "HostPhone"] = ss_phone;               
                itemObj[objStr + "ServicesDate"] = servicesDate;
                itemObj[objStr + "ServicesTime"] = servicesTime;
                itemObj[objStr + "Services"] = services;
                itemObj[objStr + "Status"] = status;
                // Not awaited, so the method can return before the write completes, and failures
                // in the request itself do not reach the catch below.
                firebaseClient.UpdateTaskAsync(txt_tree_path, itemObj);                
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error set_onlineAptSchedule" + ex);
            }
        }
        /// <summary>
        /// Removes one tech's FromHost appointment for a customer on a date, without asking for
        /// confirmation.
        /// </summary>
        public void delete_onlineApt_FromHost_ClientAppt(string salonPhone, string clientPhone,
            string delDate, string techName)
        {
            try
            {
                // The shared client is created here only when no earlier call made one. Otherwise
                // whichever client is already in the static field is reused.
                if (firebaseClient == null)
                {
                    firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                    if (firebaseClient == null)
                    {
                        MessageBox.Show("Database is not connected");
                    }
                }
                string ss_phone = salonPhone.Replace("-", "").Trim();
                string cust_phone = clientPhone.Replace("-", "").Trim();
                // The path order is salon, date, customer phone, tech, the same as
                // set_fromHost_appt uses to write the node.
                string url_key2 = "USA" + "/OnlineAppt/FromHost/" + ss_phone + "/" + delDate
                    +"/"+ cust_phone+ "/" + techName+"/";
                               
                // The parsed date is not used. Parsing still gates the delete: a delDate the
                // current culture cannot parse throws FormatException, and the catch shows it
                // before Delete runs.
                DateTime delDateVar = DateTime.Parse(delDate);
                // Deletes the whole tech node, including every field under it.
                firebaseClient.Delete(url_key2);
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_FromHost_ClientAppt: " + ex);
            }
        }
        /// <summary>
        /// Removes one tech's ToHost appointment without confirmation. Unlike the overload further
        /// down, delDate comes before techName in the parameter list, and clientName is not used.
        /// </summary>
        public void delete_onlineApt_toHost_atTechNameNode(string salonPhone, string clientPhone, string clientName,
            string delDate, string techName)
        {
            try
            {
                string ss_phone = salonPhone.Replace("-", "").Trim();
                string cust_phone = clientPhone.Replace("-", "").Trim();
                // ToHost order is salon, customer phone, date, tech, matching
                // set_online_ToHost_appt.
                string url_key2 = "USA" + "/OnlineAppt/ToHost/" + ss_phone + "/" + cust_phone + "/" + delDate
                    + "/" + techName + "/";

                if (firebaseClient == null)
                {
                    firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                    if (firebaseClient == null)
                    {
                        MessageBox.Show("Database is not connected");
                    }
                }
                DateTime delDateVar = DateTime.Parse(delDate);
                firebaseClient.Delete(url_key2);
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_toHost_atTechNameNode: " + ex);
            }
        }
        /// <summary>
        /// Removes every tech booking a customer has on one date in the ToHost tree, optionally
        /// after a Yes/No prompt that names the client and date.
        /// </summary>
        public void delete_onlineApt_toHost_atDateNode(string salonPhone, string clientPhone, string clientName,
            string delDate, bool askConfirmation)
        {
            try
            {
                string ss_phone = salonPhone.Replace("-", "").Trim();
                string cust_phone = clientPhone.Replace("-", "").Trim();
                string url_key2 = "USA" + "/OnlineAppt/ToHost/" + ss_phone + "/" + cust_phone + "/" + delDate
                    + "/";

                if (firebaseClient == null)
                {
                    firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                    if (firebaseClient == null)
                    {
                        MessageBox.Show("Database is not connected");
                    }
                }
                DateTime delDateVar = DateTime.Parse(delDate);
                // With askConfirmation false the node is deleted at once. With true it is deleted
                // only if the user picks Yes; No leaves the data untouched.
                if (askConfirmation)
                {
                    if (MessageBox.Show("Are you sure you want to delete this online appointment of "
                        + clientName + " at " + delDate + "?", "Delete Confirm",
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        firebaseClient.Delete(url_key2);
                    }
                }
                else
                {
                    // Deleting the date node removes all tech children beneath it in one request.
                    firebaseClient.Delete(url_key2);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_toHost_atDateNode: " + ex);
            }
        }
        /// <summary>
        /// Same as the earlier overload, but with techName before delDate and an optional
        /// confirmation prompt. Callers passing positional strings must use this order.
        /// </summary>
        public void delete_onlineApt_toHost_atTechNameNode(string salonPhone, string clientPhone, string clientName,
            string techName, string delDate, bool askConfirmation)
        {
            try
            {
                string ss_phone = salonPhone.Replace("-", "").Trim();
                string cust_phone = clientPhone.Replace("-", "").Trim();
                string url_key2 = "USA" + "/OnlineAppt/ToHost/" + ss_phone + "/" + cust_phone + "/" + delDate
                    + "/" + techName + "/";

                if (firebaseClient == null)
                {
                    firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                    if (firebaseClient == null)
                    {
                        MessageBox.Show("Database is not connected");
                    }
                }
                DateTime delDateVar = DateTime.Parse(delDate);
                if (askConfirmation)
                {
                    if (MessageBox.Show("Are you sure you want to delete this online appointment of "
                        + clientName + " at " + delDate + " with " + techName + "?", "Delete Confirm",
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        firebaseClient.Delete(url_key2);
                    }
                }
                else
                {
                    firebaseClient.Delete(url_key2);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_toHost_atDateNode: " + ex);
            }
        }
        /// <summary>
        /// Removes an entire salon date from the FromHost tree, which covers all customers and
        /// techs booked that day. It always asks for confirmation first.
        /// </summary>
        public async Task<bool> delete_onlineApt_fromHost_atDateNode(string SalonPhone, string delDate)
        {
            bool done = false;            
            try
            {
                string ss_phone = SalonPhone.Replace("-", "").Trim();                
                string url_key2 = "USA" + "/OnlineAppt/FromHost/" + ss_phone + "/" + delDate + "/";

                if (firebaseClient == null)
                {
                    firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                    if (firebaseClient == null)
                    {
                        MessageBox.Show("Database is not connected");
                    }
                }
                DateTime delDateVar = DateTime.Parse(delDate);
                // The prompt is shown on every call, so this method cannot be used for silent bulk
                // deletes.
                if (MessageBox.Show("Are you sure you want to delete this online appointment request ?",
                        "Delete Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Awaited, unlike the synchronous deletes above, so the caller's await
                    // finishes only after the request completes.
                    await firebaseClient.DeleteTaskAsync(url_key2);
                }               
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_fromHost_atDateNode " + ex);
            }
            return (done);
        }
        /// <summary>
        /// Removes one tech's FromHost appointment using a customer phone already in key form.
        /// Unlike the other deleters, it does not strip hyphens from this phone.
        /// </summary>
        public void delete_onlineApt_fromHost_atTechNameNode(string SalonPhone,
            string delDate,string techName, string formatClientPhone)
        {
            try
            {
                string ss_phone = SalonPhone.Replace("-", "").Trim();
                // The path has no trailing slash, unlike the other delete paths; it still names
                // the tech node under salon/date/phone.
                string url_key2 = "USA" + "/OnlineAppt/FromHost/" + ss_phone + "/" + delDate + "/"+ formatClientPhone
                    + "/"+ techName;

                if (firebaseClient == null)
                {
                    firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                    if (firebaseClient == null)
                    {
                        MessageBox.Show("Database is not connected");
                    }
                }
                DateTime delDateVar = DateTime.Parse(delDate);
                if (!string.IsNullOrEmpty(url_key2))
                {
                    firebaseClient.Delete(url_key2);
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show("delete_onlineApt_fromHost_atTechNameNode " + ex);
            }
        }       
        /// <summary>
        /// Updates today's check-in record for one customer at one salon, setting the tech, service
        /// type and service status.
        /// </summary>
        public void set_update_checkin_customer_status(string salonPhone, string clientPhone,
            string techName,string serviceType,string status)
        {
           string apptTreeParStr = "USA" + "/DailyCheckin/";
            // The date key is always today's local date as yyyy-MM-dd, so only today's check-ins
            // can be updated here. The check-in reader must be given the same format to find them.
            string loadDate_ = DateTime.Today.ToString(@"yyyy-MM-dd");
            try
            {
                firebaseClient = new FireSharp.FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                string ss_phone = salonPhone.Replace("-", "").Trim();
                string cust_phone = clientPhone.Replace("-", "").Trim();
                // The path is date, then salon, then customer phone, matching what
                // firebase_read_checkin_customer reads per child.
                string objStr = "/" + loadDate_ + "/" + ss_phone + "/" + cust_phone + "/";                

                Dictionary<string, object> itemObj = new Dictionary<string, object>();
                // The techName argument is stored in the ServiceName field, and the reader shows
                // it in the ServiceName column.
                itemObj[objStr + "ServiceName"] = techName;                
                itemObj[objStr + "ServiceType"] = serviceType;                
                itemObj[objStr + "ServiceStatus"] = status;
                // The update is not awaited, so the method returns before the write lands, and
                // request failures do not reach the catch.
                firebaseClient.UpdateTaskAsync(apptTreeParStr, itemObj);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error set_onlineAptSchedule" + ex);
            }
        }
    }
}
