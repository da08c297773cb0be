/*
 * Shows a test window that draws 20 fixed values as red bars. Each bar is a Label whose height is
 * the value, 10 px wide, placed every 15 px from the left, with all tops at y = 100 so the bars
 * grow downward.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace POSRest
{
    internal class Histrogram
    {
        public void Test_histrogram()
        {

            Form form = new Form();  
            form.ClientSize = new Size(500, 300);

            int[] Saleamount = { 62, 77, 61, 94, 75, 82, 86, 83, 64, 84, 68, 82, 72, 71, 85, 66, 61, 79, 81, 73 };
            Label[] D_Label = new Label[Saleamount.Length];

            int barWidth = 10;

            int graphSpace = 5;

            for (int i = 0; i < Saleamount.Length; i++)
            {
                D_Label[i] = new Label();
                D_Label[i].Height = Saleamount[i];
                D_Label[i].Width = barWidth;
                // The step is bar width plus gap, so bar 3 starts at x = 3 × 15 = 45.
                int x = i * (barWidth + graphSpace);
                int y = 100;
                D_Label[i].Location = new Point(x, y);
                D_Label[i].BackColor = Color.Red;
                D_Label[i].AutoSize = false;

                form.Controls.AddRange(new Control[] { D_Label[i] });

                

            }
              
            // Blocks until the test window is closed.
            form.ShowDialog();
            
           


        }

     


    }
}
