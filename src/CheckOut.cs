/*
 * Serves as a checkout form that listens to a Clover device connector. It shows pairing codes and
 * security-pin messages in an AlertForm on the form's UI thread, and saves the pairing auth token
 * to application settings once pairing succeeds. The pairing callbacks share the pairingForm
 * field: each new code or authenticating message replaces the previous dialog, and success closes
 * it. It also attaches the form's handlers to store and order change events and declares state for
 * menus, employees, the main grid and buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.clover.remote.order;
using com.clover.remote;
using com.clover.remotepay.sdk;
using com.clover.sdk.v3.printer;
using System.Linq;
using System.Drawing.Printing;
using Response = com.clover.sdk.v3.printer.Response;
using System.Windows.Forms.VisualStyles;
using POSRest.UiPages;
using System.Data.SqlClient;
using FireSharp.Response;
using Firebase.Database;
using Firebase.Database.Query;
using Firebase;
using System.Web.Script.Serialization;
using POSRest;
using System.Threading;
using Image = System.Drawing.Image;


namespace POSRest
{
    public partial class CheckOut : Form, ICloverConnectorListener
    {
    TransactionSettingsPage TransactionSettingsEdit;
        private System.Threading.SynchronizationContext uiThread;
        DisplayOrder DisplayOrder;
        POSLineItem SelectedLineItem;
        private bool Connected = false;
        AlertForm pairingForm = null;
        private int buttonPressed;

        public MenuItem textPrintersMenuItem;
        public MenuItem imagePrintersMenuItem;
        public MenuItem cashDrawerPrintersMenuItem;

        private string OriginalFormTitle;
        private bool _suspendUpdateOrderUI;
        MerchantInfo currentDeviceMerchantInfo;

        public void OnPairingCode(string pairingCode)
        {
            // Invoke runs the lambda on the thread that owns the form's handle and blocks the
            // caller until it finishes, so the dialog is created and shown on the UI thread.
            this.Invoke(new Action(() =>
            {
                // Disposing any earlier dialog first keeps at most one pairing alert open; a
                // repeated code replaces the old one.
                pairingForm?.Dispose();
                pairingForm = new AlertForm(this) { Title = "Pairing Code", Label = "Enter this code on the Clover Mini: " + pairingCode };
                pairingForm.Show();
            }));
        }

        public void OnPairingSuccess(string pairingAuthToken)
        {
            // Save writes the token out right away, so it is kept beyond this process.
            Properties.Settings.Default.pairingAuthToken = pairingAuthToken;
            Properties.Settings.Default.Save();

                this.Invoke(new Action(() => {
                    pairingForm?.Dispose();
                }));
        }

        public void OnPairingState(string state, string message)
        {
            // Only the AUTHENTICATING state opens a dialog; every other state is ignored and
            // leaves any current dialog as it is.
            if ("AUTHENTICATING".Equals(state))
            {
                this.Invoke(new Action(() =>
                {
                    pairingForm?.Dispose();
                    pairingForm = new AlertForm(this) { Title = "Pairing Security Pin", Label = message };
                    pairingForm.Show();
                }));
            }


        }

        userConfigRecDef userConfig;
        menuArrayDef[] MenuListRec;
        menuMainArrayDef[] MenuMainListRec;
        /// <summary>
        /// Order-type codes run 0 to 3, with UNASSIGNED as the last value.
        /// </summary>
        private const int DINE_IN = 0;
        private const int DINE_OUT = 1;
        private const int DELIVERY = 2;
        private const int UNASSIGNED = 3;
        SqlCommand cmd;
        String sql;

        /// <summary>
        /// Static, so one employee table and count are shared by every CheckOut instance.
        /// </summary>
        static employeeRecDef[] EmployeeRec;
        static int NumEmployees;

        /// <summary>
        /// Static as well, so one operation mode applies to all instances.
        /// </summary>
        static OPERATIONMODE OperationType;

        StartupForm StartupForm;

        dirPathDef dirPath;
        string MainDirPath;

        DateTime GDate;
        string FromForm;

        public void SubscribeToStoreChanges(Store Store)
        {
            data.Store.OrderListChange += OrderListChanged; // register for events from the store

            data.Store.PreAuthListChange += PreAuthListChanged; // register for events from the store
        }

        public void SubscribeToOrderChanges(POSOrder order)
        {
            // Subscribing the same order twice makes OrderChanged run twice per change, so pair
            // each call with one UnsubscribeToOrderChanges.
            order.OrderChange += OrderChanged;
        }

        public void UnsubscribeToOrderChanges(POSOrder order)
        {
            // Removes one registration of OrderChanged; if the handler was never added, nothing
            // changes.
            order.OrderChange -= OrderChanged;
        }

        private enum ClientTab
        {
            Pay, Edit, Pay_Diog_Confirm
        }

        private Button PayCCardBtn;
        private Button PayCashBtn;
        private Button NewOrderBtn;
        private Button NewCallInOrderBtn;

        /// <summary>
        /// Created in the field initializer, so the grid exists before the constructor body runs.
        /// </summary>
        private DataGridView dataGridViewMainDisplay = new DataGridView();
        private List<int> mainDGV_itemNumberList;
        private totalCostDef selected_bill_totalCost;

        private ClientTab GetCurrentTab()
        {
            ClientTab clientTab = 0;
            uiThread.Send(state =>
            {
            }, null);

            return clientTab;
        }

        private Button[] btnArray;
        private Button[] btnMenuArray;
        private Button[] btnMainMenuArray;

        /// <summary>
        /// Two panels per row and two per column give 2 × 2 = 4, the same as NPICTURE.
        /// </summary>
        private const int NPANEL_PER_ROW = 2;
        private const int NPANEL_PER_COL = 2;
        private const int NPICTURE = 4;
        private const int MAX_N_IMAGES = 5;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DateTimePicker dateTimePickerTicketLog;
        private System.Windows.Forms.Label deviceConnectStatusLabel;
        private Panel deviceStatusPanel;
        private Button BigBtn;
        private System.Windows.Forms.CheckBox printReceiptEnableCkBox;
    }
}
