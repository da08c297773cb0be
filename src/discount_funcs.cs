using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Asks for a discount amount on the keypad and writes it into the Discount cell of the
    /// current row, or of every row.
    /// </summary>
    class discount_funcs
    {
        NumPadForm NumPadForm = new NumPadForm();

        public void Apply_toIndividualOrAll_discountDialog(string prevDiscount, DataGridView orderDGV, int currentRow, bool isApplyToSelectedItem)
        {
            string discountStr = NumPadForm.DollarNumPadForm_Entry("Discount", prevDiscount);
            double discount;
            if (string.IsNullOrEmpty(discountStr) || !double.TryParse(discountStr.Replace("$", ""), out discount))
                return;
            for (int row = 0; row < orderDGV.RowCount; row++)
                if (!isApplyToSelectedItem || row == currentRow)
                    orderDGV.Rows[row].Cells["Discount"].Value = discount.ToString("0.00");
            orderDGV.Refresh();
        }
    }
}
