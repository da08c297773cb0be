/*
 * Looks up a single order in Firebase and shows each of its items as a row in a DataGridView; the
 * restaurant phone and name used as the lookup key come from company information read through
 * Appointment_Utilities. The first overload builds a new grid and returns it, and the second fills
 * a grid the caller passes in, adding a PayStatus column value, fonts and alternating row colours.
 * Both build the columns with Order_functions_share, fill one row per item, replace each Amount
 * with a computed row total, and finally call enableDGVColsDisplay. The two async methods scan
 * today's order headers for a matching RequestID and return that order's number, or "-1" if there
 * is none.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Each instance creates its own helper objects, so company data loaded into one instance's
    /// Appointment_Utilities is not seen by another instance.
    /// </summary>
    class Upload_Search_Click_dialog
    {
        private Global Global = new Global();
        /// <summary>
        /// getCompanyInformationFromSQL fills this helper's SalonRec, and every public method reads
        /// phone and name from SalonRec[0]. An empty SalonRec makes that index throw.
        /// </summary>
        private Appointment_Utilities Appointment_Utilities = new Appointment_Utilities();
        private pullSlave_orders pullSlave_orders = new pullSlave_orders();
        /// <summary>
        /// Supplies DGV_create, which builds the grid's named columns, and
        /// DGV_insert_theRemove_columnBtn, which adds the Remove column that enableDGVColsDisplay
        /// later shows.
        /// </summary>
        private Order_functions_share Order_functions_share = new Order_functions_share();
        private ToHost_deletes ToHost_deletes = new ToHost_deletes();
        private SQL_dbTodayTicket SQL_dbTodayTicket = new SQL_dbTodayTicket();
        /// <summary>
        /// getDGVRow_totalItemCost reads a filled grid row and gives the total that replaces the
        /// Amount cell.
        /// </summary>
        private Checkout_funcs Checkout_funcs = new Checkout_funcs();


        /// <summary>
        /// dateStr goes straight into the Firebase read, so it must match the date key format used
        /// there; the other methods build that key as "yyyy-MM-dd". The grid is returned in every
        /// case. If the order is not found it has only the DGV_create columns and no rows, and
        /// after an error it may be partly filled.
        /// </summary>
        public DataGridView Search_orders_fromFireBase_entry(string dateStr, string orderNumberStr)
        {
            DataGridView dgv = new DataGridView();
            try
            {
                // The restaurant phone and name read here become the first two parts of the
                // Firebase key. A failure here, such as no company record, is caught below and
                // shown in a message box.
                Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);
                string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
                string restName = Appointment_Utilities.SalonRec[0].name.Trim();

                DateTimePicker displayDate = new DateTimePicker();
                Button LookupBtn = new Button();
                dgv.Rows.Clear();
                dgv.Columns.Clear();
                dgv.DataSource = null;
                // Creates the base columns at once, so a not-found order still returns a grid with
                // its headers.
                Order_functions_share.DGV_create(dgv);
                int orderListRight = Screen.PrimaryScreen.Bounds.Right;
                int orderListWidth = Screen.PrimaryScreen.Bounds.Width;
                int orderListHeight = Screen.PrimaryScreen.Bounds.Height;
                int orderListBottom = Screen.PrimaryScreen.Bounds.Bottom;
                int orderListTop = Screen.PrimaryScreen.Bounds.Top;
                int orderListLeft = Screen.PrimaryScreen.Bounds.Left;

                dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                dgv.ColumnHeadersHeight = 60;
                dgv.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#4681f4");
                dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                dgv.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 9.75F, FontStyle.Regular);
                dgv.RowHeadersVisible = false;
                dgv.ScrollBars = ScrollBars.Both;


                // The lambda is synchronous, so action() runs the whole body before it returns, and
                // the grid is already filled when it is returned. An exception thrown inside it
                // reaches the catch below.
                Action action = () =>
                {
                    DataGridViewRow each_row;
                    int tempRow;
                    EACH_TABLE_MSG each_paying_item_Info = pullSlave_orders.firebase_read_toHost_individual_order(restPhone, restName,
                        dateStr,
                        orderNumberStr);

                    // A null NItems is taken to mean no order came back. In that case every step
                    // below is skipped, so the grid gets no Remove column and enableDGVColsDisplay
                    // is not called.
                    if (each_paying_item_Info.NItems != null)
                    {
                        // Rows and columns are cleared again so the column set is rebuilt from
                        // scratch, and the Remove column is added to a fresh set from DGV_create.
                        dgv.Rows.Clear();
                        dgv.Columns.Clear();
                        dgv.DataSource = null;
                        Order_functions_share.DGV_create(dgv);
                        Order_functions_share.DGV_insert_theRemove_columnBtn(dgv);
                        dgv.Columns["Remove"].Visible = true;

                        // The placeholder new row is off before any rows are added. That way
                        // RowCount counts only item rows, and RowCount - 1 below points at the row
                        // just added, not at the placeholder that WinForms keeps last.
                        dgv.AllowUserToAddRows = false;
                        dgv.Rows.Clear();

                        if (each_paying_item_Info.eachItemMsg!=null)
                        {
                            // One grid row per item message, in array order. If eachItemMsg is
                            // null the grid keeps its columns and has no rows.
                            for (int i = 0; i < each_paying_item_Info.eachItemMsg.Length; i++)
                            {
                                // The first item gets a newly added row at index 0. Each later
                                // item gets a clone of row 0 added at the end, and the assignments
                                // below write that item's own values into it.
                                if (dgv.RowCount == 0)
                                {
                                    dgv.AllowUserToAddRows = false;
                                    dgv.Rows.Add(1);
                                    dgv.AllowUserToAddRows = false;
                                    tempRow = 0;
                                }
                                else
                                {
                                    DataGridViewRow copiedrow = (DataGridViewRow)dgv.Rows[0].Clone();
                                    dgv.AllowUserToAddRows = false;
                                    dgv.Rows.Add(copiedrow);
                                    dgv.AllowUserToAddRows = false;
                                    // After the third item's row is added, RowCount is 3, so
                                    // tempRow is 2.
                                    tempRow = dgv.RowCount - 1;
                                }
                                int ColumnTotalCount = dgv.ColumnCount;

                                // Every value below is written to the row chosen above, looked up
                                // by column name. A name DGV_create did not create makes the
                                // lookup fail and ends in the catch.
                                each_row = dgv.Rows[tempRow];


                                // Item fields come from eachItemMsg[i], while order-level fields
                                // (TableNumber, RequestID, RequestName, PickupTime, OrderNumber,
                                // OrderType, Status) are copied onto every row of the order.
                                each_row.Cells["MenuID"].Value = each_paying_item_Info.eachItemMsg[i].MenuID;
                                each_row.Cells["Quanity"].Value = each_paying_item_Info.eachItemMsg[i].Quanity;
                                each_row.Cells["Size"].Value = each_paying_item_Info.eachItemMsg[i].Size;
                                each_row.Cells["ItemName"].Value = each_paying_item_Info.eachItemMsg[i].ItemName;
                                // The Customize cell joins No, Extra and SpecialNote with CRLF
                                // into three lines. With No "X", Extra "Y" and an empty note, it
                                // shows "X", then "Y", then a blank line.
                                each_row.Cells["Customize"].Value = each_paying_item_Info.eachItemMsg[i].Customize.No + "\r\n" +
                                                      each_paying_item_Info.eachItemMsg[i].Customize.Extra + "\r\n" +
                                                      each_paying_item_Info.eachItemMsg[i].Customize.SpecialNote;
                                each_row.Cells["PayType"].Value = each_paying_item_Info.eachItemMsg[i].PayType;
                                // This raw Amount is written again further down and then replaced
                                // by the formatted row total after the loop.
                                each_row.Cells["Amount"].Value = each_paying_item_Info.eachItemMsg[i].Amount;


                                each_row.Cells["TableNumber"].Value = each_paying_item_Info.TableNumber;
                                each_row.Cells["TipAmount"].Value = each_paying_item_Info.eachItemMsg[i].TipAmount;
                                // ItemNumber is the item's zero-based position in eachItemMsg as a
                                // string, so the first item gets "0".
                                each_row.Cells["ItemNumber"].Value = i.ToString();
                                each_row.Cells["TicketNumber"].Value = "";    // blank
                                // The Date cell uses the current local clock in month/day/year
                                // form with a two-digit month and an unpadded day, not a date from
                                // the order.
                                each_row.Cells["Date"].Value = DateTime.Now.ToString("MM/d/yyyy");
                                // RequestID fills both ID and CustPhone, and RequestName fills
                                // both Server and CustName. The phone searches further down match
                                // on this same RequestID.
                                each_row.Cells["ID"].Value = each_paying_item_Info.RequestID;
                                each_row.Cells["Server"].Value = each_paying_item_Info.RequestName;
                                each_row.Cells["PickupTime"].Value = each_paying_item_Info.PickupTime;
                                each_row.Cells["CustName"].Value = each_paying_item_Info.RequestName;
                                each_row.Cells["CustPhone"].Value = each_paying_item_Info.RequestID;
                                each_row.Cells["Discount"].Value = each_paying_item_Info.eachItemMsg[i].Discount;
                                each_row.Cells["BillNumber"].Value = each_paying_item_Info.eachItemMsg[i].BillNumber;
                                each_row.Cells["CreditCardFee"].Value = each_paying_item_Info.eachItemMsg[i].CreditCardFee;


                                each_row.Cells["OrderNumber"].Value = each_paying_item_Info.OrderNumber;
                                each_row.Cells["OrderType"].Value = each_paying_item_Info.OrderType;
                                each_row.Cells["Refund"].Value = each_paying_item_Info.eachItemMsg[i].Refund;
                                each_row.Cells["SaleTax"].Value = each_paying_item_Info.eachItemMsg[i].SaleTax;
                                // GiftCard is written here as "0", while the caller-grid overload
                                // writes "$0.00".
                                each_row.Cells["GiftCard"].Value = "0";
                                each_row.Cells["OrderStatus"].Value = each_paying_item_Info.Status;
                                each_row.Cells["Amount"].Value = each_paying_item_Info.eachItemMsg[i].Amount;
                                each_row.Cells["TipAmount"].Value = each_paying_item_Info.eachItemMsg[i].TipAmount;                                

                                each_row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                                // Top-left alignment makes the multi-line Customize text start at
                                // the top of its cell. It is reapplied on every item, with the
                                // same result each time.
                                dgv.Columns["Customize"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;

                            }
                        }
                        // This pass runs only after every row exists, because
                        // getDGVRow_totalItemCost reads the row's filled cells. "C2" formats the
                        // total as currency with two decimals in the current culture, so 12.5
                        // shows as "$12.50" under US settings.
                        if (dgv.RowCount > 0)
                        {
                            for(int i = 0; i < dgv.RowCount; ++i)
                            {
                                DataGridViewRow tempdgvrow = dgv.Rows[i];
                                dgv.Rows[i].Cells["Amount"].Value = Checkout_funcs.getDGVRow_totalItemCost(tempdgvrow).ToString("C2");
                            }
                        }
                        dgv.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dgv.AllowUserToAddRows = false;
                        dgv.Refresh();
                        // Runs last so that only the chosen columns stay visible. It needs the
                        // Remove column added above and a PayStatus column in the grid.
                        enableDGVColsDisplay(dgv);
                    }
                };
                action();
                return dgv;
            }
            catch (Exception ex) { MessageBox.Show("Error " + ex); }
            // Reached only after the catch has shown an error. The grid is then in whatever state
            // the failing step left it.
            return dgv;
        }

        /// <summary>
        /// Fills the caller's grid in place, keyed by dateUseStruct.forFireBase. Unlike the other
        /// overload, it also sets PayStatus, fonts, wrapping, row height and alternating colours.
        /// Errors are shown in a message box and not passed to the caller.
        /// </summary>
        public void Search_orders_fromFireBase_entry(DataGridView dataGridViewMainDisplay, string orderNumberStr, DateTypeDef dateUseStruct)
        {
            try
            {
                Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);
                string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
                string restName = Appointment_Utilities.SalonRec[0].name.Trim();

                DateTimePicker displayDate = new DateTimePicker();
                Button LookupBtn = new Button();
                // The caller's grid is cleared before the lookup. Its old contents are gone even
                // when the order is not found or the read fails.
                dataGridViewMainDisplay.Rows.Clear();
                dataGridViewMainDisplay.Columns.Clear();
                dataGridViewMainDisplay.DataSource = null;
                Order_functions_share.DGV_create(dataGridViewMainDisplay);
                int orderListRight = Screen.PrimaryScreen.Bounds.Right;
                int orderListWidth = Screen.PrimaryScreen.Bounds.Width;
                int orderListHeight = Screen.PrimaryScreen.Bounds.Height;
                int orderListBottom = Screen.PrimaryScreen.Bounds.Bottom;
                int orderListTop = Screen.PrimaryScreen.Bounds.Top;
                int orderListLeft = Screen.PrimaryScreen.Bounds.Left;

                dataGridViewMainDisplay.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                dataGridViewMainDisplay.ColumnHeadersHeight = 60;
                dataGridViewMainDisplay.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 9.75F, FontStyle.Regular);
                dataGridViewMainDisplay.RowHeadersVisible = false;
                dataGridViewMainDisplay.ScrollBars = ScrollBars.Both;


                // The lambda is synchronous, so the grid is fully filled by the time action()
                // returns. An exception inside it reaches the catch below.
                Action action = () =>
                {
                    DataGridViewRow each_row;
                    int tempRow;
                    // The forFireBase member of the date structure is the key part; the async
                    // methods below fill it in the "yyyy-MM-dd" form.
                    EACH_TABLE_MSG each_paying_item_Info = pullSlave_orders.firebase_read_toHost_individual_order(restPhone, restName,
                        dateUseStruct.forFireBase,
                        orderNumberStr);

                    // Same not-found rule as the first overload: a null NItems leaves the grid
                    // with only the base columns from DGV_create and no rows.
                    if (each_paying_item_Info.NItems != null)
                    {
                        dataGridViewMainDisplay.Rows.Clear();
                        dataGridViewMainDisplay.Columns.Clear();
                        dataGridViewMainDisplay.DataSource = null;
                        Order_functions_share.DGV_create(dataGridViewMainDisplay);
                        Order_functions_share.DGV_insert_theRemove_columnBtn(dataGridViewMainDisplay);
                        dataGridViewMainDisplay.Columns["Remove"].Visible = true;

                        // The placeholder row is turned off here for the same reason as in the
                        // first overload, so RowCount - 1 is the row just added.
                        dataGridViewMainDisplay.AllowUserToAddRows = false;
                        dataGridViewMainDisplay.Rows.Clear();

                        if (each_paying_item_Info.eachItemMsg != null)
                        {
                            for (int i = 0; i < each_paying_item_Info.eachItemMsg.Length; i++)
                            {
                                if (dataGridViewMainDisplay.RowCount == 0)
                                {
                                    dataGridViewMainDisplay.AllowUserToAddRows = false;
                                    dataGridViewMainDisplay.Rows.Add(1);
                                    dataGridViewMainDisplay.AllowUserToAddRows = false;
                                    tempRow = 0;
                                }
                                else
                                {
                                    DataGridViewRow copiedrow = (DataGridViewRow)dataGridViewMainDisplay.Rows[0].Clone();
                                    dataGridViewMainDisplay.AllowUserToAddRows = false;
                                    dataGridViewMainDisplay.Rows.Add(copiedrow);
                                    dataGridViewMainDisplay.AllowUserToAddRows = false;
                                    tempRow = dataGridViewMainDisplay.RowCount - 1;
                                }
                                int ColumnTotalCount = dataGridViewMainDisplay.ColumnCount;

                                each_row = dataGridViewMainDisplay.Rows[tempRow];


                                each_row.Cells["MenuID"].Value = each_paying_item_Info.eachItemMsg[i].MenuID;
                                each_row.Cells["Quanity"].Value = each_paying_item_Info.eachItemMsg[i].Quanity;
                                each_row.Cells["Size"].Value = each_paying_item_Info.eachItemMsg[i].Size;
                                each_row.Cells["ItemName"].Value = each_paying_item_Info.eachItemMsg[i].ItemName;
                                each_row.Cells["Customize"].Value = each_paying_item_Info.eachItemMsg[i].Customize.No + "\r\n" +
                                                      each_paying_item_Info.eachItemMsg[i].Customize.Extra + "\r\n" +
                                                      each_paying_item_Info.eachItemMsg[i].Customize.SpecialNote;
                                each_row.Cells["PayType"].Value = each_paying_item_Info.eachItemMsg[i].PayType;
                                each_row.Cells["Amount"].Value = each_paying_item_Info.eachItemMsg[i].Amount;


                                each_row.Cells["TableNumber"].Value = each_paying_item_Info.TableNumber;
                                each_row.Cells["TipAmount"].Value = each_paying_item_Info.eachItemMsg[i].TipAmount;
                                each_row.Cells["ItemNumber"].Value = i.ToString();
                                each_row.Cells["TicketNumber"].Value = "";    // blank
                                each_row.Cells["Date"].Value = DateTime.Now.ToString("MM/d/yyyy");
                                each_row.Cells["ID"].Value = each_paying_item_Info.RequestID;
                                each_row.Cells["Server"].Value = each_paying_item_Info.RequestName;
                                each_row.Cells["PickupTime"].Value = each_paying_item_Info.PickupTime;
                                each_row.Cells["CustName"].Value = each_paying_item_Info.RequestName;
                                each_row.Cells["CustPhone"].Value = each_paying_item_Info.RequestID;
                                each_row.Cells["Discount"].Value = each_paying_item_Info.eachItemMsg[i].Discount;
                                each_row.Cells["BillNumber"].Value = each_paying_item_Info.eachItemMsg[i].BillNumber;
                                each_row.Cells["CreditCardFee"].Value = each_paying_item_Info.eachItemMsg[i].CreditCardFee;


                                each_row.Cells["OrderNumber"].Value = each_paying_item_Info.OrderNumber;
                                each_row.Cells["OrderType"].Value = each_paying_item_Info.OrderType;
                                each_row.Cells["Refund"].Value = each_paying_item_Info.eachItemMsg[i].Refund;
                                each_row.Cells["SaleTax"].Value = each_paying_item_Info.eachItemMsg[i].SaleTax;
                                // GiftCard is shown here as a currency string.
                                each_row.Cells["GiftCard"].Value = "$0.00";
                                each_row.Cells["OrderStatus"].Value = each_paying_item_Info.Status;
                                each_row.Cells["Amount"].Value = each_paying_item_Info.eachItemMsg[i].Amount;
                                each_row.Cells["TipAmount"].Value = each_paying_item_Info.eachItemMsg[i].TipAmount; ;

                                // PayStatus is derived from the PayType text: a value containing
                                // "Unpaid" (case-sensitive) gives "Unpaid", and any other value,
                                // such as "Cash", gives "Paid". A null PayType makes ToString
                                // throw, which is caught below.
                                if (each_row.Cells["PayType"].Value.ToString().Contains("Unpaid"))
                                {
                                    each_row.Cells["PayStatus"].Value = "Unpaid";
                                }
                                else
                                {
                                    each_row.Cells["PayStatus"].Value = "Paid";
                                }

                                each_row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                                dataGridViewMainDisplay.Columns["Customize"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                                // Wrapping, row auto-sizing and a filling Customize column let the
                                // three-line Customize text show in full. These grid-wide settings
                                // are reapplied on each item.
                                dataGridViewMainDisplay.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                                dataGridViewMainDisplay.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
                                dataGridViewMainDisplay.Columns["Customize"].AutoSizeMode =
                                                            DataGridViewAutoSizeColumnMode.Fill;
                                // A row's own DefaultCellStyle takes precedence over the grid's,
                                // so item rows draw in this 9-point font even though the grid
                                // default is set to 14-point below.
                                each_row.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);

                                dataGridViewMainDisplay.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                                dataGridViewMainDisplay.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
                                dataGridViewMainDisplay.Columns["Customize"].AutoSizeMode =
                                                            DataGridViewAutoSizeColumnMode.Fill;
                                dataGridViewMainDisplay.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Regular);

                                each_row.Height = 80;

                                each_row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                                // Colours alternate by item index: items 0, 2, 4… are LightGray
                                // and items 1, 3, 5… are Wheat.
                                if (i % 2 == 0)
                                {
                                    each_row.DefaultCellStyle.BackColor = Color.LightGray;
                                }
                                else
                                {
                                    each_row.DefaultCellStyle.BackColor = Color.Wheat;
                                }
                            }
                        }
                        // Same second pass as the first overload: each Amount becomes the row
                        // total from getDGVRow_totalItemCost in "C2" form, once all cells are
                        // filled.
                        if (dataGridViewMainDisplay.RowCount > 0)
                        {
                            for (int i = 0; i < dataGridViewMainDisplay.RowCount; ++i)
                            {
                                DataGridViewRow tempdgvrow = dataGridViewMainDisplay.Rows[i];
                                dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value = Checkout_funcs.getDGVRow_totalItemCost(tempdgvrow).ToString("C2");
                            }
                        }
                        dataGridViewMainDisplay.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        dataGridViewMainDisplay.AllowUserToAddRows = false;
                        dataGridViewMainDisplay.Refresh();
                        // Hides the columns that are not needed, after the Remove column has been
                        // inserted above.
                        enableDGVColsDisplay(dataGridViewMainDisplay);
                    }
                };
                action();
            }
            catch (Exception ex) { MessageBox.Show("Error " + ex); }
        }


        /// <summary>
        /// Reads only the headers of today's orders (the date key is the local date as
        /// "yyyy-MM-dd") and returns the OrderNumber of the first header whose RequestID equals
        /// phoneNumberStr exactly. The grid argument is not touched. Exceptions are not caught
        /// here; they surface when the returned task is awaited.
        /// </summary>
        public async Task<string> Search_orders_byPhone_fromFireBase_entry(DataGridView dataGridViewMainDisplay, string phoneNumberStr)
        {

            DateTypeDef dateSet;
            dateSet.forSQL = DateTime.Now.ToString("MM/d/yyyy");
            dateSet.forFireBase = DateTime.Now.ToString("yyyy-MM-dd");
            // "-1" is what the caller receives when no header matches.
            string orderNumber = (-1).ToString();

            Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);
            string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
            string restName = Appointment_Utilities.SalonRec[0].name.Trim();
            List< EACH_ORDER_HEADER_MSG> order_messages = await pullSlave_orders.firebase_read_only_header_of_all_orders(restPhone, restName, dateSet.forFireBase);

           // Null header entries are skipped, and the loop stops at the first match. If two orders
           // today share a RequestID, the earlier one in the list wins.
           for (int i = 0; i < order_messages.Count; i++)
            {
                if (order_messages[i] != null)
                {
                    // This is plain ordinal string equality, so a number stored with different
                    // spacing or punctuation does not match.
                    if (order_messages[i].RequestID == phoneNumberStr)
                    {
                        orderNumber = order_messages[i].OrderNumber;
                        break;
                    }
                }
                
            }
            

            return orderNumber;
        }

        /// <summary>
        /// Same scan as the phone search above, comparing each header's RequestID with requestIDStr
        /// and returning the first match's OrderNumber or "-1".
        /// </summary>
        public async Task<string>  Search_orders_byRequestID_fromFireBase_entry(DataGridView dataGridViewMainDisplay, string requestIDStr)
        {

            DateTypeDef dateSet;
            dateSet.forSQL = DateTime.Now.ToString("MM/d/yyyy");
            dateSet.forFireBase = DateTime.Now.ToString("yyyy-MM-dd");
            // The same "-1" not-found result as the phone search.
            string orderNumber = (-1).ToString();

            Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);
            string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
            string restName = Appointment_Utilities.SalonRec[0].name.Trim();
            List< EACH_ORDER_HEADER_MSG> order_messages = await pullSlave_orders.firebase_read_only_header_of_all_orders(restPhone, restName, dateSet.forFireBase);

            for (int i = 0; i < order_messages.Count; i++)
            {
                if (order_messages[i] != null)
                {
                    if (order_messages[i].RequestID == requestIDStr)
                    {
                        orderNumber = order_messages[i].OrderNumber;
                        break;
                    }
                }
                
            }
            

            return orderNumber;
        }

        /// <summary>
        /// Hides every column, then shows twelve named ones. Each of those names must exist in the
        /// grid (Remove only exists after DGV_insert_theRemove_columnBtn), or the call throws. Both
        /// overloads call it inside their try block.
        /// </summary>
        public void enableDGVColsDisplay(DataGridView DGV)
        {
            int ColumnTotalCount = DGV.ColumnCount;
            // Hiding by index first means that any column DGV_create adds beyond the twelve named
            // below stays hidden.
            for (int colNum = 0; colNum < ColumnTotalCount; colNum++)
            {
                DGV.Columns[colNum].Visible = false;
            }
            DGV.Columns["BillNumber"].Visible = true;
            DGV.Columns["PayStatus"].Visible = true;
            DGV.Columns["ItemName"].Visible = true;
            DGV.Columns["Refund"].Visible = true;
            DGV.Columns["Discount"].Visible = true;
            DGV.Columns["Remove"].Visible = true;
            DGV.Columns["Quanity"].Visible = true;
            DGV.Columns["Size"].Visible = true;
            DGV.Columns["Amount"].Visible = true;
            DGV.Columns["Customize"].Visible = true;
            DGV.Columns["PayType"].Visible = true;
            DGV.Columns["OrderType"].Visible = true;
        }
    }
}
