/*
 * Runs a modal refund dialog for an order shown in a receipt grid, then writes the chosen refund
 * back to the grid and to the order store. refundDialog seeds the refund text from the selected
 * row's Amount minus Discount. It wires an "Apply to all" checkbox through ChkBox_forAll_Click and
 * a row of toggle buttons through refundByDollarCheckBoxBtn_Click. After OK and a Yes confirmation
 * it refunds either every row or only the selected one. Both paths call update_database, which
 * pushes each affected row's Refund value to putSlave_orders.update_itemList and returns the
 * touched row indexes for the receipt printout. Grid parsing throughout expects Amount to hold "$"
 * followed by a number and Discount to hold a bare number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Each helper field below is built once with the refund_funcs object, so the same instances
    /// serve every dialog this object shows.
    /// </summary>
    class refund_funcs
    {
        DGV_utilities DGV_utilities = new DGV_utilities();
        pullSlave_orders pullSlave_orders = new pullSlave_orders();
        putSlave_orders putSlave_orders = new putSlave_orders();
        Order_functions_share Order_functions_share = new Order_functions_share();
        ShowMessage_Dialog ShowMessage_Dialog = new ShowMessage_Dialog();
        FileUtilities FileUtilities = new FileUtilities();
        CashDrawer_volcora CashDrawer_volcora = new CashDrawer_volcora();
        ToHost_deletes ToHost_deletes = new ToHost_deletes();
        POS_FastFood_print_order POS_FastFood_print_order = new POS_FastFood_print_order();
        Checkout_funcs Checkout_funcs = new Checkout_funcs();
        NumPadForm NumPadForm = new NumPadForm();

        /// <summary>
        /// Sets how many toggle buttons the dialog builds. Index 0 is labelled "Manual input"; any
        /// higher index would be labelled with its own index formatted as currency.
        /// </summary>
        const int totalBox = 1;

        public void refundDialog(DataGridView receiptDGV, int SelectedRowIndx)
        {
            try
            {
                var dialog = new Form();
                var button1 = new Button();
                var button2 = new Button();

                var panel1 = new Panel();
                var label1 = new Label();
                var refundText = new TextBox();
                var ChkBox_forAll = new CheckBox();

                int _cornerStart = 10;

                // The config is read once per dialog. Its receiptPrinterName, cashDrawComport and
                // SaleTaxPercent later decide printing, drawer opening and tax.
                var userConfig = FileUtilities.getUserConfig("C:\\TELREVEXRest\\userConfig.txt");

                // The label, the refund text and the checkbox sit directly on the form, above
                // panel1, which holds the toggle buttons.
                dialog.Controls.AddRange(new Control[] { label1, refundText, ChkBox_forAll });
                label1.Text = "Refund Amount";
                label1.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                label1.Visible = true;
                label1.AutoSize = true;
                label1.Top = 3 * _cornerStart;

                refundText.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                refundText.Visible = true;
                refundText.AutoSize = false;
                // The box is disabled, so the user cannot type into it. Only the checkbox and
                // toggle-button handlers set its text, and the OK path parses it.
                refundText.Enabled = false;
                refundText.BackColor = Color.White;
                refundText.Left = label1.Right + _cornerStart;
                refundText.Top = label1.Top;

                ChkBox_forAll.Text = "Apply to all?";
                ChkBox_forAll.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                ChkBox_forAll.Visible = true;
                ChkBox_forAll.Enabled = true;
                ChkBox_forAll.AutoSize = true;
                ChkBox_forAll.Checked = true;
                ChkBox_forAll.Left = refundText.Right + 5 * _cornerStart;
                ChkBox_forAll.Top = label1.Top;

                // The box ends unchecked, so the dialog opens in single-row mode unless the user
                // ticks it.
                ChkBox_forAll.Checked = false;
                ChkBox_forAll.Enabled = true;
                // The handler runs after WinForms has toggled Checked, so ChkBox_forAll_Click sees
                // the new state. Checked gives the sum of every row's net amount. Unchecked gives
                // "$0.00", which the zero test turns back into the selected row's net. Example:
                // rows $10.00 with discount 1 and $5.00 with discount 0 give "$14.00" when ticked;
                // unticking with row 0 selected gives "$9.00".
                ChkBox_forAll.Click += (senders, EventArgs) =>
                {
                    refundText.Text = ChkBox_forAll_Click(senders, EventArgs, receiptDGV);
                    // Both possible return values start with '$', so index [1] holds the number.
                    if (Convert.ToDouble(refundText.Text.Split('$')[1]) == 0)
                    {
                        double _amount = Convert.ToDouble(receiptDGV.Rows[SelectedRowIndx].Cells["Amount"].Value.ToString().Split('$')[1]);
                        double _discountAmount = Convert.ToDouble(receiptDGV.Rows[SelectedRowIndx].Cells["Discount"].Value.ToString());
                        string _amountStr = (_amount - _discountAmount).ToString("0.00");
                        refundText.Text = "$" + _amountStr;
                    }
                };

                Label label2 = new Label();
                label2.Text = "Refund by dollar:";
                label2.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                label2.Visible = true;
                label2.AutoSize = true;

                dialog.Text = "Refund";

                button1.Text = "OK";
                button1.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                button1.BackColor = Color.Blue;
                button1.ForeColor = Color.White;

                button2.Text = "Cancel";
                button2.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                button2.BackColor = Color.Red;
                button2.ForeColor = Color.White;

                dialog.ClientSize = new Size(800, 700);

                button1.Size = new Size(75, 50);
                button2.Size = new Size(75, 50);

                // OK is centred by half the width left over beside it, and Cancel sits 10 px to
                // its right. The bottom-right anchor set later keeps both tied to that corner.
                button1.Top = dialog.Bottom - 2 * button1.Height;
                button1.Left = button1.Left + (dialog.Width - button1.Width) / 2;
                button2.Top = button1.Top;
                button2.Left = button1.Right + 10;

                // panel1.Top is still 0 here because it is set only at 117, so the height is
                // measured from the form's top, minus 200 px of clearance.
                int h = button1.Top - panel1.Top - 200;
                int w = dialog.Width - 30;
                panel1.Size = new Size(w, h);
                panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;

                panel1.Left = _cornerStart;
                panel1.Top = label1.Bottom + 5 * _cornerStart;

                // Switching AutoScroll off, disabling the horizontal bar, then switching
                // AutoScroll back on is the usual sequence for giving a Panel a vertical scroll
                // bar only.
                panel1.AutoScroll = false;
                panel1.HorizontalScroll.Enabled = false;
                panel1.HorizontalScroll.Visible = false;
                panel1.HorizontalScroll.Maximum = 0;
                panel1.AutoScroll = true;

                button1.DialogResult = System.Windows.Forms.DialogResult.None;
                // A DialogResult on a button makes a click close the modal form with that result,
                // which ShowDialog then returns.
                button1.DialogResult = System.Windows.Forms.DialogResult.OK;
                button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;

                // Buttons are laid out perRowBox to a row. Each new row starts back at the left
                // edge, just below the button before it.
                ButtonWithCheckBox[] refundByDollarBtnChkBox = new ButtonWithCheckBox[totalBox];
                int perRowBox = 8;
                int boxWidth = 80;
                int boxHeight = 80;
                int boxVertSpacing = 5;
                int boxHoriSpacing = 5;
                int refundByDollarCheckTop = label2.Bottom + _cornerStart;

                int column_ix = boxVertSpacing;
                int row_iy = refundByDollarCheckTop;
                string[] temp2;
                string amountStr, discountAmountStr, refundAmountStr;
                double amount, discountAmount;

                // Seeds the refund with the selected row's net amount. Example: Amount "$12.50"
                // and Discount "2" give "$10.50".
                amountStr = receiptDGV.Rows[SelectedRowIndx].Cells["Amount"].Value.ToString();
                temp2 = amountStr.Split('$');
                amount = Convert.ToDouble(temp2[1]);
                discountAmountStr = receiptDGV.Rows[SelectedRowIndx].Cells["Discount"].Value.ToString();
                discountAmount = Convert.ToDouble(discountAmountStr);
                refundAmountStr = (amount - discountAmount).ToString("0.00");
                refundText.Text = "$" + refundAmountStr;

                for (int ij = 0; ij < totalBox; ij++)
                {
                    refundByDollarBtnChkBox[ij] = new ButtonWithCheckBox();

                    // Example: ij = 8 wraps to a new row placed under button 7.
                    if (ij > 0 && ij % perRowBox == 0)
                    {
                        column_ix = boxVertSpacing;
                        row_iy = refundByDollarBtnChkBox[ij - 1].Bottom + boxHoriSpacing;  // <-- ij - 1
                    }
                    // Holds only for ij = 0, which adds extra space above the first row.
                    if (ij / perRowBox == 0 && ij % perRowBox == 0)
                    {
                        row_iy += boxHoriSpacing;
                    }

                    refundByDollarBtnChkBox[ij].Left = column_ix;
                    refundByDollarBtnChkBox[ij].Top = row_iy;

                    if (ij == 0)
                    {
                        refundByDollarBtnChkBox[ij].Text = "Manual input";
                        refundByDollarBtnChkBox[ij].ForeColor = System.Drawing.Color.Blue;
                    }
                    else
                    {
                        // "C2" uses the current culture's currency format; for example, under
                        // en-US, 3 becomes "$3.00", which the click handler splits on '$'.
                        refundByDollarBtnChkBox[ij].Text = ij.ToString("C2");
                        refundByDollarBtnChkBox[ij].ForeColor = System.Drawing.Color.Black;
                    }
                    refundByDollarBtnChkBox[ij].BackColor = System.Drawing.SystemColors.Control;
                    // TabIndex must equal the array index, because refundByDollarCheckBoxBtn_Click
                    // uses it to find the clicked button in the array.
                    refundByDollarBtnChkBox[ij].TabIndex = ij;

                    refundByDollarBtnChkBox[ij].Size = new System.Drawing.Size(boxWidth, boxHeight);
                    refundByDollarBtnChkBox[ij].Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                    // Any button click clears "Apply to all". A zero amount falls back to the
                    // row's full net amount. Any other amount is capped at that net. Example: net
                    // 10.50 and input 25.00 gives "$10.50"; input 4.00 gives "$4.00".
                    refundByDollarBtnChkBox[ij].Click += (senders, EventArgs) => {
                        ChkBox_forAll.Checked = false ;
                        string _amount = refundByDollarCheckBoxBtn_Click(senders, EventArgs, refundByDollarBtnChkBox, refundByDollarBtnChkBox.Length);
                        // The lambda captures the method's own locals, so these assignments
                        // overwrite temp2, amountStr and the others. The OK path reassigns each of
                        // them before reading it.
                        temp2 = _amount.Split('$');
                        if (Convert.ToDouble(temp2[1]) == 0)
                        {
                            amountStr = receiptDGV.Rows[SelectedRowIndx].Cells["Amount"].Value.ToString();
                            temp2 = amountStr.Split('$');
                            amount = Convert.ToDouble(temp2[1]);
                            discountAmountStr = receiptDGV.Rows[SelectedRowIndx].Cells["Discount"].Value.ToString();
                            discountAmount = Convert.ToDouble(discountAmountStr);
                            refundAmountStr = (amount - discountAmount).ToString("0.00");
                            refundText.Text = "$" + refundAmountStr;
                        }
                        else
                        {
                            amountStr = receiptDGV.Rows[SelectedRowIndx].Cells["Amount"].Value.ToString();
                            temp2 = amountStr.Split('$');
                            amount = Convert.ToDouble(temp2[1]);
                            discountAmountStr = receiptDGV.Rows[SelectedRowIndx].Cells["Discount"].Value.ToString();
                            discountAmount = Convert.ToDouble(discountAmountStr);
                            double maximumValue = amount - discountAmount;

                            double _amountDouble = Convert.ToDouble(_amount.Split('$')[1]);
                            if (_amountDouble < maximumValue)
                            {
                                refundText.Text = _amount;
                            }
                            else
                            {
                                refundText.Text = "$" + maximumValue.ToString("0.00");
                            }
                        }

                    };

                    // The buttons belong to panel1, so their Left and Top are panel coordinates.
                    panel1.Controls.AddRange(new Control[] { refundByDollarBtnChkBox[ij] });
                    if (perRowBox > 1)
                    {
                        // Moves the next button one width plus spacing to the right.
                        column_ix = boxHoriSpacing + column_ix + refundByDollarBtnChkBox[ij].Width ;
                    }
                }


                panel1.Controls.AddRange(new Control[] { label2 });

                button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

                dialog.Controls.AddRange(new Control[] { button1, button2, panel1 });

                // A fixed, centred form with no control box. Enter triggers OK through
                // AcceptButton and Esc triggers Cancel through CancelButton.
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterScreen;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.AcceptButton = button1;
                dialog.CancelButton = button2;
                dialog.ControlBox = false;

                // Blocks until the form closes; the click handlers above run while it is open.
                DialogResult result = dialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    string noButton = "No";
                    string yesButton = "Yes";
                    string message = "Are you sure you want to refund this selected?";
                    // The refund goes ahead only when the returned string equals yesButton.
                    string result_msg = ShowMessage_Dialog.Show_msgDialog(message,noButton, yesButton);
                    if (result_msg == yesButton) {
                        if (ChkBox_forAll.Checked)
                        {
                            // The all-rows refund needs isOrderPaid to accept the grid; otherwise
                            // nothing is changed.
                            if (Order_functions_share.isOrderPaid(receiptDGV))
                            {
                                var index_list = new List<int>();
                                double sumTotal = 0;
                                double TaxTotal = 0;
                                double signFeeTotal = 0;
                                double cashTotal = 0;
                                double ccTotal = 0;
                                // Every row's Refund is set to its full net amount. A row whose
                                // trimmed PayType is exactly "Credit Card" adds to the card total;
                                // any other value adds to the cash total. Example: a $10 card row
                                // and a $5 cash row give "Cash: $5.00, CCard: $10.00".
                                for (int ix = 0; ix < receiptDGV.RowCount; ix++)
                                {
                                    amountStr = receiptDGV.Rows[ix].Cells["Amount"].Value.ToString();
                                    temp2 = amountStr.Split('$');
                                    amount = Convert.ToDouble(temp2[1]);
                                    discountAmountStr = receiptDGV.Rows[ix].Cells["Discount"].Value.ToString();
                                    discountAmount = Convert.ToDouble(discountAmountStr);

                                    receiptDGV.Rows[ix].Cells["Refund"].Value = (amount - discountAmount).ToString("0.00");
                                    if (receiptDGV.Rows[ix].Cells["PayType"].Value.ToString().Trim() == "Credit Card")
                                    {
                                        ccTotal = ccTotal + (amount - discountAmount);
                                    }
                                    else
                                    {
                                        cashTotal = cashTotal + (amount - discountAmount);
                                    }
                                }
                                refundText.Text = "Cash: $" + cashTotal.ToString("0.00") + ", CCard: $" + ccTotal.ToString("0.00");
                                REFUND_Def refund_type;
                                refund_type.type = REFUND_TYPE.ALL;
                                // Index 0 makes update_database read the order's date and number
                                // from the first row.
                                refund_type.dgvIndex = 0;
                                index_list = update_database(receiptDGV, refund_type);
                                // The printout gets cash plus card as its total, with fee and tax
                                // passed as 0.
                                sumTotal = cashTotal + ccTotal;

                                // Printing runs unless the printer name is empty or the
                                // "SKIP_PRINT" sentinel.
                                if (!String.IsNullOrEmpty(userConfig.receiptPrinterName) && userConfig.receiptPrinterName != "SKIP_PRINT")
                                {
                                    string receiptPrinterName = userConfig.receiptPrinterName;
                                    POS_FastFood_print_order.print_Entry(receiptPrinterName, receiptDGV, index_list, sumTotal, signFeeTotal, TaxTotal);
                                }

                                // The drawer opens unless the port is the "SKIP_OPENDRAW"
                                // sentinel, whatever the mix of cash and card.
                                if (userConfig.cashDrawComport != "SKIP_OPENDRAW")
                                {
                                    CashDrawer_volcora.open_cashDraw();
                                }
                            }
                            else
                            {
                                MessageBox.Show("Order hasn't paid");
                            }
                        }
                        else
                        {
                            // The text may or may not carry '$'; either way it is reformatted to
                            // two decimals, and non-numeric text throws into the catch below.
                            amountStr = refundText.Text;
                            if (amountStr.Contains('$'))
                            {
                                temp2 = amountStr.Split('$');
                                refundAmountStr = Convert.ToDouble(temp2[1]).ToString("0.00");
                            }
                            else
                            {
                                refundAmountStr = Convert.ToDouble(amountStr.Trim()).ToString("0.00");
                            }
                            // The cell is written before update_database, which reads this Refund
                            // value from the grid.
                            receiptDGV.Rows[SelectedRowIndx].Cells["Refund"].Value = refundAmountStr;

                            // A "Credit Card" row takes no action in this branch. "Cash" or
                            // "Others" proceed, and any other pay type shows the not-paid message.
                            if (receiptDGV.Rows[SelectedRowIndx].Cells["PayType"].Value.ToString().Trim() != "Credit Card")
                            {
                                if (receiptDGV.Rows[SelectedRowIndx].Cells["PayType"].Value.ToString().Trim() == "Cash" ||
                                    receiptDGV.Rows[SelectedRowIndx].Cells["PayType"].Value.ToString().Trim() == "Others")
                                {
                                    if (userConfig.cashDrawComport != "SKIP_OPENDRAW")
                                    {
                                        CashDrawer_volcora.open_cashDraw();
                                    }

                                    (new Action(() => {

                                        REFUND_Def refund_type;
                                        refund_type.type = REFUND_TYPE.INDIVIDUAL;
                                        refund_type.dgvIndex = SelectedRowIndx;
                                        var index_list = update_database(receiptDGV, refund_type);
                                        double sumTotal = 0;
                                        double serverFee = 0;
                                        double TaxTotal = 0;

                                        DataGridViewRow itemRow = receiptDGV.Rows[SelectedRowIndx];
                                        // Tax is a percentage of the item cost, e.g. 20.00 at
                                        // 8.25% gives 1.65; a row not paid by card has no card fee.
                                        sumTotal += Checkout_funcs.getDGVRow_totalItemCost(itemRow);
                                        TaxTotal = sumTotal * userConfig.SaleTaxPercent / 100;
                                        if (!String.IsNullOrEmpty(userConfig.receiptPrinterName) && userConfig.receiptPrinterName != "SKIP_PRINT")
                                        {
                                            string receiptPrinterName = userConfig.receiptPrinterName;
                                            // serverFee is passed as 0, so the printout for one
                                            // row carries no fee.
                                            POS_FastFood_print_order.print_Entry(receiptPrinterName, receiptDGV, index_list, sumTotal, serverFee, TaxTotal);
                                        }

                                        if (userConfig.cashDrawComport != "SKIP_OPENDRAW")
                                        {
                                            CashDrawer_volcora.open_cashDraw();
                                        }
                                    }))();
                                }
                                else
                                {
                                    MessageBox.Show("Selected item hasn't paid");
                                }
                            }
                        }
                        // EndEdit commits any pending cell edit, and Refresh repaints the grid
                        // with the new Refund values.
                        receiptDGV.EndEdit();
                        receiptDGV.Refresh();
                    }
                }

            }
            catch (Exception ex)
            {
                // The message includes the exception's full ToString text.
                MessageBox.Show("Error " + ex);
            }
        }

        // ------------------- Custom Event handler ------------------------

        private string ChkBox_forAll_Click(object sender, EventArgs e, DataGridView dgv)
        {
            // Returns "$0.00" when the box is unchecked or the grid has no rows. Otherwise it
            // returns the running sum of Amount minus Discount, rewritten after each row so it
            // ends as the total.
            CheckBox cb = (CheckBox)sender;
            string paymentAmount = "$0.00";
            if (cb.Checked)
            {
                double totalAmount = 0;
                for (int ix = 0; ix < dgv.RowCount; ix++)
                {
                    double amount = Convert.ToDouble(dgv.Rows[ix].Cells["Amount"].Value.ToString().Split('$')[1]);
                    double discountAmount = Convert.ToDouble(dgv.Rows[ix].Cells["Discount"].Value.ToString());
                    totalAmount = totalAmount + (amount - discountAmount);
                    paymentAmount = "$" + totalAmount.ToString("0.00");
                }
            }
            return paymentAmount;
        }

        /// <summary>
        /// Toggles the clicked button like a radio option. Clicking a checked button unchecks it,
        /// and clicking an unchecked one checks it and unchecks the rest. The returned amount is
        /// then taken from the button's text, whatever the toggle state.
        /// </summary>
        private string refundByDollarCheckBoxBtn_Click(object sender, EventArgs e, ButtonWithCheckBox[] _dollarBtnCkBx, int dollarBtnCkBx_nSize)
        {
            string dollarBtn_amount = "None";
            ButtonWithCheckBox btnThis = (ButtonWithCheckBox)sender;
            int _tabIndex = btnThis.TabIndex;
            // bool.ToString yields "True", which the test below matches.
            string _optionChecked = _dollarBtnCkBx[_tabIndex].OptionChecked.ToString();
            dollarBtn_amount = btnThis.Text;
            if (_optionChecked == "True" || _optionChecked == "true")  // If the CheckBox is already checked
            {                                      // Remove the value
                dollarBtn_amount = "";
            }
            else
            {
                for (int ix = 0; ix < dollarBtnCkBx_nSize; ix++) // Change from Checked to UnChecked other CheckBoxes
                {
                    if (_tabIndex != ix)
                    {
                        _dollarBtnCkBx[ix].OptionChecked = false;
                    }
                }
                _dollarBtnCkBx[_tabIndex].OptionChecked = true;
            }

            // Each button is repainted so the new check states show at once.
            for (int ix = 0; ix < dollarBtnCkBx_nSize; ix++)
            {
                _dollarBtnCkBx[ix].Refresh();
            }

            if (btnThis.Text == "Manual input")
            {
                string message = "Input refund amount";
                // The keypad result gets a "$" prefix so the caller can split on '$'. If the entry
                // parses to zero, the caller uses the row's full net amount instead.
                dollarBtn_amount = "$" + NumPadForm.DollarNumPadForm_Entry(message, "0.00");
            }
            else
            {
                dollarBtn_amount = btnThis.Text;
            }

            return dollarBtn_amount;
        }

        /// <summary>
        /// Writes Refund values to the store for the rows chosen by refund_type and returns their
        /// indexes in ascending order. It returns an empty list for any other refund type.
        /// </summary>
        private List<int> update_database(DataGridView dgv, REFUND_Def refund_type)
        {
            var index_list = new List<int>();
            // Requires at least one record in Appointment_Utilities.SalonRec; tel and name from
            // the first record key every update.
            string tel = Appointment_Utilities.SalonRec[0].tel.Trim();
            string salonName = Appointment_Utilities.SalonRec[0].name.Trim();

            string date1 = dgv.Rows[refund_type.dgvIndex].Cells["Date"].Value.ToString();
            string[] _splitDate = date1.Split('/');
            // A date in MM/DD/YYYY form becomes YYYY-MM-DD; a date without two slashes throws on
            // the index.
            date1 = _splitDate[2].Trim() + '-' + _splitDate[0].Trim() + '-' + _splitDate[1].Trim();
            string orderTime = dgv.Rows[refund_type.dgvIndex].Cells["PickupTime"].Value.ToString();
            string server = dgv.Rows[refund_type.dgvIndex].Cells["Server"].Value.ToString();
            string id = dgv.Rows[refund_type.dgvIndex].Cells["ID"].Value.ToString();
            string tableNumber = dgv.Rows[refund_type.dgvIndex].Cells["TableNumber"].Value.ToString();
            string orderStatus = dgv.Rows[refund_type.dgvIndex].Cells["OrderStatus"].Value.ToString();
            string orderType = dgv.Rows[refund_type.dgvIndex].Cells["OrderType"].Value.ToString();
            // Each store update is keyed by tel, salonName, date1, orderNumber and the item's row
            // index as a string.
            string orderNumber = dgv.Rows[refund_type.dgvIndex].Cells["OrderNumber"].Value.ToString();

            if (refund_type.type == REFUND_TYPE.ALL)
            {
                // One update call is made per grid row, each writing that row's Refund cell.
                for (int ia = 0; ia < dgv.RowCount; ia++)
                {
                    string item_count = ia.ToString();

                    // Update the Refund for the database
                    List<updateFieldListDef> updateFieldList = new List<updateFieldListDef>();
                    // The field list carries a single entry, so only the Refund field is changed
                    // on the stored item.
                    updateFieldListDef updatedList;
                    updatedList.fieldName = "Refund";
                    updatedList.fieldValue = dgv.Rows[ia].Cells["Refund"].Value.ToString();
                    updateFieldList.Add(updatedList);
                    putSlave_orders.update_itemList(tel,
                                   salonName,
                                   date1,
                                   orderNumber,
                                   item_count,
                                   updateFieldList);
                    index_list.Add(ia);
                }
            }
            else if (refund_type.type == REFUND_TYPE.INDIVIDUAL)
            {
                // Only the selected row is written, keyed by its own index.
                string item_count = refund_type.dgvIndex.ToString();
                // Update the Refund for the database
                List<updateFieldListDef> updateFieldList = new List<updateFieldListDef>();
                updateFieldListDef updatedList;
                updatedList.fieldName = "Refund";
                updatedList.fieldValue = dgv.Rows[refund_type.dgvIndex].Cells["Refund"].Value.ToString();
                updateFieldList.Add(updatedList);
                putSlave_orders.update_itemList(tel,
                               salonName,
                               date1,
                               orderNumber,
                               item_count,
                               updateFieldList);
                index_list.Add(refund_type.dgvIndex);
            }
            return index_list;
        }
    } // end of Class
} // End of namespace
