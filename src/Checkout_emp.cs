/*
 * Shows a modal password dialog where the user picks "Manager" or an employee from a list and
 * types a password, then checks it. The list puts "Manager" at position 0 and employees from
 * employeeRec[1] onward, so a list position is also the employeeRec index. The combo box is kept
 * in a static field because its static measure and draw handlers read it. A checkbox turns the
 * touch keyboard on or off through Keyboard, and the returned process is kept so the keyboard can
 * be turned off when the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace POSRest
{
    class Checkout_emp
    {
        Global Global = new Global();
        Keyboard Keyboard = new Keyboard();
        Utilities Utilities = new Utilities();
        /// <summary>
        /// Each Keyboard call takes the current value and its result replaces it, so on and off
        /// calls work on the same stored handle.
        /// </summary>
        private Process keyboardProc;
        private Button buttonOk;
        private CheckBox screenKeyBoard;
        /// <summary>
        /// Static so the static MeasureItem and DrawItem handlers can reach it; each
        /// employeeCheckOutDialog call replaces it with a new combo box, which is the one those
        /// handlers read.
        /// </summary>
        private static ComboBox empCbx;

        /// <summary>
        /// Raised per item because of OwnerDrawVariable; every row gets a height of 30 pixels, and
        /// the width comes from measuring the combo box's own ToString text in its font.
        /// </summary>
        private static void empCbx_MeasureItem(object sender,System.Windows.Forms.MeasureItemEventArgs e)
        {
            object item = empCbx.Items[e.Index];
            e.ItemWidth = 200;
            e.ItemHeight = 30;
            Graphics g = e.Graphics;
            SizeF size = g.MeasureString("" + empCbx.ToString(), empCbx.Font);
            e.ItemWidth = (int)size.Width;
        }

        /// <summary>
        /// Index is -1 when there is no item to paint, so nothing is drawn. The focused item is
        /// drawn white on blue and the others black on white, in 10-point Consolas rather than the
        /// combo box's own font.
        /// </summary>
        private static void empCbx_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }
            Font myFont = new Font("Consolas", 10);  // set the drop down list item fonts 
            int yAdjust = 0;  // set the Y location for DrawString()
            if ((e.State & DrawItemState.Focus) == 0)
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                e.Graphics.DrawString(empCbx.Items[e.Index].ToString(), myFont,
                                   Brushes.Black, new Point(e.Bounds.X, e.Bounds.Y + yAdjust));
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
                e.Graphics.DrawString(empCbx.Items[e.Index].ToString(), myFont,
                                    Brushes.White, new Point(e.Bounds.X, e.Bounds.Y + yAdjust));
            }
        }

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

        // Custom Method to create a DialogBox to pop up whenever we need to
        // check the password itself.
        public empCheckOutDef employeeCheckOutDialog(ref employeeRecDef[] employeeRec, ref int numEmployees)
        {
            Form form = new Form();
            empCheckOutDef empCheckOut;
            // These defaults are returned unchanged when the dialog is cancelled: not validated
            // and no employee name.
            empCheckOut.validateFlag = false;
            empCheckOut.employeeSelected = "";
            screenKeyBoard = new System.Windows.Forms.CheckBox();
            Label Lbl1 = new Label();
            TextBox textBox1 = new TextBox();
            buttonOk = new Button();
            Button cancelButton = new Button();
            empCbx = new ComboBox();
            empCbx.Items.Clear();
            // 1st increment to acommedate "Manager" in combo box.
            empCbx.Items.Add("Manager");
            // Starting at 1 keeps list position i equal to employeeRec index i, and employeeRec[0]
            // is never listed; numEmployees of 3 lists Manager, employeeRec[1].name and
            // employeeRec[2].name, while 1 or less lists only Manager.
            for (int i = 1; i < numEmployees; i++)
            {
                empCbx.Items.Add(employeeRec[i].name);
            }

            empCbx.SelectedIndex = 0;
            empCbx.DrawMode = DrawMode.OwnerDrawVariable;
            // DropDownList forbids typed text, so Text is always one of the listed names, which
            // the "Manager" check and the SelectedIndex lookup below rely on.
            empCbx.DropDownStyle = ComboBoxStyle.DropDownList;
            empCbx.DrawItem += new DrawItemEventHandler(empCbx_DrawItem);
            empCbx.MeasureItem += new MeasureItemEventHandler(empCbx_MeasureItem);
            empCbx.DropDownWidth = 300;  // drop down's width
            empCbx.DropDownHeight = 400;  // Drop down's height
            empCbx.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
            this.screenKeyBoard.CheckedChanged += new System.EventHandler(screenKeyBoard_CheckedChanged);
            // Configure the dialog box
            form.Text = "Employee validate";
            Lbl1.Text = "Password(Mật mã):";
            textBox1.Text = "";
            textBox1.UseSystemPasswordChar = true;
            // Configure the dialog box
            this.screenKeyBoard.Text = "Screen Keyboard";
            buttonOk.Text = "OK";
            cancelButton.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.None;
            // Once DialogResult is set on the buttons, either button closes ShowDialog and returns
            // its value, which picks the branch below.
            buttonOk.DialogResult = DialogResult.OK;
            cancelButton.DialogResult = DialogResult.Cancel;
            this.screenKeyBoard.SetBounds(form.Left + 5, form.Top + 5, 125, 23);
            // Each control below is placed relative to the checkbox's bottom edge; with a Bottom
            // of 28 the combo box sits at y = 64 and the buttons at y = 140.
            int offset = this.screenKeyBoard.Bottom;
            // Position and set the location of label, textboxes and buttons on the dialog box
            empCbx.SetBounds(9, 36 + offset, 200, 13);
            Lbl1.SetBounds(242, 22 + offset, 200, 13);
            textBox1.SetBounds(242, 40 + offset, 200, 20);
            buttonOk.SetBounds(228, 112 + offset, 75, 23);
            cancelButton.SetBounds(309, 112 + offset, 75, 23);

            Lbl1.AutoSize = true;
            textBox1.Anchor = textBox1.Anchor | AnchorStyles.Right;
            empCbx.Anchor = empCbx.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            //Customizing the dialog box
            form.ClientSize = new Size(500, 347);
            form.Controls.AddRange(new Control[] { Lbl1, textBox1, empCbx, buttonOk, cancelButton, this.screenKeyBoard });
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new System.Drawing.Point(50, 50);   // Sets the starting point(top,left)
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Set if either button(OK/Cancel) is clicked respectively
            form.AcceptButton = buttonOk;
            // With AcceptButton and CancelButton set, Enter acts as OK and Escape as Cancel.
            form.CancelButton = cancelButton;
            // No display of x to close the DB!!!
            form.ControlBox = false;

            // If button OK is pressed;
            if (form.ShowDialog() == DialogResult.OK)
            {
                string employeePassword = textBox1.Text;  // get user entry passwd.
                                                          // If the selection === Manager, then, manager's
                                                          // passwd to be extacted (compare to service employee)
                string storedpassword = "-1"; // to begin with, not legit
                // The manager password is read from the manager license file through Utilities;
                // any other name uses the record at the selected position, so the second employee
                // listed, at SelectedIndex 2, is checked against employeeRec[2].passWord.
                if (empCbx.Text == "Manager")
                {
                    string fileMgrname = Global.ManagerLicensePathFile;
                    managerRecDef data = Utilities.getManagerNameAndPassword(fileMgrname);
                    storedpassword = data.passWord;
                }
                else
                {
                    storedpassword = employeeRec[empCbx.SelectedIndex].passWord;
                }
                // Exact, case-sensitive comparison; one of the branches above always replaces the
                // "-1" start value before this test.
                if (employeePassword == storedpassword)
                {
                    empCheckOut.validateFlag = true;
                    empCheckOut.employeeSelected = empCbx.Text;
                }
                else
                {
                    empCheckOut.validateFlag = false;
                    empCheckOut.employeeSelected = "";
                    // The dialog is not shown again; the caller gets validateFlag false and any
                    // retry is left to it.
                    MessageBox.Show("Password doesn't match(Không đống mật mã) !!!");
                }
                this.keyboardProc = this.Keyboard.turnOffTouchKeyboard(keyboardProc); // Turn OFF keyboard
            }  // end of if (form.ShowDialog() == DialogResult.OK)
            else
            {
                // Turn OFF keyboard
                this.keyboardProc = this.Keyboard.turnOffTouchKeyboard(this.keyboardProc);
            }
            // Runs after either branch, so the keyboard is turned off however the dialog closed.
            this.keyboardProc = this.Keyboard.turnOffTouchKeyboard(this.keyboardProc);
            // Return the flag foo the function.
            return empCheckOut;
        }


    }
}
