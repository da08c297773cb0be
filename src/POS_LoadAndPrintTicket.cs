/*
 * Builds a full-screen modal window with one receipt panel per bill string. Each panel lists that
 * bill's items, copied from an order grid, followed by sub total, discount, tax and total rows,
 * and has a Print button that loads the shared ticket printer's Info and prints to the receipt
 * printer named in the user config. Each bill string is split into lines, and the text after the
 * '#' on its second line is a comma-separated list of row indexes into the order grid. A second
 * dialog shows one toggle button per item number of a chosen receipt, and a toggle handler flips
 * each button's checked state. The ticket number, date, route, amount and drawn-by fields are
 * drawn as text lines by a page-drawing routine.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Holds its helper objects and ticket fields per instance, so two instances share no printer
    /// Info or ticket data.
    /// </summary>
    class POS_LoadAndPrintTicket
    {
        FileUtilities FileUtilities = new FileUtilities();
        private Checkout_funcs Checkout_funcs = new Checkout_funcs();
        private DGV_utilities DGV_utilities = new DGV_utilities();
        private Global Global = new Global();
        /// <summary>
        /// Every Print button closure built in TicketDetailsDisplay uses this one instance, so each
        /// click overwrites its Info before printing.
        /// </summary>
        private POS_PayAfterOrder_PrintTicket POS_PayAfterOrder_PrintTicket = new POS_PayAfterOrder_PrintTicket();
        private System.Drawing.Printing.PrintDocument pdoc;
        /// <summary>
        /// These backing fields are read through their properties only by pdoc_PrintPage.
        /// </summary>
        private int ticketNo;
        private DateTime TicketDate;
        private string Source;
        private string Destination;
        private string DrawnBy;
        private float Amount;
        public int TicketNo
        {
            get
            {
                return ticketNo;
            }
            set
            {
                ticketNo = value;
            }
        }
        public DateTime ticketDate
        {
            get
            {
                return TicketDate;
            }
            set
            {
                TicketDate = value;
            }
        }

        public string source
        {
            get
            {
                return Source;
            }
            set
            {
                Source = value;
            }
        }

        public string destination
        {
            get
            {
                return Destination;
            }
            set
            {
                Destination = value;
            }
        }

        public float amount
        {
            get
            {
                return Amount;
            }
            set
            {
                Amount = value;
            }
        }

        public string drawnBy
        {
            get
            {
                return DrawnBy;
            }
            set
            {
                DrawnBy = value;
            }
        }

        /// <summary>
        /// Expects each billList entry to have at least two lines, with a '#' on the second.
        /// itemsOrderDGV needs Discount, ItemName, Quanity, Date and OrderNumber columns, and may
        /// have TableNumber. isDisplayAllBtn only changes where the Print button sits. The call
        /// blocks until the form is closed.
        /// </summary>
        public void TicketDetailsDisplay(List<string> billList, DataGridView itemsOrderDGV, bool isDisplayAllBtn)
        {
            int numItems = billList.Count;

            System.Windows.Forms.Form newResolutionForm = new System.Windows.Forms.Form();

            var screen1 = Screen.PrimaryScreen;
            int SwTot = screen1.Bounds.Right;
            int Sw = screen1.Bounds.Width;
            int ShTot = screen1.Bounds.Height;
            int Sh2 = screen1.Bounds.Bottom;
            int Sh1 = screen1.Bounds.Top;
            int Sh = Sh2 - Sh1;             // normal 1080
            int Shp1 = screen1.Bounds.Left; // normal 0
            int bMsw = SystemInformation.VerticalScrollBarWidth;
            int bMsh = System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
            // Leaves room for a horizontal scroll bar and a 40-pixel margin, e.g. 1080 - 17 - 40 =
            // 1023 with a 17-pixel scroll bar.
            Sh = Sh - bMsh - 40;

            newResolutionForm.ClientSize = new System.Drawing.Size(Sw, Sh);
            newResolutionForm.Top = Sh1;
            newResolutionForm.Left = Shp1;
            newResolutionForm.AutoScroll = true;

            int buttonTop = 5;

            int buttonWidth = 180;
            int buttonHeight = 60;
            int button_width = 100;
            int button_Height = 60;

            int space = 8;

            int space_bt_panels = 4 * buttonTop;
            int panel_width = 350;
            // With Sh = 1023 and a 17-pixel scroll bar, panels are 1023 - 17 - 60 - 150 = 796
            // high.
            int panel_height = Sh - bMsh - buttonHeight - 30 * buttonTop;


            int startX = space_bt_panels;
            int startY = space_bt_panels;
            // Centres one to three 350-wide panels spaced 20 apart. On a 1920-wide form: one bill
            // starts at 960 - 175 = 785, two at 960 - 360 = 600, three at 960 - 545 = 415, which
            // puts the middle panel at 785 to 1135. Four bills start just left of the screen edge,
            // and five or more keep the 20 margin.
            if (numItems == 1)
            {
                startX = newResolutionForm.Width / 2 - panel_width / 2;
            }
            else if (numItems == 2)
            {
                startX = newResolutionForm.Width / 2 - (panel_width + space_bt_panels / 2);
            }
            else if (numItems == 3)
            {
                startX = newResolutionForm.Width / 2 - (panel_width + space_bt_panels + panel_width / 2);
            }
            else if (numItems == 4)
            {
                startX = Shp1 - 2 * buttonTop;
            }

            // The names are crossed: xp is the vertical position and yp the horizontal one, as the
            // label placement below shows.
            int xp = startY;
            int yp = startX;
            // Each array holds one control per bill, indexed by the loop counter j.
            DataGridView[] receiptDGV = new DataGridView[numItems];
            Panel[] panelMain = new Panel[numItems];
            Label[] lb = new Label[numItems];
            Button[] printBtn = new Button[numItems];
            Button[] payByCashBtn = new Button[numItems];
            Button[] payByCreditBtn = new Button[numItems];
            Button[] SetDiscountBtn = new Button[numItems];
            Button[] refundItemByNumbersBtn = new Button[numItems];
            Button[] printTicketBtn = new Button[numItems];
            Button closeBtn = new Button();

            // Used as the column width unit: 80 per visible column, halved to 40 for ItemNumber.
            int dgvRowHeight = 80;
            int dgvCellHeight = 20;

            // Read once. Its SaleTaxPercent applies to every bill, and the Print closures later
            // read its receiptPrinterName.
            userConfigRecDef userConfig = FileUtilities.getUserConfig(@"C:\TELREVEXRest-Pay-Station\userConfig_pay.txt");

            Font textFont = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
            Font headFont = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            Color btBackcolor = ColorTranslator.FromHtml("#4681f4"); ;
            Color btForcolor = Color.White;

            for (int j = 0; j < numItems; j++)
            {
                panelMain[j] = new Panel();

                receiptDGV[j] = new DataGridView();
                // Clicks on any receipt grid go to receiptDGV_Click, which works out the grid from
                // sender.
                receiptDGV[j].Click += new EventHandler((sender, EventArgs) => { receiptDGV_Click(sender, EventArgs); });

                lb[j] = new Label();  //// label for bill number

                printBtn[j] = new Button();
                payByCashBtn[j] = new Button();
                payByCreditBtn[j] = new Button();
                SetDiscountBtn[j] = new Button();
                refundItemByNumbersBtn[j] = new Button();
                printTicketBtn[j] = new Button();

                string billNumber = billList[j].Trim();
                string listDel = "?";

                // "\r\n" is replaced before the single characters so that a CRLF becomes one '?'
                // instead of two, which would make element [1] empty. Example: "Bill 1\n#3, 5"
                // gives "#3, 5", then "3, 5", then "3" and " 5". A bill with no second line or no
                // '#' throws IndexOutOfRangeException.
                string[] orderNumberList = billNumber.Replace("\r\n", listDel).Replace("\n", listDel).Replace("\r", listDel).Split('?')[1].Split('#')[1].Trim().Split(',');

                receiptDGV[j].DataSource = null;
                receiptDGV[j].Rows.Clear();
                receiptDGV[j].Columns.Clear();

                receiptDGV[j].ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                receiptDGV[j].Name = "Bill #" + j;
                receiptDGV[j].Columns.Add("ItemNumber", "ItemNumber");
                receiptDGV[j].Columns.Add("ItemName", "Item Name");
                receiptDGV[j].Columns.Add("Quanity", "Quanity");
                receiptDGV[j].Columns.Add("Amount", "Amount");
                receiptDGV[j].Columns.Add("Date", "Date");
                receiptDGV[j].Columns.Add("OrderNumber", "OrderNumber");
                receiptDGV[j].Columns.Add("TableNumber", "TableNumber");

                // These hidden columns carry the values the Print closure reads from row 0.
                receiptDGV[j].Columns["Date"].Visible = false;
                receiptDGV[j].Columns["OrderNumber"].Visible = false;
                receiptDGV[j].Columns["TableNumber"].Visible = false;
                receiptDGV[j].AllowUserToAddRows = false;

                double subTotal = 0;
                int row = 0;
                double dcVal = 0;

                foreach (string orderno in orderNumberList)
                {
                    // Each entry is a zero-based row index into itemsOrderDGV and is shown as the
                    // ItemNumber. Non-numeric text throws FormatException, and an index past the
                    // grid throws ArgumentOutOfRangeException.
                    int n1 = Convert.ToInt32(orderno.Trim());
                    receiptDGV[j].Rows.Add();
                    DataGridViewRow itemDGVrow = itemsOrderDGV.Rows[n1];
                    string discount = itemDGVrow.Cells["Discount"].Value.ToString().Trim();
                    dcVal += Convert.ToDouble(discount);

                    receiptDGV[j].Rows[row].Cells["ItemNumber"].Value = n1.ToString();
                    receiptDGV[j].Rows[row].Cells["ItemName"].Value = itemDGVrow.Cells["ItemName"].Value;
                    receiptDGV[j].Rows[row].Cells["Quanity"].Value = itemDGVrow.Cells["Quanity"].Value;
                    receiptDGV[j].Rows[row].Cells["Date"].Value = itemDGVrow.Cells["Date"].Value;
                    receiptDGV[j].Rows[row].Cells["OrderNumber"].Value = itemDGVrow.Cells["OrderNumber"].Value;
                    // The TableNumber cell is left empty when the order grid has no such column.
                    if (itemsOrderDGV.Columns.Contains("TableNumber"))
                    {
                        receiptDGV[j].Rows[row].Cells["TableNumber"].Value = itemDGVrow.Cells["TableNumber"].Value;
                    }

                    // The item total comes from Checkout_funcs. It is summed unrounded, and the C2
                    // text uses the current culture's currency format.
                    double itemCost = this.Checkout_funcs.getDGVRow_totalItemCost(itemDGVrow);
                    receiptDGV[j].Rows[row].Cells["Amount"].Value = itemCost.ToString("C2");
                    subTotal += itemCost;

                    receiptDGV[j].Rows[row].DefaultCellStyle.Font = textFont;
                    receiptDGV[j].Rows[row].Height = dgvCellHeight;
                    receiptDGV[j].Rows[row].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;


                    row++;
                }

                string subTotals = Convert.ToDouble(subTotal).ToString("C2");

                // The first of these two rows stays blank as a spacer. The second, the last row
                // (m1 - 1), gets the sub total.
                receiptDGV[j].Rows.Add();
                receiptDGV[j].Rows.Add();
                int m1 = receiptDGV[j].RowCount;

                receiptDGV[j].Rows[m1 - 1].Cells["ItemName"].Value = "Sub Total";
                receiptDGV[j].Rows[m1 - 1].Cells["Amount"].Value = subTotals;
                receiptDGV[j].Rows[m1 - 1].DefaultCellStyle.Font = textFont;
                receiptDGV[j].Rows[m1 - 1].Height = dgvCellHeight;
                receiptDGV[j].Rows[m1 - 1].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;

                // total discount
                string discounts = Convert.ToDouble(dcVal).ToString("C2");

                receiptDGV[j].Rows.Add();
                m1 = receiptDGV[j].RowCount;
                receiptDGV[j].Rows[m1 - 1].Cells["ItemName"].Value = "Discount";
                receiptDGV[j].Rows[m1 - 1].Cells["Amount"].Value = "- " + discounts;

                receiptDGV[j].Rows[m1 - 1].DefaultCellStyle.Font = textFont;
                receiptDGV[j].Rows[m1 - 1].Height = dgvCellHeight;
                receiptDGV[j].Rows[m1 - 1].DefaultCellStyle.ForeColor = Color.Red;

                // Tax is charged on the discounted amount. Example: items 10.00 + 5.00 = 15.00,
                // minus a 2.00 discount = 13.00; at 8% tax is 1.04 and the total is 14.04.
                subTotal -= dcVal;

                // Tax and Total to pay!
                double salesPercent = userConfig.SaleTaxPercent;
                double taxAmount = ((subTotal) * salesPercent / 100);
                string taxOn = Convert.ToDouble(taxAmount).ToString("C2");

                receiptDGV[j].Rows.Add();
                m1 = receiptDGV[j].RowCount;
                receiptDGV[j].Rows[m1 - 1].Cells["ItemName"].Value = "Tax";
                receiptDGV[j].Rows[m1 - 1].Cells["Amount"].Value = taxOn;

                receiptDGV[j].Rows[m1 - 1].DefaultCellStyle.Font = textFont;
                receiptDGV[j].Rows[m1 - 1].Height = dgvCellHeight;
                receiptDGV[j].Rows[m1 - 1].DefaultCellStyle.ForeColor = Color.Black;

                double totalAmount = subTotal + taxAmount;
                string totalAmt = totalAmount.ToString("C2");

                receiptDGV[j].Rows.Add();
                m1 = receiptDGV[j].RowCount;
                receiptDGV[j].Rows[m1 - 1].Cells["ItemName"].Value = "Total";
                receiptDGV[j].Rows[m1 - 1].Cells["Amount"].Value = totalAmt;

                receiptDGV[j].Rows[m1 - 1].DefaultCellStyle.Font = headFont;
                receiptDGV[j].Rows[m1 - 1].Height = dgvCellHeight;
                receiptDGV[j].Rows[m1 - 1].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;

                // The hidden columns are skipped. ItemNumber takes 40 and ItemName, Quanity and
                // Amount take 80 each, so totalW is 280.
                int totalW = 0;
                for (int i = 0; i < receiptDGV[j].ColumnCount; i++)
                {
                    if (receiptDGV[j].Columns[i].Visible)
                    {
                        if (receiptDGV[j].Columns[i].Name == "ItemNumber")
                        {
                            receiptDGV[j].Columns[i].Width = dgvRowHeight / 2;
                            totalW += dgvRowHeight / 2;
                            receiptDGV[j].Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }
                        else
                        {
                            receiptDGV[j].Columns[i].Width = dgvRowHeight;
                            totalW += dgvRowHeight;
                            receiptDGV[j].Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }
                    }
                }

                // Adds the row header width and the scroll bar width so the columns fit without
                // horizontal scrolling.
                receiptDGV[j].Width = totalW + receiptDGV[j].RowHeadersWidth + bMsw;
                // With a 796-high panel the grid is 796 - 120 - 20 = 656 high, which leaves room
                // below it for up to two rows of buttons.
                receiptDGV[j].Height = panel_height - 2 * button_Height - 4 * buttonTop;
                // Centres the grid in the 350-wide panel. A grid wider than the panel gets a
                // negative Left.
                receiptDGV[j].Left = (panel_width - receiptDGV[j].Width) / 2;
                receiptDGV[j].Top = buttonTop;
                receiptDGV[j].CellBorderStyle = DataGridViewCellBorderStyle.None;
                receiptDGV[j].BackgroundColor = Color.White;
                receiptDGV[j].RowHeadersVisible = false;

                // The label marks where this bill's column starts, and the panel is placed just
                // below it.
                lb[j].Left = yp;
                lb[j].Top = xp;
                lb[j].Font = textFont;
                lb[j].Text = "Bill #:" + j;

                panelMain[j].Left = lb[j].Left;
                panelMain[j].Top = lb[j].Bottom + buttonTop;
                panelMain[j].Text = j.ToString();
                panelMain[j].BackColor = Color.White;
                panelMain[j].TabIndex = j;
                panelMain[j].Size = new System.Drawing.Size(panel_width, panel_height);
                panelMain[j].ForeColor = Color.White;

                // Moves the next bill's column right by one panel width plus the 20 gap, i.e. 370
                // each time.
                yp = space_bt_panels + yp + panel_width;

                int buttonLeft;
                // By default the button is centred at the panel bottom: top 796 - 5 - 60 = 731,
                // left 175 - 50 = 125.
                int buttonTop1 = panelMain[j].Height - buttonTop - button_Height;

                buttonLeft = panelMain[j].Width / 2 - (int)(button_width * 0.5);

                // Shifts the button left by one and a half widths plus 8 and up one more row: left
                // 175 - 150 - 8 = 17, top 796 - 10 - 120 = 666.
                if (isDisplayAllBtn)
                {
                    buttonLeft = panelMain[j].Width / 2 - (int)(button_width * 1.5) - space;
                    buttonTop1 = panelMain[j].Height - 2 * buttonTop - 2 * button_Height;
                }

                // The closure finds its bill through this name. A C# for loop shares one j across
                // iterations, so reading j inside the closure would give numItems.
                printBtn[j].Name = j.ToString();
                printBtn[j].Top = buttonTop1;
                printBtn[j].Left = buttonLeft;
                printBtn[j].Text = "Print";
                printBtn[j].Font = textFont;
                printBtn[j].ForeColor = btForcolor;
                printBtn[j].BackColor = btBackcolor;
                printBtn[j].Size = new System.Drawing.Size(button_width, button_Height);
                printBtn[j].Click += new EventHandler((sender, EventArgs) =>
                {
                    // Nothing is printed unless the user answers Yes.
                    if (MessageBox.Show("Are you sure you want to print this ticket?", "Confirm", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }

                    int btn_index = Convert.ToInt32(((Button)sender).Name);
                    DataGridView currentDGV = receiptDGV[btn_index];

                    // Needs at least one SalonRec record. Trim throws if any of these fields is
                    // null.
                    POS_PayAfterOrder_PrintTicket.Info.CompanyName = Appointment_Utilities.SalonRec[0].name.Trim(); ;
                    POS_PayAfterOrder_PrintTicket.Info.Address = Appointment_Utilities.SalonRec[0].address.Trim(); 
                    POS_PayAfterOrder_PrintTicket.Info.City = Appointment_Utilities.SalonRec[0].city.Trim();
                    POS_PayAfterOrder_PrintTicket.Info.State = Appointment_Utilities.SalonRec[0].state.Trim(); 
                    POS_PayAfterOrder_PrintTicket.Info.ZipCode = Appointment_Utilities.SalonRec[0].zifCode.Trim();
                    POS_PayAfterOrder_PrintTicket.Info.CompanyTel = Appointment_Utilities.SalonRec[0].tel.Trim();

                    // Row 0 is the first item row, so the bill needs at least one item. Null Date
                    // or OrderNumber values throw, while Convert.ToString turns a missing
                    // TableNumber into an empty string.
                    POS_PayAfterOrder_PrintTicket.Info.TicketDate = currentDGV.Rows[0].Cells["Date"].Value.ToString().Trim();
                    POS_PayAfterOrder_PrintTicket.Info.TicketNo = currentDGV.Rows[0].Cells["OrderNumber"].Value.ToString().Trim();
                    POS_PayAfterOrder_PrintTicket.Info.TableNo = Convert.ToString(currentDGV.Rows[0].Cells["TableNumber"].Value).Trim();
                    // Hands over the grid itself, summary rows included, so the printer reads the
                    // same rows shown on screen.
                    POS_PayAfterOrder_PrintTicket.Info.itemDGV = currentDGV;

                    string printerName = userConfig.receiptPrinterName;
                    POS_PayAfterOrder_PrintTicket.Print(printerName);
                });

                // The panel holds only the grid and the Print button. The label is added to the
                // form next to the panel.
                panelMain[j].Controls.AddRange(new Control[] { receiptDGV[j], printBtn[j] });
                newResolutionForm.Controls.AddRange(new Control[] { panelMain[j], lb[j] });
            }

            newResolutionForm.Controls.AddRange(new Control[] { closeBtn });

            // Bottom is Top plus the form's height, so the Close button sits 160 pixels above the
            // form's bottom edge.
            closeBtn.Top = newResolutionForm.Bottom - buttonHeight - 20 * buttonTop;
            closeBtn.Left = (newResolutionForm.Width / 2 - buttonWidth / 2);
            closeBtn.Text = "Close";
            closeBtn.Font = headFont;
            closeBtn.ForeColor = Color.White;
            closeBtn.BackColor = Color.Red;
            closeBtn.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
            // Clicking Close ends ShowDialog with Cancel, and CancelButton maps Esc to the same
            // button.
            closeBtn.DialogResult = DialogResult.Cancel;

            newResolutionForm.MinimizeBox = false;
            newResolutionForm.MaximizeBox = false;
            newResolutionForm.CancelButton = closeBtn;
            // With the title-bar buttons removed, Close or Esc are the ways to dismiss the form.
            newResolutionForm.ControlBox = false;
            newResolutionForm.ShowDialog();
        }
        /// <summary>
        /// Draws each ticket field as one line, offset from (startX, startY). The offset starts at
        /// 40 and grows by 20 per line, and each line creates its own Font.
        /// </summary>
        private void pdoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e, int startX, int startY)
        {

            Graphics g = e.Graphics;
            System.Drawing.Font drawfont = new System.Drawing.Font("Courier New", 10);
            float fontHeight = drawfont.GetHeight();
            int offset = 40;

            // Heading in 14-point Courier New at offset 40.
            g.DrawString("Welcome to QUAVATRO", new System.Drawing.Font("Courier New", 14),
                System.Drawing.Brushes.Black, startX, startY + offset);

            offset = offset + 20;
            g.DrawString("Ticket No:" + TicketNo, new System.Drawing.Font("Courier New", 14),
               System.Drawing.Brushes.Black, startX, startY + offset);

            offset = offset + 20;
            g.DrawString("Ticket Date :" + ticketDate, new System.Drawing.Font("Courier New", 12),
               System.Drawing.Brushes.Black, startX, startY + offset);

            offset = offset + 20;
            string line1 = "------------------------------------------";
            g.DrawString(line1, new System.Drawing.Font("Courier New", 10),
              System.Drawing.Brushes.Black, startX, startY + offset);

            offset = offset + 20;
            string source1 = source;
            g.DrawString("From " + source1 + " To " + destination, new System.Drawing.Font("Courier New", 10),
               System.Drawing.Brushes.Black, startX, startY + offset);

            // The offset is advanced here with nothing drawn, which leaves a 20-unit blank gap
            // before the second separator. The amount text built here is drawn after that
            // separator.
            offset = offset + 20;
            // The float amount uses its default ToString format, not currency.
            string amt = "Total Amount to Pay = " + amount;

            offset = offset + 20;
            line1 = "------------------------------------------";
            g.DrawString(line1, new System.Drawing.Font("Courier New", 10),
              System.Drawing.Brushes.Black, startX, startY + offset);

            offset = offset + 20;
            g.DrawString(amt, new System.Drawing.Font("Courier New", 10),
            System.Drawing.Brushes.Black, startX, startY + offset);


            offset = offset + 20;
            string conductor = drawnBy;
            // The last line, at offset 180 below startY.
            g.DrawString("Conductor - " + conductor, new System.Drawing.Font("Courier New", 10),
              System.Drawing.Brushes.Black, startX, startY + offset);
        }
        /// <summary>
        /// Asks for confirmation only. Any exception is shown in a message box with its full text.
        /// </summary>
        public void PrintBtn_Click(object sender, System.EventArgs e, Panel panel)
        {
            try
            {
                foreach (System.Windows.Forms.Control c in panel.Controls)
                {

                }

                if (MessageBox.Show("Are you sure you want to print this ticket?", "Confirm", MessageBoxButtons.YesNo) != DialogResult.Yes)
                { return; }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
        }
        /// <summary>
        /// Asks for confirmation, then casts sender to DataGridView. Any exception is caught and
        /// discarded, including an InvalidCastException when sender is not a grid.
        /// </summary>
        public void PayCashBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure you want to pay this ticket with cash?", "Confirm", MessageBoxButtons.YesNo) != DialogResult.Yes)
                { return; }

                DataGridView d = (DataGridView)sender;
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Same flow as PayCashBtn_Click with a gift-card prompt. Exceptions are discarded.
        /// </summary>
        public void PayGiftCardBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure you want to pay this ticket with gift card?", "Confirm", MessageBoxButtons.YesNo) != DialogResult.Yes)
                { return; }

                DataGridView d = (DataGridView)sender;
            }
            catch (Exception ex) { }

        }
        /// <summary>
        /// Same confirm-then-cast flow, and exceptions are discarded here too.
        /// </summary>
        public void DiscountBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure you want to pay this ticket?", "Confirm", MessageBoxButtons.YesNo) != DialogResult.Yes)
                { return; }

                DataGridView d = (DataGridView)sender;
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Finds the clicked row through DGV_utilities and reads its ItemNumber. It returns early
        /// for rows with no item number, such as the spacer and total rows.
        /// </summary>
        public void receiptDGV_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView1 = (DataGridView)sender;
            int curser_RowIndex = DGV_utilities.getCurrentCellRowIndex(dataGridView1);
            // A click with no current row may give an index that makes Rows[...] throw, depending
            // on what the helper returns.
            string itemNumber = DGV_utilities.geDGVCell_returnNULL_if_Empty(dataGridView1.Rows[curser_RowIndex].Cells["ItemNumber"]);
            if (String.IsNullOrEmpty(itemNumber)) return;
        }
        /// <summary>
        /// The clicked button's Name must be a receipt index. A non-numeric Name throws
        /// FormatException before the try block, so the catch below does not handle it.
        /// </summary>
        public void RefundBtn_Click(object sender, System.EventArgs e, DataGridView[] receiptDGV)
        {
            int btn_index = Convert.ToInt32(((Button)sender).Name);
            try
            {
                ButtonWithCheckBox[] refundItemListBtn;
                Form refundItemForm = new Form();

                Font textFont = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
                Font headTextFont = new Font("Microsoft Sans Serif", 14, FontStyle.Regular);
                Font nameFont = new Font("Microsoft Sans Serif", 14, FontStyle.Regular);
                Font nameFont1 = new Font("Microsoft Sans Serif", 14, FontStyle.Bold);

                int btnTop_ = 5;
                int btnHeight_ = 50;

                Button okBtn = new Button();
                Button cancelBtn = new Button();
                refundItemForm.Controls.AddRange(new Control[] { okBtn, cancelBtn });


                var screen1 = Screen.PrimaryScreen;
                int SwTot = screen1.Bounds.Right;
                int Sw = screen1.Bounds.Width;
                int ShTot = screen1.Bounds.Height;
                int Sh2 = screen1.Bounds.Bottom;
                int Sh1 = screen1.Bounds.Top;
                int Sh = Sh2 - Sh1;             // normal 1080
                int Shp1 = screen1.Bounds.Left; // normal 0
                int bMsw = SystemInformation.VerticalScrollBarWidth;
                int bMsh = System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;

                int formWidth = Sw;
                int formHeight = Sh;

                refundItemForm.ClientSize = new System.Drawing.Size(formWidth, formHeight);
                refundItemForm.Top = Sh1 + 50;
                refundItemForm.Text = "Refund ";

                // Rows whose ItemNumber the helper reports as null or empty are skipped. The
                // summary rows never set ItemNumber, so only item rows get buttons.
                List<string> itemList = new List<string>();
                for (int i = 0; i < receiptDGV[btn_index].RowCount; i++)
                {
                    string itemNmber = this.DGV_utilities.geDGVCell_returnNULL_if_Empty(receiptDGV[btn_index].Rows[i].Cells["ItemNumber"]);
                    if (!string.IsNullOrEmpty(itemNmber))
                    {
                        itemList.Add(itemNmber);
                    }
                }

                int btnTotalNum_ = itemList.Count;

                // The number of buttons per row: with 1, the buttons form a single column.
                int buttonWidth_ = 1;

                int btn_meetB_ = 4 * btnTop_;
                int btnWidth_ = 300;

                int btn_height = 60;
                int nRow = btnTotalNum_ / buttonWidth_;
                int odd = btnTotalNum_ % buttonWidth_;
                int lastbtnIdex = btnTotalNum_ / buttonWidth_;

                int xp = btn_meetB_;

                // Centres the 300-wide column horizontally on the form.
                int yp = refundItemForm.Width / 2 - btnWidth_ / 2;
                int startX = xp;
                int startY = yp;

                refundItemListBtn = new ButtonWithCheckBox[btnTotalNum_];

                for (int i = 0; i < itemList.Count; i++)
                {
                    refundItemListBtn[i] = new ButtonWithCheckBox();


                    // With one button per row, every button after the first starts a new row 20
                    // below the previous button's bottom.
                    if (i > 0 && (i % buttonWidth_) == 0)
                    {
                        yp = startY;
                        xp = refundItemListBtn[i - 1].Bottom + btn_meetB_;
                    }
                    // Only i == 0 passes this test, so the first button gets an extra 20. Tops run
                    // 40, 120, 200 and so on in 80-pixel steps.
                    if ((i / buttonWidth_ == 0) && (i % buttonWidth_) == 0)
                    {
                        xp = xp + btn_meetB_;
                    }

                    refundItemListBtn[i].Left = yp;
                    refundItemListBtn[i].Top = xp;
                    refundItemListBtn[i].Font = textFont;
                    refundItemListBtn[i].Text = "Item # " + itemList[i].Trim();
                    refundItemListBtn[i].BackColor = System.Drawing.Color.Gray;
                    refundItemListBtn[i].BackColor = System.Drawing.Color.Gray;
                    // The toggle handler uses TabIndex to find this button's slot in the array, so
                    // the two must stay equal.
                    refundItemListBtn[i].TabIndex = i;
                    refundItemListBtn[i].Size = new System.Drawing.Size(btnWidth_, btn_height);
                    refundItemListBtn[i].Font = headTextFont;
                    refundItemListBtn[i].ForeColor = Color.White;

                    // The closure passes the whole array. The handler's return value is discarded.
                    refundItemListBtn[i].Click += new EventHandler((senders, EventArgs) =>
                    {
                        refundItemListBtn_Click(senders, EventArgs, refundItemListBtn, refundItemListBtn.Length);
                    });
                    refundItemForm.Controls.AddRange(new Control[] { refundItemListBtn[i] });

                    // Horizontal stepping is used only when more than one button fits per row,
                    // which is never the case with 1.
                    if (buttonWidth_ > 1)
                    {
                        yp = btn_meetB_ + yp + refundItemListBtn[i].Width;
                    }
                }

                okBtn.Text = "Ok";
                okBtn.Font = new Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
                okBtn.BackColor = Color.Blue;
                okBtn.ForeColor = Color.White;
                okBtn.Click += new EventHandler((senders, EventArgs) =>
                {
                });

                cancelBtn.Text = "Cancel";
                cancelBtn.Font = new Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
                cancelBtn.BackColor = Color.Red;
                cancelBtn.ForeColor = Color.White;
                // Either button closes the dialog through its DialogResult. ShowDialog's result is
                // not examined.
                okBtn.DialogResult = DialogResult.OK;
                cancelBtn.DialogResult = DialogResult.Cancel;

                int buttonWidth = 200;
                int buttonHeight = 70;
                int spaceBtwBtn = 120;

                // Both buttons sit 155 above the form's bottom. OK spans W/2 - 260 to W/2 - 60 and
                // Cancel spans W/2 to W/2 + 200, for a form width W.
                int ny = refundItemForm.Height - 2 * buttonHeight - 3 * btnTop_;
                int nx = refundItemForm.Width / 2 - (buttonWidth + spaceBtwBtn / 2);
                okBtn.SetBounds(nx, ny, buttonWidth, buttonHeight);

                nx = nx + buttonWidth + spaceBtwBtn / 2;
                cancelBtn.SetBounds(nx, ny, buttonWidth, buttonHeight);

                refundItemForm.MinimizeBox = false;
                refundItemForm.MaximizeBox = false;
                refundItemForm.CancelButton = cancelBtn;
                refundItemForm.ControlBox = false;
                refundItemForm.ShowDialog();
            }
            catch (Exception ex)
            {
                // Shows the full exception text, including its stack trace.
                MessageBox.Show("Error " + ex);
            }
        }
        /// <summary>
        /// Flips OptionChecked on the button at index TabIndex. It returns the button text when the
        /// button becomes checked and an empty string when it becomes unchecked. bool.ToString
        /// gives "True", so the first comparison matches.
        /// </summary>
        private string refundItemListBtn_Click(object sender, System.EventArgs e, ButtonWithCheckBox[] _cb, int cb_nSize)
        {
            ButtonWithCheckBox ccc = (ButtonWithCheckBox)sender;

            int index = ccc.TabIndex;

            string checkboxVal = _cb[index].OptionChecked.ToString();

            string name = ccc.Text;

            if (checkboxVal == "True" || checkboxVal == "true")
            {
                _cb[index].OptionChecked = false;
                name = "";
            }
            else
            {
                _cb[index].OptionChecked = true;
            }

            // Repaints the first cb_nSize buttons so the new checked state is drawn. cb_nSize must
            // not exceed the array length.
            for (int i = 0; i < cb_nSize; i++)
            {
                _cb[i].Refresh();
            }
            return name;
        }

        /// <summary>
        /// Parses the button Name as a receipt index. A non-numeric Name throws FormatException.
        /// </summary>
        public void PayCreditCardBtn_Click(object sender, System.EventArgs e, DataGridView[] receiptDGV)
        {
            int btn_index = Convert.ToInt32(((Button)sender).Name);
        }
        /// <summary>
        /// Works exactly like refundItemListBtn_Click: it toggles the button found by TabIndex and
        /// returns its text only when it becomes checked.
        /// </summary>
        private string payByCreditItemListBtn_Click(object sender, System.EventArgs e, ButtonWithCheckBox[] _cb, int cb_nSize)
        {
            ButtonWithCheckBox ccc = (ButtonWithCheckBox)sender;

            int index = ccc.TabIndex;

            string checkboxVal = _cb[index].OptionChecked.ToString();

            string name = ccc.Text;

            if (checkboxVal == "True" || checkboxVal == "true")
            {
                _cb[index].OptionChecked = false;
                name = "";
            }
            else
            {
                _cb[index].OptionChecked = true;
            }

            for (int i = 0; i < cb_nSize; i++)
            {
                _cb[i].Refresh();
            }
            return name;
        }
    }
}
