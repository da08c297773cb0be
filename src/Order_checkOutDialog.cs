/*
 * Shows a modal checkout form for a dine-in order grid and returns the chosen bill and pay type in
 * an ORDER_CHECKOUT_DEF. checkOutBtn_Dialog gets bill strings for the grid from
 * Order_functions_share. It builds one CheckBox per bill in a left panel and one
 * ButtonWithCheckBox per pay type in a right panel, and disables bills whose first item row is
 * marked Paid. Click and CheckedChanged handlers call the two private helpers, which keep one
 * selection per group and write their result into the single ORDER_CHECKOUT_DEF the handlers
 * capture. That shared object is returned filled on OK, cleared on Cancel, and left with its empty
 * defaults when the grid has no rows or no bill strings come back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using POSRest;


namespace POSRest
{
    /// <summary>
    /// One bill parsed from a checkbox label: the label's first line becomes Number, and the
    /// comma-separated ids after the '#' in its second line become ItemsList.
    /// </summary>
    public class BILL_DEF // bill info data from DGV
    {
        public string Number { get; set; }  //for generating the bill # in DGV.
        public List<int> ItemsList { get; set; } // for generating the bill items'id.
    }

    /// <summary>
    /// Result of the checkout dialog; PayType is "" and Bill holds an empty Number until the user
    /// picks something.
    /// </summary>
    public class ORDER_CHECKOUT_DEF
    {
        public string PayType { get; set; }   // selected pay type
        public BILL_DEF Bill { get; set; } // bill information for each order
    }

    /// <summary>
    /// Builds and runs the checkout dialog; no state survives between calls except the helper
    /// object below.
    /// </summary>
    class Order_checkOutDialog
    {
        /// <summary>
        /// Used only to fetch the bill label strings for the grid passed to checkOutBtn_Dialog.
        /// </summary>
        Order_functions_share Order_functions_share = new Order_functions_share();
        /// <summary>
        /// Makes the pay-type buttons act as a single-choice group and returns the clicked button's
        /// Text. The sender's TabIndex is used as its index into _cb, so it must equal the array
        /// position, as set when the buttons are created. Every other button is unchecked and reset
        /// to the default blue, and the clicked one is checked and turned red. Clicking the
        /// already-selected button keeps it selected.
        /// </summary>
        string _cbn_payTypeCheckBoxClick(object sender, EventArgs e,ButtonWithCheckBox[] _cb, int cb_nSize)
        {
            ButtonWithCheckBox _cbName = (ButtonWithCheckBox)sender;
            string payType_selected = "";
            int elementIndex = _cbName.TabIndex;

            for (int n = 0; n < cb_nSize; n++)
            {
                if (elementIndex != n)
                {
                    _cb[n].OptionChecked = false;
                    _cb[n].BackColor = ColorTranslator.FromHtml("#4681f4");
                }
            }

            _cb[elementIndex].OptionChecked = true;
            _cb[elementIndex].BackColor = Color.Red;
            payType_selected = _cbName.Text;

            // OptionChecked and BackColor changes are repainted explicitly on every button so the
            // old and new selection both redraw at once.
            for (int n = 0; n < cb_nSize; n++)
            {
                _cb[n].Refresh();
            }
            return payType_selected;
        }
        /// <summary>
        /// Keeps at most one bill checked and returns the parsed bill for the sender, or an empty
        /// BILL_DEF when the sender ends up unchecked. Runs on CheckedChanged, so the Checked
        /// changes made here fire it again for other boxes. The outer call's assignment happens
        /// last, so its result wins. Example: A is checked and B is clicked, so nchecked is 2. A is
        /// unchecked, and its nested call returns an empty bill. The outer call then returns B's
        /// bill, which replaces it.
        /// </summary>
        BILL_DEF _cbn_billBoxClick(object sender, EventArgs e, CheckBox[] _cb, int cb_nSize)
        {
            CheckBox _cbName = (CheckBox)sender;
            BILL_DEF bill_selected = new BILL_DEF();
            bill_selected.ItemsList = new List<int>();
            bill_selected.Number = "";


            // is this checkbox checked? also, are any checked?
            int nchecked = 0;
            for (int n = 0; n < cb_nSize; n++)
            {
                if (_cb[n].Checked)
                {
                    nchecked++;
                }
            }

            // Boxes are matched by Text, so two bills with identical labels would both stay
            // checked.
            if (nchecked > 1)
            {
                for (int n = 0; n < cb_nSize; n++)
                {
                    string bill_number_tmp = _cbName.Text;
                    if (_cb[n].Checked && bill_number_tmp != _cb[n].Text)
                    {
                        _cb[n].Checked = false;
                    }
                }
            }
            else if (nchecked == 0)
            {
                _cbName.Checked = true;
            }

            if (_cbName.Checked == true)
            {
                string[] Lines;
                // The label must have at least two lines and a '#' in the second, or the indexing
                // below throws. For "A\r\nx#2, 5" this gives Number "A" and ItemsList [2, 5].
                Lines = _cbName.Text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                bill_selected.Number = Lines[0];
                string[] items_array = Lines[1].Split(new[] { '#' })[1].Split(new[] { ',' });
                for (int k = 0; k < items_array.Length; k++)
                {
                    // Convert.ToInt16 throws on text that is not a whole number or lies outside
                    // -32768..32767.
                    bill_selected.ItemsList.Add((int)Convert.ToInt16(items_array[k].Trim()));
                }
            }

            return bill_selected;
        }

        /// <summary>
        /// Returns an ORDER_CHECKOUT_DEF on every path. Its defaults are set first so the early
        /// exits and the no-selection case give "" and an empty list rather than nulls. The dialog
        /// is shown modally, so this blocks until OK or Cancel. The handlers attached below all
        /// write into order_checkOut, which is read after ShowDialog returns.
        /// </summary>
        public ORDER_CHECKOUT_DEF checkOutBtn_Dialog(DataGridView CheckoutDineInOrderDGV)
        {
            // order checkout dialog 
            ORDER_CHECKOUT_DEF order_checkOut = new ORDER_CHECKOUT_DEF();
            order_checkOut.Bill = new BILL_DEF();

            order_checkOut.Bill.Number = "";
            order_checkOut.Bill.ItemsList = new List<int>();
            order_checkOut.PayType = "";

            if (CheckoutDineInOrderDGV.RowCount > 0)
            {
                try
                {
                    // One label string per bill; its count sizes the bill checkbox array and
                    // drives the loop below.
                    List<string> _vTxt = this.Order_functions_share.get_unpaid_BillNumber(CheckoutDineInOrderDGV);
                    int nUnpaidItems = _vTxt.Count;
                    if (nUnpaidItems > 0)
                    {
                        /* A Dialog for selecting the bill number */
                        Form checkOutDialog = new Form();
                        Button okBtn = new Button();
                        Button cancelBtn = new Button();

                        Panel outside_panel = new Panel();  // Panel.AutoScroll Property (): gets or sets a value indicating whether the Panel displays scroll bars when necessary, based on the position of controls within the control, and automatically positions controls when necessary.
                        Panel outside_panel2 = new Panel();
                        
                        Label notice = new Label(); // for notify the bill selection
                        notice.Text = "Please select the bill #:";
                        notice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Italic); ;
                        notice.Visible = true;
                        notice.AutoSize = true;  // must, otherwise label will be unviseible!!!

                        Label paytype_notice = new Label(); // for notify the pay type
                        paytype_notice.Text = "Selected pay type:";
                        paytype_notice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Italic); ;
                        paytype_notice.Visible = true;
                        paytype_notice.AutoSize = true;  // must, otherwise label will be unviseible!!!

                        // Set the caption bar text of the form.   
                        checkOutDialog.Text = "Checkout order";

                        // Set the text of buttons.
                        okBtn.Text = "OK";
                        okBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)12.25, System.Drawing.FontStyle.Bold);  // font-size and more
                        okBtn.BackColor = System.Drawing.Color.Blue;
                        okBtn.ForeColor = System.Drawing.Color.White;
                        cancelBtn.Text = "Cancel";
                        cancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)12.25, System.Drawing.FontStyle.Bold);  // font-size and more
                        cancelBtn.BackColor = System.Drawing.Color.Red;
                        cancelBtn.ForeColor = System.Drawing.Color.White;

                        int space = 10;
                        checkOutDialog.ClientSize = new Size(600, 700);
                        int btnWidth = 150;
                        int btnHeight = 100;
                        okBtn.Size = new System.Drawing.Size(btnWidth, btnHeight);
                        cancelBtn.Size = new System.Drawing.Size(btnWidth, btnHeight);


                        // Set the position of the form control relative to the bottom of the form 
                        okBtn.Top = checkOutDialog.Bottom - 2 * okBtn.Height;
                        // Centres the two buttons and the gap between them. With a 600-pixel
                        // width, OK starts at 145 and Cancel at 305.
                        okBtn.Left = (checkOutDialog.Width - 2 * btnWidth - space) / 2;

                        cancelBtn.Top = okBtn.Top;
                        cancelBtn.Left = okBtn.Right + space;

                        // outside_panel.Top is still 0 here, so the panels end 100 pixels above
                        // the buttons.
                        int panelHeight = okBtn.Top - outside_panel.Top-100;
                        int panelWidth = (int)(checkOutDialog.Width / 2-30);

                        outside_panel.Size = new System.Drawing.Size(panelWidth, panelHeight);
                        outside_panel.BackColor = SystemColors.ControlLightLight;
                        outside_panel.Left = outside_panel.Left + space;
                        outside_panel.Top = outside_panel.Top + space;

                        // The horizontal scroll settings are applied while AutoScroll is off, and
                        // it is turned back on afterwards, leaving only vertical scrolling in the
                        // panel.
                        outside_panel.AutoScroll = false;
                        outside_panel.HorizontalScroll.Enabled = false;
                        outside_panel.HorizontalScroll.Visible = false;
                        outside_panel.HorizontalScroll.Maximum = 0;
                        outside_panel.AutoScroll = true;

                        outside_panel2.Size = new System.Drawing.Size(panelWidth, panelHeight);
                        outside_panel2.BackColor = SystemColors.Control;
                        // Right is still just the panel's width at this point, so the second panel
                        // starts where the first one ends.
                        outside_panel2.Left = outside_panel2.Right + space;
                        outside_panel2.Top = outside_panel2.Top + space;

                        outside_panel2.AutoScroll = false;
                        outside_panel2.HorizontalScroll.Enabled = false;
                        outside_panel2.HorizontalScroll.Visible = false;
                        outside_panel2.HorizontalScroll.Maximum = 0;
                        outside_panel2.AutoScroll = true;

                        // Set the behavior of the buttons.
                        okBtn.DialogResult = DialogResult.OK;
                        cancelBtn.DialogResult = DialogResult.Cancel;

                        // pay type selection
                        int height_dis = 50;
                        int top_pos1 = height_dis;

                        int checkbox_height = 80;
                        int checkbox_sidemargin = 20;
                        List<string> payTypeList = new List<string>() {"Credit Card", "Cash", "Other" };
                        ButtonWithCheckBox[] _payTypeCheckbox;
                        _payTypeCheckbox = new ButtonWithCheckBox[payTypeList.Count];
                        for (int i = 0; i < payTypeList.Count; i++)
                        {
                            _payTypeCheckbox[i] = new ButtonWithCheckBox();
                            _payTypeCheckbox[i].Width = (int)(0.75 * panelWidth);
                            _payTypeCheckbox[i].Height = checkbox_height;
                            _payTypeCheckbox[i].BackColor = ColorTranslator.FromHtml("#4681f4");
                            _payTypeCheckbox[i].ForeColor = Color.White;
                            _payTypeCheckbox[i].Location = new Point(checkbox_sidemargin, top_pos1);
                            _payTypeCheckbox[i].Name = i.ToString(); // i: 0,1,2,3...
                            _payTypeCheckbox[i].Text = payTypeList[i].Trim();
                            _payTypeCheckbox[i].OptionChecked = false;
                            _payTypeCheckbox[i].Font = new System.Drawing.Font("Times New Roman", (float)(14.0), System.Drawing.FontStyle.Regular);
                            _payTypeCheckbox[i].Enabled = true;
                            // _cbn_payTypeCheckBoxClick depends on this index to find the clicked
                            // button in _payTypeCheckbox.
                            _payTypeCheckbox[i].TabIndex = i; //position in the array, we can get the element.

                            // handle click of dynamically created checkbox here
                            _payTypeCheckbox[i].Click += delegate (object sender, EventArgs EventArgs)
                            {
                                // Only the PayType field of the shared result is replaced, each
                                // time a pay button is clicked.
                                order_checkOut.PayType = _cbn_payTypeCheckBoxClick(sender, EventArgs, _payTypeCheckbox, payTypeList.Count);
                            };
                            outside_panel2.Controls.AddRange(new Control[] { _payTypeCheckbox[i] });
                            // Buttons are 80 high with a 20-pixel gap, so their tops fall at 50,
                            // 150 and 250.
                            top_pos1 = _payTypeCheckbox[i].Bottom + 2 * space;
                        }

                        int checkbox_height2 = 80;
                        CheckBox[] _cbItemName;
                        _cbItemName = new CheckBox[nUnpaidItems];
                        // bill selection dialogue
                        int top_pos = height_dis;

                        for (int i = 0; i < nUnpaidItems; i++)
                        {
                            _cbItemName[i] = new CheckBox();
                            _cbItemName[i].Location = new Point(checkbox_sidemargin, top_pos);
                            _cbItemName[i].AutoSize = true;
                            _cbItemName[i].Name = i.ToString(); // i: 0,1,2,3...
                            if (i < _vTxt.Count)
                            {
                                _cbItemName[i].Text = _vTxt[i].Trim();
                            }
                            else
                            {
                                _cbItemName[i].Text = "Bill # " + i.ToString();
                            }
                            _cbItemName[i].Checked = false;
                            _cbItemName[i].Font = new System.Drawing.Font("Times New Roman", (float)(14.0), System.Drawing.FontStyle.Regular);

                            string[] Lines;
                            Lines = _vTxt[i].Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                            // The first id after '#' is used as a row index into the grid. If that
                            // row's PayStatus is "Paid", the bill is disabled and relabelled. When
                            // nothing follows the '#', the box keeps its default state.
                            string[] items_array = Lines[1].Split(new[] { '#' });
                            if (!string.IsNullOrEmpty(items_array[1]))
                            {
                                int checked_index = Convert.ToInt16(items_array[1].Split(new[] { ',' })[0]);
                                if (CheckoutDineInOrderDGV.Rows[checked_index].Cells["PayStatus"].Value.ToString() == "Paid")
                                {
                                    _cbItemName[i].Enabled = false;
                                    _cbItemName[i].Text =  Lines[0] + "\r\nPaid";
                                }
                                else
                                {
                                    _cbItemName[i].Enabled = true;
                                }
                            }
                            // A lone enabled bill is preselected and parsed here so OK works
                            // without a click.
                            if (nUnpaidItems == 1 && _cbItemName[i].Enabled)
                            {
                                // Checking the box here does not raise the handler, because
                                // CheckedChanged is attached only further down. That is why the
                                // bill is parsed by hand just below.
                                _cbItemName[i].Checked = true;
                                order_checkOut.Bill.Number = Lines[0];
                                items_array = Lines[1].Split(new[] { '#' })[1].Split(new[] { ',' });
                                for (int k = 0; k < items_array.Length; k++)
                                {
                                    order_checkOut.Bill.ItemsList.Add((int)Convert.ToInt16(items_array[k].Trim()));
                                }
                            }

                            // handle click of dynamically created checkbox here
                            _cbItemName[i].CheckedChanged += delegate (object sender, EventArgs EventArgs)
                            {
                                // Replaces the whole Bill object, so the list built for a
                                // preselected bill is discarded on the first change.
                                order_checkOut.Bill = _cbn_billBoxClick(sender, EventArgs, _cbItemName, nUnpaidItems);
                            };
                            outside_panel.Controls.AddRange(new Control[] { _cbItemName[i] });
                            // Bill rows are placed 80 pixels apart starting at 50, leaving the top
                            // strip for the notice label.
                            top_pos = top_pos + checkbox_height2;
                        }


                        // The labels keep their default position at the panel's top-left, above
                        // the first checkbox or button at 50.
                        outside_panel.Controls.AddRange(new Control[] { notice });
                        outside_panel2.Controls.AddRange(new Control[] { paytype_notice });

                        okBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                        cancelBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);

                        // Add the buttons to the form.  
                        checkOutDialog.Controls.AddRange(new Control[] { okBtn, cancelBtn, outside_panel, outside_panel2});

                        // Define the border style of the form to a dialog box.
                        checkOutDialog.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

                        // Set the start position of the form to the center of the screen.
                        checkOutDialog.StartPosition = FormStartPosition.CenterScreen;

                        // Remove MinimizeBox from the form.
                        checkOutDialog.MinimizeBox = false;

                        // Remove MaximizeBox from the form.
                        checkOutDialog.MaximizeBox = false;
                        // Enter triggers OK and Esc triggers Cancel; with ControlBox off these and
                        // the two buttons are the only ways to close the form.
                        checkOutDialog.AcceptButton = okBtn;
                        checkOutDialog.CancelButton = cancelBtn;
                        checkOutDialog.ControlBox = false;

                        // Display the Windows form.
                        if (checkOutDialog.ShowDialog() == DialogResult.OK)
                        {
                            int nchecked = 0;
                            for (int n = 0; n < nUnpaidItems; n++)
                            {
                                if (_cbItemName[n].Checked)
                                {
                                    nchecked = nchecked + 1;
                                }
                            }
                            int paytype_checked = 0;
                            for (int n = 0; n < payTypeList.Count; n++)
                            {
                                if (_payTypeCheckbox[n].OptionChecked)
                                {
                                    paytype_checked++;
                                }
                            }
                            // A missing bill is reported before a missing pay type. In either case
                            // order_checkOut is still returned as it stands, so its Number or
                            // PayType may be "".
                            if (nchecked <= 0 || paytype_checked <= 0)
                            {
                                if (nchecked == 0)
                                {
                                    System.Windows.Forms.MessageBox.Show("Need select bill #");
                                }
                                else if (paytype_checked == 0)
                                {
                                    System.Windows.Forms.MessageBox.Show("Need select pay type");
                                }
                            }
                        }
                        else
                        {
                            // On Cancel, ItemsList becomes null rather than empty, so callers must
                            // check for both.
                            order_checkOut.Bill.Number = ""; // remove all items' numbers
                            order_checkOut.Bill.ItemsList = null;
                            order_checkOut.PayType = "";
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Order has been paid");
                    }
                       
                }
                catch(Exception ex)
                {
                    // Shows the exception's full text. The object is then returned with whatever
                    // the handlers had set before the failure.
                    System.Windows.Forms.MessageBox.Show("Error " + ex);
                }
            }
            else
            {
                // Reached when the grid has no rows; the defaults set above are returned.
                System.Windows.Forms.MessageBox.Show("There is no order for checkout.");
            }
            return order_checkOut;
        }
    }

}
