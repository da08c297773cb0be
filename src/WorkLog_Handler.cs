/*
 * Parses numeric text from work-log grid cells, resetting invalid cells to "0".
 */
using POSRest.Properties;
using System;
using System.Windows.Forms;

namespace POSRest
{
    class WorkLog_Handler
    {
        Utilities Utilities = new Utilities();
        public System.Windows.Forms.TextBox communityTipsTxtB;
        
        public DataGridViewCell WorkLogDGVCellSelected;

        public double convertStr2Num(DataGridViewCell dCell)
        {
            // Returns the parsed value, or -1 when the cell is null or unparsable; e.g. "2.5"
            // gives 2.5, while "abc" gives -1 and the cell becomes "0".
            double pVal = -1;
            if (dCell.Value != null)
            {
                string strQty = dCell.Value.ToString();

                if (!double.TryParse(dCell.Value.ToString(), out pVal))
                {
                    pVal = -1;                    // wrong value input
                    dCell.Value = "0";
                }
            }
            else
            {
                pVal = -1;                    // wrong value input
                dCell.Value = "0";
            }
            return pVal;
        }


        private string TrimLast(string s)
        {
            // Drops the last character; Math.Max keeps an empty string empty instead of throwing.
            return s.Substring(0, Math.Max(0, s.Length - 1));
        }
    }
}
