using System.Drawing;

namespace POSRest
{
    /// <summary>
    /// Program-wide constants: database file and table names, colours, the pay-type table and the
    /// main folder that the start sets. The pay-type indexes follow PAYTYPE_INDEX (GlobalData.cs).
    /// </summary>
    public class Global
    {
        public static string startDir = "";
        /// <summary>
        /// The folder that the settings, POS id and menu files are named under in the code; under
        /// Mono on Linux these names are plain file names in the working folder.
        /// </summary>
        public const string ConfigDir = "C:\\TELREVEXRest";
        public const string UserConfigFile = ConfigDir + "\\userConfig.txt";
        public static string Language = "ENGLISH";
        public static string ManagerLicensePathFile => startDir + "Manager.txt";

        public const string SalonFileName = "Salon.mdf";
        public const string SalonTable = "Salon";
        public const string EmailFileName = "Email.mdf";
        public const string EmailTable = "Email";
        public const string TodayTicketLogFileName = "TodayTicketLog.mdf";
        public const string TodayTicketLogTable = "TodayTicketLog";
        public const string EmpRecFileName = "EmployeeRec.mdf";
        public const string ExpenseFileName = "Expense.mdf";
        public const string CheckInSingleCustomerFileName = "CheckInCustomer.mdf";

        public static Color panelColor = Color.LightSteelBlue;
        public static Color bodyBackgroundColor = Color.White;

        public const int WEEKS_DAYS = 7;

        public enum PAYTYPE { NONE = 1, CASH, CREDIT_CARD, GIFT_CARD, OTHERS }
        public enum payTypeEnum { NotPay = 1, PayByCash, PayByCreditCard, payByGiftCard, Has_other_Method_pay }

        public static PayType_DEF[] payTypeArray =
        {
            new PayType_DEF { payType = "Partial", id = (int)PAYTYPE_INDEX.PARTIAL_PAID },
            new PayType_DEF { payType = "Unpaid", id = (int)PAYTYPE_INDEX.UNPAID },
            new PayType_DEF { payType = "Cash", id = (int)PAYTYPE_INDEX.PAID_CASH },
            new PayType_DEF { payType = "Credit Card", id = (int)PAYTYPE_INDEX.PAID_CCARD },
            new PayType_DEF { payType = "GiftCard", id = (int)PAYTYPE_INDEX.PAID_GIFTCARD },
            new PayType_DEF { payType = "Others", id = (int)PAYTYPE_INDEX.PAID_MIX },
        };
    }
}
