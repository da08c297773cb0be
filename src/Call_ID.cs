/*
 * Reads caller ID from a modem on a serial port. sp_setup picks a port, opens it at 9600 baud and
 * switches on caller ID reporting. getCustNameAndPhone then reads the modem's lines into the
 * static callID and turns the name and number into "name;phone". The port and callID are static
 * and shared by every instance, and sp_setup must run first to open the port that
 * getCustNameAndPhone reads from.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.IO.Ports;
using System.Net.Http;
using System.Security.Cryptography;
using static System.Net.Mime.MediaTypeNames;
using System.Management;
using Microsoft.SqlServer.Server;

namespace POSRest
{
    class Call_ID
    {
        /// <summary>
        /// Holds the raw modem lines, stored whole with their keyword, for the date, time, number
        /// and name of the latest call. It is reset before each read and cleared after a successful
        /// lookup.
        /// </summary>
        public  static callIDDef callID;

        /// <summary>
        /// One port for all instances; each sp_setup call disposes the old one and builds a new
        /// one.
        /// </summary>
        public static SerialPort sp = null;

        public SerialPort sp_setup()
        {
            try
            {
                string  port_given =  "";

                string comPortCfg_FilePath = "C:\\TELREVEXRest\\comportFile.txt";
                if(File.Exists(comPortCfg_FilePath))
                {
                    StreamReader sr = new StreamReader(comPortCfg_FilePath);
                    // Only the first line of the file is read, and only its text before the first
                    // ';' is used as the wanted port name.
                    string[] port1 = sr.ReadLine().Split(';');
                    port_given = port1[0];
                    sr.Close();
                }


                // Disposing the previous port first frees the port handle before a new SerialPort
                // is opened on the same name.
                if (sp != null)
                {
                    sp.Dispose();
                }

                string[] comPorts = SerialPort.GetPortNames();

                if (comPorts.Length > 0)
                {
                    sp = new SerialPort();

                    sp.NewLine = "\r\n";
                    sp.PortName = comPorts[0].Trim();
                    // The first port the system lists is the default, and a non-empty configured
                    // name replaces it. For example, with ports COM1 and COM3 and a file line
                    // "COM3;..." the port becomes COM3.
                    if (port_given != "" && !string.Equals(port_given, comPorts[0].Trim())) sp.PortName = port_given;

                    sp.BaudRate = 9600;    //9600
                    sp.DataBits = 8;
                    sp.StopBits = StopBits.One;
                    sp.DtrEnable = true;
                    sp.WriteBufferSize = 1024;
                    // Each ReadLine gives up after 500 ms without a full line and throws
                    // TimeoutException, which is what ends the read loop in sp_DataReceived.
                    sp.ReadTimeout = 500;
                    sp.WriteTimeout = 500;
                    sp.Open();
                    // AT+VCID=1 is the modem command that turns on caller ID reporting. The reply
                    // is dropped by the DiscardInBuffer call that follows, so it is not later read
                    // as call data.
                    sp.WriteLine("AT+VCID=1");
                    sp.DiscardInBuffer();
                    sp.RtsEnable = true;

                }

                

            }
            catch (Exception ex)
            {
                // Any setup error is only shown to the user, and the current sp is still returned.
                MessageBox.Show(" Serial port config " + ex);

            }
            return sp;
        }

        public   string getCustNameAndPhone(SerialPort sp)
        {
            string custNameAndPhoneDisplay = "";

            // Without an open port nothing is read, and callID keeps whatever it already held.
            if (sp != null && sp.IsOpen)
            {
                sp_DataReceived(sp);
            }

         

            // A result is built only when both a name line and a number line were seen.
            if (!string.IsNullOrEmpty(callID.Name) && !string.IsNullOrEmpty(callID.Phone))
            {
                string[] callID_Name = callID.Name.Split('=');
                string callID_Phone = Utilities.keepOnlyNumeric(callID.Phone.Split('=')[1].Trim());
                string callID_Name_Cap = callID_Name[1].Trim();
                // Only the last ten digits are kept. For example, "NMBR = 15551234567" gives
                // 15551234567, which is cut to 5551234567, and with "NAME = CALLER" the result is
                // "CALLER;5551234567".
                if (callID_Phone.Length > 10) callID_Phone = callID_Phone.Substring(callID_Phone.Length - 10, 10);
                custNameAndPhoneDisplay = callID_Name_Cap + ";" + callID_Phone;

                // Clearing the fields stops the same call from being returned again on the next
                // lookup.
                callID.Name= "";
                callID.Phone= "";

            }

            return custNameAndPhoneDisplay;
        }

        private  void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
         
        }

        /// <summary>
        /// Clears callID, then reads up to 30 lines, filing each one by the first keyword it
        /// contains. The read timeout ends the loop early once the modem goes quiet, and only a
        /// timeout is caught here.
        /// </summary>
        private void sp_DataReceived(SerialPort sp)
        {
            string data = "";
            
            callID.Date = "";
            callID.Time = "";
            callID.Phone = "";
            callID.Name = "";

            try
            { 

                Console.WriteLine("Run Serial Port Read "); 
                for (int i = 0; i < 30; i++)
                {
                    data = sp.ReadLine();
                    data = data.Trim();
                    if (data.Contains("DATE")) callID.Date = data;
                    else if (data.Contains("TIME")) callID.Time = data;
                    else if (data.Contains("NMBR")) callID.Phone = data;
                    else if (data.Contains("NAME")) callID.Name = data;
                    Console.WriteLine("i= " + i.ToString() + "; " + data);
                }
            }
            catch (TimeoutException) { }

            // Drops any input still buffered so the next lookup starts with fresh lines.
            sp.DiscardInBuffer() ;



        }
    }
}
