/*
 * Turns a barcode scan into an order line in a WinForms order grid. txtBarcode_textChange tells
 * the caller that a scan has finished by checking whether the text box ends in a line feed. The
 * caller then hands that text to Barcode_insertOrder, which looks the item up through
 * pull_scanItems using the merchant's phone and name. It then adds or increments a grid row, sizes
 * the columns and writes the re-estimated totals onto the OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using POSRest.Properties; 

namespace POSRest
{
    class BarCode
    {
        Menu_subBuildOrderDGV Menu_subBuildOrderDGV = new Menu_subBuildOrderDGV(); 
        Checkout_utilities Checkout_utilities = new Checkout_utilities();
        Global Global = new Global(); 
        Appointment_Utilities Appointment_Utilities = new Appointment_Utilities(); 
        pull_scanItems pull_scanItems = new pull_scanItems();

       /// <summary>
       /// Reset on every Barcode_insertOrder call, either to "L," plus the looked-up price or back
       /// to this default; the whole string, prefix included, is written into the Size cell.
       /// </summary>
       string priceStr = "L,$0.99"; 

        public void barCode_init()
        {
        }

        public bool txtBarcode_textChange(object sender, EventArgs e)
        {
            bool scanned_OK = false; 
            TextBox tb = (TextBox)sender;

            Console.WriteLine(tb.Text);
            int textLen = tb.Text.Length;
            int asciiChar = 0;

            if (textLen > 0)
            {
                // Only the code of the final character is taken; for empty text asciiChar stays 0,
                // so the method returns false.
                asciiChar = Convert.ToInt32(Convert.ToChar((tb.Text.Substring(textLen - 1, 1))));
                Console.WriteLine("asciiChar= " + asciiChar.ToString());
            }

            if (asciiChar == 10) // last char is a new line
            {
                Console.WriteLine("Message length " + tb.Text.Length.ToString());
                Console.WriteLine("message " + tb.Text);
                scanned_OK = true; 
            }
            return (scanned_OK);
        }

        public void Barcode_insertOrder(string scanString, DataGridView orderDGV, GroupBox itemPanel, Button OkBtn, bool isForKiosk)
        {
            int availableItemHeight_ratio = 5;

            Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);
            string posPath = Appointment_Utilities.SalonRec[0].tel.Trim();
            string merchantName = Appointment_Utilities.SalonRec[0].name.Trim();
            // Keeps only the text before the first line break, so the newline that ended the scan
            // is not part of the lookup key; "123\r\n" becomes "123".
            string cleanedScanString = scanString.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None)[0];
            EACH_SCAN_ITEM_MSG scanItemMsg = pull_scanItems.firebase_read_individual_item(posPath, merchantName, cleanedScanString);
            if (!String.IsNullOrEmpty(scanItemMsg.Price))
                priceStr = "L," + scanItemMsg.Price; 
            else { priceStr = "L,$0.99"; MessageBox.Show("Haven't setup item price"); }

            orderDGV.ScrollBars = ScrollBars.Vertical;

            // Height left for rows is the panel height minus the header row, the grid's offset
            // from the panel top and a 50-pixel margin; e.g. panel 500, header 30 and offset 20
            // give 400, and with 40-pixel rows vVisibleRows is 10.
            int itemMenuGBoxHeight_pxl = itemPanel.Height - (orderDGV.ColumnHeadersHeight + (orderDGV.Top - itemPanel.Top) + (10 * availableItemHeight_ratio));
            int vVisibleRows = itemMenuGBoxHeight_pxl / orderDGV.RowTemplate.Height;
            int Quantity = 1;
            int rowIndex = 0; 

            if (orderDGV.RowCount == 0)
            {
                Menu_subBuildOrderDGV.buildFirstOrderDGV(orderDGV, vVisibleRows);
                rowIndex = orderDGV.RowCount - 1;
            }
            else
            {
                bool foundItemWithId = false; 
                for (int i = 0; i < orderDGV.RowCount; i++)
                {
                    // ItemName is written below as "500. " plus the scan, so the part after the
                    // first dot, trimmed, is the scanned text; a match means a repeat scan, whose
                    // quantity is raised by one instead of adding a row.
                    if (orderDGV.Rows[i].Cells["ItemName"].Value.ToString().Split('.')[1].Trim() == scanString.Trim())
                    {
                        foundItemWithId = true; 
                        Quantity = Convert.ToInt16(orderDGV.Rows[i].Cells["Quanity"].Value.ToString());
                        Quantity++;
                        rowIndex = i; 
                        break;                         
                    }
                }
                if (!foundItemWithId)
                {
                    // No matching row was found, so after this call the last row is the one filled
                    // below.
                    Menu_subBuildOrderDGV.buildFirstOrderDGV(orderDGV, vVisibleRows);
                    rowIndex = orderDGV.RowCount - 1;
                }
            }

            orderDGV.Visible = true;
            // Splits the panel width, less the scrollbar, into seven equal units; Customize takes
            // two of them.
            int width = (itemPanel.Width - SystemInformation.VerticalScrollBarWidth) / 7;
            orderDGV.Columns["MenuID"].Width = width;
            orderDGV.Columns["MenuID"].Visible = false;
            orderDGV.Columns["OrderType"].Width = width;
            orderDGV.Columns["Quanity"].Width = width;
            orderDGV.Columns["Size"].Width = width;
            orderDGV.Columns["ItemName"].Width = width;
            orderDGV.Columns["Customize"].Width = 2 * width;

            if (isForKiosk)
            {
                orderDGV.Columns["ItemInfo"].Width = width;
            }

            orderDGV.Columns["Remove"].Width = width;
            int DGV_Xsize = itemPanel.Width - SystemInformation.VerticalScrollBarWidth;
            int DGV_Ysize = itemPanel.Height - 7 * availableItemHeight_ratio;
            orderDGV.Size = new Size(DGV_Xsize, DGV_Ysize);
            
            string id = "500";

            // Every scanned item gets the fixed menu id "500,1".
            String thisMenuID = id + "," + 1; 

            orderDGV.Rows[rowIndex].Cells["MenuID"].Value = thisMenuID;
            orderDGV.Rows[rowIndex].Cells["Quanity"].Value = Quantity.ToString();
            orderDGV.Rows[rowIndex].Cells["Size"].Value = priceStr;
            orderDGV.Rows[rowIndex].Cells["ItemName"].Value = id + ". " + scanString;
            orderDGV.Rows[rowIndex].Cells["Customize"].Value = "No: \r\n" +
                                                        "Extra: \r\n" + "Special Note: \r\n";

            totalCostDef result;
            result = Checkout_utilities.estimate_DGVtotals(orderDGV);

            // The grand total is summed here from the three estimated parts; C2 formats each
            // amount as currency for the current culture.
            OkBtn.Text = "order " + result.totalAmount.ToString("C2") + "\r\nTax " + result.totalSaleTax.ToString("C2") +
                                               "\r\nCCard Fee " + result.totalCreditCardFee.ToString("C2") +
                                               "\r\nTotal " + (result.totalAmount + result.totalSaleTax + result.totalCreditCardFee).ToString("C2");
        }
    }
}
