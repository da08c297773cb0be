/*
 * Collects a phone number on a screen-sized modal form with an on-screen keypad and returns it.
 * phone_number creates and lays out a title label, a label used as the display, digit buttons,
 * backspace and clear keys, an optional "All" key, and Cancel and Next buttons. Each key's click
 * handler edits the display label's text through the small handler methods at the end. Next
 * returns the text only if Utilities.isPhoneValid accepts it. Cancel or Escape returns the
 * caller's original value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static System.Windows.Forms.AxHost;


namespace POSRest
{
    class PhoneForm
    {
        Utilities Utilities = new Utilities();
        ShowMessage_Dialog ShowMessage_Dialog = new ShowMessage_Dialog();
        /// <summary>
        /// Returns the typed text after a successful Next, or inStr after Cancel or Escape. The
        /// display starts empty rather than showing inStr.
        /// </summary>
        public string phone_number(string title, string inStr, bool dispAllBtnFlag)
        {
            string outStr = inStr;
            Form form = new Form();
            int ScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            int ScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            // The client area is sized to the full primary screen, so the outer form is slightly
            // larger than the screen.
            int width = ScreenWidth; 
            int height = ScreenHeight;
            form.ClientSize = new Size(width, height);

            Button btnSave = new Button();
            Button btnCancel = new Button();
            Label lbl = new Label();
            Label textbox = new Label();
            Button btnAll = new Button();
            Button btnReset = new Button();
            Button btnClr = new Button();
            Button Btn9 = new Button();
            Button Btn8 = new Button();
            Button Btn7 = new Button();
            Button Btn6 = new Button();
            Button Btn5 = new Button();
            Button Btn4 = new Button();
            Button Btn3 = new Button();
            Button Btn2 = new Button();
            Button Btn1 = new Button();
            Button Btn0 = new Button();
            // The "All" key is added only when dispAllBtnFlag is true; all other keys are always
            // present.
            if (dispAllBtnFlag == true)
            {
                form.Controls.AddRange(new Control[] { lbl, textbox, btnReset, btnClr, Btn9, Btn8, Btn7, Btn6, Btn5, Btn4, Btn3, Btn2, Btn1, Btn0, btnAll });
            }
            else
            {
                form.Controls.AddRange(new Control[] { lbl, textbox, btnReset, btnClr, Btn9, Btn8, Btn7, Btn6, Btn5, Btn4, Btn3, Btn2, Btn1, Btn0});
            }
            int gap = 10;
            int w = 150;
            int t = 100;
            Font fnt = new Font("Microsoft Sans Serif", 18, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // The title is 650 wide but centred as if 640 wide. With gap 10 and w 150 it starts
            // 320 left of the form's horizontal middle.
            lbl.Top = form.Top + 50;
            lbl.Width = 4 * w + 5 * gap;
            lbl.Height = 60;
            lbl.Left = form.Width / 2 - (4 * w + 4 * gap) / 2;
            lbl.Font = new Font("Microsoft Sans Serif", 18, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Text = title;

            textbox.Top = lbl.Bottom + gap;
            textbox.Width = 3 * w + 2 * gap;
            textbox.Height = 50;
            // The display is 470 wide (3 × 150 + 2 × 10) and starts 245 left of the middle, the
            // same left edge as the keypad.
            textbox.Left = form.Width / 2 - (3 * w + 4 * gap) / 2;
            textbox.Font = new Font("Microsoft Sans Serif", 18, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            textbox.TextAlign = ContentAlignment.MiddleCenter;
            textbox.BackColor = Color.White;

            int top, left;

            // Btn0 sets the keypad's top-left corner; every other key is placed from the offsets
            // derived from it.
            Btn0.Left = form.Width / 2 - (3 * w + 4 * gap) / 2;
            Btn0.Top = textbox.Bottom + gap;

            // The keypad is three columns 160 apart and rows 110 apart. Row one holds 0, 1, 2; row
            // two 3, 4, 5; row three 6, 7, 8; and row four 9, "<<", CLR. top4 and top5 are the
            // fifth and sixth rows.
            top = Btn0.Top; left = Btn0.Left; int left1 = left + gap + w; int left2 = left1 + gap + w;
            int top1 = top + gap + t;
            int top2 = top1 + gap + t;
            int top3 = top2 + gap + t;
            int top4 = top3 + gap + t;
            int top5 = top4 + gap + t;
            btnAll.Font = fnt;
            // "All" fills the fifth row at the display's width, replacing rather than appending
            // text when pressed.
            btnAll.Location = new System.Drawing.Point(left, top4);
            btnAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnAll.Name = "BtnAll";
            btnAll.Size = new System.Drawing.Size(textbox.Width, t);
            btnAll.TabIndex = 13;
            btnAll.Text = "All";
            btnAll.UseVisualStyleBackColor = true;
            btnAll.Click += (object sender, EventArgs EventArgs) =>
            {
                BtnAll_Click(sender, EventArgs, textbox, "All");
            };
            btnReset.Font = fnt;
            // "CLR" empties the display, while "<<" removes one character; both beep when the
            // display is already empty.
            btnReset.Location = new System.Drawing.Point(left2, top3);
            btnReset.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnReset.Name = "BtnReset";
            btnReset.Size = new System.Drawing.Size(w, t);
            btnReset.TabIndex = 12;
            btnReset.Text = "CLR";
            btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += (object sender, EventArgs EventArgs) =>
            {
                BtnReset_Click(sender, EventArgs, textbox);
            };
            btnClr.Font = fnt;
            btnClr.Location = new System.Drawing.Point(left1, top3);
            btnClr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnClr.Name = "BtnClr";
            btnClr.Size = new System.Drawing.Size(w, t);
            btnClr.TabIndex = 11;
            btnClr.Text = "<<";
            btnClr.UseVisualStyleBackColor = true;
            btnClr.Click += (object sender, EventArgs EventArgs) =>
            {
                BtnClr_Click(sender, EventArgs, textbox);
            };

            Btn9.Font = fnt;
            Btn9.Location = new System.Drawing.Point(left, top3);
            Btn9.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Btn9.Name = "Btn9";
            Btn9.Size = new System.Drawing.Size(w, t);
            Btn9.TabIndex = 9;
            Btn9.Text = "9";
            Btn9.UseVisualStyleBackColor = true;
            Btn9.Click += (object sender, EventArgs EventArgs) =>
            {
                Btn_Click(sender, EventArgs, textbox, "9");
            };
            Btn8.Font = fnt;
            Btn8.Location = new System.Drawing.Point(left2, top2);
            Btn8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Btn8.Name = "Btn8";
            Btn8.Size = new System.Drawing.Size(w, t);
            Btn8.TabIndex = 8;
            Btn8.Text = "8";
            Btn8.UseVisualStyleBackColor = true;
            Btn8.Click += (object sender, EventArgs EventArgs) =>
            {
                Btn_Click(sender, EventArgs, textbox, "8");
            };
            Btn7.Font = fnt;
            Btn7.Location = new System.Drawing.Point(left1, top2);
            Btn7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Btn7.Name = "Btn7";
            Btn7.Size = new System.Drawing.Size(w, t);
            Btn7.TabIndex = 7;
            Btn7.Text = "7";
            Btn7.UseVisualStyleBackColor = true;
            Btn7.Click += (object sender, EventArgs EventArgs) =>
            {
                Btn_Click(sender, EventArgs, textbox, "7");
            };
            Btn6.Font = fnt;
            Btn6.Location = new System.Drawing.Point(left, top2);
            Btn6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Btn6.Name = "Btn6";
            Btn6.Size = new System.Drawing.Size(w, t);
            Btn6.TabIndex = 6;
            Btn6.Text = "6";
            Btn6.UseVisualStyleBackColor = true;
            Btn6.Click += (object sender, EventArgs EventArgs) =>
            {
                Btn_Click(sender, EventArgs, textbox, "6");
            };
            Btn5.Font = fnt;
            Btn5.Location = new System.Drawing.Point(left2, top1);
            Btn5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Btn5.Name = "Btn5";
            Btn5.Size = new System.Drawing.Size(w, t);
            Btn5.TabIndex = 5;
            Btn5.Text = "5";
            Btn5.UseVisualStyleBackColor = true;
            Btn5.Click += (object sender, EventArgs EventArgs) =>
            {
                Btn_Click(sender, EventArgs, textbox, "5");
            };
            Btn4.Font = fnt;
            Btn4.Location = new System.Drawing.Point(left1, top1);
            Btn4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Btn4.Name = "Btn4";
            Btn4.Size = new System.Drawing.Size(w, t);
            Btn4.TabIndex = 4;
            Btn4.Text = "4";
            Btn4.UseVisualStyleBackColor = true;
            Btn4.Click += (object sender, EventArgs EventArgs) =>
            {
                Btn_Click(sender, EventArgs, textbox, "4");
            };
            Btn3.Font = fnt;
            Btn3.Location = new System.Drawing.Point(left, top1);
            Btn3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Btn3.Name = "Btn3";
            Btn3.Size = new System.Drawing.Size(w, t);
            Btn3.TabIndex = 3;
            Btn3.Text = "3";
            Btn3.UseVisualStyleBackColor = true;
            Btn3.Click += (object sender, EventArgs EventArgs) =>
            {
                Btn_Click(sender, EventArgs, textbox, "3");
            };
            Btn2.Font = fnt;
            Btn2.Location = new System.Drawing.Point(left2, top);
            Btn2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Btn2.Name = "Btn2";
            Btn2.Size = new System.Drawing.Size(w, t);
            Btn2.TabIndex = 2;
            Btn2.Text = "2";
            Btn2.UseVisualStyleBackColor = true;
            Btn2.Click += (object sender, EventArgs EventArgs) =>
            {
                Btn_Click(sender, EventArgs, textbox, "2");
            };
            Btn1.Font = fnt;
            Btn1.Location = new System.Drawing.Point(left1, top);
            Btn1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Btn1.Name = "Btn1";
            Btn1.Size = new System.Drawing.Size(w, t);
            Btn1.TabIndex = 1;
            Btn1.Text = "1";
            Btn1.UseVisualStyleBackColor = true;
            Btn1.Click += (object sender, EventArgs EventArgs) =>
            {
                Btn_Click(sender, EventArgs, textbox, "1");
            };
            Btn0.Font = fnt;
            Btn0.Location = new System.Drawing.Point(left, top);
            Btn0.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            Btn0.Name = "Btn0";
            Btn0.Size = new System.Drawing.Size(w, t);
            Btn0.TabIndex = 0;
            Btn0.Text = "0";
            Btn0.UseVisualStyleBackColor = true;
            Btn0.Click += (object sender, EventArgs EventArgs) =>
            {
                Btn_Click(sender, EventArgs, textbox, "0");
            };
            btnSave.Text = "Next";
            btnSave.Font = fnt;
            btnSave.BackColor = Color.Blue;
            btnSave.ForeColor = Color.White;
            btnCancel.Text = "Cancel";
            btnCancel.Font = fnt;
            btnCancel.BackColor = Color.Red;
            btnCancel.ForeColor = Color.White;
            // Cancel carries DialogResult.OK, and that OK result is what makes the method discard
            // the typed text and return inStr.
            btnCancel.DialogResult = DialogResult.OK;
            // Next closes the form only when validation passes. Closing this way leaves the result
            // as Cancel, not OK, so the typed text survives. Otherwise a message asks for area
            // code and number, and the form stays open.
            btnSave.Click += (object sender, EventArgs EventArgs) =>
            {
                outStr = textbox.Text;
                if (Utilities.isPhoneValid(outStr))
                {
                    form.Close();
                }
                else
                {
                    ShowMessage_Dialog.custom_messageBoxShow("Needs area code and phone number.");
                }
            };
            int controlHeight = 100;
            int padding = 10;
            int controlWidth = 150;
            int containerGap = padding;
            
            // Cancel and Next sit one gap below the last keypad row: the fifth row without "All",
            // or the sixth row when "All" is shown.
            int _top = top4 + gap; if(dispAllBtnFlag) { _top = top5 + gap; }
            // width is the client width, so this point is about the form's middle. Cancel is
            // placed ending 5 pixels left of it and Next starting 5 pixels right of it, so the
            // pair straddles that point.
            int width_left = width - form.Width / 2;
            width_left = width_left - (int)(0.5 * containerGap) - (int)(1.0 * controlWidth);

            btnCancel.SetBounds(width_left, _top, controlWidth, controlHeight);
            width_left = btnCancel.Right + containerGap;
            btnSave.SetBounds(width_left, _top, controlWidth, controlHeight);
            form.Controls.AddRange(new Control[] { btnSave, btnCancel });
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Escape triggers Cancel and therefore also yields OK, which returns inStr.
            form.CancelButton = btnCancel;
            form.ControlBox = false;
            
            if (form.ShowDialog() == DialogResult.OK) { outStr = inStr; }
            return outStr;
        }

        /// <summary>
        /// Appends the key's digit. Nothing caps the length here; the length is only judged by
        /// isPhoneValid when Next is pressed.
        /// </summary>
        public void Btn_Click(object sender, EventArgs e, Label textbox, string numb)
        {
            textbox.Text = textbox.Text + numb;
        }
        /// <summary>
        /// Appends numb to the display exactly as Btn_Click does.
        /// </summary>
        public void BtnDP_Click(object sender, EventArgs e, Label textbox, string numb)
        {
            textbox.Text = textbox.Text + numb;
        }
        /// <summary>
        /// Replaces the whole display with numb, so any digits typed so far are lost.
        /// </summary>
        public void BtnAll_Click(object sender, EventArgs e, Label textbox, string numb)
        {
            textbox.Text = numb;
        }
        /// <summary>
        /// Deletes the last character, for example "555" becomes "55". A single character leaves an
        /// empty display, and an empty display only beeps.
        /// </summary>
        public void BtnClr_Click(object sender, EventArgs e, Label textbox)
        {
            if (!(string.IsNullOrEmpty(textbox.Text)))
            {
                if (textbox.Text.Length > 1)
                {
                    textbox.Text = textbox.Text.Substring(0, textbox.Text.Length - 1);
                }
                else
                {
                    textbox.Text = "";
                }
            }
            else { Console.Beep(); }
        }
        /// <summary>
        /// Empties the display in one step, beeping instead when there is nothing to clear.
        /// </summary>
        public void BtnReset_Click(object sender, EventArgs e, Label textbox)
        {
            if ((!(string.IsNullOrEmpty(textbox.Text))))
            {
                textbox.Text = "";
            }
            else { Console.Beep(); }
        }
    }            
}
