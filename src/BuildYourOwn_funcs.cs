/*
 * Builds a full-screen modal picker for a build-your-own menu item, turns the picks into a
 * BYO_selectDef, and writes an accepted selection into an order grid. BYO_Entry_Dialog lays out
 * four panel slots of ButtonWithCheckBox tiles: a single-pick first step, an optional single-pick
 * second step, a multi-pick third step that charges for each pick beyond a free count, and
 * multi-pick extras. It wires each tile to one of the three click helpers at the bottom. Those
 * helpers flip OptionChecked and colors and return their group's running cost, which the dialog's
 * lambdas keep in shared locals to refresh the cost label. Prices travel inside tile text after a
 * '$', so both the live total and the Done handler parse them back out of that text.
 * BYO_insertOrder takes such a selection and fills the last grid row, doing nothing when its type
 * is empty.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    class BuildYourOwn_funcs
    {
        /// <summary>
        /// Color the click helpers paint on a tile when it becomes picked.
        /// </summary>
        private Color btnSelectedColor = Color.Red;
        /// <summary>
        /// Color the click helpers paint on a tile when it is unpicked; the dialog also gives every
        /// new tile this same color, so all tiles start out unpicked.
        /// </summary>
        private Color btnUnSelectedColor = ColorTranslator.FromHtml("#4681f4");

        /// <summary>
        /// Used by the dialog to load each ingredient image by file name before resizing it onto
        /// its tile.
        /// </summary>
        Utilities Utilities = new Utilities();
        /// <summary>
        /// Used by BYO_insertOrder to build the order grid before the new row is filled.
        /// </summary>
        Menu_subBuildOrderDGV Menu_subBuildOrderDGV = new Menu_subBuildOrderDGV();

        /// <summary>
        /// Shows a full-screen modal dialog and returns the built dish. type holds the base or
        /// broth, sauce, protein and extra names on separate lines. price is the base price plus
        /// listed sauce, protein and extra prices plus the protein surcharge. type is "" when the
        /// dialog is cancelled or fails.
        /// </summary>
        public BYO_selectDef BYO_Entry_Dialog(SubMenu SubMenu, DataGridView orderDGV)
        {
            // basePrice keeps the text after '$' in NameSub. It serves both as the first cost
            // label and as the starting figure every total is rebuilt from.
            string basePrice = "0";
            BYO_selectDef finalSelect = new BYO_selectDef();
            // type starts empty and is only filled by the Done handler, so any early exit or
            // failure returns an empty type.
            finalSelect.type = "";
            finalSelect.price = 0;

            // totalCost and the three part costs below are captured by the tile lambdas. Each
            // lambda overwrites its own part and re-adds the other parts' last values.
            double totalCost = 0.0;

            // True when the menu data has a second step. This choice drives the left-column split,
            // the number of free third-step picks and which validation branch Done runs.
            bool isStep2Use;
            string ingredientNote = "";
            int screen_CurWidth = Screen.PrimaryScreen.Bounds.Width;
            int screen_CurHeight = Screen.PrimaryScreen.Bounds.Height;

            double proteinTotalCost = 0;
            double extraTotalCost = 0;
            double sauceTotalCost = 0;

            // Number of third-step picks that carry no surcharge. It is set to 2 below and lowered
            // to 1 when the second step exists.
            int LIMIT_ALLOW_WITHOUT_CHARGE;

            try
            {
                // NameSub must hold a '$' followed only by a number. For "Bowl\r\n$12" the text is
                // "12" and the starting price is 12.0. Without a '$', indexing [1] throws and the
                // catch below reports it.
                basePrice = SubMenu.NameSub.Split('$')[1];
                finalSelect.price = Convert.ToDouble(basePrice);
                Form form = new Form();
                Button btnOK = new Button();
                Button btnCANCEL = new Button();
                Panel panel1 = new Panel();
                Panel panel2 = new Panel();
                Panel panel3 = new Panel();
                Panel panel4 = new Panel();

                Label lblStep1 = new Label();
                lblStep1.Text = SubMenu.BuildYourOwn_Entry[0].BYO_Step1[0].Description;
                lblStep1.Font = new Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular);
                lblStep1.Visible = true;
                lblStep1.AutoSize = true;

                Label lblStep2 = new Label();
                // A second step counts as used only when BYO_Step2 has at least one entry. Its
                // label and panel are filled only then.
                if (SubMenu.BuildYourOwn_Entry[0].BYO_Step2.Length != 0)
                {
                    isStep2Use = true;
                }
                else
                {
                    isStep2Use = false;
                }
                if (isStep2Use) 
                {
                    lblStep2.Text = SubMenu.BuildYourOwn_Entry[0].BYO_Step2[0].Description;
                    lblStep2.Font = new Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular);
                    lblStep2.Visible = true;
                    lblStep2.AutoSize = true;
                }

                Label lblStep3 = new Label();
                lblStep3.Text = SubMenu.BuildYourOwn_Entry[0].BYO_Step3[0].Description;
                lblStep3.Font = new Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular);
                lblStep3.Visible = true;
                lblStep3.AutoSize = true;

                Label lblExtra = new Label();
                lblExtra.Text = SubMenu.BuildYourOwn_Entry[0].BYO_Extra[0].Description;
                lblExtra.Font = new Font("Microsoft Sans Serif", 12.0f, FontStyle.Regular);
                lblExtra.Visible = true;
                lblExtra.AutoSize = true;

                form.Text = "Build your own";
                btnOK.Text = "Done";
                btnOK.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);
                btnOK.BackColor = Color.Blue;
                btnOK.ForeColor = Color.White;
                btnCANCEL.Text = "Cancel && Close";
                btnCANCEL.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);
                btnCANCEL.BackColor = Color.Red;
                btnCANCEL.ForeColor = Color.White;

                int nGap = 10, form_height, form_width;


                // The form's client area spans the whole primary screen, so every size below is
                // derived from the screen size.
                form_height = screen_CurHeight;
                form_width = screen_CurWidth;

                form.ClientSize = new System.Drawing.Size(form_width, form_height);
                int btnWidth = 200, btnHeight = 65;
                int lblWidth = 120, lblHeight = 30;
                int btnStep_X_Space = 30;

                btnOK.Size = new Size(btnWidth, btnHeight);
                btnCANCEL.Size = new Size(btnWidth, btnHeight);

                // Places Done 2.5 button heights above the form's bottom. 2.5 * 65 = 162.5 is
                // truncated to 162.
                btnOK.Top = form.Bottom - (int)(2.5 * btnOK.Height);
                // Done sits 30 px left of centre, and Cancel follows 10 px to its right, so the
                // pair sits roughly centred.
                btnOK.Left = (form.Width - (btnWidth)) / 2 - 30;
                btnCANCEL.Top = btnOK.Top;
                btnCANCEL.Left = btnOK.Right + 10;

                Label orderAmountLabel = new Label();

                Label lblNote = new Label();
                TextBox txtNote = new TextBox();

                orderAmountLabel.Text = "Cost $" + basePrice;
                orderAmountLabel.Font = new Font("Microsoft Sans Serif", 18.0f, FontStyle.Bold);
                orderAmountLabel.Visible = true;
                orderAmountLabel.ForeColor = System.Drawing.Color.Red;
                orderAmountLabel.Size = new Size(220, 40);
                orderAmountLabel.AutoSize = false;

                lblNote.Text = "Special Note";
                lblNote.Font = new Font("Microsoft Sans Serif", 12.0f, FontStyle.Bold);
                lblNote.Visible = true;
                lblNote.ForeColor = System.Drawing.Color.Red;
                lblNote.Size = new Size(lblWidth, lblHeight);
                lblNote.AutoSize = false;

                txtNote.Font = new Font("Microsoft Sans Serif", 12.0f);
                txtNote.TextAlign = HorizontalAlignment.Center;
                txtNote.Text = ingredientNote;
                txtNote.Multiline = true;
                txtNote.MinimumSize = new Size(400, 30);
                txtNote.TextAlign = HorizontalAlignment.Left;

                // Note label, note box and cost label share one row near the top, and the panels
                // start below the note box.
                lblNote.Top = lblNote.Top + 2 * nGap;
                lblNote.Left = lblNote.Left + nGap;

                txtNote.Top = lblNote.Top;
                txtNote.Left = lblNote.Right;
                txtNote.Click += (this_s2, this_s) =>
                {
                    return;
                };
                orderAmountLabel.Top = lblNote.Top;
                // Centres the cost label horizontally on the note row.
                orderAmountLabel.Left = (form.Width - orderAmountLabel.Width) / 2;

                // panel1.Top is still 0 here, so this is screen height minus 300. On a 1080-high
                // screen it gives 780.
                int panelHeight = screen_CurHeight - 200 - panel1.Top - 100;
                // Splits the form width into three panel columns, less 30 px each for gaps.
                int panelWidth = form.Width / 3 - 30;
                int btnStep_Y_Space = 50;
                int btnRow_Y_Gap = 20;
                int ckBtn_top_Space = 20;
                int ckBtn_left_Space = 30;

                int btnColumns = 2;
                // Two tile columns with three 30 px gutters. For a 610 px panel: (610 - 90) / 2 =
                // 260 px per tile. This uses ckBtn_left_Space before the tile loops reuse it as a
                // moving x cursor, so it must stay above them.
                int ckBtn_width = (panelWidth - (ckBtn_left_Space * (btnColumns + 1))) / btnColumns;
                int ckBtn_height = 80;

                // Without a second step, two third-step picks are free; a second step lowers this
                // to one below.
                LIMIT_ALLOW_WITHOUT_CHARGE = 2;
                if (isStep2Use)
                {
                    // With a second step, the left column is shared: panel1 on top and panel2
                    // below, each (panelHeight - 10) / 2 high. A 780 px column gives 385 px each.
                    int cell_height = (panelHeight - nGap) / 2;
                    panel1.Size = new Size(panelWidth, cell_height);
                    panel1.BackColor = SystemColors.ControlLightLight;
                    panel1.Left = panel1.Left + nGap;
                    panel1.Top = txtNote.Bottom + 3 * nGap;
                    // The horizontal bar settings are applied while AutoScroll is off and
                    // AutoScroll is turned back on afterwards. Horizontal scroll settings set
                    // while AutoScroll is on do not hold.
                    panel1.AutoScroll = false;
                    panel1.HorizontalScroll.Enabled = false;
                    panel1.HorizontalScroll.Visible = false;
                    panel1.HorizontalScroll.Maximum = 0;
                    panel1.AutoScroll = true;

                    panel2.Size = new Size(panelWidth, cell_height);
                    panel2.BackColor = SystemColors.ControlLightLight;
                    panel2.Left = panel1.Left;
                    panel2.Top = panel1.Bottom + nGap;
                    panel2.AutoScroll = false;
                    panel2.HorizontalScroll.Enabled = false;
                    panel2.HorizontalScroll.Visible = false;
                    panel2.HorizontalScroll.Maximum = 0;
                    panel2.AutoScroll = true;
                }
                else
                {
                    // Without a second step, panel1 takes the full left-column height; panel2 gets
                    // no size or position here but is still added to the form.
                    panel1.Size = new Size(panelWidth, panelHeight);
                    panel1.BackColor = SystemColors.ControlLightLight;
                    panel1.Left = panel1.Left + nGap;
                    panel1.Top = txtNote.Bottom + 3 * nGap;
                    panel1.AutoScroll = false;
                    panel1.HorizontalScroll.Enabled = false;
                    panel1.HorizontalScroll.Visible = false;
                    panel1.HorizontalScroll.Maximum = 0;
                    panel1.AutoScroll = true;
                }

                // panel3 (third step) and panel4 (extras) fill the middle and right columns at the
                // same top as panel1.
                panel3.Size = new Size(panelWidth, panelHeight);
                panel3.BackColor = SystemColors.ControlLight;
                panel3.Left = panel1.Right + nGap;
                panel3.Top = panel1.Top;
                panel3.AutoScroll = false;
                panel3.HorizontalScroll.Enabled = false;
                panel3.HorizontalScroll.Visible = false;
                panel3.HorizontalScroll.Maximum = 0;
                panel3.AutoScroll = true;

                panel4.Size = new Size(panelWidth, panelHeight);
                panel4.BackColor = SystemColors.ControlLightLight;
                panel4.Left = panel3.Right + nGap;
                panel4.Top = panel3.Top;
                panel4.AutoScroll = false;
                panel4.HorizontalScroll.Enabled = false;
                panel4.HorizontalScroll.Visible = false;
                panel4.HorizontalScroll.Maximum = 0;
                panel4.AutoScroll = true;

                // Cancel makes ShowDialog return OK, and the check after ShowDialog treats OK as
                // cancellation. Done closes through form.Close instead, which does not yield OK,
                // so its selection survives.
                btnCANCEL.DialogResult = DialogResult.OK;

                BYO_step BYO_step1 = SubMenu.BuildYourOwn_Entry[0].BYO_Step1[0];
                ButtonWithCheckBox[] step1BtnCkBox = new ButtonWithCheckBox[BYO_step1.Ingredient.Count];
                for (int i = 0; i != BYO_step1.Ingredient.Count; i++)
                {
                    Ingredient ingredient_val = BYO_step1.Ingredient[i];

                    step1BtnCkBox[i] = new ButtonWithCheckBox();
                    step1BtnCkBox[i].AutoSize = false;

                    // Name and TabIndex both hold the array position. The click helpers use
                    // TabIndex to find the clicked tile in the array, so TabIndex must equal i.
                    step1BtnCkBox[i].Name = i.ToString();
                    step1BtnCkBox[i].Text = ingredient_val.Name.Trim();
                    step1BtnCkBox[i].Font = new Font("Times New Roman", 14.0f, FontStyle.Regular);
                    step1BtnCkBox[i].BackColor = ColorTranslator.FromHtml("#4681f4");
                    step1BtnCkBox[i].Size = new System.Drawing.Size(ckBtn_width, ckBtn_height);
                    step1BtnCkBox[i].ForeColor = Color.White;
                    step1BtnCkBox[i].Enabled = true;
                    step1BtnCkBox[i].OptionChecked = false;
                    step1BtnCkBox[i].TabIndex = i;
                    step1BtnCkBox[i].Click += (s_BuildYourOwn, e_BuildYourOwn) =>
                    {
                        ButtonWithCheckBox ck_bn = (ButtonWithCheckBox)s_BuildYourOwn;

                        // Single pick: the first-step group always keeps at most one tile picked.
                        // It adds nothing to the running cost.
                        buttonWithCheckBox_allowOne_Click(s_BuildYourOwn, e_BuildYourOwn, step1BtnCkBox, step1BtnCkBox.Length);
                    };

                    string imagePath = BYO_step1.Ingredient[i].Image;
                    // The image is scaled to a third of the tile width and the full tile height
                    // and sits left, with the text aligned right.
                    Bitmap img = imageHelper.ResizeImage(Utilities.GetImageByFileName(imagePath), step1BtnCkBox[i].Width / 3, step1BtnCkBox[i].Height);
                    step1BtnCkBox[i].Image = img;

                    step1BtnCkBox[i].TextAlign = ContentAlignment.MiddleRight;
                    step1BtnCkBox[i].ImageAlign = ContentAlignment.MiddleLeft;

                    // Grid placement, shared by all four loops: tile 0 at (30, 50), tile 1 at (30
                    // + 260 + 30 = 320, 50), tile 2 starts a new row at (30, 50 + 80 + 20 = 150).
                    // A new row starts at each even index after 0, directly below the previous
                    // tile's bottom.
                    if (i > 0 && i % btnColumns == 0)
                    {
                        ckBtn_left_Space = btnStep_X_Space;
                        ckBtn_top_Space = step1BtnCkBox[i - 1].Bottom + btnRow_Y_Gap;
                    }
                    // Resets the shared cursor, which still holds the previous group's position
                    // when a new group begins.
                    if (i == 0)
                    {
                        ckBtn_left_Space = btnStep_X_Space;
                        ckBtn_top_Space = btnStep_Y_Space;
                    }
                    step1BtnCkBox[i].Left = ckBtn_left_Space;
                    step1BtnCkBox[i].Top = ckBtn_top_Space;
                    ckBtn_left_Space = btnStep_X_Space + ckBtn_left_Space + step1BtnCkBox[i].Width;

                    panel1.Controls.AddRange(new Control[] { step1BtnCkBox[i] });
                }
                // The step label goes in after the tiles, at the panel's default origin above the
                // first row, which starts at y = 50.
                panel1.Controls.AddRange(new Control[] { lblStep1 });

                BYO_step BYO_step2 = null;
                ButtonWithCheckBox[] step2BtnCkBox = null;
                if (isStep2Use)
                {
                    // A second step means only one third-step pick is free. The third-step lambdas
                    // pass this value when they are clicked, so it is already lowered by then.
                    LIMIT_ALLOW_WITHOUT_CHARGE = 1;
                    BYO_step2 = SubMenu.BuildYourOwn_Entry[0].BYO_Step2[0];
                    step2BtnCkBox = new ButtonWithCheckBox[BYO_step2.Ingredient.Count];
                    for (int i = 0; i != BYO_step2.Ingredient.Count; i++)
                    {
                        Ingredient ingredient_val = BYO_step2.Ingredient[i];
                        string cost_info = ingredient_val.Name.Trim();
                        // Cost must contain '$' followed by a number. "$0.50" gives 0.5 and the
                        // tile reads "Spicy, $0.50". "$0" leaves only the name, so no '$' appears
                        // in the text and later parsing counts 0 for it.
                        if (Convert.ToDouble(ingredient_val.Cost.Split('$')[1]) > 0)
                        {
                            cost_info = cost_info + ", " + ingredient_val.Cost;
                        }

                        step2BtnCkBox[i] = new ButtonWithCheckBox();
                        step2BtnCkBox[i].AutoSize = false;

                        step2BtnCkBox[i].Name = i.ToString();
                        step2BtnCkBox[i].Text = cost_info;
                        step2BtnCkBox[i].Font = new Font("Times New Roman", 14.0f, FontStyle.Regular);
                        step2BtnCkBox[i].BackColor = ColorTranslator.FromHtml("#4681f4");
                        step2BtnCkBox[i].Size = new System.Drawing.Size(ckBtn_width, ckBtn_height);
                        step2BtnCkBox[i].ForeColor = Color.White;
                        step2BtnCkBox[i].Enabled = true;
                        step2BtnCkBox[i].OptionChecked = false;
                        step2BtnCkBox[i].TabIndex = i;
                        step2BtnCkBox[i].Click += (base_NormalButton_Add, e) =>
                        {
                            ButtonWithCheckBox btn_tmp = (ButtonWithCheckBox)base_NormalButton_Add;
                            // The sauce group uses the same single-pick rule as the first step, so
                            // the tile text read below is always the one picked.
                            buttonWithCheckBox_allowOne_Click(base_NormalButton_Add, e, step2BtnCkBox, step2BtnCkBox.Length);
                            // The clicked sauce stays picked. "Spicy, $0.50" costs 0.5, and an
                            // unpriced sauce costs nothing.
                            string[] sauceTokens = btn_tmp.Text.Split('$');
                            sauceTotalCost = sauceTokens.Length > 1 ? Convert.ToDouble(sauceTokens[1]) : 0;
                            totalCost = proteinTotalCost + Convert.ToDouble(basePrice) + extraTotalCost + sauceTotalCost;
                            orderAmountLabel.Text = "Cost $" + totalCost.ToString();
                        };

                        string imagePath = BYO_step2.Ingredient[i].Image;
                        Bitmap img = imageHelper.ResizeImage(Utilities.GetImageByFileName(imagePath), step2BtnCkBox[i].Width / 3, step2BtnCkBox[i].Height);
                        step2BtnCkBox[i].Image = img;

                        step2BtnCkBox[i].TextAlign = ContentAlignment.MiddleRight;
                        step2BtnCkBox[i].ImageAlign = ContentAlignment.MiddleLeft;

                        if (i > 0 && i % btnColumns == 0)
                        {
                            ckBtn_left_Space = btnStep_X_Space;
                            ckBtn_top_Space = step2BtnCkBox[i - 1].Bottom + btnRow_Y_Gap;
                        }
                        if (i == 0)
                        {
                            ckBtn_left_Space = btnStep_X_Space;
                            ckBtn_top_Space = btnStep_Y_Space;
                        }
                        step2BtnCkBox[i].Left = ckBtn_left_Space;
                        step2BtnCkBox[i].Top = ckBtn_top_Space;
                        ckBtn_left_Space = btnStep_X_Space + ckBtn_left_Space + step2BtnCkBox[i].Width;

                        panel2.Controls.AddRange(new Control[] { step2BtnCkBox[i] });
                    }
                    panel2.Controls.AddRange(new Control[] { lblStep2 });
                }

                // The third step is always built and, unlike the second step, accepts several
                // picks.
                BYO_step BYO_step3 = SubMenu.BuildYourOwn_Entry[0].BYO_Step3[0];
                ButtonWithCheckBox[] step3BtnCkBox = new ButtonWithCheckBox[BYO_step3.Ingredient.Count];
                for (int i = 0; i != BYO_step3.Ingredient.Count; i++)
                {
                    Ingredient ingredient_val = BYO_step3.Ingredient[i];
                    string cost_info = ingredient_val.Name.Trim();
                    if (Convert.ToDouble(ingredient_val.Cost.Split('$')[1]) > 0)
                    {
                        cost_info = cost_info + ", " + ingredient_val.Cost;
                    }

                    step3BtnCkBox[i] = new ButtonWithCheckBox();
                    step3BtnCkBox[i].AutoSize = false;

                    step3BtnCkBox[i].Name = i.ToString();
                    step3BtnCkBox[i].Text = cost_info;
                    step3BtnCkBox[i].Font = new Font("Times New Roman", 14.0f, FontStyle.Regular);
                    step3BtnCkBox[i].BackColor = ColorTranslator.FromHtml("#4681f4");
                    step3BtnCkBox[i].Size = new System.Drawing.Size(ckBtn_width, ckBtn_height);
                    step3BtnCkBox[i].ForeColor = Color.White;
                    step3BtnCkBox[i].Enabled = true;
                    step3BtnCkBox[i].OptionChecked = false;
                    step3BtnCkBox[i].TabIndex = i;
                    step3BtnCkBox[i].Click += (this_BtnMember, e) =>
                    {
                        ButtonWithCheckBox btn_tmp = (ButtonWithCheckBox)this_BtnMember;
                        // Passes the current free count. The helper returns the listed prices of
                        // the picked tiles plus 3 for each pick beyond that count.
                        proteinTotalCost = buttonWithCheckBox_allowAll_Click(this_BtnMember, e, step3BtnCkBox, step3BtnCkBox.Length, LIMIT_ALLOW_WITHOUT_CHARGE);
                        // Each handler recomputes the total from its own fresh part and the other
                        // handlers' last results, so all parts must stay in these outer locals.
                        // Example: base 12, proteins 8 and extras 1.5 show "Cost $21.5".
                        totalCost = proteinTotalCost + Convert.ToDouble(basePrice) + extraTotalCost + sauceTotalCost;
                        orderAmountLabel.Text = "Cost $" + totalCost.ToString();
                    };

                    string imagePath = BYO_step3.Ingredient[i].Image;
                    Bitmap img = imageHelper.ResizeImage(Utilities.GetImageByFileName(imagePath), step3BtnCkBox[i].Width / 3, step3BtnCkBox[i].Height);
                    step3BtnCkBox[i].Image = img;
                    step3BtnCkBox[i].TextAlign = ContentAlignment.MiddleRight;
                    step3BtnCkBox[i].ImageAlign = ContentAlignment.MiddleLeft;

                    if (i > 0 && i % btnColumns == 0)
                    {
                        ckBtn_left_Space = btnStep_X_Space;
                        ckBtn_top_Space = step3BtnCkBox[i - 1].Bottom + btnRow_Y_Gap;
                    }
                    if (i == 0)
                    {
                        ckBtn_left_Space = btnStep_X_Space;
                        ckBtn_top_Space = btnStep_Y_Space;
                    }
                    step3BtnCkBox[i].Left = ckBtn_left_Space;
                    step3BtnCkBox[i].Top = ckBtn_top_Space;
                    ckBtn_left_Space = btnStep_X_Space + ckBtn_left_Space + step3BtnCkBox[i].Width;

                    panel3.Controls.AddRange(new Control[] { step3BtnCkBox[i] });
                }
                panel3.Controls.AddRange(new Control[] { lblStep3 });

                // Extras are always built. Their picks add only listed prices, with no free count
                // or surcharge.
                BYO_step BYO_extra = SubMenu.BuildYourOwn_Entry[0].BYO_Extra[0];
                ButtonWithCheckBox[] stepExtraBtnCkBox = new ButtonWithCheckBox[BYO_extra.Ingredient.Count];
                for (int i = 0; i != BYO_extra.Ingredient.Count; i++)
                {
                    Ingredient ingredient_val = BYO_extra.Ingredient[i];
                    string cost_info = ingredient_val.Name.Trim();
                    if (Convert.ToDouble(ingredient_val.Cost.Split('$')[1]) > 0)
                    {
                        cost_info = cost_info + ", " + ingredient_val.Cost;
                    }

                    stepExtraBtnCkBox[i] = new ButtonWithCheckBox();
                    stepExtraBtnCkBox[i].AutoSize = false;

                    stepExtraBtnCkBox[i].Name = i.ToString();
                    stepExtraBtnCkBox[i].Text = cost_info;
                    stepExtraBtnCkBox[i].Font = new Font("Times New Roman", 14.0f, FontStyle.Regular);
                    stepExtraBtnCkBox[i].BackColor = ColorTranslator.FromHtml("#4681f4");
                    stepExtraBtnCkBox[i].Size = new System.Drawing.Size(ckBtn_width, ckBtn_height);
                    stepExtraBtnCkBox[i].ForeColor = Color.White;
                    stepExtraBtnCkBox[i].Enabled = true;
                    stepExtraBtnCkBox[i].OptionChecked = false;
                    stepExtraBtnCkBox[i].TabIndex = i;
                    stepExtraBtnCkBox[i].Click += (this_BtnMember, e) =>
                    {
                        ButtonWithCheckBox btn_tmp = (ButtonWithCheckBox)this_BtnMember;
                        // Extras return only the sum of the listed prices of the picked tiles.
                        extraTotalCost = buttonWithCheckBox_StepExtra_allowMultiple_Click(this_BtnMember, e, stepExtraBtnCkBox, stepExtraBtnCkBox.Length);
                        totalCost = extraTotalCost + Convert.ToDouble(basePrice) + proteinTotalCost + sauceTotalCost;
                        orderAmountLabel.Text = "Cost $" + totalCost.ToString();
                    };

                    string imagePath = BYO_extra.Ingredient[i].Image;
                    Bitmap img = imageHelper.ResizeImage(Utilities.GetImageByFileName(imagePath), stepExtraBtnCkBox[i].Width / 3, stepExtraBtnCkBox[i].Height);
                    stepExtraBtnCkBox[i].Image = img;
                    stepExtraBtnCkBox[i].TextAlign = ContentAlignment.MiddleRight;
                    stepExtraBtnCkBox[i].ImageAlign = ContentAlignment.MiddleLeft;

                    if (i > 0 && i % btnColumns == 0)
                    {
                        ckBtn_left_Space = btnStep_X_Space;
                        ckBtn_top_Space = stepExtraBtnCkBox[i - 1].Bottom + btnRow_Y_Gap;
                    }
                    if (i == 0)
                    {
                        ckBtn_left_Space = btnStep_X_Space;
                        ckBtn_top_Space = btnStep_Y_Space;
                    }
                    stepExtraBtnCkBox[i].Left = ckBtn_left_Space;
                    stepExtraBtnCkBox[i].Top = ckBtn_top_Space;
                    ckBtn_left_Space = btnStep_X_Space + ckBtn_left_Space + stepExtraBtnCkBox[i].Width;

                    panel4.Controls.AddRange(new Control[] { stepExtraBtnCkBox[i] });
                }
                panel4.Controls.AddRange(new Control[] { lblExtra });

                // Every Done click rebuilds type and price from the tiles' current state. A failed
                // attempt therefore leaves nothing behind once the picks are corrected.
                btnOK.Click += (s, e) =>
                {

                    if (isStep2Use)
                    {
                        int ck_Cnt1 = 0;
                        int ck_Cnt2 = 0;
                        int ck_Cnt3 = 0;

                        // Price restarts at the base price, and the first-step loop adds only the
                        // picked name. For base "Rice", sauce "Spicy, $0.50", proteins "Beef" and
                        // "Tofu" and no extras, type is "Base: Rice\r\n Sauce: Spicy, \r\n
                        // Protein: Beef, Tofu\r\n Extra: ".
                        finalSelect.type = "Base: ";
                        finalSelect.price = Convert.ToDouble(basePrice);
                        for (int i = 0; i != BYO_step1.Ingredient.Count; i++)
                        {

                            if (step1BtnCkBox[i].OptionChecked)
                            {
                                ck_Cnt1++;
                                string[] tokens_test = step1BtnCkBox[i].Text.Split('$');
                                double curBtnCost = 0;
                                if (tokens_test.Length > 1)
                                {
                                    curBtnCost = Convert.ToDouble(tokens_test[1]);
                                }
                                // tokens_test[0] is the text before any '$', so a priced tile adds
                                // its name together with the trailing ", ".
                                finalSelect.type = finalSelect.type + tokens_test[0];
                            }
                        }
                        finalSelect.type = finalSelect.type + "\r\n Sauce: ";
                        for (int i = 0; i != BYO_step2.Ingredient.Count; i++)
                        {

                            if (step2BtnCkBox[i].OptionChecked)
                            {
                                ck_Cnt2++;
                                string[] tokens_test = step2BtnCkBox[i].Text.Split('$');
                                double curBtnCost = 0;
                                if (tokens_test.Length > 1)
                                {
                                    curBtnCost = Convert.ToDouble(tokens_test[1]);
                                }
                                finalSelect.type = finalSelect.type + tokens_test[0];
                                finalSelect.price += curBtnCost;
                            }
                        }
                        finalSelect.type = finalSelect.type + "\r\n Protein: ";
                        // isFirstItem puts ", " between several picked names but not before the
                        // first one.
                        bool isFirstItem = true;
                        for (int i = 0; i != BYO_step3.Ingredient.Count; i++)
                        {

                            if (step3BtnCkBox[i].OptionChecked)
                            {
                                ck_Cnt3++;
                                string[] tokens_test = step3BtnCkBox[i].Text.Split('$');
                                double curBtnCost = 0;
                                if (tokens_test.Length > 1)
                                {
                                    curBtnCost = Convert.ToDouble(tokens_test[1]);
                                }
                                if (isFirstItem)
                                {
                                    finalSelect.type = finalSelect.type + tokens_test[0];
                                    isFirstItem = false;
                                }
                                else
                                {
                                    finalSelect.type = finalSelect.type + ", " + tokens_test[0];
                                }

                                finalSelect.price += curBtnCost;
                            }
                        }
                        finalSelect.type = finalSelect.type + "\r\n Extra: ";
                        isFirstItem = true;
                        for (int i = 0; i != BYO_extra.Ingredient.Count; i++)
                        {
                            if (stepExtraBtnCkBox[i].OptionChecked)
                            {
                                string[] tokens_test = stepExtraBtnCkBox[i].Text.Split('$');
                                double curBtnCost = 0;
                                if (tokens_test.Length > 1)
                                {
                                    curBtnCost = Convert.ToDouble(tokens_test[1]);
                                }
                                if (isFirstItem)
                                {
                                    finalSelect.type = finalSelect.type + tokens_test[0];
                                    isFirstItem = false;
                                }
                                else
                                {
                                    finalSelect.type = finalSelect.type + ", " + tokens_test[0];
                                }
                                finalSelect.price += curBtnCost;
                            }
                        }

                        // The base check and the sauce check are separate ifs, so one click can
                        // show both messages. The protein checks run only when a sauce is picked.
                        if (ck_Cnt1 == 0)
                        {
                            finalSelect.type = "";
                            finalSelect.price = 0;
                            MessageBox.Show("Need select base");
                        }
                        if (ck_Cnt2 == 0)
                        {
                            finalSelect.type = "";
                            finalSelect.price = 0;
                            MessageBox.Show("Need select sauce");
                        }
                        else if (ck_Cnt3 < LIMIT_ALLOW_WITHOUT_CHARGE)
                        {
                            finalSelect.type = "";
                            finalSelect.price = 0;
                            MessageBox.Show("Need select protein");
                        }
                        else if (ck_Cnt3 > LIMIT_ALLOW_WITHOUT_CHARGE)
                        {
                            // Each extra protein adds 3. With three proteins: (3 - 1) * 3 = 6 on
                            // top of their listed prices.
                            finalSelect.price += (ck_Cnt3 - LIMIT_ALLOW_WITHOUT_CHARGE) * 3;
                        }

                        // The form closes only when base, sauce and protein counts all pass.
                        // Otherwise it stays open with type and price cleared.
                        if (ck_Cnt1 > 0 && ck_Cnt2 > 0 && ck_Cnt3 >= LIMIT_ALLOW_WITHOUT_CHARGE)
                        {
                            form.Close();
                        }
                    }
                    else
                    {
                        int ck_Cnt1 = 0;
                        int ck_Cnt3 = 0;

                        // Without a second step, the first step is labelled as broth and there is
                        // no sauce line. The type reads "Broth: ...\r\n Protein: ...\r\n Extra:
                        // ...".
                        finalSelect.type = "Broth: ";
                        finalSelect.price = Convert.ToDouble(basePrice);
                        for (int i = 0; i != BYO_step1.Ingredient.Count; i++)
                        {

                            if (step1BtnCkBox[i].OptionChecked)
                            {
                                ck_Cnt1++;
                                string[] tokens_test = step1BtnCkBox[i].Text.Split('$');
                                double curBtnCost = 0;
                                if (tokens_test.Length > 1)
                                {
                                    curBtnCost = Convert.ToDouble(tokens_test[1]);
                                }
                                finalSelect.type = finalSelect.type + tokens_test[0];
                            }
                        }
                        finalSelect.type = finalSelect.type + "\r\n Protein: ";
                        bool isFirstItem = true;
                        for (int i = 0; i != BYO_step3.Ingredient.Count; i++)
                        {

                            if (step3BtnCkBox[i].OptionChecked)
                            {
                                ck_Cnt3++;
                                string[] tokens_test = step3BtnCkBox[i].Text.Split('$');
                                double curBtnCost = 0;
                                if (tokens_test.Length > 1)
                                {
                                    curBtnCost = Convert.ToDouble(tokens_test[1]);
                                }
                                if (isFirstItem)
                                {
                                    finalSelect.type = finalSelect.type + tokens_test[0];
                                    isFirstItem = false;
                                }
                                else
                                {
                                    finalSelect.type = finalSelect.type + ", " + tokens_test[0];
                                }

                                finalSelect.price += curBtnCost;
                            }
                        }
                        finalSelect.type = finalSelect.type + "\r\n Extra: ";
                        isFirstItem = true;
                        for (int i = 0; i != BYO_extra.Ingredient.Count; i++)
                        {
                            if (stepExtraBtnCkBox[i].OptionChecked)
                            {
                                string[] tokens_test = stepExtraBtnCkBox[i].Text.Split('$');
                                double curBtnCost = 0;
                                if (tokens_test.Length > 1)
                                {
                                    curBtnCost = Convert.ToDouble(tokens_test[1]);
                                }
                                if (isFirstItem)
                                {
                                    finalSelect.type = finalSelect.type + tokens_test[0];
                                    isFirstItem = false;
                                }
                                else
                                {
                                    finalSelect.type = finalSelect.type + ", " + tokens_test[0];
                                }
                                finalSelect.price += curBtnCost;
                            }
                        }

                        if (ck_Cnt1 == 0)
                        {
                            finalSelect.type = "";
                            finalSelect.price = 0;
                            MessageBox.Show("Need select broth");
                        }

                        else if (ck_Cnt3 < LIMIT_ALLOW_WITHOUT_CHARGE)
                        {
                            finalSelect.type = "";
                            finalSelect.price = 0;
                            MessageBox.Show("Need select more protein");
                        }
                        else if (ck_Cnt3 > LIMIT_ALLOW_WITHOUT_CHARGE)
                        {
                            // For four proteins: (4 - 2) * 3 = 6 added.
                            finalSelect.price += (ck_Cnt3 - LIMIT_ALLOW_WITHOUT_CHARGE) * 3;
                        }

                        // Closes only when a broth is picked and at least the free number of
                        // proteins is picked.
                        if (ck_Cnt1 > 0 && ck_Cnt3 >= LIMIT_ALLOW_WITHOUT_CHARGE)
                        {
                            form.Close();
                        }
                    }
                };

                btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                btnCANCEL.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                // panel2 is added even when the second step is unused.
                form.Controls.AddRange(new Control[] { btnOK, btnCANCEL, panel1, panel2, panel3, panel4, txtNote, lblNote, orderAmountLabel });
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                // Enter runs the Done handler and Escape triggers Cancel. With ControlBox off,
                // these two buttons and keys are the only ways out.
                form.AcceptButton = btnOK;
                form.CancelButton = btnCANCEL;
                form.ControlBox = false;

                // OK comes only from Cancel (or Escape), so an OK result wipes the selection.
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    finalSelect.type = "";
                    finalSelect.price = 0;
                }
                // The note is stored whether or not the dialog was cancelled.
                finalSelect.note = txtNote.Text.Trim();

            }
            catch (Exception e)
            {
                // Setup failures are shown and still return finalSelect. type stays empty in that
                // case, because only the Done handler fills it.
                MessageBox.Show("Error " + e);
            }
            return finalSelect;
        }

        /// <summary>
        /// Writes one accepted selection into the last row of orderDGV and resizes the grid to
        /// itemPanel. A selection whose type is empty, as a cancelled or failed dialog returns, is
        /// ignored.
        /// </summary>
        public void BYO_insertOrder(SubMenu SubMenu, DataGridView orderDGV, GroupBox itemPanel, BYO_selectDef byoSelect, string orderType, int sGap, int mainMenuIndex, int subMenuIndex)
        {
            if (!string.IsNullOrEmpty(byoSelect.type))
            {
                orderDGV.ScrollBars = ScrollBars.Vertical;

                int nRows;
                // Rows that fit below the header and gaps. For panel 600, header 30, grid offset
                // 20, sGap 10 and row height 40: (600 - 150) / 40 = 11. The division is already
                // integer because every operand is an int.
                nRows = (int)((itemPanel.Height - (orderDGV.ColumnHeadersHeight + (orderDGV.Top - itemPanel.Top) + 10 * sGap)) / orderDGV.RowTemplate.Height);
                Menu_subBuildOrderDGV.buildFirstOrderDGV(orderDGV, nRows);
                orderDGV.Visible = true;

                int colWidth;
                // The width is split into seven units. MenuID is hidden, so the visible columns
                // take 1 + 1 + 1 + 1 + 2 + 1 = 7 units, with Customize getting two.
                colWidth = (int)((itemPanel.Width - SystemInformation.VerticalScrollBarWidth) / 7);
                orderDGV.Columns["MenuID"].Width = colWidth;
                orderDGV.Columns["MenuID"].Visible = false;
                orderDGV.Columns["OrderType"].Width = colWidth;
                orderDGV.Columns["Quanity"].Width = colWidth;
                orderDGV.Columns["Size"].Width = colWidth;
                orderDGV.Columns["ItemName"].Width = colWidth;
                orderDGV.Columns["Customize"].Width = 2 * colWidth;
                orderDGV.Columns["Remove"].Width = colWidth;

                int dgvWidth;
                int dgvHeight;
                dgvWidth = (int)(itemPanel.Width - SystemInformation.VerticalScrollBarWidth);
                dgvHeight = (int)(itemPanel.Height - 7 * sGap);
                orderDGV.Size = new Size(dgvWidth, dgvHeight);

                // Uses the last size entry, so SubMenu.Size needs at least one entry.
                int nSize_sub = SubMenu.Size.Count - 1;
                // Clears the MenuID cell selection on the last two rows, which runs only when the
                // grid has at least two rows.
                if ((orderDGV.RowCount - 1) > 0)
                {
                    orderDGV.Rows[orderDGV.RowCount - 2].Cells["MenuID"].Selected = false;
                    orderDGV.Rows[orderDGV.RowCount - 1].Cells["MenuID"].Selected = false;
                }

                // Item name is the first line of NameSub. "Bowl\r\n$12" yields "Bowl".
                string[] tokens = SubMenu.NameSub.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                string sub_itemName = tokens[0];
                // MenuID stores both menu indexes as "main,sub", for example "2,5".
                orderDGV.Rows[orderDGV.RowCount - 1].Cells["MenuID"].Value = mainMenuIndex.ToString() + "," + subMenuIndex.ToString();

                orderDGV.Rows[orderDGV.RowCount - 1].Cells["Quanity"].Value = "1";
                // Shows the size name with the built price, for example "Regular, $21.5".
                orderDGV.Rows[orderDGV.RowCount - 1].Cells["Size"].Value = SubMenu.Size[nSize_sub].type + ", $" + byoSelect.price;
                orderDGV.Rows[orderDGV.RowCount - 1].Cells["ItemName"].Value = sub_itemName + "\r\n" + byoSelect.type;
                orderDGV.Rows[orderDGV.RowCount - 1].Cells["OrderType"].Value = orderType;
                List<string> tmp = new List<string>();
                tmp.Add("Include:");
                tmp.Add("Extra:");
                tmp.Add("Special Note:");
                // Customize lists empty "No" and "Extra" lines followed by the special note text.
                orderDGV.Rows[orderDGV.RowCount - 1].Cells["Customize"].Value = "No: " + "\r\n" + "Extra: " + "\r\n" + "Special Note: " + byoSelect.note + "\r\n";

            }
        }

        /// <summary>
        /// Single-pick rule. Clicking an unpicked tile unpicks and recolors every other tile and
        /// picks this one. Clicking the picked tile changes nothing, so a group with a pick can
        /// never drop back to none.
        /// </summary>
        void buttonWithCheckBox_allowOne_Click(object sender, EventArgs e, ButtonWithCheckBox[] _cb, int cb_nSize)
        {
            ButtonWithCheckBox _cb_tmp = (ButtonWithCheckBox)sender;
            // TabIndex is the tile's array position, as set when the tiles were built.
            int n_buttonIndex = _cb_tmp.TabIndex;
            string bl_tmp = _cb[n_buttonIndex].OptionChecked.ToString();
            string str_tmp = _cb_tmp.Text;

            if (!(bl_tmp == "True" || bl_tmp == "true"))
            {
                for (int i = 0; i != cb_nSize; i++)
                {
                    if (!(n_buttonIndex == i))
                    {
                        _cb[i].OptionChecked = false;
                        _cb[i].BackColor = btnUnSelectedColor;
                    }
                }
                _cb[n_buttonIndex].OptionChecked = true;
                _cb[n_buttonIndex].BackColor = btnSelectedColor;
            }

            // Repaints every tile so the new OptionChecked state shows at once.
            for (int i = 0; i != cb_nSize; i++)
            {
                _cb[i].Refresh();
            }
        }

        /// <summary>
        /// Multi-pick toggle with a cap, which returns the group's cost: listed prices of picked
        /// tiles plus 3 per pick beyond LIMIT_ALLOW_WITHOUT_CHARGE. For picks "Beef, $2", "Tofu"
        /// and "Egg" with one free pick: 2 + (3 - 1) * 3 = 8.
        /// </summary>
        double buttonWithCheckBox_allowAll_Click(object sender, EventArgs e, ButtonWithCheckBox[] _cb, int cb_nSize, int LIMIT_ALLOW_WITHOUT_CHARGE)
        {
            // At most 10 tiles may be picked at once. The count is taken before the click adds a
            // pick.
            int limit_allow = 10;
            double extraCost = 0;

            ButtonWithCheckBox _cb_tmp = (ButtonWithCheckBox)sender;
            int n_buttonIndex = _cb_tmp.TabIndex;
            string bl_tmp = _cb[n_buttonIndex].OptionChecked.ToString();
            string str_tmp = _cb_tmp.Text;

            // Clicking a picked tile always unpicks it, whatever the count.
            if (bl_tmp == "True" || bl_tmp == "true")
            {
                _cb[n_buttonIndex].OptionChecked = false;
                _cb[n_buttonIndex].BackColor = btnUnSelectedColor;
            }
            else
            {
                int sum_tmp = 0;
                for (int i = 0; i != cb_nSize; i++)
                {
                    if (_cb[i].OptionChecked)
                    {
                        sum_tmp = sum_tmp + 1;
                    }
                }
                // With 9 already picked the click is accepted. With 10 it is refused with a
                // message and nothing changes.
                if (sum_tmp < limit_allow)
                {
                    _cb[n_buttonIndex].OptionChecked = true;
                    _cb[n_buttonIndex].BackColor = btnSelectedColor;
                }
                else
                {
                    MessageBox.Show("The number selected succeeded to the max.");
                }
            }
            for (int i = 0; i != cb_nSize; i++)
            {
                _cb[i].Refresh();
            }
            // The cost is recounted over the whole group after the toggle, so it matches the
            // tiles' final state.
            int itmp = 0;
            for (int i = 0; i != cb_nSize; i++)
            {
                if (_cb[i].OptionChecked)
                {
                    if (_cb[i].Text.Split('$').Length > 1)
                    {
                        extraCost = extraCost + Convert.ToDouble(_cb[i].Text.Split('$')[1]);
                    }
                    itmp = itmp + 1;
                }
            }

            if (itmp > LIMIT_ALLOW_WITHOUT_CHARGE)
            {
                extraCost = extraCost + (itmp - LIMIT_ALLOW_WITHOUT_CHARGE) * 3;
            }
            return extraCost;
        }

        /// <summary>
        /// Plain multi-pick toggle with no cap. It returns the sum of the prices after '$' in the
        /// picked tiles' text, with 0 for tiles whose text has no '$'.
        /// </summary>
        double buttonWithCheckBox_StepExtra_allowMultiple_Click(object sender, EventArgs e, ButtonWithCheckBox[] _cb, int cb_nSize)
        {
            ButtonWithCheckBox _cb_tmp = (ButtonWithCheckBox)sender;

            double extraCost = 0;
            int n_buttonIndex = _cb_tmp.TabIndex;
            string bl_tmp = _cb[n_buttonIndex].OptionChecked.ToString();
            string str_tmp = _cb_tmp.Text;

            if (bl_tmp == "True" || bl_tmp == "true")
            {
                _cb[n_buttonIndex].OptionChecked = false;
                _cb[n_buttonIndex].BackColor = btnUnSelectedColor;
            }
            else
            {
                _cb[n_buttonIndex].OptionChecked = true;
                _cb[n_buttonIndex].BackColor = btnSelectedColor;
            }

            for (int i = 0; i != cb_nSize; i++)
            {
                _cb[i].Refresh();
            }
            // Recomputes over all tiles after the toggle. For "Cheese, $1" and "Egg, $0.5" picked
            // the result is 1.5.
            for (int i = 0; i != cb_nSize; i++)
            {
                if (_cb[i].OptionChecked)
                {
                    if (_cb[i].Text.Split('$').Length > 1)
                    {
                        extraCost = extraCost + Convert.ToDouble(_cb[i].Text.Split('$')[1]);
                    }
                }
            }
            return extraCost;
        }

        public void change_order(DataGridView orderDGV)
        {
        }
    }
}
