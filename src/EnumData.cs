/*
 * Shared value types and enums for the POS code: small records of strings and numbers, plus enums
 * whose numeric values mark response, refund, search, request and click states. Nothing here runs
 * logic. Each struct starts with its fields zeroed (null strings and lists, 0 numbers), and each
 * enum's default is its member with value 0 where one exists.
 */
using System.Collections.Generic;

namespace POSRest
{
    //**********************
    // Keep global data here
    //**********************
    public struct GrossTota_Def
    {
        public string CValue;
    }

    public struct Total_Def
    {
        public string CValue;
    }

    public struct Cash_Def
    {
        public Discount_Def Discount;
        public string       Phone;
    }

    public struct Customer_Def
    {
        public string Address;
        public string Phone;
    }

    public struct DateTypeDef
    {
        public string forSQL;
        public string forFireBase;
    }

    /// <summary>
    /// Same layout as DeleteListDef, but the two are distinct types and can't be assigned to each
    /// other.
    /// </summary>
    public struct MatchListDef
    {
        public string name;
        public string value;
    }

    public struct DeleteListDef
    {
        public string name;
        public string value;
    }

    public struct EmailReadDef
    {
        public string emailFromAddress;
        public string emailFromUser;
        public string emailFromDomain;
        public string emailFromPassword;

        public string emailToAddress;
        public string emailDate;
        public string subject;
        public string bodyText;
    }

    public struct EmailServerAddressesDef
    {
        public string ServiceProvider;
        public string outGoingServer;
        public int    outGoingPort;
        public string outGoingSecurity;

        public string InComingServer;
        public int    InComingPort;
        public string InComingSecurity;

        public string Username;
        public string Notes;
    }

    public struct EmailDef
    {
        public string emailAddress;
        public string user;
        public string domain;
        public string password;
        public string name;
        public string subject;
    }

    public struct Shop
    {
        public string Address;
        public string Phone1;
        public string Phone2;
    }

    public struct POSIDDef
    {
        public string POSID;
        public string POSName;
    }

    /// <summary>
    /// ticketNumber is an int here, while MyOderDef keeps its ticketNumber as a string.
    /// </summary>
    public struct dataFieldListDef

    {
        public int    ticketNumber;
        public int    orderNumber;
        public string orderType;
    }

    public struct updateFieldListDef
    {
        public string fieldName;
        public string fieldValue;
    }

    /// <summary>
    /// Field for field the same as updateFieldListDef, yet a separate type, so a list of one won't
    /// accept the other.
    /// </summary>
    public struct updateFieldScanItemListDef
    {
        public string fieldName;
        public string fieldValue;
    }

    /// <summary>
    /// Both lists are null in a fresh value and need new List&lt;string&gt;() before any Add.
    /// Copying the struct shares the same list objects.
    /// </summary>
    public struct MyOderDef
    {
        public int    nItem;
        public List<string> ntable;
        public List<string> nticket;
        public string ticketNumber;
        public string custName;
        public string server;
        public string id;
    }

    /// <summary>
    /// Inside POSRest this type hides the global MyColorStruct of the same shape, so code in this
    /// namespace gets this one.
    /// </summary>
    public struct MyColorStruct
    {
        public System.Drawing.Color colorCode;
    }

    /// <summary>
    /// No member has value 0, so default(RESPONSE_CODE) matches none of the names.
    /// </summary>
    public enum RESPONSE_CODE
    {
          CONFIRM = 0x0001
        , CANCEL  = 0x0002
        , MESSAGE = 0x0003
    }

    /// <summary>
    /// Value 0x0001 is unused, and an uninitialized value reads as UNFINISHED.
    /// </summary>
    public enum ISL_RESP_TYPE
    {
        UNFINISHED = 0x0000
        ,BAD       = 0x0002
        ,OK        = 0x0003
        ,NO        = 0x0004
    }

    public enum REQUEST_TYPE
    {
        NEW_ORDER = 0
        , ADDITION_ITEM = 1
    }

    public enum REFUND_TYPE
    {
        ALL        = 0x0000
        , INDIVIDUAL = 0x0001
        , NONE       = 0x0002
    }

    /// <summary>
    /// A fresh REFUND_Def has type ALL and dgvIndex 0, since both defaults are zero.
    /// </summary>
    public struct REFUND_Def
    {
        public REFUND_TYPE type;
        public int         dgvIndex;
    }

    public enum SEARCH_TYPE
    {
        NONE = 0x0000
        ,BY_ORDER_NUMBER = 0x0001
        ,BY_PHONE_NUMBER = 0x0002
        ,BY_SERVER_ID    = 0x0003
    }

    /// <summary>
    /// It has no access modifier, so it is internal to the assembly.
    /// </summary>
    enum LASTCLICK_TYPE
    {
        NONE = 0
        , DGV_EARN = 1
        , DGV_TIPS = 2
        , DGV_TICKETNUM = 3
        , DGV_PAY_STATUS = 4
        , DGV_SEVICE_TYPE = 5
        , COMMUNITY_TIP_TEXTBOX = 6
        , TICKET_NUMBER_TEXTBOX = 7
        , CASHEIR_SERVE_TEXTBOX = 8
        , CASHEIR_TIP_TEXTBOX = 9
        , CASHEIR_TOTAL_TEXTBOX = 10
    }

    public struct userSearchSelectDef
    {
        public string orderNumber;
        public string Date;
    }

    public struct MyCashOutDef
    {
        public int    nItem;
        public List<string> ntable;
        public List<string> nticket;
    }

    /// <summary>
    /// The default is tips 0 and isCancel false.
    /// </summary>
    public struct checkOutPayCashSelectDef {
		public double tips;
		public bool isCancel;
	}

    /// <summary>
    /// The counts are held as text, so summing them needs parsing first.
    /// </summary>
    public struct dailyTechTermRecDef {
        public string Date;
        public string TechName;
        public string CustName;
        public string Service;
        public string HasAppointment;
        public string Term;
        public string TotalCount;
        public string AppointmentCount;
        public string WalkInCount;
        public string Status;
    }

    public struct dailyCheckInCustomersRecDef {
        public string TechName;
        public string CustName;
        public string Status;
        public string Date;
        public string Time;
        public string Service;
        public string HasAppointment;
        public string CustPhone;
    }

    public struct custChecInStruct_interface{
    
        public string Name;
        public string Phone;
    }

    /// <summary>
    /// Inside POSRest this shadows the global callIDDef, which has identical fields. The two are
    /// separate types.
    /// </summary>
    public struct callIDDef {
        public string Date;
        public string Time;
        public string Phone;
        public string Name;
    }

}
