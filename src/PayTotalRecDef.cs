namespace POSRest
{
    /// <summary>
    /// Totals for one date and order type. Being a struct, it is copied on assignment, so changing
    /// a copy does not update the stored row.
    /// </summary>
    public struct PayTotalRecDef
    {
        // auto return through get method and auto set value via set method.
        public string date { get; set; }
        public string orderType { get; set; }
        public double totalOfTips { get; set; }
        public double totalOfSale { get; set; }
        public double totalOfSaleAndTips { get; set; }
        public double totalOfSaleTax { get; set; }
        public double totalOfDiscount { get; set; }
        public double totalOfRefund { get; set; }
        public double totalOfCreditCardFee { get; set; }
    }
}
