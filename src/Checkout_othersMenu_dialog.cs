using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Modal dialog asking for a free-text service name and price.
    /// </summary>
    class Checkout_othersMenu_dialog
    {
        Global Global = new Global();
        Keyboard Keyboard = new Keyboard();
        FileUtilities FileUtilities = new FileUtilities();
        /// <summary>
        /// Separates the name from the price in the first line of SubMenuSelected.txt.
        /// </summary>
        char priceSeparaterChar = '@';

        private Process keyboardProc;
        private Button buttonOk;
        private CheckBox screenKeyBoard;

        private void screenKeyBoard_CheckedChanged(object sender, EventArgs e)
        {
            if (screenKeyBoard.Checked)
            {
                this.keyboardProc = this.Keyboard.verifyTurnOnTouchKeyboard(this.keyboardProc);
            }
            else
            {
                this.keyboardProc = this.Keyboard.turnOffTouchKeyboard(this.keyboardProc);
            }
        }

        /// <summary>
        /// Returns both fields as text; the price is never checked to be a number.
        /// </summary>
        public CheckOutOtherMenuDef othersMenuDialog()
        {
            Form form = new Form();
            CheckOutOtherMenuDef otherMenu;
            otherMenu.serviceType = "";
            otherMenu.servicePrice = "";
            screenKeyBoard = new System.Windows.Forms.CheckBox();
            Label Lbl1 = new Label();
            TextBox textBox1 = new TextBox();
            Label Lbl2 = new Label();
            TextBox textBox2 = new TextBox();
            buttonOk = new Button();
            Button cancelButton = new Button();
            this.screenKeyBoard.CheckedChanged += new System.EventHandler(screenKeyBoard_CheckedChanged);
            // Configure the dialog box
            form.Text = "Other Menus";
            Lbl1.Text = "Service type(Làm gì):";
            textBox1.Text = "";
            Lbl2.Text = "Price (Giá bao nhiêu):";
            textBox2.Text = "";
            // Configure the dialog box
            this.screenKeyBoard.Text = "Screen Keyboard";
            buttonOk.Text = "OK";
            cancelButton.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.None;
            buttonOk.DialogResult = DialogResult.OK;
            cancelButton.DialogResult = DialogResult.Cancel;
            this.screenKeyBoard.SetBounds(form.Left + 5, form.Top + 5, 125, 23);
            int offset = this.screenKeyBoard.Bottom;
            // Position and set the location of label, textboxes and buttons on the dialog box
            Lbl1.SetBounds(9, 20 + offset, 200, 13);
            textBox1.SetBounds(12, 36 + offset, 200, 20);
            Lbl2.SetBounds(242, 20 + offset, 200, 13);
            textBox2.SetBounds(242, 36 + offset, 200, 20);
            buttonOk.SetBounds(228, 112 + offset, 75, 23);
            cancelButton.SetBounds(309, 112 + offset, 75, 23);

            Lbl1.AutoSize = true;
            textBox1.Anchor = textBox1.Anchor | AnchorStyles.Right;
            textBox2.Anchor = textBox2.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            //Customizing the dialog box
            form.ClientSize = new Size(500, 347);
            form.Controls.AddRange(new Control[] { Lbl1, textBox1, Lbl2, textBox2, buttonOk, cancelButton, this.screenKeyBoard });
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new System.Drawing.Point(50, 50);   // Sets the starting point(top,left)
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Set if either button(OK/Cancel) is clicked respectively
            form.AcceptButton = buttonOk;
            // Esc and Enter map to Cancel and OK. With the control box off, these buttons are the
            // only way to close.
            form.CancelButton = cancelButton;
            // No diaplay of x to close the DB!!!
            form.ControlBox = false;

            // If button OK is pressed;
            if (form.ShowDialog() == DialogResult.OK)
            {
                otherMenu.serviceType = textBox1.Text;
                otherMenu.servicePrice = textBox2.Text;
                // Idiot-employess proofing [in case if they leave some out without entries] 
                // Check that if something is empty, then, set them some typical values so that 
                // printing will be fine and also db records gen.
                //  These assignments are not intended to setting actual values to be used
                // for calculation reasons.
                if (string.IsNullOrEmpty(otherMenu.serviceType))
                {
                    otherMenu.serviceType = "Other";
                }
                // Simply remove the leftover if entries are too long...
                else if (otherMenu.serviceType.Length > 30)
                {
                    otherMenu.serviceType = otherMenu.serviceType.Substring(0, (30));
                }
                // Check for price fields.
                if (string.IsNullOrEmpty(otherMenu.servicePrice))
                {
                    otherMenu.servicePrice = "0";
                }
                // Simply remove the leftover if entries are too long...
                else if (otherMenu.servicePrice.Length > 8)
                {
                    // 8 characters hold any price with cents up to "$9999.99".
                    otherMenu.servicePrice = otherMenu.servicePrice.Substring(0, (8));
                }
            }  // end of if (form.ShowDialog() == DialogResult.OK)
            else  // User presses close or something..
            {
                // Set default value for service and price
                otherMenu.serviceType = "Others";
                otherMenu.servicePrice = "0";
                //
                string[] recs = FileUtilities.readFile("C:\\TELREVEXRest\\", "SubMenuSelected.txt");
                // The first line is read as "<name> @ $<price>". E.g. "Soup @ $4.50" gives "Soup"
                // and "4.50", since the first character after '@' is dropped once trimmed.
                if (recs != null && recs.Length > 0)
                {
                    string[] testsel = recs[0].Split(priceSeparaterChar);
                    // A first line with no '@' keeps the default values set above.
                    if (testsel.Length > 1)
                    {
                        otherMenu.serviceType = testsel[0].Trim();
                        otherMenu.servicePrice = testsel[1].Trim().Substring(1);
                    }
                }
            }

            // Runs for both OK and Cancel.
            this.keyboardProc = this.Keyboard.turnOffTouchKeyboard(keyboardProc); // Turn OFF keyboard
            // Return the flag foo the function.
            return otherMenu;
        }
    }
}
