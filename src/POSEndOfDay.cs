/*
 * Declares plain data classes whose string properties carry scanned items, order lines and order
 * headers. Every value, including quantities and counts, is kept as text.
 */
using System;

/// <summary>
/// Price is read by the barcode flow, which prefixes it with "L," for the grid's Size cell; when
/// Price is empty, that flow falls back to a default.
/// </summary>
public class EACH_SCAN_ITEM_MSG
{
    public String ItemNumber { get; set; }  
    public String ItemName { get; set; }
    public String Quanity { get; set; }
    public String Price { get; set; }
    public String SoldQuanity { get; set; }

}
/// <summary>
/// One order line; ItemName, MenuID, Quanity, Size and Customize match the order grid's column
/// names, and the remaining fields hold payment, tip and tax amounts for the bill.
/// </summary>
public class EACH_ITEMLIST_MSG
{
    public customizeDef Customize { get; set; }

    public String ItemName { get; set; }
    public String MenuID { get; set; }

    public String Quanity { get; set; }
    public String Size { get; set; }
    public String Discount { get; set; }
    public String Refund { get; set; }
    public String PayType { get; set; }
    public String BillNumber { get; set; }

    public String TipAmount { get; set; }
    public String Amount { get; set; }
    public String CreditCardFee { get; set; }

    public String SaleTax { get; set; }

}
public class  customizeDef
{
    public String No { get; set; }
    public String Extra { get; set; }
    public String SpecialNote { get; set; }
}


/// <summary>
/// Carries the same header fields as EACH_ORDER_HEADER_MSG, plus the order's item lines in
/// eachItemMsg.
/// </summary>
public class EACH_TABLE_MSG
{
    public String Status { get; set; }
    public String PickupDate { get; set; }
    public String PickupTime { get; set; }
    public String OrderType { get; set; }
    public String Address { get; set; }
    public String RequestID { get; set; }
    public String RequestName { get; set; }
    public String TableNumber { get; set; }
    public String OrderNumber { get; set; }
    public String NItems { get; set; }
    public String IsPOSGetIt { get; set; }

    public EACH_ITEMLIST_MSG[] eachItemMsg { get; set; }

}

public class EACH_ORDER_HEADER_MSG
{
    public String Status { get; set; }
    public String PickupDate { get; set; }
    public String PickupTime { get; set; }
    public String OrderType { get; set; }
    public String Address { get; set; }
    public String RequestID { get; set; }
    public String RequestName { get; set; }
    public String TableNumber { get; set; }
    public String OrderNumber { get; set; }
    public String NItems { get; set; }
    public String IsPOSGetIt { get; set; }


}
