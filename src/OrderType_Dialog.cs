/*
 * Shows a modal chooser with one large button per order type and returns the type the user picks.
 * changeOrderTypeDialog builds the form and stacks the buttons in a single column. It wires every
 * button to buttonWithCheckBox_Click, which updates the checked state and colours of all buttons
 * and hands back the result. The form is then closed, and the captured result is returned once
 * ShowDialog comes back. Cancel, or Enter, closes the form without changing the incoming value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static System.Windows.Forms.AxHost;


namespace POSRest
{
    class orderType_Dialog
    {
        ShowMessage_Dialog ShowMessage_Dialog = new ShowMessage_Dialog();
        /// <summary>
        /// Back colour of the option the user has just chosen; the unselected colour below matches
        /// the colour each option button gets when it is created.
        /// </summary>
        Color btnSelectedColor = Color.Red;
        Color btnUnSelectedColor = ColorTranslator.FromHtml("#4681f4");

        /// <summary>
        /// Returns oldOrderType when the dialog is cancelled or an exception is caught. Otherwise
        /// it returns the clicked option's text, or an empty string when the clicked option was
        /// already the checked one.
        /// </summary>
        public string changeOrderTypeDialog(string oldOrderType)
        {
            string newOrderType = oldOrderType;
            // An option is shown as checked only when oldOrderType matches one of these strings
            // exactly, including case.
            string[] strOptions = { "DineOut", "DineIn" };
            try
            {

                System.Drawing.Font fnt_label_format_order = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Regular);
                System.Drawing.Font fnt_cb_dialog = new System.Drawing.Font("Microsoft Sans Serif", 14, System.Drawing.FontStyle.Regular);
                Form frm = new Form();
                int x_start, y_start;
                int gap;

                Button btnCancel = new Button();
                frm.Text = "Order Type";
                btnCancel.Text = "Cancel";
                btnCancel.Font = new Font("Microsoft Sans Serif", 12.25f, System.Drawing.FontStyle.Bold);
                btnCancel.BackColor = Color.Red;
                btnCancel.ForeColor = Color.White;

                gap = 10;
                int h = 4 * gap;
                int btnWidth = 250;
                int btnHeight = 80;                                       
                int intForWidth = 500;
                frm.ClientSize = new System.Drawing.Size(800, 700);
                btnCancel.Size = new System.Drawing.Size(btnWidth, btnHeight);
                // Measured from the form's outer bounds before it is shown, so Cancel ends up two
                // button heights above the form's bottom edge.
                btnCancel.Top = frm.Bottom - 2 * btnCancel.Height;
                btnCancel.Left = (frm.Width - btnCancel.Width) / 2;
                btnCancel.DialogResult = DialogResult.Cancel;
                // x_start holds the vertical step (40) and y_start the left offset that centres a
                // 500-wide button in the form.
                x_start = h; y_start = (frm.Width - intForWidth) / 2;

                int ncb = strOptions.Length;
                // With one button per row, each option sits below the previous one. With a client
                // width of 800, the first goes at top 80 (40 + 40) and the second at 80 + 80 + 40
                // = 200.
                int topRows = 1;

                int top = x_start, left = y_start;

                ButtonWithCheckBox[] cbA = new ButtonWithCheckBox[ncb];

                for (int i = 0; i < cbA.Length; i++)
                {
                    cbA[i] = new ButtonWithCheckBox();
                    if ((i > 0) && i % topRows == 0)
                    {
                        left = y_start;
                        top = cbA[i - 1].Bottom + x_start;
                    }
                    if (i / topRows == 0 && i % topRows == 0)
                    {
                        top += x_start;
                    }


                    cbA[i].Left = left;
                    cbA[i].Top = top;
                    cbA[i].Font = fnt_label_format_order;
                    cbA[i].Text = strOptions[i];
                    // Marks the current type as checked but leaves it in the unselected colour;
                    // only a click paints a button in the selected colour.
                    if (oldOrderType == strOptions[i])
                    {
                        cbA[i].OptionChecked = true;
                    }

                    cbA[i].BackColor = System.Drawing.ColorTranslator.FromHtml("#4681f4");
                    // The click handler uses TabIndex as the array index, so TabIndex must equal
                    // the button's position in cbA.
                    cbA[i].TabIndex = i;
                    cbA[i].Size = new Size(intForWidth, btnHeight);
                    cbA[i].Font = fnt_cb_dialog;
                    cbA[i].ForeColor = Color.White;
                    cbA[i].Click += (senders, EventArgs) =>          
                    {
                                  // Writes the captured newOrderType before closing, so the value
                                  // is already set when ShowDialog returns below.
                                  newOrderType = buttonWithCheckBox_Click(senders, EventArgs, cbA, cbA.Length);
                                  frm.Close();
                     };
                    frm.Controls.AddRange(new Control[] { cbA[i] });
                    if (topRows > 1)
                    {
                        left = h + left + cbA[i].Width;
                    }                   
                }
                btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                frm.Controls.AddRange(new Control[] { btnCancel });
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                // Enter presses Cancel, and with ControlBox off there is no title-bar close.
                frm.AcceptButton = btnCancel;
                frm.ControlBox = false;

                frm.ShowDialog();

            }
            catch (Exception e)
            {
                MessageBox.Show("Error " + e);
            }
            return newOrderType;
        }

        private string buttonWithCheckBox_Click(object sender, EventArgs e, ButtonWithCheckBox[] _cb, int cb_nSize)

        {
            ButtonWithCheckBox theButton = (ButtonWithCheckBox)sender;

            int tbIndex = theButton.TabIndex;
            string retText = _cb[tbIndex].OptionChecked.ToString();
            string choseOrderType = theButton.Text;

            // retText is a bool's ToString. Clicking the already-checked option therefore returns
            // an empty string and leaves every button's state as it was.
            if (retText == "True" || retText == "true")
            {
                choseOrderType = "";
            }
            else
            {
                for (int i = 0; i < cb_nSize; i++)
                {
                    if (tbIndex != i)
                    {
                        _cb[i].OptionChecked = false;
                        _cb[i].BackColor = btnUnSelectedColor;
                    }
                }
                _cb[tbIndex].OptionChecked = true;
                _cb[tbIndex].BackColor = btnSelectedColor;
            }
            // Repaints every button so the new check state and colours show at once.
            for (int i = 0; i < cb_nSize; i++)
            {
                _cb[i].Refresh();
            }
            
            return choseOrderType;                    
        }
    }
}
