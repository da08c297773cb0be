/*
 * Lays out a numeric keypad inside a panel. It reads the panel's width and Btn0's current Left and
 * Top, derives one column width and a fixed 75-pixel row height, and places the fourteen given
 * buttons in a grid of three columns and five rows. It then resizes the panel so the grid sits
 * inside it, with Btn0's offsets used as the outer margins. Btn0 must already be positioned and
 * the panel already sized before the call, because both are read before anything is changed.
 */
using System.Windows.Forms;
using System.Drawing;

namespace POSRest
{
    /// <summary>
    /// Holds no state; the method changes only the controls passed to it.
    /// </summary>
    class numPadButtons
    {
        /// <summary>
        /// Digits fill rows from the top: 0-1-2, 3-4-5, 6-7-8. The fourth row is 9, decimal point
        /// and backspace. The last row is Neg and a reset button that is two columns wide.
        /// </summary>
        public void configPannelNumbPad(Panel panelNumPad, Button BtnNeg, Button BtnReset, Button BtnClr, Button BtnDP, Button Btn9, Button Btn8, Button Btn7, Button Btn6, Button Btn5, Button Btn4, Button Btn3, Button Btn2, Button Btn1, Button Btn0)
        {
            int margenDentro = 5;
            // Three columns share what is left after Btn0's left offset and two 5-pixel gaps, and
            // integer division drops any remainder. For example, a width of 300 with Left 10 gives
            // (300 - 10 - 10) / 3 = 93.
            int weigthBtn = (panelNumPad.Width - Btn0.Left - margenDentro * 2) / 3;
            int heightBtn = 75;
            // Two columns plus the gap between them, so the wide button lines up with the grid
            // edges.
            int weigthBtn2 = weigthBtn * 2 + margenDentro;

            // Each group of variables holds one row's top and its three column lefts. The digit in
            // a variable's name does not match the button placed there; for example, top7 is the
            // third row and top0 the fourth.
            int top = Btn0.Top; int left = Btn0.Left;
            int left2 = left + margenDentro + weigthBtn; int left3 = left2 + margenDentro + weigthBtn;
            int top4 = top + margenDentro + heightBtn; int left4 = left; int left5 = left4 + margenDentro + weigthBtn; int left6 = left5 + margenDentro + weigthBtn;
            int top7 = top4 + margenDentro + heightBtn; int left7 = left; int left8 = left7 + margenDentro + weigthBtn; int left9 = left8 + margenDentro + weigthBtn;
            int top0 = top7 + margenDentro + heightBtn; int left0 = left; int leftdt = left0 + margenDentro + weigthBtn; int leftClr = leftdt + margenDentro + weigthBtn;
            int topNeg = top0 + margenDentro + heightBtn; int leftNeg = left; int leftReset = leftNeg + margenDentro + weigthBtn;

            // The panel is sized from the grid plus Btn0's offset on both sides. With 93, 10 and
            // 10 this is 279 + 10 + 20 = 309 wide and 375 + 20 + 20 = 415 tall. The width can
            // differ from the one read at the start, and a later call starts from the new width.
            int numerox = weigthBtn * 3 + margenDentro * 2 + left * 2;
            int numeroy = heightBtn * 5 + margenDentro * 4 + top * 2;
            panelNumPad.Size = new Size(numerox, numeroy);

            BtnNeg.Font = new Font("Microsoft Sans Serif", (float)8.1, FontStyle.Bold);
            // Bottom-left cell. Tab order runs 0 to 9 for the digits, then the decimal point,
            // backspace, reset and Neg at 13.
            BtnNeg.Location = new Point(leftNeg, topNeg); BtnNeg.Margin = new Padding(3, 2, 3, 2); BtnNeg.Name = "BtnNeg"; BtnNeg.Size = new Size(weigthBtn, heightBtn); BtnNeg.TabIndex = 13; BtnNeg.Text = "Neg(-)"; BtnNeg.UseVisualStyleBackColor = true;
            BtnReset.Font = new Font("Microsoft Sans Serif", (float)8.1, FontStyle.Bold);
            // Starts in the second column of the bottom row and covers the second and third
            // columns.
            BtnReset.Location = new Point(leftReset, topNeg); BtnReset.Margin = new Padding(3, 2, 3, 2); BtnReset.Name = "BtnReset"; BtnReset.Size = new Size(weigthBtn2, heightBtn); BtnReset.TabIndex = 12; BtnReset.Text = "CLR";
            BtnReset.UseVisualStyleBackColor = true;
            BtnClr.Font = new Font("Microsoft Sans Serif", (float)8.1, FontStyle.Bold);
            BtnClr.Location = new Point(leftClr, top0); BtnClr.Margin = new Padding(3, 2, 3, 2); BtnClr.Name = "BtnClr"; BtnClr.Size = new Size(weigthBtn, heightBtn); BtnClr.TabIndex = 11; BtnClr.Text = "<<";
            BtnClr.UseVisualStyleBackColor = true;

            // Uses a larger font than the other buttons, at 18 instead of 8.1.
            BtnDP.Font = new Font("Microsoft Sans Serif", (float)18, FontStyle.Bold);
            BtnDP.Location = new Point(leftdt, top0); BtnDP.Margin = new Padding(3, 2, 3, 2); BtnDP.Name = "BtnDP"; BtnDP.Size = new Size(weigthBtn, heightBtn); BtnDP.TabIndex = 10; BtnDP.Text = ".";
            BtnDP.UseVisualStyleBackColor = true;
            Btn9.Font = new Font("Microsoft Sans Serif", (float)8.1, FontStyle.Bold);
            // First column of the fourth row.
            Btn9.Location = new Point(left0, top0); Btn9.Margin = new Padding(3, 2, 3, 2); Btn9.Name = "Btn9"; Btn9.Size = new Size(weigthBtn, heightBtn); Btn9.TabIndex = 9; Btn9.Text = "9";
            Btn9.UseVisualStyleBackColor = true;

            Btn8.Font = new Font("Microsoft Sans Serif", (float)8.1, FontStyle.Bold);
            // Third column of the third row.
            Btn8.Location = new Point(left9, top7); Btn8.Margin = new Padding(3, 2, 3, 2); Btn8.Name = "Btn8"; Btn8.Size = new Size(weigthBtn, heightBtn); Btn8.TabIndex = 8; Btn8.Text = "8";
            Btn8.UseVisualStyleBackColor = true;

            Btn7.Font = new Font("Microsoft Sans Serif", (float)8.1, FontStyle.Bold);
            Btn7.Location = new Point(left8, top7); Btn7.Margin = new Padding(3, 2, 3, 2); Btn7.Name = "Btn7"; Btn7.Size = new Size(weigthBtn, heightBtn); Btn7.TabIndex = 7; Btn7.Text = "7";
            Btn7.UseVisualStyleBackColor = true;

            Btn6.Font = new Font("Microsoft Sans Serif", (float)8.1, FontStyle.Bold);
            Btn6.Location = new Point(left7, top7); Btn6.Margin = new Padding(3, 2, 3, 2); Btn6.Name = "Btn6"; Btn6.Size = new Size(weigthBtn, heightBtn); Btn6.TabIndex = 6; Btn6.Text = "6";
            Btn6.UseVisualStyleBackColor = true;

            Btn5.Font = new Font("Microsoft Sans Serif", (float)8.1, FontStyle.Bold);
            Btn5.Location = new Point(left6, top4); Btn5.Margin = new Padding(3, 2, 3, 2); Btn5.Name = "Btn5"; Btn5.Size = new Size(weigthBtn, heightBtn); Btn5.TabIndex = 5; Btn5.Text = "5";
            Btn5.UseVisualStyleBackColor = true;

            Btn4.Font = new Font("Microsoft Sans Serif", (float)8.1, FontStyle.Bold);
            Btn4.Location = new Point(left5, top4); Btn4.Margin = new Padding(3, 2, 3, 2); Btn4.Name = "Btn4"; Btn4.Size = new Size(weigthBtn, heightBtn); Btn4.TabIndex = 4; Btn4.Text = "4";
            Btn4.UseVisualStyleBackColor = true;

            Btn3.Font = new Font("Microsoft Sans Serif", (float)8.1, FontStyle.Bold);
            Btn3.Location = new Point(left4, top4); Btn3.Margin = new Padding(3, 2, 3, 2); Btn3.Name = "Btn3"; Btn3.Size = new Size(weigthBtn, heightBtn); Btn3.TabIndex = 3; Btn3.Text = "3";
            Btn3.UseVisualStyleBackColor = true;

            Btn2.Font = new Font("Microsoft Sans Serif", 8.1F, FontStyle.Bold);
            Btn2.Location = new Point(left3, top); Btn2.Margin = new Padding(3, 2, 3, 2); Btn2.Name = "Btn2"; Btn2.Size = new Size(weigthBtn, heightBtn); Btn2.TabIndex = 2; Btn2.Text = "2";
            Btn2.UseVisualStyleBackColor = true;

            Btn1.Font = new Font("Microsoft Sans Serif", 8.1F, FontStyle.Bold);
            Btn1.Location = new Point(left2, top); Btn1.Margin = new Padding(3, 2, 3, 2); Btn1.Name = "Btn1"; Btn1.Size = new Size(weigthBtn, heightBtn); Btn1.TabIndex = 1; Btn1.Text = "1";
            Btn1.UseVisualStyleBackColor = true;

            Btn0.Font = new Font("Microsoft Sans Serif", 8.1F, FontStyle.Bold);
            // Btn0 gets back the same location it was read from, so the whole grid is anchored to
            // where Btn0 already was.
            Btn0.Location = new Point(left, top); Btn0.Margin = new Padding(3, 2, 3, 2); Btn0.Name = "Btn0"; Btn0.Size = new Size(weigthBtn, heightBtn); Btn0.TabIndex = 0; Btn0.Text = "0";
            Btn0.UseVisualStyleBackColor = true;

        }
        }
    }
