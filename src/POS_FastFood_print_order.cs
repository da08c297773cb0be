/*
 * Builds the receipt as a list of text lines and hands it to printLines, which draws the lines top
 * to bottom on a single page of the named printer. The header comes from the first company record,
 * then one line per listed row, then the totals. The order ticket uses printLines too.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// The customer receipt of the listed rows of an order grid: company header, items,
    /// subtotal, card fee, tax and total.
    /// </summary>
    class POS_FastFood_print_order
    {
        DGV_utilities DGV_utilities = new DGV_utilities();

        public void print_Entry(string printerName, DataGridView receiptDGV, List<int> index_list, double sumTotal, double feeTotal, double taxTotal)
        {
            salonRecDef company = Appointment_Utilities.SalonRec[0];
            List<string> lines = new List<string> { company.name, company.address, company.city + ", " + company.state + " " + company.zifCode, company.tel, "" };
            // Only the rows whose indexes are in index_list are printed, in that list's order, so
            // one bill of a shared grid can be printed on its own.
            foreach (int i in index_list)
            {
                DataGridViewRow row = receiptDGV.Rows[i];
                lines.Add(DGV_utilities.geDGVCell_returnNULL_if_Empty(row.Cells["Quanity"]) + " " +
                          DGV_utilities.geDGVCell_returnNULL_if_Empty(row.Cells["ItemName"]) + " " +
                          DGV_utilities.geDGVCell_returnNULL_if_Empty(row.Cells["Size"]) + "   " +
                          DGV_utilities.geDGVCell_returnNULL_if_Empty(row.Cells["Amount"]));
            }
            lines.Add("");
            lines.Add("Subtotal   " + sumTotal.ToString("C2"));
            lines.Add("Card fee   " + feeTotal.ToString("C2"));
            lines.Add("Tax        " + taxTotal.ToString("C2"));
            // The total is summed from the three parts, so 10.00 + 0.30 + 0.80 prints $11.10. C2
            // formats with the current culture, which start-up sets to en-US.
            lines.Add("Total      " + (sumTotal + feeTotal + taxTotal).ToString("C2"));
            printLines(printerName, lines);
        }

        /// <summary>
        /// Prints the lines one under another on the named printer (the receipt and the order ticket).
        /// </summary>
        public static void printLines(string printerName, List<string> lines)
        {
            PrintDocument printDocument = new PrintDocument();
            printDocument.PrinterSettings.PrinterName = printerName;
            printDocument.PrintPage += (sender, e) =>
            {
                Font font = new Font("Helvetica", 9, FontStyle.Regular);
                // The first line starts 10 units from the top and 15 from the left, and each later
                // line sits one font height plus 2 units lower.
                float y = 10;
                foreach (string line in lines)
                {
                    e.Graphics.DrawString(line, font, Brushes.Black, 15, y);
                    y += font.GetHeight(e.Graphics) + 2;
                }
            };
            printDocument.Print();
        }
    }
}
