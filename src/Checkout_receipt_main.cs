/*
 * Builds a modal window that lists each grid row as quantity, item name and amount, then adds
 * subtotal, tax and total lines from the bill totals. When printFlag is set, the same rows and
 * totals go to the configured receipt printer.
 */
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Shows the receipt of the order rows loaded from the today-ticket log, with their totals;
    /// printFlag also prints it on the receipt printer.
    /// </summary>
    class Checkout_receipt_main
    {
        Checkout_utilities Checkout_utilities = new Checkout_utilities();
        POS_FastFood_print_order POS_FastFood_print_order = new POS_FastFood_print_order();
        FileUtilities FileUtilities = new FileUtilities();

        public void LoadReceiptBtn_Click(DataGridView receiptDGV, bool printFlag)
        {
            // The totals are computed once from the whole grid and used for both the on-screen
            // lines and the printout.
            totalCostDef total = Checkout_utilities.estimate_bill_totals(receiptDGV);
            Form form = new Form { Text = "Receipt", Size = new Size(700, 500), StartPosition = FormStartPosition.CenterScreen };
            ListBox lines = new ListBox { Dock = DockStyle.Fill, Font = new Font("Courier New", 11) };
            var rows = new System.Collections.Generic.List<int>();
            for (int i = 0; i < receiptDGV.RowCount; i++)
            {
                rows.Add(i);
                lines.Items.Add(receiptDGV.Rows[i].Cells["Quanity"].Value + " " + receiptDGV.Rows[i].Cells["ItemName"].Value + "   " + receiptDGV.Rows[i].Cells["Amount"].Value);
            }
            lines.Items.Add("Subtotal " + total.totalAmount.ToString("C2"));
            lines.Items.Add("Tax      " + total.totalSaleTax.ToString("C2"));
            // The total adds the card fee, which has no line of its own: a subtotal of 20.00, tax
            // of 1.60 and fee of 0.50 show as a total of 22.10.
            lines.Items.Add("Total    " + (total.totalAmount + total.totalSaleTax + total.totalCreditCardFee).ToString("C2"));
            form.Controls.Add(lines);
            // Printing runs before ShowDialog, so the receipt is printed before the window
            // appears.
            if (printFlag)
                POS_FastFood_print_order.print_Entry(FileUtilities.getUserConfig(Global.UserConfigFile).receiptPrinterName, receiptDGV, rows, total.totalAmount, total.totalCreditCardFee, total.totalSaleTax);
            // ShowDialog blocks until the window is closed, and only then is the form disposed.
            form.ShowDialog();
            form.Dispose();
        }
    }
}
