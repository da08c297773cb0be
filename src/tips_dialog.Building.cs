/*
 * Splits a tip across the rows of a ticket grid, totals that grid into a fixed register-summary
 * grid and formats it as receipt lines. tips_chkBox_dialog shows a modal checkbox per eligible row
 * and hands the choices to computeReceiptTips, which writes TipAmount cells. Then
 * updateRegTotalDGV reads Amount, TipAmount, PayType and ItemName to fill the eight rows that
 * createRegTotalDGV must have built first. build_ownerDetailReceipt turns the same columns into
 * padded 35-character lines. The static form field holds the dialog built by the most recent call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using Newtonsoft.Json;

namespace POSRest
{
    class tips_dialog
    {   ////A160621 Logic for tips
        ////Amount refer to service charge
        private static Form form;

        public void tips_chkBox_dialog(DataGridView dgv, double tipAmount, DataGridView regTotalDGV, double chargeFeePercent)
        {
            //****Tao check box, so mang chuoi string
            ////Create dialog, show all employees that working in this ticket
            try
            {
                // A tip of zero or less skips everything, including the register-total refresh.
                if (tipAmount > 0)
                {

                    // With more than one row the user picks who shares the tip; with a single row
                    // the whole tip goes to row 0 with no dialog.
                    if (dgv.Rows.Count > 1)
                    {
                        form = new Form();

                        Button buttonCancel = new Button();
                        Button buttonOk = new Button();

                        form.Text = "Tip Pannel ";

                        ////***** Create checkbox having emmployee name
                        int i = 0;
                        // First pass only counts rows that are not Discount, Refund or Void, to
                        // size the checkbox array. The second pass and computeReceiptTips must use
                        // the same filter so checkbox i lines up with the i-th eligible row.
                        for (int ii = 0; ii < dgv.Rows.Count; ii++)
                        {
                            if (dgv.Rows[ii].Cells["ItemName"].Value.ToString().Trim() != "Discount"
                            && dgv.Rows[ii].Cells["ItemName"].Value.ToString().Trim() != "Refund"
                            && dgv.Rows[ii].Cells["ItemName"].Value.ToString().Trim() != "Void")
                            {
                                i++;
                            }
                        }
                        ////Where get value total number of emp
                        int y = 10;
                        CheckBox[] chkBox = new CheckBox[i];

                        const string A = "chkBox_";

                        i = 0;
                        for (int ii = 0; ii < dgv.Rows.Count; ii++)
                        {
                            if (dgv.Rows[ii].Cells["ItemName"].Value.ToString().Trim() != "Discount"
                                && dgv.Rows[ii].Cells["ItemName"].Value.ToString().Trim() != "Refund"
                                && dgv.Rows[ii].Cells["ItemName"].Value.ToString().Trim() != "Void")
                            {
                                ////Only employee avaible can tip for this transaction
                                //// Not show Discount(Inv. Dis) line

                                chkBox[i] = new CheckBox();
                                // Each checkbox sits 50 px below the previous one: the first at y
                                // 10, the second at 60, the third at 110.
                                chkBox[i].Location = new Point(10, y);   ////X = "10"

                                // The checkbox label comes from the row's Name cell. Every box
                                // starts checked, so pressing OK without changes shares the tip
                                // among all eligible rows.
                                string text = dgv.Rows[ii].Cells["Name"].Value.ToString();
                                chkBox[i].Name = A + "-" + text;
                                chkBox[i].Text = text;
                                chkBox[i].Enabled = true;
                                chkBox[i].Checked = true;

                                form.Controls.Add(chkBox[i]);

                                ////Next row, 50 px under the prv row
                                y += 50;
                                i++;
                            }

                        }

                        ////Set size of form to fit: lable text, chkBox
                        form.ClientSize = new Size(300, 120);

                        ////******** Abort - Cancel button
                        buttonCancel.Text = "Cancel";
                        buttonCancel.DialogResult = DialogResult.Cancel;

                        ////********** OK button
                        buttonOk.Text = "OK";
                        buttonOk.DialogResult = DialogResult.OK;
                        ////Process location for cancel and ok button
                        int buttonY = 4;
                        int height = 23;
                        const int width = 75;

                        // Buttons sit 16 px below the last checkbox. Cancel starts 4 px right of
                        // the form's horizontal middle and OK 79 px left of Cancel. For a form 316
                        // px wide, Cancel is at 162 and OK at 83.
                        int OkcancelY = chkBox[i - 1].Bottom + 4 * buttonY;
                        int x = form.Width / 2 + buttonY;
                        buttonCancel.Font = new Font("Arial", 10, FontStyle.Bold);
                        buttonCancel.SetBounds(x, OkcancelY, width, height);

                        x = buttonCancel.Left - width - buttonY;
                        buttonOk.Font = new Font("Arial", 10, FontStyle.Bold);
                        buttonOk.SetBounds(x, OkcancelY, 75, height);

                        ////Add control - result if have changed
                        form.Controls.AddRange(new Control[] { buttonOk, buttonCancel });

                        // The client height is stretched to end 10 px below the Cancel button,
                        // measured against the form's Top position.
                        int ymax = buttonCancel.Bottom - form.Top + 10;

                        ////Set size of form to fit: lable text, chkBox
                        form.ClientSize = new Size(300, ymax);
                        // A fixed dialog with no control box leaves the two buttons and Esc,
                        // through CancelButton, as the only ways to close it.
                        form.FormBorderStyle = FormBorderStyle.FixedDialog;

                        ////Adjust to center of screen
                        form.StartPosition = FormStartPosition.CenterScreen;
                        form.MinimizeBox = false;
                        form.MaximizeBox = false;

                        ////pass ESC
                        form.CancelButton = buttonCancel;

                        ////Close button on Parent form HAVE NOT IMPLEMENT
                        form.ControlBox = false;

                        ////Shows the dialog
                        DialogResult dialogTipResult = form.ShowDialog();

                        ////Process feed back response
                        if (dialogTipResult == DialogResult.OK)
                        {   ////*******check minnimum only if more one item selected
                            // If no box is checked nothing is written, so earlier TipAmount values
                            // stay. The totals refresh below still runs.
                            int selectedI = 0;
                            for (int ii = 0; ii < chkBox.Length; ii++)
                            {
                                if (chkBox[ii].Checked)
                                    selectedI++;
                            }
                            if (selectedI > 0)
                            {
                                bool isEquallyDivide = false;
                                // Yes splits the tip equally among checked rows; No splits it in
                                // proportion to each row's Amount.
                                if (MessageBox.Show("Is equally divide(chia đều)?","Tips",MessageBoxButtons.YesNo)==DialogResult.Yes)
                                {
                                    isEquallyDivide = true;
                                }

                                computeReceiptTips(dgv, chkBox, tipAmount, isEquallyDivide);
                            }

                        }
                        else if (dialogTipResult == DialogResult.Cancel)
                        {
                        }
                    }
                    else
                    {   ////Only (--2--) row in dgv refer 1 transaction
                        // The single row receives the full tip as text, overwriting any earlier
                        // value.
                        dgv.Rows[0].Cells["TipAmount"].Value = tipAmount.ToString();
                    }

                    ////Update DGV
                    updateRegTotalDGV(dgv, regTotalDGV, chargeFeePercent);
                }
            }
            catch (Exception exg)
            {
                // Any exception, such as a row with an empty ItemName or Name cell, is shown in a
                // message box. The register-total refresh is skipped if the exception comes before
                // it.
                MessageBox.Show("Error "+exg.ToString());
            }
        }

        /// <summary>
        /// Checkbox ii is matched to the ii-th grid row that is not Discount, Refund or Void.
        /// count is the number of such rows.
        /// </summary>
        public void computeReceiptTips(DataGridView DGV, CheckBox [] chkBox, double tips, bool isEquallyDivide)
        {///// compute only checkbox was selected in loop

            // Works in two passes: first it maps checkbox positions to grid rows and sums the
            // checked Amounts, then it writes each checked row's TipAmount.
            double sum = 0;
            int nrSelected = 0;   //// Nr checkbox was selected, = 1 really av employees
            double ratio = 0;
            int count = 0;     ////To check the logic how to deal with Manager
            // rowOf maps a checkbox index to its grid row index; count ends as the number of
            // eligible rows and never exceeds RowCount.
            int[] rowOf = new int[DGV.RowCount];

            for (int ii = 0; ii < DGV.RowCount; ii++)
            {
                if (DGV.Rows[ii].Cells["ItemName"].Value.ToString().Trim() != "Discount"
                && DGV.Rows[ii].Cells["ItemName"].Value.ToString().Trim() != "Refund"
                && DGV.Rows[ii].Cells["ItemName"].Value.ToString().Trim() != "Void")
                {
                    rowOf[count++] = ii;   //// Delete invisible row which not show checkbox
                }
            }

            for (int ii = 0; ii < count; ii++)
            {
                // Only checked rows count toward sum and nrSelected, so unchecked rows keep
                // whatever TipAmount they already had.
                if (chkBox[ii].Checked)
                {
                    if (DGV.Rows[rowOf[ii]].Cells["ItemName"].Value.ToString().Trim() != "Discount")
                    {
                        // Amount must convert to a double, or the call throws back to the caller's
                        // handler.
                        sum += Convert.ToDouble(DGV.Rows[rowOf[ii]].Cells["Amount"].Value);
                        nrSelected++;  //
                    }
                        
                }
            }


            // When the checked Amounts sum to zero, ratio stays 0 and the proportional split
            // writes 0 to every checked row.
            if (sum > 0)
            {
                ratio = (double)tips / (double)sum;
            }

            // The caller only gets here with at least one box checked, so nrSelected is at least
            // 1. For a tip of 20 over two rows, avgTip is 10.
            double avgTip = (double)tips / (double)nrSelected;

            for (int ii = 0; ii < count; ii++)
            {
                if (chkBox[ii].Checked)
                {
                    // For a tip of 20 on Amounts 30 and 50, the sum is 80 and ratio is 0.25. The
                    // proportional split gives 7.5 and 12.5, while the equal split gives 10 each.
                    if (isEquallyDivide)
                    {
                        DGV.Rows[rowOf[ii]].Cells["TipAmount"].Value = avgTip;
                    }
                    else
                    DGV.Rows[rowOf[ii]].Cells["TipAmount"].Value
                        = Convert.ToDouble(DGV.Rows[rowOf[ii]].Cells["Amount"]
                        .Value) * ratio;
                }
            }
            
        }

        public void createRegTotalDGV(DataGridView dataGridViewCheckoutTotal)
        {
            // The scrollbar sizes are added to the outer width and height so all eight rows and
            // three columns fit without clipping.
            int s = SystemInformation.VerticalScrollBarWidth;
            int s2 = SystemInformation.HorizontalScrollBarHeight;


            dataGridViewCheckoutTotal.ColumnHeadersHeight = 30;
            int rowIdx = 0;
            int rowH = 25;
            dataGridViewCheckoutTotal.AllowUserToAddRows = false;
            // These column names are the keys updateRegTotalDGV writes to, so renaming one breaks
            // that method.
            dataGridViewCheckoutTotal.Columns.Add("Services", "Services $");
            dataGridViewCheckoutTotal.Columns.Add("Tips", "Tips $");
            dataGridViewCheckoutTotal.Columns.Add("Total", "Total");

            dataGridViewCheckoutTotal.RowHeadersWidth = 120;

            ////Fix 8 rows only
            dataGridViewCheckoutTotal.Rows.Add(1);
            dataGridViewCheckoutTotal.Rows.Add(1);
            dataGridViewCheckoutTotal.Rows.Add(1); 
            dataGridViewCheckoutTotal.Rows.Add(1);
            dataGridViewCheckoutTotal.Rows.Add(1);
            dataGridViewCheckoutTotal.Rows.Add(1);
            dataGridViewCheckoutTotal.Rows.Add(1);
            dataGridViewCheckoutTotal.Rows.Add(1);

            // This header order is the positional layout updateRegTotalDGV relies on: Others,
            // Cash, Extra, Credit Card, Charge Fee, Discount, Tax, Total. That method fills rows
            // by index, not by header text.
            dataGridViewCheckoutTotal.Rows[rowIdx].Height = rowH;
            dataGridViewCheckoutTotal.Rows[rowIdx++].HeaderCell.Value = "Others";
            dataGridViewCheckoutTotal.Rows[rowIdx].Height = rowH;
            dataGridViewCheckoutTotal.Rows[rowIdx++].HeaderCell.Value = "Cash";
            dataGridViewCheckoutTotal.Rows[rowIdx].Height = rowH;
            dataGridViewCheckoutTotal.Rows[rowIdx++].HeaderCell.Value = "Extra";
            dataGridViewCheckoutTotal.Rows[rowIdx].Height = rowH;
            dataGridViewCheckoutTotal.Rows[rowIdx++].HeaderCell.Value = "Credit Card";
            dataGridViewCheckoutTotal.Rows[rowIdx].Height = rowH;
            dataGridViewCheckoutTotal.Rows[rowIdx++].HeaderCell.Value = "Charge Fee";
            dataGridViewCheckoutTotal.Rows[rowIdx].Height = rowH;
            dataGridViewCheckoutTotal.Rows[rowIdx++].HeaderCell.Value = "Discount";
            dataGridViewCheckoutTotal.Rows[rowIdx].Height = rowH;
            dataGridViewCheckoutTotal.Rows[rowIdx++].HeaderCell.Value = "Tax";
            dataGridViewCheckoutTotal.Rows[rowIdx].Height = rowH;
            dataGridViewCheckoutTotal.Rows[rowIdx++].HeaderCell.Value = "Total";

            // Every cell starts as the text "0" until the first update.
            for (int i = 0; i < dataGridViewCheckoutTotal.RowCount; i++)
            {
                for (int j = 0; j < dataGridViewCheckoutTotal.ColumnCount; j++)
                {
                    dataGridViewCheckoutTotal.Rows[i].Cells[j].Value = "0";
                }
            }
            ////Fix DGV size
            DataGridViewColumn column1 = dataGridViewCheckoutTotal.Columns[0];

            column1.Width = 90;
            column1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewColumn column2 = dataGridViewCheckoutTotal.Columns[1];

            column2.Width = 90;
            column2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewColumn column3 = dataGridViewCheckoutTotal.Columns[2];
            column3.Width = 90;
            column3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Width is 3 × 90 + 120 + the scrollbar width, for example 390 + 17 = 407 when the
            // scrollbar is 17 px.
            dataGridViewCheckoutTotal.Width = column1.Width + column2.Width + column3.Width + dataGridViewCheckoutTotal.RowHeadersWidth
                + s;

            int rowCount = dataGridViewCheckoutTotal.Rows.Count;

            // Height is 8 × 25 + 30 + the scrollbar height, for example 230 + 17 = 247.
            dataGridViewCheckoutTotal.Height = rowCount * dataGridViewCheckoutTotal.Rows[1].Height
                + dataGridViewCheckoutTotal.ColumnHeadersHeight + s2; 
        }

        /// <summary>
        /// Recomputes every figure from the ticket grid on each call and overwrites all eight
        /// summary rows, so it can be called repeatedly after any tip or amount change.
        /// </summary>
        public void updateRegTotalDGV(DataGridView dataGridViewMainDisplay, DataGridView regTotalDGV, double chargeFeePercent)
        {   
            int rowIdx = 0;

            DataTable TotalTips = new DataTable("Register Total");
            TotalTips.Rows.Clear();

            double otherServices = 0;
            double otherTips = 0;
            double cashServices = 0;
            double cashTips = 0;
            double extraServices = 0;
            double extraTips = 0;
            double creditCardServices = 0;
            double creditCardTips = 0;

            int vWidth = SystemInformation.VerticalScrollBarWidth;
            int hWidth = SystemInformation.HorizontalScrollBarHeight;

            regTotalDGV.AllowUserToAddRows = false;

            double totalServices, chgFee, totalTips, Total;
            double DiscountIvDollar = 0;
            double discountPer = 0;
            
            int countNumberEmptyRow = 0;
            try
            {
                //update the "Register Total table"

                for (int i = 0; i < dataGridViewMainDisplay.RowCount; i++)
                {   ////For each transaction

                    // A row whose Amount is null or empty counts as an unfinished transaction and
                    // is skipped. The cast expects Amount to hold a string when it is not null.
                    if (!string.IsNullOrEmpty((string)dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value))
                    {////If not new tranasction(have no amount)
                        ////Have payType
                        double tips = Convert.ToDouble(dataGridViewMainDisplay.Rows[i].Cells["TipAmount"].Value.ToString().Trim());
                        string pType = dataGridViewMainDisplay.Rows[i].Cells["PayType"].Value.ToString().Trim();
                        if (dataGridViewMainDisplay.Rows[i].Cells["ItemName"].Value.ToString().Trim() != "Discount")
                        {   /////This transaction was not Inv. Discount, transaction is Serv. or Prod.
                            double services = Convert.ToDouble(dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value.ToString().Trim());
                            
                            // A PayType other than Credit Card, Cash or Others adds nothing to any
                            // total.
                            if (pType == "Credit Card")
                            {   ////Total services using Credit card 
                                ///Services(amount Service or Proc.) are totaL of services using Credit card
                                creditCardServices += services;
                                creditCardTips += tips;
                            }
                            else if (pType == "Cash")
                            {
                                cashServices += services;
                                cashTips += tips;
                            }
                            else if (pType == "Others")
                            {
                                otherServices += services;
                                otherTips += tips;
                            }

                        }
                        else
                        {   //This is Discount transaction
                            string str = dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value.ToString().Trim();

                            // A Discount Amount is either "$5", read as 5 dollars off, or "10%",
                            // read as 0.10 of services. A later Discount row replaces an earlier
                            // one.
                            if (str.IndexOf('$') >= 0)
                            {
                                DiscountIvDollar = Convert.ToDouble(str.Substring(1));
                                discountPer = 0;
                            }
                            else
                            {
                                DiscountIvDollar = 0;
                                int index = str.IndexOf('%');
                                // Text with neither "$" nor "%" gives index -1, so Substring
                                // throws and the catch below reports it.
                                discountPer = Convert.ToDouble(str.Substring(0, index))/100;
                            }
                         }   

                    }
                    else
                    {   //This transaction was not completed(Processing or Pending tranasction)
                        countNumberEmptyRow++;
                    }

                }  // end for loop

                ////Compute Charge fee
                chgFee = creditCardServices * chargeFeePercent/100;

                // The charge fee applies to credit-card services only: 200 at a rate of 3 gives
                // 200 × 3 / 100 = 6.00.
                string strChgFee = string.Format("{0:0.00}", chgFee);

                ////Compute Total Services
                totalServices = creditCardServices + extraServices + cashServices + otherServices;

                ////Discount service
                double totalDiscServ = -DiscountIvDollar;
                // The percentage is taken on services before any discount. Services of 100 with
                // "10%" give -10, and with "$5" give -5.
                totalDiscServ -= totalServices * discountPer;

                string strDiscountIvService = string.Format("{0:0.00}", totalDiscServ);

                // totalServices becomes the discounted figure, for example 100 - 10 = 90, and the
                // Total row uses this value.
                totalServices += totalDiscServ;

                string strTotalServices = string.Format("{0:0.00}", totalServices);

                ////Compute Total tips
                totalTips = creditCardTips + extraTips + cashTips + otherTips;

                string strTip = string.Format("{0:0.00}", totalTips);

                // The grand total adds fee, discounted services and all tips: 6 + 90 + 15 = 111.
                Total = chgFee + totalServices + totalTips;
                ////Compute Total

                string strTotalPayout = string.Format("{0:0.00}", Total);

                string strCreditCardPayment = string.Format("{0:0.00}", creditCardServices);
                
                string strCreditCardPrsTip = string.Format("{0:0.00}", creditCardTips);

                string strCreditCardTotal = string.Format("{0:0.00}", creditCardServices + creditCardTips);

                //add registerTable
                DataGridViewRow row;
                //row Others in Register Total
                row = regTotalDGV.Rows[rowIdx++];
                // Rows are filled by position to match createRegTotalDGV's order. Others, Cash,
                // Extra and Charge Fee get raw doubles, while Credit Card, Discount and Total get
                // two-decimal strings.
                row.Cells["Services"].Value = otherServices;
                row.Cells["Tips"].Value = otherTips;
                row.Cells["Total"].Value = otherServices + otherTips;

                //row Cash in Register Total
                row = regTotalDGV.Rows[rowIdx++];
                row.Cells["Services"].Value = cashServices;
                row.Cells["Tips"].Value = cashTips;
                row.Cells["Total"].Value = cashServices + cashTips;

                row = regTotalDGV.Rows[rowIdx++];
                row.Cells["Services"].Value = extraServices;
                row.Cells["Tips"].Value = extraTips;
                row.Cells["Total"].Value = extraServices + extraTips;

                //row credit card in Register Total
                row = regTotalDGV.Rows[rowIdx++];
                row.Cells["Services"].Value = strCreditCardPayment;
                row.Cells["Tips"].Value = strCreditCardPrsTip;
                row.Cells["Total"].Value = strCreditCardTotal;

                //row Charge fee in Register Total
                row = regTotalDGV.Rows[rowIdx++];

                row.Cells["Services"].Value = chgFee;
                row.Cells["Tips"].Value = 0;
                row.Cells["Total"].Value = chgFee + 0;

                //row Discount in Register Total

                row = regTotalDGV.Rows[rowIdx++];
                // The Discount row shows the discount as a negative amount, for example -10.00,
                // with no tips part.
                row.Cells["Services"].Value = strDiscountIvService;
                row.Cells["Tips"].Value = 0;
                row.Cells["Total"].Value = strDiscountIvService;

                row = regTotalDGV.Rows[rowIdx++];
                // The Tax row is always written as zeros.
                row.Cells["Services"].Value = 0;
                row.Cells["Tips"].Value = 0;
                row.Cells["Total"].Value = 0;

                //row Total in Register Total

                row = regTotalDGV.Rows[rowIdx++];
                row.Cells["Services"].Value = strTotalServices;
                row.Cells["Tips"].Value = strTip;
                row.Cells["Total"].Value = strTotalPayout;
            }
            catch (Exception ex)
            {
                // Rows written before an exception keep their new values, and later rows keep
                // their old ones.
                MessageBox.Show("Error " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns 3 header lines plus 2 lines per non-Discount row. The slots of Discount rows
        /// stay null.
        /// </summary>
        public string[] build_ownerDetailReceipt(DataGridView dataGridViewWorkLog)
        {
            // Each non-Discount row takes two slots; for 4 rows the array has 3 + 8 = 11 slots.
            string[] initial = new string[3 + 2 * dataGridViewWorkLog.Rows.Count];
            int i = 0;

            string strDate = DateTime.Now.ToString();

            try
            {
                initial[i++] = strDate;
                // The ticket number comes from row 0 only. An empty grid throws here, and the
                // method returns just the date line.
                initial[i++] = "Ticket #" + dataGridViewWorkLog.Rows[0].Cells["TicketNumber"].Value.ToString().Trim();
                initial[i++] = " ";   ////Exept change size

                ////10 - tickie logs:
                for (int ii = 0; ii < dataGridViewWorkLog.Rows.Count; ii++)  ////For each row
                {
                    if (dataGridViewWorkLog.Rows[ii].Cells["ItemName"].Value.ToString().Trim() != "Discount")
                    {
                        // The Employees text is split on '-' and the second part is used as the
                        // name, so "7-Ann" prints "Ann". Text without '-' throws at empID[1].
                        string[] empID = dataGridViewWorkLog.Rows[ii].Cells["Employees"].Value.ToString().Trim().Split('-');

                        string money = dataGridViewWorkLog.Rows[ii].Cells["Amount"].Value.ToString().Trim();
                        string empTips;
                        // Only Credit Card rows print their tip; every other pay type prints 0.
                        if (dataGridViewWorkLog.Rows[ii].Cells["PayType"].Value.ToString().Trim() == "Credit Card")
                        {
                            empTips = dataGridViewWorkLog.Rows[ii].Cells["TipAmount"].Value.ToString().Trim();
                        }
                        else
                        {
                            empTips = "0";
                        }

                        const int myLenLine = 35; ////35 digits one line

                        string strName = empID[1];
                        string strMoney = " $" + money.Trim();
                        string strPayType = dataGridViewWorkLog.Rows[ii].Cells["PayType"].Value.ToString().Trim();

                        // The line number is the grid row index ii, so Discount rows still use up
                        // a number.
                        string strFirstRow = ii.ToString() + "- " + strName + " - " + strPayType;
                        // Spaces right-align the amount to 35 characters: "0- Ann - Cash" (13) and
                        // " $25" (4) get 18 spaces. A longer text gets no padding and runs past
                        // 35.
                        int len = Math.Max(0, myLenLine - strFirstRow.Length - strMoney.Length);
                        string strAdd = new string(' ', len);

                        initial[i++] = strFirstRow + strAdd + strMoney;

                        string strSecondRow = "-- Tip - " + strPayType;
                        string strTipMoney = " $" + empTips.Trim();
                        len = Math.Max(0, myLenLine - strSecondRow.Length - strTipMoney.Length);
                        strAdd = new string(' ', len);
                        

                        initial[i++] = strSecondRow + strAdd + strTipMoney;
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, the lines built so far are returned, with the remaining
                // slots left null.
                MessageBox.Show("Catch Error: "+ex);
            }

            return initial;
        }

    }
}
