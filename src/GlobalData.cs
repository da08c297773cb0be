/*
 * Value records and enums for salon, employee, appointment, income and restaurant data. The types
 * from CarrierGatewayDef on sit in the POSRest namespace, and the rest sit in the global one.
 * Fields are public strings, doubles, ints or nested structs, and no member computes anything, so
 * each total, count and flag is set by the code that fills it. A new value has all fields zeroed.
 * Copying a struct copies its nested structs but shares arrays, objects and DataTables.
 */
using System;
using System.Linq;
using System.Drawing;

public struct advertiseRecDef
{
    public string Name;
    public string Offer;
    public string Phone;
    public string YouTubeLink;
    public string Website;
    public string Status;
    public string DisplayType;
}

public struct customerRecDef
{
    public string ID;
    public string Name;
    public string Phone;
    public string ServiceDate;
    public string ServiceType;
    public string ServiceName;
    public string Count;
    public string SendReminder;
    public string NextServiceDate;
    public string Note;
    public string PhoneCarrier;
}

public struct helpDef
{
    public string videoFile;
    public string imageFile;
}
/// <summary>
/// Every field is a string, so percentCommission and the like must be parsed before use as numbers.
/// </summary>
public struct employeeRecDef
{
    public string    id;
    public string    name;
    public string    passWord;
    public string    tel;
    public string    ss;
    public string    address;
    public string    city;
    public string    state;
    public string    zipCode;
    public string    percentCommission;
    public string    status;
    public string    guaranteePay;
    public string    yearlyBonus;
    public string    percentPayByCheck;
    public string    employeeType;
}
/// <summary>
/// Nothing links NumEmps to Rec.Length, so code walking Rec must keep the two consistent. Rec is
/// null until an array is assigned.
/// </summary>
public struct employeeRecDef_2
{
    public employeeRecDef[] Rec;
    public int NumEmps;
}

/// <summary>
/// Mixes string keys with double totals. None of the totals is derived from the others here, so
/// each must be filled by whatever produces the record.
/// </summary>
public struct IncomesRecDef
{
    public string  date;
    public string  id;
    public string  employeeName;
    public double  totalOfAllTips;
    public double  totalOfAllServices;
    public double  totalOfAllServicesAndTips;
    public double  toltalEarnAfterCommission;
    public double  totalYearlyFixOrBonusIncome;

    public double totalOfAllCashTips;
    public double totalOfAllCashServices;
    public double totalOfAllCreditCardTips;
    public double totalOfAllCreditCardServices;
    public double totalOfAllGiftCardTips;
    public double totalOfAllGiftCardServices;
    public double totalOfAllOthersTips;
    public double totalOfAllOthersServices;
}

public struct SumAllEmployeesRecDef
{
    public string date;
    public double totalAllEmployeesTips;
    public double totalAllEmployeesSerives;
    public double totalAllEmployeesSerivesAndTips;
    public double totalAllEmployeesTipsOnCreditCard;
    public double totalAllEmployeesSerivesOnCreditCard;
    public double totalAllEmployeesTipsOnGiftCard;
    public double totalAllEmployeesSerivesOnGiftCard;
    public double totalAllEmployeesTipsOnCash;
    public double totalAllEmployeesSerivesOnCash;
    public double totalAllEmployeesTipsOnOthers;
    public double totalAllEmployeesSerivesOnOthers;
    public double toltalSalonEarn;
}

public struct TaxIncomesRecDef
{
    public double grossEarned;
    public double tips;
    public double netEarned;
    public double totalEarned;
}

public struct appOtherDef
{
    public string type;
    public int    n15min;
}

public struct EquipmentUseRecDef
{
    public string id;
    public string employeeName;
    public int    count;
}

/// <summary>
/// Pairs an int index with an am/pm string; storeHrRecIndexDef uses one for open and one for close.
/// </summary>
public struct TimeStruct
{
    public int    index;
    public string ampm;
}

/// <summary>
/// total15mins is a plain field, not computed from open and close, so it stays 0 unless it is set.
/// </summary>
public struct storeHrRecIndexDef
{
    public string weekDay;
    public TimeStruct open;
    public TimeStruct close;
    public int    total15mins;
}

/// <summary>
/// DateHrs is typed object, so readers need a cast or type check before using it.
/// </summary>
public struct storeHrRecDef
{
	public string Date;
	public object DateHrs;
}

/// <summary>
/// Emp and Menu are also object, and WeekHrs is null until an array is assigned.
/// </summary>
public struct apptOnlineStoreInfoRecDef {
	public object Emp;
	public object Menu;
	public storeHrRecDef[] WeekHrs;
}

