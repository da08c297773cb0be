/*
 * Reads a grid cell as a number, falling back to -1 and resetting the cell to "0" when it holds
 * nothing parseable; it also drops the last character of a string.
 */
using System;
using System.Windows.Forms;

namespace POSRest
{
    class TicketLog_Handler
    {
        public DataGridViewCell TicketLogDGVCellSelected;
        public TextBox communityTipsTxtB; ////A060521

        private Utilities Utilities = new Utilities();

        ////--A050521--
        public double convertStr2Num(DataGridViewCell dCell)
        {
            // -1 is the failure result: a null cell, or text such as "abc" that does not parse as
            // a double, gives -1 and leaves "0" in the cell.
            double val = -1;

            if (dCell.Value != null)
            {
                string st = dCell.Value.ToString();
                if (!(double.TryParse(dCell.Value.ToString(), out val)))
                {
                    val = -1;
                    dCell.Value = "0";
                }
                }
            else
            {
                val = -1;
                dCell.Value = "0";
            }
            return val;
        }

        string TrimLast(string s)
        { 
            // Math.Max keeps a zero-length input from producing a negative length, so it comes
            // back zero-length instead of throwing.
            return s.Substring(0, Math.Max(0, s.Length - 1));
        }
    }
}
