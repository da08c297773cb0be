/*
 * Shows a modal picker where the user chooses a main menu, then one of its sub menus, then one of
 * that sub menu's sizes, and returns the chosen names and indices. Each of the three panels holds
 * check boxes that the CheckedChanged handlers turn into single-choice groups by unchecking any
 * other checked box. A change in the main panel rebuilds the sub-menu and size panels, and a
 * change in the sub-menu panel rebuilds the size panel, each time with the first entry checked.
 * The panels themselves hold the selection: helpers read the checked index or text back from a
 * panel, so each panel must keep its boxes in list order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace POSRest
{
    /// <summary>
    /// Holds no state; every control and the current selection live inside one
    /// ChangeItemName_Click_Dialog call and are handed to the helpers as arguments.
    /// </summary>
    class Menu_itemNameDialog
    {
        /// <summary>
        /// Entry checked by default whenever the sub-menu or size panel is rebuilt, here the first
        /// one.
        /// </summary>
        const int defaultCheckIndex = 0;

        /// <summary>
        /// Builds and shows the dialog, then reads the checked boxes of all three panels.
        /// mainCheckBoxIndex decides which main-menu box starts checked, while SubMenuList fills
        /// the sub-menu panel at start, so the caller has to pass the sub-menu list of that same
        /// main menu to keep the two panels in step. If mainCheckBoxIndex matches no box, no main
        /// entry starts checked.
        /// </summary>
        public itemNameDef ChangeItemName_Click_Dialog(MenuRoot MenuRoot, int mainCheckBoxIndex, List<SubMenu> SubMenuList, int subCheckBoxIndex, int sizeIndex)
        {
            itemNameDef itemNamePanel = new itemNameDef();
            
            // These empty defaults are what the caller gets back on Cancel or after a caught
            // exception.
            itemNamePanel.mainMenuName = "";
            itemNamePanel.subMenuName = "";
            itemNamePanel.sizeAndPrice = "";
            itemNamePanel.menuID = "";
            try
            {
                Form userForm = new Form();

                Panel mainMenuPanel;
                Panel subMenuPanel;
                Panel sizePanel;

                int PrimaryScreenWidth = Screen.PrimaryScreen.Bounds.Width;
                int PrimaryScreenHeight = Screen.PrimaryScreen.Bounds.Height;

                int buttonWidth = 200;
                int buttonHight = 50;
                Button btnOK = new Button();
                Button btnCancel = new Button();

                mainMenuPanel = new Panel();
                subMenuPanel = new Panel();
                sizePanel = new Panel();

                Label mainMenuLabel = new Label();
                mainMenuLabel.Text = "Main menu:";
                mainMenuLabel.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                mainMenuLabel.Visible = true;
                mainMenuLabel.AutoSize = true;

                Label subMenuLabel = new Label();
                subMenuLabel.Text = "Sub menu:";
                subMenuLabel.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                subMenuLabel.Visible = true;
                subMenuLabel.AutoSize = true;

                Label sizeLabel = new Label();
                sizeLabel.Text = "Size:";
                sizeLabel.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                sizeLabel.Visible = true;
                sizeLabel.AutoSize = true;
                
                userForm.Text = "Quanity panel";
                btnOK.Text = "OK";
                btnOK.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);
                btnOK.BackColor = Color.Blue;
                btnOK.ForeColor = Color.White;
                btnCancel.Text = "Cancel";
                btnCancel.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);
                btnCancel.BackColor = Color.Red;
                btnCancel.ForeColor = Color.White;

                int offset = 10;

                // The client area is 900 wide and 100 pixels shorter than the primary screen; on a
                // 1080-pixel-high screen it is 980 high.
                int userFormHight = PrimaryScreenHeight - 100;
                userForm.ClientSize = new System.Drawing.Size(900, userFormHight);

                btnOK.Size = new Size(buttonWidth, buttonHight);
                btnCancel.Size = new Size(buttonWidth, buttonHight);
                // The form has not been shown yet, so Bottom is its current Top plus its outer
                // height, and OK sits two button heights (100 pixels) above that edge.
                btnOK.Top = userForm.Bottom - 2 * btnOK.Height;
                // A new button's Left starts at 0, so this centres OK across the form's outer
                // width; Cancel then sits 10 pixels to its right.
                btnOK.Left = btnOK.Left + (userForm.Width - btnOK.Width) / 2;
                btnCancel.Top = btnOK.Top;
                btnCancel.Left = btnOK.Right + 10;

                // mainMenuPanel.Top is still 0 here, so the height is btnOK.Top minus 100; after
                // the panels are moved 10 pixels down they end 90 pixels above the buttons.
                int panelHight           = btnOK.Top - mainMenuPanel.Top - 100;
                // Three panels of a third of the outer width minus 30, plus the 30-pixel left
                // margin and two 10-pixel gaps, add up to the outer width minus 40, so all three
                // fit side by side.
                int panelWidth   = (userForm.Width / 3) - 30;

                mainMenuPanel.Size = new Size(panelWidth, panelHight);
                mainMenuPanel.BackColor = Color.AntiqueWhite;
                mainMenuPanel.Left = mainMenuPanel.Left + (3 * offset);
                mainMenuPanel.Top = mainMenuPanel.Top + offset;

                // Switching AutoScroll off, disabling the horizontal bar and switching AutoScroll
                // back on is the usual WinForms sequence for a panel that scrolls only vertically;
                // the same steps repeat for the other two panels.
                mainMenuPanel.AutoScroll = false;
                mainMenuPanel.HorizontalScroll.Enabled = false;
                mainMenuPanel.HorizontalScroll.Visible = false;
                mainMenuPanel.HorizontalScroll.Maximum = 0;
                mainMenuPanel.AutoScroll = true;

                subMenuPanel.Size = new Size(panelWidth, panelHight);
                subMenuPanel.Left = mainMenuPanel.Right + offset;
                subMenuPanel.Top = mainMenuPanel.Top;
                subMenuPanel.BackColor = Color.WhiteSmoke;

                subMenuPanel.AutoScroll = false;
                subMenuPanel.HorizontalScroll.Enabled = false;
                subMenuPanel.HorizontalScroll.Visible = false;
                subMenuPanel.HorizontalScroll.Maximum = 0;
                subMenuPanel.AutoScroll = true;

                sizePanel.Size = new Size(panelWidth, panelHight);
                sizePanel.Left = subMenuPanel.Right + offset;
                sizePanel.Top = subMenuPanel.Top;
                sizePanel.BackColor = Color.GhostWhite;

                sizePanel.AutoScroll = false;
                sizePanel.HorizontalScroll.Enabled = false;
                sizePanel.HorizontalScroll.Visible = false;
                sizePanel.HorizontalScroll.Maximum = 0;
                sizePanel.AutoScroll = true;

                btnOK.DialogResult = DialogResult.None;
                btnOK.DialogResult = DialogResult.OK;
                btnCancel.DialogResult = DialogResult.Cancel;

                // Make checkbox array
                CheckBox[] _cbMainMenu;

                // One box per main-menu entry; the array index, the box's Name and its position
                // among the panel's check boxes all match, which get_CHECKBOX_CheckedIndx depends
                // on.
                _cbMainMenu = new CheckBox[MenuRoot.Menu.Count];

                // x1 is used as the vertical coordinate, starting 50 pixels down and growing by y1
                // (80) per row, so the third box sits at 210; offset1 is the left margin.
                int x1 = 50;
                int y1 = 80;
                int offset1 = 20;

                int width = (userForm.ClientSize.Width / 3);

                // SELECT CATEGORY
                for (int i = 0; i < MenuRoot.Menu.Count; i++)
                {
                    _cbMainMenu[i] = new CheckBox();
                    _cbMainMenu[i].Location = new Point(offset1, x1);
                    _cbMainMenu[i].AutoSize = true;
                    _cbMainMenu[i].Name = i.ToString();
                    _cbMainMenu[i].Text = MenuRoot.Menu[i].Name.Trim();
                    _cbMainMenu[i].Font = new System.Drawing.Font("Times New Roman", 14, FontStyle.Regular);
                    _cbMainMenu[i].Enabled = true;
                    // Checked is set before the handler is attached, so the initial check does not
                    // run the change logic.
                    _cbMainMenu[i].Checked = false;
                    if(mainCheckBoxIndex == i)
                    {
                        _cbMainMenu[i].Checked = true;
                    }
                    _cbMainMenu[i].CheckedChanged -= new EventHandler((sender, EventArgs) => { });
                    _cbMainMenu[i].CheckedChanged += new EventHandler((sender, EventArgs) =>
                    {
                        // Enforces single choice first; unchecking the previously checked box
                        // raises its own CheckedChanged, so this handler runs again inside itself.
                        // Example: with box 0 checked and box 2 clicked, box 0 is unchecked, its
                        // nested run sees only box 2 checked and rebuilds for entry 2, then the
                        // outer run rebuilds again for entry 2.
                        _cbn_MainMenuCkbxChanged(sender, EventArgs, MenuRoot, mainMenuPanel, subMenuLabel, subMenuPanel, sizeLabel, sizePanel, _cbMainMenu, _cbMainMenu.Length);
                        // If the user unchecks the only checked box, nothing is checked and the
                        // index falls back to 0, so the sub menus of the first main entry are
                        // shown.
                        int index_ = get_CHECKBOX_CheckedIndx(mainMenuPanel);
                        int index_SubMenu = get_CHECKBOX_CheckedIndx(subMenuPanel);
                        List<SubMenu> _submenuList = MenuRoot.Menu[index_].SubMenu;
                        // The sub-menu panel must be rebuilt before the size panel, because
                        // display_size_panel reads which sub-menu box is checked, and the fresh
                        // panel has its first box checked.
                        display_subMenu_panel(MenuRoot, mainMenuPanel, subMenuPanel, subMenuLabel, _submenuList, sizePanel, sizeLabel);
                        display_size_panel(subMenuPanel, sizePanel, sizeLabel, _submenuList, defaultCheckIndex);
                    });

                    mainMenuPanel.Controls.AddRange(new Control[] { _cbMainMenu[i] });

                    x1 = x1 + y1;
                    
                }

                // The label is not a CheckBox, so the index and text helpers skip it.
                mainMenuPanel.Controls.AddRange(new Control[] { mainMenuLabel });// show the lable on the top of panel

               // Default load
                    display_subMenu_panel(MenuRoot, mainMenuPanel, subMenuPanel, subMenuLabel, SubMenuList, sizePanel, sizeLabel);
                    // Runs after the sub-menu panel is filled, since it reads that panel's checked
                    // box to pick which sizes to list; an empty SubMenuList makes that lookup
                    // throw, which lands in the catch below.
                    display_size_panel(subMenuPanel, sizePanel, sizeLabel, SubMenuList, defaultCheckIndex);

                btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

                userForm.Controls.AddRange(new Control[] { btnOK, btnCancel, mainMenuPanel, subMenuPanel, sizePanel });

                userForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                userForm.StartPosition = FormStartPosition.CenterScreen;
                userForm.MinimizeBox = false;
                userForm.MaximizeBox = false;
                userForm.AcceptButton = btnOK;
                userForm.CancelButton = btnCancel;
                userForm.ControlBox = false;

                // ShowDialog blocks until a button closes the form; the panels keep their check
                // boxes afterwards, so the selection can still be read from them.
                if (userForm.ShowDialog() == DialogResult.OK)
                {
                    int index_ = get_CHECKBOX_CheckedIndx(mainMenuPanel);
                    int index_SubMenu = get_CHECKBOX_CheckedIndx(subMenuPanel);
                    // menuID joins the main and sub-menu indices with a comma, e.g. main entry 2
                    // and sub entry 1 give "2,1". A panel with nothing checked yields index 0 but
                    // empty text, so the ID and the names can disagree.
                    itemNamePanel.menuID = index_.ToString() + "," + index_SubMenu.ToString();
                    itemNamePanel.mainMenuName = get_CHECKBOX_CheckedText(mainMenuPanel);
                    itemNamePanel.subMenuName = get_CHECKBOX_CheckedText(subMenuPanel);
                    // sizeAndPrice is the checked size box's text, type and price joined by ", ",
                    // or empty if no size is checked.
                    itemNamePanel.sizeAndPrice = get_CHECKBOX_CheckedText(sizePanel);
                }

            }
            catch (Exception ex)
            {
                // Any exception while building or reading the dialog is shown to the user and the
                // partly filled result is returned.
                MessageBox.Show("Error " + ex);
            }

            return itemNamePanel;
        }

        // Display subMenu Panel
        private void display_subMenu_panel(MenuRoot MenuRoot, Panel mainMenuPanel, Panel subMenuPanel, Label subMenuLabel, List<SubMenu> SubMenuList, Panel sizePanel, Label sizeLabel)
        {
            // Replaces the sub-menu panel's contents with one box per entry of SubMenuList,
            // checking the entry at defaultCheckIndex; an empty list leaves only the label.
            CheckBox[] _cbSubMenu = new CheckBox[SubMenuList.Count];

            int x2 = 50;
            int y2 = 80;
            int offset2 = 20;

            // Clear also removes subMenuLabel, which is why it is added again at the end.
            subMenuPanel.Controls.Clear();
            subMenuPanel.Refresh();
            for (int i = 0; i < SubMenuList.Count; i++)
            {
                _cbSubMenu[i] = new CheckBox();
                _cbSubMenu[i].Location = new Point(offset2, x2);
                _cbSubMenu[i].AutoSize = true;
                _cbSubMenu[i].Name = i.ToString();
                _cbSubMenu[i].Text = SubMenuList[i].NameSub.ToString().Trim();
                _cbSubMenu[i].Font = new System.Drawing.Font("Times New Roman", 14, FontStyle.Regular);

                _cbSubMenu[i].Enabled = true;

                _cbSubMenu[i].Checked = false;
                if (i == defaultCheckIndex) // select first checkbox
                {
                    _cbSubMenu[i].Checked = true;
                }

                _cbSubMenu[i].CheckedChanged -= new EventHandler((sender, EventArgs) => { });
                // The handler looks MenuRoot up again at click time, so it uses whichever main
                // entry is checked then, not the list this panel was built from.
                _cbSubMenu[i].CheckedChanged += new EventHandler((sender, EventArgs) =>
                {
                    // Single choice is enforced first so the index read below is the sender's; as
                    // with the main panel, unchecking the old box re-enters this handler.
                    _cbn_SubMenuCkbxChanged(sender, EventArgs, _cbSubMenu, _cbSubMenu.Length);
                    int index_ = get_CHECKBOX_CheckedIndx(mainMenuPanel);
                    int index_SubMenu = get_CHECKBOX_CheckedIndx(subMenuPanel);
                    // Same fallback to 0 as the main panel when nothing is checked.
                    List<SubMenu> _submenuList = MenuRoot.Menu[index_].SubMenu;
                    string sizee = _submenuList[index_SubMenu].Size.Count > 0 ? _submenuList[index_SubMenu].Size[0].type + ", " + _submenuList[index_SubMenu].Size[0].price : "";
                    // Rebuilds the sizes for the checked sub menu of the checked main menu, with
                    // the first size checked.
                    display_size_panel(subMenuPanel, sizePanel, sizeLabel, _submenuList, defaultCheckIndex);
                });

                subMenuPanel.Controls.AddRange(new Control[] { _cbSubMenu[i] });
                x2 = x2 + y2;
            }
            subMenuPanel.Controls.AddRange(new Control[] { subMenuLabel });

        }

        // Display Size Panel
        private void display_size_panel(Panel subMenuPanel, Panel sizeMenuPanel, Label sizeLabel, List<SubMenu> SubMenuList, int defaultCheckIndex)
        {
            // Which sub menu's sizes to list comes from the sub-menu panel, not from a parameter,
            // so that panel must already hold boxes for SubMenuList; the defaultCheckIndex
            // parameter hides the class constant of the same name.
            int index_SubMenu = get_CHECKBOX_CheckedIndx(subMenuPanel);
            // Throws if SubMenuList is empty; a sub menu with no sizes leaves the panel holding
            // just its label.
            int count = SubMenuList[index_SubMenu].Size.Count;
            CheckBox[] _cb = new CheckBox[count];

            int x = 50;
            int y = 80;
            int offset = 20;

            sizeMenuPanel.Controls.Clear();
            sizeMenuPanel.Refresh();
            for (int i = 0; i < count; i++)
            {
                _cb[i] = new CheckBox();
                _cb[i].Location = new Point(offset, x);
                _cb[i].Size = new Size(100, 30);
                _cb[i].Name = i.ToString();
                // This text is what the dialog returns as sizeAndPrice.
                _cb[i].Text = SubMenuList[index_SubMenu].Size[i].type + ", " + SubMenuList[index_SubMenu].Size[i].price;
                _cb[i].Font = new System.Drawing.Font("Times New Roman", 14, FontStyle.Regular);

                _cb[i].Enabled = true;

                _cb[i].Checked = false;
                if(defaultCheckIndex == i) // select first checkbox
                {
                    _cb[i].Checked = true;
                }

                _cb[i].CheckedChanged -= new EventHandler((sender, EventArgs) => { });
                _cb[i].CheckedChanged += new EventHandler((sender, EventArgs) =>
                {
                    // Only keeps a single size checked; nothing else is rebuilt.
                    string size = _cbn_sizeChBxChanged(sender, EventArgs, _cb);
                    
                });
                       
                 sizeMenuPanel.Controls.AddRange(new Control[] { _cb[i] });
                 x = x + y;
            }
            sizeMenuPanel.Controls.AddRange(new Control[] { sizeLabel });
        }

        //-----------------------------------------------------------------------
        // SUB MENU FORM
        //---------------

        private void _cbn_MainMenuCkbxChanged(object sender, EventArgs e, MenuRoot MenuRoot, Panel mainMenuPanel, Label subMenuLabel, Panel subMenuPanel, Label sizeLabel, Panel sizePanel, CheckBox[] _cb, int cb_nSize)
        {
            // Keeps at most one main-menu box checked: when more than one is checked, every
            // checked box whose text differs from the sender's is unchecked. Only the first
            // cb_nSize entries of _cb are examined.
            CheckBox cb = (CheckBox)sender;
            int checkedCount = 0;

            for (int i = 0; i < cb_nSize; i++)
            {
                // Check how many checkboxes selected
                if (_cb[i].Checked)
                {
                    checkedCount++;
                }
            }

            if (checkedCount > 1)
            {

                for (int i = 0; i < cb_nSize; i++)
                {
                    string cb_Text = cb.Text;
                    if (_cb[i].Checked)
                    {
                        // Matching is by Text, so another checked box with the same text as the
                        // sender also stays checked.
                        if (cb_Text != _cb[i].Text)
                        {
                            _cb[i].Checked = false;
                        }
                    }
                }
            }
        }

        // SubMenu Checkbox "Unchecking" logic
        private void _cbn_SubMenuCkbxChanged(object sender, EventArgs e, CheckBox[] _cb, int cb_nSize)
        {
            // Same rule as the main-menu handler, applied to the sub-menu boxes.
            CheckBox cb = (CheckBox)sender;
            int index = Convert.ToInt32(cb.Name);
            int checkedCount = 0;

            for (int i = 0; i < cb_nSize; i++)
            {
                // Check how many checkboxes selected
                if (_cb[i].Checked)
                {
                    checkedCount++;
                }
            }

            if (checkedCount > 1)
            {

                for (int i = 0; i < cb_nSize; i++)
                {
                    string cb_Text = cb.Text;
                    if (_cb[i].Checked)
                    {
                        if (cb_Text != _cb[i].Text)
                        {
                            _cb[i].Checked = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Same single-choice rule for size boxes over the whole array.
        /// </summary>
        private string _cbn_sizeChBxChanged(object sender, EventArgs e, CheckBox[] _cb)
        {
            CheckBox cb = (CheckBox)sender;
            string size = cb.Name.Trim();
            int checkedCount = 0;

            for (int i = 0; i < _cb.Length; i++)
            {
                // Check how many checkboxes selected
                if (_cb[i].Checked)
                {
                    checkedCount++;
                }
            }

            if (checkedCount > 1)
            {

                for (int i = 0; i < _cb.Length; i++)
                {
                    string cb_Text = cb.Text;

                    if (_cb[i].Checked)
                    {
                        if (cb_Text != _cb[i].Text)
                        {
                            _cb[i].Checked = false;
                        }
                    }
                }
            }
            // Returns the sender's text when it ends up checked, otherwise its Name, which is its
            // index as a string; for example unchecking the third size returns "2".
            if(cb.Checked == true)
            {
                size = cb.Text;
            }

            return size;
        }


        /************************************************************************************************************************************
           SUBFUNCTION:
         */

        public int get_CHECKBOX_CheckedIndx(Panel panel)
        {
            // Returns the position of the last checked CheckBox among the panel's check boxes, in
            // the order they were added, or 0 when none is checked, so callers cannot tell nothing
            // checked from the first box checked. OfType filters out the label and any other
            // non-checkbox controls.
            List<CheckBox> checkboxes = new List<CheckBox>();
            foreach (CheckBox ch in panel.Controls.OfType<CheckBox>().ToList<CheckBox>())
            {
                checkboxes.Add(ch);
            }

            int CheckedIndex = 0;
            for (int i = 0; i < checkboxes.Count; i++)
            {
                if (checkboxes[i].Checked)
                {
                    CheckedIndex = i;
                }
            }

            return CheckedIndex;
        }

        public string get_CHECKBOX_CheckedText(Panel panel)
        {
            List<CheckBox> checkboxes = new List<CheckBox>();
            foreach (CheckBox ch in panel.Controls.OfType<CheckBox>().ToList<CheckBox>())
            {
                checkboxes.Add(ch);
            }
            // Text of the last checked box, or empty when none is checked.
            string CheckedText = "";
            for (int i = 0; i < checkboxes.Count; i++)
            {
                if (checkboxes[i].Checked)
                {
                    CheckedText = checkboxes[i].Text;
                }
            }

            return CheckedText;
        }



    }
}