public struct singleDayCustomerRecDef
{
    public string Name;
    public string Phone;
    public string ServiceDate;
    public string ServiceTime;
    public string ServiceType;
    public string ServiceName;
    public string HasAppointment;
    public string AgreePolicy;
    public string Count;
    public string HasDiscountToday;
    public string ServiceStatus;
}
/// <summary>
/// numSendPerDay is the only numeric field; the statuses are free-form strings.
/// </summary>
public struct appointmentSMSRecDef
{
    public string phoneNum;
    public string smsSentStatus;
    public string emailRxStatus;
    public int numSendPerDay;
}

public struct servicesTotalRecDef
{
     public double cashTips;
     public double cashServices;
     public double creditCardTips;
     public double creditCardServices;
     public double giftCardTips;
     public double giftCardServices;
     public double othersTips;
     public double othersServices;
}

/// <summary>
/// Carries the same doubles as IncomesRecDef minus its date, id and employeeName. There is no
/// conversion between the two types, so each field must be copied by hand.
/// </summary>
public struct TotalRecDef
{
     public double totalOfAllTips;
     public double totalOfAllServices;
     public double totalOfAllServicesAndTips;
     public double totalOfAllCashTips;
     public double totalOfAllCashServices;
     public double totalOfAllCreditCardTips;
     public double totalOfAllCreditCardServices;
     public double totalOfAllGiftCardTips;
     public double totalOfAllGiftCardServices;
     public double totalOfAllOthersTips;
     public double totalOfAllOthersServices;
     public double toltalEarnAfterCommission;
     public double totalYearlyFixOrBonusIncome;
}

/// <summary>
/// validateFlag starts false and employeeSelected starts null.
/// </summary>
public struct empCheckOutDef
{
    public bool validateFlag;
    public string employeeSelected;
}

public struct payTypeStruct
{
    public string payType;
}

public struct salonRecDef
{
     public string salonNum;
     public string name;
     public string passWord;
     public string tel;
     public string taxID;
     public string address;
     public string state;
     public string city;
     public string zifCode;
     public string smsID;
     public string salonEmail;
    public string country;
}

/// <summary>
/// Each license entry is a string rather than a flag.
/// </summary>
public struct licenseRecDef
{
     public string Accounting;
     public string Appointment;
     public string Restaurant;
}

public struct employeePayDateRecDef
{
    public string date;
    public string payType;
    public double totalOfAllTips;
    public double totalOfAllServices;
}

/// <summary>
/// Same eight strings as ClientPhone_def.DateMakeAppt.ClientName_1, but held as fields instead of
/// properties and as a separate type.
/// </summary>
public struct onlineAppt_fromClientName_def {
    public string ClientName;
    public string ClientPhone;
    public string HostName;
    public string HostPhone;
    public string Services;
    public string ServicesDate;
    public string ServicesTime;
    public string Status;
}

public struct managerRecDef
{
     public string name;
	 public string passWord;
	 public string id;
}

/// <summary>
/// The members take the implicit values 0 and 1, so ALL_EMPLOYEES is the default.
/// </summary>
public enum EMPLOYEE_MODE
{
    ALL_EMPLOYEES
    , SINGLE_EMPLOYEE
}

public enum OPERATIONMODE
{
     EMPLOYEE = 0
    ,MANAGER  = 1
}

public enum ENTRY_WORKFORM_FROM
{
    MAIN_FORM = 0
,   APPOINTMENT_FORM = 1
}

/// <summary>
/// Ten contiguous indexes, 0 to 9, in an order unlike the fields of employeeRecDef. EMP_ADDR is 2
/// while address is that struct's sixth field, so the two can't be matched by position.
/// </summary>
public enum EMP_RECORD_ENTRY_INDX
{
     EMP_ID              = 0
    ,EMP_NAME            = 1
    ,EMP_ADDR            = 2
    ,EMP_TEL             = 3
    ,EMP_SS              = 4
    ,EMP_PSSWORD         = 5
    ,EMP_PERCENTCOMM     = 6
    ,GUARANTEE_PAY       = 7
    ,PERCENT_PAY_BY_CHECK= 8
    ,EMP_STATUS          = 9
}

/// <summary>
/// The numbers match System.DayOfWeek, so (dateIndex)(int)DayOfWeek.Wednesday gives WED_INDX, which
/// is 3.
/// </summary>
public enum dateIndex
{
	 SUN_INDX = 0
	,MON_INDX = 1
	,TUE_INDX = 2
	,WED_INDX = 3
	,THU_INDX = 4
	,FRI_INDX = 5
	,SAT_INDX = 6
}

