/*
 * Enables or disables a button and sets its back color. It also enables or disables a grid and
 * recolors its rows: all light gray when disabled, alternating white and light gray when enabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace POSRest
{
    class Checkout_enable
    {
        public void button_enable(Button button, Boolean enableFlag, Color backColorName)
        {
          
            button.Enabled = enableFlag;
            button.BackColor = backColorName;

        }
        public void DGV_enable(DataGridView dgv, Boolean enableDisable)
        {
            dgv.Enabled = enableDisable;
            // Per-row DefaultCellStyle colors take precedence over the grid's RowsDefaultCellStyle
            // and AlternatingRowsDefaultCellStyle, so these colors hide the colors set by
            // changeCheckoutDVG_displayStatus.
            if (enableDisable == false)//disable
            {

                for (int i = 0; i < dgv.RowCount; i++)
                {
                    dgv.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                }

            }
            else//enable
            {
                for (int i = 0; i < dgv.RowCount; i++)
                {
                     // Even indexes are white and odd ones light gray, so row 0 is always white.
                     if ((i % 2) == 0)
                    {
                        dgv.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                     else
                    {
                        dgv.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                    }
                }
            }

        }
    }
}
