/*
 * Builds full-screen modal keypads on the fly and returns what the user entered. Each public entry
 * method creates a new Form sized to the primary screen and lays out a title, a text box and a 0–9
 * key grid at pixel positions computed from a few width, height and gap values. Every key is wired
 * through a lambda to one of the shared click helpers, and the method then blocks in ShowDialog.
 * The helpers receive the target TextBox as an argument rather than reading fields, so the class
 * keeps no state between calls. The text methods return the box text when the dialog ends with OK
 * and the caller's own string otherwise; payCash_Dialog instead fills and returns a
 * checkOutPayCashSelectDef holding a tip amount and a cancel flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace POSRest
{
    /// <summary>
    /// Declares no fields: each call builds, shows and abandons its own form, so one instance can
    /// serve any number of calls in any order.
    /// </summary>
    class NumPadForm
    {


        /// <summary>
        /// Shows a numeric keypad preloaded with inStr and returns the edited text on OK, or inStr
        /// unchanged on any other result. When dispAllBtnFlag is true, an extra full-width key
        /// labelled All appears under the grid, and the OK/Cancel row moves down one row to make
        /// room for it.
        /// </summary>
        public string NumPadForm_Entry(string title, string inStr, bool dispAllBtnFlag)
        {
            //
            // input display number
            //          inStr = input number
            //          title = title
            //
            string tempStr = inStr;

            //Canvas for Form
            Form numPadForm = new Form();
            int nScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            int nScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            // The client area takes the full primary-screen bounds. The outer Width, read below
            // for centering, also includes whatever frame the form has at this point, because the
            // border style is only set just before the dialog is shown.
            numPadForm.ClientSize = new System.Drawing.Size(nScreenWidth, nScreenHeight);

            //declear to each parts   
            Button btnOk = new Button();      //Ok button
            Button btnCancel = new Button();  //Cancel button
            Label lblTitle = new Label();     //Title label
            TextBox tbxStr = new TextBox();   //Input and Result String
            // btnAll is created and configured in every call, but it is only added to the form
            // when dispAllBtnFlag is true; otherwise it is never displayed.
            Button btnAll = new Button();     //Key '0'~'9' ,'.' ,'<<','CE'
            Button btnReset = new Button();
            Button btnClr = new Button();
            Button btn9 = new Button();
            Button btn8 = new Button();
            Button btn7 = new Button();
            Button btn6 = new Button();
            Button btn5 = new Button();
            Button btn4 = new Button();
            Button btn3 = new Button();
            Button btn2 = new Button();
            Button btn1 = new Button();
            Button btn0 = new Button();

            //
            //not all size
            numPadForm.Controls.AddRange(new Control[] { lblTitle, tbxStr, btnReset, btnClr,
                       btn9, btn8, btn7, btn6, btn5, btn4, btn3, btn2, btn1, btn0,
        });
            // Adding btnAll here rather than at layout time lets the layout code below position it
            // unconditionally; a control that was never added is simply not drawn.
            if (dispAllBtnFlag) { //all size
                numPadForm.Controls.AddRange(new Control[] {
                           btnAll,  });
            }

            //for fixed size screen
            int gap = 5;
            // Grid metrics in pixels: keys are wBig wide and wSmall tall, separated by gap. Three
            // columns therefore take 3*150 + 2*5 = 460 pixels, the same width as the title label
            // and the text box.
            int wBig = 150;
            int wSmall = 100;
            // A single 14-point bold font object is shared by every key and by the OK/Cancel
            // buttons.
            System.Drawing.Font keyfont16 = new System.Drawing.Font("Microsoft Sans Serif", 14, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            //
            //title    
            lblTitle.Top = numPadForm.Top + 100;
            lblTitle.Width = (3 * wBig) + (2 * gap);
            lblTitle.Height = 100;
            // Centres the block on the form. With a form 1920 wide, Left = 960 - (450 + 20) / 2 =
            // 960 - 235 = 725. The width uses two gaps while this offset uses four, so the block's
            // centre sits 5 pixels left of the form's centre.
            lblTitle.Left = (numPadForm.Width / 2) - ((3 * wBig + 4 * gap) / 2);
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitle.Text = title;

            //
            //number buttons and delete button
            tbxStr.Top = lblTitle.Bottom + gap * 3;
            tbxStr.Width = (3 * wBig) + (2 * gap);
            tbxStr.Height = 100;
            tbxStr.Left = (numPadForm.Width / 2) - ((3 * wBig + 4 * gap) / 2);
            tbxStr.Font = new System.Drawing.Font("Microsoft Sans Serif", 18, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            tbxStr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Preloading inStr lets the user extend or trim the existing value with the keys
            // instead of starting from an empty box.
            tbxStr.Text = inStr;

            //
            //0 1 2
            //3 4 5
            //6 7 8
            //9 << CLR
            //All

            btn0.Left = (numPadForm.Width / 2 - ((3 * wBig + 4 * gap) / 2));
            btn0.Top = tbxStr.Bottom + gap;
            int T1 = btn0.Top;
            int L1 = btn0.Left;
            // Column lefts step by one key width plus the gap: L2 = L1 + 155 and L3 = L1 + 310
            // with the values above.
            int L2 = L1 + gap + wBig;
            int L3 = L2 + gap + wBig;
            // Row tops step by key height plus gap, 105 pixels each. T5 is the All row, and T6 is
            // the row below it, which the OK/Cancel buttons use when All is shown.
            int T2 = T1 + gap + wSmall;
            int T3 = T2 + gap + wSmall;
            int T4 = T3 + gap + wSmall;
            int T5 = T4 + gap + wSmall;
            int T6 = T5 + gap + wSmall;

            // L4–L13 repeat the same three column positions for each row (L4, L7, L10 and L13 all
            // equal L1, and so on), so every row shares one column grid.
            int L4 = L1;
            int L5 = L4 + gap + wBig;
            int L6 = L5 + gap + wBig;
            int L7 = L1;
            int L8 = L7 + gap + wBig;
            int L9 = L8 + gap + wBig;
            int L10 = L1;
            int L11 = L10 + gap + wBig;
            int L12 = L11 + gap + wBig;
            int L13 = L1;

            //
            //All Button            
            btnAll.Font = keyfont16; btnAll.Location = new System.Drawing.Point(L13, T5); btnAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnAll.Name = "BtnAll"; btnAll.Size = new System.Drawing.Size(tbxStr.Width, wSmall);
            btnAll.TabIndex = 13; btnAll.Text = "All"; btnAll.UseVisualStyleBackColor = true;
            // Pressing All replaces the whole text with the word All rather than appending to it,
            // so on OK the caller receives that literal string.
            btnAll.Click += new EventHandler((sender, EventArgs) => BtnAll_Click(sender, EventArgs, tbxStr, "All"));

            //
            //Reset Button            
            btnReset.Font = keyfont16;
            // CLR is the right-hand key of the fourth row (L12, T4). It empties the box, or only
            // beeps if the box is already empty.
            btnReset.Location = new System.Drawing.Point(L12, T4); btnReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnReset.Name = "BtnReset"; btnReset.Size = new System.Drawing.Size(wBig, wSmall);
            btnReset.TabIndex = 12; btnReset.Text = "CLR"; btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += new EventHandler((sender, EventArgs) => BtnReset_Click(sender, EventArgs, tbxStr));

            //
            //back Delete Button
            btnClr.Font = keyfont16;
            // The << key sits in the middle of the fourth row and removes one character from the
            // end through BtnClr_Click.
            btnClr.Location = new System.Drawing.Point(L11, T4); btnClr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnClr.Name = "BtnClr"; btnClr.Size = new System.Drawing.Size(wBig, wSmall);
            btnClr.TabIndex = 11; btnClr.Text = "<<"; btnClr.UseVisualStyleBackColor = true;
            // Each lambda captures this call's tbxStr, so a key press only ever changes the text
            // box of the dialog that created it.
            btnClr.Click += new EventHandler((sender, EventArgs) => BtnClr_Click(sender, EventArgs, tbxStr));

            //
            //line 3 
            btn9.Font = keyfont16;
            // 9 occupies the first column of the fourth row, to the left of << and CLR.
            btn9.Location = new System.Drawing.Point(L10, T4); btn9.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn9.Name = "Btn9"; btn9.Size = new System.Drawing.Size(wBig, wSmall);
            btn9.TabIndex = 9; btn9.Text = "9"; btn9.UseVisualStyleBackColor = true;
            // Digit keys append their digit through Btn_Click. On an empty box, 1 then 2 gives 12,
            // and 0 then 5 gives 05.
            btn9.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "9"));

            // The third row holds 6, 7 and 8 from left to right; 8 is at L9 and 7 at L8.
            btn8.Font = keyfont16; btn8.Location = new System.Drawing.Point(L9, T3); btn8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn8.Name = "Btn8"; btn8.Size = new System.Drawing.Size(wBig, wSmall);
            btn8.TabIndex = 8; btn8.Text = "8"; btn8.UseVisualStyleBackColor = true;
            btn8.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "8"));

            btn7.Font = keyfont16; btn7.Location = new System.Drawing.Point(L8, T3); btn7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn7.Name = "Btn7"; btn7.Size = new System.Drawing.Size(wBig, wSmall);
            btn7.TabIndex = 7; btn7.Text = "7"; btn7.UseVisualStyleBackColor = true;
            btn7.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "7"));

            //
            //line 2
            btn6.Font = keyfont16;
            // 6 begins the third row at (L7, T3), directly above 9.
            btn6.Location = new System.Drawing.Point(L7, T3); btn6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn6.Name = "Btn6"; btn6.Size = new System.Drawing.Size(wBig, wSmall);
            btn6.TabIndex = 6; btn6.Text = "6"; btn6.UseVisualStyleBackColor = true;
            btn6.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "6"));

            btn5.Font = keyfont16;
            // The second row holds 3, 4 and 5; 5 is its right-hand key at L6.
            btn5.Location = new System.Drawing.Point(L6, T2); btn5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn5.Name = "Btn5"; btn5.Size = new System.Drawing.Size(wBig, wSmall);
            btn5.TabIndex = 5; btn5.Text = "5"; btn5.UseVisualStyleBackColor = true;
            btn5.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "5"));

            btn4.Font = keyfont16;
            btn4.Location = new System.Drawing.Point(L5, T2); btn4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn4.Name = "Btn4"; btn4.Size = new System.Drawing.Size(wBig, wSmall);
            btn4.TabIndex = 4; btn4.Text = "4"; btn4.UseVisualStyleBackColor = true;
            btn4.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "4"));

            //
            //line 1
            btn3.Font = keyfont16;
            // 3 begins the second row at (L4, T2), directly below 0.
            btn3.Location = new System.Drawing.Point(L4, T2); btn3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn3.Name = "Btn3"; btn3.Size = new System.Drawing.Size(wBig, wSmall);
            btn3.TabIndex = 3; btn3.Text = "3"; btn3.UseVisualStyleBackColor = true;
            btn3.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "3"));

            btn2.Font = keyfont16;
            // The first row holds 0, 1 and 2; 2 is in the right-hand column at L3.
            btn2.Location = new System.Drawing.Point(L3, T1); btn2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn2.Name = "Btn2"; btn2.Size = new System.Drawing.Size(wBig, wSmall);
            btn2.TabIndex = 2; btn2.Text = "2"; btn2.UseVisualStyleBackColor = true;
            btn2.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "2"));

            btn1.Font = keyfont16;
            btn1.Location = new System.Drawing.Point(L2, T1); btn1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn1.Name = "Btn1"; btn1.Size = new System.Drawing.Size(wBig, wSmall);
            btn1.TabIndex = 1; btn1.Text = "1"; btn1.UseVisualStyleBackColor = true;
            btn1.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "1"));

            //
            //line 0
            btn0.Font = keyfont16;
            // This Location repeats the position computed above from the same L1 and T1, so btn0
            // stays where the grid origin was taken from.
            btn0.Location = new System.Drawing.Point(L1, T1); btn0.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn0.Name = "Btn0"; btn0.Size = new System.Drawing.Size(wBig, wSmall);
            // Tab indices 0–9 follow the digits, then 11 for <<, 12 for CLR and 13 for All.
            btn0.TabIndex = 0; btn0.Text = "0"; btn0.UseVisualStyleBackColor = true;
            btn0.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "0"));

            //
            //OK and Cancel
            btnOk.Text = "OK"; btnOk.Font = keyfont16;
            btnOk.BackColor = System.Drawing.Color.Blue; btnOk.ForeColor = System.Drawing.Color.White;

            btnCancel.Text = "Cancel"; btnCancel.Font = keyfont16;
            btnCancel.BackColor = System.Drawing.Color.Red; btnCancel.ForeColor = System.Drawing.Color.White;

            // Setting DialogResult on a button makes a click on it close the modal form and return
            // that value from ShowDialog, without any Click handler.
            btnOk.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;

            //
            //  Layout drawing
            int nButtonWidth = 200;
            int nButtonHeight = 70;
            int nGapWidth = gap;
            // When All is hidden, the OK/Cancel row takes the All row's slot one gap below T5.
            // When All is shown, it moves to T6 + gap = T5 + 110, below the All key's bottom edge
            // at T5 + 100.
            int nButtonTop = T5 + gap;
            if (dispAllBtnFlag) {
                nButtonTop = T6 + gap;
            }
            int nButtonLeft;

            // Both buttons are 200 wide, with the 5-pixel gap split around the centre. Integer
            // division gives 5/2 = 2, so OK spans centre - 202 to centre - 2 and Cancel spans
            // centre + 2 to centre + 202.
            nButtonLeft = ((numPadForm.Width) / 2) - ((nButtonWidth + nGapWidth / 2));
            btnOk.SetBounds(nButtonLeft, nButtonTop, nButtonWidth, nButtonHeight);

            nButtonLeft = ((numPadForm.Width) / 2) + nGapWidth / 2;
            btnCancel.SetBounds(nButtonLeft, nButtonTop, nButtonWidth, nButtonHeight);

            //Control Add
            numPadForm.Controls.AddRange(new Control[] { btnOk, btnCancel });

            //
            //Display Dialog
            numPadForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            numPadForm.StartPosition = FormStartPosition.CenterParent;
            numPadForm.MinimizeBox = false;
            numPadForm.MaximizeBox = false;
            // CancelButton makes the Esc key act like a click on Cancel, so Esc also ends the
            // dialog with DialogResult.Cancel.
            numPadForm.CancelButton = btnCancel;

            // With ControlBox off, the title bar has no close box, which leaves the OK and Cancel
            // buttons, or Esc, as the ways out on screen.
            numPadForm.ControlBox = false;//close非表示


            //
            if (numPadForm.ShowDialog() == DialogResult.OK)
            {
                // The returned text is whatever the keys produced, which may be empty or the word
                // All; nothing is parsed here.
                tempStr = tbxStr.Text;
            }
            else
            {
                tempStr = inStr;
            }
            return (tempStr);
        }

        //for password
        public string Password_number(string title, string inStr)
        {
            //
            // input display number
            //          inStr = input number
            //          title = title
            //
            string tempStr = inStr;

            //Canvas for Form
            Form numPadForm = new Form();
            int nScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            int nScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            numPadForm.ClientSize = new System.Drawing.Size(nScreenWidth, nScreenHeight);

            //declear to each parts   
            Button btnOk = new Button();      //Ok button
            Button btnCancel = new Button();  //Cancel button
            Label lblTitle = new Label();     //Title label
            TextBox tbxStr = new TextBox();   //Input and Result String
            Button btnAll = new Button(); //Key '0'~'9' ,'.' ,'<<','CE'
            Button btnReset = new Button();
            Button btnClr = new Button();
            Button btn9 = new Button();
            Button btn8 = new Button();
            Button btn7 = new Button();
            Button btn6 = new Button();
            Button btn5 = new Button();
            Button btn4 = new Button();
            Button btn3 = new Button();
            Button btn2 = new Button();
            Button btn1 = new Button();
            Button btn0 = new Button();

            //
            //Add controls to Form            
            numPadForm.Controls.AddRange(new Control[] {
                       lblTitle, tbxStr,  btnReset, btnClr,
                       btn9, btn8, btn7, btn6, btn5, btn4, btn3, btn2, btn1, btn0});

            //
            //for fixed size screen
            int gap10 = 10;
            // The gap here is 10, so columns step by 160 and rows by 110, and the grid is 3*150 +
            // 2*10 = 470 wide.
            int wBig = 150;         int wSmall = 100;
            // 18-point bold, larger than the 14-point key font used in NumPadForm_Entry.
            System.Drawing.Font keyfont16 = new System.Drawing.Font("Microsoft Sans Serif", 18, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            //
            //title    
            lblTitle.Top = numPadForm.Top + 50;
            // The title is sized for four key widths, 4*150 + 2*10 = 620, and centred with Left =
            // centre - (600 + 40) / 2 = centre - 320.
            lblTitle.Width = (4 * wBig) + (2 * gap10);
            lblTitle.Height = 120;
            lblTitle.Left = (numPadForm.Width / 2) - ((4 * wBig + 4 * gap10) / 2);
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitle.Text = title;

            //
            //number buttons and delete button
            tbxStr.Top = lblTitle.Bottom + gap10;
            tbxStr.Width = (3 * wBig) + (2 * gap10);
            tbxStr.Height = 100;
            // With a form 1920 wide, the box starts at 960 - (450 + 40) / 2 = 715 and is 470 wide,
            // exactly spanning the key grid below it.
            tbxStr.Left = (numPadForm.Width / 2) - ((3 * wBig + 4 * gap10) / 2);
            // UseSystemPasswordChar draws each character as the system mask character, while Text
            // still holds the real digits that are returned.
            tbxStr.UseSystemPasswordChar = true;
            tbxStr.Font = new System.Drawing.Font("Microsoft Sans Serif", 18, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // Text is never set from inStr, so the box opens empty, and pressing Done without
            // typing returns an empty string.
            tbxStr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            //
            //0 1 2
            //3 4 5
            //6 7 8
            //9 << CLR

            btn0.Left = (numPadForm.Width / 2 - ((3 * wBig + 4 * gap10) / 2));
            // The grid starts 10 pixels under the text box, and every key is laid out from this
            // T1/L1 origin.
            btn0.Top = tbxStr.Bottom + gap10;
            int T1 = btn0.Top;
            int L1 = btn0.Left;
            int L2 = L1 + gap10 + wBig;
            int L3 = L2 + gap10 + wBig;
            // Rows step 110 pixels. T5 is the first row below the four key rows and is where
            // Cancel and Done are placed.
            int T2 = T1 + gap10 + wSmall;
            int T3 = T2 + gap10 + wSmall;
            int T4 = T3 + gap10 + wSmall;
            int T5 = T4 + gap10 + wSmall;

            int L4 = L1;
            int L5 = L4 + gap10 + wBig;
            int L6 = L5 + gap10 + wBig;
            int L7 = L1;
            int L8 = L7 + gap10 + wBig;
            int L9 = L8 + gap10 + wBig;
            int L10 = L1;
            int L11 = L10 + gap10 + wBig;
            int L12 = L11 + gap10 + wBig;
            int L13 = L1;

            //
            //All Button            
            btnAll.Font = keyfont16; btnAll.Location = new System.Drawing.Point(L13, T5); btnAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnAll.Name = "BtnAll"; btnAll.Size = new System.Drawing.Size(tbxStr.Width, wSmall);
            btnAll.TabIndex = 13; btnAll.Text = "All"; btnAll.UseVisualStyleBackColor = true;
            btnAll.Click += new EventHandler((sender, EventArgs) => BtnAll_Click(sender, EventArgs, tbxStr, "All"));

            //
            //Reset Button            
            btnReset.Font = keyfont16;
            // CLR again takes the right-hand slot of the fourth row and clears the masked box in
            // one press.
            btnReset.Location = new System.Drawing.Point(L12, T4); btnReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnReset.Name = "BtnReset"; btnReset.Size = new System.Drawing.Size(wBig, wSmall);
            btnReset.TabIndex = 12; btnReset.Text = "CLR"; btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += new EventHandler((sender, EventArgs) => BtnReset_Click(sender, EventArgs, tbxStr));

            //
            //back Delete Button
            btnClr.Font = keyfont16;
            // << removes the last hidden character. Because the mask hides the text, this and CLR
            // are the only ways to see that input changed.
            btnClr.Location = new System.Drawing.Point(L11, T4); btnClr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnClr.Name = "BtnClr"; btnClr.Size = new System.Drawing.Size(wBig, wSmall);
            btnClr.TabIndex = 11; btnClr.Text = "<<"; btnClr.UseVisualStyleBackColor = true;
            btnClr.Click += new EventHandler((sender, EventArgs) => BtnClr_Click(sender, EventArgs, tbxStr));

            //
            //line 3 
            btn9.Font = keyfont16;
            btn9.Location = new System.Drawing.Point(L10, T4); btn9.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn9.Name = "Btn9"; btn9.Size = new System.Drawing.Size(wBig, wSmall);
            btn9.TabIndex = 9; btn9.Text = "9"; btn9.UseVisualStyleBackColor = true;
            // Digits append to the masked text exactly as in the other keypads; each lambda passes
            // its own digit string.
            btn9.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "9"));

            btn8.Font = keyfont16; btn8.Location = new System.Drawing.Point(L9, T3); btn8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn8.Name = "Btn8"; btn8.Size = new System.Drawing.Size(wBig, wSmall);
            btn8.TabIndex = 8; btn8.Text = "8"; btn8.UseVisualStyleBackColor = true;
            btn8.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "8"));

            btn7.Font = keyfont16; btn7.Location = new System.Drawing.Point(L8, T3); btn7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn7.Name = "Btn7"; btn7.Size = new System.Drawing.Size(wBig, wSmall);
            btn7.TabIndex = 7; btn7.Text = "7"; btn7.UseVisualStyleBackColor = true;
            btn7.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "7"));

            //
            //line 2
            btn6.Font = keyfont16;
            btn6.Location = new System.Drawing.Point(L7, T3); btn6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn6.Name = "Btn6"; btn6.Size = new System.Drawing.Size(wBig, wSmall);
            btn6.TabIndex = 6; btn6.Text = "6"; btn6.UseVisualStyleBackColor = true;
            btn6.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "6"));

            btn5.Font = keyfont16;
            btn5.Location = new System.Drawing.Point(L6, T2); btn5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn5.Name = "Btn5"; btn5.Size = new System.Drawing.Size(wBig, wSmall);
            btn5.TabIndex = 5; btn5.Text = "5"; btn5.UseVisualStyleBackColor = true;
            btn5.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "5"));

            btn4.Font = keyfont16;
            btn4.Location = new System.Drawing.Point(L5, T2); btn4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn4.Name = "Btn4"; btn4.Size = new System.Drawing.Size(wBig, wSmall);
            btn4.TabIndex = 4; btn4.Text = "4"; btn4.UseVisualStyleBackColor = true;
            btn4.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "4"));

            //
            //line 1
            btn3.Font = keyfont16;
            btn3.Location = new System.Drawing.Point(L4, T2); btn3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn3.Name = "Btn3"; btn3.Size = new System.Drawing.Size(wBig, wSmall);
            btn3.TabIndex = 3; btn3.Text = "3"; btn3.UseVisualStyleBackColor = true;
            btn3.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "3"));

            btn2.Font = keyfont16;
            btn2.Location = new System.Drawing.Point(L3, T1); btn2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn2.Name = "Btn2"; btn2.Size = new System.Drawing.Size(wBig, wSmall);
            btn2.TabIndex = 2; btn2.Text = "2"; btn2.UseVisualStyleBackColor = true;
            btn2.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "2"));

            btn1.Font = keyfont16;
            btn1.Location = new System.Drawing.Point(L2, T1); btn1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn1.Name = "Btn1"; btn1.Size = new System.Drawing.Size(wBig, wSmall);
            btn1.TabIndex = 1; btn1.Text = "1"; btn1.UseVisualStyleBackColor = true;
            btn1.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "1"));

            //
            //line 0
            btn0.Font = keyfont16;
            btn0.Location = new System.Drawing.Point(L1, T1); btn0.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn0.Name = "Btn0"; btn0.Size = new System.Drawing.Size(wBig, wSmall);
            btn0.TabIndex = 0; btn0.Text = "0"; btn0.UseVisualStyleBackColor = true;
            btn0.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "0"));

            //
            //OK and Cancel
            btnOk.Text = "Done"; btnOk.Font = keyfont16;
            btnOk.BackColor = System.Drawing.Color.Blue; btnOk.ForeColor = System.Drawing.Color.White;

            btnCancel.Text = "Cancel"; btnCancel.Font = keyfont16;
            btnCancel.BackColor = System.Drawing.Color.Red; btnCancel.ForeColor = System.Drawing.Color.White;

            //
            //
            btnOk.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;

            //
            //  Layout drawing
            int nButtonWidth = 200;
            // The buttons here are 200 by 100, taller than the 70-pixel buttons in
            // NumPadForm_Entry.
            int nButtonHeight = 100;
            int nGapWidth = gap10;
            // With no All row in this dialog, Cancel and Done sit one gap below T5, the first free
            // row under the keypad.
            int nButtonTop = T5 + gap10;


            int nButtonLeft;

            // nScreenWidth - Width/2 is the horizontal centre when the form width equals the
            // screen width. Subtracting 5 (half the gap) and 200 puts Cancel's right edge 5 pixels
            // left of that centre.
            nButtonLeft = nScreenWidth - (numPadForm.Width / 2) - (int)((0.5 * nGapWidth)) - (int)((1.0 * nButtonWidth));
            btnCancel.SetBounds(nButtonLeft, nButtonTop, nButtonWidth, nButtonHeight);

            // Done starts at Cancel's right edge plus the 10-pixel gap, that is 5 pixels right of
            // centre, mirroring Cancel.
            nButtonLeft = btnCancel.Right + nGapWidth;
            btnOk.SetBounds(nButtonLeft, nButtonTop, nButtonWidth, nButtonHeight);

            //Control Add
            numPadForm.Controls.AddRange(new Control[] { btnOk, btnCancel });

            //
            //Display Dialog
            numPadForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            numPadForm.StartPosition = FormStartPosition.CenterParent;
            numPadForm.MinimizeBox = false;
            numPadForm.MaximizeBox = false;
            // Esc maps to Cancel, which returns DialogResult.Cancel and therefore inStr.
            numPadForm.CancelButton = btnCancel;

            numPadForm.ControlBox = false;//close非表示


            //
            System.Windows.Forms.DialogResult rst = numPadForm.ShowDialog();
            if (rst == DialogResult.Yes) //for password take out
                tempStr = "Take out";
            // Only OK returns the typed digits; every other result reaches the else branch and
            // returns inStr.
            if (rst == DialogResult.OK)
            {
                tempStr = tbxStr.Text;
            }
            else
            {
                tempStr = inStr;
            }
            return (tempStr);
        }

        //for told-number
        public string Table_number(string title, string inStr, bool dispAllBtnFlag)
        {
            //
            // input display number
            //          inStr = input number
            //          title = title
            //
            string tempStr = inStr;

            //Canvas for Form
            Form numPadForm = new Form();
            int nScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            int nScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            numPadForm.ClientSize = new System.Drawing.Size(nScreenWidth, nScreenHeight);

            //declear to each parts   
            Button btnOk = new Button();      //Done button
            Button btnCancel = new Button();  //Cancel button
            Button btnEmpty = new Button();   //Take out button
            Label lblTitle = new Label();     //Title label
            TextBox tbxStr = new TextBox();   //Input and Result String
            Button btnAll = new Button();     //Key '0'~'9' ,'.' ,'<<','CE'
            Button btnReset = new Button();
            Button btnClr = new Button();
            Button btn9 = new Button();
            Button btn8 = new Button();
            Button btn7 = new Button();
            Button btn6 = new Button();
            Button btn5 = new Button();
            Button btn4 = new Button();
            Button btn3 = new Button();
            Button btn2 = new Button();
            Button btn1 = new Button();
            Button btn0 = new Button();

            //
            //not all size
            numPadForm.Controls.AddRange(new Control[] { lblTitle, tbxStr, btnReset, btnClr,
                       btn9, btn8, btn7, btn6, btn5, btn4, btn3, btn2, btn1, btn0,
        });
            // All is added only when requested; it is positioned below in either case, but only
            // drawn when added here.
            if (dispAllBtnFlag)
            { //all size
                numPadForm.Controls.AddRange(new Control[] {
                           btnAll,  });
            }

            //
            //for fixed size screen
            int gap = 10; int wBigger = 150; int wBig = 100;
            System.Drawing.Font keyfont16 = new System.Drawing.Font("Microsoft Sans Serif", 18, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            //
            //title    
            lblTitle.Top = numPadForm.Top + 50;
            // The title is 4*150 + 5*10 = 650 wide and is centred with Left = centre - (600 + 40)
            // / 2 = centre - 320.
            lblTitle.Width = (4 * wBigger) + (5 * gap);
            lblTitle.Height = 120;
            lblTitle.Left = (numPadForm.Width / 2) - ((4 * wBigger + 4 * gap) / 2);
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitle.Text = title;

            //
            //number buttons and delete button
            tbxStr.Top = lblTitle.Bottom + gap;
            // The text box and the grid are both 3*150 + 2*10 = 470 wide and start at centre -
            // 245.
            tbxStr.Width = (3 * wBigger) + (2 * gap);
            tbxStr.Height = 100;
            tbxStr.Left = (numPadForm.Width / 2) - ((3 * wBigger + 4 * gap) / 2);
            tbxStr.Font = new System.Drawing.Font("Microsoft Sans Serif", 18, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // The box is not filled from inStr, so it opens empty on every call.
            tbxStr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            btn0.Left = (numPadForm.Width / 2 - ((3 * wBigger + 4 * gap) / 2));

            btn0.Top = tbxStr.Bottom + gap;

            //
            //0 1 2
            //3 4 5
            //6 7 8
            //9 << CLR
            //All
            int T1 = btn0.Top;
            int L1 = btn0.Left;
            int L2 = L1 + gap + wBigger;
            int L3 = L2 + gap + wBigger;
            int T2 = T1 + gap + wBig;

            int L4 = L1;
            int L5 = L4 + gap + wBigger;
            int L6 = L5 + gap + wBigger;
            int T3 = T2 + gap + wBig;

            int L7 = L1;
            int L8 = L7 + gap + wBigger;
            int L9 = L8 + gap + wBigger;
            int T4 = T3 + gap + wBig;

            int L10 = L1;
            int L11 = L10 + gap + wBigger;
            int L12 = L11 + gap + wBigger;
            int T5 = T4 + gap + wBig;

            int L13 = L1;
            // T6 is used only to place the bottom buttons below the All key when that key is
            // shown.
            int T6 = T5 + gap + wBig;

            //
            //All Button
            btnAll.Font = keyfont16; btnAll.Location = new System.Drawing.Point(L13, T5); btnAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // All spans the 470-pixel box width at row T5 and replaces the text with the word All
            // when pressed.
            btnAll.Name = "BtnAll"; btnAll.Size = new System.Drawing.Size(tbxStr.Width, wBig);
            btnAll.TabIndex = 13; btnAll.Text = "All"; btnAll.UseVisualStyleBackColor = true;
            btnAll.Click += new EventHandler((sender, EventArgs) => BtnAll_Click(sender, EventArgs, tbxStr, "All"));

            //
            //Reset Button
            btnReset.Font = keyfont16; btnReset.Location = new System.Drawing.Point(L12, T4); btnReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // CLR is 150 by 100 at the right of the fourth row, matching the digit keys in this
            // layout.
            btnReset.Name = "BtnReset"; btnReset.Size = new System.Drawing.Size(wBigger, wBig); btnReset.TabIndex = 12;
            btnReset.Text = "CLR"; btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += new EventHandler((sender, EventArgs) => BtnReset_Click(sender, EventArgs, tbxStr));

            //
            //Clear Button
            btnClr.Font = keyfont16;
            btnClr.Location = new System.Drawing.Point(L11, T4); btnClr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnClr.Name = "BtnClr"; btnClr.Size = new System.Drawing.Size(wBigger, wBig);
            btnClr.TabIndex = 11; btnClr.Text = "<<"; btnClr.UseVisualStyleBackColor = true;
            btnClr.Click += new EventHandler((sender, EventArgs) => BtnClr_Click(sender, EventArgs, tbxStr));

            //
            //line 3 
            btn9.Font = keyfont16;
            btn9.Location = new System.Drawing.Point(L10, T4); btn9.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn9.Name = "Btn9"; btn9.Size = new System.Drawing.Size(wBigger, wBig); btn9.TabIndex = 9;
            btn9.Text = "9"; btn9.UseVisualStyleBackColor = true;
            // 9 begins the fourth row at L10, to the left of << and CLR.
            btn9.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "9"));

            btn8.Font = keyfont16; btn8.Location = new System.Drawing.Point(L9, T3); btn8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn8.Name = "Btn8"; btn8.Size = new System.Drawing.Size(wBigger, wBig); btn8.TabIndex = 8;
            btn8.Text = "8"; btn8.UseVisualStyleBackColor = true;
            btn8.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "8"));

            btn7.Font = keyfont16; btn7.Location = new System.Drawing.Point(L8, T3); btn7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn7.Name = "Btn7"; btn7.Size = new System.Drawing.Size(wBigger, wBig); btn7.TabIndex = 7;
            btn7.Text = "7"; btn7.UseVisualStyleBackColor = true;
            btn7.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "7"));

            btn6.Font = keyfont16; btn6.Location = new System.Drawing.Point(L7, T3); btn6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn6.Name = "Btn6"; btn6.Size = new System.Drawing.Size(wBigger, wBig); btn6.TabIndex = 6;
            btn6.Text = "6"; btn6.UseVisualStyleBackColor = true;
            btn6.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "6"));

            //
            //line 2
            btn5.Font = keyfont16;
            btn5.Location = new System.Drawing.Point(L6, T2); btn5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn5.Name = "Btn5"; btn5.Size = new System.Drawing.Size(wBigger, wBig); btn5.TabIndex = 5;
            btn5.Text = "5"; btn5.UseVisualStyleBackColor = true;
            btn5.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "5"));

            btn4.Font = keyfont16; btn4.Location = new System.Drawing.Point(L5, T2); btn4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn4.Name = "Btn4"; btn4.Size = new System.Drawing.Size(wBigger, wBig); btn4.TabIndex = 4;
            btn4.Text = "4"; btn4.UseVisualStyleBackColor = true;
            btn4.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "4"));

            btn3.Font = keyfont16; btn3.Location = new System.Drawing.Point(L4, T2); btn3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn3.Name = "Btn3"; btn3.Size = new System.Drawing.Size(wBigger, wBig); btn3.TabIndex = 3;
            btn3.Text = "3"; btn3.UseVisualStyleBackColor = true;
            btn3.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "3"));

            //
            //line 1
            btn2.Font = keyfont16;
            btn2.Location = new System.Drawing.Point(L3, T1); btn2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn2.Name = "Btn2"; btn2.Size = new System.Drawing.Size(wBigger, wBig); btn2.TabIndex = 2;
            btn2.Text = "2"; btn2.UseVisualStyleBackColor = true;
            btn2.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "2"));

            btn1.Font = keyfont16;
            btn1.Location = new System.Drawing.Point(L2, T1); btn1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn1.Name = "Btn1"; btn1.Size = new System.Drawing.Size(wBigger, wBig); btn1.TabIndex = 1;
            btn1.Text = "1"; btn1.UseVisualStyleBackColor = true;
            btn1.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "1"));

            btn0.Font = keyfont16; btn0.Location = new System.Drawing.Point(L1, T1); btn0.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn0.Name = "Btn0"; btn0.Size = new System.Drawing.Size(wBigger, wBig); btn0.TabIndex = 0;
            btn0.Text = "0"; btn0.UseVisualStyleBackColor = true;
            // Every digit lambda captures this call's tbxStr and its own digit, and all of them
            // feed Btn_Click.
            btn0.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "0"));

            //
            //Done and Cancel
            btnOk.Text = "Done"; btnOk.Font = keyfont16;
            btnOk.BackColor = System.Drawing.Color.Blue; btnOk.ForeColor = System.Drawing.Color.White;

            btnCancel.Text = "Cancel"; btnCancel.Font = keyfont16;
            btnCancel.BackColor = System.Drawing.Color.Red; btnCancel.ForeColor = System.Drawing.Color.White;

            //'for Take out order--------------------------------------------
            btnEmpty.Text = "Take out order"; btnEmpty.Font = keyfont16;
            // The background colour is given as an HTML hex string and converted by
            // ColorTranslator.FromHtml.
            btnEmpty.BackColor = System.Drawing.ColorTranslator.FromHtml("#4ADEDE");//
            btnEmpty.ForeColor = System.Drawing.Color.White;
            // Take out order has no DialogResult, so clicking it only overwrites the box text with
            // Take out and leaves the dialog open; Done must still be pressed for that text to be
            // returned.
            btnEmpty.Click += new EventHandler((sender, EventArgs) => tbxStr.Text = "Take out");

            //
            //
            btnOk.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;

            //
            //  Layout drawing
            int nButtonWidth = 150;
            int nButtonHeight = 100;
            int nGapWidth = gap;
            // Without All, the buttons take the All row's slot at T5 + gap; with All, they move to
            // T6 + gap.
            int nButtonTop = T5 + gap;
            if (dispAllBtnFlag)
            {
                nButtonTop = T6 + gap;
            }
            int nButtonLeft;

            // Cancel starts 1.5 button widths plus half a gap left of centre: centre - 5 - 225 =
            // centre - 230. That places the middle button, Done, from centre - 70 to centre + 80.
            nButtonLeft = nScreenWidth - (numPadForm.Width / 2) - (int)(0.5 * nGapWidth) - (int)(1.5 * nButtonWidth);
            btnCancel.SetBounds(nButtonLeft, nButtonTop, nButtonWidth, nButtonHeight);

            nButtonLeft = btnCancel.Right + nGapWidth;
            btnOk.SetBounds(nButtonLeft, nButtonTop, nButtonWidth, nButtonHeight);

            // Take out order goes to the right of Done, spanning centre + 90 to centre + 240.
            nButtonLeft = btnOk.Right + nGapWidth;
            btnEmpty.SetBounds(nButtonLeft, nButtonTop, nButtonWidth, nButtonHeight);

            //Control Add
            numPadForm.Controls.AddRange(new Control[] { btnOk, btnCancel, btnEmpty });

            //
            //Display Dialog
            numPadForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            numPadForm.StartPosition = FormStartPosition.CenterParent;
            numPadForm.MinimizeBox = false;
            numPadForm.MaximizeBox = false;
            numPadForm.CancelButton = btnCancel;

            numPadForm.ControlBox = false;//close非表示


            //
            System.Windows.Forms.DialogResult dlgResult = numPadForm.ShowDialog();
            if (dlgResult == DialogResult.Yes)
                tempStr = "Take out";
            if (dlgResult == DialogResult.OK)
            {
                // On OK the result is the box text, which may be digits, Take out, All or empty.
                tempStr = tbxStr.Text;
            }
            else
            {
                tempStr = inStr;
            }
            return (tempStr);
        }


        //
        //for Dollar
        public string DollarNumPadForm_Entry(string title, string inStr)
        {
            //
            // input display number
            //          inStr = input number
            //          title = title
            //
            string tempStr = inStr;

            //Canvas for Form
            Form numPadForm = new Form();
            int nScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            int nScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            numPadForm.ClientSize = new System.Drawing.Size(nScreenWidth, nScreenHeight);

            //declear to each parts   
            Button btnOk = new Button();      //Ok button
            Button btnCancel = new Button();  //Cancel button
            Label lblTitle = new Label();     //Title label
            TextBox tbxStr = new TextBox();   //Input and Result String
            Button btnDp = new Button();      //Single point . button
            Button btnReset = new Button();   //Reset button
            Button btnClr = new Button();     //BackSpace button
            Button btn9 = new Button();       //123
            Button btn8 = new Button();       //456
            Button btn7 = new Button();       //789
            Button btn6 = new Button(); Button btn5 = new Button(); Button btn4 = new Button();
            Button btn3 = new Button(); Button btn2 = new Button(); Button btn1 = new Button();
            Button btn0 = new Button();

            //
            //Add controls to Form            
            numPadForm.Controls.AddRange(new Control[] {
                       lblTitle, tbxStr,  btnReset, btnClr,
                       btn9, btn8, btn7, btn6, btn5, btn4, btn3, btn2, btn1, btn0,
                       btnDp });

            //
            //for fixed size screen /// for super Market
            int gap = 5; int wBig = 150; int wSmall = 100;
            System.Drawing.Font keyfont16 = new System.Drawing.Font("Microsoft Sans Serif", 14, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            //    
            //title    
            lblTitle.Top = numPadForm.Top + 50;
            lblTitle.Width = (3 * wBig) + (2 * gap);
            // The title here is only 50 high and starts 50 below the form's Top, so everything
            // below it starts higher than in NumPadForm_Entry.
            lblTitle.Height = 50;
            lblTitle.Left = (numPadForm.Width / 2) - ((3 * wBig + 4 * gap) / 2);
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitle.Text = title;

            //
            //number buttons and delete button
            tbxStr.Top = lblTitle.Bottom + gap;
            tbxStr.Width = (3 * wBig) + (2 * gap);
            tbxStr.Height = 100;
            tbxStr.Left = (numPadForm.Width / 2) - ((3 * wBig + 4 * gap) / 2);
            tbxStr.Font = new System.Drawing.Font("Microsoft Sans Serif", 18, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            tbxStr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            //
            //0 1 2
            //3 4 5
            //6 7 8
            //9 << .
            //CLR

            btn0.Left = (numPadForm.Width / 2 - ((3 * wBig + 4 * gap) / 2));
            // The grid origin is taken from btn0, placed 5 pixels under the text box.
            btn0.Top = tbxStr.Bottom + gap;
            int T1 = btn0.Top;
            int L1 = btn0.Left;
            int L2 = L1 + gap + wBig;
            int L3 = L2 + gap + wBig;
            int T2 = T1 + gap + wSmall;
            int T3 = T2 + gap + wSmall;
            int T4 = T3 + gap + wSmall;
            int T5 = T4 + gap + wSmall;
            // T6 is the row below the full-width CLR row and is where OK and Cancel go.
            int T6 = T5 + gap + wSmall;

            int L4 = L1;
            int L5 = L4 + gap + wBig;
            int L6 = L5 + gap + wBig;
            int L7 = L1;
            int L8 = L7 + gap + wBig;
            int L9 = L8 + gap + wBig;
            int L10 = L1;
            int L11 = L10 + gap + wBig;
            int L12 = L11 + gap + wBig;
            int L13 = L1;

            //
            //Single point            
            btnDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 48, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // The point takes the right-hand slot of the fourth row (L12, T4), which is where CLR
            // sits in the other keypads, and it has zero margin.
            btnDp.Location = new System.Drawing.Point(L12, T4); btnDp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            btnDp.Name = "BtnAll"; btnDp.Size = new System.Drawing.Size(wBig, wSmall);
            btnDp.TabIndex = 13; btnDp.Text = "."; btnDp.UseVisualStyleBackColor = true;
            // BtnDP_Click appends the point in the same way Btn_Click appends a digit, so 12, then
            // the point, then 5 gives 12.5.
            btnDp.Click += new EventHandler((sender, EventArgs) => BtnDP_Click(sender, EventArgs, tbxStr, "."));

            //
            // Reset Button
            btnReset.Font = keyfont16;
            // CLR moves to its own row at T5 and spans the full 460-pixel box width.
            btnReset.Location = new System.Drawing.Point(L13, T5); btnReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnReset.Name = "BtnReset";
            btnReset.Size = new System.Drawing.Size(tbxStr.Width, wSmall); //full width
            btnReset.TabIndex = 12; btnReset.Text = "CLR"; btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += new EventHandler((sender, EventArgs) => BtnReset_Click(sender, EventArgs, tbxStr));

            //
            //back Delete Button
            btnClr.Font = keyfont16;
            // << keeps its middle slot in the fourth row, between 9 and the point.
            btnClr.Location = new System.Drawing.Point(L11, T4); btnClr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnClr.Name = "BtnClr"; btnClr.Size = new System.Drawing.Size(wBig, wSmall);
            btnClr.TabIndex = 11; btnClr.Text = "<<"; btnClr.UseVisualStyleBackColor = true;
            btnClr.Click += new EventHandler((sender, EventArgs) => BtnClr_Click(sender, EventArgs, tbxStr));

            //
            //line 3 
            btn9.Font = keyfont16;
            btn9.Location = new System.Drawing.Point(L10, T4); btn9.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn9.Name = "Btn9"; btn9.Size = new System.Drawing.Size(wBig, wSmall);
            btn9.TabIndex = 9; btn9.Text = "9"; btn9.UseVisualStyleBackColor = true;
            // Digit keys append to this call's tbxStr through Btn_Click.
            btn9.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "9"));

            btn8.Font = keyfont16; btn8.Location = new System.Drawing.Point(L9, T3); btn8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn8.Name = "Btn8"; btn8.Size = new System.Drawing.Size(wBig, wSmall);
            btn8.TabIndex = 8; btn8.Text = "8"; btn8.UseVisualStyleBackColor = true;
            btn8.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "8"));

            btn7.Font = keyfont16; btn7.Location = new System.Drawing.Point(L8, T3); btn7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn7.Name = "Btn7"; btn7.Size = new System.Drawing.Size(wBig, wSmall);
            btn7.TabIndex = 7; btn7.Text = "7"; btn7.UseVisualStyleBackColor = true;
            btn7.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "7"));

            //
            //line 2
            btn6.Font = keyfont16;
            btn6.Location = new System.Drawing.Point(L7, T3); btn6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn6.Name = "Btn6"; btn6.Size = new System.Drawing.Size(wBig, wSmall);
            btn6.TabIndex = 6; btn6.Text = "6"; btn6.UseVisualStyleBackColor = true;
            btn6.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "6"));

            btn5.Font = keyfont16;
            btn5.Location = new System.Drawing.Point(L6, T2); btn5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn5.Name = "Btn5"; btn5.Size = new System.Drawing.Size(wBig, wSmall);
            btn5.TabIndex = 5; btn5.Text = "5"; btn5.UseVisualStyleBackColor = true;
            btn5.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "5"));

            btn4.Font = keyfont16;
            btn4.Location = new System.Drawing.Point(L5, T2); btn4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn4.Name = "Btn4"; btn4.Size = new System.Drawing.Size(wBig, wSmall);
            btn4.TabIndex = 4; btn4.Text = "4"; btn4.UseVisualStyleBackColor = true;
            btn4.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "4"));

            //
            //line 1
            btn3.Font = keyfont16;
            btn3.Location = new System.Drawing.Point(L4, T2); btn3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn3.Name = "Btn3"; btn3.Size = new System.Drawing.Size(wBig, wSmall);
            btn3.TabIndex = 3; btn3.Text = "3"; btn3.UseVisualStyleBackColor = true;
            btn3.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "3"));

            btn2.Font = keyfont16;
            btn2.Location = new System.Drawing.Point(L3, T1); btn2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn2.Name = "Btn2"; btn2.Size = new System.Drawing.Size(wBig, wSmall);
            btn2.TabIndex = 2; btn2.Text = "2"; btn2.UseVisualStyleBackColor = true;
            btn2.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "2"));

            btn1.Font = keyfont16;
            btn1.Location = new System.Drawing.Point(L2, T1); btn1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn1.Name = "Btn1"; btn1.Size = new System.Drawing.Size(wBig, wSmall);
            btn1.TabIndex = 1; btn1.Text = "1"; btn1.UseVisualStyleBackColor = true;
            btn1.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "1"));

            //
            //line 0
            btn0.Font = keyfont16;
            btn0.Location = new System.Drawing.Point(L1, T1); btn0.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btn0.Name = "Btn0"; btn0.Size = new System.Drawing.Size(wBig, wSmall);
            btn0.TabIndex = 0; btn0.Text = "0"; btn0.UseVisualStyleBackColor = true;
            btn0.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, tbxStr, "0"));

            //
            //OK and Cancel
            btnOk.Text = "OK"; btnOk.Font = keyfont16;
            btnOk.BackColor = System.Drawing.Color.Blue; btnOk.ForeColor = System.Drawing.Color.White;

            btnCancel.Text = "Cancel"; btnCancel.Font = keyfont16;
            btnCancel.BackColor = System.Drawing.Color.Red; btnCancel.ForeColor = System.Drawing.Color.White;

            //
            //
            btnOk.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;

            //
            //  Layout drawing
            int nButtonWidth = 200;
            int nButtonHeight = 70;
            int nGapWidth = gap;
            int nButtonTop = T5 + gap;
            // nButtonTop ends up at T6 + gap, one gap below the full-width CLR row at T5.
            nButtonTop = T6 + gap;
            int nButtonLeft;

            // The buttons form the same centred pair as in NumPadForm_Entry: OK starts at centre -
            // 202 and Cancel at centre + 2, each 200 by 70.
            nButtonLeft = ((numPadForm.Width) / 2) - ((nButtonWidth + nGapWidth / 2));
            btnOk.SetBounds(nButtonLeft, nButtonTop, nButtonWidth, nButtonHeight);

            nButtonLeft = ((numPadForm.Width) / 2) + nGapWidth / 2;
            btnCancel.SetBounds(nButtonLeft, nButtonTop, nButtonWidth, nButtonHeight);

            //Control Add
            numPadForm.Controls.AddRange(new Control[] { btnOk, btnCancel });

            //
            //Display Dialog
            numPadForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            numPadForm.StartPosition = FormStartPosition.CenterParent;
            numPadForm.MinimizeBox = false;
            numPadForm.MaximizeBox = false;
            // Esc acts as Cancel, so it returns inStr.
            numPadForm.CancelButton = btnCancel;

            numPadForm.ControlBox = false;//close非表示


            //
            if (numPadForm.ShowDialog() == DialogResult.OK)
            {
                // On OK the box text is returned unparsed and may be empty.
                tempStr = tbxStr.Text;
            }
            else
            {
                tempStr = inStr;
            }
            return (tempStr);

        }

        /// <summary>
        /// Appends numb to the end of the box text. Every digit key shares this helper and differs
        /// only in the numb captured by its lambda; sender and e are not read.
        /// </summary>
        public void Btn_Click(object sender, EventArgs e, TextBox textbox, String numb)
        {
            textbox.Text = textbox.Text + numb;
        }

        //btn 
        public void BtnDP_Click(object sender, EventArgs e, TextBox textbox, String numb)
        {
            // Same append as Btn_Click; calling ToString on the text yields the same string.
            textbox.Text = textbox.Text.ToString() + numb;
        }

        /// <summary>
        /// Replaces the whole text with numb instead of appending, so any earlier input in the box
        /// is discarded.
        /// </summary>
        public void BtnAll_Click(object sender, EventArgs e, TextBox textbox, String numb)
        {
            textbox.Text = numb;
        }

        /// <summary>
        /// Backspace: removes the last character, so 123 becomes 12 and a lone 1 becomes empty.
        /// When the box is already empty, it only beeps.
        /// </summary>
        public void BtnClr_Click(object sender, EventArgs e, TextBox textbox)
        {
            if (!string.IsNullOrEmpty(textbox.Text))
            {
                //if 1 number then clear all
                if (textbox.Text.Length > 1)
                {
                    // Because of the Length > 1 test, this branch always leaves at least one
                    // character; a single character falls to the else branch, which clears the
                    // box.
                    textbox.Text = textbox.Text.Substring(0, textbox.Text.Length - 1);
                }
                else
                {
                    textbox.Text = "";
                }
            }
            else
            {
                // Console.Beep sounds a short tone to signal that there was nothing to delete.
                System.Console.Beep();
            }
        }

        /// <summary>
        /// Clears the whole box in one step. When the box is already empty it beeps instead, like
        /// BtnClr_Click.
        /// </summary>
        public void BtnReset_Click(object sender, EventArgs e, TextBox textbox)
        {
            if (!string.IsNullOrEmpty(textbox.Text))
            {
                textbox.Text = "";
            }
            else
            {
                System.Console.Beep();
            }
        }



        /// <summary>
        /// Pads the form's caption with leading spaces so its text appears roughly centred in the
        /// title bar. Widths are measured with the form's own Font through a Graphics object
        /// obtained from CreateGraphics.
        /// </summary>
        private void centerFormTextPosition(Form form)
        {
            //Define new Font
            Font font = new Font("verdana", 16, FontStyle.Underline, GraphicsUnit.Pixel);

            Graphics e = form.CreateGraphics();
            //Set start position
            double startPos = form.Width / 2 - e.MeasureString(form.Text.Trim(), form.Font).Width / 2;
            // widthov is the measured width of one space, the step used to fill that distance.
            double widthov = (e.MeasureString(" ", form.Font)).Width;

            //Create spaces equal to half the width of Form1
            string spaces = " ";
            // Adds one space per step while another full step still fits. With 5-pixel spaces and
            // startPos 350, the loop runs for i = 0 through 340, that is 69 times, giving 70
            // spaces including the initial one, about 350 pixels.
            for (double i = 0; (i + widthov) < startPos; i = i + widthov)
            {
                spaces = spaces + " ";
            }
            // Trimming first means that calling this again rebuilds the padding from the bare
            // caption instead of stacking more spaces in front.
            form.Text = spaces + form.Text.Trim();
        }

        /// <summary>
        /// Shows a full-screen payment dialog in which the user types cash, gift-card and tip
        /// amounts on one shared keypad, and Check out validates them against total before closing.
        /// The returned checkOutPayCashSelectDef has isCancel false only after a confirmed check
        /// out with non-negative change, and in that case tips holds the entered tip. Pressing
        /// Cancel or Esc sets tips to 0 and isCancel to true.
        /// </summary>
        public checkOutPayCashSelectDef payCash_Dialog(string title, string total, userConfigRecDef userConfig)
        {
            checkOutPayCashSelectDef checkOut_payCash = new checkOutPayCashSelectDef();
            // The defaults describe a cancelled payment, so an exception or a close without a
            // successful check out reports isCancel true.
            checkOut_payCash.tips = 0;
            checkOut_payCash.isCancel = true;

            // activeTextBox is the field the keypad types into. The key lambdas capture this
            // variable rather than its current value, so tapping a field redirects every key to
            // that field. Until a field is tapped, the variable refers to this separate box, which
            // is never added to the form.
            TextBox activeTextBox = new TextBox();
            TextBox cashTextBox = new TextBox();
            TextBox giftCardTextBox = new TextBox();
            TextBox tipsTextBox = new TextBox();
            TextBox changeTextBox = new TextBox();
            // change starts at -1 and is shown in the Change box until Check out computes a real
            // value.
            double change = -1;

            //Canvas for Form
            Form numPadForm = new Form();

            // The try covers building and showing the dialog. An exception is reported in a
            // message box, and the result object is returned in whatever state it has reached.
            try
            {
                int nScreenWidth = Screen.PrimaryScreen.Bounds.Width;
                int nScreenHeight = Screen.PrimaryScreen.Bounds.Height;
                numPadForm.ClientSize = new System.Drawing.Size(nScreenWidth, nScreenHeight);

                //declear to each parts   
                Button btnCancel = new Button();  //Cancel button
                Button btnOk = new Button();      //Ok button
                Label lblCash = new Label();     //Title labe
                Label lblTotal = new Label();
                TextBox totalTextBox = new TextBox();
                Label lblTips = new Label();
                Label lblRetuen = new Label();
                Label lblGiftCard = new Label();

                //Button key
                Button btnDp = new Button();      //Single point . button
                Button btnReset = new Button();
                Button btnClr = new Button();
                Button btn9 = new Button();       //123
                Button btn8 = new Button();       //456
                Button btn7 = new Button();       //789
                Button btn6 = new Button(); Button btn5 = new Button(); Button btn4 = new Button();
                Button btn3 = new Button(); Button btn2 = new Button(); Button btn1 = new Button();
                Button btn0 = new Button();


                //
                //Add controls to Form            
                numPadForm.Controls.AddRange(new Control[] {
                       lblCash, cashTextBox, lblTotal, totalTextBox, lblTips, lblRetuen, changeTextBox, tipsTextBox,
                        lblGiftCard, giftCardTextBox});
                // Keys go on the form in a separate batch after the labels and fields; Check out
                // and Cancel are added last, after layout.
                numPadForm.Controls.AddRange(new Control[] { btnReset, btnClr,
                       btn9, btn8, btn7, btn6, btn5, btn4, btn3, btn2, btn1, btn0, btnDp});

                int gap = 5;
                int keyWidth = 150;
                int keyHeight = 100;
                int txtBoxHeight = 50;
                int buttonWidth = 150;
                int buttonHeight = 100;
                // SMALL shortens the keys and the bottom buttons from 100 to 75 pixels, while the
                // widths and the 50-pixel field height stay the same.
                if (userConfig.MenuDisplaceBtnSize == "SMALL")
                {
                    keyHeight = 75;
                    txtBoxHeight = 50;
                    buttonHeight = 75;
                }
                // Labels are 25 high while the fields beside them are 50 high, and each pair
                // shares the same Top.
                int cmntBtnHeight = 25;

                System.Drawing.Font textkeyfont12 = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                System.Drawing.Font textkeyfont14 = new System.Drawing.Font("Microsoft Sans Serif", 14, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                System.Drawing.Font tbxFontkeyfont18 = new System.Drawing.Font("Microsoft Sans Serif", 18, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                System.Drawing.Font keyfont14 = new System.Drawing.Font("Microsoft Sans Serif", 14, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

                // fullWidth is the key grid width, 3*150 + 2*5 = 460. Each half of a row holds a
                // label and a field: lblWidth = (int)(0.4*230) = 92 and txtBoxWidth = 230 - 92 - 5
                // = 133.
                int fullWidth = 3 * keyWidth + 2 * gap;
                int halfWidth = fullWidth / 2;
                int lblWidth = (int)(0.4 * halfWidth);
                int txtBoxWidth = halfWidth - lblWidth - gap;

                int nButtonLeft;
                int nButtonTop;

                // nColPosition is the running left edge across the first row. It starts where the
                // grid starts (centre - 235) and moves right past each control plus a gap.
                int nColPosition = (numPadForm.Width / 2) - ((3 * keyWidth + 4 * gap) / 2);
                // The first row starts 25 pixels below the form's Top as read at this point,
                // before the dialog is shown.
                int nTopPosition = numPadForm.Top + 5 * gap;

                lblCash.Top = nTopPosition;
                lblCash.Width = lblWidth;
                lblCash.Height = cmntBtnHeight;
                lblCash.Left = nColPosition;
                lblCash.Font = textkeyfont12;
                lblCash.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lblCash.Text = "Cash";

                // The Cash field starts 5 pixels after the 92-wide label.
                nColPosition = lblCash.Right + gap;

                cashTextBox.Top = nTopPosition;
                cashTextBox.Width = txtBoxWidth;
                cashTextBox.Height = txtBoxHeight;
                cashTextBox.Left = nColPosition;
                cashTextBox.Font = tbxFontkeyfont18;
                cashTextBox.Text = "";
                cashTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                // Tapping the Cash field makes it the keypad target. Focus alone does not raise
                // Click, so the focused field and the keypad target can differ.
                cashTextBox.Click += new EventHandler((sender, EventArgs) => activeTextBox = cashTextBox);

                // The Gift card label and field follow on the same row: 92 + 5 + 133 + 5 + 92 + 5
                // + 133 = 465 pixels from the row start.
                nColPosition = cashTextBox.Right + gap;

                lblGiftCard.Top = nTopPosition;
                lblGiftCard.Width = lblWidth;
                lblGiftCard.Height = cmntBtnHeight;
                lblGiftCard.Left = nColPosition;
                lblGiftCard.Font = textkeyfont12;
                lblGiftCard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lblGiftCard.Text = "Gift card";

                giftCardTextBox.Top = lblGiftCard.Top;
                giftCardTextBox.Width = txtBoxWidth;
                giftCardTextBox.Height = txtBoxHeight;
                giftCardTextBox.Left = lblGiftCard.Right + gap;
                giftCardTextBox.Text = "";
                giftCardTextBox.Font = tbxFontkeyfont18;
                giftCardTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                // Tapping the Gift card field routes the keypad to it, replacing whichever field
                // was the target before.
                giftCardTextBox.Click += new EventHandler((sender, EventArgs) => activeTextBox = giftCardTextBox);

                //
                //tips and total cost
                lblTips.Top = lblCash.Bottom + 5 * gap;
                lblTips.Width = lblWidth;
                lblTips.Height = cmntBtnHeight;
                lblTips.Left = lblCash.Left;
                lblTips.Font = textkeyfont12;
                lblTips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lblTips.Text = "Tips";

                tipsTextBox.Top = lblTips.Top;
                tipsTextBox.Width = txtBoxWidth;
                tipsTextBox.Height = txtBoxHeight;
                tipsTextBox.Left = lblTips.Right + gap;
                tipsTextBox.Font = tbxFontkeyfont18;
                tipsTextBox.Text = "";
                tipsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                // Tapping the Tips field makes it the keypad target.
                tipsTextBox.Click += new EventHandler((sender, EventArgs) => activeTextBox = tipsTextBox);

                lblTotal.Top = lblTips.Top;
                lblTotal.Width = lblWidth;
                lblTotal.Height = (int)(1.0 * cmntBtnHeight);
                // Total cost shares the Tips row and takes the right half, as Gift card does in
                // the row above.
                lblTotal.Left = tipsTextBox.Right + gap;
                lblTotal.Font = textkeyfont12;
                lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lblTotal.Text = "Total cost";

                totalTextBox.Top = lblTotal.Top;
                totalTextBox.Width = txtBoxWidth;
                totalTextBox.Height = txtBoxHeight;
                totalTextBox.Left = lblTotal.Right + gap;
                totalTextBox.Font = tbxFontkeyfont18;
                // Shows the caller's total text as given. Check out parses the total argument
                // itself, not this box.
                totalTextBox.Text = total;
                totalTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                // Disabled so the total cannot be edited or selected as a keypad target.
                totalTextBox.Enabled = false;

                // The Change row starts 25 pixels below the Total label, on the same step as the
                // row above.
                lblRetuen.Top = lblTotal.Bottom + 5 * gap;
                lblRetuen.Width = lblWidth;
                lblRetuen.Height = (int)(1.0 * cmntBtnHeight);
                lblRetuen.Left = lblTips.Left;
                lblRetuen.Font = textkeyfont14; lblRetuen.ForeColor = System.Drawing.Color.Red;
                lblRetuen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lblRetuen.Text = "Change";

                changeTextBox.Top = lblRetuen.Top;
                changeTextBox.Width = txtBoxWidth;
                changeTextBox.Height = txtBoxHeight;
                changeTextBox.Left = lblRetuen.Right + gap;
                changeTextBox.Font = tbxFontkeyfont18;
                // The initial -1 is formatted with the current culture.
                changeTextBox.Text = change.ToString();
                changeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                // Disabled: the change is written only by the Check out handler.
                changeTextBox.Enabled = false;

                //
                //0 1 2
                //3 4 5
                //6 7 8
                //9 << .
                //CLR
                btn0.Left = (numPadForm.Width / 2) - ((3 * keyWidth + 4 * gap) / 2);
                // The keypad origin is 25 pixels under the Change label. The layout uses keyWidth
                // and keyHeight, so SMALL mode spaces the rows 80 apart instead of 105.
                btn0.Top = lblRetuen.Bottom + 5 * gap;

                int T1 = btn0.Top;
                int L1 = btn0.Left;
                int L2 = L1 + gap + keyWidth;
                int L3 = L2 + gap + keyWidth;
                int T2 = T1 + gap + keyHeight;
                int T3 = T2 + gap + keyHeight;
                int T4 = T3 + gap + keyHeight;
                int T5 = T4 + gap + keyHeight;
                int T6 = T5 + gap + keyHeight;

                int L4 = L1;
                int L5 = L4 + gap + keyWidth;
                int L6 = L5 + gap + keyWidth;
                int L7 = L1;
                int L8 = L7 + gap + keyWidth;
                int L9 = L8 + gap + keyWidth;
                int L10 = L1;
                int L11 = L10 + gap + keyWidth;
                int L12 = L11 + gap + keyWidth;
                int L13 = L1;

                btnDp.Font = new System.Drawing.Font("Microsoft Sans Serif", 48, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                // The point key takes the right-hand slot of the fourth row, as in
                // DollarNumPadForm_Entry.
                btnDp.Location = new System.Drawing.Point(L12, T4); btnDp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                btnDp.Name = "BtnAll"; btnDp.Size = new System.Drawing.Size(keyWidth, keyHeight);
                btnDp.TabIndex = 13; btnDp.Text = "."; btnDp.UseVisualStyleBackColor = true;
                // Each key passes activeTextBox through its lambda, which reads the captured
                // variable at click time, so the point goes to whichever field was tapped last.
                btnDp.Click += new EventHandler((sender, EventArgs) => BtnDP_Click(sender, EventArgs, activeTextBox, "."));

                // Reset Button
                btnReset.Font = keyfont14;
                btnReset.Location = new System.Drawing.Point(L13, T5); btnReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                btnReset.Name = "BtnReset";
                // CLR spans fullWidth on row T5 and clears only the active field.
                btnReset.Size = new System.Drawing.Size(fullWidth, keyHeight); //full width
                btnReset.TabIndex = 12; btnReset.Text = "CLR"; btnReset.UseVisualStyleBackColor = true;
                btnReset.Click += new EventHandler((sender, EventArgs) => BtnReset_Click(sender, EventArgs, activeTextBox));

                //back Delete Button
                btnClr.Font = keyfont14;
                btnClr.Location = new System.Drawing.Point(L11, T4); btnClr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                btnClr.Name = "BtnClr"; btnClr.Size = new System.Drawing.Size(keyWidth, keyHeight);
                btnClr.TabIndex = 11; btnClr.Text = "<<"; btnClr.UseVisualStyleBackColor = true;
                // << removes the last character of the active field, or beeps if that field is
                // empty.
                btnClr.Click += new EventHandler((sender, EventArgs) => BtnClr_Click(sender, EventArgs, activeTextBox));

                //line 3 
                btn9.Font = keyfont14;
                btn9.Location = new System.Drawing.Point(L10, T4); btn9.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                btn9.Name = "Btn9"; btn9.Size = new System.Drawing.Size(keyWidth, keyHeight);
                btn9.TabIndex = 9; btn9.Text = "9"; btn9.UseVisualStyleBackColor = true;
                // Like every key in this dialog, 9 writes into the field currently held in
                // activeTextBox.
                btn9.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, activeTextBox, "9"));

                btn8.Font = keyfont14; btn8.Location = new System.Drawing.Point(L9, T3); btn8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                btn8.Name = "Btn8"; btn8.Size = new System.Drawing.Size(keyWidth, keyHeight);
                btn8.TabIndex = 8; btn8.Text = "8"; btn8.UseVisualStyleBackColor = true;
                btn8.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, activeTextBox, "8"));

                btn7.Font = keyfont14; btn7.Location = new System.Drawing.Point(L8, T3); btn7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                btn7.Name = "Btn7"; btn7.Size = new System.Drawing.Size(keyWidth, keyHeight);
                btn7.TabIndex = 7; btn7.Text = "7"; btn7.UseVisualStyleBackColor = true;
                btn7.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, activeTextBox, "7"));

                //line 2
                btn6.Font = keyfont14;
                btn6.Location = new System.Drawing.Point(L7, T3); btn6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                btn6.Name = "Btn6"; btn6.Size = new System.Drawing.Size(keyWidth, keyHeight);
                btn6.TabIndex = 6; btn6.Text = "6"; btn6.UseVisualStyleBackColor = true;
                btn6.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, activeTextBox, "6"));

                btn5.Font = keyfont14;
                btn5.Location = new System.Drawing.Point(L6, T2); btn5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                btn5.Name = "Btn5"; btn5.Size = new System.Drawing.Size(keyWidth, keyHeight);
                btn5.TabIndex = 5; btn5.Text = "5"; btn5.UseVisualStyleBackColor = true;
                btn5.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, activeTextBox, "5"));

                btn4.Font = keyfont14;
                btn4.Location = new System.Drawing.Point(L5, T2); btn4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                btn4.Name = "Btn4"; btn4.Size = new System.Drawing.Size(keyWidth, keyHeight);
                btn4.TabIndex = 4; btn4.Text = "4"; btn4.UseVisualStyleBackColor = true;
                btn4.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, activeTextBox, "4"));

                //line 1
                btn3.Font = keyfont14;
                btn3.Location = new System.Drawing.Point(L4, T2); btn3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                btn3.Name = "Btn3"; btn3.Size = new System.Drawing.Size(keyWidth, keyHeight);
                btn3.TabIndex = 3; btn3.Text = "3"; btn3.UseVisualStyleBackColor = true;
                btn3.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, activeTextBox, "3"));

                btn2.Font = keyfont14;
                btn2.Location = new System.Drawing.Point(L3, T1); btn2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                btn2.Name = "Btn2"; btn2.Size = new System.Drawing.Size(keyWidth, keyHeight);
                btn2.TabIndex = 2; btn2.Text = "2"; btn2.UseVisualStyleBackColor = true;
                btn2.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, activeTextBox, "2"));

                btn1.Font = keyfont14;
                btn1.Location = new System.Drawing.Point(L2, T1); btn1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                btn1.Name = "Btn1"; btn1.Size = new System.Drawing.Size(keyWidth, keyHeight);
                btn1.TabIndex = 1; btn1.Text = "1"; btn1.UseVisualStyleBackColor = true;
                btn1.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, activeTextBox, "1"));

                //line 0
                btn0.Font = keyfont14;
                btn0.Location = new System.Drawing.Point(L1, T1); btn0.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                btn0.Name = "Btn0"; btn0.Size = new System.Drawing.Size(keyWidth, keyHeight);
                btn0.TabIndex = 0; btn0.Text = "0"; btn0.UseVisualStyleBackColor = true;
                // 0 appends to the active field, so typing 2, 0, the point and 5 into Cash gives
                // 20.5.
                btn0.Click += new EventHandler((sender, EventArgs) => Btn_Click(sender, EventArgs, activeTextBox, "0"));

                //
                //Check out and Cancel
                btnOk.Text = "Check out"; btnOk.Font = keyfont14;
                btnOk.BackColor = System.Drawing.ColorTranslator.FromHtml("#4681f4");
                btnOk.ForeColor = System.Drawing.Color.White;
                // Runs on every Check out press and may leave the dialog open: after invalid
                // input, when the user answers No, or when the payment falls short.
                btnOk.Click += new EventHandler((sender, EventArgs) =>
                {
                    //fill 0 if empty
                    if (string.IsNullOrEmpty(tipsTextBox.Text))
                    {
                        tipsTextBox.Text = "0";
                    }
                    if (string.IsNullOrEmpty(cashTextBox.Text))
                    {
                        cashTextBox.Text = "0";
                    }
                    if (string.IsNullOrEmpty(giftCardTextBox.Text))
                    {
                        giftCardTextBox.Text = "0";
                    }

                    double tipsAmount, cashAmounnt, giftCardAmount;
                    // TryParse uses the current culture, and || stops at the first failure, so a
                    // bad tips value skips parsing the other two; after the message, the handler
                    // returns and the dialog stays open.
                    if (!double.TryParse(tipsTextBox.Text, out tipsAmount) || !double.TryParse(cashTextBox.Text, out cashAmounnt) || !double.TryParse(giftCardTextBox.Text, out giftCardAmount))
                    {
                        MessageBox.Show("Invalid amount");
                        return;
                    }
                    // The tip is recorded before the change is checked and is reset below if the
                    // payment turns out to be short.
                    checkOut_payCash.tips = tipsAmount;

                    // The sum is done in decimal to avoid binary rounding. With total 20.00, tips
                    // 3, cash 25 and gift card 0, change = (25 + 0) - (20.00 + 3) = 2.
                    // Convert.ToDecimal parses total with the current culture.
                    change = (double)(((decimal)cashAmounnt + (decimal)giftCardAmount) - (Convert.ToDecimal(total) + (decimal)checkOut_payCash.tips));
                    // The change is shown even if the user then declines or the payment is short.
                    changeTextBox.Text = change.ToString();

                    // Answering No leaves the dialog open with the entered values and the computed
                    // change.
                    if (MessageBox.Show("Are you sure you want to check out this order?", "Cancel", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Zero change counts as paid, so an exact payment closes the dialog.
                        if (change >= 0)
                        {
                            checkOut_payCash.isCancel = false;
                            // Closing a modal form without a DialogResult makes ShowDialog return
                            // Cancel, so the OK block after ShowDialog is skipped and isCancel
                            // stays false.
                            numPadForm.Close();
                        }
                        else
                        {
                            MessageBox.Show("Invalid, the amount input was less then (cost + tips)");
                            // A short payment also clears the recorded tip and marks the result
                            // cancelled, but the dialog stays open for another try.
                            checkOut_payCash.tips = 0;
                            checkOut_payCash.isCancel = true;
                        }
                    }
                });
                btnCancel.Text = "Cancel"; btnCancel.Font = keyfont14;
                btnCancel.BackColor = System.Drawing.Color.Red; btnCancel.ForeColor = System.Drawing.Color.White;
                // The Cancel button returns OK from ShowDialog, and the check after ShowDialog
                // treats OK as cancellation.
                btnCancel.DialogResult = DialogResult.OK;

                //
                //  Layout drawing
                int nButtonWidth1 = 8;
                nButtonTop = T5 + gap;
                // The bottom buttons sit 25 pixels below T6, one row below the full-width CLR row.
                nButtonTop = T6 + 5 * gap;

                // With 150-wide buttons, Check out spans centre - 158 to centre - 8 and Cancel
                // spans centre to centre + 150.
                nButtonLeft = ((numPadForm.Width) / 2) - ((int)(1.0 * buttonWidth) + (int)(1.0 * nButtonWidth1));
                btnOk.SetBounds(nButtonLeft, nButtonTop, buttonWidth, buttonHeight);

                nButtonLeft = btnOk.Right + nButtonWidth1;
                btnCancel.SetBounds(nButtonLeft, nButtonTop, buttonWidth, buttonHeight);

                //Control Add
                numPadForm.Controls.AddRange(new Control[] { btnCancel, btnOk });

                //
                //Display Dialog & it is done
                numPadForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                numPadForm.StartPosition = FormStartPosition.CenterParent;
                numPadForm.MinimizeBox = false;
                numPadForm.MaximizeBox = false;
                // CancelButton maps Esc to the Cancel button, so Esc also returns OK and takes the
                // cancellation path.
                numPadForm.CancelButton = btnCancel;

                numPadForm.ControlBox = false;//close

                // Gives the Cash field keyboard focus before the form is shown; it does not change
                // activeTextBox.
                cashTextBox.Focus();
                // ShowDialog blocks until the form closes. An OK result comes from Cancel or Esc
                // and resets the result to cancelled with no tip.
                if (numPadForm.ShowDialog() == DialogResult.OK)
                {
                    checkOut_payCash.tips = 0;
                    checkOut_payCash.isCancel = true;
                }
            }
            catch (Exception error)
            {
                // Concatenating the exception uses its ToString, so the message box shows the
                // exception type, message and stack trace.
                MessageBox.Show("Error :" + error);
            }

            // The result reflects the last handler that ran: a confirmed check out, or the
            // cancelled defaults.
            return checkOut_payCash;
        }

    }
}
