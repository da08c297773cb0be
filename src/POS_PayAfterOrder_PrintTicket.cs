/*
 * Prints the order ticket. It builds header lines from the fields of Info, which must be set
 * before Print is called, adds one line per item row and sends the lines through the receipt's
 * printLines.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// The order ticket: the header set in Info (company, ticket number and date, table) and
    /// every row of Info.itemDGV.
    /// </summary>
    class POS_PayAfterOrder_PrintTicket
    {
        DGV_utilities DGV_utilities = new DGV_utilities();
        /// <summary>
        /// Null until a caller sets it, and Print reads every field of it.
        /// </summary>
        public Print_orderItemToBarPrinter.TicketHaderDef Info;

        public void Print(string printerName)
        {
            List<string> lines = new List<string> { Info.CompanyName, Info.Address, Info.City + ", " + Info.State + " " + Info.ZipCode, Info.CompanyTel, "",
                "Ticket #" + Info.TicketNo + "   " + Info.TicketDate, "Table " + Info.TableNo, "" };
            foreach (DataGridViewRow row in Info.itemDGV.Rows)
            {
                // When shown, the grid's blank entry row holds no item, so it is left out.
                if (row.IsNewRow) continue;
                lines.Add(DGV_utilities.geDGVCell_returnNULL_if_Empty(row.Cells["Quanity"]) + " " +
                          DGV_utilities.geDGVCell_returnNULL_if_Empty(row.Cells["ItemName"]) + "   " +
                          DGV_utilities.geDGVCell_returnNULL_if_Empty(row.Cells["Amount"]));
            }
            POS_FastFood_print_order.printLines(printerName, lines);
        }
    }
}
