/*
 * Shows a window that lists orders read from a Firebase Realtime Database path under "ToHost", and
 * sends a "ToClient" record when a Status cell is clicked. Elrevo_entry must run first: it creates
 * the Firebase client, keeps the caller's form and button in static fields, and builds the form
 * and grid. It then calls firebase_get, which fills the grid after the read completes, so the rows
 * may arrive after the form is shown. A click on a Status cell passes that row to firebase_update,
 * and closing the form re-enables the caller's button. Database paths join "ToHost" or "ToClient",
 * a MM-dd-yyyy date and a phone number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Drawing;
using Newtonsoft.Json;
using FireSharp;
using FireSharp.Config;
using FireSharp.Interfaces;
using FireSharp.Response;
namespace POSRest
{
    class Elrevo
    {
        /// <summary>
        /// Created in Elrevo_entry; the Firebase methods read it, so calling them first raises a
        /// NullReferenceException.
        /// </summary>
        IFirebaseClient firebaseClient;
        /// <summary>
        /// These fields are static, so a second Elrevo_entry call replaces the window, grid and
        /// button for every instance.
        /// </summary>
        static Form form;
        static DataGridView elrevoDGV;
        static ToolStripButton ElrevoButton;
        static Form FromForm;

        /// <summary>
        /// Settings handed to FirebaseClient; every request path below is taken relative to
        /// BasePath.
        /// </summary>
        FirebaseConfig firebaseConfig = new FirebaseConfig
        {
            AuthSecret = "YOUR_FIREBASE_AUTH_SECRET",
            BasePath = "https://elrevo.example/"
        };

        DGV_utilities DGV_utilities = new DGV_utilities();

        /// <summary>
        /// read_toHost_msg resets this to null and then stores the first matching message;
        /// firebase_get declares a local with the same name, which hides this field.
        /// </summary>
        TOHOST_MSG toHostMsg = new TOHOST_MSG();

        /// <summary>
        /// FireSharp serializes this as the record body under "ToClient", so property names become
        /// the JSON keys.
        /// </summary>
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

        /// <summary>
        /// Shape of each child under a "ToHost" path; the grid shows seven of its fields and never
        /// shows Firstname or PhoneInfo.
        /// </summary>
        public class TOHOST_MSG
        {
            public string Firstname { get; set; }
            public string ClientName { get; set; }
            public string ClientPhone { get; set; }
            public string HostName { get; set; }
            public string HostPhone { get; set; }
            public string OrderDate { get; set; }
            public string Paid { get; set; }
            public PhoneInformation PhoneInfo{ get; set; }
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
        /// Any exception during setup is caught and dropped, so a failure leaves no window and no
        /// message. The button is stored so that form_FormClosing can enable it again.
        /// </summary>
        public void Elrevo_entry(Form fromForm, ToolStripButton elrevoButton)
        {
            FromForm = fromForm;
            ElrevoButton = elrevoButton;
            form = new Form();
            elrevoDGV = new DataGridView();

            try
            {
                // Used only for the grid height, which is form.Height minus 5 × 5 = 25 pixels.
                int offset = 5;
                int posY = Screen.PrimaryScreen.Bounds.Top;

                int posX = Screen.PrimaryScreen.Bounds.Left;
                int screenHeight = Screen.PrimaryScreen.Bounds.Height;

                firebaseClient = new FirebaseClient(firebaseConfig);
                if (firebaseClient == null)
                {
                    MessageBox.Show("Database is not connected");
                }
                form.Text = "Elrevo";
                // The client area is 750 wide and 200 pixels shorter than the primary screen; for
                // example, a 1080-pixel screen gives 880.
                form.ClientSize = new Size(750, (screenHeight-200));
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.Manual;
                // Places the window 300 pixels right of and 100 pixels below the primary screen's
                // top-left corner.
                form.Left = posX + 300;
                form.Top = posY + 100;
                form.MinimizeBox = true;
                form.MaximizeBox = false;
                form.ControlBox = true;
                form.FormClosing += new FormClosingEventHandler(form_FormClosing);

                //elrevoDGV DataGridView
                elrevoDGV.ColumnHeadersHeight = 40;
                elrevoDGV.RowHeadersVisible = false;
                elrevoDGV.EnableHeadersVisualStyles = false;
                elrevoDGV.RowsDefaultCellStyle.BackColor = Color.White;
                elrevoDGV.AlternatingRowsDefaultCellStyle.BackColor = Color.LightGray;
                elrevoDGV.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                elrevoDGV.ColumnHeadersDefaultCellStyle.BackColor = Color.Green;
                elrevoDGV.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);

                elrevoDGV.AllowUserToAddRows = false;
                elrevoDGV.Columns.Add("Date", "Date");
                elrevoDGV.Columns.Add("ClientName", "Client Name");
                elrevoDGV.Columns.Add("ClientPhone", "Client Phone");
                elrevoDGV.Columns.Add("When", "When");
                elrevoDGV.Columns.Add("Paid", "Paid");
                elrevoDGV.Columns.Add("Services", "Services");
                elrevoDGV.Columns.Add("Status", "Status");

                // Wired to CellClick, so the handler runs on a click anywhere in a cell and not
                // only on its content.
                elrevoDGV.CellClick += new DataGridViewCellEventHandler(elrevoDGV_CellContentClick);
                elrevoDGV.Rows.Clear();
                // firebase_get turns this off again once the response arrives and before it adds
                // rows, so Rows[i] there points at the i-th added row.
                elrevoDGV.AllowUserToAddRows = true;
                firebase_get(elrevoDGV);

                int width = 0;

                // Sums the column widths; each of the seven columns is still at its default width
                // here.
                for (var i = 0; i < elrevoDGV.Columns.Count; i++)
                {
                    width += elrevoDGV.Columns[i].Width;
                }
                int s1 = SystemInformation.VerticalScrollBarWidth;
                width += s1;
                // Adding s1 and subtracting it again cancels out, so the width is RowHeadersWidth
                // plus the column sum. RowHeadersWidth still counts even though the row headers
                // are hidden.
                elrevoDGV.Width = elrevoDGV.RowHeadersWidth + width - s1;
                elrevoDGV.Height = form.Height - 5 * offset;

                form.Controls.AddRange(new Control[]
                   {elrevoDGV});
                form.Show();

            }
            catch (Exception) { }
        }
 
        /// <summary>
        /// The position comes from the grid's current cell, not from e. Only clicks in the Status
        /// column lead to a database write, and any error goes to the console.
        /// </summary>
        private void elrevoDGV_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (elrevoDGV.Rows.Count > 0)
                {
                    int columnIndex = DGV_utilities.getCurrentCellColumnIndex(elrevoDGV);
                    int rowIndex = DGV_utilities.getCurrentCellRowIndex(elrevoDGV);
                    if (columnIndex == elrevoDGV.Columns["Status"].Index)
                    {
                        DataGridViewRow dgvRow = elrevoDGV.Rows[rowIndex];
                        firebase_update(dgvRow);
                    }

                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: dataGridViewWorkLog_CellContentClick " + ex);
            }
        }

        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only this handler re-enables the button handed to Elrevo_entry.
            ElrevoButton.Enabled = true;
        }

        /// <summary>
        /// Builds the message from cells found by name, trimmed, with Status always set to "New".
        /// Every listed cell must exist and hold a value. SetTaskAsync replaces whatever is stored
        /// at ToClient/&lt;today&gt;/&lt;phone&gt;/&lt;phone&gt;, with the phone number appearing
        /// twice.
        /// </summary>
        private async void firebase_set(System.Windows.Forms.DataGridViewRow dgvRow)
        {
            string _OrderDate = DateTime.Now.ToString("MM-dd-yyyy");
            string HostPhone = dgvRow.Cells["HostPhone"].Value.ToString().Trim();
            string ClientPhone = dgvRow.Cells["ClientPhone"].Value.ToString().Trim();
            string ToClientPath = "ToClient/" + _OrderDate + "/" + ClientPhone;
            TOCLIENT_MSG toClientMsg = new TOCLIENT_MSG();
            toClientMsg.ClientName = dgvRow.Cells["ClientName"].Value.ToString().Trim();
            toClientMsg.ClientPhone = ClientPhone;
            toClientMsg.HostName = dgvRow.Cells["HostName"].Value.ToString().Trim();
            toClientMsg.HostPhone = HostPhone;
            toClientMsg.OrderDate = dgvRow.Cells["OrderDate"].Value.ToString().Trim();
            toClientMsg.Paid = dgvRow.Cells["Paid"].Value.ToString().Trim();
            toClientMsg.Services = dgvRow.Cells["Services"].Value.ToString().Trim();
            toClientMsg.ServicesDateTime = dgvRow.Cells["When"].Value.ToString().Trim();
            toClientMsg.Status = "New";

            await firebaseClient.SetTaskAsync(ToClientPath+"/"+ClientPhone, toClientMsg);
        }

        /// <summary>
        /// Only ClientPhone comes from the row; the other fields are fixed values and today's date.
        /// UpdateTaskAsync merges these fields into
        /// ToClient/&lt;today&gt;/&lt;phone&gt;/&lt;phone&gt; and keeps other keys there.
        /// </summary>
        private async void firebase_update(System.Windows.Forms.DataGridViewRow dgvRow)
        {
            try
            {
            string _OrderDate = DateTime.Now.ToString("MM-dd-yyyy");
            string HostPhone = "5550100000";
            string ClientPhone = dgvRow.Cells["ClientPhone"].Value.ToString().Trim();
            string ToClientPath = "ToClient/" + _OrderDate + "/" + ClientPhone;
            TOCLIENT_MSG toClientMsg = new TOCLIENT_MSG();
            toClientMsg.ClientName = "Sample Client";
            toClientMsg.ClientPhone = ClientPhone;
            toClientMsg.HostName = "Sample Salon";
            toClientMsg.HostPhone = HostPhone;
            toClientMsg.OrderDate = _OrderDate;
            toClientMsg.Paid = "No";
            toClientMsg.Services = "Ped";
            toClientMsg.ServicesDateTime = "3PM";
            toClientMsg.Status = "New";

            await firebaseClient.UpdateTaskAsync(ToClientPath + "/" + ClientPhone, toClientMsg);
            }
            catch (Exception e) { MessageBox.Show("Error " + e); }
        }

        /// <summary>
        /// Splits the raw JSON by hand, not with a full parse. For example, {"a":{...},"b":{...}}
        /// split on '}' gives four pieces, so data.Length - 2 = 2 records. A record is found
        /// correctly only when it contains no inner braces.
        /// </summary>
        private async void read_toHost_msg(string clientPhoneNum)
        {
            string _OrderDate = DateTime.Now.ToString("MM-dd-yyyy");
            string HostPhone = "5550100000";
            string ToHostPath = "ToHost/" + _OrderDate + "/" + HostPhone;
 
            toHostMsg = null;

            try
            {
                string[] data = ((await firebaseClient.GetTaskAsync(ToHostPath)).Body).Split('}');
                // Removes the outer opening brace from the first piece, leaving "a":{... so that
                // it has the same form as the later ,"b":{... pieces.
                data[0] = data[0].Substring(1,data[0].Length-1);

                TOHOST_MSG[] arrayToHostMsg = new TOHOST_MSG[data.Length - 2];
                for (int i = 0; i < (data.Length - 2); i++)
                {
                    string[] tmp = data[i].Split('{');
                    // tmp[1] is the text after the key's opening brace, and wrapping it in braces
                    // rebuilds one record object.
                    string temp = '{' + tmp[1] + '}';
                    arrayToHostMsg[i] = new JavaScriptSerializer().Deserialize<TOHOST_MSG>(temp);

                    // The first record whose ClientPhone matches wins; if none match, the field
                    // stays null.
                    if (arrayToHostMsg[i].ClientPhone == clientPhoneNum)
                    {
                        toHostMsg = arrayToHostMsg[i];
                        break;
                    }
                }  
            }
            catch (Exception e) { MessageBox.Show("Error " + e); }
        }

        private void read_toClient_msg()
        {

        }

        /// <summary>
        /// The date and host phone in the path are fixed values, not today's date. The parameter
        /// hides the static grid field of the same name.
        /// </summary>
        private async void firebase_get(DataGridView elrevoDGV)
        {
            string _OrderDate = "01-23-2021";
            string HostPhone = "5550100000";
            string ToHostPath = "ToHost/" + _OrderDate + "/" + HostPhone;
            try
            {
                var table = (await firebaseClient.GetTaskAsync(ToHostPath));
                elrevoDGV.AllowUserToAddRows = false;
                int rowHeight = 60;
                // Each child key becomes a dictionary key. An empty path returns the body "null",
                // which leaves orders null, so the Count below throws and the catch shows the
                // error.
                var orders = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, TOHOST_MSG>>(table.Body);
                for (int i = 0; i < orders.Count; i++)
                {
                    TOHOST_MSG toHostMsg = orders.ElementAt(i).Value;
                    elrevoDGV.Rows.Add();
                    // Indexing by i assumes the grid started empty, which Elrevo_entry ensures by
                    // clearing the rows just before this call.
                    DataGridViewRow dgvRow = elrevoDGV.Rows[i];
                    dgvRow.Cells["Date"].Value = toHostMsg.OrderDate;
                    dgvRow.Cells["ClientName"].Value = toHostMsg.ClientName;
                    dgvRow.Cells["ClientPhone"].Value = toHostMsg.ClientPhone;
                    dgvRow.Cells["When"].Value = toHostMsg.ServicesDateTime;
                    dgvRow.Cells["Paid"].Value = toHostMsg.Paid;
                    dgvRow.Cells["Services"].Value = toHostMsg.Services;
                    dgvRow.Cells["Status"].Value = toHostMsg.Status;
                    // A fixed 60-pixel height gives each row room for longer Services text.
                    dgvRow.Height = rowHeight;
                }
            }
            catch(Exception e) { MessageBox.Show("Error " + e); }

        }

        private void firebase_delete()
        {

        }
    }
}
