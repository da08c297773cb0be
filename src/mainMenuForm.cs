/*
 * Builds a menu window with one tab per parsed main menu and one button per submenu item, and
 * turns each pick into a new row of the caller's order grid. A plain item takes its only size or
 * the size chosen in a dialog. Build-your-own and build-with-option items go through their own
 * dialogs, which fill a hidden grid; the last row of that grid is then copied over. "Other item"
 * adds a free-form service at a typed price. Every path ends in addRow, which fills the same
 * unpaid defaults and reuses the order number of the grid's first row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// The menu window: a tab per main menu and a button per item. A picked item (its size, or
    /// its build-your-own or build-with-option choices) is added as a new unpaid row of the order
    /// grid. Done closes the window.
    /// </summary>
    class mainMenuForm : Form
    {
        Checkout_FastFood_Panel_main Checkout_FastFood_Panel_main = new Checkout_FastFood_Panel_main();
        BuildYourOwn_funcs BuildYourOwn_funcs = new BuildYourOwn_funcs();
        BuildWithOption_funcs BuildWithOption_funcs = new BuildWithOption_funcs();
        Menu_subDGVDialog Menu_subDGVDialog = new Menu_subDGVDialog();
        Checkout_othersMenu_dialog Checkout_othersMenu_dialog = new Checkout_othersMenu_dialog();

        private readonly DataGridView orderDGV;
        /// <summary>
        /// Hidden grid that the build dialogs write into. The same grid is reused for every build
        /// item, so only its last row is read afterwards.
        /// </summary>
        private readonly DataGridView itemDGV = new DataGridView { Visible = false };
        private readonly GroupBox itemPanel = new GroupBox { Size = new Size(700, 400) };
        private readonly string orderType;

        public mainMenuForm(menuMainArrayDef[] menuArray, int nItems, DataGridView dataGridViewMainDisplay, DateTimePicker orderDateTimePicker,
            dirPathDef dirPath, REQUEST_TYPE requestType, string orderTypeStr, string serverStr, string serverIDStr, string tableNumberStr)
        {
            // The caller's grid is changed in place, so rows added here appear there without any
            // return value.
            orderDGV = dataGridViewMainDisplay;
            orderType = orderTypeStr;
            Text = "Menu";
            Size = new Size(1000, 700);
            StartPosition = FormStartPosition.CenterScreen;
            itemPanel.Controls.Add(itemDGV);
            Controls.Add(itemPanel);
            itemPanel.Visible = false;

            MenuRoot menu = Checkout_FastFood_Panel_main.parse_subMenu();
            TabControl tabs = new TabControl { Bounds = new Rectangle(10, 10, 960, 560) };
            // The number of tabs is the smaller of the parsed menu count and nItems. menuArray
            // must hold at least that many entries, because each tab takes its colour from it.
            for (int m = 0; m < menu.Menu.Count && m < nItems; m++)
            {
                TabPage page = new TabPage(menu.Menu[m].Name) { BackColor = menuArray[m].colorCode, AutoScroll = true };
                for (int s = 0; s < menu.Menu[m].SubMenu.Count; s++)
                {
                    // These are per-iteration copies for the click handler. Capturing m and s
                    // themselves would give every button the values they hold after the loop ends.
                    int mainIndex = m, subIndex = s;
                    // Buttons are laid out four to a row. For example, s = 5 lands in column 1,
                    // row 1, at (10 + 235, 10 + 110) = (245, 120).
                    Button btn = new Button
                    {
                        Text = menu.Menu[m].SubMenu[s].NameSub,
                        Font = new Font("Arial", 11),
                        Bounds = new Rectangle(10 + (s % 4) * 235, 10 + (s / 4) * 110, 225, 100)
                    };
                    btn.Click += (sender, e) => addItem(menu.Menu[mainIndex].SubMenu, mainIndex, subIndex);
                    page.Controls.Add(btn);
                }
                tabs.TabPages.Add(page);
            }
            Button otherBtn = new Button { Text = "Other item", Font = new Font("Arial", 12), Bounds = new Rectangle(650, 590, 150, 50) };
            otherBtn.Click += (sender, e) => addOtherItem();
            Button doneBtn = new Button { Text = "Done", Font = new Font("Arial", 12, FontStyle.Bold), BackColor = Color.Blue, ForeColor = Color.White, Bounds = new Rectangle(820, 590, 150, 50) };
            doneBtn.Click += (sender, e) => Close();
            Controls.AddRange(new Control[] { tabs, otherBtn, doneBtn });
        }

        private void addItem(List<SubMenu> subMenus, int mainIndex, int subIndex)
        {
            SubMenu subMenu = subMenus[subIndex];
            // Only the first line of a multi-line caption becomes the item name, so
            // "Burger\r\nLarge" gives "Burger".
            string itemName = subMenu.NameSub.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None)[0];
            // Build-your-own is checked first, so an item with both kinds of entry only gets the
            // build-your-own dialog.
            if (subMenu.BuildYourOwn_Entry != null && subMenu.BuildYourOwn_Entry.Length > 0)
            {
                // The dialog's result goes straight to BYO_insertOrder, which writes into itemDGV.
                // addFromItemGrid then copies that grid's last row.
                BuildYourOwn_funcs.BYO_insertOrder(subMenu, itemDGV, itemPanel, BuildYourOwn_funcs.BYO_Entry_Dialog(subMenu, itemDGV), orderType, 0, mainIndex, subIndex);
                addFromItemGrid();
            }
            else if (subMenu.BuildWithOption_Entry != null && subMenu.BuildWithOption_Entry.Length > 0)
            {
                BuildWithOption_funcs.BWO_insertOrder(subMenu, itemDGV, itemPanel, BuildWithOption_funcs.BWO_Entry_Dialog(subMenu, itemDGV), orderType, 0, mainIndex, subIndex);
                addFromItemGrid();
            }
            else
            {
                // A single size is used as "type, price" without asking. With several sizes, the
                // dialog's answer is used, and an empty or null answer adds nothing.
                string size = subMenu.Size.Count == 1 ? subMenu.Size[0].type + ", " + subMenu.Size[0].price
                                                      : Menu_subDGVDialog.changeSizeDialog(subMenus, subIndex, "");
                if (!string.IsNullOrEmpty(size))
                    addRow(mainIndex + "," + subIndex, "1", size, itemName, "No: \r\nExtra: \r\nSpecial Note: \r\n");
            }
        }

        /// <summary>
        /// The build dialogs leave the item in the last row of their own grid (none when cancelled).
        /// </summary>
        private void addFromItemGrid()
        {
            // With no columns, the Cells lookups by name below would throw. An empty grid means
            // nothing was built.
            if (itemDGV.Columns.Count == 0 || itemDGV.RowCount == 0) return;
            DataGridViewRow row = itemDGV.Rows[itemDGV.RowCount - 1];
            string menuID = Convert.ToString(row.Cells["MenuID"].Value);
            // A row with MenuID "0,0" and quantity "0" counts as a cancelled build and is skipped.
            if (menuID == "0,0" && Convert.ToString(row.Cells["Quanity"].Value) == "0") return;
            addRow(menuID, Convert.ToString(row.Cells["Quanity"].Value), Convert.ToString(row.Cells["Size"].Value),
                   Convert.ToString(row.Cells["ItemName"].Value), Convert.ToString(row.Cells["Customize"].Value));
        }

        private void addOtherItem()
        {
            // Both a name and a price are required. A price typed as "$4.5" is stored as size
            // "Other, $4.5" under menu ID "0,0", so addRow can find the price after '$'.
            CheckOutOtherMenuDef other = Checkout_othersMenu_dialog.othersMenuDialog();
            if (!string.IsNullOrEmpty(other.serviceType) && !string.IsNullOrEmpty(other.servicePrice))
                addRow("0,0", "1", "Other, $" + other.servicePrice.Replace("$", "").Trim(), other.serviceType, "No: \r\nExtra: \r\nSpecial Note: \r\n");
        }

        /// <summary>
        /// A new unpaid row; its amount is the size's price times the quantity ("Large, $9.50").
        /// </summary>
        private void addRow(string menuID, string quanity, string size, string itemName, string customize)
        {
            double price = 0;
            // The price is whatever follows the first '$' in size. With no '$', IndexOf gives -1
            // and the whole string is parsed. Any text that fails to parse leaves price at 0.
            Double.TryParse(size.Substring(size.IndexOf('$') + 1), out price);
            int r = orderDGV.Rows.Add();
            DataGridViewRow row = orderDGV.Rows[r];
            // Every order column is blanked first, so cells not set below hold "" rather than
            // null. Each name in Order_functions_share.OrderColumns must exist in orderDGV, or the
            // indexer throws.
            foreach (string col in Order_functions_share.OrderColumns)
                if (row.Cells[col].Value == null) row.Cells[col].Value = "";
            row.Cells["MenuID"].Value = menuID;
            row.Cells["Quanity"].Value = quanity;
            row.Cells["Size"].Value = size;
            row.Cells["ItemName"].Value = itemName;
            row.Cells["Customize"].Value = customize;
            // Convert.ToInt32 throws on a quantity that is not a whole number. For example,
            // "Large, $9.50" with quantity "2" gives 19, shown in the current culture's currency
            // format.
            row.Cells["Amount"].Value = (price * Convert.ToInt32(quanity)).ToString("C2");
            // ItemNumber is the row's position at the moment it was added, counting from 0.
            row.Cells["ItemNumber"].Value = r.ToString();
            // The first row gets "-1". Every later row copies row 0's OrderNumber, so changing row
            // 0 changes what the next additions receive.
            row.Cells["OrderNumber"].Value = r == 0 ? "-1" : orderDGV.Rows[0].Cells["OrderNumber"].Value;
            row.Cells["PayStatus"].Value = "Unpaid";
            // Global.payTypeArray must have at least two entries, because new rows take the
            // payType of the second one.
            row.Cells["PayType"].Value = Global.payTypeArray[1].payType;
            row.Cells["BillNumber"].Value = "Bill #0";
            row.Cells["OrderStatus"].Value = "New";
            // The time comes from the local clock in the current culture's short format.
            row.Cells["PickupTime"].Value = DateTime.Now.ToShortTimeString();
            row.Cells["CreditCardFee"].Value = "$0.00";
            foreach (string col in new[] { "TipAmount", "Discount", "Refund", "SaleTax", "GiftCard" })
                row.Cells[col].Value = "0";
            row.Cells["OrderType"].Value = orderType;
        }
    }
}
