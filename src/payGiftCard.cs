/*
 * Shows a modal gift card panel and spreads the entered gift amount across the item rows of a bill
 * receipt grid. Item rows are the ones with an ItemNumber, and their Amount text is parsed after
 * its '$' to get the bill subtotal. If the gift covers the subtotal, each row's GiftCard cell gets
 * that row's full amount; otherwise it gets a share in proportion to the row's amount. Any
 * positive remaining balance is shown, and then the GiftCard column is written to the today-ticket
 * SQL table through SQL_dbTodayTicket's open, update and close calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace POSRest
{
    class payGiftCard
    {
        DGV_utilities DGV_utilities = new DGV_utilities();
        Global Global = new Global();
        SQL_dbTodayTicket SQL_dbTodayTicket = new SQL_dbTodayTicket();

        /// <summary>
        /// Returns true only when the dialog ends with OK, the amount text passes
        /// Utilities.ValidateNumberString, and the grid and database updates finish. Cancel, an
        /// invalid amount (which shows no message) or any exception returns false, and an exception
        /// is also shown in a message box.
        /// </summary>
        public bool payGift_toAllDialog(dirPathDef dirPath, DataGridView billReceiptDGV)
        {
            bool retVal = false;
            double giftAmount = 0;
            // Gift amount

            try
            {
                Form prompt = new Form();
                Button getAmtButton = new Button() { };

                Button confirmationB = new Button() { Text = "OK" };
                Button cancelB = new Button() { Text = "Cancel" };

                Label giftCardAmtLabel = new Label() { Text = "Gift Amount" };

                TextBox giftCardAmtTB = new TextBox() { };

                // This is the layout spacing unit. The fields sit on one row at Top 30, laid out
                // left to right, each starting space pixels (or three times that before the number
                // label) after the previous control's Right edge.
                int space = 10;
                Label giftCardNumLabel = new Label() { Text = "Gift number" };

                TextBox giftCardNumberTB = new TextBox() { };

                prompt.Controls.AddRange(new Control[] { giftCardAmtLabel, giftCardAmtTB, giftCardNumLabel, giftCardNumberTB, getAmtButton });

                giftCardAmtLabel.Text = "Gift Amount";
                giftCardAmtLabel.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                giftCardAmtLabel.Visible = true;
                giftCardAmtLabel.AutoSize = true;
                giftCardAmtLabel.Top = space * 3;

                giftCardAmtTB.Text = "";
                giftCardAmtTB.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                giftCardAmtTB.Visible = true;
                giftCardAmtTB.AutoSize = true;
                giftCardAmtTB.Left = giftCardAmtLabel.Right + space;
                giftCardAmtTB.Top = giftCardAmtLabel.Top;

                // ------- gift card number
                giftCardNumLabel.Text = "Gift number";
                giftCardNumLabel.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                giftCardNumLabel.Visible = true;
                giftCardNumLabel.AutoSize = true;
                giftCardNumLabel.Top = giftCardAmtLabel.Top;
                giftCardNumLabel.Left = giftCardAmtTB.Right + space * 3;

                giftCardNumberTB.Text = "";
                giftCardNumberTB.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                giftCardNumberTB.Visible = true;
                giftCardNumberTB.AutoSize = true;
                giftCardNumberTB.Left = giftCardNumLabel.Right + space;
                giftCardNumberTB.Top = giftCardNumLabel.Top;
                // ------- gift card number

                //-----------------------------paid button-------------            
                getAmtButton.Text = "Get amount";
                getAmtButton.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);
                getAmtButton.BackColor = System.Drawing.SystemColors.Control;
                getAmtButton.ForeColor = System.Drawing.Color.Black;

                getAmtButton.Left = giftCardNumberTB.Right + space;
                getAmtButton.Size = new System.Drawing.Size(100, 50);

                // Centres the 50-pixel-high button vertically on the text box by raising it half
                // the height difference.
                getAmtButton.Top = giftCardNumberTB.Top - (getAmtButton.Height - giftCardNumberTB.Height) / 2;

                getAmtButton.Click += (sender, EventArgs) =>
                {
                };
              
                prompt.ClientSize = new System.Drawing.Size(600, 300);
                prompt.Text = "Gift panel";
                //-----------------------------  OK & Cancel buttons -------------
                confirmationB.Text = "OK";
                confirmationB.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);
                confirmationB.BackColor = System.Drawing.Color.Blue; confirmationB.ForeColor = System.Drawing.Color.White;

                cancelB.Text = "Cancel";
                cancelB.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);
                cancelB.BackColor = System.Drawing.Color.Red; cancelB.ForeColor = System.Drawing.Color.White;

                confirmationB.Size = new System.Drawing.Size(75, 50);
                cancelB.Size = new System.Drawing.Size(75, 50);

                // Places OK two button heights above the form's bottom edge, centred horizontally,
                // with Cancel 10 pixels to its right. The Bottom and Right anchors keep that
                // offset if the form is resized.
                confirmationB.Top = prompt.Bottom - 2 * confirmationB.Height;
                confirmationB.Left = confirmationB.Left + (prompt.Width - confirmationB.Width) / 2;
                cancelB.Top = confirmationB.Top;
                cancelB.Left = confirmationB.Right + 10;

                confirmationB.DialogResult = DialogResult.None;

                // The later assignment wins, so OK closes the dialog with DialogResult.OK, while
                // Cancel closes it with DialogResult.Cancel.
                confirmationB.DialogResult = DialogResult.OK;

                cancelB.DialogResult = DialogResult.Cancel;

                ComboBox giftCardAmtComboBox = new ComboBox();
                ComboBox giftCardComboBox = new ComboBox();

                int column2X = prompt.ClientSize.Width / 3;

                confirmationB.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                cancelB.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

                prompt.Controls.AddRange(new Control[] { confirmationB, cancelB });

                prompt.FormBorderStyle = FormBorderStyle.FixedDialog;// set ctrl box to close only // Hide minimize/maximize not Close

                prompt.StartPosition = FormStartPosition.CenterScreen;
                prompt.MinimizeBox = false;
                prompt.MaximizeBox = false;
                prompt.AcceptButton = confirmationB;
                prompt.CancelButton = cancelB;
                // With the control box hidden, the title bar has no close button. Enter and Esc
                // still trigger OK and Cancel through AcceptButton and CancelButton.
                prompt.ControlBox = false;   // Hide minimize/maximize and close
                //-----------------------------  OK & Cancel buttons -------------
                if (prompt.ShowDialog() == DialogResult.OK)
                {

                    string giftAmountStr = giftCardAmtTB.Text;
                    string giftCardNumber_str = giftCardNumberTB.Text;

                    if (Utilities.ValidateNumberString(giftAmountStr))
                    {
                        // amount is OK
                        giftAmount = Convert.ToDouble(giftAmountStr);

                        // Sums the Amount of each item row. Total and label rows have an empty
                        // ItemNumber and are skipped in both loops.
                        double billSubAmount = 0;

                        for (int ii = 0; ii < billReceiptDGV.RowCount; ii++)
                        {
                            if (!string.IsNullOrEmpty(DGV_utilities.geDGVCell_returnNULL_if_Empty(billReceiptDGV.Rows[ii].Cells["ItemNumber"])))
                            {
                                string amt1 = DGV_utilities.geDGVCell_returnFloat_if_Empty(billReceiptDGV.Rows[ii].Cells["Amount"]);

                                // remove $
                                string[] amt1Token = amt1.Split('$');
                                // Takes the text after the first '$', as written by currency
                                // formatting such as "$12.50". A cell without a '$' has no second
                                // token and throws, which ends in the outer catch with false
                                // returned.
                                string amtValue = amt1Token[1];

                                billSubAmount += Convert.ToDouble(amtValue);                                
                            }

                        }

                        //------------------

                        // update bill receipt
                        for (int ii = 0; ii < billReceiptDGV.RowCount; ii++)
                        {
                            if (!string.IsNullOrEmpty(DGV_utilities.geDGVCell_returnNULL_if_Empty(billReceiptDGV.Rows[ii].Cells["ItemNumber"])))
                            {
                                // In the full-cover case, each item's GiftCard gets its own Amount
                                // text as it stands, including the '$'.
                                if (giftAmount >= billSubAmount)
                                {
                                    string amtValue = DGV_utilities.geDGVCell_returnFloat_if_Empty(billReceiptDGV.Rows[ii].Cells["Amount"]);
                                    billReceiptDGV.Rows[ii].Cells["GiftCard"].Value = amtValue;

                                }
                                else
                                {
                                    //Amount/ Total bill = x/ Payment
                                    string amtValue = DGV_utilities.geDGVCell_returnFloat_if_Empty(billReceiptDGV.Rows[ii].Cells["Amount"]);
                                    string[] amtValueTokens = amtValue.Split('$');

                                    double amtValue_d = Convert.ToDouble(amtValueTokens[1]);
                                    // In the proportional case, each item gets gift/subtotal of
                                    // its own amount, so the shares add up to the gift before
                                    // rounding. Example: items of 30 and 10 (subtotal 40) with a
                                    // 20 gift get 15.00 and 5.00.
                                    double x = (giftAmount/ billSubAmount )* amtValue_d;
                                    billReceiptDGV.Rows[ii].Cells["GiftCard"].Value = x.ToString("0.00");
                                                                     
                                }

                            }

                        }

                        // Left over report
                        double leftOver_d = giftAmount - billSubAmount;

                        // Only a positive balance is reported. Example: a 50 gift on a 40 bill
                        // shows 10 remaining in currency format, while a gift equal to or smaller
                        // than the bill shows nothing.
                        if (leftOver_d >0)
                        {
                            MessageBox.Show("Remaining on gift card is " + leftOver_d.ToString("C2"));

                        }

                        
                        //------------------
                        billReceiptDGV.EndEdit();
                        // EndEdit above commits any cell still being edited, and Refresh redraws
                        // the grid, so the new GiftCard values show before they are written to the
                        // database.
                        billReceiptDGV.Refresh();

                        // Write the bill receipt to the SQLT database
                        //-----------------------------------------------
                        // Connect to database-------------
                        SqlConnection sqlConnection1 =
                        SQL_dbTodayTicket.SQL_dbConnectAndOpen(dirPath.todayTicketFileDirPath, Global.TodayTicketLogFileName);
                        //------------------------------------------------
                        SQL_dbTodayTicket.SQL_updateAllRowSingleField_fromDGV_toSQL(
                            sqlConnection1, Global.TodayTicketLogTable, billReceiptDGV, "GiftCard");
                        //---------------------------------------
                        // Close SQL
                        SQL_dbTodayTicket.SQL_dbClose(sqlConnection1);

                        // This is reached only after the GiftCard column of every grid row has
                        // been written to TodayTicketLogTable, over a connection opened just for
                        // that update.
                        retVal = true;

                    } // validate number string

                }  // Showdialog = OK

                else
                {
                    retVal = false;
                }

            } // end of try

            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }

            return retVal;
        }
    }
}
