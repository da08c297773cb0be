/*
 * Shows a modal refund dialog for a checkout grid and turns an accepted amount into negative
 * refund rows. The dialog is prefilled with the total of all "Credit Card" rows, amount plus tip,
 * from get_maxRefundOnCreditCard. apply_refund then spreads a given refund over those same rows in
 * proportion to each row's share. The two draw handlers paint combo box items black on white, or
 * white on blue when focused. Both public methods catch any exception, show it in a message box
 * and carry on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    class Checkout_refundDialog
    {
        #region Combobox change color
        /// <summary>
        /// Fixes every item at 30 pixels high. The width of 200 is overwritten two lines later by
        /// the measured size of cb.ToString() in the combo's font.
        /// </summary>
        private static void Cbx_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            //For set item size
            ComboBox cb = (ComboBox)sender;
            var text = cb.Items[e.Index];
            e.ItemWidth = 200;
            e.ItemHeight = 30;

            var len = (e.Graphics.MeasureString(cb.ToString(), cb.Font)).ToSize();
            e.ItemWidth = len.Width;
        }
        #endregion

        /// <summary>
        /// Paints one combo box item in 10 pt Consolas, choosing the colours by whether the item
        /// has focus.
        /// </summary>
        private static void Cbx_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // Index is -1 when there is no item to paint, so drawing is skipped instead of reading
            // Items out of range.
            if (e.Index < 0)
            {
                return;
            }
            var fontMsBank = new Font("Consolas", 10);

            int top_shift = 0;
            // Unfocused items get a white background with black text, and the focused item is
            // drawn white on blue.
            if ((e.State & DrawItemState.Focus) == 0)
            {
                e.Graphics.FillRectangle(System.Drawing.Brushes.White, e.Bounds);
                e.Graphics.DrawString(cb.Items[e.Index].ToString(), fontMsBank,
                    System.Drawing.Brushes.Black, new System.Drawing.Point(e.Bounds.X, e.Bounds.Y + top_shift));
            }
            else
            {
                e.Graphics.FillRectangle(System.Drawing.Brushes.Blue, e.Bounds);
                e.Graphics.DrawString(cb.Items[e.Index].ToString(), fontMsBank,
                    System.Drawing.Brushes.White, new System.Drawing.Point(e.Bounds.X, e.Bounds.Y + top_shift));
            }

        }

        //public method
        public double CheckoutRefundDialog(DataGridView dataGridViewMainDisplay)
        {
            // Builds the dialog in code and returns the typed amount on OK and 0 on Cancel. It
            // also returns 0 if anything throws, because refundAmount is only assigned after a
            // successful parse.
            double refundAmount = 0;

            try
            {
                Form dialog = new Form();

                //create a dialog form
                Label refundLabel = new Label();
                TextBox refundTextbox = new TextBox();
                Button confirmButton = new Button();
                Button cancelButton = new Button();

                //Max refund amount
                double maxRefund = get_maxRefundOnCreditCard(dataGridViewMainDisplay);
                // Two-decimal prefill: card rows of 20.00 + 3.00 tip and 10.00 + 0.00 tip put
                // "33.00" in the textbox.
                string maxRefundStr = String.Format("{0:0.00}", maxRefund);
                refundTextbox.Text = maxRefundStr;

                //set label lengend
                refundLabel.Text = "Please input refund amount";
                refundLabel.Font = new Font("Tahoma", 10, FontStyle.Bold, GraphicsUnit.Point, 0);

                //set up the dialog form
                dialog.Text = "Refund panel";

                //set button texture
                confirmButton.Text = "OK";
                confirmButton.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                confirmButton.BackColor = Color.Blue;
                confirmButton.ForeColor = Color.White;

                cancelButton.Text = "Cancel";
                cancelButton.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                cancelButton.BackColor = Color.Red;
                cancelButton.ForeColor = Color.White;

                //define ok
                confirmButton.DialogResult = DialogResult.None;
                // OK closes the modal form with DialogResult.OK, and that is the only path where
                // the textbox is parsed.
                confirmButton.DialogResult = DialogResult.OK;

                //define close
                cancelButton.DialogResult = DialogResult.Cancel; // Need this to ensure the correct value is returned

                // The label and textbox share this left edge, while the buttons sit at fixed
                // positions near the bottom of the 500 x 347 client area.
                int left = 50;

                //set location of all components in the form
                refundLabel.SetBounds(left, 36, 200, 30);
                refundTextbox.SetBounds(left, 75, 200, 30);

                //add button at the end and beginning of the bounds
                confirmButton.SetBounds(200, 250, 75, 50);
                cancelButton.SetBounds(309, 250, 75, 50);

                confirmButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

                cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

                //set client size and add all components and controls to form
                dialog.ClientSize = new Size(500, 347);
                dialog.Controls.AddRange(new Control[] { refundLabel, refundTextbox, confirmButton, cancelButton });
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;

                dialog.StartPosition = FormStartPosition.Manual;
                dialog.Location = new Point(100, 100);

                //forbid maximum
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;

                //specify the default click button 
                dialog.AcceptButton = confirmButton;
                // Enter triggers OK and Esc triggers Cancel. With ControlBox off the title bar has
                // no close button.
                dialog.CancelButton = cancelButton;
                dialog.ControlBox = false; //remove red cross and system menu

                //output result to dialog
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    refundAmount = Convert.ToDouble(refundTextbox.Text.Trim());
                }
                else
                {
                    refundAmount = 0;
                }

            }
            catch (Exception exp)
            {
                MessageBox.Show("Error " + exp);
            }

            return refundAmount;
        }

        /// <summary>
        /// Sums Amount plus TipAmount over rows whose trimmed PayType is exactly "Credit Card", so
        /// other pay types add nothing and an empty grid gives 0. The grid needs PayType, Amount
        /// and TipAmount columns. A null cell value throws, and the dialog's catch handles it.
        /// </summary>
        private double get_maxRefundOnCreditCard(DataGridView dataGridViewMainDisplay)
        {
            int gridSize = dataGridViewMainDisplay.Rows.Count;
            double totalAmt = 0;
            double totalTipAmt = 0;
            double amount, tipAmount;

            for (int i = 0; i < gridSize; i++)
            {
                string payType = dataGridViewMainDisplay.Rows[i].Cells["PayType"].Value.ToString().Trim();

                if (payType == "Credit Card")
                {
                    string refundSign = dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value.ToString().Trim();
                    string tipRefundSign = dataGridViewMainDisplay.Rows[i].Cells["TipAmount"].Value.ToString().Trim();

                    amount = Convert.ToDouble(refundSign);
                    tipAmount = Convert.ToDouble(tipRefundSign);

                    totalAmt = totalAmt + amount;
                    totalTipAmt = totalTipAmt + tipAmount;
                }
            }

            double totalUsed = totalAmt + totalTipAmt;

            return totalUsed;
        }

        //public method
        public void apply_refund(DataGridView dataGridViewMainDisplay, double refundAmount)
        {
            // Appends one negative REFUND row for each credit card row, scaling that row's amount
            // and tip by refundAmount over the card total. The original rows are left unchanged.
            try
            {
                if (dataGridViewMainDisplay.RowCount > 0)
                {
                    double usedAmt = 0;
                    double tipUsedAmt = 0;
                    double maxAmt = 0;

                    // The count is taken before any rows are appended, so the second loop visits
                    // only the original rows and never the refund rows it adds.
                    int gridSize = dataGridViewMainDisplay.Rows.Count;
                    int NCreditCardUsed = 0;
                    double amount, tipAmount;
                    string refundSign, tipRefundSign, payType;

                    //get used amount for creditCard
                    for (int i = 0; i < gridSize; i++)
                    {
                        payType = dataGridViewMainDisplay.Rows[i].Cells["PayType"].Value.ToString().Trim();

                        if (payType == "Credit Card")
                        {
                            refundSign = dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value.ToString().Trim();
                            tipRefundSign = dataGridViewMainDisplay.Rows[i].Cells["TipAmount"].Value.ToString().Trim();

                            amount = Convert.ToDouble(refundSign);
                            tipAmount = Convert.ToDouble(tipRefundSign);

                            maxAmt = maxAmt + amount;
                            tipUsedAmt = tipUsedAmt + tipAmount;

                            NCreditCardUsed += 1;
                        }
                    };

                    //total amount of used
                    usedAmt = tipUsedAmt + maxAmt;

                    // A zero card total, with or without card rows, adds nothing.
                    if (usedAmt == 0)
                    {
                        return;
                    }

                    // The refund share is the same for every card row. Example: 16.50 out of 33.00
                    // gives 0.5, so a 20.00+3.00 row gets -10.00 and -1.50.
                    double propotion;

                    //find proportion
                    propotion = refundAmount / usedAmt;

                    //for refund using for a new DGV
                    for (int i = 0; i < gridSize; i++)
                    {
                        payType = dataGridViewMainDisplay.Rows[i].Cells["PayType"].Value.ToString().Trim();

                        if (payType == "Credit Card") //only applied to creditCard
                        {
                            // Cell values are copied into the clone one by one as trimmed strings,
                            // so the refund row starts as a text copy of the card row.
                            DataGridViewRow newRow = (DataGridViewRow)dataGridViewMainDisplay.Rows[i].Clone();
                            for (int j = 0; j < dataGridViewMainDisplay.Columns.Count; j++)
                            {
                                newRow.Cells[j].Value = dataGridViewMainDisplay.Rows[i].Cells[j].Value.ToString().Trim();
                            };
                            // Once AllowUserToAddRows is back to false there is no placeholder new
                            // row at the end, so Rows.Count - 1 below is the row just added. The
                            // grid is left with AllowUserToAddRows false.
                            dataGridViewMainDisplay.AllowUserToAddRows = true;

                            dataGridViewMainDisplay.Rows.Add(newRow);

                            dataGridViewMainDisplay.AllowUserToAddRows = false;

                            // Amount and tip are read back from the appended copy, whose values
                            // are now strings.
                            refundSign = dataGridViewMainDisplay.Rows[dataGridViewMainDisplay.Rows.Count - 1].Cells["Amount"].Value.ToString();
                            tipRefundSign = dataGridViewMainDisplay.Rows[dataGridViewMainDisplay.Rows.Count - 1].Cells["TipAmount"].Value.ToString();

                            amount = Convert.ToDouble(refundSign);
                            tipAmount = Convert.ToDouble(tipRefundSign);

                            double refAmt, reftAmt;

                            // Each row is rounded on its own to two decimals. For example, a
                            // refund of 10.00 over three 10.00 rows gives -3.33 each, so the
                            // refund rows total -9.99.
                            refAmt = -propotion * amount;
                            string refundAmountStr = String.Format("{0:0.00}", refAmt);
                            reftAmt = -propotion * tipAmount;
                            string tipRefundAmountStr = String.Format("{0:0.00}", reftAmt);

                            // Only the appended copy is relabelled; its other columns keep the
                            // card row's values.
                            dataGridViewMainDisplay.Rows[dataGridViewMainDisplay.Rows.Count - 1].Cells["ServiceType"].Value = "REFUND ";
                            dataGridViewMainDisplay.Rows[dataGridViewMainDisplay.Rows.Count - 1].Cells["Amount"].Value = refundAmountStr;
                            dataGridViewMainDisplay.Rows[dataGridViewMainDisplay.Rows.Count - 1].Cells["TipAmount"].Value = tipRefundAmountStr;

                        }
                    };
                }
            }
            catch (Exception expp)
            {
                MessageBox.Show("Error : " + expp);
            }
        }
    }

}
