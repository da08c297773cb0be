/*
 * Builds the fast-food checkout screen inside a host panel and handles the actions taken on the
 * loaded order grid. Checkout_order_mainDialog lays out a search strip and a column of action
 * buttons, moves the caller's order grid beside them, and wires handlers that save, extend, send,
 * print, split or look up the order. Cell clicks on that grid go to orderDGV_CellContentClick,
 * which reloads the menu JSON, edits the clicked cell through dialogs, pushes some edits to the
 * remote order store and recomputes each row's Amount. Searches by phone number or server ID open
 * a full-screen dialog that lists matching order headers for a chosen date and returns the picked
 * order number and date, which the search handler then loads into the main grid. The state these
 * parts share is the caller's grid, the user configuration read once per layout, and the first
 * company record in Appointment_Utilities.SalonRec.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace POSRest
{
    /// <summary>
    /// The handlers created in Checkout_order_mainDialog use this object's helper fields, so the
    /// instance stays referenced by those closures for as long as the panel's buttons and grid
    /// exist.
    /// </summary>
    class Checkout_FastFood_Panel_main
    {
        //*********** cash out order ***********
        Menu_subDGVDialog Menu_subDGVDialog = new Menu_subDGVDialog();
        DGV_utilities DGV_utilities = new DGV_utilities();
        Checkout_funcs Checkout_funcs = new Checkout_funcs();
        Global Global = new Global();
        SQL_dbTodayTicket SQL_dbTodayTicket = new SQL_dbTodayTicket();
        Checkout_split_bill_main Checkout_split_bill_main = new Checkout_split_bill_main();
        Order_functions_share Order_functions_share = new Order_functions_share();
        Password_dialog Password_dialog = new Password_dialog();
        Utilities Utilities = new Utilities();
        NumPadForm NumPadForm = new NumPadForm();
        PhoneForm PhoneForm = new PhoneForm();
        Checkout_searchDialog Checkout_searchDialog = new Checkout_searchDialog();
        Checkout_receipt_main Checkout_receipt_main = new Checkout_receipt_main();
        Menu_itemNameDialog Menu_itemNameDialog = new Menu_itemNameDialog();
        discount_funcs discount_funcs = new discount_funcs();
        refund_funcs refund_funcs = new refund_funcs();
        FileUtilities FileUtilities = new FileUtilities();
        ask_user_orderStatus_dialog ask_user_orderStatus_dialog = new ask_user_orderStatus_dialog();
        Upload_Search_Click_dialog Upload_Search_Click_dialog = new Upload_Search_Click_dialog();
        putSlave_orders putSlave_orders = new putSlave_orders();
        ToHost_deletes ToHost_deletes = new ToHost_deletes();
        Print_orderItemToKitchenPrinter Print_orderItemToKitchenPrinter = new Print_orderItemToKitchenPrinter();
        Print_orderItemToBarPrinter Print_orderItemToBarPrinter = new Print_orderItemToBarPrinter();
        Checkout_utilities Checkout_utilities = new Checkout_utilities();
        ShowMessage_Dialog ShowMessage_Dialog = new ShowMessage_Dialog();
        POS_PayAfterOrder_PrintTicket POS_PayAfterOrder_PrintTicket = new POS_PayAfterOrder_PrintTicket();
        orderType_Dialog orderType_Dialog = new orderType_Dialog();

        BigCalendarPanel_dialog BigCalendarPanel_dialog = new BigCalendarPanel_dialog();
        Appointment_Utilities Appointment_Utilities = new Appointment_Utilities(); 
        pullSlave_orders pullSlave_orders = new pullSlave_orders();
       BuildYourOwn_funcs BuildYourOwn_funcs= new BuildYourOwn_funcs();
        BuildWithOption_funcs BuildWithOption_funcs = new BuildWithOption_funcs();
        POS_FastFood_print_order POS_FastFood_print_order = new POS_FastFood_print_order();
       
        /// <summary>
        /// Only searchByOrderNumberLabel is created in this class, inside
        /// Checkout_order_mainDialog; the phone and server ID search handlers and
        /// setOrderNumberField write the found order number into it.
        /// </summary>
        private System.Windows.Forms.Label searchByOrderNumberLabel;
        private System.Windows.Forms.Label searchByPhoneNumberLabel;
        private System.Windows.Forms.Label searchByServerIDLabel;

        /// <summary>
        /// Clears the host panel and rebuilds it: a search strip on top, a narrow button column on
        /// the left and the caller's grid to its right. The grid is expected to already have its
        /// order columns (ItemName, Refund, Discount, Quanity, Size, Amount, Customize, PayType,
        /// OrderType, PayStatus and the header columns the handlers read); otherwise
        /// enableDGVColsDisplay reports an error. The method can be called again for the same
        /// panel, since it clears the panel first.
        /// </summary>
        public void Checkout_order_mainDialog(System.Windows.Forms.Panel CheckoutOrderItemPanel,
            DateTime date, 
            dirPathDef dirPath,
           int orderNumber,
           DataGridView dataGridViewMainDisplay,
           menuMainArrayDef[] menuArray)
        {
            MyCashOutDef myStruct = new MyCashOutDef();

            // The try block covers only building the layout; the click handlers run later, after
            // this method has returned, so an exception thrown inside a handler is not caught
            // here.
            try
            {
                // The configuration is read once per layout and captured by the handlers, so
                // changes to printer names or drink menu IDs in the file take effect only after
                // this method runs again.
                userConfigRecDef userConfig = FileUtilities.getUserConfig("C:\\TELREVEXRest\\userConfig.txt");   
               
                Label label = new Label();

                DataTable DT = new DataTable();
                
                System.Windows.Forms.Panel CheckoutOrderBtnPanel = new System.Windows.Forms.Panel();
                System.Windows.Forms.Panel searchArea = new System.Windows.Forms.Panel();

                Font myBtnFont = new Font("Tahoma", 10, FontStyle.Bold);
                var backColor = System.Drawing.ColorTranslator.FromHtml("#4681f4");
                var foreColor = System.Drawing.Color.White;

                var btnOrderDone = new Button();
                var closeOrderBtn = new System.Windows.Forms.Button();
                Button saveOrderBtn = new System.Windows.Forms.Button();

                System.Windows.Forms.Button addItemToOrderBtn = new System.Windows.Forms.Button();
                System.Windows.Forms.Button uploadOrderBtn = new System.Windows.Forms.Button();
                System.Windows.Forms.Button sendKitchenBarBtn = new System.Windows.Forms.Button();
                System.Windows.Forms.Button printOrderBtn = new System.Windows.Forms.Button();

                int screenRight = Screen.PrimaryScreen.Bounds.Right;
                int screenWidth = Screen.PrimaryScreen.Bounds.Width;
                int screenHeight = Screen.PrimaryScreen.Bounds.Height;
                int screenBottom = Screen.PrimaryScreen.Bounds.Bottom;
                int screenTop = Screen.PrimaryScreen.Bounds.Top;
                int screenLeft = Screen.PrimaryScreen.Bounds.Left;

                int verticalScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
                int horizontalScrollBarHeight = SystemInformation.HorizontalScrollBarHeight;

                // Layout unit: gap is the spacing in pixels, btnYgap (5 × 5 = 25) is used as the
                // horizontal space between search slots and btnXgap (4) as the number of slots
                // across the search strip.
                int gap = 5;
                int menuBtnWidth = 250;
                int menuBtnheight = 60;

                int btnYgap = 5 * gap;
                int btnXgap = 4;

                // ************** SEARCH ORDER PANEL ************
                searchArea.Top = screenTop + gap;
                searchArea.Left = screenLeft + gap;
                searchArea.Height = menuBtnheight + 20;
                searchArea.Width = CheckoutOrderItemPanel.Width - 2 * gap;
                searchArea.BackColor = System.Drawing.Color.LightBlue;
                // Width of one search slot: the strip width minus five gaps, split into four.
                // Example: a 1000-pixel strip gives (1000 − 5 × 25) / 4 = 218.
                menuBtnWidth = (searchArea.Width - (btnXgap +1)* btnYgap) / btnXgap;
                // Left edge of the first slot, centring four slots in the strip. With integer
                // division (btnXgap + 1) / 2 is 2, so the 1000-pixel example gives 500 − 2 × 218 −
                // 2 × 25 = 14.
                int startX = searchArea.Width/2 - (btnXgap / 2)*menuBtnWidth - (btnXgap+1) / 2 * btnYgap;
                // Removing the previous controls lets a repeated call rebuild the screen instead
                // of stacking a second layout on top of the first.
                CheckoutOrderItemPanel.Controls.Clear();
                CheckoutOrderItemPanel.Refresh();
                CheckoutOrderItemPanel.Controls.AddRange(new System.Windows.Forms.Control[] { searchArea });

                // *********** search btn ***********
                if (searchByOrderNumberLabel  != null)
                {
                    searchByOrderNumberLabel.Dispose();
                }
                searchByOrderNumberLabel = new Label();
                System.Windows.Forms.Button showOrderBtn = new System.Windows.Forms.Button();  // search Btn
                int searchBtnW_H = 60;
                showOrderBtn.Width = searchBtnW_H;
                showOrderBtn.Height = searchBtnW_H;
                showOrderBtn.Top = 2*gap;
                showOrderBtn.Left = startX;

                // The search icon is loaded from the embedded resources and scaled to the 60 × 60
                // button so it fills the button face.
                System.Drawing.Bitmap searchBtnImage = imageHelper.ResizeImage(
                    Utilities.GetImageByName("POSRest.Resources.", "searchICON.jpg"), showOrderBtn.Width, showOrderBtn.Height);

                showOrderBtn.BackgroundImage = (System.Drawing.Image)(searchBtnImage);

                // Search flow: the search dialog returns a type and a value; order-number searches
                // load straight into the main grid, while phone and server ID searches first let
                // the user pick one order from a list.
                showOrderBtn.Click += new System.EventHandler((System.Object sender, System.EventArgs EventArgs) =>
                {
                    // retrieve the order and populate to DGV
                    SearchDef searchType = Checkout_searchDialog.CheckoutSearchDialog();

                    // A NONE type or an empty value means the user cancelled or typed nothing, and
                    // the click does nothing.
                    if (searchType.type != SEARCH_TYPE.NONE)
                    {
                        if (!string.IsNullOrEmpty(searchType.val))
                        {
                            System.Windows.Forms.DateTimePicker dateTimePicker1 = new System.Windows.Forms.DateTimePicker();

                            if (searchType.type == SEARCH_TYPE.BY_ORDER_NUMBER)
                            {
                                string searchResult_orderNum = searchType.val;
                                // The user picks the order date from the calendar dialog; the same
                                // yyyy-MM-dd text is used for both the SQL and the remote lookup.
                                dateTimePicker1.Value = BigCalendarPanel_dialog.createMonthlyCalendarPanel_dialog();
                                string dateTimeValue = dateTimePicker1.Value.ToString("yyyy-MM-dd");

                                DateTypeDef dateUseStruct = new DateTypeDef();
                                dateUseStruct.forSQL = dateTimeValue;
                                dateUseStruct.forFireBase = dateTimeValue;
                                Upload_Search_Click_dialog.Search_orders_fromFireBase_entry(dataGridViewMainDisplay, searchResult_orderNum, dateUseStruct);
                            }
                            else if (searchType.type == SEARCH_TYPE.BY_PHONE_NUMBER )
                            {
                                // The local async function lets the handler await the selection
                                // dialog. It runs synchronously up to the await; the awaited
                                // method shows a modal dialog and returns only once that dialog
                                // closes.
                                async void yourFunction()
                                {
                                    string searchRequestID = searchType.val;  // phoneNumber

                                   userSearchSelectDef searchResult_Orderrecord =
                                        await UploadAll_Orders_byServerID_or_byTelphoneNumber_Dialog(dataGridViewMainDisplay,
                                            searchRequestID:searchRequestID);

                                    // An empty order number means the dialog was closed without
                                    // choosing "Edit it", so nothing is loaded.
                                    if (!string.IsNullOrWhiteSpace(searchResult_Orderrecord.orderNumber))
                                    {
                                        // This assigns the method's orderNumber parameter, which
                                        // the split-bill and today's-receipt handlers also
                                        // capture, so later clicks on those buttons receive this
                                        // value. The text must parse as a 16-bit integer (−32768
                                        // to 32767).
                                        orderNumber = Convert.ToInt16(searchResult_Orderrecord.orderNumber);
                                        searchByOrderNumberLabel.Text = searchResult_Orderrecord.orderNumber;

                                        // The selected row's Date cell text is passed unchanged as
                                        // both the SQL and the remote date.
                                        string dateTimeValueForSQL = searchResult_Orderrecord.Date;
                                        string dateForfireBase = searchResult_Orderrecord.Date;

                                        DateTypeDef dateUseStruct = new DateTypeDef();
                                        dateUseStruct.forSQL = dateTimeValueForSQL;
                                        dateUseStruct.forFireBase = dateForfireBase;

                                        Upload_Search_Click_dialog.Search_orders_fromFireBase_entry(
                                            dataGridViewMainDisplay, searchResult_Orderrecord.orderNumber, dateUseStruct );
                                    }
                                }

                                yourFunction();
                                                                    
                            }
                            else if (searchType.type == SEARCH_TYPE.BY_SERVER_ID)
                            {
                                // Identical to the phone branch: both call the same dialog, which
                                // compares the typed value with each order header's RequestID, so
                                // only the value the user typed differs.
                                async void yourFunction()
                                {
                                    string searchRequestID = searchType.val;  // server ID

                                    userSearchSelectDef searchResult_Orderrecord =
                                         await UploadAll_Orders_byServerID_or_byTelphoneNumber_Dialog(dataGridViewMainDisplay,
                                             searchRequestID: searchRequestID);

                                    if (!string.IsNullOrWhiteSpace(searchResult_Orderrecord.orderNumber))
                                    {
                                        orderNumber = Convert.ToInt16(searchResult_Orderrecord.orderNumber);
                                        searchByOrderNumberLabel.Text = searchResult_Orderrecord.orderNumber;
                                       
                                        string dateTimeValueForSQL = searchResult_Orderrecord.Date;
                                        string dateForfireBase = searchResult_Orderrecord.Date;

                                        DateTypeDef dateUseStruct = new DateTypeDef();
                                        dateUseStruct.forSQL = dateTimeValueForSQL;
                                        dateUseStruct.forFireBase = dateForfireBase;
                                        Upload_Search_Click_dialog.Search_orders_fromFireBase_entry(dataGridViewMainDisplay, searchResult_Orderrecord.orderNumber, dateUseStruct);
                                    }
                                }

                                yourFunction();
                            }
                        }
                    }
                });

                searchArea.Controls.AddRange(new System.Windows.Forms.Control[] { showOrderBtn });

                // Top of the button column. With the screen top at 0: the strip spans 5 to 5 + 80
                // = 85, so the column starts at 90.
                int verPanelBottom_searchPanel = searchArea.Bottom + gap;
                              
                int bla = Screen.PrimaryScreen.WorkingArea.Left;

                int menuPanWidth = 100 ;
                CheckoutOrderBtnPanel.Top = verPanelBottom_searchPanel;
                CheckoutOrderBtnPanel.Left = searchArea.Left;
             
                // Column height fills the host below the strip with three gaps to spare. Example:
                // an 800-pixel host gives 800 − 80 − 15 = 705.
                int menuPanHeghit = CheckoutOrderItemPanel.Height - searchArea.Height - 3 * gap;

                CheckoutOrderBtnPanel.Size = new System.Drawing.Size(menuPanWidth, menuPanHeghit);
                CheckoutOrderBtnPanel.BackColor = System.Drawing.Color.LightBlue;
                CheckoutOrderItemPanel.Controls.AddRange(new System.Windows.Forms.Control[] { CheckoutOrderBtnPanel });

                int menuBtnWidthh = CheckoutOrderBtnPanel.Width - 2 * gap;
                int menuBtnHeightOffset = 60;
                int tableRowTopOffset = gap;

                // The add order does not set positions; each button's Top is computed below from
                // the button above it.
                CheckoutOrderBtnPanel.Controls.AddRange(new System.Windows.Forms.Control[] { saveOrderBtn, addItemToOrderBtn, uploadOrderBtn, sendKitchenBarBtn, printOrderBtn });

                menuBtnHeightOffset = 6;

                // Six rows share the column height after seven gaps. For 705 pixels: (705 − 7 × 5)
                // / 6 = 111.67, stored as 111.
                menuBtnheight = (int)(((menuPanHeghit - (menuBtnHeightOffset + 1) * tableRowTopOffset)) / (float)menuBtnHeightOffset);

                // Centres the six rows vertically. For 705 and 111: 705 / 2 = 352 in integer
                // division, minus (int)(3 × 111) = 333, minus (int)(3.5 × 5) = 17, gives 2; the
                // buttons then start at 2, 118, 234, 350, 466 and 582.
                int menuBtnStartY = (int)(menuPanHeghit / 2 - (int)(menuBtnHeightOffset / 2.0 * menuBtnheight) - (int)((menuBtnHeightOffset + 1) / 2.0 * tableRowTopOffset));

                // ***** save btn ********  
                saveOrderBtn.Font = myBtnFont;
                saveOrderBtn.Size = new System.Drawing.Size(menuBtnWidthh, menuBtnheight);
                saveOrderBtn.Left = gap;
                saveOrderBtn.Top = menuBtnStartY;
                saveOrderBtn.BackColor = Color.Teal;
                saveOrderBtn.ForeColor = foreColor;
                saveOrderBtn.Text = "Save && Pay Later";
                saveOrderBtn.TextAlign = ContentAlignment.MiddleCenter;

                // Save && Pay Later: accepted only when the grid has rows and the order's pay type
                // equals Global.payTypeArray[1]; otherwise a message explains why nothing was
                // saved.
                saveOrderBtn.Click += new System.EventHandler((System.Object sender, System.EventArgs EventArgs) =>
                {
                    
                    if (dataGridViewMainDisplay.RowCount > 0)
                    {
                        string payType = Checkout_utilities.Get_order_payType(dataGridViewMainDisplay);
                        
                        if (payType == Global.payTypeArray[1].payType)  // "Unpaid"
                        {
                            string val1 = "No";
                            string val2 = "Yes";

                            string messageStr = "Are you sure you want to save this order?";

                            if (ShowMessage_Dialog.Show_msgDialog(messageStr, val1, val2) == val2)
                            {
                                // Every row gets the "Save" status before the grid is written out,
                                // so each saved item carries it.
                                for (int i = 0; i < dataGridViewMainDisplay.RowCount; i++)
                                {   
                                    dataGridViewMainDisplay.Rows[i].Cells["OrderStatus"].Value = "Save";
                                }

                                // Sends the whole grid, together with the configuration read when
                                // the layout was built, to the realtime store.
                                Order_functions_share.save_newOrder_DGV_to_realtimeDB(dataGridViewMainDisplay, userConfig);

                                return;
                            }
                        }
                        else
                        {
                            ShowMessage_Dialog.custom_messageBoxShow("Save only use for unpaid order");
                            return;
                        }
                    }
                    else
                    {
                        ShowMessage_Dialog.custom_messageBoxShow("Please load the unpay order before save");
                        return;
                    }
                });

                // ***********  +item ************
                addItemToOrderBtn.Font = myBtnFont;
                addItemToOrderBtn.Size = new System.Drawing.Size(menuBtnWidthh, menuBtnheight);
                addItemToOrderBtn.Left = saveOrderBtn.Left;
                addItemToOrderBtn.Top = saveOrderBtn.Bottom + tableRowTopOffset;
                addItemToOrderBtn.BackColor = System.Drawing.ColorTranslator.FromHtml("#6b5b95");
                addItemToOrderBtn.ForeColor = foreColor;
                addItemToOrderBtn.Text = "+ item";
                addItemToOrderBtn.TextAlign = ContentAlignment.MiddleCenter;
                // + item: opens the main menu form in addition mode for a loaded order that
                // isOrderPaid reports as unpaid.
                addItemToOrderBtn.Click += new System.EventHandler((System.Object sender, System.EventArgs EventArgs) =>
                {
                    if (dataGridViewMainDisplay.RowCount > 0)
                    {
                        bool orderPaid = Order_functions_share.isOrderPaid(dataGridViewMainDisplay);

                        if (!orderPaid)
                        {
                            DateTimePicker myDate = new DateTimePicker();
                            myDate.Value = date;

                            int totalDefItem = menuArray.Length;

                            // The order header comes from row 0; any of these cells holding null
                            // would make ToString throw, and here that exception is not caught by
                            // the layout's try block.
                            string orderType = dataGridViewMainDisplay.Rows[0].Cells["OrderType"].Value.ToString();
                            string nserver = dataGridViewMainDisplay.Rows[0].Cells["Server"].Value.ToString();
                            string nID = dataGridViewMainDisplay.Rows[0].Cells["ID"].Value.ToString();
                            string nTable = dataGridViewMainDisplay.Rows[0].Cells["TableNumber"].Value.ToString();

                            // The form receives the live grid, the menu array, the session date
                            // and the order's type, server, ID and table values taken from row 0.
                            mainMenuForm form2 = new mainMenuForm(menuArray, totalDefItem, dataGridViewMainDisplay, myDate, dirPath,
                                REQUEST_TYPE.ADDITION_ITEM, orderType, nserver, nID, nTable);

                            // ShowDialog blocks this handler until the menu form closes.
                            form2.ShowDialog();
                        }
                        else
                        {
                            ShowMessage_Dialog.custom_messageBoxShow("Only uses with unpaid order");
                        }
                    }
                    else
                    {
                        ShowMessage_Dialog.custom_messageBoxShow("Please load the unpay order first");
                    }
                });

                // ***** Send to kitchen ********  
                sendKitchenBarBtn.Font = myBtnFont;
                sendKitchenBarBtn.Size = new System.Drawing.Size(menuBtnWidthh, menuBtnheight);
                sendKitchenBarBtn.Left = addItemToOrderBtn.Left;
                sendKitchenBarBtn.Top = addItemToOrderBtn.Bottom + tableRowTopOffset;
                sendKitchenBarBtn.BackColor = Color.Red;
                sendKitchenBarBtn.ForeColor = foreColor;
                sendKitchenBarBtn.Text = "Send to kitchen && to bar";
                sendKitchenBarBtn.TextAlign = ContentAlignment.MiddleCenter;
                // Send to kitchen && to bar: after a Yes confirmation, prints the order to the
                // kitchen and bar printers, each only when that printer is configured and the
                // order has items for it.
                sendKitchenBarBtn.Click += new System.EventHandler((System.Object sender, System.EventArgs EventArgs) =>
                {
                    if (dataGridViewMainDisplay.RowCount > 0)
                    {
                        string val1 = "No";
                        string val2 = "Yes";

                        string messageStr = "Are you sure you want to send this order?";

                        if (ShowMessage_Dialog.Show_msgDialog(messageStr, val1, val2) == val2)
                        {
                            // Builds the drink menu ID list from the comma-separated setting,
                            // trimming entries and dropping empty ones. Example: " 3, ,7" gives
                            // ["3", "7"].
                            string[] data = userConfig.drinkMainMenuID.Split(',');
                            List<string> extractedMenuIDList_drink = new List<string>();

                            for (int i = 0; i < data.Length; i++)
                            {
                                if (!string.IsNullOrEmpty(data[i].Trim()))
                                {
                                    extractedMenuIDList_drink.Add(data[i].Trim());
                                }
                            }

                            // The printer name "SKIP_PRINT" turns this printer off; the kitchen
                            // check also receives the drink ID list and prints only when the order
                            // has kitchen items.
                            if (userConfig.atKitchenPrinterName != "SKIP_PRINT" && 
                                Print_orderItemToKitchenPrinter.checkToSeeIfOrderHasKitchenMenu(dataGridViewMainDisplay, extractedMenuIDList_drink))
                            {
                                string printerName = userConfig.atKitchenPrinterName;
                                Print_orderItemToKitchenPrinter.Print_Entry(printerName, dataGridViewMainDisplay, extractedMenuIDList_drink, true);
                            }

                            // Same rule for the bar printer; the two Print_Entry calls differ only
                            // in the printer, the check used and the final flag (true for kitchen,
                            // false for bar).
                            if (userConfig.atBarPrinterName != "SKIP_PRINT" &&
                                Print_orderItemToBarPrinter.checkToSeeIfOrderHasBarMenu(dataGridViewMainDisplay, extractedMenuIDList_drink))
                            {
                                string printerName = userConfig.atBarPrinterName;
                                Print_orderItemToBarPrinter.Print_Entry(printerName, dataGridViewMainDisplay, extractedMenuIDList_drink, false);
                            }
                        }
                    }
                    else
                    {
                        ShowMessage_Dialog.custom_messageBoxShow("Load order before print");
                    }
                });

                // ***** print ********  
                printOrderBtn.Font = myBtnFont;
                printOrderBtn.Size = new System.Drawing.Size(menuBtnWidthh, menuBtnheight);
                printOrderBtn.Left = addItemToOrderBtn.Left;
                printOrderBtn.Top = sendKitchenBarBtn.Bottom + tableRowTopOffset;
                printOrderBtn.BackColor = Color.DeepPink;
                printOrderBtn.ForeColor = foreColor;
                
                printOrderBtn.Text = "Print order";
                printOrderBtn.TextAlign = ContentAlignment.MiddleCenter;
                // Print order: prints the ticket to the receipt printer after a Yes confirmation.
                printOrderBtn.Click += new System.EventHandler((System.Object sender, System.EventArgs EventArgs) =>
                {
                    if (dataGridViewMainDisplay.RowCount > 0)
                    {
                        // When the receipt printer name is empty or "SKIP_PRINT" the click does
                        // nothing and shows no message.
                        if (!string.IsNullOrEmpty(userConfig.receiptPrinterName) &&
                            userConfig.receiptPrinterName != "SKIP_PRINT")
                        {
                            string val1 = "No";
                            string val2 = "Yes";

                            string messageStr = "Are you sure you want to print this order?";

                            if (ShowMessage_Dialog.Show_msgDialog(messageStr, val1, val2) == val2)
                            {
                                // The ticket header comes from the first company record; SalonRec
                                // must hold at least one entry with non-null fields, or the index
                                // or Trim call throws.
                                POS_PayAfterOrder_PrintTicket.Info.CompanyName = POSRest.Appointment_Utilities.SalonRec[0].name.Trim();
                                POS_PayAfterOrder_PrintTicket.Info.Address = POSRest.Appointment_Utilities.SalonRec[0].address.Trim();
                                POS_PayAfterOrder_PrintTicket.Info.City = POSRest.Appointment_Utilities.SalonRec[0].city.Trim();
                                POS_PayAfterOrder_PrintTicket.Info.State = POSRest.Appointment_Utilities.SalonRec[0].state.Trim();
                                POS_PayAfterOrder_PrintTicket.Info.ZipCode = POSRest.Appointment_Utilities.SalonRec[0].zifCode.Trim();
                                POS_PayAfterOrder_PrintTicket.Info.CompanyTel = POSRest.Appointment_Utilities.SalonRec[0].tel.Trim();

                                // Date, order number and table come from row 0, which the code
                                // treats as the order's header.
                                POS_PayAfterOrder_PrintTicket.Info.TicketDate = dataGridViewMainDisplay.Rows[0].Cells["Date"].Value.ToString().Trim();
                                POS_PayAfterOrder_PrintTicket.Info.TicketNo = dataGridViewMainDisplay.Rows[0].Cells["OrderNumber"].Value.ToString().Trim();
                                POS_PayAfterOrder_PrintTicket.Info.TableNo = dataGridViewMainDisplay.Rows[0].Cells["TableNumber"].Value.ToString().Trim();
                                // The ticket keeps a reference to the live grid rather than a
                                // snapshot, so Print reads the rows as they are when it runs.
                                POS_PayAfterOrder_PrintTicket.Info.itemDGV = dataGridViewMainDisplay;

                                string printerName = userConfig.receiptPrinterName;

                                POS_PayAfterOrder_PrintTicket.Print(printerName);
                            }
                        }
                    }
                    else
                    {
                        ShowMessage_Dialog.custom_messageBoxShow("Please upload the order before print.");
                    }
                });

                // ***** split bill and today's receipt ********
                Button splitBillBtn = new Button();
                Button viewBillsBtn = new Button();
                CheckoutOrderBtnPanel.Controls.AddRange(new System.Windows.Forms.Control[] { splitBillBtn, viewBillsBtn });
                // The two extra buttons share font, size, column position and colours; only their
                // Top, text and handler differ below.
                foreach (Button billBtn in new Button[] { splitBillBtn, viewBillsBtn })
                {
                    billBtn.Font = myBtnFont;
                    billBtn.Size = new System.Drawing.Size(menuBtnWidthh, menuBtnheight);
                    billBtn.Left = printOrderBtn.Left;
                    billBtn.BackColor = backColor;
                    billBtn.ForeColor = foreColor;
                }
                splitBillBtn.Top = printOrderBtn.Bottom + tableRowTopOffset;
                splitBillBtn.Text = "Split bill";
                // The lambdas capture the orderNumber variable, not its value at this point, so an
                // order number found by a phone or server ID search is what these handlers pass.
                splitBillBtn.Click += (sender, EventArgs) => splitBills_Click(dirPath, dataGridViewMainDisplay, orderNumber);
                viewBillsBtn.Top = splitBillBtn.Bottom + tableRowTopOffset;
                viewBillsBtn.Text = "Today's receipt";
                viewBillsBtn.Click += (sender, EventArgs) => viewBills_Click(dirPath, dataGridViewMainDisplay, orderNumber);

                // ************ Save and close button *********
                btnOrderDone.Text = "Save";
				btnOrderDone.Font = myBtnFont;
				btnOrderDone.BackColor = System.Drawing.Color.Blue;
				btnOrderDone.ForeColor = System.Drawing.Color.White;

				btnOrderDone.Click += new System.EventHandler((System.Object sender, System.EventArgs EventArgs) =>
				{
                    
                   
				});

				closeOrderBtn.Text = "Close";
                closeOrderBtn.Font = myBtnFont;
                closeOrderBtn.BackColor = System.Drawing.Color.Red;
                closeOrderBtn.ForeColor = System.Drawing.Color.White;

                btnOrderDone.DialogResult = DialogResult.OK;
                closeOrderBtn.DialogResult = DialogResult.Cancel;

                // The grid takes the same top and height as the button column and sits two gaps to
                // its right.
                dataGridViewMainDisplay.Top = CheckoutOrderBtnPanel.Top;
                dataGridViewMainDisplay.Left = CheckoutOrderBtnPanel.Right + 2 * gap;
                // With no new-row placeholder, RowCount counts only real order rows, which the
                // RowCount > 0 checks in every handler depend on.
                dataGridViewMainDisplay.AllowUserToAddRows = false;

                // Example: a 1280-pixel host and a 17-pixel scrollbar give 1280 − 100 − 5 − 17 =
                // 1158.
                dataGridViewMainDisplay.Width = CheckoutOrderItemPanel.Width - CheckoutOrderBtnPanel.Width - gap - verticalScrollBarWidth;
                dataGridViewMainDisplay.Height = CheckoutOrderBtnPanel.Height;

                // adjust the column header
                dataGridViewMainDisplay.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                dataGridViewMainDisplay.ColumnHeadersHeight = 60;
                dataGridViewMainDisplay.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
                dataGridViewMainDisplay.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                dataGridViewMainDisplay.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 9.75f, FontStyle.Regular);
                dataGridViewMainDisplay.RowHeadersVisible = false;
                dataGridViewMainDisplay.ScrollBars = ScrollBars.Both;

                // The grid stays hidden while enableDGVColsDisplay resets the column visibility,
                // and is shown again after.
                dataGridViewMainDisplay.Visible = false;

                int buttonWidth = 200;
                int buttonHeight = 45;
                int top_offset = 2 * gap;
                int buttonTop = top_offset;
                int btnMargin = 60;
                int capacityFormCenter = CheckoutOrderItemPanel.Width / 2 - buttonWidth / 2;
              
                btnOrderDone.SetBounds(capacityFormCenter, buttonTop, buttonWidth, buttonHeight);
                capacityFormCenter = capacityFormCenter + buttonWidth + (int)(btnMargin*0.5f);
                closeOrderBtn.SetBounds(capacityFormCenter, buttonTop, buttonWidth, buttonHeight);
                closeOrderBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

                // Adding the grid here makes it a child of the checkout panel; searchArea was
                // already added at the start.
                CheckoutOrderItemPanel.Controls.AddRange(new System.Windows.Forms.Control[] { searchArea, dataGridViewMainDisplay});
                // Routes cell clicks to orderDGV_CellContentClick with the run's directory paths
                // and grid.
                dataGridViewMainDisplay.CellContentClick += (sender, e) => orderDGV_CellContentClick(sender, e, dirPath, dataGridViewMainDisplay);

                // clear the field before using
                myStruct.ntable = new List<string>();
                myStruct.nticket = new List<string>();

                enableDGVColsDisplay(dataGridViewMainDisplay);
                dataGridViewMainDisplay.Visible = true;

                CheckoutOrderItemPanel.BackColor = System.Drawing.ColorTranslator.FromHtml("#f0a04d"); ;

                // Recomputes each row's Amount from its own cells and stores it as currency text
                // with two decimals; 12.5 shows as "$12.50" under a US-English culture.
                if (dataGridViewMainDisplay.RowCount > 0)
                {
                    for (int i = 0; i < dataGridViewMainDisplay.RowCount; i++)
                    {
                        DataGridViewRow row = dataGridViewMainDisplay.Rows[i];
                        dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value = Checkout_funcs.getDGVRow_totalItemCost(row).ToString("C2");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the layout is shown to the user and leaves the panel
                // as it was built up to that point.
                System.Windows.Forms.MessageBox.Show("Error " + ex);
            }
        }

        /// <summary>
        /// Edits one clicked cell of the order grid. Unpaid rows route by column to a dialog for
        /// that field; paid rows accept only the Refund column. Afterwards the Amount of every row
        /// is recomputed. The row and column come from the grid's current cell, not from e, and the
        /// row's MenuID must have the form "main,sub" with both parts indexing into the menu JSON.
        /// </summary>
        public void orderDGV_CellContentClick(object sender, DataGridViewCellEventArgs e, dirPathDef dirPath, DataGridView CheckoutOrderDGV )
        {
            try
            {
                List<SubMenu> subMyMenuList;
                // The menu is read from disk on every click, so edits to the JSON file apply to
                // the next click; a missing or malformed file throws into the catch below.
                MenuRoot myMenu = parse_subMenu();
                // Remote updates are addressed by the first company record's phone and name and by
                // today's date in yyyy-MM-dd form.
                string currentRequestID = POSRest.Appointment_Utilities.SalonRec[0].tel.Trim();
                string currentRequestName = POSRest.Appointment_Utilities.SalonRec[0].name.Trim();
                string orderDate = DateTime.Now.ToString("yyyy-MM-dd");

                // e.RowIndex is −1 for a column header click, which this skips along with an empty
                // grid.
                if (CheckoutOrderDGV.Rows.Count > 0  && e.RowIndex >= 0)
                {
                    int focusCol = DGV_utilities.getCurrentCellColumnIndex(CheckoutOrderDGV);
                    int focusRow = DGV_utilities.getCurrentCellRowIndex(CheckoutOrderDGV);

                    // MenuID holds the two menu indexes. Example: "3,2" selects Menu[3].SubMenu
                    // and item 2 of that list; text with no comma makes arrayMenuID[1] throw.
                    string currentMenuID = CheckoutOrderDGV.Rows[focusRow].Cells["MenuID"].Value.ToString();
                    string[] arrayMenuID = currentMenuID.Split(',');

                    int current_MainManuIndex = Convert.ToInt32(arrayMenuID[0].Trim());
                    int current_SubMenuIndex = Convert.ToInt32(arrayMenuID[1].Trim());
                    subMyMenuList = myMenu.Menu[current_MainManuIndex].SubMenu;

                    // if the order is paid, only the "Refund" column can change
                    var payStatus = CheckoutOrderDGV.Rows[focusRow].Cells["PayStatus"].Value.ToString();
                    if (payStatus.Contains("Unpaid"))
                    {
                        if (focusCol == CheckoutOrderDGV.Columns["Remove"].Index)
                        {
                            if (MessageBox.Show("Are you sure you want to remove this item?", "Confirm",
                                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // The row is removed locally first, and the remaining grid is then
                                // sent so the remote item list matches the rows that remain.
                                CheckoutOrderDGV.Rows.RemoveAt(focusRow);
                                CheckoutOrderDGV.EndEdit();
                                CheckoutOrderDGV.Refresh();
                                // delete a record on the cloud as well 
                                Order_functions_share.Network_delete_and_updateNewItemList(CheckoutOrderDGV);
                            }
                        }
                        else if (focusCol == CheckoutOrderDGV.Columns["Size"].Index)
                        {
                            string currentSizeCmb = CheckoutOrderDGV.Rows[focusRow].Cells["Size"].Value.ToString();
                            string bYOItemID = "500" + "," + "1";

                            // Size changes are offered only to plain menu items: not the "500,1"
                            // item and not items with a build-your-own or build-with-option entry.
                            if (currentMenuID != bYOItemID && subMyMenuList[current_SubMenuIndex].BuildYourOwn_Entry == null
                                && subMyMenuList[current_SubMenuIndex].BuildWithOption_Entry == null)
                            {  
                                subMyMenuList = myMenu.Menu[current_MainManuIndex].SubMenu;
                                string selectedSize = Menu_subDGVDialog.changeSizeDialog(subMyMenuList, current_SubMenuIndex,
                                                currentSizeCmb);

                                CheckoutOrderDGV.Rows[focusRow].Cells["Size"].Value = selectedSize;

                                // update to network
                                var orderNum = CheckoutOrderDGV.Rows[focusRow].Cells["OrderNumber"].Value.ToString();
                                var itemNum = focusRow.ToString();

                                // The cost is computed after the new size has been written to the
                                // cell, so it reflects the new price.
                                double itemCost = Checkout_funcs.getDGVRow_totalCost(CheckoutOrderDGV, focusRow);
                                string ammount = itemCost.ToString("C2");

                                List<updateFieldListDef> updateFieldList = new List<updateFieldListDef>();
                                // updateFieldListDef is a struct (its fields are assigned before
                                // any new), so each Add stores a copy and reusing aStruct for
                                // Amount leaves the Size entry unchanged.
                                updateFieldListDef aStruct;

                                aStruct.fieldName = "Size";
                                aStruct.fieldValue = selectedSize;
                                updateFieldList.Add(aStruct);

                                aStruct.fieldName = "Amount";
                                aStruct.fieldValue = ammount;
                                updateFieldList.Add(aStruct);

                                // Rows whose OrderNumber is "000" are changed only in the grid; no
                                // remote update is sent for them.
                                if (orderNum != "000")
                                {
                                    putSlave_orders.update_itemList(currentRequestID, currentRequestName, orderDate, orderNum, itemNum, updateFieldList);

                                }
                            }
                              
                        }
                        else if (focusCol == CheckoutOrderDGV.Columns["ItemName"].Index)
                        {
                            string currentSizeCmb = CheckoutOrderDGV.Rows[focusRow].Cells["Size"].Value.ToString();

                            string bYOItemID = "500" + "," + "1";

                            if (subMyMenuList[current_SubMenuIndex].BuildYourOwn_Entry != null)
                            {
                                subMyMenuList = myMenu.Menu[current_MainManuIndex].SubMenu;

                                BYO_selectDef myBYO_selectStruct = BuildYourOwn_funcs.BYO_Entry_Dialog(subMyMenuList[current_SubMenuIndex], CheckoutOrderDGV);

                                // An empty type from the dialog means no selection, and the row is
                                // left unchanged.
                                if (!string.IsNullOrEmpty(myBYO_selectStruct.type  ))
                                {
                                    // The size label uses the item's last Size entry plus the
                                    // dialog's price. Example: a last size type "Large" with price
                                    // 9.5 gives "Large, $9.5".
                                    int sizeInd = subMyMenuList[current_SubMenuIndex].Size.Count - 1;
                                    CheckoutOrderDGV.Rows[focusRow].Cells["Size"].Value = subMyMenuList[current_SubMenuIndex].Size[sizeInd].type + ", $" + myBYO_selectStruct.price;
                                    // Only the first line of the menu name is kept, and the chosen
                                    // option is added as a second line. Example: "Bowl\r\nRice"
                                    // with type "Chicken" becomes "Bowl\r\nChicken".
                                    string subNameOriginal = subMyMenuList[current_SubMenuIndex].NameSub.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None)[0];
                                    CheckoutOrderDGV.Rows[focusRow].Cells["ItemName"].Value = subNameOriginal + "\r\n" + myBYO_selectStruct.type;
                                }
                            }
                           else  if (subMyMenuList[current_SubMenuIndex].BuildWithOption_Entry != null)
                            {
                                subMyMenuList = myMenu.Menu[current_MainManuIndex].SubMenu;

                                BWO_selectDef myBWO_selectStruct = BuildWithOption_funcs.BWO_Entry_Dialog(subMyMenuList[current_SubMenuIndex], CheckoutOrderDGV);
                                if (!string.IsNullOrEmpty(myBWO_selectStruct.type))
                                {
                                    int sizeInd = subMyMenuList[current_SubMenuIndex].Size.Count - 1;
                                    CheckoutOrderDGV.Rows[focusRow].Cells["Size"].Value = subMyMenuList[current_SubMenuIndex].Size[sizeInd].type + ", $" + myBWO_selectStruct.price;
                                    string subNameOriginal = subMyMenuList[current_SubMenuIndex].NameSub.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None)[0];
                                    CheckoutOrderDGV.Rows[focusRow].Cells["ItemName"].Value = subNameOriginal + "\r\n" + myBWO_selectStruct.type;
                                }
                            }
                            else if (currentMenuID != bYOItemID)
                            {
                                subMyMenuList = myMenu.Menu[current_MainManuIndex].SubMenu;

                                // Finds which size entry matches the cell text "type, price" so
                                // the dialog opens on it. A text with no match leaves index 0; if
                                // several match, the last one wins.
                                int index = 0;
                                for (int i = 0; i < subMyMenuList[current_SubMenuIndex].Size.Count; i++)
                                {
                                    string str = subMyMenuList[current_SubMenuIndex].Size[i].type + ", " + subMyMenuList[current_SubMenuIndex].Size[i].price;
                                    if (currentSizeCmb == str)
                                    {
                                        index = i;
                                    }
                                }

                                itemNameDef myitemName = Menu_itemNameDialog.ChangeItemName_Click_Dialog(myMenu, current_MainManuIndex,
                                                          subMyMenuList, current_SubMenuIndex, index);

                                // The row is updated only when the dialog returns all four values;
                                // a cancelled or partly filled result leaves MenuID, ItemName and
                                // Size unchanged.
                                if (!string.IsNullOrEmpty(myitemName.mainMenuName) && !string.IsNullOrEmpty(myitemName.subMenuName) &&
                                    !string.IsNullOrEmpty(myitemName.menuID) && !string.IsNullOrEmpty(myitemName.sizeAndPrice))
                                {
                                    CheckoutOrderDGV.Rows[focusRow].Cells["MenuID"].Value = myitemName.menuID;
                                    CheckoutOrderDGV.Rows[focusRow].Cells["ItemName"].Value = myitemName.subMenuName;
                                    CheckoutOrderDGV.Rows[focusRow].Cells["Size"].Value = myitemName.sizeAndPrice;
                                }

                                var orderNum = CheckoutOrderDGV.Rows[focusRow].Cells["OrderNumber"].Value.ToString();
                                var itemNum = focusRow.ToString();

                                double itemCost = Checkout_funcs.getDGVRow_totalCost(CheckoutOrderDGV, focusRow);
                                string ammount = itemCost.ToString("C2");
                            }
                        }
                        else if (focusCol == CheckoutOrderDGV.Columns["Quanity"].Index)
                        {
                            // The value the quantity dialog returns replaces the cell text.
                            string currentQuanity = CheckoutOrderDGV.Rows[focusRow].Cells["Quanity"].Value.ToString();
                            string prevQuanity = Menu_subDGVDialog.changeQuanityDialog(currentQuanity);
                            CheckoutOrderDGV.Rows[focusRow].Cells["Quanity"].Value = prevQuanity;

                            var orderNum = CheckoutOrderDGV.Rows[focusRow].Cells["OrderNumber"].Value.ToString();
                            var itemNum = focusRow.ToString();

                            double itemCost = Checkout_funcs.getDGVRow_totalCost(CheckoutOrderDGV, focusRow);
                            string ammount = itemCost.ToString("C2");

                            List<updateFieldListDef> updateFieldList = new List<updateFieldListDef>();
                            updateFieldListDef aStruct;

                            aStruct.fieldName = "Quanity";
                            aStruct.fieldValue = prevQuanity;
                            updateFieldList.Add(aStruct);

                            aStruct.fieldName = "Amount";
                            aStruct.fieldValue = ammount;
                            updateFieldList.Add(aStruct);
                        }
                        else if (focusCol == CheckoutOrderDGV.Columns["BillNumber"].Index)
                        {
                            // The current bill number, the grid and the item name are passed so
                            // the dialog can show them; its return value becomes the row's
                            // BillNumber.
                            string currentBillNumber = DGV_utilities.geDGVCell_returnNULL_if_Empty(CheckoutOrderDGV.Rows[focusRow].Cells["BillNumber"]);
                            string itemName = CheckoutOrderDGV.Rows[focusRow].Cells["ItemName"].Value.ToString();
                            string prevBillNumber = Menu_subDGVDialog.changeBillNumberDialog(currentBillNumber, CheckoutOrderDGV, itemName);
                            CheckoutOrderDGV.Rows[focusRow].Cells["BillNumber"].Value = prevBillNumber;

                            var orderNum = CheckoutOrderDGV.Rows[focusRow].Cells["OrderNumber"].Value.ToString();
                            var itemNum = focusRow.ToString();

                            List<updateFieldListDef> updateFieldList = new List<updateFieldListDef>();
                            updateFieldListDef aStruct;

                            aStruct.fieldName = "BillNumber";
                            aStruct.fieldValue = prevBillNumber;
                            updateFieldList.Add(aStruct);
                        }
                        else if (focusCol == CheckoutOrderDGV.Columns["Discount"].Index)
                        {
                            // The discount dialog works on this row only, because
                            // isApplyToSelectedItem is true; it gets the previous discount text as
                            // the starting value.
                            string prevDiscount = CheckoutOrderDGV.Rows[focusRow].Cells["Discount"].Value.ToString();

                            var currenRow = focusRow;
                            bool isApplyToSelectedItem = true;
                            discount_funcs.Apply_toIndividualOrAll_discountDialog(prevDiscount, CheckoutOrderDGV, currenRow, isApplyToSelectedItem);
                        }
                        else if (focusCol == CheckoutOrderDGV.Columns["Refund"].Index)
                        {
                            // Refunds are refused while the row's status contains "Unpaid".
                            MessageBox.Show("Refund uses for the paid order only");
                        }
                        else if (focusCol == CheckoutOrderDGV.Columns["Customize"].Index)
                        {
                            int mainMenuIndex = Convert.ToInt32(arrayMenuID[0].Trim());
                            int subMenuIndex = Convert.ToInt32(arrayMenuID[1].Trim());

                            // An int followed by a string concatenates, so this builds the same
                            // "500,1" text as the string form used in the branches above.
                            string BYOID_text = 500 + "," + 1;     //ID = 500

                            if (currentMenuID != BYOID_text)
                            {
                                subMyMenuList = myMenu.Menu[mainMenuIndex].SubMenu;
                                // The note dialog gets the item's no-ingredient list and the
                                // ingredients of its first BuildYourOwnIngredient entry, so that
                                // list must have at least one entry.
                                BuildYourOwnNoIngredient[] buildYourOwnNoIngredient = subMyMenuList[subMenuIndex].BuildYourOwnNoIngredient;
                                List<Ingredient> ingredient = subMyMenuList[subMenuIndex].BuildYourOwnIngredient[0].Ingredient;
                                List<string> noIngredientLabelsList = new List<string> { "No:", "Extra:", "Special Note:" };
                                List<string> inputList = Checkout_funcs.getDGVSpecialNote_fields(CheckoutOrderDGV.Rows[focusRow]); // CheckoutOrderDGV
                                List<string> outputList = Menu_subDGVDialog.changeSpecialNoteDialog(buildYourOwnNoIngredient, ingredient,
                                    inputList, noIngredientLabelsList);

                                // The dialog's first three outputs (No, Extra, Special Note) are
                                // joined one per line into the Customize cell, so it must return
                                // at least three strings.
                                CheckoutOrderDGV.Rows[focusRow].Cells["Customize"].Value = outputList[0] + "\r\n" + outputList[1] + "\r\n" + outputList[2];

                                var orderNum = CheckoutOrderDGV.Rows[focusRow].Cells["OrderNumber"].Value.ToString();
                                var itemNum = focusRow.ToString();

                                List<updateFieldListDef> updateFieldList = new List<updateFieldListDef>();
                                updateFieldListDef aStruct;

                                aStruct.fieldName = "Customize/No";
                                aStruct.fieldValue = outputList[0];
                                updateFieldList.Add(aStruct);

                                aStruct.fieldName = "Customize/Extra";
                                aStruct.fieldValue = outputList[1];
                                updateFieldList.Add(aStruct);

                                aStruct.fieldName = "Customize/SpecialNote";
                                aStruct.fieldValue = outputList[2];
                                updateFieldList.Add(aStruct);
                            }
                        }
                        else if (focusCol == CheckoutOrderDGV.Columns["OrderType"].Index)
                        {
                            // An empty result from the order-type dialog means no change.
                            string currentOrderType = CheckoutOrderDGV.Rows[focusRow].Cells["OrderType"].Value.ToString();
                            string changedOrderType = orderType_Dialog.changeOrderTypeDialog(currentOrderType);


                            if (!string.IsNullOrEmpty(changedOrderType))
                            {
                                string val1 = "No";
                                string val2 = "Yes";

                                string messageStr = "Do you want to change all of this order?";

                                // Yes applies the new order type to every row of the order; No
                                // changes only the clicked row.
                                if (ShowMessage_Dialog.Show_msgDialog(messageStr, val1, val2) == val2)
                                {
                                    for (int i = 0; i < CheckoutOrderDGV.RowCount; i++)
                                    {
                                        CheckoutOrderDGV.Rows[i].Cells["OrderType"].Value = changedOrderType;
                                    }
                                }
                                else
                                {
                                    CheckoutOrderDGV.Rows[focusRow].Cells["OrderType"].Value = changedOrderType;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Paid rows: only Refund opens a dialog, and every other column shows a
                        // refusal.
                        if (focusCol == CheckoutOrderDGV.Columns["Refund"].Index)
                        {
                            refund_funcs.refundDialog(CheckoutOrderDGV, focusRow);
                        }
                        else
                        {
                            ShowMessage_Dialog.custom_messageBoxShow("Can't change the paid item.");
                        }

                    }

                    totalCostDef est_bill = Checkout_utilities.estimate_bill_totals(CheckoutOrderDGV);
                    string a1 = "Sub total " + est_bill.totalAmount + "\r\nTax " + est_bill.totalSaleTax.ToString("C2") +
                        "\r\nCCard Fee " + est_bill.totalCreditCardFee.ToString("C2") +
                        "\r\nTotal " + (est_bill.totalAmount + est_bill.totalSaleTax + est_bill.totalCreditCardFee).ToString("C2");

                    // update total cost to each row
                    for (int i = 0; i < CheckoutOrderDGV.RowCount; i++)
                    {
                        // Each row's Amount is recomputed after any edit, since removing rows,
                        // discounts and order-type changes can affect rows other than the clicked
                        // one.
                        DataGridViewRow row = CheckoutOrderDGV.Rows[i];
                        CheckoutOrderDGV.Rows[i].Cells["Amount"].Value = Checkout_funcs.getDGVRow_totalItemCost(row).ToString("C2");
                    }

                   

                    // EndEdit commits the cell values written in code before the grid repaints.
                    CheckoutOrderDGV.EndEdit();
                    CheckoutOrderDGV.Refresh();

                    int firstDisplayedRowIndex = CheckoutOrderDGV.FirstDisplayedScrollingRowIndex;
                    int currentRows = CheckoutOrderDGV.Rows.Count;

                    Console.WriteLine("currentRows {0}", currentRows);
                    Console.WriteLine("scrollPosition {0}", firstDisplayedRowIndex);
                }
             }

            catch (Exception ex)
            {
                // Any exception in the edit path, including a missing column name or bad MenuID
                // text, is shown in a message box and the rest of the update is skipped.
                System.Windows.Forms.MessageBox.Show("Error: orderDGV_CellContentClick " + ex);
            }
        }

        /// <summary>
        /// Reads the whole menu JSON file and deserializes it into MenuRoot with Newtonsoft.Json;
        /// the using block closes the reader even when deserialization throws.
        /// </summary>
        public MenuRoot parse_subMenu()
        {
            using (StreamReader r = new StreamReader("C:\\TELREVEXRest\\menus.json"))
            {
                string json = r.ReadToEnd();
                MenuRoot myMenu = JsonConvert.DeserializeObject<MenuRoot>(json);
                return myMenu;
            }
        }
      

        /// <summary>
        /// Opens the split-bill screen for the loaded order; an empty grid only shows a message.
        /// </summary>
        public void splitBills_Click(dirPathDef dirPath, DataGridView CheckoutOrderDGV, int orderNumber)
        {
            if (CheckoutOrderDGV.RowCount > 0)
            {
                Checkout_split_bill_main.SplitBill_main_entry( CheckoutOrderDGV, dirPath);
            }
            else
            {
                MessageBox.Show("There is no ticket available");
            }
        }

        /// <summary>
        /// Loads today's receipt from the today-ticket SQL table and opens it in the receipt view.
        /// The order is matched by date and by the order number and order type of the grid's first
        /// row.
        /// </summary>
        public void viewBills_Click(dirPathDef dirPath, DataGridView CheckoutOrderDGV, int orderNumber)
        {
            // Both dates below come from today, so Compare returns 0 and the lookup block always
            // runs.
            DateTime dateTimeVal = DateTime.Now;
            dateTimeVal = dateTimeVal.Date;

            // only the current date orders are shown
            DateTime selectedDateTime = Convert.ToDateTime(dateTimeVal.ToString("MM/d/yyyy"));
            DateTime currentDateTime = selectedDateTime;
            int result = DateTime.Compare(selectedDateTime, currentDateTime);

            DataGridView dtGrid_searchResult = new DataGridView();
            // The result grid is given the shared order columns and a Remove button column before
            // the query fills it.
            Order_functions_share.DGV_create(dtGrid_searchResult);
            Order_functions_share.DGV_insert_theRemove_columnBtn(dtGrid_searchResult);

            // same return 0, 
            if (result == 0)
            {
                if (CheckoutOrderDGV.RowCount > 0)
                {
                    // The order number is read from row 0 of the loaded grid.
                    int currentSelectRecord = Convert.ToInt32(DGV_utilities.geDGVCell_returnFloat_if_Empty(CheckoutOrderDGV.Rows[0].Cells["OrderNumber"]));

                    SqlConnection con = SQL_dbTodayTicket.SQL_dbConnectAndOpen(dirPath.todayTicketFileDirPath , Global.TodayTicketLogFileName);

                    // The match uses today's date in MM/d/yyyy form: a two-digit month and a day
                    // without a leading zero.
                    string dateStr = selectedDateTime.ToString("MM/d/yyyy");
                    int i = 0;

                    // i is 0, so the order type also comes from the first row.
                    string orderType = DGV_utilities.geDGVCell_returnNULL_if_Empty(CheckoutOrderDGV.Rows[i].Cells["OrderType"]);
                    string orderNumber1 =  Order_functions_share.myOrderArrayDef[i].OrderNumber;
                    string orderNumberStr = currentSelectRecord.ToString();

                    List<MatchListDef> aList = new List<MatchListDef>();
                    MatchListDef aStruct;

                    // The three name/value pairs are passed to the query as the Date, OrderNumber
                    // and OrderType columns to match.
                    aStruct = new MatchListDef();
                    aStruct.name = "Date";
                    aStruct.value = dateStr;
                    aList.Add(aStruct);

                    aStruct.name = "OrderNumber";
                    aStruct.value = orderNumberStr;
                    aList.Add(aStruct);

                    aStruct.name = "OrderType";
                    aStruct.value = orderType;
                    aList.Add(aStruct);

                    // Fills the result grid from the today-ticket table, then closes the
                    // connection before the receipt view opens.
                    SQL_dbTodayTicket.SQL_getOrder_fromSQLToDGV(con, dtGrid_searchResult, Global.TodayTicketLogTable, aList) ;

                    SQL_dbTodayTicket.SQL_dbClose(con);

                    // The receipt view is opened with the rows found for this order.
                    Checkout_receipt_main.LoadReceiptBtn_Click(dtGrid_searchResult, false);
                }
                else
                {
                    MessageBox.Show("Please load order before using this feature");
                }
            }
        }

        public void deleteNew_saveNew(dirPathDef dirPath, DataGridView CheckoutOrderDGV )
        {
            int orderNumber = Convert.ToInt16(CheckoutOrderDGV.Rows[0].Cells["OrderNumber"].Value.ToString());
        }

        /// <summary>
        /// Hides every column, then shows the fixed checkout set. Remove is shown only when
        /// present, because a missing name gives a null column. The other names must exist; a
        /// missing one throws, leaving earlier columns shown and later ones hidden, and the error
        /// appears in a message box.
        /// </summary>
        public void enableDGVColsDisplay(DataGridView DGV)
        {
            try
            {
                bool remove_col_exist = false;

                for (int i = 0; i < DGV.ColumnCount; i++)
                {
                    DGV.Columns[i].Visible = false;

                    if (DGV.Columns[i].Name == "Remove")
                    {
                        remove_col_exist = true;
                    }
                }

                DGV.Columns["ItemName"].Visible = true;
                DGV.Columns["Refund"].Visible = true;
                DGV.Columns["Discount"].Visible = true;

                if (remove_col_exist)
                {
                    DGV.Columns["Remove"].Visible = true;
                }
               
                DGV.Columns["Quanity"].Visible = true;
                DGV.Columns["Size"].Visible = true;
                DGV.Columns["Amount"].Visible = true;
                DGV.Columns["Customize"].Visible = true;

                DGV.Columns["PayType"].Visible = true;
                DGV.Columns["OrderType"].Visible = true;
                DGV.Columns["PayStatus"].Visible = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error" + ex);
            }

        }

        /// <summary>
        /// Needs Checkout_order_mainDialog to have run first, since it creates the label this
        /// writes to.
        /// </summary>
        public void setOrderNumberField(string orderNumberString)
        {
            searchByOrderNumberLabel.Text = orderNumberString;
            searchByPhoneNumberLabel.Text = "Enter phone number...";
        }

        /// <summary>
        /// Shows a full-screen dialog listing the order headers whose RequestID equals
        /// searchRequestID for a date picked from the calendar, and returns the order number and
        /// date of the row the user picks with "Edit it". The method contains no await of its own,
        /// so the returned task is already complete when ShowDialog returns. Closing without a pick
        /// returns empty strings.
        /// </summary>
        public async Task<userSearchSelectDef> UploadAll_Orders_byServerID_or_byTelphoneNumber_Dialog(DataGridView dataGridViewMainDisplay, string searchRequestID)
        {
            // Empty defaults are what callers test with IsNullOrWhiteSpace to tell that no order
            // was picked.
            userSearchSelectDef searchSelect = new userSearchSelectDef();
            searchSelect.orderNumber = "";
            searchSelect.Date = "";
            DateTypeDef dateUseStruct;

            // The company record is reloaded from SQL, so restPhone and restName reflect the
            // stored company before the remote store is read.
            int result = Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, POSRest.Appointment_Utilities.SalonRec);
            string restPhone = POSRest.Appointment_Utilities.SalonRec[0].tel.Trim();
            string restName = POSRest.Appointment_Utilities.SalonRec[0].name.Trim();


            System.Windows.Forms.Form customDialogue = new Form();

            System.Windows.Forms.DateTimePicker dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            Button getDatebtn = new Button();
            int buttonTop_offset = 5;
            Button closeBtn = new Button();

            int DateTimePicker_width = 175;
            int DateTimePicker_height = 70;

            int offset = 3 * buttonTop_offset;

            // clean DGV first
            dataGridViewMainDisplay.Rows.Clear();
            dataGridViewMainDisplay.Columns.Clear();
            dataGridViewMainDisplay.DataSource = null;
            // add DGV back
            Order_functions_share.DGV_create(dataGridViewMainDisplay);

            System.Windows.Forms.DataGridView dataGridView_SearchResult_dialog = new System.Windows.Forms.DataGridView();

            // The result grid uses this class's DGV_create and then gets the "Edit it" and
            // "Delete" image columns.
            DGV_create(dataGridView_SearchResult_dialog);
            DGV_insert_theLoad_columnBtn(dataGridView_SearchResult_dialog);

            int screenRight = Screen.PrimaryScreen.Bounds.Right;
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            int screenBottom = Screen.PrimaryScreen.Bounds.Bottom;
            int screenTop = Screen.PrimaryScreen.Bounds.Top;
            int screenLeft = Screen.PrimaryScreen.Bounds.Left;

            Font msgFont = new Font("Microsoft Sans Serif", 10, FontStyle.Italic);
            Font boxMsgFont = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);

            int widthMargin = screenWidth;
            int heightMargin = screenHeight;
            // The dialog's client area is the full primary screen.
            customDialogue.ClientSize = new System.Drawing.Size(widthMargin, heightMargin);

            customDialogue.Controls.AddRange(new System.Windows.Forms.Control[] { dateTimePicker2 });
            // The calendar dialog runs before this dialog is shown; its date decides which day's
            // orders are listed.
            dateTimePicker2.Value = BigCalendarPanel_dialog.createMonthlyCalendarPanel_dialog();
            string orderDate = dateTimePicker2.Value.ToString("yyyy-MM-dd");
            
            getDatebtn.Width = 70;
            getDatebtn.Height = 40;
            dateTimePicker2.Top = customDialogue.Top + dateTimePicker2.Height + 2 * buttonTop_offset;
            dateTimePicker2.Left = customDialogue.Right - dateTimePicker2.Width - (int)(1.5*getDatebtn.Width) - 5 * buttonTop_offset;
            // The picker is disabled, so it only shows the chosen date.
            dateTimePicker2.Enabled = false;
          
            dataGridView_SearchResult_dialog.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            dataGridView_SearchResult_dialog.AllowUserToResizeRows = true;
            // getDatebtn has a height of 40 and a top of 0, so the grid's top is 40 + 10 = 50.
            dataGridView_SearchResult_dialog.Top = getDatebtn.Bottom + 2 * buttonTop_offset;
            dataGridView_SearchResult_dialog.Width = screenWidth - 4 * buttonTop_offset;
            // Leaves room for the header and close button. Example: on a 1080-pixel screen, 1080 −
            // (int)150.5 − (int)60.0 = 870.
            dataGridView_SearchResult_dialog.Height = screenHeight - (int) (2.15 * DateTimePicker_height) - (int)(1.5*getDatebtn.Height);

            // adjust the column header
            dataGridView_SearchResult_dialog.ColumnHeadersHeight = 40;
            dataGridView_SearchResult_dialog.RowTemplate.Height = 80;
            dataGridView_SearchResult_dialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 16, System.Drawing.FontStyle.Regular);

            int verticalScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            int horizontalScrollBarHeight = SystemInformation.HorizontalScrollBarHeight;

            int nColumnDisplaying = count_column_enable(dataGridView_SearchResult_dialog);
            // Splits the width evenly over the visible columns: seven visible text columns plus
            // two image columns make nine. Example: a 1920-pixel screen gives a 1900-pixel grid;
            // with a 17-pixel scrollbar, (1900 − 119) / 9 = 197.
            int columnWidth = (int)((dataGridView_SearchResult_dialog.Width - 7 * verticalScrollBarWidth) / nColumnDisplaying); 

            for (int i = 0; i < dataGridView_SearchResult_dialog.ColumnCount;  i++)
            {
                dataGridView_SearchResult_dialog.Columns[i].Width = columnWidth;
            }
            
            dataGridView_SearchResult_dialog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView_SearchResult_dialog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dataGridView_SearchResult_dialog.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#4681f4");
            dataGridView_SearchResult_dialog.ColumnHeadersDefaultCellStyle.ForeColor = Color.White; 
            dataGridView_SearchResult_dialog.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridView_SearchResult_dialog.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(dataGridView_SearchResult_dialog.Font, System.Drawing.FontStyle.Regular);

            dataGridView_SearchResult_dialog.RowHeadersVisible = false;
            dataGridView_SearchResult_dialog.EnableHeadersVisualStyles = false;

            dataGridView_SearchResult_dialog.RowsDefaultCellStyle.BackColor = System.Drawing.Color.Beige;
            dataGridView_SearchResult_dialog.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            dataGridView_SearchResult_dialog.ScrollBars = ScrollBars.Both;

            System.Console.WriteLine("N col " + dataGridView_SearchResult_dialog.ColumnCount);

            // The grid's Click event is used, and the column and row come from the current cell
            // that the click has just selected.
            dataGridView_SearchResult_dialog.Click += new System.EventHandler((System.Object senders, System.EventArgs EventArgs) =>
            {
                 int focusCol = DGV_utilities.getCurrentCellColumnIndex(dataGridView_SearchResult_dialog);
                 int focusRow = DGV_utilities.getCurrentCellRowIndex(dataGridView_SearchResult_dialog);

                // "Edit it" records the row's order number and date, which the method returns, and
                // closes the dialog.
                if (focusCol == dataGridView_SearchResult_dialog.Columns["Edit it"].Index)
                {
                    searchSelect.orderNumber = dataGridView_SearchResult_dialog.Rows[focusRow].Cells["OrderNumber"].Value.ToString().Trim();
                    searchSelect.Date = dataGridView_SearchResult_dialog.Rows[focusRow].Cells["Date"].Value.ToString().Trim();
                    customDialogue.Close();
                }

                // "Delete" asks for confirmation and then removes the order remotely and from the
                // list, but only when its PayStatus is "Unpaid" or empty.
                if (focusCol == dataGridView_SearchResult_dialog.Columns["Delete"].Index)
                {
                    searchSelect.orderNumber = dataGridView_SearchResult_dialog.Rows[focusRow].Cells["OrderNumber"].Value.ToString().Trim();
                    searchSelect.Date = dataGridView_SearchResult_dialog.Rows[focusRow].Cells["Date"].Value.ToString().Trim();

                    string payStatus = DGV_utilities.geDGVCell_returnNULL_if_Empty(dataGridView_SearchResult_dialog.Rows[focusRow].Cells["PayStatus"]);

                    string val1 = "No";
                    string val2 = "Yes";
                    string messageStr = "";
                    messageStr = "Are you sure you want to delete this order?";
                  
                    if (ShowMessage_Dialog.Show_generalMsgDialog(messageStr, val1, val2) == "YES")
                    {
                        if (payStatus == "Unpaid" || string.IsNullOrEmpty(payStatus))
                        {
                            searchSelect.orderNumber = dataGridView_SearchResult_dialog.Rows[focusRow].Cells["OrderNumber"].Value.ToString().Trim();
                            searchSelect.Date = dataGridView_SearchResult_dialog.Rows[focusRow].Cells["Date"].Value.ToString().Trim();

                            // The remote delete uses the date picked from the calendar, not the
                            // Date cell of the row.
                            ToHost_deletes.delete_Order(restPhone, restName, orderDate, searchSelect.orderNumber);

                            // Only the row is removed; the dialog stays open for further picks.
                            dataGridView_SearchResult_dialog.Rows.RemoveAt(focusRow);

                        }
                    }


                }
            });

            // Centred on screen. Example: on a 1920 × 1080 screen the 200 × 60 label sits at left
            // 860, top 510.
            System.Windows.Forms.Label statusLabel = new System.Windows.Forms.Label();
            statusLabel.Text = "Please wait for loading";
            statusLabel.Font = boxMsgFont;
            statusLabel.Visible = true;
            statusLabel.AutoSize = false;
            statusLabel.Width = 200;
            statusLabel.Height = 60;
            statusLabel.Top = screenHeight/2 - statusLabel.Height/2;
            statusLabel.Left = screenWidth/2 - statusLabel.Width/2;
            customDialogue.Controls.AddRange(new System.Windows.Forms.Control[] { statusLabel });

            // the closeBtn button
            int buttonWidth = 175;
            int buttonHeight = 70;

            closeBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
            closeBtn.Top = dataGridView_SearchResult_dialog.Bottom + offset;
        
            // The button is centred horizontally on the dialog and placed 15 pixels below the
            // grid.
            closeBtn.Left = (customDialogue.Width - closeBtn.Width) / 2;

            customDialogue.Controls.AddRange(new System.Windows.Forms.Control[] { closeBtn});

            // DateTypeDef is a struct (fields assigned without new), and both fields are set here
            // so the local function below can read them.
            dateUseStruct.forSQL = dateTimePicker2.Value.ToString("MM/d/yyyy");
            dateUseStruct.forFireBase = dateTimePicker2.Value.ToString("yyyy-MM-dd");


            // Runs without await from the caller. Its await returns to the UI thread, and the
            // modal loop of ShowDialog below keeps that thread pumping, so the list fills in while
            // the dialog is already visible.
            async void yourFunction()
            {
                List<EACH_ORDER_HEADER_MSG> _firebasedata =
                    await pullSlave_orders.firebase_read_only_header_of_all_orders(restPhone, restName, dateUseStruct.forFireBase);

                int findCounter = 0;
                if (_firebasedata.Count > 0)
                {
                    for (int i = 0; i < _firebasedata.Count; i++)
                    {
                        // An exact, case-sensitive string match; each match adds one header row to
                        // the result grid.
                        if (searchRequestID == _firebasedata[i].RequestID)
                        {
                            findCounter++;
                            Upload_ordersItemsAndPopulateTo_DGV(dataGridView_SearchResult_dialog, _firebasedata[i]);
                            // The result grid joins the dialog when a match is found, and the wait
                            // label is hidden then.
                            customDialogue.Controls.AddRange(new System.Windows.Forms.Control[] { dataGridView_SearchResult_dialog });
                            statusLabel.Visible = false;
                        }
                    }
                }
              
                // With no headers for the date, or none matching the ID, the wait label turns into
                // the no-orders message.
                if (_firebasedata.Count == 0 || findCounter ==0)
                { 
                    statusLabel.Text = @"There is ";
                    statusLabel.Text += "no order available of this selected date";
                }
            }
            // Called before ShowDialog, so the remote read is already in progress when the dialog
            // opens.
            yourFunction();

            customDialogue.Text = @"Upload order";
            closeBtn.Text = "Cancel && Close";
            closeBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25f, System.Drawing.FontStyle.Bold);
            closeBtn.BackColor = System.Drawing.Color.Red;
            closeBtn.ForeColor = System.Drawing.Color.White;
            closeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            customDialogue.FormBorderStyle = FormBorderStyle.FixedDialog;
            customDialogue.StartPosition = FormStartPosition.CenterParent;
            customDialogue.MinimizeBox = false;
            customDialogue.MaximizeBox = false;
            // CancelButton makes Esc close the dialog the same way as the Cancel && Close button.
            customDialogue.CancelButton = closeBtn;
            customDialogue.ControlBox = true;
            // Blocks until "Edit it" closes the dialog or the user cancels.
            customDialogue.ShowDialog();

            // The Click lambda captured this local, so any order number and date written there are
            // what is returned.
            return searchSelect;
        }

        /// <summary>
        /// Replaces any existing columns with the twelve text columns of the search list; ID,
        /// Server, PayStatus, TableNumber, OrderNumber, OrderType and OrderStatus are visible, and
        /// the rest hold data only.
        /// </summary>
        public int DGV_create(DataGridView DGV)
        {
            DGV.DataSource = null;
            DGV.Rows.Clear();
            DGV.Columns.Clear();

            DGV.Columns.Add("Date", "Date");
            DGV.Columns["Date"].Visible = false;
            DGV.Columns["Date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("ID", "ID");
            DGV.Columns["ID"].Visible = true;
            DGV.Columns["Date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("Server", "Server");
            DGV.Columns["Server"].Visible = true;
            DGV.Columns["Server"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("PayStatus", "PayStatus");
            DGV.Columns["PayStatus"].Visible = true;
            DGV.Columns["PayStatus"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("TableNumber", "TableNumber");
            DGV.Columns["TableNumber"].Visible = true;
            DGV.Columns["TableNumber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("OrderNumber", "OrderNumber");
            DGV.Columns["OrderNumber"].Visible = true;
            DGV.Columns["OrderNumber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("CustName", "CustName");
            DGV.Columns["CustName"].Visible = false;
            DGV.Columns["CustName"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("CustPhone", "CustPhone");
            DGV.Columns["CustPhone"].Visible = false;
            DGV.Columns["CustPhone"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("OrderType", "OrderType");
            DGV.Columns["OrderType"].Visible = true;
            DGV.Columns["OrderType"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            DGV.Columns.Add("Quanity", "Quanity");
            DGV.Columns["Quanity"].Visible = false;
            DGV.Columns["Quanity"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("PayType", "PayType");
            DGV.Columns["PayType"].Visible = false;
            DGV.Columns["PayType"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("OrderStatus", "OrderStatus");
            DGV.Columns["OrderStatus"].Visible = true;
            DGV.Columns["OrderStatus"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            
            // Always 12, the number of columns added above.
            return DGV.ColumnCount;
        }

        /// <summary>
        /// Adds two image columns that act as buttons, each showing an 80 × 80 icon from the
        /// embedded resources.
        /// </summary>
        public void DGV_insert_theLoad_columnBtn(DataGridView DGV)
        {
            DataGridViewImageColumn btnCol = new DataGridViewImageColumn();
            string[] name_to_images_key1 = new string[1];
            name_to_images_key1[0] = "Download.jpg";   // Don't forget to change the image type inside the resource page
            string[] drinkNumsIDList = new string[1];
            // A HelpForm instance is made only to load the resource image by name.
            HelpForm helpForm = new HelpForm(name_to_images_key1, null, drinkNumsIDList);
            System.Drawing.Bitmap i1 = imageHelper.ResizeImage(helpForm.GetImageByName("POSRest.Resources.", name_to_images_key1[0]), 80, 80);
            btnCol.Image = (System.Drawing.Image)(i1);
           
            DGV.Columns.Add(btnCol);
            btnCol.HeaderText = "Edit it";
            // The Click handler in UploadAll_Orders_byServerID_or_byTelphoneNumber_Dialog finds
            // these columns by the names "Edit it" and "Delete", so the names must stay in step
            // with it.
            btnCol.Name = "Edit it";

            btnCol = new DataGridViewImageColumn();
            name_to_images_key1 = new string[1];
            name_to_images_key1[0] = "Delete.jpg";   // Don't forget to change the image type inside the resource page
            drinkNumsIDList = new string[1];
            HelpForm helpForm2 = new HelpForm(name_to_images_key1, null, drinkNumsIDList);
            System.Drawing.Bitmap i2 = imageHelper.ResizeImage(helpForm2.GetImageByName("POSRest.Resources.", name_to_images_key1[0]), 80, 80);
            btnCol.Image = (System.Drawing.Image)(i2);

            DGV.Columns.Add(btnCol);
            btnCol.HeaderText = "Delete";
            btnCol.Name = "Delete";         
         }

        /// <summary>
        /// Counts visible columns; for a grid from DGV_create plus the two image columns this is 9.
        /// </summary>
        public int count_column_enable(DataGridView DGV)
        {
            int kount = 0;

            for (int i = 0; i < DGV.ColumnCount; i++)
            {
                if (DGV.Columns[i].Visible)
                {
                    kount += 1;
                }

            }
            return kount;
        }
        /// <summary>
        /// Removes only the "Edit it" column, leaving "Delete" in place.
        /// </summary>
        public void DGV_remove_theLoad_columnBtn(DataGridView DGV)
        {
            DGV.Columns.Remove("Edit it");
        }
       
        /// <summary>
        /// Adds one header row to dgv for one remote order. PayStatus is worked out from the
        /// order's item list; the other cells come from the order header. Any failure is shown in a
        /// message box and the row may be left partly filled.
        /// </summary>
        public void Upload_ordersItemsAndPopulateTo_DGV(DataGridView dgv, EACH_ORDER_HEADER_MSG orderList)
        {
            try
            {
                // Reloads the company record so the item read below uses the current phone and
                // name.
                int result = Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, POSRest.Appointment_Utilities.SalonRec);
                string restPhone = POSRest.Appointment_Utilities.SalonRec[0].tel.Trim();
                string restName = POSRest.Appointment_Utilities.SalonRec[0].name.Trim();

                string payType = "Paid";

                string orderNumber = orderList.OrderNumber;
                string selectedDate = orderList.PickupDate;

                // The item list is read with a plain call, so this blocks while each matched
                // order's items are fetched.
                EACH_ITEMLIST_MSG[] itemList = pullSlave_orders.firebase_read_AllItemList_ofIndividual_order(restPhone, restName, selectedDate, orderNumber);

                // loop all the items to see if one of them was paid
                  payType = Get_order_payType(itemList);

                // With user-added rows off, the last index is always the row just added, never the
                // new-row placeholder.
                DataGridViewRow row1 = null;
                int dgvRow = -1;
                int numCols = dgv.ColumnCount;

                if (dgv.RowCount == 0)
                {
                    dgv.AllowUserToAddRows = false;
                    dgv.Rows.Add(1);
                    dgv.AllowUserToAddRows = false;
                    dgvRow = 0;
                }
                else
                {
                    // A clone of row 0 gives the new row the same cell layout; every cell used
                    // below is then set from this order's header.
                    row1 = (DataGridViewRow)dgv.Rows[0].Clone();
                    dgv.AllowUserToAddRows = false;
                    dgv.Rows.Add(row1);
                    dgv.AllowUserToAddRows = false;
                    dgvRow = dgv.RowCount - 1;
                }

                DataGridViewRow theRow = dgv.Rows[dgvRow];
                theRow.Cells["PayStatus"].Value = payType;
                theRow.Cells["TableNumber"].Value = orderList.TableNumber;
                theRow.Cells["OrderNumber"].Value = orderList.OrderNumber;
                theRow.Cells["OrderType"].Value = orderList.OrderType;
                theRow.Cells["OrderStatus"].Value = orderList.Status;
                theRow.Cells["ID"].Value = orderList.RequestID;
                theRow.Cells["Server"].Value = orderList.RequestName;
                theRow.Cells["Date"].Value = orderList.PickupDate;
                // The taller row matches the grid's 80-pixel image columns.
                theRow.Height = 70;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error " + ex);
            }
        }

        /// <summary>
        /// Works out one pay status for a whole order. With no items, or only items equal to
        /// payTypeArray[1], the result is payTypeArray[1]; if all items differ from it, the result
        /// is the PayType of the last such item. Example: [A, A] with A = payTypeArray[1] gives A;
        /// [B, C] gives C.
        /// </summary>
        public string Get_order_payType(EACH_ITEMLIST_MSG[] itemListArray)
        {
            string payType = Global.payTypeArray[1].payType;

            int paidCounter = 0;
            int unpaidCounter = 0;

            // Each item goes to exactly one of the two counters: items equal to payTypeArray[1] to
            // the first, all others to the second.
            for (int i = 0; i < itemListArray.Length; i++)
            {
                if (itemListArray[i].PayType  == Global.payTypeArray[1].payType)
                {
                    paidCounter++;
                }
                else
                if (itemListArray[i].PayType != Global.payTypeArray[1].payType)
                {
                    unpaidCounter++;
                    payType = itemListArray[i].PayType;
                }
            }

            // A mix of both kinds, e.g. [A, B], gives payTypeArray[0], whichever order the items
            // come in.
            if (unpaidCounter > 0 && paidCounter > 0)
            {
                payType = Global.payTypeArray[0].payType;
            }

            return payType;
        }

    }
}
