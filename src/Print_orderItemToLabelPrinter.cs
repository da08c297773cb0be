namespace POSRest
{
    /// <summary>
    /// Labels for the drink-menu items of an order: the bar ticket's layout, sent to the label
    /// printer.
    /// </summary>
    class Print_orderItemToLabelPrinter : Print_orderItemToBarPrinter
    {
    }
}
