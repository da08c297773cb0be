/*
 * Shows a full-screen modal list of one day's orders, read through pullSlave_orders, where the
 * user can open an order into the main grid or delete an unpaid one; the dialog returns an order
 * number string. UploadAll_OrdersDialog asks for a date first, builds the list grid with
 * DGV_create and DGV_insert_theLoad_columnBtn, and starts an async header read.
 * Upload_ordersItemsAndPopulateTo_DGV turns those headers into rows. Each row's pay status comes
 * from Get_order_payType applied to that order's item list. get_All_orders_from_network uses the
 * same pay rule to build plain text summaries instead of grid rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace POSRest
{
    class Upload_all_orders_dialog
    {
        Global Global = new Global();
        Appointment_Utilities Appointment_Utilities = new Appointment_Utilities();

        static string orderType;
        pullSlave_orders pullSlave_orders = new pullSlave_orders();
        
        Order_functions_share Order_functions_share = new Order_functions_share();
        SQL_dbTodayTicket SQL_dbTodayTicket = new SQL_dbTodayTicket();
        Checkout_FastFood_Panel_main Checkout_FastFood_Panel_main = new Checkout_FastFood_Panel_main();
        ToHost_deletes ToHost_deletes = new ToHost_deletes();
        
        DGV_utilities DGV_utilities = new DGV_utilities();
        Upload_Search_Click_dialog Upload_Search_Click_dialog = new Upload_Search_Click_dialog();
        ShowMessage_Dialog ShowMessage_Dialog = new ShowMessage_Dialog();
        Password_dialog Password_dialog = new Password_dialog();
        Utilities Utilities = new Utilities();
        BigCalendarPanel_dialog BigCalendarPanel_dialog = new BigCalendarPanel_dialog();

        /// <summary>
        /// Returns "-1" unless a row's Edit it or Delete cell was clicked. Both branches overwrite
        /// orderNumberStr with the row's order number, so a Delete click that is answered No still
        /// changes the returned value. The main grid passed in is cleared and rebuilt before the
        /// dialog opens, so it stays empty when the user cancels.
        /// </summary>
        public async Task<string> UploadAll_OrdersDialog(DataGridView dataGridViewMainDisplay)
        {
            // A local struct that both the click handler and the async read capture. The read
            // takes forFireBase when method() is called, before any click can overwrite it.
            DateTypeDef dateUseStruct;
            string orderNumberStr = "-1";

            // restPhone and restName taken from the first company record identify the restaurant
            // in every remote read and in the delete call below.
            Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);
            string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
            string restName = Appointment_Utilities.SalonRec[0].name.Trim();

            Form form = new Form();

            
            DateTimePicker dateTimePicker = new DateTimePicker();

            Button BigCalenderBtn = new Button();

            int margin = 5;
            
            Button btnCancelandClose = new Button();

            int buttonWidth = 175;
            int buttonHeight = 70;
            int buttonMargin = 3 * margin;
            //-----------------
            dataGridViewMainDisplay.Rows.Clear();
            // Columns are cleared as well as rows, so Order_functions_share.DGV_create can rebuild
            // the main grid's layout from scratch.
            dataGridViewMainDisplay.Columns.Clear();
            dataGridViewMainDisplay.DataSource = null;

            //----------------------------
            Order_functions_share.DGV_create(dataGridViewMainDisplay); 

            DataGridView uploadDGV = new DataGridView();
            // Column order is fixed here: twelve text columns from DGV_create, then the Edit it
            // and Delete image columns. The click handler finds all of them by name, so renaming
            // any of them breaks it.
            DGV_create(uploadDGV);
            DGV_insert_theLoad_columnBtn(uploadDGV);

            // The form is sized to the whole primary screen, and the grid, label and button
            // positions below are computed from these bounds.
            int Right = Screen.PrimaryScreen.Bounds.Right;
            int Width = Screen.PrimaryScreen.Bounds.Width;
            int Bottom = Screen.PrimaryScreen.Bounds.Bottom;
            int Top = Screen.PrimaryScreen.Bounds.Top;
            int Left = Screen.PrimaryScreen.Bounds.Left;
            int Height = Screen.PrimaryScreen.Bounds.Height;

            Font newFont = new Font("Microsoft Sans Serif", 10, FontStyle.Italic);
            Font boldFont = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);

            int panelWidth = Width;
            int panelHeight = Height;

            form.ClientSize = new Size(panelWidth, panelHeight);
            form.Controls.AddRange(new Control[] { dateTimePicker });

            // The calendar dialog runs before this form is shown, so the date is chosen first. The
            // picker is then disabled and only displays it, and orderDate stays fixed for every
            // delete made in this dialog.
            dateTimePicker.Value = BigCalendarPanel_dialog.createMonthlyCalendarPanel_dialog();
            string orderDate = dateTimePicker.Value.ToString("yyyy-MM-dd");

            BigCalenderBtn.Width = 70;
            BigCalenderBtn.Height = 40;

            dateTimePicker.Top = form.Top + dateTimePicker.Height + (2 * margin);
            dateTimePicker.Left = form.Right - dateTimePicker.Width - (int)(1.5*BigCalenderBtn.Width) - 5 * margin;

            dateTimePicker.Enabled = false;

            //---

            uploadDGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            uploadDGV.AllowUserToResizeRows = true;

            // BigCalenderBtn is never placed on the form, so its Top stays 0 and its Bottom is its
            // height of 40. The grid therefore starts at 50.
            uploadDGV.Top = BigCalenderBtn.Bottom + (2 * margin);
            uploadDGV.Width = Width - 4 * margin;
            // Example on a 1080-pixel-high screen: 1080 - (int)(2.15*70)=150 - (int)(1.5*40)=60
            // gives a grid height of 870.
            uploadDGV.Height = Height - (int)(2.15*buttonHeight) - (int)(1.5 * BigCalenderBtn.Height);
            uploadDGV.ColumnHeadersHeight = 40;

            uploadDGV.RowTemplate.Height = 80;
            uploadDGV.Font = new Font("Microsoft Sans Serif", 16, FontStyle.Regular);

            int vertScrollWidth = SystemInformation.VerticalScrollBarWidth;
            int horzScrollHeight = SystemInformation.HorizontalScrollBarHeight;

            // Of the twelve text columns, Date, CustName, CustPhone, Quanity and PayType are
            // hidden. That leaves seven visible text columns plus the two image columns, so
            // column_N is 9.
            int column_N = count_column_enable(uploadDGV);

            // Example: a 1900-pixel grid with a 17-pixel scroll bar gives (1900 - 119) / 9 = 197
            // pixels per column. Hidden columns also get this width but take no space on screen.
            int width_per_column = (uploadDGV.Width - 7 * vertScrollWidth) / column_N;

            for (int col = 0; col < uploadDGV.ColumnCount; col++)
            {
                uploadDGV.Columns[col].Width = width_per_column;
            }

            uploadDGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            uploadDGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            uploadDGV.ColumnHeadersDefaultCellStyle.BackColor = ColorTranslator.FromHtml("#4681f4");
            uploadDGV.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            uploadDGV.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            uploadDGV.ColumnHeadersDefaultCellStyle.Font = new Font(uploadDGV.Font, FontStyle.Regular);
            uploadDGV.RowHeadersVisible = false;
            uploadDGV.EnableHeadersVisualStyles = false;
            uploadDGV.RowsDefaultCellStyle.BackColor = Color.Beige;
            uploadDGV.AlternatingRowsDefaultCellStyle.BackColor = Color.LightGray;
            uploadDGV.ScrollBars = ScrollBars.Both;
            Console.WriteLine("N col " + uploadDGV.ColumnCount);

            // Works on the grid's current cell, not on event coordinates. A click anywhere sets
            // the current cell first, and only the two image columns trigger an action.
            uploadDGV.Click += delegate (object senders, EventArgs EventArgs)
            {
                int columnIndex = DGV_utilities.getCurrentCellColumnIndex(uploadDGV);
                int rowIndex = DGV_utilities.getCurrentCellRowIndex(uploadDGV);

                if (columnIndex == uploadDGV.Columns["Edit it"].Index)
                {
                    orderNumberStr = uploadDGV.Rows[rowIndex].Cells["OrderNumber"].Value.ToString().Trim();

                    // Both date fields get the row's raw Date value, which is the order's
                    // PickupDate. At 198-199 the two fields are instead built in two different
                    // formats.
                    dateUseStruct.forSQL = uploadDGV.Rows[rowIndex].Cells["Date"].Value.ToString().Trim();
                    dateUseStruct.forFireBase = uploadDGV.Rows[rowIndex].Cells["Date"].Value.ToString().Trim();
                    //--------
                    Upload_Search_Click_dialog.Search_orders_fromFireBase_entry(dataGridViewMainDisplay, 
                        orderNumberStr, dateUseStruct);

                    // Closing the form ends ShowDialog, and the method then returns the number
                    // just chosen.
                    form.Close();
                }

                if (columnIndex == uploadDGV.Columns["Delete"].Index)
                {
                    orderNumberStr = uploadDGV.Rows[rowIndex].Cells["OrderNumber"].Value.ToString().Trim();

                    // An empty or null PayStatus is treated like "Unpaid" in the check at 165.
                    string payStatus = DGV_utilities.geDGVCell_returnNULL_if_Empty(uploadDGV.Rows[rowIndex].Cells["PayStatus"]);

                    string noBtnTxt = "No";
                    string yesBtnTxt = "Yes";

                    //--start to delete-------------
                    string promptStr = "";
                    promptStr = "Are you sure you want to delete this order?";
                    
                    
                    // The order is deleted only when the dialog returns exactly "YES". Orders
                    // whose status is anything other than "Unpaid" or blank are left in place
                    // without a message.
                    if (ShowMessage_Dialog.Show_generalMsgDialog(promptStr, noBtnTxt, yesBtnTxt) == "YES")
                    {
                        if (payStatus == "Unpaid" || String.IsNullOrEmpty(payStatus))
                        {
                            orderNumberStr = uploadDGV.Rows[rowIndex].Cells["OrderNumber"].Value.ToString().Trim();
                            // The delete uses the picker's date in yyyy-MM-dd form, not the row's
                            // Date cell.
                            ToHost_deletes.delete_Order(restPhone, restName, orderDate, orderNumberStr);

                            // The row is removed only after the delete call returns, so the grid
                            // drops it only once the remote delete has been issued.
                            uploadDGV.Rows.RemoveAt(rowIndex);
                        }
                    }
                }
            };

            Label statusLabel = new Label();
            statusLabel.Text = "Please wait for loading";
            statusLabel.Font = boldFont;
            statusLabel.Visible = true;
            statusLabel.AutoSize = false;
            statusLabel.Width = 200;
            statusLabel.Height = 60;;
            // The label is centred on the screen. For example, on a 1920x1080 screen it sits at
            // Left 860 and Top 510.
            statusLabel.Top = Height / 2 - statusLabel.Height/2;
            statusLabel.Left = Width / 2 - statusLabel.Width/2;

            form.Controls.AddRange(new Control[] { statusLabel });


            //---button--
            btnCancelandClose.Size = new Size(buttonWidth, buttonHeight);
            // Placed 15 pixels below the grid, so 50 + 870 + 15 = 935 on a 1080-pixel screen.
            btnCancelandClose.Top = uploadDGV.Bottom + buttonMargin;
            btnCancelandClose.Left = (form.Width - btnCancelandClose.Width) / 2;

            form.Controls.AddRange(new Control[] { btnCancelandClose });

            //-----

            dateUseStruct.forSQL = dateTimePicker.Value.ToString("MM/d/yyyy");
            dateUseStruct.forFireBase = dateTimePicker.Value.ToString("yyyy-MM-dd");

            // This async lambda runs synchronously until its first await and then resumes on the
            // UI thread once the dialog's message loop is running. That makes it safe for the
            // continuation to add the grid and change the label. The grid joins the form only when
            // at least one order header came back; otherwise the label text changes and the grid
            // is never shown.
            Action method = async () =>
            {
                List<EACH_ORDER_HEADER_MSG> orderList = await pullSlave_orders.firebase_read_only_header_of_all_orders(
                                                    restPhone, restName, dateUseStruct.forFireBase);

                Upload_ordersItemsAndPopulateTo_DGV(uploadDGV, orderList);

                if (orderList.Count > 0)
                {
                    form.Controls.AddRange(new Control[] { uploadDGV });
                    statusLabel.Visible = false;
                }
                else
                {
                    statusLabel.Text = "There is no order available of this selected date";
                }
            };

            // Started before ShowDialog, so the read overlaps the dialog opening, and the wait
            // label stays visible until rows are filled.
            method();

            form.Text = "Upload order";

            btnCancelandClose.Text = "Cancel && Close";
            btnCancelandClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            btnCancelandClose.BackColor = Color.Red;
            btnCancelandClose.ForeColor = Color.White;
            // Setting DialogResult and CancelButton lets either the button or the Esc key close
            // the dialog.
            btnCancelandClose.DialogResult = DialogResult.Cancel;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.CancelButton = btnCancelandClose;
            form.ControlBox = true;  // Set this to false if you don't want the close button.

            // Blocks until the form closes through Edit it, the cancel button or the close box.
            form.ShowDialog();

            return orderNumberStr;
        }



        /// <summary>
        /// Produces one multi-line string per order: order type, "RequestName,RequestID", table,
        /// order number and pay status. Null headers are skipped. A header with an empty
        /// OrderNumber shows a message with its list index and adds no text. Both the header read
        /// and the item reads use dateUseStruct.forFireBase, whereas
        /// Upload_ordersItemsAndPopulateTo_DGV reads items by each order's PickupDate.
        /// </summary>
        public async Task<List<string>> get_All_orders_from_network(string restPhone, string restName, DateTypeDef dateUseStruct)
        {
            List<string> totalOrderList = new List<string>();

                List<EACH_ORDER_HEADER_MSG> orderList = await pullSlave_orders.firebase_read_only_header_of_all_orders(
                                                    restPhone, restName, dateUseStruct.forFireBase);

                for (int i = 0; i < orderList.Count; i++)
                {
                    if (orderList[i] != null)
                    {
                        string OrderType = orderList[i].OrderType;

                        string ID = orderList[i].RequestName + "," + orderList[i].RequestID;
                        string TableNumber = orderList[i].TableNumber;
                        string OrderNumber = orderList[i].OrderNumber;

                        if (!string.IsNullOrEmpty(OrderNumber))
                        {
                            // One item-list read per order, made after the single header read, so
                            // n orders cost n + 1 reads.
                            EACH_ITEMLIST_MSG[] itemListArray = pullSlave_orders.firebase_read_AllItemList_ofIndividual_order(restPhone, restName, dateUseStruct.forFireBase,
                                                               OrderNumber);

                            string PaySatus = Get_order_payType(itemListArray);

                            string orderHeaderStr = OrderType + "\r\n" + ID +"\r\n" + "Table # " + TableNumber + "\r\n" + "Order # "
                                                    + OrderNumber + "\r\n" + "PaySatus: " + PaySatus; 
                            totalOrderList.Add(orderHeaderStr);
                        }
                        else
                        {
                        MessageBox.Show("error order found " + i );
                    }
                }
                 
                }
            
            return totalOrderList;
        }




        /// <summary>
        /// Resets the grid and adds twelve text columns, returning 12. The hidden Date column
        /// carries the order's PickupDate for the Edit it branch of the click handler. CustName,
        /// CustPhone, Quanity and PayType are not filled by Upload_ordersItemsAndPopulateTo_DGV.
        /// </summary>
        public int DGV_create(DataGridView DGV)
        {
            DGV.DataSource = null;
            DGV.Rows.Clear();
            DGV.Columns.Clear();

            //---
            DGV.Columns.Add("Date", "Date");
            DGV.Columns["Date"].Visible = false;
            DGV.Columns["Date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("ID", "ID");
            DGV.Columns["ID"].Visible = true;
            DGV.Columns["ID"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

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

            //-----------
            return DGV.ColumnCount;
        }


        /// <summary>
        /// Adds two image columns whose images are 80x80 versions of embedded resources found under
        /// the "POSRest.Resources." prefix. The Name values "Edit it" and "Delete" are what the
        /// click handler matches, and HeaderText is what the user sees.
        /// </summary>
        public void DGV_insert_theLoad_columnBtn(DataGridView DGV)
        {
            var imageDownload = new DataGridViewImageColumn();  

            var imageDownloadPathAndFilename = new string[] { "Download.jpg" };

            HelpForm Help = new HelpForm(imageDownloadPathAndFilename, null, new string[1]);

            imageDownload.Image = imageHelper.ResizeImage(Help.GetImageByName("POSRest.Resources.", imageDownloadPathAndFilename[0]), 80, 80);
            DGV.Columns.Add(imageDownload);
            imageDownload.HeaderText = "Edit it";
            imageDownload.Name = "Edit it";

            //---

            var imageDelete = new DataGridViewImageColumn();

            var imageDownloadPathAndFilename2 = new string[] { "Delete.jpg" };

            HelpForm Help2 = new HelpForm(imageDownloadPathAndFilename2, null, new string[1]);

            imageDelete.Image = imageHelper.ResizeImage(Help2.GetImageByName("POSRest.Resources.", imageDownloadPathAndFilename2[0]), 80, 80);
            DGV.Columns.Add(imageDelete);
            imageDelete.HeaderText = "Delete";
            imageDelete.Name = "Delete";
        }


        /// <summary>
        /// Counts only visible columns, so the result depends on the Visible flags set in
        /// DGV_create. It is used as the divisor for column widths and is 9 for the grid built
        /// here.
        /// </summary>
        public int count_column_enable(DataGridView DGV)
        {
            int N = 0;

            for (int col = 0; col < DGV.ColumnCount; col++)
            {
                if (DGV.Columns[col].Visible)
                {
                    N++;
                }
            }

            return N;
        }


        /// <summary>
        /// Removes only the Edit it column and leaves the Delete column in place.
        /// </summary>
        public void DGV_remove_theLoad_columnBtn(DataGridView DGV)
        {
            DGV.Columns.Remove("Edit it");
        }


        /// <summary>
        /// Walks orderList from the last entry to the first, so rows appear in reverse order of the
        /// header list. Each order makes one item-list read keyed by its own PickupDate. Any
        /// exception stops the loop and shows it in a message box, while rows already added remain.
        /// </summary>
        public void Upload_ordersItemsAndPopulateTo_DGV(DataGridView  dgv,  List<EACH_ORDER_HEADER_MSG> orderList)
        {
            
            try
            {
                Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);
                string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
                string restName = Appointment_Utilities.SalonRec[0].name.Trim();
                
                // Example: with three headers, the order at index 2 becomes row 0 and the order at
                // index 0 becomes row 2.
                for (int i = (orderList.Count - 1); i >= 0; i--)
                {
                    string PayStatus = "Paid";

                    string OrderNumber = orderList[i].OrderNumber;
                    string PickupDate = orderList[i].PickupDate;
                    EACH_ITEMLIST_MSG[] itemListArray = pullSlave_orders.firebase_read_AllItemList_ofIndividual_order(restPhone, restName, PickupDate, OrderNumber);

                    PayStatus = Get_order_payType(itemListArray);
                    //-----------
                    int RowIndex;
                    // AllowUserToAddRows is switched off, so there is no blank new-entry row. The
                    // row just appended is therefore always the last one, at RowCount - 1. The
                    // first row is created with Rows.Add(1), and later rows are clones of row 0.
                    if (dgv.RowCount == 0)
                    {
                        dgv.AllowUserToAddRows = false;
                        dgv.Rows.Add(1);
                        dgv.AllowUserToAddRows = false;
                        RowIndex = 0;
                    }
                    else
                    {
                        DataGridViewRow row = (DataGridViewRow)dgv.Rows[0].Clone();
                        dgv.AllowUserToAddRows = false;
                        dgv.Rows.Add(row);
                        dgv.AllowUserToAddRows = false;
                        RowIndex = dgv.RowCount - 1;
                    }

                    int colIndex = dgv.ColumnCount;

                    DataGridViewRow uploadDGVRow = dgv.Rows[RowIndex];

                    uploadDGVRow.Cells["PayStatus"].Value = PayStatus;  
                    uploadDGVRow.Cells["TableNumber"].Value = orderList[i].TableNumber;  
                    uploadDGVRow.Cells["OrderNumber"].Value = orderList[i].OrderNumber;
                    uploadDGVRow.Cells["OrderType"].Value = orderList[i].OrderType;
                    uploadDGVRow.Cells["OrderStatus"].Value = orderList[i].Status;
                    uploadDGVRow.Cells["ID"].Value = orderList[i].RequestID;
                    uploadDGVRow.Cells["Server"].Value = orderList[i].RequestName;
                    // The raw PickupDate stored here is what the Edit it branch passes on as both
                    // of its date fields.
                    uploadDGVRow.Cells["Date"].Value = orderList[i].PickupDate;

                    uploadDGVRow.Height = 70;

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.ToString());
            }


        }

        /// <summary>
        /// Starts from payTypeArray[1] and compares each item's PayType with it. Every mismatch is
        /// counted and sets the result to that item's PayType, so the last mismatch wins. If there
        /// are both matches and mismatches, the result becomes payTypeArray[0]. Example: items [A,
        /// B, A], where A equals entry 1, give one mismatch and two matches, so entry 0 is
        /// returned. Items [B, C] give C. An empty array returns entry 1.
        /// </summary>
        public string Get_order_payType(EACH_ITEMLIST_MSG[] itemListArray)
        {
            string PayStatus = Global.payTypeArray[1].payType;
            int itemPaidTotal = 0;
            int itemUnpaidTotal = 0;
            for (int j = 0; j < itemListArray.Length; j++)
            {
                if (itemListArray[j].PayType == Global.payTypeArray[1].payType)
                {
                    itemPaidTotal++;
                }
                else if (itemListArray[j].PayType != Global.payTypeArray[1].payType)
                {
                    itemUnpaidTotal++;
                    PayStatus = itemListArray[j].PayType;
                }
            }

            if ((itemUnpaidTotal > 0) && (itemPaidTotal > 0))
            {
                PayStatus = Global.payTypeArray[0].payType;
            }

            return PayStatus;
        }

        /// <summary>
        /// Hides the form while the monthly calendar dialog is open, writes the picked date into
        /// the picker, and shows the form again. orderDate and dateUseStruct are not updated by
        /// this handler.
        /// </summary>
        private void BigCalenderBtn_Click(object sender, EventArgs e, DateTimePicker dateTimePicker, Form form)
        {
            form.Visible = false;
            dateTimePicker.Value = BigCalendarPanel_dialog.createMonthlyCalendarPanel_dialog();
            form.Visible = true;

        }


    }
}
