/*
 * Builds a modal window that shows one order split into separate bills, each in its own panel with
 * a receipt grid and six payment and follow-up buttons. Which rows belong to which bill comes from
 * Order_functions_share.estimateBillNumber as text listing row indexes. The matching rows of the
 * passed order grid are copied into a fresh grid per bill, followed by fee, discount, subtotal,
 * tax and total rows. Button handlers find their bill through the index stored in the control's
 * Name, check paid state against dataGridViewMainDisplay, and push field changes remotely through
 * putSlave_orders. Closing with every bill paid returns OK, after which the whole order is marked
 * paid remotely.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using com.clover.remotepay.sdk;
using System.Windows.Forms;
using FireSharp;
using Global = POSRest.Global;
using Azure.Storage.Blobs;
using FireSharp.Config;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace POSRest
{
    public partial class CheckOut : Form, ICloverConnectorListener
    {
        /// <summary>
        /// Lays out and shows the bill dialog for one order and blocks until it closes.
        /// itemsOrderDGV supplies the rows copied into each bill, while the bill split, paid checks
        /// and handler writes go through dataGridViewMainDisplay. The row indexes in the bill text
        /// are applied to itemsOrderDGV, so an index names the same item in both grids only when
        /// they list the same rows in the same order. orderNumber is captured by the handlers and
        /// can be reassigned by the gift card handler.
        /// </summary>
        public void Display_ticket_bill(DataGridView itemsOrderDGV, int orderNumber)
        {

            // Shared by every click handler below through closure capture. Each handler recomputes
            // it from its own bill before use, so between clicks it holds whichever bill ran last.
            totalCostDef totalCost;
            // Also captured by the handlers; only the cash handler sets it, to the cash pay type,
            // before writing it to the grid and the remote records.
            string payType = "";
            // One string per bill; the count sizes every per-bill array below and sets the number
            // of panels. With zero bills the arrays are empty and receiptDGV[0] near the end
            // throws, so at least one bill is required.
            List<string> billNumberLists = Order_functions_share.estimateBillNumber(dataGridViewMainDisplay);
            int billNumber = billNumberLists.Count;
            Form form = new Form();
            Font font = new Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular);
            Font boldFont = new Font("Microsoft Sans Serif", 10.0f, FontStyle.Bold);
            Color myBlue = ColorTranslator.FromHtml("#4681f4");
            Color myWhite = Color.White;
            int rightScreen = Screen.PrimaryScreen.Bounds.Right;
            int widthScreen = Screen.PrimaryScreen.Bounds.Width;
            int heightScreen = Screen.PrimaryScreen.Bounds.Height;
            int bottomScreen = Screen.PrimaryScreen.Bounds.Bottom;
            int topScreen = Screen.PrimaryScreen.Bounds.Top;
            int leftScreen = Screen.PrimaryScreen.Bounds.Left;
            int scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            int scrollBarHeight = SystemInformation.HorizontalScrollBarHeight;
            // Worked example: a 1080-pixel-high screen with a 17-pixel scroll bar gives 1080 - 57
            // = 1023 usable pixels.
            int usableScreenHeight = heightScreen - (scrollBarHeight + 40);
            form.AutoScroll = true;
            form.WindowState = FormWindowState.Maximized;
            // Setting both limits to this form's size pins the new form to it, so form.Width below
            // equals this form's width even before the dialog is shown.
            form.MinimumSize = this.Size;
            form.MaximumSize = this.Size;
            int gap = 5;
            int closeWidth = 180;
            int closeHeight = 60;
            int buttonWidth = 100;
            int buttonHeight = 80;
            int leftRightGap = 8;
            int panelGap = gap * 4;
            int maxBillTicketWidth = 350;
            // Continuing the example, each bill panel is 1023 - 17 - 60 - 100 = 846 pixels high.
            int newBillTicketHeight = usableScreenHeight - scrollBarHeight - closeHeight - 20 * gap;
            int firstPanelLeft = panelGap;
            // For one to four bills the row of panels is centred on form.Width. Any other count
            // starts at panelGap and runs to the right, reached through AutoScroll.
            if (billNumber == 1)
            {
                firstPanelLeft = form.Width / 2 - maxBillTicketWidth / 2;
            }
            else if (billNumber == 2)
            {
                // With a 1400-pixel form: 700 - 360 = 340, so the two 350-pixel panels span
                // 340–690 and 710–1060, a 20-pixel gap centred on 700.
                firstPanelLeft = form.Width / 2 - (maxBillTicketWidth + panelGap / 2);
            }
            else if (billNumber == 3)
            {
                // With a 1400-pixel form: 700 - 545 = 155, giving panels at 155, 525 and 895, so
                // the middle panel is centred on 700.
                firstPanelLeft = form.Width / 2 - (maxBillTicketWidth + panelGap + maxBillTicketWidth / 2);
            }
            else if (billNumber == 4)
            {
                // Four panels plus three gaps are 1460 pixels wide and half of that is 730, so a
                // 1600-pixel form starts at 800 - 730 = 70.
                firstPanelLeft = form.Width / 2 - (2 * maxBillTicketWidth + panelGap * 3 / 2);
            }
            Label orderLabel = new Label();
            // Parallel arrays indexed by bill number. Handlers look up their grid and label here
            // with the index parsed from the sender's Name.
            DataGridView[] receiptDGV = new DataGridView[billNumber];
            Panel[] panelNew = new Panel[billNumber];

            Label[] eachBillTicketLabel = new Label[billNumber];
            Button[] printBtnNew = new Button[billNumber];
            Button[] payAtCreditCardBtnNew = new Button[billNumber];
            Button[] payAtCashBtnNew = new Button[billNumber];
            Button[] payAtGiftCardBtnNew = new Button[billNumber];
            Button[] billRefundBtnNew = new Button[billNumber];
            Button[] billActionBtnNew = new Button[billNumber];
            Button closeBtnNew = new Button();
            //------------display order number ------------------------------------
            orderLabel.Top = 2 * gap;
            orderLabel.Left = (widthScreen - orderLabel.Width) / 2;
            orderLabel.Text = "Ticket # " + orderNumber.ToString();
            orderLabel.Font = new Font("Microsoft Sans Serif", 14.0f, FontStyle.Bold);
            orderLabel.ForeColor = Color.Red;
            orderLabel.AutoSize = false;
            orderLabel.Width = 200;
            int billLabelTop = orderLabel.Bottom + 2 * gap;
            int panelLeft = firstPanelLeft;
            int columnWidth = 80;
            int rowHeight = 20;
            // Read once; both print paths use its receiptPrinterName at click time.
            userConfigRecDef userConfig = FileUtilities.getUserConfig(Global.UserConfigFile);
            // Columns copied by name from each order row into the bill grid. Every name must
            // exist, spelled exactly as written, in both itemsOrderDGV and the grid built by
            // DGV_create.
            string[] copiedColumns = new string[]
            {
                "Date", "ID", "BillNumber", "PayStatus", "CreditCardFee", "ItemNumber", "OrderNumber",
                "TableNumber", "TicketNumber", "PickupTime", "CustName", "CustPhone", "Server", "OrderType",
                "MenuID", "Quanity", "Size", "ItemName", "Customize", "PayType", "Amount", "TipAmount",
                "Discount", "Refund", "SaleTax", "GiftCard", "OrderStatus"
            };

            // Appends rowsToAdd empty rows and fills only the last one, so passing 2 leaves a
            // blank spacer row above the label. It relies on AllowUserToAddRows being off;
            // otherwise RowCount - 1 would be the new-row placeholder.
            void addSummaryRow(DataGridView billGrid, int rowsToAdd, string itemName, string amount, Font rowFont, Color rowColor)
            {
                for (int added = 0; added < rowsToAdd; added++)
                {
                    billGrid.Rows.Add();
                }
                int rowCount = billGrid.RowCount;
                billGrid.Rows[rowCount - 1].Cells["ItemName"].Value = itemName;
                billGrid.Rows[rowCount - 1].Cells["Amount"].Value = amount;
                billGrid.Rows[rowCount - 1].DefaultCellStyle.Font = rowFont;
                billGrid.Rows[rowCount - 1].Height = rowHeight;
                billGrid.Rows[rowCount - 1].DefaultCellStyle.ForeColor = rowColor;
            }

            // Copies the restaurant details from the first Appointment_Utilities.SalonRec record,
            // and the date, order and table number from the bill's first row, into the static
            // POS_PayAfterOrder_PrintTicket.Info, then hands over the grid itself. It must run
            // before Print. Row 0 is an item row because items are added before any summary row.
            void fillPrintInfo(DataGridView billGrid)
            {
                POS_PayAfterOrder_PrintTicket.Info.CompanyName = Appointment_Utilities.SalonRec[0].name.Trim();
                POS_PayAfterOrder_PrintTicket.Info.Address = Appointment_Utilities.SalonRec[0].address.Trim();
                POS_PayAfterOrder_PrintTicket.Info.City = Appointment_Utilities.SalonRec[0].city.Trim();
                POS_PayAfterOrder_PrintTicket.Info.State = Appointment_Utilities.SalonRec[0].state.Trim();
                POS_PayAfterOrder_PrintTicket.Info.ZipCode = Appointment_Utilities.SalonRec[0].zifCode.Trim();
                POS_PayAfterOrder_PrintTicket.Info.CompanyTel = Appointment_Utilities.SalonRec[0].tel.Trim();
                POS_PayAfterOrder_PrintTicket.Info.TicketDate = billGrid.Rows[0].Cells["Date"].Value.ToString().Trim();
                POS_PayAfterOrder_PrintTicket.Info.TicketNo = billGrid.Rows[0].Cells["OrderNumber"].Value.ToString().Trim();
                POS_PayAfterOrder_PrintTicket.Info.TableNo = billGrid.Rows[0].Cells["TableNumber"].Value.ToString().Trim();
                POS_PayAfterOrder_PrintTicket.Info.itemDGV = billGrid;
            }

            // Set to the first bill's grid just before the dialog opens.
            DataGridView toStation_dataGridView;

            //------------------------create every bill-----------------
            for (int billIndex = 0; billIndex < billNumber; billIndex++)
            {
                //------------panel 
                panelNew[billIndex] = new Panel();
                panelNew[billIndex].Name = "Panel # " + billIndex.ToString();
                receiptDGV[billIndex] = new DataGridView();
                // Clicking a bill's grid shows that bill's items and totals on the card terminal
                // without taking payment.
                receiptDGV[billIndex].Click += (sender, EventArgs) =>
                {
                    // The grid's Name is "Bill #N", so splitting on '#' gives N. The handler reads
                    // the name instead of billIndex because a for-loop variable is shared by all
                    // closures and would read billNumber once the loop ends.
                    int clickedBill = Convert.ToInt32(((DataGridView)sender).Name.Split('#')[1].Trim());
                    DataGridView billDGV = receiptDGV[clickedBill];
                    mainDGV_itemNumberList = Bill_receipt_funcs.count_itemList_of_thisBill(billDGV);
                    totalCost = Checkout_utilities.estimate_bill_totals(billDGV);
                    show_item_payByCreditCard_to_terminal(dataGridViewMainDisplay, mainDGV_itemNumberList, totalCost);
                };
                eachBillTicketLabel[billIndex] = new Label();
                payAtCreditCardBtnNew[billIndex] = new Button();
                payAtCashBtnNew[billIndex] = new Button();
                printBtnNew[billIndex] = new Button();
                payAtGiftCardBtnNew[billIndex] = new Button();
                billRefundBtnNew[billIndex] = new Button();
                billActionBtnNew[billIndex] = new Button();

                // Worked parse: the string is trimmed and every line break becomes '?'. The second
                // line is taken, and the text after its first '#' (up to any second '#') is split
                // on commas, so a second line of "x # 0, 2" yields "0" and " 2". A '?' already in
                // the string is treated as a line break too.
                string billStr = billNumberLists[billIndex].Trim();
                string lineSeparator = "?";
                string[] itemIndexes = billStr.Replace("\r\n", lineSeparator).Replace("\n", lineSeparator).Replace("\r", lineSeparator)
                    .Split('?')[1].Split('#')[1].Trim().Split(',');

                DataGridView billGrid = receiptDGV[billIndex];
                // Clears any data source, rows and columns so DGV_create builds its columns on an
                // empty grid.
                billGrid.DataSource = null;
                billGrid.Rows.Clear();
                billGrid.Columns.Clear();
                billGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                billGrid.RowHeadersVisible = false;
                billGrid.BackgroundColor = Color.White;
                // The Click handler above parses this name, so the "Bill #" prefix and the index
                // must stay together.
                billGrid.Name = "Bill #" + billIndex.ToString();
                Order_functions_share.DGV_create(billGrid);
                // Forces these four columns visible whatever DGV_create set. The width loop below
                // sizes every visible column.
                billGrid.Columns["ItemNumber"].Visible = true;
                billGrid.Columns["ItemName"].Visible = true;
                billGrid.Columns["Quanity"].Visible = true;
                billGrid.Columns["Amount"].Visible = true;
                // Turned off before rows are added, so row indexes and RowCount count only real
                // rows.
                billGrid.AllowUserToAddRows = false;

                int rowIndex = 0;
                for (int itemIndex = 0; itemIndex < itemIndexes.Length; itemIndex++)
                {
                    // A blank or non-numeric index makes Convert.ToInt32 throw, and an index past
                    // itemsOrderDGV's rows throws in the lookup below.
                    int orderRowNumber = Convert.ToInt32(itemIndexes[itemIndex].Trim());
                    billGrid.Rows.Add();
                    DataGridViewRow orderRow = itemsOrderDGV.Rows[orderRowNumber];
                    foreach (string columnName in copiedColumns)
                    {
                        billGrid.Rows[rowIndex].Cells[columnName].Value = orderRow.Cells[columnName].Value;
                    }
                    billGrid.Rows[rowIndex].DefaultCellStyle.Font = font;
                    billGrid.Rows[rowIndex].Height = rowHeight;
                    billGrid.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.Black;
                    rowIndex++;
                }

                // Totals come from the item rows only, since the summary rows are added after this
                // call.
                totalCost = Checkout_utilities.estimate_bill_totals(billGrid);
                // Credit Card Fee and Sub Total each get a blank spacer row above them, separating
                // items, adjustments and totals.
                addSummaryRow(billGrid, 2, "Credit Card Fee", Convert.ToDouble(totalCost.totalCreditCardFee).ToString("C2"), font, Color.Black);
                addSummaryRow(billGrid, 1, "Discount", "- " + Convert.ToDouble(totalCost.totalDiscount).ToString("C2"), font, Color.Red);
                addSummaryRow(billGrid, 2, "Sub Total", Convert.ToDouble(totalCost.totalAmount).ToString("C2"), font, Color.Black);
                addSummaryRow(billGrid, 1, "Tax", Convert.ToDouble(totalCost.totalSaleTax).ToString("C2"), font, Color.Black);
                // The Total row is sub total plus tax as computed here; the fee and discount rows
                // above are shown but not added on this line.
                double totalWithTax = totalCost.totalAmount + totalCost.totalSaleTax;
                addSummaryRow(billGrid, 1, "Total", totalWithTax.ToString("C2"), boldFont, Color.Black);
                // Pay-method totals appear only when positive, so a bill with none ends at the
                // Total row.
                if (totalCost.totalCashAmount > 0d)
                {
                    addSummaryRow(billGrid, 1, "Cash Total", totalCost.totalCashAmount.ToString("C2"), font, Color.Black);
                }
                if (totalCost.totalOtherAmount > 0d)
                {
                    addSummaryRow(billGrid, 1, "Other Total", totalCost.totalOtherAmount.ToString("C2"), font, Color.Black);
                }
                if (totalCost.totalCreditCardAmount > 0d)
                {
                    addSummaryRow(billGrid, 1, "Credit Card Total", totalCost.totalCreditCardAmount.ToString("C2"), font, Color.Black);
                }

                // Sums the widths given to visible columns so the grid can be sized to fit them
                // exactly.
                int totalColumnWidth = 0;
                for (int columnIndex = 0; columnIndex < billGrid.ColumnCount; columnIndex++)
                {
                    DataGridViewColumn column = billGrid.Columns[columnIndex];
                    if (!column.Visible)
                    {
                        continue;
                    }
                    if (column.Name == "ItemNumber")
                    {
                        // Item number gets half the base width (40) and Amount the full 80.
                        // Quanity gets 80 * 2 / 3 = 53 by integer division, and any other visible
                        // column gets 160.
                        column.Width = columnWidth / 2;
                        totalColumnWidth += columnWidth / 2;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    else if (column.Name == "Amount")
                    {
                        column.Width = columnWidth;
                        totalColumnWidth += columnWidth;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    else if (column.Name == "Quanity")
                    {
                        column.Width = columnWidth * 2 / 3;
                        totalColumnWidth += columnWidth * 2 / 3;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    else
                    {
                        column.Width = 2 * columnWidth;
                        totalColumnWidth += 2 * columnWidth;
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    }
                }

                int buttonRows = 2;
                // When the four forced columns are the only visible ones: 40 + 160 + 53 + 80 =
                // 333. A 17-pixel scroll bar brings this to 350, the full panel width, so Left
                // below is 0.
                billGrid.Width = totalColumnWidth + scrollBarWidth;
                // With an 846-pixel panel: 846 - 160 - 30 = 656, so the grid ends at 661, ten
                // pixels above the first button row.
                billGrid.Height = newBillTicketHeight - buttonRows * buttonHeight - (buttonRows + 4) * gap;
                billGrid.Left = (maxBillTicketWidth - billGrid.Width) / 2;
                billGrid.Top = gap;
                billGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;

                // Writes the shared field mainDGV_itemNumberList, which holds the last bill's list
                // once the loop ends. The paid check runs against dataGridViewMainDisplay, not the
                // bill grid.
                mainDGV_itemNumberList = Bill_receipt_funcs.count_itemList_of_thisBill(billGrid);
                bool isPaid = Bill_receipt_funcs.check_and_see_if_it_paid(dataGridViewMainDisplay, mainDGV_itemNumberList);
                eachBillTicketLabel[billIndex].Left = panelLeft;
                eachBillTicketLabel[billIndex].Top = billLabelTop;
                eachBillTicketLabel[billIndex].Font = font;
                eachBillTicketLabel[billIndex].AutoSize = false;
                eachBillTicketLabel[billIndex].Width = maxBillTicketWidth;
                if (isPaid)
                {
                    // The label shows the zero-based bill index, the same value stored in the
                    // button Names.
                    eachBillTicketLabel[billIndex].Text = "Bill #:" + billIndex.ToString() + "; Paid";
                    eachBillTicketLabel[billIndex].ForeColor = Color.Red;
                }
                else
                {
                    eachBillTicketLabel[billIndex].Text = "Bill #:" + billIndex.ToString() + "; Unpaid";
                }

                // The label sits on the form directly above its panel, and the panel starts one
                // gap below it.
                panelNew[billIndex].Left = eachBillTicketLabel[billIndex].Left;
                panelNew[billIndex].Top = eachBillTicketLabel[billIndex].Bottom + gap;
                panelNew[billIndex].Text = billIndex.ToString();
                panelNew[billIndex].BackColor = Color.White;
                panelNew[billIndex].TabIndex = billIndex;
                panelNew[billIndex].Size = new Size(maxBillTicketWidth, newBillTicketHeight);
                panelNew[billIndex].ForeColor = Color.White;
                // Advances to the next panel slot: the panel width plus a 20-pixel gap.
                panelLeft = panelGap + panelLeft + maxBillTicketWidth;

                // With an 846-pixel panel: 846 - 10 - 160 - 5 = 671. The second row starts at 671
                // + 80 + 10 = 761 and ends at 841.
                int firstButtonRowTop = panelNew[billIndex].Height - buttonRows * gap - buttonRows * buttonHeight - gap;
                int secondButtonRowTop = firstButtonRowTop + buttonHeight + 2 * gap;
                // Centres three 100-pixel buttons with 8-pixel gaps: 175 - 150 - 8 = 17. The
                // buttons sit at 17, 125 and 233, and the row ends at 333, 17 pixels from the
                // right edge.
                int firstButtonLeft = panelNew[billIndex].Width / 2 - (int)(buttonWidth * 1.5) - leftRightGap;
                int buttonLeft = firstButtonLeft;

                //------------print button
                printBtnNew[billIndex].Name = billIndex.ToString();
                printBtnNew[billIndex].Top = firstButtonRowTop;
                printBtnNew[billIndex].Left = buttonLeft;
                printBtnNew[billIndex].Text = "Print";
                printBtnNew[billIndex].Font = font;
                printBtnNew[billIndex].ForeColor = myWhite;
                printBtnNew[billIndex].BackColor = myBlue;
                printBtnNew[billIndex].Size = new Size(buttonWidth, buttonHeight);
                printBtnNew[billIndex].Click += (sender, EventArgs) =>
                {
                    if (MessageBox.Show("Are you sure you want to print this?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The button's Name holds the bill index, parsed back here for the same
                        // loop-variable reason as in the grid handler.
                        int clickedBill = Convert.ToInt32(((Button)sender).Name);
                        DataGridView billDGV = receiptDGV[clickedBill];
                        fillPrintInfo(billDGV);
                        string receiptPrinterName = userConfig.receiptPrinterName;
                        // Prints the bill grid as it stands, summary rows included.
                        POS_PayAfterOrder_PrintTicket.Print(receiptPrinterName);
                    }
                };
                buttonLeft += buttonWidth + leftRightGap;

                //------------pay with credit card button
                payAtCreditCardBtnNew[billIndex].Name = billIndex.ToString();
                payAtCreditCardBtnNew[billIndex].Top = firstButtonRowTop;
                payAtCreditCardBtnNew[billIndex].Left = buttonLeft;
                payAtCreditCardBtnNew[billIndex].Text = "Pay with credit card";
                payAtCreditCardBtnNew[billIndex].Font = font;
                payAtCreditCardBtnNew[billIndex].ForeColor = myWhite;
                payAtCreditCardBtnNew[billIndex].BackColor = myBlue;
                payAtCreditCardBtnNew[billIndex].Size = new Size(buttonWidth, buttonHeight);
                // Pays an unpaid bill by card. It recomputes totals, refreshes the receipt rows
                // and shows the items on the terminal, then hands the bill grid to
                // payNowByCreditCardBtn_Click.
                payAtCreditCardBtnNew[billIndex].Click += (sender, EventArgs) =>
                {
                    int clickedBill = Convert.ToInt32(((Button)sender).Name);
                    DataGridView billDGV = receiptDGV[clickedBill];
                    mainDGV_itemNumberList = Bill_receipt_funcs.count_itemList_of_thisBill(billDGV);
                    // A bill already counted as paid gets only a message, with no confirmation
                    // dialog.
                    if (!Bill_receipt_funcs.check_and_see_if_it_paid(dataGridViewMainDisplay, mainDGV_itemNumberList))
                    {
                        string payNoBtnStr = "No";
                        string payYesBtnStr = "Yes";
                        string payMsgStr = "Are you sure you want to pay this with credit card?";
                        if (ShowMessage_Dialog.Show_msgDialog(payMsgStr, payNoBtnStr, payYesBtnStr) == payYesBtnStr)
                        {
                            totalCost = Checkout_utilities.estimate_bill_totals(billDGV);
                            Bill_receipt_funcs.update_bill_receipt_display(billDGV, totalCost);
                            show_item_payByCreditCard_to_terminal(dataGridViewMainDisplay, mainDGV_itemNumberList, totalCost);
                            payNowByCreditCardBtn_Click(sender, EventArgs, billDGV);
                        }
                    }
                    else
                    {
                        MessageBox.Show("This order has been paid.");
                    }
                };
                buttonLeft += buttonWidth + leftRightGap;

                //------------pay with cash button
                payAtCashBtnNew[billIndex].Name = billIndex.ToString();
                payAtCashBtnNew[billIndex].Top = firstButtonRowTop;
                payAtCashBtnNew[billIndex].Left = buttonLeft;
                payAtCashBtnNew[billIndex].Text = "Pay with cash";
                payAtCashBtnNew[billIndex].Font = font;
                payAtCashBtnNew[billIndex].ForeColor = myWhite;
                payAtCashBtnNew[billIndex].BackColor = myBlue;
                payAtCashBtnNew[billIndex].Size = new Size(buttonWidth, buttonHeight);
                // Pays an unpaid bill in cash. It sets the pay type in the main grid, pushes it
                // remotely item by item, then refreshes and prints the receipt. Last it opens the
                // cash drawer, updates the network item list and marks the label Paid.
                payAtCashBtnNew[billIndex].Click += (sender, EventArgs) =>
                {
                    int clickedBill = Convert.ToInt32(((Button)sender).Name);
                    DataGridView billDGV = receiptDGV[clickedBill];
                    mainDGV_itemNumberList = Bill_receipt_funcs.count_itemList_of_thisBill(billDGV);
                    if (!Bill_receipt_funcs.check_and_see_if_it_paid(dataGridViewMainDisplay, mainDGV_itemNumberList))
                    {
                        string payNoBtnStr = "No";
                        string payYesBtnStr = "Yes";
                        string payMsgStr = "Are you sure you want to pay this with cash?";
                        if (ShowMessage_Dialog.Show_msgDialog(payMsgStr, payNoBtnStr, payYesBtnStr) == payYesBtnStr)
                        {
                            // Index 2 of Global.payTypeArray is the pay type this handler writes
                            // for cash.
                            payType = Global.payTypeArray[2].payType;
                            // Returns the item numbers whose pay type changed; only those are
                            // pushed remotely below.
                            List<int> updatedItemList = Bill_receipt_funcs.update_mainDataGridView_paytype_baseon_billGV(dataGridViewMainDisplay, billDGV, payType);
                            dataGridViewMainDisplay.Refresh();
                            string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
                            string restName = Appointment_Utilities.SalonRec[0].name.Trim();
                            // Remote records are addressed by restaurant phone and name, today's
                            // date as yyyy-MM-dd, the order number from the bill's first row, and
                            // the item number.
                            string orderDate = DateTime.Now.ToString("yyyy-MM-dd");
                            string orderNumberStr = billDGV.Rows[0].Cells["OrderNumber"].Value.ToString();
                            List<updateFieldListDef> payTypeFieldLists = new List<updateFieldListDef>();
                            updateFieldListDef payTypeField;
                            payTypeField.fieldName = "PayType";
                            payTypeField.fieldValue = payType;
                            payTypeFieldLists.Add(payTypeField);
                            // One remote update per changed item, each carrying the single PayType
                            // field.
                            for (int itemListIndex = 0; itemListIndex < updatedItemList.Count; itemListIndex++)
                            {
                                string itemNumberStr = updatedItemList[itemListIndex].ToString();
                                putSlave_orders.update_itemList(restPhone, restName, orderDate, orderNumberStr, itemNumberStr, payTypeFieldLists);
                            }
                            totalCost = Checkout_utilities.estimate_bill_totals(billDGV);
                            Bill_receipt_funcs.update_bill_receipt_display(billDGV, totalCost);
                            fillPrintInfo(billDGV);
                            string receiptPrinterName = userConfig.receiptPrinterName;
                            POS_PayAfterOrder_PrintTicket.Print(receiptPrinterName);
                            CashDrawer_volcora.open_cashDraw();
                            // Uses the captured orderNumber, which the gift card handler may have
                            // reassigned.
                            Bill_receipt_funcs.update_network_itemList_field(billDGV, orderNumber, payType);
                            eachBillTicketLabel[clickedBill].Text = "Bill #:" + clickedBill.ToString() + "; Paid";
                            eachBillTicketLabel[clickedBill].ForeColor = Color.Red;
                        }
                    }
                    else
                    {
                        MessageBox.Show("This order has been paid.");
                    }
                };
                buttonLeft = firstButtonLeft;

                //------------pay with gift card button
                payAtGiftCardBtnNew[billIndex].Name = billIndex.ToString();
                payAtGiftCardBtnNew[billIndex].Top = secondButtonRowTop;
                payAtGiftCardBtnNew[billIndex].Left = buttonLeft;
                payAtGiftCardBtnNew[billIndex].Text = "Pay with gift card";
                payAtGiftCardBtnNew[billIndex].Font = font;
                payAtGiftCardBtnNew[billIndex].ForeColor = myWhite;
                payAtGiftCardBtnNew[billIndex].BackColor = myBlue;
                payAtGiftCardBtnNew[billIndex].Size = new Size(buttonWidth, buttonHeight);
                // Unlike the other buttons, this one ignores its bill and checks and pays every
                // row of dataGridViewMainDisplay through payGift_toAllDialog. The confirmation
                // shows before the RowCount check, because && evaluates left to right.
                payAtGiftCardBtnNew[billIndex].Click += (sender, EventArgs) =>
                {
                    string payNoBtnStr = "No";
                    string payYesBtnStr = "Yes";
                    string payMsgStr = "Are you sure you want to pay this with gift card?";
                    if (ShowMessage_Dialog.Show_msgDialog(payMsgStr, payNoBtnStr, payYesBtnStr) == payYesBtnStr && dataGridViewMainDisplay.RowCount > 0)
                    {
                        string orderNumberCell = DGV_utilities.geDGVCell_returnNULL_if_Empty(dataGridViewMainDisplay.Rows[0].Cells["OrderNumber"]);
                        // Reassigns the captured orderNumber parameter from the main grid's first
                        // row, so later cash clicks see this value.
                        orderNumber = Convert.ToInt32(orderNumberCell);
                        mainDGV_itemNumberList = Bill_receipt_funcs.count_itemList_of_thisBill(dataGridViewMainDisplay);
                        if (!Bill_receipt_funcs.check_and_see_if_it_paid(dataGridViewMainDisplay, mainDGV_itemNumberList))
                        {
                            if (payGiftCard.payGift_toAllDialog(dirPath, dataGridViewMainDisplay))
                            {
                                // Only a successful gift-card dialog sends all items to the
                                // merchant terminal.
                                show_every_items_to_merchant_terminal(dataGridViewMainDisplay);
                            }
                        }
                        else
                        {
                            MessageBox.Show("This order has been paid.");
                        }
                    }
                };
                buttonLeft += buttonWidth + leftRightGap;

                //------------refund button
                billRefundBtnNew[billIndex].Name = billIndex.ToString();
                billRefundBtnNew[billIndex].Top = secondButtonRowTop;
                billRefundBtnNew[billIndex].Left = buttonLeft;
                billRefundBtnNew[billIndex].Text = "Refund";
                billRefundBtnNew[billIndex].Font = font;
                billRefundBtnNew[billIndex].ForeColor = myWhite;
                billRefundBtnNew[billIndex].BackColor = myBlue;
                billRefundBtnNew[billIndex].Size = new Size(buttonWidth, buttonHeight);
                // Refunds a paid bill. It asks first, then requires the bill to be paid; otherwise
                // it shows a status message and changes nothing.
                billRefundBtnNew[billIndex].Click += (sender, EventArgs) =>
                {
                    string refundNoBtnStr = "No";
                    string refundYesBtnStr = "Yes";
                    string refundMsgStr = "Are you sure you want to refund this?";
                    if (ShowMessage_Dialog.Show_msgDialog(refundMsgStr, refundNoBtnStr, refundYesBtnStr) == refundYesBtnStr)
                    {
                        int clickedBill = Convert.ToInt32(((Button)sender).Name);
                        DataGridView billDGV = receiptDGV[clickedBill];
                        mainDGV_itemNumberList = Bill_receipt_funcs.count_itemList_of_thisBill(billDGV);
                        if (Bill_receipt_funcs.check_and_see_if_it_paid(dataGridViewMainDisplay, mainDGV_itemNumberList))
                        {
                            for (int itemListIndex = 0; itemListIndex < mainDGV_itemNumberList.Count; itemListIndex++)
                            {
                                int itemRow = mainDGV_itemNumberList[itemListIndex];
                                // Rows whose pay type equals index 1 of Global.payTypeArray are
                                // skipped and get no Refund value.
                                if (dataGridViewMainDisplay.Rows[itemRow].Cells["PayType"].Value.ToString() != Global.payTypeArray[1].payType)
                                {
                                    // The Amount text must contain '$'; the part after the first
                                    // '$' is parsed. Example: "$12.50" with a Discount of "2"
                                    // gives 10.50, stored as "10.50".
                                    string amountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dataGridViewMainDisplay.Rows[itemRow].Cells["Amount"]).Split('$')[1];
                                    string discountStr = DGV_utilities.geDGVCell_returnFloat_if_Empty(dataGridViewMainDisplay.Rows[itemRow].Cells["Discount"]);
                                    double refundAmount = Convert.ToDouble(amountStr) - Convert.ToDouble(discountStr);
                                    dataGridViewMainDisplay.Rows[itemRow].Cells["Refund"].Value = refundAmount.ToString("0.00");
                                    string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
                                    string restName = Appointment_Utilities.SalonRec[0].name.Trim();
                                    string orderDate = DateTime.Now.ToString("yyyy-MM-dd");
                                    string orderNumberStr = dataGridViewMainDisplay.Rows[itemRow].Cells["OrderNumber"].Value.ToString();
                                    // The main-grid row index doubles as the remote item number.
                                    string itemNumberStr = itemRow.ToString();
                                    List<updateFieldListDef> refundFieldLists = new List<updateFieldListDef>();
                                    updateFieldListDef refundField;
                                    refundField.fieldName = "Refund";
                                    refundField.fieldValue = dataGridViewMainDisplay.Rows[itemRow].Cells["Refund"].Value.ToString();
                                    refundFieldLists.Add(refundField);
                                    putSlave_orders.update_itemList(restPhone, restName, orderDate, orderNumberStr, itemNumberStr, refundFieldLists);
                                }
                            }
                            // Commits any pending edit and repaints before handing the whole main
                            // grid to refundTranactionBtn_Click. The return skips the not-paid
                            // message.
                            dataGridViewMainDisplay.EndEdit();
                            dataGridViewMainDisplay.Refresh();
                            refundTranactionBtn_Click(sender, EventArgs, dataGridViewMainDisplay);
                            return;
                        }
                        string refundOnlyPaidMsg = "Refund only apply to the bill has been paid";
                        ShowMessage_Dialog.Show_statusMsgDialog(refundOnlyPaidMsg, "OK");
                    }
                };
                buttonLeft += buttonWidth + leftRightGap;

                //------------add tips button
                billActionBtnNew[billIndex].Name = billIndex.ToString();
                billActionBtnNew[billIndex].Top = secondButtonRowTop;
                billActionBtnNew[billIndex].Left = buttonLeft;
                billActionBtnNew[billIndex].Text = "Add tips";
                billActionBtnNew[billIndex].Font = font;
                billActionBtnNew[billIndex].ForeColor = myWhite;
                billActionBtnNew[billIndex].BackColor = myBlue;
                billActionBtnNew[billIndex].Size = new Size(buttonWidth, buttonHeight);
                // Adds a tip to a paid bill; an unpaid bill gets a status message instead.
                billActionBtnNew[billIndex].Click += (sender, EventArgs) =>
                {
                    int clickedBill = Convert.ToInt32(((Button)sender).Name);
                    DataGridView billDGV = receiptDGV[clickedBill];
                    mainDGV_itemNumberList = Bill_receipt_funcs.count_itemList_of_thisBill(billDGV);
                    if (Bill_receipt_funcs.check_and_see_if_it_paid(dataGridViewMainDisplay, mainDGV_itemNumberList))
                    {
                        // The tip goes on the bill's first item, as a cash payment's tip does.
                        int tipRow = mainDGV_itemNumberList[0];
                        // The entered text is stored in the grid and sent remotely as-is, without
                        // parsing.
                        string tips = NumPadForm.DollarNumPadForm_Entry("Enter tips amount $", "");
                        dataGridViewMainDisplay.Rows[tipRow].Cells["TipAmount"].Value = tips;
                        List<updateFieldListDef> tipFieldLists = new List<updateFieldListDef>();
                        updateFieldListDef tipField;
                        tipField.fieldName = "TipAmount";
                        tipField.fieldValue = tips;
                        tipFieldLists.Add(tipField);
                        // Same remote key as the cash path: restaurant phone and name, today's
                        // date, the order number, and the row index as item number.
                        putSlave_orders.update_itemList(Appointment_Utilities.SalonRec[0].tel.Trim(), Appointment_Utilities.SalonRec[0].name.Trim(), DateTime.Now.ToString("yyyy-MM-dd"),
                            dataGridViewMainDisplay.Rows[tipRow].Cells["OrderNumber"].Value.ToString(), tipRow.ToString(), tipFieldLists);
                        return;
                    }
                    string tipsOnlyPaidMsg = "Add tips only apply to the bill has been paid";
                    ShowMessage_Dialog.Show_statusMsgDialog(tipsOnlyPaidMsg, "OK");
                };

                // Each panel holds its grid and six buttons; the coordinates set above are
                // relative to the panel.
                panelNew[billIndex].Controls.AddRange(new Control[] { receiptDGV[billIndex], printBtnNew[billIndex], payAtCreditCardBtnNew[billIndex], payAtCashBtnNew[billIndex], payAtGiftCardBtnNew[billIndex], billRefundBtnNew[billIndex], billActionBtnNew[billIndex] });
                // Labels go on the form, not the panel, so they are placed in form coordinates
                // above their panels.
                form.Controls.AddRange(new Control[] { orderLabel, panelNew[billIndex], eachBillTicketLabel[billIndex] });
            }

            //------------close button
            form.Controls.AddRange(new Control[] { closeBtnNew });
            // Positioned from form.Bottom and centred on form.Width. It is sized with
            // buttonHeight, not closeHeight.
            closeBtnNew.Top = form.Bottom - buttonHeight - 4 * gap;
            closeBtnNew.Left = form.Width / 2 - closeWidth / 2;
            closeBtnNew.Text = "Close";
            closeBtnNew.Font = boldFont;
            closeBtnNew.ForeColor = Color.White;
            closeBtnNew.BackColor = Color.Red;
            closeBtnNew.Size = new Size(closeWidth, buttonHeight);
            closeBtnNew.Click += (sender, EventArgs) =>
            {
                string deliveryNoBtnStr = "No";
                string deliveryYesBtnStr = "Yes";
                string deliveryMsgStr = "Are you sure you want to close this?";
                if (ShowMessage_Dialog.Show_msgDialog(deliveryMsgStr, deliveryNoBtnStr, deliveryYesBtnStr) == deliveryYesBtnStr)
                {
                    // Closes the form: OK once every bill is paid, Cancel otherwise.
                    form.DialogResult = Array.TrueForAll(receiptDGV, bill => Bill_receipt_funcs.check_and_see_if_it_paid(dataGridViewMainDisplay, Bill_receipt_funcs.count_itemList_of_thisBill(bill)))
                        ? DialogResult.OK : DialogResult.Cancel;
                }
            };

            // Hiding the title-bar buttons leaves the Close button as the form's own way to end
            // the dialog.
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ControlBox = false;
            // The first bill's items go to the merchant terminal as soon as the dialog opens,
            // which again needs at least one bill.
            toStation_dataGridView = receiptDGV[0];
            show_every_items_to_merchant_terminal(toStation_dataGridView);
            // ShowDialog blocks until the form closes. Only a DialogResult of OK (Close with every
            // bill paid) marks the whole order's PaidStatus as "Paid".
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The order number is read from the main grid's first row, so that grid must still
                // have a row when the dialog closes.
                string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
                string restName = Appointment_Utilities.SalonRec[0].name.Trim();
                string orderDate = DateTime.Now.ToString("yyyy-MM-dd");
                string orderTime = DateTime.Now.ToShortTimeString();
                string custPhone = dataGridViewMainDisplay.Rows[0].Cells["ID"].Value.ToString();
                string custName = dataGridViewMainDisplay.Rows[0].Cells["Server"].Value.ToString();
                string orderNumberStr = dataGridViewMainDisplay.Rows[0].Cells["OrderNumber"].Value.ToString();
                List<updateFieldListDef> updateFieldLists = new List<updateFieldListDef>();
                updateFieldListDef updateFieldList;
                updateFieldList.fieldName = "PaidStatus";
                updateFieldList.fieldValue = "Paid";
                updateFieldLists.Add(updateFieldList);
                // The async lambda is invoked as an Action, so this method returns without waiting
                // for the PaidStatus update, and the update's outcome is not observed here.
                new Action(async () =>
                {
                    await putSlave_orders.update_Field(restPhone, restName, orderDate, orderNumberStr, updateFieldLists);
                })();
            }
        }
    }
}
