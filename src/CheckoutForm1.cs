/*
 * Builds the full-screen checkout window of the restaurant POS and wires every control to it. The
 * constructor measures the primary screen, loads the user configuration and today's ticket log
 * into one shared order grid, then lays out a top status bar, a left column of order and payment
 * buttons, a bottom row of control buttons and a main panel that a separate order dialog fills.
 * The button handlers share that grid, checkOut_bill_info and selected_bill_totalCost: Checkout
 * fills the last two and arms at most one pay button, whose handler parses or reuses them to mark
 * the bill's rows paid. New-order buttons are disabled while an order has rows in the grid, and
 * only Clear for next Order re-enables them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Newtonsoft.Json.Linq;
using com.clover.remotepay.sdk;
using System.Management;
using static POSRest.Global;
using static POSRest.imageHelper;
using static POSRest.Checkout_managerApprove;
using static POSRest.Order_functions_share;
using static POSRest.Checkout_enable;
using static POSRest.Password_dialog;
using static POSRest.Print_orderItemToKitchenPrinter;

namespace POSRest
{
    public partial class CheckOut : Form, ICloverConnectorListener
    {
        /// <summary>
        /// Example data holder and a map from POS line items to the card terminal's display line
        /// items, kept as form state for the connector side of this partial class.
        /// </summary>
        CloverExamplePosData data = new CloverExamplePosData();
        Dictionary<POSLineItem, com.clover.remote.order.DisplayLineItem> posLineItemToDisplayLineItem = new Dictionary<POSLineItem, com.clover.remote.order.DisplayLineItem>();

        /// <summary>
        /// Helper objects are created once per form and live as long as it does, so every handler
        /// in the constructor reuses the same dialog and utility instances instead of building new
        /// ones per click.
        /// </summary>
        BigCalendarPanel_dialog BigCalendarPanel_dialog = new BigCalendarPanel_dialog();
        Checkout_refundDialog Checkout_refundDialog = new Checkout_refundDialog();
        Checkout_discountDialog Checkout_discountDialog = new Checkout_discountDialog();
        Checkout_emp Checkout_emp = new Checkout_emp();
        Checkout_dailyTicket Checkout_dailyTicket = new Checkout_dailyTicket();
        Checkout_voidDialog Checkout_voidDialog = new Checkout_voidDialog();
        Checkout_enable Checkout_enable = new Checkout_enable();
        Checkout_managerApprove Checkout_managerApprove = new Checkout_managerApprove();
        Order_functions_share Order_functions_share = new Order_functions_share();
        Checkout_FastFood_Panel_main Checkout_FastFood_Panel_main = new Checkout_FastFood_Panel_main();

        /// <summary>
        /// Database helpers for ticket logs, yearly sales and gift cards; SQL_dbTodayTicket is the
        /// one the constructor uses to fill the order grid from the day's ticket file.
        /// </summary>
        SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
        SQL_allYearSales SQL_allYearSales = new SQL_allYearSales();
        SQL_gifftCardInfo SQL_gifftCardInfo = new SQL_gifftCardInfo();
        SQL_dbTodayTicket SQL_dbTodayTicket = new SQL_dbTodayTicket();

        Checkout_funcs Checkout_funcs = new Checkout_funcs();
        Bill_receipt_funcs Bill_receipt_funcs = new Bill_receipt_funcs();
        POS_FastFood_print_order POS_FastFood_print_order = new POS_FastFood_print_order();
        Checkout_utilities Checkout_utilities = new Checkout_utilities();
        CheckOut_batchFuncs CheckOut_batchFuncs = new CheckOut_batchFuncs();
        Checkout_othersMenu_dialog Checkout_othersMenu_dialog = new Checkout_othersMenu_dialog();
        Checkout_subMenu_dialog Checkout_subMenu_dialog = new Checkout_subMenu_dialog();
        Menu_subDGVDialog Menu_subDGVDialog = new Menu_subDGVDialog();
        Password_dialog Password_dialog = new Password_dialog();
        Utilities Utilities = new Utilities();
        Order_checkOutDialog Order_checkOutDialog = new Order_checkOutDialog();
        FileUtilities FileUtilities = new FileUtilities();
        CashDrawer_volcora CashDrawer_volcora = new CashDrawer_volcora();
        refund_funcs refund_funcs = new refund_funcs();
        Time_funcs Time_funcs = new Time_funcs();
        IncomeOrderTypeDisplay IncomeOrderTypeDisplay = new IncomeOrderTypeDisplay();
        SMS_main SMS_main = new SMS_main();
        putSlave_orders putSlave_orders = new putSlave_orders();
        pullSlave_orders pullSlave_orders = new pullSlave_orders();
        ShowMessage_Dialog ShowMessage_Dialog = new ShowMessage_Dialog();
        ToHost_deletes ToHost_deletes = new ToHost_deletes();
        Income_Daily_Funcs Income_Daily_Funcs = new Income_Daily_Funcs();
        DateTimeUtility DateTimeUtility = new DateTimeUtility();
        Incomes_initialize Incomes_initialize = new Incomes_initialize();

        /// <summary>
        /// Printer helpers for kitchen, bar, label and pay-after-order tickets, shared by the rest
        /// of the partial class.
        /// </summary>
        Print_orderItemToKitchenPrinter Print_orderItemToKitchenPrinter = new Print_orderItemToKitchenPrinter();
        Print_orderItemToBarPrinter Print_orderItemToBarPrinter = new Print_orderItemToBarPrinter();
        Print_orderItemToLabelPrinter Print_orderItemToLabelPrinter = new Print_orderItemToLabelPrinter();
        POS_PayAfterOrder_PrintTicket POS_PayAfterOrder_PrintTicket = new POS_PayAfterOrder_PrintTicket();

        Print_report Print_report = new Print_report();

        orderType_Dialog orderType_Dialog = new orderType_Dialog();

        /// <summary>
        /// Background tints for the card-device status display: light green when connected, light
        /// yellow while connecting, light red when disconnected.
        /// </summary>
        private Color ConnectionStatusColor_Connected = Color.FromArgb(214, 255, 214);
        private Color ConnectionStatusColor_Connecting = Color.FromArgb(255, 255, 214);
        private Color ConnectionStatusColor_Disconnected = Color.FromArgb(255, 214, 214);
        /// <summary>
        /// Payment state machine value; it stays NONE until the credit-card pay handler moves it to
        /// OKCANCEL_PROC just before starting the payment timer.
        /// </summary>
        private PAY_PROCSTATE pay_procState = PAY_PROCSTATE.NONE;
        char priceSeparaterChar = '@';
        char nSubCmdSeparaterChar = ',';
        char mainCmdIndicator = '-';
        int subTopPanelHeight = 60;

        /// <summary>
        /// Upper bound on work-log grid rows, kept with the other layout constants of the form.
        /// </summary>
        int dataGridViewWorkLogMax_NRows = 10;

        DGV_utilities DGV_utilities = new DGV_utilities();
        tips_dialog tips_dialog = new tips_dialog();
        Utilities_dailyTicket Utilities_dailyTicket = new Utilities_dailyTicket();
        Global Global = new Global();
        Keyboard Keyboard = new Keyboard();
        roundButton roundButton = new roundButton();
        workform_dataGridView workform_dataGridView = new workform_dataGridView();
        WorkLog_Handler WorkLog_Handler = new WorkLog_Handler();
        Dialog_utilities Dialog_utilities = new Dialog_utilities();
        New_FastFood_main New_FastFood_main = new New_FastFood_main();
        discount_funcs discount_funcs = new discount_funcs();
        payGiftCard payGiftCard = new payGiftCard();
        Menu_dialog Menu_dialog = new Menu_dialog();
        Call_ID Call_ID = new Call_ID();
        CustomerNameAndPhoneForm CustomerNameAndPhoneForm = new CustomerNameAndPhoneForm();
        NumPadForm NumPadForm = new NumPadForm();
        table_dialog table_dialog = new table_dialog();

        status_form status_form = new status_form();

        Upload_all_orders_dialog Upload_all_orders_dialog = new Upload_all_orders_dialog();

        /// <summary>
        /// Interval in milliseconds for the one-shot payment-process timer started by the
        /// credit-card pay handler, so timerPayProcess first runs half a second after the
        /// confirmation step.
        /// </summary>
        int delayValue = 500;

        /// <summary>
        /// Result of the Checkout dialog: pay type plus the selected bill, whose ItemsList holds
        /// row indices into dataGridViewMainDisplay; both pay handlers read it, so it must be set
        /// by Checkout before either pay button is used.
        /// </summary>
        ORDER_CHECKOUT_DEF checkOut_bill_info = new ORDER_CHECKOUT_DEF();

        /// <summary>
        /// One help entry per image slot, sized by the shared NImages constant.
        /// </summary>
        helpDef[] HelpFile = new helpDef[NImages];

        Color saveButtonColor = Color.Empty;

        /// <summary>
        /// General key-to-object store for values that handlers in the partial class pass between
        /// each other.
        /// </summary>
        Dictionary<string, object> TempObjectMap = new Dictionary<string, object>();

        /// <summary>
        /// Printer chosen for the card terminal, public so other code can read or replace it.
        /// </summary>
        public com.clover.sdk.v3.printer.Printer selectedPrinter = new com.clover.sdk.v3.printer.Printer();

        /// <summary>
        /// Fixed-size image holders: four picture boxes and five panel bitmaps.
        /// </summary>
        PictureBox[] pictureBox = new PictureBox[4];
        Bitmap[] panelImage = new Bitmap[5];

        /// <summary>
        /// Starts true and is set to false when a new order is refused because the card terminal is
        /// not connected.
        /// </summary>
        bool sendOrderToTerminal_Flag = true;


        //---------------------------------------------------------
        // This main entry starts everything in the panel
        public CheckOut(string mainDirPath, DateTime tdate) 
        {
            {
                // Any exception during setup is shown in a message box and swallowed, so the form
                // still finishes constructing with only the controls built before the failure.
                try
                {
                    // Layout below is computed from the primary screen bounds, so the window
                    // assumes it fills that screen; on a 1920x1080 display bar_width is 1920 and
                    // bar_height 1080.
                    int bar_top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Top;
                    int bar_right = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right;
                    int bar_width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                    int bar_height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
                    int bar_bottom = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Bottom;
                    int bar_left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Left;

                    int topPanelHeight = 40;
                    int x = 5;

                    // The loading window is shown before the slow work starts; it is closed by the
                    // Shown handler subscribed further down, once this form actually appears.
                    this.status_form.Show();

                    {
                        // Captured on the thread that builds the form, so code running elsewhere
                        // can post work back to this form's UI context.
                        uiThread = SynchronizationContext.Current;

                        this.MainDirPath = mainDirPath;

                        // GDate keeps track of processing date of this running day 
                        GDate = tdate;

                        // orderArrayIndex and orderType are captured by the New Order and Call-In
                        // click handlers below, which reset them on every click; the initial value
                        // only comes from the first order slot.
                        int orderArrayIndex = 0;
                        string orderType = myOrderArrayDef[orderArrayIndex].OrderType;

                        // Designer controls must exist before the config-dependent layout and the
                        // disposals of designer buttons that follow.
                        InitializeComponent();

                        // Start process
                        userConfig = this.FileUtilities.getUserConfig("C:\\TELREVEXRest\\userConfig.txt");
                        // The caller-ID port is set up only when configured; the Call-In handler
                        // reads Call_ID.sp under the same useCallID test, so the two must stay in
                        // step.
                        if(userConfig.useCallID)
                        {
                            this.Call_ID.sp_setup();
                        }


                        // Pairs with the earlier status_form.Show: the loading window closes on
                        // the first Shown event of this form.
                        this.Shown += new EventHandler(status_form.LoadingStatus_closed);

                        // control dataGridViewMainDisplay
                        if (dataGridViewMainDisplay != null) dataGridViewMainDisplay.Dispose();
                        // AllowUserToAddRows is turned off so RowCount counts only real order
                        // rows; every "RowCount > 0" test in the handlers below depends on this.
                        dataGridViewMainDisplay = new DataGridView();
                        dataGridViewMainDisplay.AllowUserToAddRows = false;
                        // The picker is pinned to the processing date passed in, and the ticket
                        // directory paths are derived from that date.
                        dateTimePickerTicketLog.Value = tdate;

                        DateTime ticketDate = dateTimePickerTicketLog.Value;
                        dirPath = Utilities_dailyTicket.getCurrentDirPaths(mainDirPath, ticketDate);

                        // The grid gets its columns first, is then filled from today's ticket
                        // file, and only then gets the remove-button column, so that column is
                        // added after the data columns.
                        Order_functions_share.DGV_create(dataGridViewMainDisplay);
                        SQL_dbTodayTicket.SQL_todayTicketLogEntry(dataGridViewMainDisplay, dirPath.todayTicketFileDirPath);
                        Order_functions_share.DGV_insert_theRemove_columnBtn(dataGridViewMainDisplay);

                        Panel panel = new Panel();
                        Panel topPanel = new Panel();
                        Panel topSubPanel = new Panel();
                        Panel botPanel = new Panel();
                        // The left button panel and bottom panel are added before the top bar;
                        // their positions are set explicitly below, so add order does not drive
                        // layout.
                        this.Controls.AddRange(new Control[] { panel, botPanel });

                        // The top bar starts at the screen's left edge and spans the rest of its
                        // width at a fixed 40 px height; with Top left at 0 its Bottom is 40,
                        // which the later panels use as their reference.
                        topSubPanel.Left = bar_left;
                        topSubPanel.Height = topPanelHeight;
                        topSubPanel.Width = bar_width - topSubPanel.Left;
                        topSubPanel.BackColor = Global.panelColor;

                        this.Controls.AddRange(new Control[] { topSubPanel });

                        // The date picker is centered vertically in the top bar and sits 10 px
                        // from its right edge; it is disabled so the ticket date cannot change
                        // after the grid is loaded.
                        dateTimePickerTicketLog.Top = (topSubPanel.Height - dateTimePickerTicketLog.Height) / 2;
                        dateTimePickerTicketLog.Left = topSubPanel.Right - dateTimePickerTicketLog.Width - 2 * x;
                        dateTimePickerTicketLog.Enabled = false;

                        // device status panel
                        deviceStatusPanel.Top = topSubPanel.Top + topSubPanel.Height / 2 -
                            deviceStatusPanel.Height / 2;
                        // The device status panel is centered on the top bar's midline, 25 px in
                        // from the left.
                        deviceStatusPanel.Left = topSubPanel.Left + 5 * x;
                        deviceStatusPanel.BackColor = Global.panelColor;

                        // The receipt check box ends up vertically centered in the top bar and
                        // horizontally centered on the screen; the later Top and Left assignments
                        // are the ones that take effect.
                        printReceiptEnableCkBox.Top = deviceStatusPanel.Top;
                        printReceiptEnableCkBox.Left = bar_right - printReceiptEnableCkBox.Width - 5 * x;
                        printReceiptEnableCkBox.Top = topSubPanel.Top + (topSubPanel.Height - printReceiptEnableCkBox.Height) / 2;
                        printReceiptEnableCkBox.Left = (bar_width - printReceiptEnableCkBox.Width) / 2;
                        printReceiptEnableCkBox.BackColor = Global.panelColor;
                        printReceiptEnableCkBox.ForeColor = Color.White;
                        printReceiptEnableCkBox.Font = new Font("Tahoma", (float)10, FontStyle.Bold);

                        // The mode label shows whether the cashier runs in fast-food or dine-in
                        // mode, read once from the config at construction.
                        Label opCodeLabel = new Label();
                        topSubPanel.Controls.AddRange(new Control[] { opCodeLabel });

                        if (userConfig.isCashierForFastFood) opCodeLabel.Text = "OPMODE: FAST FOOD";
                        else opCodeLabel.Text = "OPMODE: DINE IN";

                        opCodeLabel.Width = 400;
                        opCodeLabel.AutoSize = false;
                        opCodeLabel.Top = printReceiptEnableCkBox.Top;
                        // A fixed 400 px label placed directly left of the centered check box with
                        // a 15 px gap, aligned to its top.
                        opCodeLabel.Left = printReceiptEnableCkBox.Left - opCodeLabel.Width - 3 * x;
                        opCodeLabel.BackColor = Global.panelColor;
                        opCodeLabel.ForeColor = Color.White;
                        opCodeLabel.Font = new Font("Tahoma", (float)10, FontStyle.Bold);

                        // Setup header for main dataGridViewMainDisplay
                        dataGridViewMainDisplay.ColumnHeadersHeight = 40;
                        // Rows and headers are 40 px tall, and the header height is locked after
                        // being set.
                        dataGridViewMainDisplay.RowTemplate.Height = 40;

                        int verticalScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
                        int horScrollBarHt = SystemInformation.HorizontalScrollBarHeight;

                        dataGridViewMainDisplay.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                        dataGridViewMainDisplay.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

                        dataGridViewMainDisplay.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
                        dataGridViewMainDisplay.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                        dataGridViewMainDisplay.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 6.75F, FontStyle.Regular);

                        dataGridViewMainDisplay.RowHeadersVisible = false;

                        dataGridViewMainDisplay.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                        dataGridViewMainDisplay.ScrollBars = ScrollBars.Horizontal;

                        Console.WriteLine("N col " + dataGridViewMainDisplay.ColumnCount);
                        // The grid stretches from its own Left to the right screen edge; it is
                        // later handed to the main order dialog, which hosts it.
                        int mainDataGridWidth = bar_width - dataGridViewMainDisplay.Left;
                        dataGridViewMainDisplay.Width = mainDataGridWidth;

                        // Control sizes about newORder button
                        int delta = x;
                        // Base size for the bottom-row buttons (150x100); the left-column buttons
                        // are scaled from it by the size setting below.
                        int byButtonWidth = 150;
                        int byButtonHeight = 100;

                        int space = (int)(4.0 * x);

                        Font fontSubCtlBtn = new Font("Tahoma", 14, FontStyle.Bold);

                        // The left and bottom panels start 5 px below the top bar; with the bar's
                        // Bottom at 40, botPanelTop is 45.
                        int botPanelTop = topSubPanel.Bottom + 1 * x;

                        // LARGE size is also the default when MenuDisplaceBtnSize matches none of
                        // the three options: (int)(1.5*150) - 30 = 195 wide, 125 high, 12 pt font.
                        int widthNewOrderBtn = (int)(1.5 * byButtonWidth) - 6 * delta;
                        int heightNewOrderBtn = (int)(1.25 * byButtonHeight);
                        Font TagFont = new Font("Microsoft Sans Serif", 12, FontStyle.Regular);

                        if (userConfig.MenuDisplaceBtnSize == "LARGE")
                        {
                            widthNewOrderBtn = (int)(1.5 * byButtonWidth) - 6 * delta;
                            heightNewOrderBtn = (int)(1.25 * byButtonHeight);
                            TagFont = new Font("Microsoft Sans Serif", 12, FontStyle.Regular);
                        }
                        else if (userConfig.MenuDisplaceBtnSize == "MEDIUM")
                        {
                            // MEDIUM: (int)(1.25*150) = 187, minus 30 gives 157 wide, 100 high, 10
                            // pt font.
                            widthNewOrderBtn = (int)(1.25 * byButtonWidth) - 6 * delta;
                            heightNewOrderBtn = (int)(1.00 * byButtonHeight);
                            TagFont = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
                        }
                        else if (userConfig.MenuDisplaceBtnSize == "SMALL")
                        {
                            // SMALL: 150 - 30 = 120 wide, 75 high, 8 pt font.
                            widthNewOrderBtn = (int)(1.00 * byButtonWidth) - 6 * delta;
                            heightNewOrderBtn = (int)(0.75 * byButtonHeight);
                            TagFont = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                        }

                        // The left panel is one button wide plus 5 px on each side (205 px at
                        // LARGE) and runs to 35 px above the screen bottom; at 1080 px high with
                        // botPanelTop 45 that is 1000 px.
                        int mainToolBarPanelWidth = widthNewOrderBtn + 2 * delta;
                        int mainToolBarPanelHeight = bar_height - botPanelTop - 7 * x;
                        int botPanelHeight = 120;

                        // Main menu records are loaded once here; every new-order call below
                        // passes the same array and its Length.
                        MenuMainListRec = Menu_dialog.InitMainMenu(MenuMainListRec);

                        // update dirPath with init files
                        dirPath = Utilities_dailyTicket.getCurrentDirPaths(mainDirPath, dateTimePickerTicketLog.Value);

                        Panel mainPanel = new Panel();
                        this.Controls.AddRange(new Control[] { mainPanel });
                        // The left panel holds the New Order, Call-In, Show All Orders, Pay Credit
                        // Card, Pay Cash and Show receipt buttons, stacked top to bottom.
                        panel.Top = botPanelTop;
                        panel.Left = bar_left;
                        panel.Size = new System.Drawing.Size(mainToolBarPanelWidth, mainToolBarPanelHeight);
                        panel.BackColor = Global.panelColor;
                        //------------------------------------------------------------
                        // NEW ORDER panel
                        //------------------------------------------------------------
                        Color NewOrderBtnColor = ColorTranslator.FromHtml("#4681f4");
                        Color NewOrderTagColor = Color.White;
                        Font btnFont = new Font("Tahoma", 10, FontStyle.Bold);

                        Button printTicketBtn = new Button();
                        Button divideBtn = new Button();

                        // Any instance from InitializeComponent is disposed and replaced, so only
                        // the layout and handlers assigned in this constructor apply to these four
                        // buttons.
                        if (NewOrderBtn != null) NewOrderBtn.Dispose();
                        NewOrderBtn = new Button();

                        if (NewCallInOrderBtn != null) NewCallInOrderBtn.Dispose();
                        NewCallInOrderBtn = new Button();
                        if (PayCCardBtn != null) PayCCardBtn.Dispose();
                        PayCCardBtn = new Button();

                        if (PayCashBtn != null) PayCashBtn.Dispose();
                        PayCashBtn = new Button();

                        // New Order sits 25 px below the panel's top and 5 px from its left edge.
                        panel.Controls.AddRange(new Control[] { NewOrderBtn});

                        NewOrderBtn.Font = TagFont;
                        NewOrderBtn.Size = new System.Drawing.Size(widthNewOrderBtn, heightNewOrderBtn);
                        NewOrderBtn.Left = delta;
                        NewOrderBtn.Top = 5 * delta;
                        NewOrderBtn.BackColor = ColorTranslator.FromHtml("#4681f4");
                        NewOrderBtn.ForeColor = NewOrderTagColor;
                        NewOrderBtn.Enabled = true;
                        NewOrderBtn.Visible = true;

                        NewOrderBtn.Text = "New Dine-In\r\nTake-Out\r\nOrder";
                        NewOrderBtn.TextAlign = ContentAlignment.MiddleCenter;

                        string[] populate_imageFilePath = new string[1];
                        string[] populate_url = new string[1];

                        populate_imageFilePath[0] = "appointmentImage.jpg";
                        // helpForm serves as the loader for embedded images: each left-column
                        // button puts its image name in populate_imageFilePath[0] and fetches it
                        // with the resource prefix.
                        HelpForm helpForm = new HelpForm(populate_imageFilePath, this, populate_url);

                        populate_imageFilePath[0] = "OrderNow.jpg";

                        Image image = (Image)helpForm.GetImageByName("POSRest.Resources.", populate_imageFilePath[0]);
                        // The picture takes a third of the button's width and its full height, and
                        // the text moves to the right so both fit; at LARGE size that is 65x125.
                        Bitmap resized = imageHelper.ResizeImage(image, NewOrderBtn.Width / 3, NewOrderBtn.Height);

                        NewOrderBtn.Image = resized;
                        NewOrderBtn.TextAlign = ContentAlignment.MiddleRight;
                        NewOrderBtn.ImageAlign = ContentAlignment.TopLeft;
                        // New Order flow: check the terminal, get a table number or order type,
                        // read the POS identity, reset the grid and hand it to the fast-food order
                        // screen, then lock the order and pay buttons if the order produced rows.
                        NewOrderBtn.Click += (sender, EventArgs) =>
                        {
                            orderType = "";
                            // Without a terminal connection an order may still start, but only
                            // when the configured terminal type is NONE.
                            if (isDeviceConnect(deviceConnectStatusLabel) || userConfig.CreditCardTerminalType == "NONE")
                            {
                                // "00" is kept as the table number when no table is asked for.
                                string tableNumber = "00";
                                if (userConfig.isNeedTableNumberWhenOrder)
                                {
                                    string prompt = "Grab a Table tent and enter the code or select take out order";
                                    if (userConfig.secondLanguage == "VIET") prompt += "\r\n(Lấy số bàng, bấm vào hoặc chọn take out)";

                                    // An empty result means the user backed out: orderType stays
                                    // empty and no order is created. "Take out" maps to DineOut;
                                    // any other non-empty entry is treated as a dine-in table
                                    // code.
                                    tableNumber = this.NumPadForm.Table_number(prompt, "", false);
                                    if (!string.IsNullOrEmpty(tableNumber))
                                    {
                                        if (tableNumber == "Take out") orderType = "DineOut";
                                        else orderType = "DineIn";
                                    }
                                }
                                else
                                {
                                    string prompt = "Select type of order";
                                    if (userConfig.secondLanguage == "VIET") prompt += "\r\n(Chọn hóa đơn)";

                                    // Without table numbers the order type comes straight from the
                                    // order-type dialog, and an empty answer cancels the order the
                                    // same way.
                                    orderType = this.orderType_Dialog.changeOrderTypeDialog("");
                                }

                                if (!string.IsNullOrEmpty(orderType))
                                {
                                    // POS identity defaults to an empty name and ID "1"; when the
                                    // ID file exists, its first line replaces the name and its
                                    // second line the ID.
                                    POSIDDef pOSIDDef;
                                    pOSIDDef.POSName = "";
                                    pOSIDDef.POSID = "1";

                                    string fileNamePath = "C:\\TELREVEXRest\\POSIDInfo.txt";
                                    if (File.Exists(fileNamePath))
                                    {
                                        StreamReader sr = new StreamReader(fileNamePath);
                                        pOSIDDef.POSName = sr.ReadLine();
                                        pOSIDDef.POSID = sr.ReadLine();
                                        sr.Close();
                                    }

                                    string POSName = pOSIDDef.POSName;
                                    string POSID = pOSIDDef.POSID;

                                    string OrderType = orderType;
                                    orderArrayIndex = 0;
 
                                    // The grid is emptied, unbound and given fresh columns so the
                                    // new order never mixes with rows from the ticket log or a
                                    // previous order.
                                    dataGridViewMainDisplay.Rows.Clear();
                                    dataGridViewMainDisplay.Columns.Clear();
                                    dataGridViewMainDisplay.DataSource = null;
                                    Order_functions_share.DGV_create(dataGridViewMainDisplay);

                                    // The POS name and ID are passed in the slots the Call-In
                                    // handler uses for customer name and phone, so the order
                                    // screen receives either pair in the same positions.
                                    New_FastFood_main.addNewItemBtn_Click(sender, EventArgs, dateTimePickerTicketLog, dataGridViewMainDisplay, MenuMainListRec, MenuMainListRec.Length, dirPath, POSName, POSID, OrderType, tableNumber);
                                    dataGridViewMainDisplay.Columns["Amount"].Visible = true;
                                    dataGridViewMainDisplay.Columns["PayType"].Visible = true;
                                    dataGridViewMainDisplay.Columns["OrderType"].Visible = true;

                                    // While an order has rows, both new-order buttons and both pay
                                    // buttons stay disabled; only Clear for next Order turns the
                                    // new-order buttons back on.
                                    if (dataGridViewMainDisplay.RowCount > 0)
                                    {
                                        NewOrderBtn.Enabled = false;
                                        PayCCardBtn.Enabled = false;
                                        PayCashBtn.Enabled = false;
                                        NewCallInOrderBtn.Enabled = false;
                                    }
                                }
                            }
                            else
                            {
                                sendOrderToTerminal_Flag = false;
                                MessageBox.Show("Please check the credit card connection before continuing");
                            }
                        };

                        // Call-In sits one button height plus 20 px below New Order.
                        int top = NewOrderBtn.Bottom + space;
                        panel.Controls.AddRange(new Control[] { NewCallInOrderBtn });

                        NewCallInOrderBtn.Font = TagFont;
                        NewCallInOrderBtn.Size = new System.Drawing.Size(widthNewOrderBtn, heightNewOrderBtn);
                        NewCallInOrderBtn.Left = delta;
                        NewCallInOrderBtn.Top = NewOrderBtn.Bottom + space;
                        NewCallInOrderBtn.BackColor = ColorTranslator.FromHtml("#4681f4");
                        NewCallInOrderBtn.ForeColor = NewOrderTagColor;
                        NewCallInOrderBtn.Enabled = true;
                        NewCallInOrderBtn.Visible = true;

                        NewCallInOrderBtn.Text = "New Call-In\r\nOrder";
                        NewCallInOrderBtn.TextAlign = ContentAlignment.MiddleCenter;

                        populate_imageFilePath[0] = "callin.jpg";
                        image = (Image)helpForm.GetImageByName("POSRest.Resources.", populate_imageFilePath[0]);
                        resized = imageHelper.ResizeImage(image, NewCallInOrderBtn.Width / 3, NewCallInOrderBtn.Height);

                        NewCallInOrderBtn.Image = resized;
                        NewCallInOrderBtn.TextAlign = ContentAlignment.MiddleRight;
                        NewCallInOrderBtn.ImageAlign = ContentAlignment.TopLeft;

                        // Call-In flow: prefill name and phone from caller ID when enabled, let
                        // the user confirm them, and start a Call-In order only when both fields
                        // are non-empty.
                        NewCallInOrderBtn.Click += (sender, EventArgs) =>
                        {
                            // get customerName and customerPhone
                            string customerPhone = "Unknown";
                            string customerName = "";

                            if (userConfig.useCallID)
                            {
                                // Caller ID returns "name;phone"; for "Ann;5551234" the prefill
                                // becomes name Ann and phone 5551234, and an empty result keeps
                                // the defaults.
                                string getNameAndPhone = this.Call_ID.getCustNameAndPhone(Call_ID.sp);
                                if(!string.IsNullOrEmpty(getNameAndPhone))
                                {
                                    string[] getNameAndPhoneSplit = getNameAndPhone.Split(';');
                                    customerName = getNameAndPhoneSplit[0];
                                    customerPhone = getNameAndPhoneSplit[1];
                                }
                            }

                            // The form returns a two-item list, name first and phone second,
                            // whatever the user left in the fields.
                            List<string> getNameAndPhone2 = this.CustomerNameAndPhoneForm.CustomerNameAndPhoneForm_Entry("Enter customer name and phone", customerPhone, customerName);

                            customerName = getNameAndPhone2[0];
                            customerPhone = getNameAndPhone2[1];
                            string OrderType = "Call-In";

                            orderArrayIndex = 0;
                            // Call-In orders take the table number of the first order slot instead
                            // of asking for one.
                            string TableNumber = myOrderArrayDef[orderArrayIndex].TableNumber;

                            if (!string.IsNullOrEmpty(customerName) && !string.IsNullOrEmpty(customerPhone))
                            {
                                dataGridViewMainDisplay.Rows.Clear();
                                dataGridViewMainDisplay.Columns.Clear();
                                dataGridViewMainDisplay.DataSource = null;
                                Order_functions_share.DGV_create(dataGridViewMainDisplay);

                                New_FastFood_main.addNewItemBtn_Click(sender, EventArgs, dateTimePickerTicketLog, dataGridViewMainDisplay, MenuMainListRec, MenuMainListRec.Length, dirPath, customerName, customerPhone, OrderType, TableNumber);
                            }
                            if (dataGridViewMainDisplay.RowCount > 0)
                            {
                                NewOrderBtn.Enabled = false;
                                PayCCardBtn.Enabled = false;
                                PayCashBtn.Enabled = false;
                                NewCallInOrderBtn.Enabled = false;
                            }
                        };

                        // Show All Orders goes one button height plus 20 px below Call-In.
                        top = NewCallInOrderBtn.Bottom + space;
                        top = NewCallInOrderBtn.Bottom + space;

                        panel.Controls.AddRange(new Control[] { printTicketBtn });

                        printTicketBtn.Font = TagFont;
                        printTicketBtn.Size = new System.Drawing.Size(widthNewOrderBtn, heightNewOrderBtn);
                        printTicketBtn.Left = delta;
                        printTicketBtn.Top = top;
                        printTicketBtn.BackColor = ColorTranslator.FromHtml("#4681f4"); ;
                        printTicketBtn.ForeColor = NewOrderTagColor;
                        printTicketBtn.Enabled = true;
                        printTicketBtn.Visible = true;
                        printTicketBtn.Text = "Show All \r\nOrders";
                        printTicketBtn.TextAlign = ContentAlignment.MiddleCenter;

                        populate_imageFilePath[0] = "Download_all.jpg";
                        image = (Image)helpForm.GetImageByName("POSRest.Resources.", populate_imageFilePath[0]);
                        resized = imageHelper.ResizeImage(image, printTicketBtn.Width / 3, printTicketBtn.Height);

                        printTicketBtn.Image = resized;
                        printTicketBtn.TextAlign = ContentAlignment.MiddleRight;
                        printTicketBtn.ImageAlign = ContentAlignment.TopLeft;

                        // Show All Orders runs an async dialog through an invoked Action, so the
                        // click returns while the dialog is awaited and the code after the await
                        // resumes on the UI thread.
                        printTicketBtn.Click += (sender, EventArgs) =>
                        {
                            new Action(async () =>
                            {
                                string order_number = await Upload_all_orders_dialog.UploadAll_OrdersDialog(dataGridViewMainDisplay);
                                if (!string.IsNullOrEmpty(order_number))
                                {
                                    // A non-empty order number from the dialog is pushed into the
                                    // main order panel's order-number field.
                                    Checkout_FastFood_Panel_main.setOrderNumberField(order_number);
                                }

                                if (userConfig.isCashierForFastFood)
                                {
                                    // In fast-food mode the card button shows the whole grid's
                                    // totals; with subtotal 20, tax 1.60 and fee 0.60 the last
                                    // line reads Total $22.20. The subtotal line prints the raw
                                    // number without currency formatting.
                                    totalCostDef totalCost = Checkout_utilities.estimate_bill_totals(dataGridViewMainDisplay);

                                    PayCCardBtn.Text = "Sub total " + totalCost.totalAmount +
                                            "\r\nTax " + totalCost.totalSaleTax.ToString("C2") +
                                            "\r\nCCard Fee " + totalCost.totalCreditCardFee.ToString("C2") +
                                            "\r\nTotal " + (totalCost.totalAmount + totalCost.totalSaleTax + totalCost.totalCreditCardFee).ToString("C2");
                                }

                                // Loading orders into the grid locks New Order and both pay
                                // buttons, the same as starting an order.
                                if (dataGridViewMainDisplay.RowCount > 0)
                                {
                                    NewOrderBtn.Enabled = false;
                                    PayCCardBtn.Enabled = false;
                                    PayCashBtn.Enabled = false;
                                }
                            }).Invoke();
                        };
                        //------------------------------------------------------------

                        botPanel.Width = bar_width - panel.Width - x;
                        botPanel.Height = botPanelHeight;
                        botPanel.Left = panel.Right + x;
                        botPanel.Top = panel.Bottom - botPanel.Height;
                        botPanel.BackColor = Global.panelColor;

                        //------------------------------------------------------------
                        // POS PAY FUNCTIONS button in big panel
                        // CLOSE  -  CHECKOUT  -  CLEAR
                        //------------------------------------------------------------

                        int realHeightOfMainMenuDataGrid = mainToolBarPanelHeight - botPanelHeight - x;

                        mainPanel.Size = new System.Drawing.Size(bar_width - panel.Right - x, realHeightOfMainMenuDataGrid);
                        mainPanel.Left = panel.Right + delta;
                        mainPanel.Top = panel.Top;
                        mainPanel.BackColor = System.Drawing.Color.WhiteSmoke;

                        Button btnClose = new Button();
                        Button checkOutOrderBtn = new Button();
                        Button clearNextOrderBtn = new Button();
                        Button batchOutBtn = new Button();
                        Button openDrawBtn = new Button();

                        // Close, Checkout, Clear and Bills run left to right from the bottom
                        // panel's left edge; Open Register Draw and Batch out are placed from its
                        // right edge.
                        botPanel.Controls.AddRange(new Control[] { btnClose, checkOutOrderBtn, clearNextOrderBtn, batchOutBtn, openDrawBtn });

                        btnClose.Font = fontSubCtlBtn;
                        btnClose.Size = new System.Drawing.Size(byButtonWidth, byButtonHeight);
                        btnClose.Left = delta;
                        // Bottom-row buttons are vertically centered: (120 - 100) / 2 = 10 px from
                        // the panel top.
                        btnClose.Top = (botPanel.Height - byButtonHeight) / 2;
                        btnClose.BackColor = System.Drawing.Color.Red;

                        btnClose.ForeColor = Color.White;
                        btnClose.Enabled = true;
                        btnClose.Visible = true;
                        btnClose.Text = "Close";
                        btnClose.TextAlign = ContentAlignment.MiddleCenter;

                        btnClose.Click += (sender, EventArgs) =>
                        {
                            string btn1Text = "No";
                            string btn2Text = "Yes";
                            string msg = "Are you sure you want to close/exit this page?";

                            string res = ShowMessage_Dialog.Show_msgDialog(msg, btn1Text, btn2Text);
                            if (res == btn2Text)
                            {
                                // NewOrder(0) runs before Close so the form's order state is reset
                                // while the form is still open.
                                NewOrder(0);
                                this.Close();
                            }
                        };

                        //----------------------------------------------------------
                        checkOutOrderBtn.Font = fontSubCtlBtn;
                        checkOutOrderBtn.Size = new System.Drawing.Size(byButtonWidth, byButtonHeight);
                        checkOutOrderBtn.Left = btnClose.Right + delta;
                        checkOutOrderBtn.Top = btnClose.Top;
                        checkOutOrderBtn.BackColor = System.Drawing.Color.LimeGreen;

                        checkOutOrderBtn.ForeColor = Color.White;
                        checkOutOrderBtn.Enabled = true;
                        checkOutOrderBtn.Visible = true;
                        checkOutOrderBtn.Text = "Checkout \r\n Order";
                        checkOutOrderBtn.TextAlign = ContentAlignment.MiddleCenter;

                        // Checkout clears and disables both pay buttons, asks which bill and pay
                        // type to use, and re-arms only the matching button with that bill's
                        // totals.
                        checkOutOrderBtn.Click += (sender, EventArgs) =>
                        {
                            PayCashBtn.Text = "";
                            PayCashBtn.Enabled = false;
                            PayCCardBtn.Text = "";
                            PayCCardBtn.Enabled = false;

                            checkOut_bill_info = this.Order_checkOutDialog.checkOutBtn_Dialog(dataGridViewMainDisplay);

                            // A cancelled or incomplete dialog leaves both pay buttons disabled
                            // and empty.
                            if (!string.IsNullOrEmpty(checkOut_bill_info.PayType) && !string.IsNullOrEmpty(checkOut_bill_info.Bill.Number))
                            {
                                // Stored in shared state because the pay handlers use these totals
                                // when printing and sending items to the terminal.
                                selected_bill_totalCost = Checkout_utilities.estimate_selected_bill_number_totals(dataGridViewMainDisplay, checkOut_bill_info);

                                // Pay type is matched by substring, Cash or Other first; any other
                                // value arms neither button.
                                if (checkOut_bill_info.PayType.Contains("Cash") || checkOut_bill_info.PayType.Contains("Other"))
                                {
                                    // The cash text has four lines (bill number, subtotal, tax,
                                    // total), and the cash pay handler reads the total from the
                                    // fourth one, so line order and the "$" in the total must be
                                    // kept.
                                    PayCashBtn.Text = checkOut_bill_info.Bill.Number +
                                            "\r\nSub total " + selected_bill_totalCost.totalAmount +
                                            "\r\nTax " + selected_bill_totalCost.totalSaleTax.ToString("C2") +
                                            "\r\nTotal " + (selected_bill_totalCost.totalAmount + selected_bill_totalCost.totalSaleTax).ToString("C2");
                                    PayCashBtn.Enabled = true;
                                }
                                else if (checkOut_bill_info.PayType.Contains("Credit Card"))
                                {
                                    // The fee is a percentage of the subtotal before tax: subtotal
                                    // 20.00 at 3 percent gives 0.60, and with tax 1.60 the total
                                    // shown is $22.20.
                                    double chargeFee = selected_bill_totalCost.totalAmount * userConfig.CreditCardChargeFeePercent / 100;
                                    string stringCreditCardFee = chargeFee.ToString("C2");

                                    PayCCardBtn.Text = checkOut_bill_info.Bill.Number +
                                        "\r\nSub total " + selected_bill_totalCost.totalAmount +
                                        "\r\nTax " + selected_bill_totalCost.totalSaleTax.ToString("C2") +
                                        "\r\nCCard Fee " + stringCreditCardFee +
                                        "\r\nTotal " + (selected_bill_totalCost.totalAmount + selected_bill_totalCost.totalSaleTax + chargeFee).ToString("C2");

                                    PayCCardBtn.Enabled = true;
                                }
                            }
                        };

                        //-----------------------------------------------------------------------
                        clearNextOrderBtn.Font = fontSubCtlBtn;
                        clearNextOrderBtn.Size = new System.Drawing.Size(byButtonWidth, byButtonHeight);
                        clearNextOrderBtn.Left = checkOutOrderBtn.Right + delta;
                        clearNextOrderBtn.Top = btnClose.Top;
                        clearNextOrderBtn.BackColor = ColorTranslator.FromHtml("#FFC300");

                        clearNextOrderBtn.ForeColor = Color.White;
                        clearNextOrderBtn.Enabled = true;
                        clearNextOrderBtn.Visible = true;
                        clearNextOrderBtn.Text = "Clear for next Order";
                        clearNextOrderBtn.TextAlign = ContentAlignment.MiddleCenter;

                        // Cancel asks first; on Yes the grid loses its rows, columns and binding,
                        // so the next order must rebuild columns, which both new-order handlers
                        // do.
                        clearNextOrderBtn.Click += (sender, EventArgs) =>
                        {
                            // cancelOrder
                            string btn1Text = "No";
                            string btn2Text = "Yes";
                            string msg = "Are you sure you want to cancel this order?";
                            string res = ShowMessage_Dialog.Show_msgDialog(msg, btn1Text, btn2Text);
                            if (res == btn2Text)
                            {
                                dataGridViewMainDisplay.Rows.Clear();
                                dataGridViewMainDisplay.Columns.Clear();
                                dataGridViewMainDisplay.DataSource = null;

                                // This is the only place that re-enables the new-order buttons
                                // after an order has locked them.
                                NewCallInOrderBtn.Enabled = true;
                                NewOrderBtn.Enabled = true;
                                PayCashBtn.Enabled = false;
                                PayCCardBtn.Enabled = false;
                            }

                        };

                        // One panel per bill: print, pay by card, cash or gift card, refund, tips.
                        Button billsBtn = new Button();
                        // Bills takes the size of the Clear button and sits to its right.
                        botPanel.Controls.Add(billsBtn);
                        billsBtn.Font = fontSubCtlBtn;
                        billsBtn.Size = clearNextOrderBtn.Size;
                        billsBtn.Left = clearNextOrderBtn.Right + delta;
                        billsBtn.Top = btnClose.Top;
                        billsBtn.BackColor = ColorTranslator.FromHtml("#4681f4");
                        billsBtn.ForeColor = Color.White;
                        billsBtn.Text = "Bills";
                        billsBtn.Click += (sender, EventArgs) =>
                        {
                            // The order number comes from the first row; Convert.ToInt32 requires
                            // that cell to hold a whole number.
                            if (dataGridViewMainDisplay.RowCount > 0)
                                Display_ticket_bill(dataGridViewMainDisplay, Convert.ToInt32(dataGridViewMainDisplay.Rows[0].Cells["OrderNumber"].Value));
                        };

                        //-----------------------------------------
                        top = printTicketBtn.Bottom + space;

                        // Pay Credit Card, Pay Cash and Show receipt follow Show All Orders in the
                        // left column, each sized like it and 20 px apart.
                        panel.Controls.AddRange(new Control[] { PayCCardBtn, PayCashBtn, divideBtn });
                        PayCCardBtn.Font = TagFont;
                        PayCCardBtn.Size = new System.Drawing.Size(printTicketBtn.Width, printTicketBtn.Height);
                        PayCCardBtn.Left = printTicketBtn.Left;
                        PayCCardBtn.Top = top;
                        PayCCardBtn.BackColor = ColorTranslator.FromHtml("#4681f4"); ;
                        PayCCardBtn.ForeColor = NewOrderTagColor;
                        // Both pay buttons start disabled and are enabled only by Checkout, which
                        // also fills checkOut_bill_info.
                        PayCCardBtn.Enabled = false;
                        PayCCardBtn.Visible = true;

                        PayCCardBtn.Text = "Pay        \r\n Credit Card   ";
                        PayCCardBtn.TextAlign = ContentAlignment.MiddleCenter;

                        populate_imageFilePath[0] = "pay.jpg";
                        image = (Image)helpForm.GetImageByName("POSRest.Resources.", populate_imageFilePath[0]);
                        resized = imageHelper.ResizeImage(image, PayCCardBtn.Width / 3, PayCCardBtn.Height);

                        PayCCardBtn.Image = resized;
                        PayCCardBtn.TextAlign = ContentAlignment.MiddleRight;
                        PayCCardBtn.ImageAlign = ContentAlignment.TopLeft;

                        // Credit-card flow: require a connected terminal and order rows, confirm,
                        // send the selected bill's items to the terminal, move the payment state
                        // to OKCANCEL_PROC, run the OK/Cancel step, then hand off to
                        // timerPayProcess.
                        PayCCardBtn.Click += (sender, EventArgs) =>
                        {
                            if (isDeviceConnect(deviceConnectStatusLabel))
                            {
                                if (dataGridViewMainDisplay.RowCount > 0)
                                {
                                    int nItemToPayIndex_counter = 0;
                                    for (int iBill = 0; iBill < checkOut_bill_info.Bill.ItemsList.Count; iBill++)
                                    {
                                        // Bill item entries are row indices into the grid, so they
                                        // stay valid only while the grid keeps the row order it
                                        // had at checkout.
                                        int j = checkOut_bill_info.Bill.ItemsList[iBill];
                                        if (dataGridViewMainDisplay.Rows[j].Cells["PayStatus"].Value.ToString().Trim() == "Unpaid")
                                        {
                                            nItemToPayIndex_counter++;
                                        }
                                    }

                                    string btn1Text = "No";
                                    string btn2Text = "Yes";
                                    string msg = "Are you sure you want to pay with credit card?";
                                    string res = ShowMessage_Dialog.Show_msgDialog(msg, btn1Text, btn2Text);
                                    if (res == btn2Text)
                                    {

                                        var salonTel = Appointment_Utilities.SalonRec[0].tel.Trim();
                                        var salonName = Appointment_Utilities.SalonRec[0].name.Trim();

                                        var OrderDate = DateTime.Now.ToString("yyyy-MM-dd");
                                        var OrderTime = DateTime.Now.ToShortTimeString();
 
                                        var Server = dataGridViewMainDisplay.Rows[0].Cells["Server"].Value.ToString();
                                        var ID = dataGridViewMainDisplay.Rows[0].Cells["ID"].Value.ToString();
                                        var TableNumber = dataGridViewMainDisplay.Rows[0].Cells["TableNumber"].Value.ToString();
                                        var Status = dataGridViewMainDisplay.Rows[0].Cells["OrderStatus"].Value.ToString();
                                        var OrderType = dataGridViewMainDisplay.Rows[0].Cells["OrderType"].Value.ToString();

                                        // Items are shown on the terminal before the state
                                        // changes, so the terminal display is up to date when the
                                        // OK/Cancel step runs.
                                        show_item_payByCreditCard_to_terminal(dataGridViewMainDisplay, checkOut_bill_info.Bill.ItemsList, selected_bill_totalCost);
                                        pay_procState = PAY_PROCSTATE.OKCANCEL_PROC;

                                        OKCancel_Click(null, null);

                                        // The timer is a local object: after Start the only
                                        // reference to it is the sender passed to timerPayProcess,
                                        // which fires after delayValue ms.
                                        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = delayValue };
                                        timer.Tick += new EventHandler(timerPayProcess);
                                        timer.Start();
                                    }
                                }
                            }
                            else
                            {
                                ShowMessage_Dialog.custom_messageBoxShow("Please check credit card connection.");
                            }
                        };
                        //-----------------------------------------------
                        top = PayCCardBtn.Bottom + space;

                        PayCashBtn.Font = TagFont;
                        PayCashBtn.Size = new System.Drawing.Size(printTicketBtn.Width, printTicketBtn.Height);
                        PayCashBtn.Left = PayCCardBtn.Left;
                        PayCashBtn.Top = top;
                        PayCashBtn.BackColor = ColorTranslator.FromHtml("#4681f4"); ;
                        PayCashBtn.ForeColor = NewOrderTagColor;
                        PayCashBtn.Enabled = false;
                        PayCashBtn.Visible = true;

                        PayCashBtn.Text = "Pay        \r\n Cash       ";
                        PayCashBtn.TextAlign = ContentAlignment.MiddleCenter;

                        populate_imageFilePath[0] = "PayByCash.jpg";

                        image = (Image)helpForm.GetImageByName("POSRest.Resources.", populate_imageFilePath[0]);
                        resized = imageHelper.ResizeImage(image, PayCashBtn.Width / 3, PayCashBtn.Height);

                        PayCashBtn.Image = resized;
                        PayCashBtn.TextAlign = ContentAlignment.MiddleRight;
                        PayCashBtn.ImageAlign = ContentAlignment.TopLeft;

                        // Cash flow: read the total from the button text, take cash and tips from
                        // the pad, mark the bill paid, then print and open the drawer or save the
                        // order.
                        PayCashBtn.Click += (sender, EventArgs) =>
                        {
                            // Takes the fourth text line and the part after "$": "Total $21.60"
                            // gives "21.60". It depends on the text Checkout wrote and on currency
                            // formatted with a "$" sign.
                            string totalAmountCatch = PayCashBtn.Text.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None)[3].Split(new char[] { '$' })[1];

                            string taxable = "";
                            checkOutPayCashSelectDef checkOutPayCashSelect = this.NumPadForm.payCash_Dialog(taxable, totalAmountCatch, userConfig);
                            // Cancelling the cash pad leaves the rows unpaid and the button still
                            // enabled.
                            if(!checkOutPayCashSelect.isCancel)
                            {
                                bool FlagFirstToSetTip = false;
                                for (int iBill = 0; iBill < checkOut_bill_info.Bill.ItemsList.Count; iBill++)
                                {
                                    int j = checkOut_bill_info.Bill.ItemsList[iBill];

                                    // Tips are written once, on the bill's first row: for rows [2,
                                    // 3, 5] only row 2 gets the tip, and all three become Paid
                                    // with the bill's trimmed pay type.
                                    if (!FlagFirstToSetTip)
                                    {
                                        FlagFirstToSetTip = true;
                                        dataGridViewMainDisplay.Rows[j].Cells["TipAmount"].Value = checkOutPayCashSelect.tips.ToString();
                                    }

                                    dataGridViewMainDisplay.Rows[j].Cells["PayStatus"].Value = "Paid";
                                    dataGridViewMainDisplay.Rows[j].Cells["PayType"].Value = checkOut_bill_info.PayType.Trim();
                                }


                                // When isOrderPaid reports false, the receipt for this bill is
                                // printed and the drawer opened; when it reports true, the order
                                // is saved and printed by save_order_to_datbase_and_print.
                                if (!this.Order_functions_share.isOrderPaid(dataGridViewMainDisplay))
                                {
                                    // An empty printer name or the SKIP_PRINT value turns off
                                    // receipt printing.
                                    if (!string.IsNullOrEmpty(userConfig.receiptPrinterName) && userConfig.receiptPrinterName != "SKIP_PRINT")
                                    {
                                        string ReceiptPrinterName = userConfig.receiptPrinterName;
                                        this.POS_FastFood_print_order.print_Entry(ReceiptPrinterName, dataGridViewMainDisplay, checkOut_bill_info.Bill.ItemsList, selected_bill_totalCost.totalCashAmount, selected_bill_totalCost.totalCreditCardFee, selected_bill_totalCost.cashSaleTax);
                                    }

                                    // SKIP_OPENDRAW in the drawer port setting stops the drawer
                                    // from opening after a cash payment.
                                    if (userConfig.cashDrawComport != "SKIP_OPENDRAW")
                                    {
                                        this.CashDrawer_volcora.open_cashDraw();
                                    }
                                }
                                else
                                {
                                    save_order_to_datbase_and_print();
                                }


                                // Disabled after payment so the same bill cannot be paid twice
                                // without going through Checkout again.
                                PayCashBtn.Enabled = false;
                            }
                        };

                        //-------------
                        top = PayCashBtn.Bottom + space;

                        divideBtn.Font = TagFont;
                        divideBtn.Size = new System.Drawing.Size(printTicketBtn.Width, printTicketBtn.Height);
                        divideBtn.Left = PayCCardBtn.Left;
                        divideBtn.Top = top;
                        divideBtn.BackColor = ColorTranslator.FromHtml("#4681f4"); ;
                        divideBtn.ForeColor = NewOrderTagColor;
                        divideBtn.Enabled = true;
                        divideBtn.Visible = true;
                        divideBtn.Text = "Show receipt";
                        divideBtn.TextAlign = ContentAlignment.MiddleCenter;

                        populate_imageFilePath[0] = "Receipt.jpg";
                        image = (Image)helpForm.GetImageByName("POSRest.Resources.", populate_imageFilePath[0]);
                        resized = imageHelper.ResizeImage(image, divideBtn.Width / 3, divideBtn.Height);

                        divideBtn.Image = resized;
                        divideBtn.TextAlign = ContentAlignment.MiddleRight;
                        divideBtn.ImageAlign = ContentAlignment.TopLeft;

                        // Show receipt first runs Cancel_Click, then totals the whole grid and
                        // sends every item of the current bill to the terminal display, even when
                        // the grid holds more than one bill.
                        divideBtn.Click += (sender, EventArgs) =>
                        {
                            if (dataGridViewMainDisplay.RowCount > 0) {
                                Cancel_Click(null, null);

                                totalCostDef totalCost = Checkout_utilities.estimate_bill_totals(dataGridViewMainDisplay);
                                // The item list is kept in shared form state and passed to the
                                // terminal display together with the whole-grid totals.
                                mainDGV_itemNumberList = this.Bill_receipt_funcs.count_itemList_of_thisBill(dataGridViewMainDisplay);

                                show_item_payByCreditCard_to_terminal(dataGridViewMainDisplay, mainDGV_itemNumberList, totalCost);
                            }
                        };

                        //-----------------------------------------
                        double contorlButtonNumber = 3.5;

                        openDrawBtn.Font = btnFont;
                        openDrawBtn.Size = new System.Drawing.Size(byButtonWidth, byButtonHeight);
                        // Right-aligned from the bottom panel's right edge: 3.5 * 150 = 525 plus
                        // (int)(3.5 * 5) = 17, so the drawer button's left edge is 542 px inside
                        // that edge, and Batch out follows 5 px to its right.
                        openDrawBtn.Left = botPanel.Right - (int)(contorlButtonNumber * byButtonWidth) - (int)(contorlButtonNumber * delta);
                        openDrawBtn.Top = (botPanel.Height - byButtonHeight) / 2;

                        openDrawBtn.BackColor = NewOrderBtnColor;

                        openDrawBtn.ForeColor = NewOrderTagColor;
                        openDrawBtn.Enabled = true;
                        openDrawBtn.Visible = true;
                        openDrawBtn.Text = "Open Register Draw";
                        openDrawBtn.TextAlign = ContentAlignment.MiddleCenter;

                        openDrawBtn.Click += (sender, EventArgs) =>
                        {
                            string ManagerLicensePathFile = Global.ManagerLicensePathFile;

                            // The manager record is read from the license file on every click, so
                            // a password change applies without restarting.
                            managerRecDef manager = Utilities.getManagerNameAndPassword(ManagerLicensePathFile);

                            string prompt = "Please input manager's password.";
                            string passwordValue = this.NumPadForm.Password_number(prompt, "");

                            // An empty entry is treated as a cancel; only an exact match with the
                            // stored manager password opens the drawer.
                            if (!string.IsNullOrEmpty(passwordValue))
                            {
                                if (passwordValue == manager.passWord)
                                {
                                    this.CashDrawer_volcora.open_cashDraw();
                                }
                                else
                                {
                                    MessageBox.Show("Password is incorrected");
                                }
                            }
                        };


                        batchOutBtn.Font = btnFont;
                        batchOutBtn.Size = new System.Drawing.Size(byButtonWidth, byButtonHeight);
                        batchOutBtn.Left = openDrawBtn.Left + openDrawBtn.Width + delta;
                        batchOutBtn.Top = openDrawBtn.Top;

                        batchOutBtn.BackColor = NewOrderBtnColor;

                        batchOutBtn.ForeColor = NewOrderTagColor;
                        batchOutBtn.Enabled = true;
                        batchOutBtn.Visible = true;
                        batchOutBtn.Text = "Batch out";
                        batchOutBtn.TextAlign = ContentAlignment.MiddleCenter;

                        batchOutBtn.Click += (sender, EventArgs) =>
                        {
                            // Batch out runs the daily income process, passing it the same config
                            // file path the constructor loaded.
                            this.Income_Daily_Funcs.Daily_income_Entry("C:\\TELREVEXRest\\userConfig.txt");
                        };

                        // The main panel is filled with the order dialog, given the same grid,
                        // paths and menu, so that screen and these buttons act on one shared
                        // order.
                        Checkout_FastFood_Panel_main.Checkout_order_mainDialog(mainPanel, ticketDate, dirPath, 0, dataGridViewMainDisplay, MenuMainListRec);

                        // The watchdog asks after WatchDogTimer_ms whether the order goes on.
                        NewMain_watchDogTimer.Interval = Convert.ToInt32(userConfig.WatchDogTimer_ms);
                        // Convert.ToInt32 throws on a non-numeric WatchDogTimer_ms, which the
                        // outer catch turns into a message box and leaves the timer unstarted.
                        // Unsubscribing on close keeps timer_Tick from running after the form is
                        // gone.
                        NewMain_watchDogTimer.Tick += timer_Tick;
                        FormClosed += (sender, EventArgs) => { NewMain_watchDogTimer.Stop(); NewMain_watchDogTimer.Tick -= timer_Tick; };
                        NewMain_watchDogTimer.Start();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex);
                }
            }
        }
    }
}
