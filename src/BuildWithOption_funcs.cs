/*
 * Shows a full-screen picker for a build-with-option menu item and prices the picks.
 * BWO_Entry_Dialog lays out one toggle button per ingredient of the first step. Each click goes
 * through buttonWithCheckBox_allowMultiple_Click, which flips the button and returns the extra
 * cost of all checked buttons plus any over-limit charge; the dialog keeps that figure in a
 * captured local for the running total and the final price. BWO_insertOrder takes the resulting
 * BWO_selectDef, resizes and rebuilds the order grid and fills its last row. The one-pick and
 * two-pick handlers apply the same toggle colors under tighter limits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    class BuildWithOption_funcs
    {
        /// <summary>
        /// Checked buttons turn this color. Unchecking restores btnUnSelectedColor, the same
        /// #4681f4 each button gets when created, so an unchecked button looks as it did at first.
        /// </summary>
        Color btnSelectedColor = System.Drawing.Color.Red;
        Color btnUnSelectedColor = ColorTranslator.FromHtml("#4681f4");

        Utilities Utilities = new Utilities();
        Menu_subBuildOrderDGV Menu_subBuildOrderDGV = new Menu_subBuildOrderDGV();
        /// <summary>
        /// Shows a full-screen dialog of toggle buttons for the first step of the first
        /// BuildWithOption entry. On Done, type is "Add or Sub: " followed by the checked names,
        /// and price is the base price plus their listed costs and any over-limit charges. On Cancel, only the prefix and the
        /// base price come back.
        /// </summary>
        public BWO_selectDef BWO_Entry_Dialog(SubMenu SubMenu, DataGridView orderDGV)
        {
            // The base price is the text between the first and second '$' in NameSub, so "Bowl
            // $9.50" gives "9.50". This parse and the BuildWithOption_Entry[0] lookups below run
            // before the try, so a name without '$', a non-numeric price or an empty entry list
            // throws to the caller instead of showing the error box.
            string basePrice = SubMenu.NameSub.Split('$')[1];
            BWO_selectDef nf = new BWO_selectDef();
            nf.type = "";
            nf.price = Convert.ToDouble(basePrice);

            string desc = SubMenu.BuildWithOption_Entry[0].Description;
            string note = "";

            Int32 width = Screen.PrimaryScreen.Bounds.Width;
            Int32 height = Screen.PrimaryScreen.Bounds.Height;

            // The click handlers capture these. extraTotalCost is replaced on every click and read
            // again after the dialog closes. proteinTotalCost stays 0 throughout this method.
            double proteinTotalCost = 0;
            double extraTotalCost = 0;
            double totalCost = 0;

            try
            {
                Form dlgTest = new Form();
                Button btnNo = new Button();
                Button btnYes = new Button();
                Panel pnStep = new Panel();

                Label step1Desc = new Label();
                step1Desc.Text = SubMenu.BuildWithOption_Entry[0].BWO_Step1[0].Description;
                step1Desc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Regular);
                step1Desc.Visible = true;
                step1Desc.AutoSize = true;

                dlgTest.Text = "Build your own";
                btnYes.Text = "Done";
                btnYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                btnYes.BackColor = Color.Blue;
                btnYes.ForeColor = Color.White;
                btnNo.Text = "Cancel && Close";
                btnNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                btnNo.BackColor = Color.Red;
                btnNo.ForeColor = Color.White;


                Int32 nSpace_2 = 2;
                Int32 nSpace = 10;
                Int32 width2 = width;
                Int32 height2 = height;

                dlgTest.ClientSize = new Size(width2, height2);
                int buttonW = 200;
                int buttonH = 65;
                var buttonSpace = 30;
                var buttonAcceptedLeft = (dlgTest.Width / 2) - buttonW - buttonSpace / 2;
                // buttonAcceptedTop is reassigned in the ingredient loop before it is read, and
                // there it holds the top of the current button row.
                var buttonAcceptedTop = dlgTest.Top + dlgTest.Height - 2 * buttonH;

                btnYes.Size = new Size(buttonW, buttonH);
                btnNo.Size = new Size(buttonW, buttonH);

                btnYes.Top = dlgTest.Bottom - (int)(2.5 * btnYes.Height);
                btnYes.Left = (dlgTest.Width - buttonW) / 2 - 30;

                btnNo.Top = btnYes.Top;
                btnNo.Left = btnYes.Right + 10;


                Label q0 = new Label();
                Label q1 = new Label();
                TextBox q2 = new TextBox();

                q0.Text = "Cost $" + basePrice;
                q0.Font = new System.Drawing.Font("Microsoft Sans Serif", 18, FontStyle.Bold);
                q0.Visible = true;
                q0.ForeColor = Color.Red;
                q0.Size = new Size(220, 40);
                q0.AutoSize = false;

                q1.Text = "Special Note";
                q1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Bold);
                q1.Visible = true;
                q1.ForeColor = Color.Red;
                q1.Size = new Size(120, 30);
                q1.AutoSize = false;

                q2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12);
                q2.TextAlign = HorizontalAlignment.Center;
                q2.Text = note;
                q2.Multiline = true;
                q2.MinimumSize = new Size(400, 30);
                q2.TextAlign = HorizontalAlignment.Left;
                q1.Top = q1.Top + 2 * nSpace;
                q1.Left = q1.Left + nSpace;
                q2.Top = q1.Top;
                q2.Left = q1.Right;

                q2.Click += (sender, EventArgs) =>
                {
                };
                q0.Top = q1.Top;
                q0.Left = (dlgTest.Width - q0.Width) / 2;

                Int32 _stepX = 3;
                // pnStep has not been placed yet, so its Top is still 0 and the panel height is
                // the screen height minus 300.
                Int32 _stepY = height - 200 - pnStep.Top - 100;
                // The panel is a third of the form width less 30. Each of the two columns gets
                // (panel width − 3 × 30) / 2, leaving 30 px gaps at the left, between the columns
                // and at the right. A 1920 px form gives a 610 px panel and 260 px buttons.
                Int32 _stepX2 = dlgTest.Width / _stepX - 30;
                Int32 _stepY2 = 50;
                Int32 _stepY3 = 20;
                Int32 _roomPXButton = 30;

                nSpace_2 = 20;
                Int32 _nColumn = 2;
                Int32 _width = (_stepX2 - (int)_roomPXButton * ((int)_nColumn + 1)) / (int)_nColumn;
                Int32 _height = 80;

                pnStep.Size = new Size(_stepX2, _stepY);
                pnStep.BackColor = SystemColors.ControlLightLight;
                pnStep.Left = (dlgTest.Width / 2) - (int)(0.5 * _stepX2) + nSpace;

                pnStep.Top = q2.Bottom + 3 * nSpace;
                pnStep.AutoScroll = false;
                pnStep.HorizontalScroll.Enabled = false;
                pnStep.HorizontalScroll.Visible = false;
                pnStep.HorizontalScroll.Maximum = 0;
                pnStep.AutoScroll = true;

                // These DialogResult values close the modal dialog with OK or Cancel. AcceptButton
                // and CancelButton below map Enter and Escape to the same buttons.
                btnYes.DialogResult = DialogResult.None;
                btnYes.DialogResult = DialogResult.OK;
                btnNo.DialogResult = DialogResult.Cancel;

                BWO_step step1 = SubMenu.BuildWithOption_Entry[0].BWO_Step1[0];

                // Each button's TabIndex equals its array index, and the click handlers use it to
                // find the button in step1BtnCkBox.
                ButtonWithCheckBox[] step1BtnCkBox = new ButtonWithCheckBox[step1.Ingredient.Count];
                for (Int32 p = 0; p < step1.Ingredient.Count; p++)
                {

                    Ingredient each = step1.Ingredient[p];
                    string nIngredient = each.Name.Trim();
                    string nCost = each.Cost;
                    // Cost must contain '$' followed by a number. A positive amount is appended to
                    // the button text as ", $1.50". The click handler and the Done loop read
                    // prices back out of the text, so a zero-cost ingredient carries no price but
                    // still counts toward the limit.
                    if (Convert.ToDouble(nCost.Split('$')[1]) > 0)
                    {
                        nIngredient = nIngredient + ", " + nCost;
                    }
                    step1BtnCkBox[p] = new ButtonWithCheckBox();
                    step1BtnCkBox[p].AutoSize = false;
                    step1BtnCkBox[p].Name = p.ToString();
                    step1BtnCkBox[p].Text = nIngredient;
                    step1BtnCkBox[p].Font = new System.Drawing.Font("Times New Roman", 14, FontStyle.Regular);

                    step1BtnCkBox[p].BackColor = ColorTranslator.FromHtml("#4681f4");
                    step1BtnCkBox[p].Size = new Size(_width, _height);
                    step1BtnCkBox[p].ForeColor = Color.White;
                    step1BtnCkBox[p].Enabled = true;
                    step1BtnCkBox[p].OptionChecked = false;
                    step1BtnCkBox[p].TabIndex = p;

                    // Recomputes the whole extra from every button on each click, then shows base
                    // price plus extra in q0.
                    step1BtnCkBox[p].Click += new EventHandler((_, e) =>
                    {
                        ButtonWithCheckBox button = (ButtonWithCheckBox)_;
                        extraTotalCost = buttonWithCheckBox_allowMultiple_Click(_, e, step1BtnCkBox, step1BtnCkBox.Length, step1.ItemsLimit, step1.CostEachOverLimit);

                        totalCost = extraTotalCost + Convert.ToDouble(basePrice) + proteinTotalCost;
                        q0.Text = "Cost $" + totalCost.ToString() + "";

                    });
                    //***** icon *******************************

                    string imageFileName = step1.Ingredient[p].Image;
                    var mb = Utilities.GetImageByFileName(imageFileName);

                    var img0 = imageHelper.ResizeImage(mb, step1BtnCkBox[p].Width / 3, step1BtnCkBox[p].Height);
                    step1BtnCkBox[p].Image = img0;
                    step1BtnCkBox[p].TextAlign = ContentAlignment.MiddleRight;
                    step1BtnCkBox[p].ImageAlign = ContentAlignment.MiddleLeft;

                    // Buttons fill a two-column grid. Each even index after 0 starts a new row 20
                    // px below the previous button, and the left edge resets to 30 and then
                    // advances by width plus 30. With 260 px buttons, p = 0 sits at (30, 50), p =
                    // 1 at (320, 50) and p = 2 at (30, 150).
                    if ((p > 0) && ((p % _nColumn) == 0))
                    {
                        nSpace_2 = _roomPXButton;
                        buttonAcceptedTop = step1BtnCkBox[p - 1].Bottom + _stepY3;

                    }
                    if (p == 0)
                    {
                        nSpace_2 = _roomPXButton;
                        buttonAcceptedTop = _stepY2;

                    }
                    step1BtnCkBox[p].Left = nSpace_2;
                    step1BtnCkBox[p].Top = buttonAcceptedTop;

                    nSpace_2 = _roomPXButton + nSpace_2 + step1BtnCkBox[p].Width;
                    pnStep.Controls.AddRange(new Control[] { step1BtnCkBox[p] });
                }

                pnStep.Controls.AddRange(new Control[] { step1Desc });
                btnYes.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                btnNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                dlgTest.Controls.AddRange(new Control[] { btnYes, btnNo, pnStep, q2, q1, q0 });

                dlgTest.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlgTest.StartPosition = FormStartPosition.CenterScreen;
                dlgTest.MinimizeBox = false;
                dlgTest.MaximizeBox = false;
                dlgTest.AcceptButton = btnYes;
                dlgTest.CancelButton = btnNo;
                dlgTest.ControlBox = false;

                if (dlgTest.ShowDialog() == DialogResult.OK)//OK
                {
                    nf.type = nf.type + "Add or Sub: ";
                    bool isFirst = true;
                    for (Int32 m = 0; m < step1BtnCkBox.Length; m++)
                    {
                        if (step1BtnCkBox[m].OptionChecked)
                        {
                            // The comma becomes a space before the text is split at '$', so
                            // "Bacon, $1.50" yields the name "Bacon  " (trailing spaces kept) and
                            // 1.50. Names are joined with ", " after the prefix. This changes the
                            // button text, but the dialog has already closed.
                            step1BtnCkBox[m].Text = step1BtnCkBox[m].Text.Replace(',', ' ');
                            string[] btnText = step1BtnCkBox[m].Text.Split('$');
                            double addPrice = 0;
                            if (btnText.Length > 1)
                            {
                                addPrice = Convert.ToDouble(btnText[1]);

                            }
                            if (isFirst)
                            {
                                nf.type = nf.type + btnText[0];
                                isFirst = false;
                            }
                            else
                            {
                                nf.type = nf.type + ", " + btnText[0];
                            }
                            nf.price = nf.price + addPrice;
                        }

                    }
                    // This replaces the sum from the loop with the total the cost label last
                    // showed, so over-limit charges are included.
                    nf.price = Convert.ToDouble(basePrice) + extraTotalCost + proteinTotalCost;
                    nf.note = q2.Text.Trim();
                }
                else //Cancel
                {
                    nf.type = nf.type + "Add or Sub: ";
                    return nf;
                }


            }
            catch (Exception e)
            {
                // If anything inside the try throws, the message box shows it. nf is then returned
                // as far as it got: at least the base price, with an empty type.
                MessageBox.Show("Error " + e);
            }
            return nf;

        }

        /// <summary>
        /// Single-pick rule. Clicking an unchecked button unchecks and recolors all the others and
        /// checks it. Clicking the checked one leaves it checked. The state test compares
        /// OptionChecked.ToString() with "True" or "true", which matches only a checked button.
        /// </summary>
        private void buttonWithCheckBox_allowOne_Click(object sender, EventArgs e, ButtonWithCheckBox[] _cb, Int32 cb_nSize)
        {

            ButtonWithCheckBox button = (ButtonWithCheckBox)sender;
            Int32 iButton = button.TabIndex;
            string optionCheck = _cb[iButton].OptionChecked.ToString();
            string btnText = button.Text;
            if (optionCheck != "True" && optionCheck != "true")
            {
                for (Int32 i = 0; i < cb_nSize; i++)
                {
                    if (iButton != i)
                    {
                        _cb[i].OptionChecked = false;
                        _cb[i].BackColor = btnUnSelectedColor;
                    }
                }
                _cb[iButton].OptionChecked = true;
                _cb[iButton].BackColor = btnSelectedColor;
            }
            for (Int32 i = 0; i < cb_nSize; i++)
            {
                _cb[i].Refresh();
            }
        }
        /// <summary>
        /// Two-pick rule. A checked button is unchecked. An unchecked one is checked only while
        /// fewer than two are checked; otherwise a message box appears and nothing changes. All
        /// buttons are refreshed so their colors repaint.
        /// </summary>
        private void buttonWithCheckBox_allowTwo_Click(object sender, EventArgs e, ButtonWithCheckBox[] _cb, Int32 cb_nSize)
        {
            Int32 nAllow = 2;
            ButtonWithCheckBox button = (ButtonWithCheckBox)sender;
            Int32 iButton = button.TabIndex;
            string optionCheck = _cb[iButton].OptionChecked.ToString();
            string btnText = button.Text;
            if (optionCheck == "True" || optionCheck == "true")
            {

                _cb[iButton].OptionChecked = false;
                _cb[iButton].BackColor = btnUnSelectedColor;
            }
            else
            {

                Int32 selected = 0;
                for (Int32 i = 0; i < cb_nSize; i++)
                {
                    if (_cb[i].OptionChecked)
                    {
                        selected++;
                    }
                }
                if (selected < nAllow)
                {
                    _cb[iButton].OptionChecked = true;
                    _cb[iButton].BackColor = btnSelectedColor;
                }
                else
                {
                    MessageBox.Show("The number selected succeeded to the max.");
                }

            }
            for (Int32 i = 0; i < cb_nSize; i++)
            {
                _cb[i].Refresh();
            }
        }
        /// <summary>
        /// Toggles the clicked button, then sums the price after '$' in every checked button's
        /// text. When more than ItemsLimit are checked, it adds CostEachOverLimit for each one
        /// over. With limit "2" and over-cost "0.75", checking "Bacon, $1.50", "Lettuce" and
        /// "Tomato" gives 1.50 + (3 − 2) × 0.75 = 2.25. Non-numeric limit or cost text throws on
        /// every click.
        /// </summary>
        private double buttonWithCheckBox_allowMultiple_Click(object sender, EventArgs e, ButtonWithCheckBox[] _cb, Int32 cb_nSize, string itemsLimit, string costEachOverLimit)
        {
            ButtonWithCheckBox button = (ButtonWithCheckBox)sender;
            double __extraTotalCost = 0;
            Int32 iButton = button.TabIndex;
            string optionCheck = _cb[iButton].OptionChecked.ToString();
            string btnText = button.Text;
            Int16 nIncludeLimit = Convert.ToInt16(itemsLimit);
            double __costEachOverLimit = Convert.ToDouble(costEachOverLimit);

            if (optionCheck == "True" || optionCheck == "true")
            {

                _cb[iButton].OptionChecked = false;
                _cb[iButton].BackColor = btnUnSelectedColor;
            }
            else
            {
                _cb[iButton].OptionChecked = true;
                _cb[iButton].BackColor = btnSelectedColor;
            }

            for (Int32 i = 0; i < cb_nSize; i++)
            {
                _cb[i].Refresh();
            }

            Int32 nCount = 0;
            for (Int32 i = 0; i < cb_nSize; i++)
            {
                if (_cb[i].OptionChecked)
                {
                    if (_cb[i].Text.Split('$').Length > 1)
                    {
                        __extraTotalCost = __extraTotalCost + Convert.ToDouble(_cb[i].Text.Split('$')[1]);
                    }
                    nCount++;
                }
            }
            if (nCount > nIncludeLimit)
            {
                __extraTotalCost = __extraTotalCost + (nCount - nIncludeLimit) * __costEachOverLimit;
            }
            return __extraTotalCost;
        }
        /// <summary>
        /// The row count is the panel height less the header, the grid's offset and 10 × sGap,
        /// divided by the row height with integer division. For example, 600 − (30 + 40 + 50) = 480
        /// over 30 px rows gives 16 rows.
        /// </summary>
        public void BWO_insertOrder(SubMenu SubMenu, DataGridView orderDGV, GroupBox itemPanel, BWO_selectDef byoSelect, string orderType, int sGap, int mainMenuIndex, int subMenuIndex)
        {
            orderDGV.ScrollBars = ScrollBars.Vertical;
            int rowCount1 = (itemPanel.Height -
                                (orderDGV.ColumnHeadersHeight + (orderDGV.Top - itemPanel.Top) + 10 * sGap)) /
                                (orderDGV.RowTemplate.Height);
            Menu_subBuildOrderDGV.buildFirstOrderDGV(orderDGV, rowCount1);
            orderDGV.Visible = true;
            // Widths are in sevenths of the panel width less the scroll bar. The six visible
            // columns take one unit each, except Customize, which takes two, so together they fill
            // all seven. MenuID is hidden.
            int gwidth = (itemPanel.Width - SystemInformation.VerticalScrollBarWidth) / 7;

            orderDGV.Columns["MenuID"].Width = gwidth;
            orderDGV.Columns["MenuID"].Visible = false;
            orderDGV.Columns["OrderType"].Width = gwidth;
            orderDGV.Columns["Quanity"].Width = gwidth;
            orderDGV.Columns["Size"].Width = gwidth;
            orderDGV.Columns["ItemName"].Width = gwidth;
            orderDGV.Columns["Customize"].Width = 2 * gwidth;
            orderDGV.Columns["Remove"].Width = gwidth;

            int gw = itemPanel.Width - SystemInformation.VerticalScrollBarWidth;
            int gh = itemPanel.Height - 7 * sGap;


            orderDGV.Size = new Size(gw, gh);
            // The Size cell uses the last entry of SubMenu.Size. An empty list makes this −1, and
            // the indexing below throws.
            Int32 l = SubMenu.Size.Count - 1;

            if (orderDGV.RowCount - 1 > 0)
            {
                orderDGV.Rows[orderDGV.RowCount - 2].Cells["MenuID"].Selected = false;
                orderDGV.Rows[orderDGV.RowCount - 1].Cells["MenuID"].Selected = false;
            }
            string[] words = SubMenu.NameSub.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            string futherItemName = words[0]; //only first line item as a title


            // MenuID holds "main,sub" indexes such as "2,5". Size reads like "Large, $11.25".
            // ItemName is the first line of NameSub, then the built type text on a new line.
            orderDGV.Rows[orderDGV.RowCount - 1].Cells["MenuID"].Value = mainMenuIndex.ToString() + "," + subMenuIndex.ToString();
            orderDGV.Rows[orderDGV.RowCount - 1].Cells["Quanity"].Value = "1";
            orderDGV.Rows[orderDGV.RowCount - 1].Cells["Size"].Value = SubMenu.Size[l].type + ", $" + byoSelect.price;
            orderDGV.Rows[orderDGV.RowCount - 1].Cells["ItemName"].Value = futherItemName + "\r\n" + byoSelect.type;
            orderDGV.Rows[orderDGV.RowCount - 1].Cells["OrderType"].Value = orderType;

            List<string> keyword = new List<string>();
            keyword.Add("Include:");
            keyword.Add("Extra:");
            keyword.Add("Special Note:");
            // Customize gets empty "No:" and "Extra:" lines and the note after "Special Note:".
            orderDGV.Rows[orderDGV.RowCount - 1].Cells["Customize"].Value = "No: \r\nExtra: \r\nSpecial Note: " + byoSelect.note + "\r\n";
        }
    }
}