namespace POSRest {
    public struct CarrierGatewayDef {
        public string Type;
        public string Carrier;
        public string SMSGateway;
        public string MMSGateway;
    }

    /// <summary>
    /// Only SUCCESSFUL is set explicitly, and the rest count up from it: FORMAT_EXCEPTION is 2,
    /// SENT is 5 and ERROR is 8. The default value 0 has no name.
    /// </summary>
    public enum SMS_SEND_STATUS_CODE {
        SUCCESSFUL = 1,
        /*Failed because of format exception ex. invalid email address. */
        FORMAT_EXCEPTION,
        /*Failed because of SMTP issue like port number issue or security issue or Internet connection.*/
        SMTP_EXCEPTION,
        /*Failed because of general exception.*/
        EXCEPTION,
        SENT,
        UNSUCCESSFUL,
        CANCEL,
        ERROR
    };

    /// <summary>
    /// Keeps a Color together with a colorName string, and nothing here keeps the two in agreement.
    /// </summary>
    public struct AppointmentConfirmColorDef
    {
        public string type;
        public Color colorCode;
        public string colorName;
    }

    /********************/
    /*  Main Food Structures */
    /********************/
    public struct itemNameDef
    {
        public string menuID;
        public string mainMenuName;
        public string subMenuName;
        public string sizeAndPrice;
    }

    /// <summary>
    /// Internal to the assembly, with ALL as the default value.
    /// </summary>
    enum SCANITEM_TYPE
    {
         ALL     =  0
        ,SINGLE  =  1
        ,NONE    =  2
    }

    /// <summary>
    /// nSubMenu is a separate count, not derived from any list here.
    /// </summary>
    public struct menuMainArrayDef
    {
        public string itemName;
        public int    nSubMenu;
        public Color colorCode;
    }

    /// <summary>
    /// itemPrice is an int, and colorName gives the colour as text rather than as a Color.
    /// </summary>
    public struct menuArrayDef
    {
        public string itemName;
        public int itemPrice;
        public string colorName;
    }

    public struct Item_Def
    {
        public string Name;
    }

    /// <summary>
    /// Item_Def, di_Def, DealItem_Def and Deal_Def nest by value. So a Deal_Def holds exactly one
    /// item and quantity, and changing a copy never alters the source.
    /// </summary>
    public struct di_Def
    {
        public Item_Def Item;
        public int Quantity;
    }

    public struct DealItem_Def
    {
        public di_Def di;
    }

    public struct Deal_Def
    {
        public string Name;
        public DealItem_Def DealItems;
    }

    public struct ItemTransactions_Def
    {
        public int     Capacity;
        public Item_Def  Item;
        public int          Quantity;
        public Total_Def    Total;
    }

    /// <summary>
    /// Carries a di_Def both directly and inside Deal.DealItems. The two are independent copies and
    /// can differ.
    /// </summary>
    public struct DealTransactions_Def {
        public int          Capacity;
        public Deal_Def   Deal;
        public int          Quantity;
        public Total_Def    Total;
        public di_Def di;
    }

    /// <summary>
    /// Assigning an Order copies its nested structs rather than sharing them. ItemTransactions and
    /// DealTransactions each hold a single item or deal, not a list.
    /// </summary>
    public struct Order
    {
        public int        Invoice;
        /// <summary>
        /// Date is kept as text, not as a DateTime.
        /// </summary>
        public String       Date;
        public ItemTransactions_Def ItemTransactions;
        public DealTransactions_Def DealTransactions;
        public Customer_Def    Customer;
        public Cash_Def        Cash;
        public Total_Def       Total;
        public GrossTota_Def   GrossTotal;
    }

    public struct PayType_DEF
    {
        public string payType;
        public int id;
    }

    public struct EachPayTypeRecDef
    {
        public PayTotalRecDef payByCash;
        public PayTotalRecDef payByCreditCard;
        public PayTotalRecDef payByGiftCard;
        public PayTotalRecDef payByOthers;
    }

    public struct OrderTypeTotalRecDef
    {
        public EachPayTypeRecDef DineInOrder;
        public EachPayTypeRecDef DineOutOrder;
        public EachPayTypeRecDef CallDineOutOrder;
        public EachPayTypeRecDef WebDineOutOrder;
        public EachPayTypeRecDef WebDeliveryOrder;
        public EachPayTypeRecDef ServerDineInOrder;
        public EachPayTypeRecDef StationPayOrder;
        public EachPayTypeRecDef StationUnPayOrder;
    }

