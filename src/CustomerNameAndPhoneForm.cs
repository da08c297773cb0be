/*
 * Shows a modal name-and-phone dialog prefilled with the values passed in. The Keypad button
 * replaces the phone box's text with whatever PhoneForm.phone_number returns. OK returns the
 * trimmed name and phone; any other close returns two empty strings.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Asks for the call-in customer's name and phone, prefilled with the caller ID's; returns
    /// [0] name and [1] phone, both empty when cancelled.
    /// </summary>
    class CustomerNameAndPhoneForm
    {
        PhoneForm PhoneForm = new PhoneForm();

        public List<string> CustomerNameAndPhoneForm_Entry(string title, string customerPhone, string customerName)
        {
            Form form = new Form { Text = title, Size = new Size(460, 250), StartPosition = FormStartPosition.CenterScreen, FormBorderStyle = FormBorderStyle.FixedDialog };
            TextBox nameTB = new TextBox { Text = customerName, Bounds = new Rectangle(120, 20, 300, 30), Font = new Font("Arial", 12) };
            TextBox phoneTB = new TextBox { Text = customerPhone, Bounds = new Rectangle(120, 70, 200, 30), Font = new Font("Arial", 12) };
            Button keypadBtn = new Button { Text = "Keypad", Bounds = new Rectangle(330, 68, 90, 34) };
            // The current phone text is passed to the keypad, so it starts from what is already
            // typed.
            keypadBtn.Click += (sender, e) => phoneTB.Text = PhoneForm.phone_number("Customer phone", phoneTB.Text, false);
            Button okBtn = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(120, 130, 140, 50) };
            Button cancelBtn = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(280, 130, 140, 50) };
            form.Controls.AddRange(new Control[] { new Label { Text = "Name", Bounds = new Rectangle(20, 20, 90, 30) }, nameTB,
                new Label { Text = "Phone", Bounds = new Rectangle(20, 70, 90, 30) }, phoneTB, keypadBtn, okBtn, cancelBtn });
            // Enter confirms and Esc cancels, through the buttons' DialogResult values.
            form.AcceptButton = okBtn;
            form.CancelButton = cancelBtn;
            bool ok = form.ShowDialog() == DialogResult.OK;
            form.Dispose();
            // For example, " Ann " and "555 0100 " come back as ["Ann", "555 0100"]. A cancel
            // gives ["", ""], the same result as OK with both boxes empty.
            return ok ? new List<string> { nameTB.Text.Trim(), phoneTB.Text.Trim() } : new List<string> { "", "" };
        }
    }
}
