/*
 * Builds the main-menu array from the parsed menu file, one entry per main menu with its name, its
 * submenu count and a colour from a fixed palette.
 */
using System.Drawing;

namespace POSRest
{
    /// <summary>
    /// The main menus of the sample menu file (menus.json): name, number of items and a colour.
    /// </summary>
    class Menu_dialog
    {
        Checkout_FastFood_Panel_main Checkout_FastFood_Panel_main = new Checkout_FastFood_Panel_main();
        private static readonly Color[] colors = { Color.LightYellow, Color.LightCyan, Color.MistyRose, Color.Honeydew, Color.Lavender };

        public menuMainArrayDef[] InitMainMenu(menuMainArrayDef[] menuMainListRec)
        {
            MenuRoot menu = Checkout_FastFood_Panel_main.parse_subMenu();
            // The array passed in is replaced by one sized to the menu count.
            menuMainListRec = new menuMainArrayDef[menu.Menu.Count];
            for (int i = 0; i < menu.Menu.Count; i++)
            {
                menuMainListRec[i].itemName = menu.Menu[i].Name;
                menuMainListRec[i].nSubMenu = menu.Menu[i].SubMenu.Count;
                // Colours repeat every five menus: the sixth menu (i = 5) takes index 0,
                // LightYellow, again.
                menuMainListRec[i].colorCode = colors[i % colors.Length];
            }
            return menuMainListRec;
        }
    }
}
