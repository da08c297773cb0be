/*
 * Shows a modal dialog with two radio buttons and a text box, and returns the chosen search kind
 * and the trimmed text in a SearchDef. A cancelled or closed dialog returns type NONE with an
 * empty value.
 */
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    public struct SearchDef
    {
        public SEARCH_TYPE type;
        public string val;
    }

    /// <summary>
    /// Asks how to find an order (order number or phone number) and the value to look for.
    /// </summary>
    class Checkout_searchDialog
    {
        public SearchDef CheckoutSearchDialog()
        {
            // These defaults are returned unchanged unless the user confirms with Search.
            SearchDef search = new SearchDef { type = SEARCH_TYPE.NONE, val = "" };
            Form form = new Form { Text = "Search order", Size = new Size(420, 230), StartPosition = FormStartPosition.CenterScreen, FormBorderStyle = FormBorderStyle.FixedDialog };
            RadioButton byOrder = new RadioButton { Text = "Order number", Checked = true, Bounds = new Rectangle(20, 15, 170, 30) };
            RadioButton byPhone = new RadioButton { Text = "Phone number", Bounds = new Rectangle(200, 15, 170, 30) };
            TextBox valueTB = new TextBox { Bounds = new Rectangle(20, 60, 360, 30), Font = new Font("Arial", 12) };
            Button okBtn = new Button { Text = "Search", DialogResult = DialogResult.OK, Bounds = new Rectangle(20, 120, 170, 45) };
            Button cancelBtn = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(210, 120, 170, 45) };
            form.Controls.AddRange(new Control[] { byOrder, byPhone, valueTB, okBtn, cancelBtn });
            // Enter triggers Search and Esc triggers Cancel, through the buttons' DialogResult
            // values.
            form.AcceptButton = okBtn;
            form.CancelButton = cancelBtn;
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Both radio buttons sit in the same container, so exactly one is checked, and
                // Order number starts checked.
                search.type = byOrder.Checked ? SEARCH_TYPE.BY_ORDER_NUMBER : SEARCH_TYPE.BY_PHONE_NUMBER;
                // The controls are read here, before the form is disposed.
                search.val = valueTB.Text.Trim();
            }
            form.Dispose();
            return search;
        }
    }
}
