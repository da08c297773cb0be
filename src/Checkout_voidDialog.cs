using System;
using System.Windows.Forms;

namespace POSRest
{
    class Checkout_voidDialog
    {
        /// <summary>
        /// Voids every "Credit Card" row. It keeps the old amounts in ServiceType as "VOID
        /// &lt;amount&gt;, &lt;tip&gt;", zeroes Amount and TipAmount, and returns charged plus
        /// tips. E.g. 20 with a 3 tip and 10 with no tip return 33. On error, rows already voided
        /// stay zeroed and 0 is returned.
        /// </summary>
        public double build_voidDGV(DataGridView dataGridViewMainDisplay)
        {
            double totalAmount = 0;
            try
            {
                double totalTipAmount = 0.0, totalChargedAmount = 0.0;
                // Loop thru dataGridViewMainDisplay to add up the charged and tip amounts
                // of the credit card rows.
                if (dataGridViewMainDisplay.RowCount > 0)
                {
                    int voidCount = dataGridViewMainDisplay.Rows.Count;
                    for (int voidRowC = 0; voidRowC < voidCount; voidRowC++)
                    {
                        if (dataGridViewMainDisplay.Rows[voidRowC].Cells["PayType"].Value.ToString().Trim() == "Credit Card")
                        {
                            string chargedAmount = dataGridViewMainDisplay.Rows[voidRowC].Cells["Amount"].Value.ToString().Trim();
                            string tipAmount = dataGridViewMainDisplay.Rows[voidRowC].Cells["TipAmount"].Value.ToString().Trim();
                            totalChargedAmount += Convert.ToDouble(chargedAmount);
                            totalTipAmount += Convert.ToDouble(tipAmount);
                            // Back up the charged amount of the canceled ticket in the
                            // service column and make it zero.
                            dataGridViewMainDisplay.Rows[voidRowC].Cells["ServiceType"].Value =
                                     "VOID " + chargedAmount + ", " + tipAmount;
                            // Zeroed only after ServiceType is written. A second run returns 0 and
                            // rewrites ServiceType as "VOID 0, 0".
                            dataGridViewMainDisplay.Rows[voidRowC].Cells["Amount"].Value = "0";
                            dataGridViewMainDisplay.Rows[voidRowC].Cells["TipAmount"].Value = "0";
                        }
                    }  // End of for (int voidRowC = 0; 
                    totalAmount = totalTipAmount + totalChargedAmount;
                } // end of if (dataGridViewMainDisplay.RowCount > 0) 
            }
            catch (Exception er)
            {
                MessageBox.Show("Error : " + er);
            }
            return totalAmount;
        }

    }
}
