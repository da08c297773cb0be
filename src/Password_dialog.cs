/*
 * Shows a modal login form and returns whether the typed name and password match the ones passed
 * in. The name box starts filled with the expected name.
 */
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Login box: asks for the name and password and checks them against the ones passed in.
    /// </summary>
    class Password_dialog
    {
        public bool loginDialog(ref string employerName, ref string password)
        {
            Form form = new Form { Text = "Login", Size = new Size(360, 220), StartPosition = FormStartPosition.CenterScreen, FormBorderStyle = FormBorderStyle.FixedDialog };
            TextBox nameTB = new TextBox { Text = employerName, Bounds = new Rectangle(120, 20, 200, 30) };
            TextBox passwordTB = new TextBox { PasswordChar = '*', Bounds = new Rectangle(120, 60, 200, 30) };
            Button okBtn = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(120, 110, 90, 40) };
            Button cancelBtn = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(230, 110, 90, 40) };
            form.Controls.AddRange(new Control[] { new Label { Text = "Name", Bounds = new Rectangle(20, 20, 90, 30) }, nameTB,
                new Label { Text = "Password", Bounds = new Rectangle(20, 60, 90, 30) }, passwordTB, okBtn, cancelBtn });
            // Enter presses OK and Escape presses Cancel, and each closes the form with that
            // button's DialogResult.
            form.AcceptButton = okBtn;
            form.CancelButton = cancelBtn;
            // Cancel, or any other close, fails. The name is compared after trimming and the
            // password exactly, so a password with a trailing space fails.
            bool ok = form.ShowDialog() == DialogResult.OK && nameTB.Text.Trim() == employerName && passwordTB.Text == password;
            form.Dispose();
            return ok;
        }
    }
}
