/*
 * Plain property classes that describe the menu. MenuRoot holds the sales-tax percent and the main
 * menus. Each main menu holds sub-menu items, and each item carries its sizes and its
 * build-your-own or build-with-option steps. Prices and limits are kept as text. The
 * build-with-option dialog splits them at '$' or converts them to numbers when it uses them.
 */
using System.Collections.Generic;

namespace POSRest
{
    public class MenuRoot
    {
        public SaleTax SaleTax { get; set; }
        public List<MainMenu> Menu { get; set; }
    }

    public class SaleTax
    {
        public double Percent { get; set; }
    }

    public class MainMenu
    {
        public string PriceRange { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string Logo { get; set; }
        public string[] Ingredient { get; set; }
        public List<SubMenu> SubMenu { get; set; }
    }

    /// <summary>
    /// NameSub can span several lines. The order grid shows only its first line as the item name,
    /// and the dialog takes the base price from the text after its first '$'.
    /// </summary>
    public class SubMenu
    {
        public string NameSub { get; set; }
        public string Description { get; set; }
        public string LogoSub { get; set; }
        public List<orderSize> Size { get; set; }

        public List<BuildYourOwnIngredient> BuildYourOwnIngredient { get; set; }
        public BuildYourOwnNoIngredient[] BuildYourOwnNoIngredient { get; set; }
        public BuildYourOwn_Entry[] BuildYourOwn_Entry { get; set; }
        public BuildWithOption_Entry[] BuildWithOption_Entry { get; set; }
    }
    public class orderSize
    {
        public string type { get; set; }
        public string price { get; set; }
    }
    public class BuildYourOwn_Entry
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public BYO_step[] BYO_Step1 { get; set; }
        public BYO_step[] BYO_Step2 { get; set; }
        public BYO_step[] BYO_Step3 { get; set; }
        public BYO_step[] BYO_Extra { get; set; }
    }

    public class BYO_step
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public List<Ingredient> Ingredient { get; set; }
    }
    public class BuildYourOwnIngredient
    {
        public List<Ingredient> Ingredient { get; set; }
    }
    /// <summary>
    /// Cost is read as the amount after '$', so it must contain '$' followed by a number.
    /// </summary>
    public class Ingredient
    {
        public string Name { get; set; }
        public string Cost { get; set; }
        public string Image { get; set; }
    }

    public class BuildYourOwnNoIngredient
    {
        public string Name { get; set; }
        public string Image { get; set; }
    }

    public class NoIngredient
    {
        public string Name { get; set; }
        public string Image { get; set; }
    }

    public class BYO_selectDef
    {
        public string type { get; set; }
        public double price { get; set; }
        public string note { get; set; }

    }

    public class BuildWithOption_Entry
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public BWO_step[] BWO_Step1 { get; set; }
    }

    /// <summary>
    /// ItemsLimit is how many picks the base price includes, and CostEachOverLimit is the charge
    /// for each pick beyond that. Both are strings, converted on every button click.
    /// </summary>
    public class BWO_step
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ItemsLimit { get; set; }
        public string CostEachOverLimit { get; set; }
        public List<Ingredient> Ingredient { get; set; }
    }

    /// <summary>
    /// type holds "Add or Sub: " followed by the picked names, price holds the total, and note
    /// holds the special-note text. note stays null after Cancel.
    /// </summary>
    public class BWO_selectDef
    {
        public string type { get; set; }
        public double price { get; set; }
        public string note { get; set; }

    }

}
