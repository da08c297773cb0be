/*
 * Supports the appointment grid and its messaging: it maps confirmation states to cell colors,
 * converts between 15-minute grid rows and clock times, builds SMS-gateway addresses from a
 * carrier table read from a text file, loads salon records through SQL, and runs short IMAP
 * sessions over SSL to flag or expunge mail. The three IMAP session methods open the static tcpc
 * and ssl pair, then call sendCmdAndReceiveResponse in a fixed order (greeting, LOGIN, SELECT,
 * STATUS, then STORE or EXPUNGE, then LOGOUT) and close the pair in finally. Because that
 * connection and the receive buffers are static, only one session can be in progress at a time
 * across all instances. sendCmdAndReceiveResponse relies on checResp to decide when a server reply
 * has ended. The grid helpers read cell back colors, where White or a color named "0" marks an
 * empty slot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Text;
using System.Net.Sockets;
using System.Net.Security;

namespace POSRest
{
    /// <summary>
    /// Mixes instance state (color table, carrier table, helper objects) with static state (salon
    /// records, IMAP connection, error list); the static members are shared by every instance.
    /// </summary>
    class Appointment_Utilities
    {
        private DateTime date;
        /// <summary>
        /// Sizes CarrierGateway and caps how many carrier lines carrier_setup keeps.
        /// </summary>
        private const int MAX_N_CARRIERS = 20;
        /// <summary>
        /// Set by carrier_setup to the file's line count, lowered to MAX_N_CARRIERS when the file
        /// is longer.
        /// </summary>
        public int N_Carriers; 
        private static string path;
        /// <summary>
        /// Receive buffer, reallocated at 2048 bytes on every sendCmdAndReceiveResponse call.
        /// </summary>
        private static byte[] buffer;
        /// <summary>
        /// Holds the ASCII bytes of the command most recently written to the SSL stream.
        /// </summary>
        private static byte[] dummy;
        /// <summary>
        /// Lookup table for grid colors; each entry ties a status type and a color name to a Color.
        /// The nine colors are all different, so the reverse lookup by Color finds at most one
        /// entry.
        /// </summary>
        public AppointmentConfirmColorDef[] ConfirmColor = new AppointmentConfirmColorDef[]{
            new AppointmentConfirmColorDef{type="Warnning",colorCode=Color.Gray,colorName="Gray" },
            new AppointmentConfirmColorDef{type="WaitingForConfirm",colorCode=Color.Yellow,colorName="Yellow" },
            new AppointmentConfirmColorDef{type="Confirmed",colorCode=Color.GreenYellow,colorName="GreenYellow" }, 
            new AppointmentConfirmColorDef{type="Cancel",colorCode=Color.Crimson,colorName="Crimson"},
            new AppointmentConfirmColorDef{type="WaitingForSatisfaction",colorCode=Color.Gold,colorName="Gold" },
            new AppointmentConfirmColorDef{type="BelowAvgSatisfaction",colorCode=Color.Red,colorName="Red" },
             new AppointmentConfirmColorDef{type="AverageSatisfaction",colorCode=Color.DarkGreen,colorName="DarkGreen" },
             new AppointmentConfirmColorDef{type="ExcellentSatisfaction",colorCode=Color.Lime,colorName="Lime" },
            new AppointmentConfirmColorDef{type="RxUnknown",colorCode=Color.Silver,colorName="Silver" }
        };
        /// <summary>
        /// Used only by getCompanyInformationFromSQL to open, read and close the salon database.
        /// </summary>
        private SQL_dbSalon SQL_dbSalon = new SQL_dbSalon();
        /// <summary>
        /// Its FormatPhoneTo10Digit result decides whether buildToAddrEmailFromSCarrierTypeAndPhone
        /// builds an address.
        /// </summary>
        public Customer_phone Customer_phone = new Customer_phone();
        private FileUtilities FileUtilities = new FileUtilities();
        private static Global Global = new Global();
        /// <summary>
        /// Ten shared salon slots; buildSenderEmail reads slot 0, so something must fill it first,
        /// for example getCompanyInformationFromSQL called with this array.
        /// </summary>
        public static salonRecDef[] SalonRec = new salonRecDef[10];
        public static string InValid_Phone = "PHONE_INVALID";
        /// <summary>
        /// Fixed mail-server settings, handed out unchanged by getEmailServerAddress.
        /// </summary>
        public EmailServerAddressesDef EmailServerAddresses = 
            new EmailServerAddressesDef
            {ServiceProvider="1and1.com",outGoingServer="imap.1and1.com",outGoingPort=993,outGoingSecurity="SSL/Authentication",
                InComingServer="smtp.1and1.com",InComingPort=587,InComingSecurity="",Username="Full email address",Notes=" "};
        /// <summary>
        /// Filled by carrier_setup; slots past N_Carriers keep their default values.
        /// </summary>
        public CarrierGatewayDef[] CarrierGateway = new CarrierGatewayDef[MAX_N_CARRIERS];
        /// <summary>
        /// Returns an EmailDef built from the given salon record; EmailDef is assigned field by
        /// field without construction, so every field is set to "" first to make the value
        /// definitely assigned.
        /// </summary>
        public EmailDef getSenderEmailLogin(salonRecDef salonRec)
        {
            EmailDef emailLogin;
            emailLogin.user="";
            emailLogin.domain="";
            emailLogin.password="";
            emailLogin.emailAddress="";
            emailLogin.name="";
            emailLogin.subject = "";
            try
            {
                // The config result is not used here, but if this call throws, the assignments
                // below are skipped and the catch returns all fields empty.
                FileUtilities.getUserConfig(@"C:\TELREVEXRest\userConfig.txt");
                emailLogin.user = "Don't Care"; //username
                emailLogin.domain = "Don't Care";
                emailLogin.password = "YOUR_EMAIL_PASSWORD"; //password
                emailLogin.emailAddress = salonRec.salonEmail;
                emailLogin.name = salonRec.name;
                // The salon name follows two spaces, e.g. name "Ace" gives "From  Ace".
                emailLogin.subject = "From  " + salonRec.name;
            }
            catch
            {
                Console.WriteLine("getSenderEmailLogin: Salon Haven't Setup");
            }
            return emailLogin;
        }
        /// <summary>
        /// Fills CarrierGateway from the carriers text file; a missing file leaves the table and
        /// N_Carriers unchanged.
        /// </summary>
        public void carrier_setup()
        {
            string filepath = @"C:\TELREVEXRest\carriers_info.txt";

            // Each line is read as "x=carrier, y=SMS gateway, z=MMS gateway". A line with fewer
            // fields or an '=' missing throws out of carrier_setup. Lines past MAX_N_CARRIERS are
            // skipped, and N_Carriers is capped at MAX_N_CARRIERS.
            if (File.Exists(filepath))
            {                
                StreamReader sr = new StreamReader(filepath);
                // The file is read once in full only to count lines; the StreamReader then reads
                // the same lines one at a time.
                int lines = File.ReadAllLines(filepath).Length;
                N_Carriers = lines;
                for (int i = 0; i < lines; i++)
                {
                    // Only the text after '=' in each field is kept, trimmed: "x=A, y=@s, z=@m"
                    // gives Carrier "A", SMSGateway "@s", MMSGateway "@m".
                    string[] combinedStr = sr.ReadLine().Split(',');
                    String[] carrier = combinedStr[0].Split('=');
                    String[] smsgateway = combinedStr[1].Split('=');
                    String[] mmsgateway = combinedStr[2].Split('=');
                    if (i < MAX_N_CARRIERS)
                    {
                        CarrierGateway[i].Carrier = carrier[1].Trim();
                        CarrierGateway[i].SMSGateway = smsgateway[1].Trim();
                        CarrierGateway[i].MMSGateway = mmsgateway[1].Trim();
                    }
                    else
                    {
                        // With 25 lines, N_Carriers is first set to 25 and then reset to 20 on
                        // rows 20 to 24.
                        N_Carriers = MAX_N_CARRIERS;
                    }
                }
                sr.Close();
            }
        }//end carrier_setup
        /// <summary>
        /// Shortcut that builds the sender login from the first shared salon record.
        /// </summary>
        public EmailDef buildSenderEmail()
        {
            return getSenderEmailLogin(SalonRec[0]);
        }
        /// <summary>
        /// Accepts anything Int64.TryParse accepts with its default integer style: "5551234567" and
        /// "-5" pass, "555-1234" and null fail.
        /// </summary>
        public bool isValidPhoneNumber(string phoneNum)
        {
            long num;
            return (Int64.TryParse(phoneNum,out num));
            
        }
        /// <summary>
        /// Returns the phone number followed by the carrier's SMS gateway, or null when the number
        /// is rejected or an exception is caught.
        /// </summary>
        public string buildToAddrEmailFromSCarrierTypeAndPhone(string carrierType, string phoneNum)
        {
            string validEmailAddr = null;
            try
            {
                // A phone string shorter than three characters makes Substring throw, which the
                // catch turns into a null result.
                string areaCode = phoneNum.Substring(0, 3);
                if (Customer_phone.FormatPhoneTo10Digit(phoneNum, areaCode).Trim() != "INVALID")
                {
                    string smsGateway = null;
                    // Searches the whole array, not just the first N_Carriers slots, and stops at
                    // the first carrier name equal to the trimmed carrierType.
                    for (int i = 0; i < CarrierGateway.Length; i++)
                    {
                        if (carrierType.Trim() == (CarrierGateway[i].Carrier).ToString())
                        {
                            smsGateway = CarrierGateway[i].SMSGateway;
                            break;
                        }
                    } //end for
                    // Uses the raw phoneNum, not the formatted one; "5551234567" with gateway "@s"
                    // gives "5551234567@s", and an unmatched carrier leaves smsGateway null, so
                    // the result is the bare number.
                    validEmailAddr = phoneNum + smsGateway;
                }
            }
            catch 
            {

                Console.WriteLine("buildToAddrEmailFromSCarrierTypeAndPhone: Salon Haven't Setup");
            }
            return validEmailAddr;
        }//end buildToAddrEmailFromSCarrierTypeAndPhone
        /// <summary>
        /// Finds the color whose status type equals the trimmed input; returns Cyan when none
        /// matches, and a null type throws.
        /// </summary>
        public Color getDGVCellColorCodeByName(string type)
        {
            Color colorCode = Color.Cyan;

            for (int i = 0; i < ConfirmColor.Length; i++)
            {
                if (type.Trim() == (ConfirmColor[i].type).ToString())
                {
                    colorCode = ConfirmColor[i].colorCode;
                    break;
                }
            }

            return colorCode;
        } //end getDGVCellColorCodeByName
        /// <summary>
        /// Same search keyed on the color name ("Gold", "Silver" and so on), again falling back to
        /// Cyan.
        /// </summary>
        public Color getDGVCellColorCodeByColorName(string colorName)
        {
            Color colorCode = Color.Cyan;

            for (int i = 0; i < ConfirmColor.Length; i++)
            {
                if (colorName.Trim() == (ConfirmColor[i].colorName).ToString())
                {
                    colorCode = ConfirmColor[i].colorCode;
                    break;
                }
            }

            return colorCode;
        }
        /// <summary>
        /// Reverse lookup that returns the color name, not the status type: Color.Gold gives
        /// "Gold", and any color outside the table gives "UnSendColor".
        /// </summary>
        public string getDGVCellColorNameByColorCode(Color colorCode)
        {
            string type = "UnSendColor";

            for (int i = 0; i < ConfirmColor.Length; i++)
            {
                if (colorCode == ConfirmColor[i].colorCode)
                {
                    type = ConfirmColor[i].colorName;
                    break;
                }
            }

            return type;
        }

        /// <summary>
        /// Returns the value from SQL_dbReadFromSQLToSalonRec, or 0 when the database file is
        /// absent; records go into the passed array, which hides the static SalonRec of the same
        /// name.
        /// </summary>
        public  int getCompanyInformationFromSQL(string mainDirPath,salonRecDef[] SalonRec)
        {
            string mydir = mainDirPath;
            int salonRecIndx = 0;

            // The directory and file name are joined by plain concatenation, so mainDirPath must
            // end with a path separator.
            if (File.Exists(mydir + Global.SalonFileName))
            {
                //create connection and read from sqlSalon database first one only
                SqlConnection salonConnection = SQL_dbSalon.SQL_dbConnectAndOpen(mydir);
                salonRecIndx = SQL_dbSalon.SQL_dbReadFromSQLToSalonRec(salonConnection, Global.SalonTable, SalonRec);
                SQL_dbSalon.SQL_dbClose(salonConnection);
            }
            else
            {
                System.Console.WriteLine("Salon Database File Haven't Create");
            }
            return salonRecIndx;
        }
        /// <summary>
        /// The index is not range-checked; anything outside 0 to 19 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public CarrierGatewayDef getCarrierGateway(int carrierIndex)
        {
            return CarrierGateway[carrierIndex];
        }
        public EmailServerAddressesDef getEmailServerAddress()
        {
            return EmailServerAddresses;
        }

        /// <summary>
        /// Each row is 15 minutes after startTime ("h:mm"), and the result is a 12-hour "h:mm" with
        /// no AM or PM: "9:30" at row 5 is 75 minutes later, giving "10:45".
        /// </summary>
        public string computeAppointmentTimeFromDGVRowIndex(string startTime,int rowIndx)
        {
            string[] s_startTime = startTime.Split(':');
            int hour = Convert.ToInt16(s_startTime[0].ToString());
            int min = Convert.ToInt16(s_startTime[1].ToString());
            //math integer to find val for each segment
            int n15MinB_hourSegment = (rowIndx * 15) / 60;
            int n15MinRem_minSegment = (rowIndx * 15) % 60;
            // Minute overflow carries into the hour: "11:45" at row 1 gives 60 minutes, so the
            // hour is (11+0+1)%12 = 0, shown as 12, giving "12:00".
            int currHour = ((hour + n15MinB_hourSegment + ((min + n15MinRem_minSegment) / 60)) % 12);
            if (currHour == 0)
            {
                currHour = 12;
            }

            // Pads then keeps the last two digits: minute 5 becomes "005", Flength is 1, and
            // Substring(1,2) gives "05".
            string currMinute = ("00" + ((min + n15MinRem_minSegment) % 60).ToString());
            int Fstart = 2;
            int Flength = currMinute.Length - Fstart;
            string FVal = currMinute.Substring(Flength, 2);
            return  (currHour.ToString() + ":" + FVal);
        }
        /// <summary>
        /// Counts 15-minute slots from the start hour to now; only the hour of startime is used,
        /// and its minutes are ignored.
        /// </summary>
        public int computeN15MinutesOfCurrentTimeFromStartingTime(string startime)
        {
            int n15M_currTime = 0;
            // Expects the current culture's short time to look like "h:mm AM"; a format without a
            // space-separated designator makes the s_currtime1[1] lookup throw.
            string currtime = DateTime.Now.ToShortTimeString().ToString();
            string[] s_currtime = currtime.Split(':');//12 hr format
            int current_hour = Convert.ToInt16(s_currtime[0]);
            string[] s_currtime1 = s_currtime[1].Split(' ');
            string s_AMPM = s_currtime1[1];
            int current_min = Convert.ToInt16(s_currtime1[0]);
            int starting_hour = Convert.ToInt16(startime.Split(':')[0]);
            int currHourFromStart;
            if (s_AMPM == "AM")
            {
                currHourFromStart = current_hour - starting_hour;
            }
            else if ((s_AMPM == "PM") && (current_hour == 12))
            {
                currHourFromStart = current_hour - starting_hour;
            }
            else if (current_hour == 12)
            {
                currHourFromStart = current_hour - starting_hour;
            }
            else
            {
                // Afternoon hours other than 12 are moved to 24-hour form: 2:20 PM is 14, so with
                // start hour 9 the difference is 5.
                currHourFromStart = (current_hour + 12) - starting_hour;
            }

            //find 15 minutes range
            int curmin15minRange = 0;
            // Minutes map to slots 1 to 4 with upper bounds inclusive, so :00 and :15 are slot 1;
            // 2:20 PM from start 9 gives 5*4+2 = 22.
            if (current_min <= 15) { curmin15minRange = 1; }
            else if ((current_min > 15) && (current_min <= 30)) { curmin15minRange = 2; }
            else if ((current_min > 30) && (current_min <= 45)) { curmin15minRange = 3; }
            else if ((current_min > 45) && (current_min <= 60)) { curmin15minRange = 4; }

            // A current time before the start hour gives 0 instead of a negative count.
            if (currHourFromStart >= 0)
            {
                n15M_currTime = currHourFromStart * 4 + curmin15minRange;//convert minutes into 15 minutes range
            }
            else
            {
                n15M_currTime = 0;
            }
            return n15M_currTime;
        }
        /// <summary>
        /// Adds AM or PM to an "h:mm" time by treating hours 1 to 7 as afternoon: "3:15" gives
        /// "03:15 PM", "9:00" gives "09:00 AM", "12:30" gives "12:30 PM".
        /// </summary>
        public string addAMPMto_apptTime(string apptTimeIn)
        {
            //24 hour formatted time
            int hour_in24Format = Convert.ToInt16(apptTimeIn.Split(':')[0]);
            if ((hour_in24Format >= 1) && (hour_in24Format <= 7))
            {
                hour_in24Format = hour_in24Format + 12;
            }
            int min_in24Format = Convert.ToInt16(apptTimeIn.Split(':')[1]);
            var time = new TimeSpan(hour_in24Format, min_in24Format, 0);
            var date = DateTime.Today.Add(time);
            // "tt" uses the current culture's AM/PM designators.
            return (date.ToString("hh:mm tt"));
        }
        /// <summary>
        /// Splits only on CRLF, so a lone "\n" stays inside a line; empty entries are kept, so
        /// "a\r\nb\r\n" gives "a", "b" and "".
        /// </summary>
        public string[] separateLineToLines(string inMessage)
        {
            string[] stringSeparator = new string[] { "\r\n" };
            string[] input = inMessage.Split(stringSeparator, StringSplitOptions.None);
            return input;
        }
        /// <summary>
        /// Case-sensitive substring test, so "Successful" also passes; a null argument throws.
        /// </summary>
        public static bool isCommandSuccess(string string1)
        {
            List<String> successStr = new List<String>();
            successStr.Add("Success");

            foreach (var s in successStr)
            {
                if (string1.Contains(s))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True when "OK" appears anywhere, including inside a longer word such as "TOKEN".
        /// </summary>
        public static bool isAuthenticatePassed(string string1)
        {
            List<String> successStr = new List<String>();
            successStr.Add("OK");

            foreach (var s in successStr)
            {
                if (string1.Contains(s))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// FETCH fragments start with a space and end in CRLF, so the caller must put the "$" tag,
        /// FETCH and the message set in front; the two STATUS entries are complete tagged commands.
        /// </summary>
        public struct IMAPCommand
        {
            public string getHeader;//$ FETCH 1 body[header]\r\n
            public string getHeaderSubjectField;// $ FETCH 1 body[header.fields (subject)]\r\n may useful for notifications
            public string getHeaderDateField;//$ FETCH 1:2 body[header.fields (date)]\r\n
            public string getHeaderFromField;//$ FETCH 1:2 body[header.fields (from)]\r\n
            public string getHeaderSubjectDateAndFromField;
            public string getHeaderToField;//$ FETCH 1:2 body[header.fields (to)]\r\n
            public string getBodyTextField;//$ FETCH 1:2 body[text]\r\n
            public string howManyMessageInInbox;
            public string howManyMessageInSpam;
            public string getBodyTextPeek;
            public string getBodyStructure;
        }

        public static IMAPCommand IMAPCmd = new IMAPCommand() {
            getHeader = " body[header]\r\n",
            getHeaderSubjectField = " body[header.fields (subject)]\r\n",
            getHeaderDateField = " body[header.fields (date)]\r\n",
            getHeaderFromField = " body[header.fields (from)]\r\n",
            getHeaderToField = " body[header.fields (to)]\r\n",
            getBodyTextField = " body[text]\r\n",
            getHeaderSubjectDateAndFromField = " body[header.fields (SUBJECT DATE FROM)]\r\n",
            howManyMessageInInbox = "$ STATUS INBOX (MESSAGES)\r\n",
            howManyMessageInSpam = "$ STATUS Spam (MESSAGES)\r\n",
            getBodyTextPeek = " body.peek[text]\r\n",
            getBodyStructure = " (bodystructure)\r\n"
            };
        private static int uid = 1;
        /// <summary>
        /// Holds up to ten distinct error strings; errorIndx is the number of filled slots.
        /// </summary>
        public static string[] errorBuff = new string[10];
        public static int errorIndx = 0;
        public static StreamWriter sw = null;
        /// <summary>
        /// Set by each session method and read by sendCmdAndReceiveResponse, which needs both to be
        /// open.
        /// </summary>
        public static TcpClient tcpc = null;
        public static SslStream ssl = null;
        private static int bytesRead=-1;
        /// <summary>
        /// Cleared at the start of every command, so each reply returned contains only that
        /// command's text.
        /// </summary>
        private static StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Adds errorStr unless it is already stored; saving "A", "B", "A" leaves "A", "B" with
        /// errorIndx 2, and once ten are stored, new ones are dropped without notice.
        /// </summary>
        public static void saveError(string errorStr)
        {
            if (errorIndx == 0)
            {
                errorBuff[errorIndx++] = errorStr;
            }
            else if(errorIndx < 10)
            {
                bool eRepeated = false;
                for (int i = 0; i < errorIndx; i++)
                {
                    if (errorBuff[i] == errorStr)
                    {
                        eRepeated = true;
                    }
                }
                if (eRepeated == false)
                {
                    errorBuff[errorIndx++] = errorStr;
                }
            }
            
        }//end saveError
        /// <summary>
        /// Blanks the filled slots to "" rather than null and resets the count, so the next
        /// saveError writes to slot 0.
        /// </summary>
        public static void clearError()
        {
            for (int i = errorIndx - 1; i >= 0; i--)
            {
                errorBuff[i] = "";
            }
            errorIndx = 0;
        }//end clear error array
        /// <summary>
        /// Builds an IMAP quoted string: CR and LF are removed so the value cannot end the command
        /// line, and backslashes are doubled before quotes are escaped, so the backslashes added
        /// for quotes are not doubled again; a"b\c becomes "a\"b\\c", and null becomes "".
        /// </summary>
        private static string quoteImapString(string value)
        {
            string clean = (value ?? "").Replace("\r", "").Replace("\n", "");
            return "\"" + clean.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
        /// <summary>
        /// Flags one message as deleted and expunges the folder in a single session; only INBOX,
        /// Spam and Trash are acted on, and the return value is always "".
        /// </summary>
        public string markDeleteAndThenExpunge(string host,int port, string username, string password,string folder,int uidNumber)
        {
            string emailDetail = "";
            try
            {
                if ((folder == "INBOX") || (folder == "Spam") || (folder == "Trash"))
                {
                    tcpc = new TcpClient(host, port);
                    ssl = new SslStream(tcpc.GetStream());
                    ssl.AuthenticateAsClient(host);
                    // An empty command writes nothing and only reads, which consumes the server
                    // greeting so it is not taken as the LOGIN reply.
                    sendCmdAndReceiveResponse("");
                    sendCmdAndReceiveResponse("$ LOGIN " + quoteImapString(username) + " " + quoteImapString(password) + "\r\n");
                    // SELECT must come before STORE and EXPUNGE, which act on the selected folder.
                    sendCmdAndReceiveResponse("$ SELECT " + folder + "\r\n");
                    if (folder == "INBOX")
                    {
                        // The count is discarded here; the call still reads the STATUS reply off
                        // the stream. Trash gets no STATUS.
                        getTotalMessage(Appointment_Utilities.IMAPCmd.howManyMessageInInbox);
                    }
                    else if (folder == "Spam")
                    {
                        getTotalMessage(Appointment_Utilities.IMAPCmd.howManyMessageInSpam);
                    }
                    // Plain STORE, not UID STORE, so the server reads the number as a message
                    // sequence number; FLAGS replaces the message's flags with \Deleted, and
                    // .silent asks the server not to echo the new flags. For 7 the line is "$
                    // store 7 FLAGS.silent \deleted".
                    string makreDelCmd = "$ store " + uidNumber.ToString() + " FLAGS.silent \\deleted\r\n";
                    System.Console.WriteLine("Send Mark Delete: " + makreDelCmd);
                    string deleteResp = sendCmdAndReceiveResponse(makreDelCmd);
                    // Removes every message in the selected folder that carries \Deleted, not just
                    // the one flagged above.
                    string exungeResp = sendCmdAndReceiveResponse("$ EXPUNGE\r\n");
                    string logoutResp = sendCmdAndReceiveResponse("$ LOGOUT\r\n");
                }
            }//end try
            catch (Exception e)
            {
                // Failures are only printed, so the caller cannot tell whether the deletion
                // happened.
                System.Console.WriteLine("ERROR markDeleteAndThenExpunge: " + e.Message);
            }
            finally
            {
                // Runs on success and on error, closing the static streams so the next session
                // starts a new connection.
                if(sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
                if(ssl != null)
                {
                    ssl.Close();
                    ssl.Dispose();
                }
                if(tcpc != null)
                {
                    tcpc.Close();
                }
            } //end finally
            return emailDetail;
        }// end markDeleteAndThenExpunge
        /// <summary>
        /// Same session as markDeleteAndThenExpunge without EXPUNGE, and only for INBOX or Spam;
        /// the flagged message stays in the folder until an EXPUNGE, such as one from Expunge.
        /// </summary>
        public void markDeleteFlag(string host, int port, string username, string password,string folder, int uidNumber)
        {
            try
            {
                if ((folder == "INBOX") || (folder == "Spam"))
                {
                    tcpc = new TcpClient(host, port);
                    ssl = new SslStream(tcpc.GetStream());
                    ssl.AuthenticateAsClient(host);
                    sendCmdAndReceiveResponse("");
                    sendCmdAndReceiveResponse("$ LOGIN " + quoteImapString(username) + " " + quoteImapString(password) + "\r\n");
                    sendCmdAndReceiveResponse("$ SELECT " + folder + "\r\n");
                    if (folder == "INBOX")
                    {
                        getTotalMessage(Appointment_Utilities.IMAPCmd.howManyMessageInInbox);
                    }
                    else if(folder == "Spam")
                    {
                        getTotalMessage(Appointment_Utilities.IMAPCmd.howManyMessageInSpam);
                    }
                    string makreDelCmd = "$ store " + uidNumber.ToString() +" FLAGS.silent \\deleted\r\n";
                    System.Console.WriteLine("Send Mark Delete: " + makreDelCmd);
                    string deleteResp = sendCmdAndReceiveResponse(makreDelCmd);
                    string logoutResp = sendCmdAndReceiveResponse("$ LOGOUT\r\n");
                }
            }//end try
            catch (Exception e)
            {
                System.Console.WriteLine("ERROR markDeleteFlag: " + e.Message);
            }
            finally
            {
                //ended clean up connection
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
                if (ssl != null)
                {
                    ssl.Close();
                    ssl.Dispose();
                }
                if (tcpc != null)
                {
                    tcpc.Close();
                }
            } //end finally
        }//end markDeleteFlag
        /// <summary>
        /// Opens a session on INBOX or Spam and expunges every message already flagged \Deleted in
        /// it; other folder names do nothing.
        /// </summary>
        public void Expunge(string host, int port, string username, string password,string folder,int uidNumber)
        {
            try
            {
                if ((folder == "INBOX") || (folder == "Spam"))
                {
                    tcpc = new TcpClient(host, port);
                    ssl = new SslStream(tcpc.GetStream());
                    ssl.AuthenticateAsClient(host);
                    sendCmdAndReceiveResponse("");
                    sendCmdAndReceiveResponse("$ LOGIN " + quoteImapString(username) + " " + quoteImapString(password) + "\r\n");
                    sendCmdAndReceiveResponse("$ SELECT " + folder + "\r\n");
                    if (folder == "INBOX")
                    {
                        getTotalMessage(Appointment_Utilities.IMAPCmd.howManyMessageInInbox);
                    }
                    else if (folder == "Spam")
                    {
                        getTotalMessage(Appointment_Utilities.IMAPCmd.howManyMessageInSpam);
                    }
                    string deleteResp = sendCmdAndReceiveResponse("$ EXPUNGE\r\n");
                    string logoutResp = sendCmdAndReceiveResponse("$ LOGOUT\r\n");
                   
                }
            }//end try
            catch (Exception e)
            {
                System.Console.WriteLine("ERROR Expunge: " + e.Message);
            }
            finally
            {
                //ended clean up connection
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
                if (ssl != null)
                {
                    ssl.Close();
                    ssl.Dispose();
                }
                if (tcpc != null)
                {
                    tcpc.Close();
                }
            } //end finally
        }//end Expunge
        /// <summary>
        /// Writes the command (unless it is empty), then reads until checResp sees a final status,
        /// the stream ends, or the size limit is reached, and returns the text gathered.
        /// </summary>
        public string sendCmdAndReceiveResponse(string command)
        {
            try {
                if(command != "")
                {
                    if(tcpc.Connected == true)
                    {
                        // ASCII encoding turns any non-ASCII character, for example in a password,
                        // into '?'.
                        dummy = Encoding.ASCII.GetBytes(command);
                        ssl.Write(dummy, 0, dummy.Length);
                    }
                    else
                    {
                        throw new ApplicationException("TCP CONNECTION DISCONNECTED");
                    }
                }
                // Flushes the written command before waiting for its reply.
                ssl.Flush();
                sb.Clear();
                buffer = new byte[2048];
                int N = 1;
                int totalRead = 0;
                // Reads stop at the first status word, at the end of the stream, or once more than
                // 2048 bytes have arrived.
                // Bytes not read yet stay on the stream and are seen by the next command.
                while (true)
                {
                    bytesRead = ssl.Read(buffer, 0, 2048);
                    if (bytesRead <= 0)
                    {
                        break;
                    }
                    totalRead = totalRead + bytesRead;
                    // Copies exactly bytesRead bytes so the decode does not include stale bytes
                    // left in the 2048-byte buffer.
                    byte[] dummyBuf = new byte[bytesRead];
                    for (int i = 0; i < bytesRead; i++)
                    {
                        dummyBuf[i] = buffer[i];
                    }
                    string result1 = Encoding.ASCII.GetString(dummyBuf);
                    sb.Append(result1);
                    // checResp scans the whole text gathered so far, so a status line split across
                    // two reads is still found once it is complete.
                    ISL_RESP_TYPE checkRespStatus = checResp(sb.ToString());
                    if ((checkRespStatus == ISL_RESP_TYPE.BAD) || (checkRespStatus == ISL_RESP_TYPE.OK) 
                        || (checkRespStatus == ISL_RESP_TYPE.NO)|| (totalRead > 2048))
                    {
                        break;
                    }
                    else
                    {
                        N++;
                    }
                }
                return sb.ToString();
            } catch (Exception es) {
                System.Console.WriteLine("ERROR sendCmdAndReceiveResponse");
                // Every failure, including the disconnected check above, reaches the caller as an
                // ApplicationException carrying only the message text.
                throw new ApplicationException(es.Message);
            }
        }//end sendCmdAndReceiveResponse

        /// <summary>
        /// Runs on all text received so far. The reply is complete at its tagged status line
        /// ("$ OK", "$ NO" or "$ BAD"); the server greeting, which has no tag, is one "* OK" line.
        /// </summary>
        private ISL_RESP_TYPE checResp(string instr)
        {
            // Stays UNFINISHED when neither pattern matches, which makes the read loop keep going.
            ISL_RESP_TYPE checkRespStatusType = ISL_RESP_TYPE.UNFINISHED;
            // "[^\n]*" also takes the CR, so "* 3 EXISTS\r\n$ OK done\r\n" matches OK on its
            // second line.
            System.Text.RegularExpressions.Match status = System.Text.RegularExpressions.Regex.Match(instr, @"(?:^|\n)\$ (OK|NO|BAD)[^\n]*\n");
            if (!status.Success)
            {
                // Anchored at both ends, so only text that is exactly one untagged line matches:
                // "* OK ready\r\n" does, while "* OK x\r\n* 5 EXISTS\r\n" does not.
                status = System.Text.RegularExpressions.Regex.Match(instr, @"^\* (OK|NO|BAD)[^\n]*\n$");
            }
            if (status.Success)
            {
                System.Console.WriteLine("Resp type is " + status.Groups[1].Value);
                // The captured word can only be OK, NO or BAD, so the final branch covers BAD.
                checkRespStatusType = status.Groups[1].Value == "OK" ? ISL_RESP_TYPE.OK : status.Groups[1].Value == "NO" ? ISL_RESP_TYPE.NO : ISL_RESP_TYPE.BAD;
            }
            return checkRespStatusType;
        }
        /// <summary>
        /// Sends a caller-built command on the open session, e.g. "$ FETCH 1" + IMAPCmd.getHeader.
        /// </summary>
        public string IMAPReadEmail(string cmd)
        {
            string detailReplyFromIMAP=sendCmdAndReceiveResponse(cmd);
            return detailReplyFromIMAP;
        }
        /// <summary>
        /// Returns the message count from a STATUS reply, or 0 if sending or parsing fails.
        /// </summary>
        private int getTotalMessage(string cmd)
        {
            int N = 0;
            try
            {
                string inbox_N = sendCmdAndReceiveResponse(cmd);
                // "* STATUS INBOX (MESSAGES 12)\r\n$ OK" gives "MESSAGES 12" between the
                // parentheses, so aa[1] is "12" and the result is 12.
                string[] aa = inbox_N.Trim().Replace("\r\n", "").Split('(')[1].Split(')')[0].Split(' ');
                if (aa[1] != null)
                {
                    // Convert.ToInt16 throws for counts above 32767; the catch then returns 0.
                    N = Convert.ToInt16(aa[1].Trim());
                }
            }
            catch
            {
                System.Console.WriteLine("ERROR IMAPReadEmail");
            }
            return N;
        }


        /// <summary>
        /// Overwrites the log on every call, so only the last value stays; the folder must already
        /// exist or the constructor throws.
        /// </summary>
        public void debugSave(string variable)
        {
            StreamWriter sw;
            sw = new StreamWriter(@"C:\temp\debugLog.txt");
            sw.WriteLine(variable);
            sw.Close();

        }//end debugSave
        /// <summary>
        /// Counts the 15-minute rows of an appointment, starting at its name row and adding each
        /// following row until an empty-colored cell or another "Name" cell; with start row 10,
        /// colored rows 11 and 12 and a white row 13, it returns 3.
        /// </summary>
        public int computeN15minOfAppt(DataGridView dgv, int namePhoneRespRowIndex, int colIndex)
        {
            Boolean ENDTIME = false;
            int apptLength_N15min = 1;//first 15 min cell is counted

            try
            {
                for (int i = namePhoneRespRowIndex + 1; i < dgv.RowCount; i++)
                {
                    DataGridViewCell tmptCell = dgv.Rows[i].Cells[colIndex];
                    Color cellColor = tmptCell.Style.BackColor;
                    // A back color that was never set reports the name "0", so unstyled cells
                    // count as empty like White ones.
                    if (((cellColor.Name) == "0")
                        || (cellColor.Name == "White")) //empty cell default color code
                    {
                        ENDTIME = true;
                    }
                    // A cell with a null Value throws here; the catch then returns the count
                    // reached so far.
                    if ((String.IsNullOrEmpty(tmptCell.Value.ToString()) == false)
                        && (tmptCell.Value.ToString().IndexOf("Name") >= 0))
                    {
                        ENDTIME = true;
                    }

                    if (ENDTIME)
                    {
                        break;
                    }

                    apptLength_N15min = apptLength_N15min + 1;
                }
            }//end try
            catch (Exception e)
            {
                Console.WriteLine("Error " + e);
            }
            return apptLength_N15min;
        }

        /// <summary>
        /// Static, and reset to SEARCH_NAME at the start of buildOnlineAppt, so each call scans
        /// from the first state.
        /// </summary>
        private static APP_ONLINE_STATE_DEF appOnlineOpState = APP_ONLINE_STATE_DEF.SEARCH_NAME;
        /// <summary>
        /// Walks one grid column top to bottom as a state machine and joins each appointment as
        /// "name,x@time;service,count", with no separator between appointments.
        /// </summary>
        private static string buildOnlineAppt(DataGridView DGV, int ColumnIndex)
        {
            appOnlineOpState = APP_ONLINE_STATE_DEF.SEARCH_NAME;
            string onlineApptString = "";
            DataGridViewColumn tmptCol = DGV.Columns[ColumnIndex];
            Color cellColor = Color.White;
            string onlineTime = "";
            int onlineD = 0;
            string onlineDetail = "";
            string[] val;
            string x = "";
            int row12PM_index = 0;

            try
            {
                for (int j = 0; j < DGV.RowCount; j++)
                {
                    // Rows above the first "12:00" row get AM and the rest get PM; with no "12:00"
                    // row the index stays 0 and every time is PM.
                    if (DGV.Rows[j].Cells["Time"].Value.ToString().Trim() == "12:00")
                    {
                        row12PM_index = j;
                        break;
                    }
                }
                for (int i = 0; i < DGV.RowCount; i++)
                {
                    string nameString = DGV.Rows[i].Cells[ColumnIndex].Value.ToString();
                    cellColor = DGV.Rows[i].Cells[ColumnIndex].Style.BackColor;
                    string[] tmp1 = nameString.Split(';');

                    switch (appOnlineOpState)
                    {
                        case APP_ONLINE_STATE_DEF.SEARCH_NAME:
                            val = tmp1[0].Split(':');
                            x = tmp1[1].Trim();
                            if (val[0] == "Name") //name tag 
                            {
                                if (i < row12PM_index)
                                {
                                    onlineTime = DGV.Rows[i].Cells["Time"].Value.ToString().Trim() + " AM";
                                }
                                else
                                {
                                    onlineTime = DGV.Rows[i].Cells["Time"].Value.ToString().Trim() + " PM";
                                }

                                // For cell "Name:Ann; 555" at 9:00 this adds "Ann,555@9:00 AM";
                                // onlineD then counts rows in this appointment.
                                onlineDetail += val[1]+','+x+'@'+onlineTime;//new appt offset
                                onlineD = 1;

                                appOnlineOpState = APP_ONLINE_STATE_DEF.SEARCH_SER;
                            }
                            break;
                        case APP_ONLINE_STATE_DEF.SEARCH_SER:
                            string[] serViceLeval1 = tmp1[0].Split(':');
                            // Takes the text after the first ':' of the row below the name row as
                            // the service, e.g. "Svc:Cut" adds ";Cut,".
                            onlineDetail = onlineDetail + ";" + serViceLeval1[1] + ",";//for first service

                            onlineD = onlineD + 1;//add service code
                            appOnlineOpState = APP_ONLINE_STATE_DEF.SEARCH_END;
                            break;
                        case APP_ONLINE_STATE_DEF.SEARCH_END:
                            onlineD = onlineD + 1;//add service code

                            // The first empty-colored row ends the appointment and is itself
                            // counted: name row 1, service row 2, colored row 3, white row 4 gives
                            // "Ann,555@9:00 AM;Cut,4".
                            if ((cellColor == Color.White) || (cellColor.Name == "0"))//empty style color code 
                            {
                                onlineDetail += onlineD.ToString();//close offset cell
                                onlineApptString = onlineApptString + onlineDetail;
                                onlineDetail = "";
                                appOnlineOpState = APP_ONLINE_STATE_DEF.SEARCH_NAME;
                            }
                            if ((String.IsNullOrEmpty(nameString) == false))
                            {
                                val = tmp1[0].Split(':');
                                x = tmp1[1].Trim();//name startting point
                                // A Name cell that follows without an empty-colored row in between
                                // flushes the running detail without its count and starts a new
                                // appointment.
                                if (val[0] == "Name") //name tag 
                                {
                                    onlineApptString = onlineApptString + onlineDetail;//new appt
                                    onlineDetail = "";
                                    if (i < row12PM_index)
                                    {
                                        onlineTime = DGV.Rows[i].Cells["Time"].Value.ToString().Trim() + " AM";
                                    }
                                    else
                                    {
                                        onlineTime = DGV.Rows[i].Cells["Time"].Value.ToString().Trim() + " PM";
                                    }

                                    onlineDetail += val[1] + ',' + x + '@' + onlineTime; //new appt offset
                                    onlineD = 1;

                                    appOnlineOpState = APP_ONLINE_STATE_DEF.SEARCH_SER;
                                }
                            }
                            break;
                    }//end switch
                }//end for each row in dgv
                // Adds the last appointment still in progress, which has no count if the column
                // ended before an empty row.
                onlineApptString = onlineApptString + onlineDetail;
            }//end try
            catch (Exception e)
            {
                // The string gathered before the error is still returned, without the detail still
                // in progress.
                MessageBox.Show("Error: build4OnlineAppt " + e);
            }
            return onlineApptString;
        }//end buildOnlineAppt
        /// <summary>
        /// Scan states: look for a name row, take the service row below it, then count rows until
        /// the appointment ends.
        /// </summary>
        public enum APP_ONLINE_STATE_DEF { SEARCH_NAME, SEARCH_SER, SEARCH_END };
        /// <summary>
        /// Colors a cell from a reply word: "Confirmed" gives GreenYellow, "Canceled" uses the
        /// "Cancel" entry (Crimson), "Wait" gives Yellow, any other non-empty word gives Silver,
        /// and null or "" leaves the color unchanged.
        /// </summary>
        public void colorNameTelRespDGVCellBaseOnResp(DataGridViewCell dgvCell,string resptype)
        {
            if (resptype == "Confirmed")
            {
                dgvCell.Style.BackColor = getDGVCellColorCodeByName("Confirmed");
            }
            else if (resptype == "Canceled")
            {
                dgvCell.Style.BackColor = getDGVCellColorCodeByName("Cancel");
            }
            else if (resptype == "Wait")
            {
                dgvCell.Style.BackColor = getDGVCellColorCodeByName("WaitingForConfirm");
            }
            else
            {
                if (!String.IsNullOrEmpty(resptype))
                { 
                    dgvCell.Style.BackColor = getDGVCellColorCodeByName("RxUnknown");
                }
            }
        }
    }
}
