/*
 * Opens a full-screen modal editor that lets the user regroup the rows of a checkout order into
 * separate bills, then saves the new grouping to today's ticket log. Each bill is a label plus a
 * white panel holding one toggle button per order row. Clicking a panel moves every checked button
 * from the other bills into it, and empty bills other than the first are dropped. Panels are found
 * through their Text "Panel #n" and buttons through "Item #n", where n is a bill index or an
 * order-grid row index, so these texts carry data the handlers parse. On Save each row's
 * billNumber cell gets its bill's label text, the snapshot's records are deleted from the database
 * and the updated grid is written back.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Pairs a bill's heading label with the panel that holds its item buttons. Slots that are
    /// never filled keep null members.
    /// </summary>
    public struct billStructDef
    {
        public Label label { get; set; }
        public Panel panel { get; set; }
    };

    class Checkout_split_bill_main
    {
        /// <summary>
        /// The form, bill count and snapshot grid are shared by the entry method, the click
        /// handlers and the layout helper. The form and snapshot are disposed and rebuilt on each
        /// entry.
        /// </summary>
        Form form;
        int nTickets; // number of bill tickets
        int maxNTickets; // maximum number of bills (one per order row)
        /// <summary>
        /// Copy of the order taken on entry, before any regrouping. On Save its rows select which
        /// records to delete from the database.
        /// </summary>
        DataGridView OriginalSplitDGV;

        FileUtilities FileUtilities = new FileUtilities();
        Checkout_funcs Checkout_funcs = new Checkout_funcs();
        Order_functions_share Order_functions_share = new Order_functions_share();
        Global Global = new Global();
        SQL_dbTodayTicket SQL_dbTodayTicket = new SQL_dbTodayTicket();
        DGV_utilities DGV_utilities = new DGV_utilities();

        /// <summary>
        /// Builds the editor, wires all handlers and then blocks in ShowDialog until Save closes
        /// the form or Cancel is pressed.
        /// </summary>
        public void SplitBill_main_entry(DataGridView checkOutOrderDGV, dirPathDef dirPath)
        {
            //Check the order for its different bill numbers
            List<string> curBillNumberList = Order_functions_share.estimateBillNumber(checkOutOrderDGV);
            this.nTickets = curBillNumberList.Count;

            //Start the Form
            if (form != null)
            {
                form.Dispose();
            }
            form = new Form();
            if (OriginalSplitDGV != null)
            {
                OriginalSplitDGV.Dispose();
            }
            OriginalSplitDGV = new DataGridView();

            // The snapshot is taken here, before any edits, so Save can still match the records as
            // they were stored.
            DGV_utilities.DGV_clearThenCopy(checkOutOrderDGV, OriginalSplitDGV);

            int screenRight = Screen.PrimaryScreen.Bounds.Right;
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;

            int screenBottom = Screen.PrimaryScreen.Bounds.Bottom;
            int screenTop = Screen.PrimaryScreen.Bounds.Top;
            int screenLeft = Screen.PrimaryScreen.Bounds.Left;

            int verticalScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            int horizontalScrollBarHeight = SystemInformation.HorizontalScrollBarHeight;

            // Example: a 1080-pixel-high screen with a 17-pixel scrollbar gives a client height of
            // 1080 - 17 - 40 = 1023.
            screenHeight = screenHeight - horizontalScrollBarHeight - 40;

            form.ClientSize = new Size(screenWidth, screenHeight);
            form.Top = screenTop;
            form.Left = screenLeft;
            form.AutoScroll = true;

            int commonMargin = 5;
            int saveBtnWidth = 180;
            int saveBtnHeight = 60;
            int saveBtnSpace = 8;
            int newBillBtnWidth = 100;
            int newBillBtnHeight = 30;
            int newBillBtnSpace = 8;
            int longBtnWidth = 180;
            int longBtnHeight = 60;
            int longBtnSpace = 8;
            int spaceBetween = 4 * commonMargin;
            int panelWidth = 350;
            // With the example above the panels are 1023 - 17 - 60 - 150 = 796 pixels high.
            int panelHeight = screenHeight - horizontalScrollBarHeight - saveBtnHeight - 30 * commonMargin;
            int panel_yPos = spaceBetween;

            int x_start = spaceBetween;
            // Center the bill panels on the screen
            if (nTickets == 1)
            {
                // Traced for a 1920-wide screen, 350-wide panels and 20-pixel gaps: one bill
                // starts at 785, two at 600, three at 415 and four at 230, so each row of panels
                // is centred on 960. Any other count keeps the left margin of 20.
                x_start = screenWidth / 2 - panelWidth / 2;
            }
            else if (nTickets == 2)
            {
                x_start = screenWidth / 2 - (panelWidth + spaceBetween / 2);
            }
            else if (nTickets == 3)
            {
                x_start = screenWidth / 2 - (panelWidth + spaceBetween + panelWidth / 2);
            }
            else if (nTickets == 4)
            {
                x_start = screenWidth / 2 - (2 * panelWidth + spaceBetween * 3 / 2);
            }

            int panel_xPos = x_start;

            // There can be at most one bill per order row. Button n belongs to grid row n, and
            // bill slots beyond nTickets stay empty until a new bill is created.
            maxNTickets = checkOutOrderDGV.RowCount;
            ButtonWithCheckBox[] itemButtonWithCheckBox = new ButtonWithCheckBox[maxNTickets];

            billStructDef[] bill = new billStructDef[maxNTickets];
            Button cancelBtn = new Button();
            Button saveBtn = new Button();
            Button newBillBtn = new Button();


            form.Controls.AddRange(new Control[] { saveBtn, cancelBtn, newBillBtn });

            this.FileUtilities.getUserConfig(@"C:\SolsaVo\userConfig.txt");

            Font defaultFont = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
            Font boldFont = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);

            string curBillNumber;

            // create panel, label with bill number

            for (int i = 0; i < nTickets; ++i)
            {
                bill[i].label = new Label();
                bill[i].panel = new Panel();
                bill[i].panel.Text = "Panel #" + i.ToString();


                // find out existing dish displaying onto panel
                curBillNumber = curBillNumberList[i].Trim();

                
                var str = "?";
                // All line-break styles become '?', the text after the first break is split on '#'
                // and the rest on commas. For "Bill 1\n#0, 2" this gives "0" and " 2", which are
                // trimmed below. A bill string with no line break or no '#' after it throws here.
                string[] allItemMarkerLocation = curBillNumber.Replace("\r\n", str).Replace("\n", str).Replace("\r", str).Split('?')[1].Split('#')[1].Trim().Split(',');

                int locationAmt = allItemMarkerLocation.Length;
                int top_start = 2 * commonMargin;
                int iBill = 0;

                for (int k = 0; k < locationAmt; k++)
                {
                    // Each index must be a valid row of the order grid, because it indexes both
                    // the button array and checkOutOrderDGV.Rows.
                    int itemMarkerNumber = Convert.ToInt32(allItemMarkerLocation[k].Trim());
                    itemButtonWithCheckBox[itemMarkerNumber] = new ButtonWithCheckBox();
                    bill[i].panel.Controls.AddRange(new Control[] { itemButtonWithCheckBox[itemMarkerNumber] });
                    DataGridViewRow currDGVRow = checkOutOrderDGV.Rows[itemMarkerNumber];
                    // The Save and panel handlers parse this text to recover the row index, so the
                    // "Item #n" form must be kept.
                    itemButtonWithCheckBox[itemMarkerNumber].Text = "Item #" + itemMarkerNumber.ToString();
                    itemButtonWithCheckBox[itemMarkerNumber].Width = longBtnWidth;
                    itemButtonWithCheckBox[itemMarkerNumber].Height = longBtnHeight;
                    // Centres the button using the panel's width at this point, which is still its
                    // default width because the panel size is set further down.
                    itemButtonWithCheckBox[itemMarkerNumber].Left = (bill[i].panel.Width - longBtnWidth) / 2;
                    // Buttons stack from 10 pixels down in steps of 68 (60 high plus an 8-pixel
                    // gap): 10, 78, 146 and so on.
                    itemButtonWithCheckBox[itemMarkerNumber].Top = top_start;
                    itemButtonWithCheckBox[itemMarkerNumber].ForeColor = Color.Black;
                    itemButtonWithCheckBox[itemMarkerNumber].Font = defaultFont;

                    itemButtonWithCheckBox[itemMarkerNumber].Click += (senders, EventArgs) => { buttonWithCheckBox_Click(senders, EventArgs); };

                    top_start = top_start + longBtnHeight + longBtnSpace;

                    iBill++;
                };

                // label
                bill[i].label.Left = panel_xPos;
                bill[i].label.Top = newBillBtn.Bottom + 5 * commonMargin;
                bill[i].label.Font = defaultFont;
                bill[i].label.Text = "Bill #" + i.ToString();

                // panel
                bill[i].panel.Left = bill[i].label.Left;
                bill[i].panel.Top = bill[i].label.Bottom + commonMargin;
                // A panel does not display its Text. CountControlPanels uses it to find bill
                // panels and their indices, and TabIndex carries the same index for the click
                // handler.
                bill[i].panel.Text = "Panel #" + i.ToString();
                bill[i].panel.BackColor = Color.White;
                bill[i].panel.TabIndex = i;
                bill[i].panel.Size = new Size(panelWidth, panelHeight);
                bill[i].panel.ForeColor = Color.White;


                panel_xPos = spaceBetween + panel_xPos + panelWidth;

                // Clicking the white area of a bill pulls all checked items into it, then the
                // remaining bills are laid out again with the updated count.
                bill[i].panel.Click += (senders, EventArgs) => {
                    nTickets = panel_Click(senders, EventArgs, bill, nTickets, itemButtonWithCheckBox, longBtnHeight, longBtnSpace);
                    repositionDisplayPanel(nTickets, bill, x_start, newBillBtn.Bottom, screenWidth, panelWidth, panelHeight, spaceBetween, defaultFont);
                };

                // Panels are added in bill order after the three buttons, and that is the order in
                // which CountControlPanels later reports them.
                form.Controls.AddRange(new Control[] { bill[i].panel, bill[i].label });
                // This runs after each bill is added, so the last pass lays out all the initial
                // bills.
                repositionDisplayPanel(nTickets, bill, x_start, newBillBtn.Bottom, screenWidth, panelWidth, panelHeight, spaceBetween, defaultFont);
            };

            // newBillBtn
            newBillBtn.Top = newBillBtnSpace;
            newBillBtn.Left = screenRight - 1 * newBillBtnWidth - 2 * newBillBtnSpace;
            newBillBtn.Text = "+New bill";
            newBillBtn.Font = boldFont;
            newBillBtn.ForeColor = Color.White;
            newBillBtn.BackColor = Color.Blue;
            newBillBtn.Size = new Size(newBillBtnWidth, newBillBtnHeight);

            // The new-bill button and clicks on the bare form both add a bill. The lambda reads
            // panel_xPos after the loop, so a new bill starts right of the initial ones before the
            // layout pass moves it.
            newBillBtn.Click += (sender, EventArg) => {
                createNewBill(sender, EventArg, bill, x_start, screenWidth, panelWidth, panelHeight, spaceBetween, defaultFont, panel_xPos, itemButtonWithCheckBox, longBtnHeight, longBtnSpace, newBillBtn);
            };


            //Save button
            int saveBtnLeft = screenWidth / 2 - saveBtnWidth - (int)(0.5 * saveBtnSpace);
            saveBtn.Top = form.Bottom - saveBtnHeight - 20 * commonMargin;
            saveBtn.Left = saveBtnLeft;
            saveBtn.Text = "Save";
            saveBtn.Font = boldFont;
            saveBtn.ForeColor = Color.White;
            saveBtn.BackColor = Color.Blue;
            saveBtn.Size = new Size(saveBtnWidth, saveBtnHeight);

            saveBtn.Click += (senders, EventArgs) => {
                string saveString = "Are you sure you want to save this?";
                DialogResult dialogResult = MessageBox.Show(saveString, @"Confirm", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    List<string> panelValList = new List<string>();
                    // Only bills still on the form are listed, so bills removed as empty are not
                    // visited.
                    CountControlPanels(form, panelValList);
                    for (int k = 0; k < panelValList.Count; k++)
                    {
                        int curBillPanelNumber = Convert.ToInt32(panelValList[k]);
                        // find out which item control is located in the current bill then record the bill number
                        List<Control> controlList = new List<Control>();
                        // Each remaining item button writes its bill's label text, such as "Bill
                        // #1", into the billNumber cell of the row it came from.
                        GetAllControl(bill[curBillPanelNumber].panel, controlList);
                        if (controlList.Count > 0)
                        {
                            for (int j = 0; j < controlList.Count; ++j)
                            {
                                // text form is : "Item #" + itemButton.Tag
                                int tag = Convert.ToInt32(controlList[j].Text.Split('#')[1].Trim());

                                // transfer button tag back to the tickets
                                checkOutOrderDGV.Rows[tag].Cells["billNumber"].Value = bill[curBillPanelNumber].label.Text; // new bill number
                            };
                        };
                        // Commits any pending cell edit before the grid is written to the
                        // database.
                        checkOutOrderDGV.EndEdit();
                    };

                    SqlConnection SalesDBCon;

                    if (OriginalSplitDGV.RowCount > 0)//if the user had not done a split process direct exit
                    {
                        // reconnect to dbase and write to update path
                        SalesDBCon = SQL_dbTodayTicket.SQL_dbConnectAndOpen(dirPath.todayTicketFileDirPath, Global.TodayTicketLogFileName);
                        // Delete, then write: records matching the snapshot are removed first and
                        // the whole regrouped grid is written after. Each step uses its own
                        // connection, which is closed afterwards.
                        SQL_dbTodayTicket.SQL_deleteSQL_thoseMatch(SalesDBCon, OriginalSplitDGV, Global.TodayTicketLogTable);
                        SQL_dbTodayTicket.SQL_dbClose(SalesDBCon);

                        SalesDBCon = SQL_dbTodayTicket.SQL_dbConnectAndOpen(dirPath.todayTicketFileDirPath, Global.TodayTicketLogFileName);
                        SQL_dbTodayTicket.SQL_WriteFastFoodOrder_DGVToSQL(SalesDBCon, checkOutOrderDGV, Global.TodayTicketLogTable);
                        SQL_dbTodayTicket.SQL_dbClose(SalesDBCon);
                    };


                    form.Close();
                };
            };

            //Cancel Button
            int cancelBtnLeft = saveBtn.Right + saveBtnSpace;
            cancelBtn.Top = form.Bottom - saveBtnHeight - 20 * commonMargin;
            cancelBtn.Left = cancelBtnLeft;
            cancelBtn.Text = "Cancel";
            cancelBtn.Font = boldFont;
            cancelBtn.ForeColor = Color.White;
            cancelBtn.BackColor = Color.Red;
            cancelBtn.Size = new Size(saveBtnWidth, saveBtnHeight);
            // Cancel closes the modal form through its DialogResult without touching the grid or
            // the database, since bill numbers are written only on Save. Esc does the same through
            // CancelButton.
            cancelBtn.DialogResult = DialogResult.Cancel;


            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.CancelButton = cancelBtn;
            form.ControlBox = false;

            form.Click += (sender, EventArg) => {
                createNewBill(sender, EventArg, bill, x_start, screenWidth, panelWidth, panelHeight, spaceBetween, defaultFont, panel_xPos, itemButtonWithCheckBox, longBtnHeight, longBtnSpace, newBillBtn);
            };

            form.ShowDialog();
        }

        /// <summary>
        /// Toggles the item's check mark by comparing the bool through its string form, which is
        /// "True" when set. Refresh repaints the button at once.
        /// </summary>
        private void buttonWithCheckBox_Click(object sender, EventArgs e)
        {
            // toggle checked 
            ButtonWithCheckBox thisItemButton = (ButtonWithCheckBox)sender; //create local variable
            int tag = thisItemButton.TabIndex;
            string isChecked = thisItemButton.OptionChecked.ToString();
            string str = thisItemButton.Text;
            if ((isChecked == "True") || (isChecked == "true"))
            {

                thisItemButton.OptionChecked = false;
            }
            else
            {
                thisItemButton.OptionChecked = true;
            };
            thisItemButton.Refresh();
        }

        // panel_click
        private int panel_Click(object sender, EventArgs e, billStructDef[] bill, int npanels, ButtonWithCheckBox[] itemButtonWithCheckBox, int btnHeight, int spaceBetweenBtn)
        {
            // Asks for confirmation, then moves every checked item from the other bills into the
            // clicked one and returns the new bill count. Answering No returns the count
            // unchanged.
            int nPanelNumbers = npanels;
            string move_sure_msg = "Are you sure you want to move these selected tickets?";

            DialogResult dialogResult = MessageBox.Show(move_sure_msg, @"Confirm", MessageBoxButtons.YesNo);

            if (dialogResult == DialogResult.Yes)
            {
                Panel thisPanel = (Panel)sender; //create local variable
                int panelTabIndex = thisPanel.TabIndex;

                // find out the lost items
                int index = 0;
                // Scans every slot up to maxNTickets. Slots never filled have a null panel, and
                // GetAllControl returns nothing for them.
                for (int i = 0; i < maxNTickets; ++i) // for all available tickets
                {
                    if (i != thisPanel.TabIndex) // The clicking panel
                    {
                        // find out which item control is located in the current bill
                        List<Control> controlList = new List<Control>();
                        GetAllControl(bill[i].panel, controlList);
                        if (controlList.Count > 0)
                        {
                            // controlList is a copy of the panel's children, so moving buttons out
                            // of the panel does not disturb this loop.
                            for (int j = 0; j < controlList.Count; ++j)
                            {
                                // text form is : "Item #" + itemButton.Tag
                                int tag = Convert.ToInt32(controlList[j].Text.Split('#')[1].Trim());
                                if (itemButtonWithCheckBox[tag].OptionChecked == true) // founded the lost one -> moving from current bill to the clicking panel
                                {
                                    bill[index].panel.Controls.Remove(itemButtonWithCheckBox[tag]);
                                    itemButtonWithCheckBox[tag].OptionChecked = false;
                                    // Adding the button to the clicked panel gives it a new
                                    // parent, which also takes it out of the panel it was in. Its
                                    // check mark is cleared on the way.
                                    bill[panelTabIndex].panel.Controls.AddRange(new Control[] { itemButtonWithCheckBox[tag] });
                                };
                            };

                            index++;
                        };
                    };
                };

                // realign bill panel layout
                for (int i = 0; i < npanels; ++i)
                {
                    List<Control> controlList = new List<Control>();
                    GetAllControl(bill[i].panel, controlList);
                    if (controlList.Count > 0)
                    {
                        for (int j = 0; j < controlList.Count; ++j)
                        {
                            // text form is : "Item #" + itemButton.Tag
                            int tag = Convert.ToInt32(controlList[j].Text.Split('#')[1].Trim());

                            // Restacks each bill's buttons from the top, e.g. at 8, 76, 144 with
                            // the 60-pixel buttons and 8-pixel gaps passed in.
                            int top_start = j * btnHeight + (j + 1) * spaceBetweenBtn;
                            itemButtonWithCheckBox[tag].Top = top_start;

                        };
                    }
                    else // the bill has no items --> delete and resort bill
                    {
                        if (i > 0) // bill #0 does not remove
                        {
                            // The empty bill's label and panel leave the form, so
                            // CountControlPanels no longer reports it and the next layout closes
                            // the gap. Its slot in bill is not cleared.
                            form.Controls.Remove(bill[i].panel);
                            form.Controls.Remove(bill[i].label);
                            nPanelNumbers = nPanelNumbers - 1;
                        };
                    };
                };
            };

            return nPanelNumbers;
        }

        /// <summary>
        /// Copies only the direct children of c into list. Nested controls are not included, and a
        /// null c adds nothing.
        /// </summary>
        private void GetAllControl(Control c, List<Control> list)
        {
            if (c == null)
                return;

            foreach (Control control in c.Controls)
            {
                list.Add(control);
            };

        }

        /// <summary>
        /// Collects the text after '#' of every direct child whose Text contains "Panel", in the
        /// form's control order, and returns how many it found. Bill labels read "Bill #n", so they
        /// are not matched.
        /// </summary>
        private static int CountControlPanels(Control c, List<string> list)
        {
            int count = 0;
            foreach (Control control in c.Controls)
            {
                if(control.Text.Contains("Panel"))
                {
                    string[] valArr = control.Text.Split('#');
                    list.Add(valArr[1].Trim());
                    count++;
                }
            };
            
            return count;
        }

        /// <summary>
        /// Lays out the bills still on the form from left to right, starting at a centred x. If a
        /// bill was removed, later bills move down into the freed array slots and are renumbered,
        /// so the labels read Bill #0, #1, ... without gaps.
        /// </summary>
        private void repositionDisplayPanel(int nTickets, billStructDef[] bill, int x_start, int y_start, int screenWidth, int panelWidth, int panelHeight, int spaceBetween, Font defaultFont)
        {
            // check the remains then align
            List<string> bill_list = new List<string>();
            
            CountControlPanels(form, bill_list);
            int commonMargin = 5;

            // Uses the same centring as on entry, except that four or more bills all take the
            // four-bill start.
            if (nTickets == 1)
            {
                x_start = screenWidth / 2 - panelWidth / 2;
            }
            else if (nTickets == 2)
            {
                x_start = screenWidth / 2 - (panelWidth + spaceBetween / 2);
            }
            else if (nTickets == 3)
            {
                x_start = screenWidth / 2 - (panelWidth + spaceBetween + panelWidth / 2);
            }
            else if (nTickets >= 4)
            {
                x_start = screenWidth / 2 - (2 * panelWidth + spaceBetween * 3 / 2);
            }


            int panel_xPos = x_start;

            for (int i = 0; i < bill_list.Count; ++i)
            {
                // reposition label and panel

                int tabIndex = Convert.ToInt32(bill_list[i].Trim());
                // The index matches the position, so the bill is placed at the running x position
                // with its usual size and style.
                if (tabIndex == i)
                {
                    // label
                    bill[i].label.Left = panel_xPos;
                    bill[i].label.Top = y_start + 5 * commonMargin;
                    bill[i].label.Font = defaultFont;
                    bill[i].label.Text = "Bill #" + i.ToString();
                    // panel
                    bill[i].panel.Left = bill[i].label.Left;
                    bill[i].panel.Top = bill[i].label.Bottom + commonMargin;
                    bill[i].panel.Text = "Panel #" + i.ToString();
                    bill[i].panel.BackColor = Color.White;
                    bill[i].panel.TabIndex = i;
                    bill[i].panel.Size = new Size(panelWidth, panelHeight);
                    bill[i].panel.ForeColor = Color.White;

                    panel_xPos = spaceBetween + panel_xPos + panelWidth;
                }
                else
                {
                    // There is a gap before this bill. After Bill #1 of three is removed, for
                    // example, the panel listed as 2 moves into slot 1, is renamed Bill #1 and is
                    // placed just right of slot 0. Both slots then refer to the same label and
                    // panel objects.
                    bill[i].label = bill[tabIndex].label;
                    bill[i].panel = bill[tabIndex].panel;
                    // label
                    bill[i].label.Text = "Bill #" + i.ToString();
                    bill[i].panel.Text = "Panel #" + i.ToString();
                    x_start = bill[i - 1].panel.Right + spaceBetween;

                    bill[i].label.Left = x_start;
                    bill[i].label.Top = bill[i - 1].label.Top;

                    // panel

                    bill[i].panel.Top = bill[i].label.Bottom + commonMargin;
                    bill[i].panel.Left = bill[i].label.Left;
                }

                bill[i].panel.Visible = true; // update isn't going to work without this.
                // AutoScroll lets a bill scroll when it holds more items than fit in its height.
                bill[i].panel.AutoScroll = true;
            };
        }

        /// <summary>
        /// Adds one empty bill in the next free slot, allowing up to one bill per order row. A
        /// three-row order that starts with one bill can take two more, and the next attempt shows
        /// a message. The new label's top is copied from the previous bill, so at least one bill
        /// must already exist.
        /// </summary>
        private void createNewBill(object sender, EventArgs e,
            billStructDef[] bill, int x_start, int screenWidth, int panelWidth, int panelHeight, 
            int spaceBetween, Font defaultFont, int panel_xPos, ButtonWithCheckBox[] itemButtonWithCheckBox,
            int longBtnHeight, int longBtnSpace, Button newBillBtn
            )
        {
            int commonMargin = 5;
            // maximum number of bills = number of ordering items
            if (nTickets < maxNTickets)
            {

                bill[nTickets].panel = new Panel();

                bill[nTickets].label = new Label();
                bill[nTickets].label.Left = panel_xPos;
                bill[nTickets].label.Top = bill[nTickets - 1].label.Top;
                bill[nTickets].label.Font = defaultFont;
                bill[nTickets].label.Text = "Bill #" + nTickets.ToString();

                // panel
                bill[nTickets].panel.Left = bill[nTickets].label.Left;
                bill[nTickets].panel.Top = bill[nTickets].label.Bottom + commonMargin;
                bill[nTickets].panel.Text = "Panel #" + nTickets.ToString();
                bill[nTickets].panel.BackColor = Color.White;
                bill[nTickets].panel.TabIndex = nTickets;
                bill[nTickets].panel.Size = new Size(panelWidth, panelHeight);
                bill[nTickets].panel.ForeColor = Color.White;

                panel_xPos = spaceBetween + panel_xPos + panelWidth;

                bill[nTickets].panel.Click += (senders, EventArgs) => {
                    nTickets = panel_Click(senders, EventArgs, bill, nTickets, itemButtonWithCheckBox, longBtnHeight, longBtnSpace);
                    repositionDisplayPanel(nTickets, bill, x_start, newBillBtn.Bottom, screenWidth, panelWidth, panelHeight, spaceBetween, defaultFont);
                };

                form.Controls.AddRange(new Control[] { bill[nTickets].panel, bill[nTickets].label });

                // The count rises only after the new controls are on the form, so the slot index
                // and the "Bill #n" text both use the old count.
                nTickets++;

                repositionDisplayPanel(nTickets, bill, x_start, newBillBtn.Bottom, screenWidth, panelWidth, panelHeight, spaceBetween, defaultFont);

            }
            else
            {
                MessageBox.Show("Sorry, Bill # reachs to max");
            };

        }
    }
}
