/*
 * Normalises a phone number to a 10-digit string: FormatPhoneTo10Digit takes the result of
 * Utilities.keepOnlyNumeric and either prefixes a 7-character result with the area code or accepts
 * a 10-character one that parses as a long, returning "INVALID" otherwise. The class also holds a
 * static set of IMAP command string fragments, each ending in CRLF.
 */
namespace POSRest
{
    class Customer_phone
    {
        private static Utilities Utilities = new Utilities();

        public struct IMAPCommand
        {
            public string getHeaderSubjectField;
            public string getHeaderDateField;
            public string getHeaderFromField;
            public string getHeaderSubjectDateAndFromField;
            public string getHeaderToField;
            public string getBodyTextField;
            public string howManyMessageInInbox;
            public string howManyMessageInSpam;
        };

        public static IMAPCommand IMAPCmd = new IMAPCommand
        {
            getHeaderSubjectField = " body[header.fields (subject)]\r\n",
            getHeaderDateField = " body[header.fields (date)]\r\n",
            getHeaderFromField = " body[header.fields (from)]\r\n",
            getHeaderToField = " body[header.fields (to)]\r\n",
            getBodyTextField = " body[text]\r\n",
            getHeaderSubjectDateAndFromField = " body[header.fields (SUBJECT DATE FROM)]\r\n",
            howManyMessageInInbox = "$ STATUS INBOX (MESSAGES)\r\n",
            howManyMessageInSpam = "$ STATUS Spam (MESSAGES)\r\n",
        };

        /// <summary>
        /// Example: digits "5551234" with area code "555" give "5551234567", and ten digits pass
        /// through unchanged. Lengths 6, 8, 9 or 11 give "INVALID". The area code is prepended as
        /// given, without any check.
        /// </summary>
        public string FormatPhoneTo10Digit(string phIn, string areacode)
        {
            string phoneOut = "INVALID";
            string phOnlyN = POSRest.Utilities.keepOnlyNumeric(phIn);

            // The Length checks sit inside the try, so a null from keepOnlyNumeric is caught here
            // and the result stays "INVALID".
            try
            {
                //check 7 digit
                if (phOnlyN.Length == 7)
                    phoneOut = areacode + phOnlyN;

                //check 10 digit
                if (phOnlyN.Length == 10)
                    if (long.TryParse(phOnlyN, out _))
                    {
                        phoneOut = phOnlyN;
                    }
            }
            catch { }

            return phoneOut;
        }
    }
}
