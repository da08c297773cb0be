/*
 * Builds modal Windows Forms dialogs in code to edit one order line: its size, quantity,
 * ingredient and special notes, pay type and bill number. Each public method creates a Form with
 * OK and Cancel buttons and fills it with controls from its arguments. It blocks on ShowDialog and
 * returns the edited value on OK, or the incoming value on Cancel. Single-choice lists are
 * CheckBox arrays whose CheckedChanged lambdas call a private helper; the helper keeps one box
 * checked and returns its text, and the lambda writes that text into a local the method reads
 * after the dialog closes. Exceptions raised while building or showing a dialog are caught and
 * shown in a MessageBox, and the method then returns whatever its result local held at that
 * moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using FireSharp;
using FireSharp.Interfaces;
using FireSharp.Response;
using FireSharp.Config;
using System.Net.NetworkInformation;
using System.Management;

namespace POSRest
{
    /// <summary>
    /// USE THIS TO CHANGE WHAT SPEICIFICATION I WANT ~~~~
    /// </summary>
    internal class Menu_subDGVDialog
    {
        /// <summary>
        /// Supplies estimateBillNumber, which changeBillNumberDialog calls to get the bill labels
        /// it lists.
        /// </summary>
        private Order_functions_share Order_functions_share = new Order_functions_share();
        private DGV_utilities DGV_utilities = new DGV_utilities();
        private Utilities Utilities = new Utilities();
        private Global Global = new Global();
        private SQL_dbTodayTicket SQL_dbTodayTicket = new SQL_dbTodayTicket();
        /// <summary>
        /// Shows the sizes of SubMenu[subIndex] as single-choice boxes labelled "type, price".
        /// Cancel returns oldSizeSelected. OK returns the text newSizeSelected holds from the last
        /// box change, or oldSizeSelected when no box changed.
        /// </summary>
        public string changeSizeDialog(List<SubMenu> SubMenu, int subIndex, string oldSizeSelected)
        {
            CheckBox[] _cb;
            string oldSelect = oldSizeSelected;
            // Every CheckedChanged lambda below captures this local, so box clicks made while the
            // dialog is open reach the value read after ShowDialog returns.
            string newSizeSelected = oldSizeSelected;
            try
            {
                Form prompt = new Form();
                Button okBtn = new Button();
                Button cancelBtn = new Button();
                prompt.Text = "Size panel";
                okBtn.Text = "Done";
                okBtn.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                okBtn.BackColor = Color.Blue;
                okBtn.ForeColor = Color.White;
                cancelBtn.Text = "Cancel && Close";
                cancelBtn.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                cancelBtn.BackColor = Color.Red;
                cancelBtn.ForeColor = Color.White;
                // The None assignment is overwritten on the next line. OK is what ShowDialog
                // returns for Done, and AcceptButton below also maps Enter to it.
                okBtn.DialogResult = DialogResult.None;
                okBtn.DialogResult = DialogResult.OK;
                cancelBtn.DialogResult = DialogResult.Cancel;

                // buidYourOwnPanel
                prompt.ClientSize = new Size(500, 347);
                int buttonWidth = 200;
                int bottonHeight = 50; // two line
                int space = 30;
                // prompt.Width is the outer width, border included. Done ends 15 pixels left of
                // its middle and Cancel starts 15 pixels right of it, leaving a 30-pixel gap.
                int x_pos = prompt.Width / 2 - buttonWidth - space / 2;
                int y_pos = 250;
                okBtn.SetBounds(x_pos, y_pos, buttonWidth, bottonHeight);
                x_pos = prompt.Width / 2 + space / 2;
                cancelBtn.SetBounds(x_pos, y_pos, buttonWidth, bottonHeight);
                okBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                cancelBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);

                // add radio button for size selection
                /// def inJson
                // size size(1)->type(string),price(digit)
                int nSize = SubMenu[subIndex].Size.Count;
                _cb = new CheckBox[nSize];
                int checkBoxHeight = 30;
                int xCheckBoxPos = 20;
                int nC = 3;
                int checkBoxWidth = 120;
                int panelHeight = 50;
                // With a 500-pixel client width, deltaX is 166. All boxes share the row at y 50,
                // with x at 20, 186 and 352, then 518 for a fourth box.
                int deltaX = prompt.ClientSize.Width / nC;

                for (int i = 0; i < nSize; i++)
                {
                    _cb[i] = new CheckBox();
                    _cb[i].Location = new Point(xCheckBoxPos, panelHeight);
                    _cb[i].Size = new Size(checkBoxWidth, checkBoxHeight);
                    _cb[i].Name = i.ToString();
                    _cb[i].Text = SubMenu[subIndex].Size[i].type + ", " + SubMenu[subIndex].Size[i].price;
                    _cb[i].Font = new Font("Times New Roman", 14F, FontStyle.Regular);
                    _cb[i].Enabled = true;
                    _cb[i].Checked = false;
                    // This check runs before the handler is attached on the next lines, so
                    // pre-selecting the old size does not fire CheckedChanged. Matching needs the
                    // exact "type, price" text.
                    if(oldSizeSelected == _cb[i].Text)
                    {
                        _cb[i].Checked = true;
                    }

                    // Unchecking another box inside the helper fires this lambda again for that
                    // box. The nested call returns the old value first, and the outer call's
                    // assignment runs after it, so the newly checked box's text is what remains.
                    _cb[i].CheckedChanged += (s, EventArgs) => { newSizeSelected = _cbn_serviceTypeCheckedChanged(s, EventArgs, _cb, nSize, oldSizeSelected); };
                    prompt.Controls.AddRange(new Control[] { _cb[i] });
                    xCheckBoxPos = xCheckBoxPos + deltaX;
                }
                prompt.Controls.AddRange(new Control[] { okBtn, cancelBtn });
                prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
                prompt.StartPosition = FormStartPosition.CenterScreen;
                prompt.MinimizeBox = false;
                prompt.MaximizeBox = false;
                prompt.AcceptButton = okBtn;
                prompt.CancelButton = cancelBtn;
                // With no control box, the dialog closes only through Done, Cancel, Enter
                // (AcceptButton) or Esc (CancelButton).
                prompt.ControlBox = false;
                if (prompt.ShowDialog() == DialogResult.OK)
                {
                    oldSelect = newSizeSelected; // newSizeSelected
                }
                else
                {
                    oldSelect = oldSizeSelected;
                }
            }
            catch (Exception ex)
            {
                // An exception before ShowDialog leaves oldSelect at the incoming text, so the
                // caller gets the old size back.
                MessageBox.Show("Error " + ex);
            }
            return oldSelect;
        }
        /// <summary>
        /// Keeps a CheckBox array acting as a single choice. If more than one box is checked, every
        /// other checked box with different text is unchecked. If none is checked, the sender is
        /// checked again, so once one box is checked the user cannot clear them all. It returns the
        /// sender's text when the sender ends up checked, and otherwise the oldSelect passed in.
        /// Example: A is checked and the user checks B. The count is 2, so A is unchecked. That
        /// fires a nested call that finds count 1 and returns oldSelect, and this call then returns
        /// B's text.
        /// </summary>
        private string _cbn_serviceTypeCheckedChanged(object sender, EventArgs e, CheckBox[] _cb, int cb_nSize, string oldSelect)
        {
            CheckBox _CB = (CheckBox)sender;
            string newSelect = oldSelect;
            int _nCheck = 0;
            for (int i = 0; i < cb_nSize; i++)
            {
                if (_cb[i].Checked)
                {
                    _nCheck++;
                }
            }

            // The comparison is by text, not by reference. Two boxes with identical text can both
            // stay checked.
            if (_nCheck > 1)
            {
                // uncheck;
                for (int i = 0; i < cb_nSize; i++)
                {
                    string checkBoxChecked = _CB.Text;
                    if (_cb[i].Checked && checkBoxChecked != _cb[i].Text)
                    {
                        _cb[i].Checked = false;
                    }
                }
            }
            else if (_nCheck == 0)
            {
                // Re-checking fires CheckedChanged again. That nested call sees count 1 with the
                // sender checked and returns the same text.
                _CB.Checked = true;
            }

            if (_CB.Checked)
            {
                newSelect = _CB.Text;
            }
            return newSelect;
        }
        /// <summary>
        /// Shows a number box between "-" and "+" buttons, preset to oldQuanity. OK returns the
        /// box's trimmed text and Cancel returns oldQuanity. The text is not checked to be a
        /// number, so typed text comes back as it is.
        /// </summary>
        public string changeQuanityDialog(string oldQuanity)
        {
            TextBox quanityTxtBox;
            string newQuanity = oldQuanity;
            try
            {
                Form prompt = new Form();
                Button okBtn = new Button();
                Button cancelBtn = new Button();
                prompt.Text = "Quanity panel";
                okBtn.Text = "Done";
                okBtn.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                okBtn.BackColor = Color.Blue;
                okBtn.ForeColor = Color.White;
                cancelBtn.Text = "Cancel && Close";
                cancelBtn.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                cancelBtn.BackColor = Color.Red;
                cancelBtn.ForeColor = Color.White;
                okBtn.DialogResult = DialogResult.None;
                okBtn.DialogResult = DialogResult.OK;
                cancelBtn.DialogResult = DialogResult.Cancel;

                // buidYourOwnPanel
                prompt.ClientSize = new Size(500, 347);
                int buttonWidth = 200;
                int bottonHeight = 50; // two line
                int space = 30;
                // Uses the same Done/Cancel placement as the size dialog: a 30-pixel gap centred
                // on the form's outer width, at y 250.
                int x_pos = prompt.Width / 2 - buttonWidth - space / 2;
                int y_pos = 250;
                okBtn.SetBounds(x_pos, y_pos, buttonWidth, bottonHeight);
                x_pos = prompt.Width / 2 + space / 2;
                cancelBtn.SetBounds(x_pos, y_pos, buttonWidth, bottonHeight);
                okBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                cancelBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);

                int buttonWidth_qt = 100;
                int deltaY = 50;
                int deltaX = 10;

                int TextBoxWidth = 50;
                int fontSizeBtn = 14;
                int fontSizeTextBox = 18;

                int qtTextBoxHeight = 60;
                int btnHeight = 50;
                quanityTxtBox = new TextBox();
                Button buttonDel = new Button();
                Button buttonInc = new Button();
                buttonDel.Font = new Font("Microsoft Sans Serif", fontSizeBtn, FontStyle.Bold);
                buttonInc.Font = new Font("Microsoft Sans Serif", fontSizeBtn, FontStyle.Bold);
                quanityTxtBox.Font = new Font("Microsoft Sans Serif", fontSizeTextBox, FontStyle.Bold);
                quanityTxtBox.TextAlign = HorizontalAlignment.Center;

                // The incoming text is shown unchanged, even if it is not a whole number. The +/-
                // buttons then leave it alone.
                quanityTxtBox.Text = oldQuanity;
                quanityTxtBox.Size = new Size(TextBoxWidth, qtTextBoxHeight);
                buttonInc.Size = new Size(buttonWidth_qt, btnHeight);
                buttonDel.Size = new Size(buttonWidth_qt, btnHeight);
                buttonDel.Text = "-";
                buttonInc.Text = "+";
                buttonDel.BackColor = Color.Red;
                buttonDel.ForeColor = Color.White;
                buttonInc.BackColor = Color.Green;
                buttonInc.ForeColor = Color.White;
                // Both handlers capture the text box itself, so each click reads and rewrites the
                // current text, including anything typed.
                buttonInc.Click += (s, EventArgs) => { incBtn_Click(s, EventArgs, quanityTxtBox); };
                buttonDel.Click += (s, EventArgs) => { decBtn_Click(s, EventArgs, quanityTxtBox); };
                prompt.Controls.AddRange(new Control[] { okBtn, cancelBtn, buttonDel, quanityTxtBox, buttonInc });
                prompt.FormBorderStyle = FormBorderStyle.FixedDialog;

                // A new TextBox starts at (0,0). This moves it down 50 and centres it horizontally
                // on the form's outer width.
                quanityTxtBox.Top = quanityTxtBox.Top + deltaY;
                quanityTxtBox.Left = quanityTxtBox.Left + (prompt.Width - quanityTxtBox.Width) / 2;

                // The - button sits 7 pixels higher than the box and 10 pixels to its left. The +
                // button mirrors it 10 pixels to the right.
                buttonDel.Top = quanityTxtBox.Top - 7;
                buttonDel.Left = quanityTxtBox.Left - buttonDel.Width - deltaX;

                buttonInc.Top = buttonDel.Top;
                buttonInc.Left = quanityTxtBox.Right + deltaX;

                prompt.StartPosition = FormStartPosition.CenterScreen;
                prompt.MinimizeBox = false;
                prompt.MaximizeBox = false;
                prompt.AcceptButton = okBtn;
                prompt.CancelButton = cancelBtn;
                prompt.ControlBox = false;

                if (prompt.ShowDialog() == DialogResult.OK)
                {
                    // Trimming here removes spaces the user may have typed around the number.
                    newQuanity = quanityTxtBox.Text.Trim();
                }
                else
                {
                    newQuanity = oldQuanity;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return newQuanity;
        }
        public void incBtn_Click(object sender, EventArgs e, TextBox quanityTxtBox)
        {
            // The box also accepts typed input; text that is not a whole number is left as it is.
            if (int.TryParse(quanityTxtBox.Text.Trim(), out int quanity))
                quanityTxtBox.Text = (quanity + 1).ToString().Trim();

        }
        /// <summary>
        /// Lowers the count by one when the text parses as an integer. The floor test compares the
        /// raw text, so only the exact string "1" stops it: "2" becomes "1", but "0" becomes "-1".
        /// </summary>
        public void decBtn_Click(object sender, EventArgs e, TextBox quanityTxtBox)
        {
            if (quanityTxtBox.Text != "1" && int.TryParse(quanityTxtBox.Text.Trim(), out int quanity))
            {

                quanityTxtBox.Text = (quanity - 1).ToString().Trim();
            }
        }
        /// <summary>
        /// Edits three notes: removed ingredients, extra ingredients and a free-text note.
        /// SpecialNoteIn and header must each hold at least three entries. The first two inputs are
        /// comma-separated lists matched against box labels. On OK, each output is header[k]
        /// followed by the checked labels, each ending in a comma, or by the trimmed note text. On
        /// Cancel, each output is header[k] + SpecialNoteIn[k].
        /// </summary>
        public List<string> changeSpecialNoteDialog(BuildYourOwnNoIngredient[] NoIngredient, List<Ingredient> extaIngredient, List<string> SpecialNoteIn, List<string> header)
        {

            // specialNoteIN(3)
            /// 0: no_ingredient
            /// 1: exa_ingredient
            /// 2: special_note
            String no_ingredient = SpecialNoteIn[0];
            String exa_ingredient = SpecialNoteIn[1];
            String specialNote = SpecialNoteIn[2];
            // The form's client area is set to the full primary-screen size, and both panel sizes
            // below are derived from it.
            int buildYourOwnPanelWidth = Screen.PrimaryScreen.Bounds.Width;
            int buildYourOwnPanelHeight = Screen.PrimaryScreen.Bounds.Height;
            List<string> specialNoteOut = new List<string>();
            try
            {
                Form prompt = new Form();
                Button okBtn = new Button();
                Button cancelBtn = new Button();
                Panel noIngreBankPanel = new Panel();
                Panel extNoIngreBankPanel = new Panel();
                Label headerNoIngreId = new Label();
                headerNoIngreId.Text = "No Ingredients:";
                headerNoIngreId.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Italic);
                headerNoIngreId.Visible = true;
                headerNoIngreId.AutoSize = true;

                Label headerextIngreId = new Label();
                headerextIngreId.Text = "Extra Ingredients:";
                headerextIngreId.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Italic);
                headerextIngreId.Visible = true;
                headerextIngreId.AutoSize = true;


                prompt.Text = "Quanity panel";
                okBtn.Text = "Done";
                okBtn.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                okBtn.BackColor = Color.Blue;
                okBtn.ForeColor = Color.White;
                cancelBtn.Text = "Cancel && Close";
                cancelBtn.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                cancelBtn.BackColor = Color.Red;
                cancelBtn.ForeColor = Color.White;
                int delta = 10;

                int height = buildYourOwnPanelHeight;
                int width = buildYourOwnPanelWidth;
                // buidYourOwnPanel
                prompt.ClientSize = new Size(width, height);
                int buttonWidth = 200;
                int buttonHeight = 65; // two line
                int space = 30;
                int xPos = prompt.Width / 2 - buttonWidth - space / 2;
                int yPos = prompt.Top + prompt.Height - 2 * buttonHeight;
                okBtn.Size = new Size(buttonWidth, buttonHeight);
                cancelBtn.Size = new Size(buttonWidth, buttonHeight);

                // Until the note box is clicked, OK sits 2.5 button heights above the form's
                // bottom edge, near the centre, with Cancel 10 pixels to its right.
                okBtn.Top = prompt.Bottom - (int)(2.5 * okBtn.Height);
                okBtn.Left = (prompt.Width - buttonWidth) / 2 - 30;

                cancelBtn.Top = okBtn.Top;
                cancelBtn.Left = okBtn.Right + 10;
                Label specialNoteLabID = new Label();
                TextBox spacialNotetBox = new TextBox();
                specialNoteLabID.Text = "Special Note";
                specialNoteLabID.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
                specialNoteLabID.Visible = true;
                specialNoteLabID.ForeColor = Color.Red;
                specialNoteLabID.Size = new Size(120, 30);
                specialNoteLabID.AutoSize = false;

                spacialNotetBox.Font = new Font("Microsoft Sans Serif", 12F);
                spacialNotetBox.TextAlign = HorizontalAlignment.Center;
                spacialNotetBox.Text = specialNote;
                spacialNotetBox.Multiline = true;
                spacialNotetBox.MinimumSize = new Size(400, 30);
                spacialNotetBox.TextAlign = HorizontalAlignment.Left;

                specialNoteLabID.Top = specialNoteLabID.Top + delta * 2;
                specialNoteLabID.Left = specialNoteLabID.Left + delta;

                spacialNotetBox.Top = specialNoteLabID.Top;
                spacialNotetBox.Left = specialNoteLabID.Right;
                // Clicking the note box moves both buttons onto its row. OK goes 60 pixels right
                // of the box and is centred on the box's height, and Cancel goes 60 pixels past
                // OK.
                spacialNotetBox.Click += (s, EventArgs) => {
                    xPos = spacialNotetBox.Right + 2 * space;
                    yPos = spacialNotetBox.Top + (spacialNotetBox.Height - buttonHeight) / 2;
                    okBtn.SetBounds(xPos, yPos, buttonWidth, buttonHeight);
                    xPos = okBtn.Right + 2 * space;
                    cancelBtn.SetBounds(xPos, yPos, buttonWidth, buttonHeight);
                };
                //// top
                // adjust size from design
                int delta_tile_bar = 100;
                // noIngreBankPanel.Top is still 0 here, so a 1080-pixel-high screen gives 1080 -
                // 200 - 0 - 100 = 780. The width is half the outer width minus 30.
                int panelHeight = height - 200 - noIngreBankPanel.Top - delta_tile_bar;
                int panelWidth = prompt.Width / 2 - space;
                noIngreBankPanel.Size = new Size(panelWidth, panelHeight);
                noIngreBankPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
                noIngreBankPanel.Left = noIngreBankPanel.Left + delta;
                noIngreBankPanel.Top = spacialNotetBox.Bottom + delta * 3;
                // Horizontal scrolling is switched off while AutoScroll is false. AutoScroll is
                // then turned back on, so the panel can still scroll when its rows overflow.
                noIngreBankPanel.AutoScroll = false;
                noIngreBankPanel.HorizontalScroll.Enabled = false;
                noIngreBankPanel.HorizontalScroll.Visible = false;
                noIngreBankPanel.HorizontalScroll.Maximum = 0;
                noIngreBankPanel.AutoScroll = true;

                extNoIngreBankPanel.Size = new Size(panelWidth, panelHeight);
                extNoIngreBankPanel.Left = noIngreBankPanel.Right + delta;
                extNoIngreBankPanel.Top = noIngreBankPanel.Top;
                extNoIngreBankPanel.AutoScroll = false;
                extNoIngreBankPanel.HorizontalScroll.Enabled = false;
                extNoIngreBankPanel.HorizontalScroll.Visible = false;
                extNoIngreBankPanel.HorizontalScroll.Maximum = 0;
                extNoIngreBankPanel.AutoScroll = true;

                okBtn.DialogResult = DialogResult.None;
                okBtn.DialogResult = DialogResult.OK;
                cancelBtn.DialogResult = DialogResult.Cancel;

                // Boxes go in two columns per panel.
                int nC = 2;
                CheckBox[] _cbNoIngredient = new CheckBox[NoIngredient.Length];
                int xCheckBoxPos = 20;
                int yCheckBoxPos = 30;
                int checkBoxTop = 40;
                int checkBoxLeft = 30;
                // Leaves three 30-pixel margins across the panel. Example: a 930-pixel panel gives
                // (930 - 90) / 2 = 420, so the columns start at x 30 and 480.
                int checkBoxWidth = (noIngreBankPanel.Width - (nC + 1) * checkBoxLeft) / nC;
                // Each entry is trimmed before comparison, so "Onion, Tomato" pre-checks both
                // boxes. An empty or trailing entry matches no name.
                string[] no_ingredientArray = no_ingredient.Split(',');

                for (int i = 0; i < NoIngredient.Length; i++)
                {
                    _cbNoIngredient[i] = new CheckBox();
                    _cbNoIngredient[i].AutoSize = false;
                    _cbNoIngredient[i].Width = checkBoxWidth;
                    _cbNoIngredient[i].Name = i.ToString();
                    _cbNoIngredient[i].Text = NoIngredient[i].Name.Trim();
                    _cbNoIngredient[i].Font = new Font("Times New Roman", 14F, FontStyle.Regular);
                    _cbNoIngredient[i].Enabled = true;
                    _cbNoIngredient[i].Checked = false;

                    // Every even index after the first starts a new row. It goes back to x 30, 40
                    // pixels below the previous box's bottom edge.
                    if (i > 0 && i % nC == 0)
                    {
                        xCheckBoxPos = checkBoxLeft;
                        yCheckBoxPos = _cbNoIngredient[i - 1].Bottom + checkBoxTop;
                    }

                    // The first box is placed at (30, 40), which leaves room for the header label
                    // added at (0,0) after the loop.
                    if (i == 0)
                    {
                        xCheckBoxPos = checkBoxLeft;
                        yCheckBoxPos = checkBoxTop;
                    }
                    _cbNoIngredient[i].Left = xCheckBoxPos;
                    _cbNoIngredient[i].Top = yCheckBoxPos;
                    // Moves right by one width plus one margin, so for i = 1 the box goes to x 30
                    // + 30 + width.
                    xCheckBoxPos = checkBoxLeft + xCheckBoxPos + _cbNoIngredient[i].Width;

                    // adding the checkbox
                    for (int j = 0; j < no_ingredientArray.Length; j++)
                    {
                        if (no_ingredientArray[j].Trim() == _cbNoIngredient[i].Text)
                        {
                            _cbNoIngredient[i].Checked = true;
                        }
                    }

                    noIngreBankPanel.Controls.AddRange(new Control[] { _cbNoIngredient[i] });
                }
                // The header is added last and keeps a new Label's default location at the panel's
                // top-left corner.
                noIngreBankPanel.Controls.AddRange(new Control[] { headerNoIngreId });


                /// end
                CheckBox[] _cbExtIngrdient;
                _cbExtIngrdient = new CheckBox[extaIngredient.Count];
                xCheckBoxPos = 20;
                yCheckBoxPos = 30;
                checkBoxTop = 40;
                checkBoxLeft = 30;
                // This column width uses the same formula for the second panel, which has the same
                // size as the first.
                checkBoxWidth = (extNoIngreBankPanel.Width - (nC + 1) * checkBoxLeft) / nC;
                string[] ext_ingredientArray = exa_ingredient.Split(',');

                for (int i = 0; i < extaIngredient.Count; i++)
                {
                    _cbExtIngrdient[i] = new CheckBox();
                    _cbExtIngrdient[i].AutoSize = false;
                    _cbExtIngrdient[i].Width = checkBoxWidth;
                    _cbExtIngrdient[i].Name = i.ToString();
                    // Each label joins the name and the cost, so a pre-selected entry in
                    // exa_ingredient must be the exact "Name Cost" text to match.
                    _cbExtIngrdient[i].Text = extaIngredient[i].Name + " " + extaIngredient[i].Cost;
                    _cbExtIngrdient[i].Font = new Font("Times New Roman", 14F, FontStyle.Regular);
                    _cbExtIngrdient[i].Enabled = true;
                    _cbExtIngrdient[i].Checked = false;

                    if (i > 0 && i % nC == 0)
                    {
                        xCheckBoxPos = checkBoxLeft;
                        yCheckBoxPos = _cbExtIngrdient[i - 1].Bottom + checkBoxTop;
                    }

                    if (i == 0)
                    {
                        xCheckBoxPos = checkBoxLeft;
                        yCheckBoxPos = checkBoxTop;
                    }
                    _cbExtIngrdient[i].Left = xCheckBoxPos;
                    _cbExtIngrdient[i].Top = yCheckBoxPos;
                    xCheckBoxPos = checkBoxLeft + xCheckBoxPos + _cbExtIngrdient[i].Width;

                    // adding the checkbox
                    for (int j = 0; j < ext_ingredientArray.Length; j++)
                    {
                        if (ext_ingredientArray[j].Trim() == _cbExtIngrdient[i].Text)
                        {
                            _cbExtIngrdient[i].Checked = true;
                        }
                    }
                    extNoIngreBankPanel.Controls.AddRange(new Control[] { _cbExtIngrdient[i] });

                }
                extNoIngreBankPanel.Controls.AddRange(new Control[] { headerextIngreId });

                okBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                cancelBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                prompt.Controls.AddRange(new Control[] { okBtn, cancelBtn, noIngreBankPanel, extNoIngreBankPanel, spacialNotetBox, specialNoteLabID });
                prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
                prompt.StartPosition = FormStartPosition.CenterScreen;
                prompt.MinimizeBox = false;
                prompt.MaximizeBox = false;
                prompt.AcceptButton = okBtn;
                prompt.CancelButton = cancelBtn;
                prompt.ControlBox = false;

                // OK button
                if (prompt.ShowDialog() == DialogResult.OK)
                {
                    // Example: header[0] "No: " with Onion and Tomato checked gives "No:
                    // Onion,Tomato,". With nothing checked, the result is header[0] alone.
                    string noIngreTemp = header[0];
                    for (int i = 0; i < _cbNoIngredient.Length; i++)
                    {
                        if (_cbNoIngredient[i].Checked)
                        {
                            noIngreTemp += _cbNoIngredient[i].Text.Trim() + ",";
                        }
                    }
                    specialNoteOut.Add(noIngreTemp);

                    noIngreTemp = header[1];
                    for (int i = 0; i < _cbExtIngrdient.Length; i++)
                    {
                        if (_cbExtIngrdient[i].Checked)
                        {
                            noIngreTemp += _cbExtIngrdient[i].Text.Trim() + ",";
                        }
                    }
                    specialNoteOut.Add(noIngreTemp);

                    // The free-text note is trimmed and appended directly after header[2].
                    noIngreTemp = header[2] + spacialNotetBox.Text.Trim();
                    specialNoteOut.Add(noIngreTemp);

                }
                else
                {
                    // Cancel returns the untouched inputs, with the headers added in front.
                    specialNoteOut.Add(header[0] + SpecialNoteIn[0]);
                    specialNoteOut.Add(header[1] + SpecialNoteIn[1]);
                    specialNoteOut.Add(header[2] + SpecialNoteIn[2]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            // If an exception was caught, the list can hold fewer than three entries, or none.
            return specialNoteOut;

        }
        /// <summary>
        /// Offers three fixed pay types as a single choice, pre-checking the one equal to
        /// oldPayType. OK returns the text of the last box the handler left checked, or oldPayType
        /// if no box changed. Cancel returns oldPayType.
        /// </summary>
        public string changePayTypeDialog(string oldPayType)
        {
            CheckBox[] _cbItemName;
            string[] payType;
            string newPayType = oldPayType;
            try
            {
                Form prompt = new Form();
                Button okBtn = new Button();
                Button cancelBtn = new Button();
                Panel itemBankPanel = new Panel();
                Label headerItemNameId = new Label();
                headerItemNameId.Text = "Pay status:";
                headerItemNameId.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Italic);
                headerItemNameId.Visible = true;
                headerItemNameId.AutoSize = true;

                Label headerextIngreId = new Label();
                headerextIngreId.Text = "Extra Ingredients:";
                headerextIngreId.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Italic);
                headerextIngreId.Visible = true;
                headerextIngreId.AutoSize = true;


                prompt.Text = "Pay status";
                okBtn.Text = "OK";
                okBtn.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                okBtn.BackColor = Color.Blue;
                okBtn.ForeColor = Color.White;
                cancelBtn.Text = "Cancel";
                cancelBtn.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                cancelBtn.BackColor = Color.Red;
                cancelBtn.ForeColor = Color.White;
                int delta = 10;

                // buidYourOwnPanel
                prompt.ClientSize = new Size(600, 700);
                int buttonWidth = 75;
                int buttonHeight = 50; // two line
                okBtn.Size = new Size(buttonWidth, buttonHeight);
                cancelBtn.Size = new Size(buttonWidth, buttonHeight);
                // OK sits two button heights above the form's bottom edge, centred on the outer
                // width, with Cancel 10 pixels to its right.
                okBtn.Top = prompt.Bottom - (int)(2 * okBtn.Height);
                okBtn.Left = okBtn.Left + (prompt.Width - okBtn.Width) / 2;
                cancelBtn.Top = okBtn.Top;
                cancelBtn.Left = okBtn.Right + delta;
                // top

                // adjust size from design
                int panelHeight = okBtn.Top - itemBankPanel.Top - 100;
                int panelWidth = prompt.Width / 2 - 30;
                itemBankPanel.Size = new Size(panelWidth, panelHeight);
                itemBankPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
                itemBankPanel.Left = itemBankPanel.Left + delta;
                itemBankPanel.Top = itemBankPanel.Top + delta;
                itemBankPanel.AutoScroll = false;
                itemBankPanel.HorizontalScroll.Enabled = false;
                itemBankPanel.HorizontalScroll.Visible = false;
                itemBankPanel.HorizontalScroll.Maximum = 0;
                itemBankPanel.AutoScroll = true;


                okBtn.DialogResult = DialogResult.None;
                okBtn.DialogResult = DialogResult.OK;
                cancelBtn.DialogResult = DialogResult.Cancel;

                // The old value is matched against these strings exactly. A value outside them
                // leaves every box unchecked at first.
                payType = new string[] { "Credit Card", "Cash", "Others" };

                // add checkbox
                _cbItemName = new CheckBox[payType.Length];
                // Boxes are stacked in one column, 80 pixels apart, at y 50, 130 and 210.
                int yPos = 50;
                int deltaY = 80;
                int xPos = 20;
                int deltaX = prompt.ClientSize.Width / 3;
                for (int i = 0; i < payType.Length; i++)
                {
                    _cbItemName[i] = new CheckBox();
                    _cbItemName[i].Location = new Point(xPos, yPos);
                    _cbItemName[i].AutoSize = true;
                    _cbItemName[i].Name = i.ToString();
                    _cbItemName[i].Text = payType[i].Trim();
                    _cbItemName[i].Font = new Font("Times New Roman", 14F, FontStyle.Regular);
                    _cbItemName[i].Enabled = true;
                    _cbItemName[i].Checked = false;
                    if (oldPayType == _cbItemName[i].Text)
                    {
                        _cbItemName[i].Checked = true;
                    }

                    // As in the size dialog, the outer handler call assigns last, so newPayType
                    // ends up holding the box that was just checked.
                    _cbItemName[i].CheckedChanged += (s, EventArgs) => { newPayType = _cbn_changePayTypeCheckedChanged(s, EventArgs, _cbItemName, payType.Length, oldPayType); };
                    itemBankPanel.Controls.AddRange(new Control[] { _cbItemName[i] });
                    yPos = yPos + deltaY;
                }
                // add head
                itemBankPanel.Controls.AddRange(new Control[] { headerItemNameId });

                okBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                cancelBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                prompt.Controls.AddRange(new Control[] { okBtn, cancelBtn, itemBankPanel });
                prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
                prompt.StartPosition = FormStartPosition.CenterScreen;
                prompt.MinimizeBox = false;
                prompt.MaximizeBox = false;
                prompt.AcceptButton = okBtn;
                prompt.CancelButton = cancelBtn;
                prompt.ControlBox = false;

                // OK button
                if (prompt.ShowDialog() != DialogResult.OK)
                {
                    newPayType = oldPayType;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return newPayType;

        }
        /// <summary>
        /// Lists bill labels estimated from the dine-in grid as a single choice, next to the
        /// selected item's name. It can add one extra "Bill # n" choice. OK returns only the first
        /// line of the chosen label, and Cancel returns oldBillNumber.
        /// </summary>
        public string changeBillNumberDialog(string oldBillNumber, DataGridView CheckoutDineInOrderDGV, string selectedItemName)
        {

            CheckBox[] _cbItemName;
            List<string> estimateBillNumber;
            int nTickets;
            string newBillNumber = oldBillNumber;
            try
            {
                Form prompt = new Form();
                Button okBtn = new Button();
                Button cancelBtn = new Button();
                Panel itemBankPanel = new Panel();
                Panel itemControlPanel = new Panel();
                Label headerItemNameId = new Label();
                headerItemNameId.Text = "Please select the bill #:";
                headerItemNameId.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Italic);
                headerItemNameId.Visible = true;
                headerItemNameId.AutoSize = true;

                Label itemIdLab = new Label();
                itemIdLab.Text = "Selected item:";
                itemIdLab.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Italic);
                itemIdLab.Visible = true;
                itemIdLab.AutoSize = true;

                prompt.Text = "Bill selection";
                okBtn.Text = "OK";
                okBtn.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                okBtn.BackColor = Color.Blue;
                okBtn.ForeColor = Color.White;
                cancelBtn.Text = "Cancel";
                cancelBtn.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                cancelBtn.BackColor = Color.Red;
                cancelBtn.ForeColor = Color.White;
                int delta = 10;

                // buidYourOwnPanel
                prompt.ClientSize = new Size(600, 700);
                int buttonWidth = 75;
                int buttonHeight = 50; // two line

                okBtn.Size = new Size(buttonWidth, buttonHeight);
                cancelBtn.Size = new Size(buttonWidth, buttonHeight);
                okBtn.Top = prompt.Bottom - (int)(2 * okBtn.Height);
                okBtn.Left = okBtn.Left + (prompt.Width - okBtn.Width) / 2;
                cancelBtn.Top = okBtn.Top;
                cancelBtn.Left = okBtn.Right + delta;
                // top

                // adjust size from design
                int panelHeight = okBtn.Top - itemBankPanel.Top - 100;
                int panelWidth = prompt.Width / 2 - 30;
                itemBankPanel.Size = new Size(panelWidth, panelHeight);
                itemBankPanel.BackColor = SystemColors.ControlLightLight;
                itemBankPanel.Left = itemBankPanel.Left + delta;
                itemBankPanel.Top = itemBankPanel.Top + delta;
                itemBankPanel.AutoScroll = false;
                itemBankPanel.HorizontalScroll.Enabled = false;
                itemBankPanel.HorizontalScroll.Visible = false;
                itemBankPanel.HorizontalScroll.Maximum = 0;
                itemBankPanel.AutoScroll = true;

                itemControlPanel.Size = new Size(panelWidth, panelHeight);
                itemControlPanel.BackColor = SystemColors.Control;
                // Left is still 0, so Right equals panelWidth here. The panel starts at panelWidth
                // + 10, directly beside itemBankPanel, which spans 10 to panelWidth + 10.
                itemControlPanel.Left = itemControlPanel.Right + delta;
                itemControlPanel.Top = itemControlPanel.Top + delta;
                itemControlPanel.AutoScroll = false;
                itemControlPanel.HorizontalScroll.Enabled = false;
                itemControlPanel.HorizontalScroll.Visible = false;
                itemControlPanel.HorizontalScroll.Maximum = 0;
                itemControlPanel.AutoScroll = true;
                okBtn.DialogResult = DialogResult.None;
                okBtn.DialogResult = DialogResult.OK;
                cancelBtn.DialogResult = DialogResult.Cancel;

                // Each returned string becomes one box label, and the labels may span several
                // lines.
                estimateBillNumber = Order_functions_share.estimateBillNumber(CheckoutDineInOrderDGV);

                // add new bill --> +1
                nTickets = estimateBillNumber.Count;
                // One more choice is offered only while there are fewer labels than grid rows.
                // Example: 2 labels and 5 rows give 3 boxes.
                if (nTickets < CheckoutDineInOrderDGV.RowCount)
                {
                    nTickets = nTickets + 1;
                }


                // add checkbox
                _cbItemName = new CheckBox[nTickets];
                int yPos = 50;
                int deltaY = 80;
                int xPos = 20;
                // Label


                Label selectedItemNameLab = new Label();
                selectedItemNameLab.Text = selectedItemName;
                selectedItemNameLab.Top = yPos;
                selectedItemNameLab.Left = xPos;
                selectedItemNameLab.Font = new Font("Times New Roman", 14F, FontStyle.Regular);
                selectedItemNameLab.AutoSize = false;
                // The label is sized to the control panel's width minus its left offset and a
                // 10-pixel margin, so long item names are clipped rather than widening it.
                selectedItemNameLab.Width = itemControlPanel.Width - xPos - delta;

                int deltaX = prompt.ClientSize.Width / 3;
                for (int i = 0; i < nTickets; i++)
                {
                    _cbItemName[i] = new CheckBox();
                    _cbItemName[i].Location = new Point(xPos, yPos);
                    _cbItemName[i].AutoSize = true;
                    _cbItemName[i].Name = i.ToString();
                    if (i < estimateBillNumber.Count)
                    {
                        _cbItemName[i].Text = estimateBillNumber[i].Trim();
                    }
                    else
                    {
                        // The added box is numbered by its index, so with 2 estimated labels it
                        // reads "Bill # 2".
                        _cbItemName[i].Text = "Bill # " + i.ToString();
                    }
                    _cbItemName[i].Font = new Font("Times New Roman", 14F, FontStyle.Regular);
                    _cbItemName[i].Enabled = true;
                    _cbItemName[i].Checked = false;
                    // Matching is exact on the trimmed label, so an oldBillNumber holding only the
                    // first line of a multi-line label pre-checks nothing.
                    if (oldBillNumber == _cbItemName[i].Text)
                    {
                        _cbItemName[i].Checked = true;
                    }

                    // As in the other dialogs, the outer handler call assigns after any nested
                    // call, so newBillNumber holds the last box the user checked.
                    _cbItemName[i].CheckedChanged += (s, EventArgs) => { newBillNumber = _cbn_changeBillNumberCheckedChanged(s, EventArgs, _cbItemName, nTickets, oldBillNumber); };
                    itemBankPanel.Controls.AddRange(new Control[] { _cbItemName[i] });
                    yPos = yPos + deltaY;
                }
                // add head
                itemBankPanel.Controls.AddRange(new Control[] { headerItemNameId });
                itemControlPanel.Controls.AddRange(new Control[] { selectedItemNameLab, itemIdLab });

                okBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                cancelBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                prompt.Controls.AddRange(new Control[] { okBtn, cancelBtn, itemBankPanel, itemControlPanel });
                prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
                prompt.StartPosition = FormStartPosition.CenterScreen;
                prompt.MinimizeBox = false;
                prompt.MaximizeBox = false;
                prompt.AcceptButton = okBtn;
                prompt.CancelButton = cancelBtn;
                prompt.ControlBox = false;

                // OK button
                if (prompt.ShowDialog() == DialogResult.OK)
                {   // intentional hardcode 
                    string symbol = "?";
                    // Line breaks become "?" and the text is split on "?", keeping the first
                    // piece. Example: "Bill # 1\r\nTable 4" gives "Bill # 1". A "?" already in the
                    // text also cuts it at that point.
                    string temp = newBillNumber.Replace("\r\n", symbol).Replace("\n", symbol).Replace("\r", symbol);
                    string[] newBillNumberArr = temp.Split(symbol.ToCharArray());
                    newBillNumber = newBillNumberArr[0];
                }
                else
                {
                    newBillNumber = oldBillNumber;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return newBillNumber;

        }
        /// <summary>
        /// Applies the same single-choice rule as _cbn_serviceTypeCheckedChanged to the pay type
        /// boxes. It returns the sender's text when the sender is left checked, and otherwise
        /// oldPayType.
        /// </summary>
        private string _cbn_changePayTypeCheckedChanged(object sender, EventArgs e, CheckBox[] _cb, int cb_nSize, string oldPayType)
        {
            CheckBox _CB = (CheckBox)sender;
            string newSelect = oldPayType;
            int _nCheck = 0;
            for (int i = 0; i < cb_nSize; i++)
            {
                if (_cb[i].Checked)
                {
                    _nCheck++;
                }
            }

            if (_nCheck > 1)
            {
                // uncheck;
                for (int i = 0; i < cb_nSize; i++)
                {
                    string checkBoxChecked = _CB.Text;
                    if (_cb[i].Checked && checkBoxChecked != _cb[i].Text)
                    {
                        _cb[i].Checked = false;
                    }
                }
            }
            else if (_nCheck == 0)
            {
                _CB.Checked = true;
            }

            if (_CB.Checked)
            {
                newSelect = _CB.Text;
            }
            return newSelect;
        }
        /// <summary>
        /// Applies the same single-choice rule to the bill boxes. Its nested calls, fired by the
        /// unchecks it makes, return oldBillNumber for boxes left unchecked.
        /// </summary>
        private string _cbn_changeBillNumberCheckedChanged(object sender, EventArgs e, CheckBox[] _cb, int cb_nSize, string oldBillNumber)
        {
            CheckBox _CB = (CheckBox)sender;
            string newSelect = oldBillNumber;
            int _nCheck = 0;
            for (int i = 0; i < cb_nSize; i++)
            {
                if (_cb[i].Checked)
                {
                    _nCheck++;
                }
            }

            if (_nCheck > 1)
            {
                // uncheck;
                for (int i = 0; i < cb_nSize; i++)
                {
                    string checkBoxChecked = _CB.Text;
                    if (_cb[i].Checked && checkBoxChecked != _cb[i].Text)
                    {
                        _cb[i].Checked = false;
                    }
                }
            }
            else if (_nCheck == 0)
            {
                _CB.Checked = true;
            }

            if (_CB.Checked)
            {
                newSelect = _CB.Text;
            }
            return newSelect;
        }
        /// <summary>
        /// Applies the same single-choice rule, returning the sender's text when it stays checked,
        /// and otherwise oldOrderType.
        /// </summary>
        private string _cbn_changeOrderTypeCheckedChanged(object sender, EventArgs e, CheckBox[] _cb, int cb_nSize, string oldOrderType)
        {
            CheckBox _CB = (CheckBox)sender;
            string newSelect = oldOrderType;
            int _nCheck = 0;
            for (int i = 0; i < cb_nSize; i++)
            {
                if (_cb[i].Checked)
                {
                    _nCheck++;
                }
            }

            if (_nCheck > 1)
            {
                // uncheck;
                for (int i = 0; i < cb_nSize; i++)
                {
                    string checkBoxChecked = _CB.Text;
                    if (_cb[i].Checked && checkBoxChecked != _cb[i].Text)
                    {
                        _cb[i].Checked = false;
                    }
                }
            }
            else if (_nCheck == 0)
            {
                _CB.Checked = true;
            }

            if (_CB.Checked)
            {
                newSelect = _CB.Text;
            }
            return newSelect;
        }


    }
}
