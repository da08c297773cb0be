/*
 * Shows a modal discount picker and turns a "Discount" row in the register grid into per-item
 * negative rows. CheckoutDiscountDialog offers nine preset values, either dollars or percent, and
 * returns the chosen text such as "$15" or "15%". Its two static handlers draw the combo box
 * items. apply_discount later reads that same "$" or "%" text from the Discount row's Amount cell.
 * It removes the row, works out one ratio for the whole discount, and appends a copy of each
 * remaining row with its amount scaled by that negative ratio.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using static POSRest.Global;
using System.Drawing;


namespace POSRest
{
    class Checkout_discountDialog
    {
        /// <summary>
        /// NONE means no Discount row with a "$" or "%" amount was found, and apply_discount then
        /// adds nothing.
        /// </summary>
        enum DISCOUNT_TYPE { NONE = 0, DOLLAR, PERCENT }

        /// <summary>
        /// Fires for each item only because the combo box uses OwnerDrawVariable. Each item is 30
        /// pixels high. The width of 200 is then replaced by the measured width of the combo box's
        /// own ToString() text.
        /// </summary>
        static void Cbx_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            var model = cmb.Items[e.Index];
            e.ItemWidth = 200;
            e.ItemHeight = 30;
            var text_size = e.Graphics.MeasureString(cmb.ToString(), cmb.Font).ToSize();
            e.ItemWidth = text_size.Width;


        }

        static void Cbx_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            // A negative index means there is no item to draw, so nothing is painted.
            if (e.Index < 0)
            {
                return;
            }



            var font = new Font("Consolas", 10f);
            var top = 0;

            // The focused item is drawn white on blue and the others black on white. Each draw
            // uses a new 10-point Consolas font.
            if ((e.State & DrawItemState.Focus) == 0)
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                e.Graphics.DrawString(cmb.Items[e.Index].ToString(), font, Brushes.Black,
                    new Point(e.Bounds.X, e.Bounds.Y + top));
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
                e.Graphics.DrawString(cmb.Items[e.Index].ToString(), font, Brushes.White,
                    new Point(e.Bounds.X, e.Bounds.Y + top));
            }




        }

        /// <summary>
        /// "discountBy_$" lists dollar amounts; any other string lists percentages.
        /// </summary>
        public string CheckoutDiscountDialog(string discountType)
        {
            string discountAmount = "0";


            Form prompt = new Form();
            System.Windows.Forms.ComboBox comboBox = new System.Windows.Forms.ComboBox();
            Label textLabel = new Label();
            Button confirmation = new Button() { Text = "OK" };
            Button cancel = new Button() { Text = "Cancel" };
            comboBox.Items.Clear();

            if (discountType == "discountBy_$")
            {
                for (int i = 1; i < 10; i++)
                {
                    // i runs from 1 to 9, so the values are 5, 10 and so on up to 45, for example
                    // "$5" to "$45".
                    int num = 5 * i;
                    string item = "$" + num.ToString();
                    comboBox.Items.Add(item);
                }

            }
            else  //discountBy_%
            {
                for (int i = 1; i < 10; i++)
                {
                    int num = 5 * i;
                    string item = num.ToString() + "%";
                    comboBox.Items.Add(item);
                }


            }//discoutBy_%




            // The first entry is preselected, so pressing OK without choosing returns "$5" or
            // "5%".
            comboBox.SelectedIndex = 0;



            textLabel.Text = "Please select discount";
            textLabel.Font = new Font("Tahoma", 10, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            // Owner drawing makes the two static handlers paint each item. DropDownList stops the
            // user typing their own value.
            comboBox.DrawMode = DrawMode.OwnerDrawVariable;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
            comboBox.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);
            comboBox.Font = new Font("Tahoma", 10, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))); ;
            comboBox.DropDownWidth = 100;
            comboBox.DropDownHeight = 400;
            // This later assignment replaces the Tahoma font set above.
            comboBox.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);

            prompt.Text = "Discount panel";
            confirmation.Text = "OK";
            confirmation.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
            confirmation.BackColor = Color.Blue;
            confirmation.ForeColor = Color.White;
            cancel.Text = "Cancel";
            cancel.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
            cancel.BackColor = Color.Red;
            cancel.ForeColor = Color.White;




            confirmation.DialogResult = DialogResult.None;
            // The OK button closes the dialog with OK. AcceptButton and CancelButton below map
            // Enter and Escape to the two buttons.
            confirmation.DialogResult = DialogResult.OK;
            cancel.DialogResult = DialogResult.Cancel;

            int width = 50;
            textLabel.SetBounds(width, 50 + 40, 200, 30);
            comboBox.SetBounds(width, 75 + 50, 200, 13);


            confirmation.SetBounds(200, 100 * 2 + 50, 75, 50);
            cancel.SetBounds(309, 100 * 2 + 50, 75, 50);

            confirmation.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            // The client area is 500 by 347. The buttons span from 250 to 300 vertically, so they
            // sit inside it.
            prompt.ClientSize = new System.Drawing.Size(500, 50 * 7 - 3);
            prompt.Controls.AddRange(new System.Windows.Forms.Control[] { textLabel, comboBox, confirmation, cancel });
            prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
            prompt.StartPosition = FormStartPosition.CenterParent;
            prompt.MinimizeBox = false;
            prompt.MaximizeBox = false;
            prompt.AcceptButton = confirmation;
            prompt.CancelButton = cancel;
            prompt.ControlBox = true;





            // Cancel, Escape or the close box all lead to "0".
            if (prompt.ShowDialog() == DialogResult.OK)
            {
                // The returned text keeps its symbol, for example "$15" or "15%". apply_discount
                // tells the two kinds apart by that symbol.
                discountAmount = comboBox.Text.Trim();
            }
            else
            {
                discountAmount = "0";
            }


            return discountAmount;

        }

        /// <summary>
        /// Every row needs non-null ItemName and Amount cells. In the copying step, all cells must
        /// be non-null.
        /// </summary>
        public void apply_discount(DataGridView dataGridViewMainDisplay)
        {
            DISCOUNT_TYPE gDiscountType = DISCOUNT_TYPE.NONE;

            string gDiscountValue = "0";

            try
            {
                //first find "Discount" and extract number
                for (int i = 0; i < dataGridViewMainDisplay.Rows.Count; i++)
                {
                    // Each Discount row sets the type and value, so a later one overwrites an
                    // earlier one.
                    if (dataGridViewMainDisplay.Rows[i].Cells["ItemName"].Value.ToString().Trim() == "Discount")
                    {
                        string value = dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value.ToString();
                        string sPercent = value.IndexOf('%') >= 0 ? "%" : "";
                        string sDollar = value.IndexOf('$') >= 0 ? "$" : "";

                        if (sPercent == "%")
                        {
                            gDiscountType = DISCOUNT_TYPE.PERCENT;
                            // "15%" loses its last character and becomes "15".
                            gDiscountValue = value.Substring(0, value.Length - 1);

                        }
                        else if (sDollar == "$")
                        {
                            gDiscountType = DISCOUNT_TYPE.DOLLAR;
                            // "$15" is read from index 1 for Length - 1 characters and becomes
                            // "15".
                            gDiscountValue = value.Substring(1, value.Length - 1);

                        }

                        //marks as deleted -discount
                        dataGridViewMainDisplay.Rows.RemoveAt(i);
                    }//Discount is typed

                }//each row


                // Nothing is added unless rows remain and a "$" or "%" amount was parsed. A
                // Discount row with neither symbol is still removed.
                if (dataGridViewMainDisplay.RowCount > 0 && gDiscountType != DISCOUNT_TYPE.NONE)
                {




                    double valueTotal = 0;
                    //first add total Amount
                    for (int i = 0; i < dataGridViewMainDisplay.RowCount; i++)
                    {


                        if (dataGridViewMainDisplay.Rows[i].Cells["ItemName"].Value.ToString().Trim() != "Discount")
                        {
                            valueTotal = valueTotal + Convert.ToDouble(dataGridViewMainDisplay.Rows[i].Cells["Amount"].Value.ToString().Trim());
                        }

                    }//each row

                    double dNum = Convert.ToDouble(gDiscountValue);
                    double dValueTotalPercent = 0;
                    if (gDiscountType == DISCOUNT_TYPE.PERCENT)
                    {
                        dValueTotalPercent = valueTotal * dNum / 100;
                    }
                    else
                    {
                        dValueTotalPercent = dNum;
                    }

                    // One ratio applies to every item. For example, items of 40 and 60 give a
                    // total of 100. A "$15" discount gives a ratio of 0.15 and new amounts of
                    // -6.00 and -9.00. A "10%" discount gives -4.00 and -6.00.
                    double dRatio = dValueTotalPercent / valueTotal;
                    // The count is taken before rows are appended, so only the original rows get a
                    // discount copy.
                    int rowNunber = dataGridViewMainDisplay.Rows.Count;
                    for (int i = 0; i < rowNunber; i++)
                    {
                        // Cloning row 0 copies its structure but not its values. The values are
                        // copied from row i by column index as trimmed strings.
                        DataGridViewRow newItemDGV = (DataGridViewRow)dataGridViewMainDisplay.Rows[0].Clone();
                        for (int j = 0; j < dataGridViewMainDisplay.Columns.Count; j++)
                        {
                            newItemDGV.Cells[j].Value = dataGridViewMainDisplay.Rows[i].Cells[j].Value.ToString().Trim();
                        }



                        dataGridViewMainDisplay.AllowUserToAddRows = true;
                        dataGridViewMainDisplay.Rows.Add(newItemDGV);
                        // With the placeholder row off again, Rows.Count - 1 below is the row just
                        // added.
                        dataGridViewMainDisplay.AllowUserToAddRows = false;


                        dataGridViewMainDisplay.Rows[dataGridViewMainDisplay.Rows.Count - 1].Cells["ServiceType"].Value = "DISCOUNT";
                        double discountedAmount = Convert.ToDouble(dataGridViewMainDisplay.Rows[dataGridViewMainDisplay.Rows.Count - 1].Cells["Amount"].Value.ToString().Trim()) * (-dRatio);
                        // The amount is kept to two decimals, so -6 is stored as "-6.00".
                        string dStr = String.Format("{0:0.00}", discountedAmount);
                        dataGridViewMainDisplay.Rows[dataGridViewMainDisplay.Rows.Count - 1].Cells["Amount"].Value = dStr;
                        //reset tip %
                        dataGridViewMainDisplay.Rows[dataGridViewMainDisplay.Rows.Count - 1].Cells["TipAmount"].Value = "0";

                    }//each row

                }//count > 0

            }
            catch (Exception ex)
            {
                // Any parse or null error shows the exception and stops. Rows already removed or
                // added stay changed.
                System.Windows.Forms.MessageBox.Show("Error : " + ex);
            }

        }//apply discount
    }

}