    /// <summary>
    /// totalDef, totalMontlyDef and YearlyTotalDef share this layout. dt is a reference, so copies
    /// of the struct point at the same DataTable.
    /// </summary>
    public struct totalDef
    {
        public EachPayTypeRecDef total;
        public System.Data.DataTable dt;
    }

    public struct totalMontlyDef
    {
        public EachPayTypeRecDef total;
        public System.Data.DataTable dt;
    }

    public struct YearlyTotalDef {
        public EachPayTypeRecDef total;
        public System.Data.DataTable dt;
    }

    /// <summary>
    /// The three row figures are independent fields; nothing here computes totalRowSelected from
    /// the other two.
    /// </summary>
    public struct receiptStruct_Def
    {
        public int    lowestRowSelected;
        public int    highestRowSelected;
        public int    totalRowSelected;
        public string billName;
    }

    /// <summary>
    /// All twenty-one amounts start at 0.0, and none is derived from another here.
    /// </summary>
    public struct totalCostDef
    {
        public double cashSaleTax;
        public double cashRefund;
        public double cashDiscount;
        public double totalCashAmount;
        public double creditCardSaleTax;
        public double creditCardRefund;
        public double creditCardDiscount;
        public double totalCreditCardAmount;
        public double otherSaleTax;
        public double otherRefund;
        public double otherDiscount;
        public double totalOtherAmount;
        public double unpaidSaleTax;
        public double unpaidRefund;
        public double unpaidDiscount;
        public double totalUnpaidAmount;
        public double totalSaleTax;
        public double totalRefund;
        public double totalDiscount;
        public double totalAmount;
        public double totalCreditCardFee;
    }

    public enum BARCODE_FOOD_ID
    {
        MAINID = 500
        ,SUBID = 1
    }

    /// <summary>
    /// Internal to the assembly. Since NONE is 3, default(PAY_PROCSTATE) is OKCANCEL_PROC, not
    /// NONE.
    /// </summary>
    enum PAY_PROCSTATE
    {
        OKCANCEL_PROC = 0
        ,CANCEL_PROC = 1
        ,PAY_PROC = 2
        , NONE = 3
    }

    /// <summary>
    /// The default value is PARTIAL_PAID (0), so an unset field does not read as UNPAID.
    /// </summary>
    public enum PAYTYPE_INDEX
    {
        PARTIAL_PAID = 0
        ,UNPAID = 1
        ,PAID_CASH = 2
        ,PAID_CCARD = 3
        ,PAID_GIFTCARD = 4
        ,PAID_MIX = 5
    }

    /*****************/
    /* Shop Config   */
    /*****************/
    public struct userConfigRecDef
    {
        public string CreditCardTerminalType;         //Clover, any.
        /// <summary>
        /// CreditCardChargeFeePercent and SaleTaxPercent are doubles, while WatchDogTimer_ms and
        /// NMenuBtnPerMenuPanel are strings that need parsing before use as numbers.
        /// </summary>
        public double CreditCardChargeFeePercent;
        public bool printReceiptEveryPayNow;
        public bool useCallID;
        public double SaleTaxPercent;
        public string WebSocketConfigEndpoint; //using for cloudong connection by websocket
        public bool isCashierForFastFood;      //using for cloud connection to get ordering from cashier menu
        public string cashDrawComport;            //Cash draw comport for turn on/off least write 
        public string receiptPrinterName;      //ticket printer name for windows OS only to be set as distient printer
        public string atKitchenPrinterName;    //kitchen printer name
        public string drinkMainMenuID;         //main menu ID to printout at the bar
        public string atBarPrinterName;        //kitchen printer name for printing at the bar
        public string labelPrinterName;        //teg label printer
        public string secondLanguage;          //language switching
        public string WatchDogTimer_ms;        //check if all device are communicating with high level program interms of ms
        public string NMenuBtnPerMenuPanel;    //controls number of items per panel which consist of 6x5 = 30 //7x6 = 42
        public bool isKiosksNeedToPrePay;           //if kiosk displayed without paynow button.  
        public bool isNeedTableNumberWhenOrder;     //If need to ask customer on what table served (make sure on which table should be served)
        public string MenuDisplaceBtnSize;          //button size: SMALL/BIG/OVERSIZE
        public string KiosksUseLocation;            //cloud database path use to fetch menu item by store location.   
        public string HostIP;
    }

}//namespace POSREST
