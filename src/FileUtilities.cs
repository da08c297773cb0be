using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Linq;

namespace POSRest
{
    /// <summary>
    /// File helpers that build each path as dir + "\\" + fileName. Every method except deleteFile
    /// creates the directory first if it is missing.
    /// </summary>
    class FileUtilities
    {
        const int USERCONFIG_NEED_NLINES = 14;
        /// <summary>
        /// Does nothing when the file is absent.
        /// </summary>
        public void deleteFile(string PathFile)
        {
            if (System.IO.File.Exists(PathFile))
            {
                System.IO.File.Delete(PathFile);
            }
        }
        public void DebugSave(string dir, string fileNew, string fileOld, string lineStr)
        {
            // Determine whether the directory exists. If not create one
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string pathFileName = dir + "\\" + fileNew;
            // Determine whether the file exists.
            if (File.Exists(pathFileName))
            {
                // The reader must be closed in both branches before Copy and Delete run. An open
                // StreamReader keeps the file open, and Delete would fail.
                StreamReader stream = new StreamReader(pathFileName);
                int iCount = File.ReadLines(pathFileName).Count();
                if (iCount > 999)
                {//if more than 999 line rename old file
                    stream.Close();
                    string backupFileName = dir + "\\" + fileOld;
                    File.Copy(pathFileName, backupFileName, true);
                    File.Delete(pathFileName);
                }
                else
                {
                    //continue to write to new file
                    stream.Close();
                }
            }
            // Append mode creates the file when it is missing or has just been rotated away.
            StreamWriter mystreamWriter = new StreamWriter(pathFileName, true);
            mystreamWriter.WriteLine(lineStr);
            mystreamWriter.Close();
        }
        /// <summary>
        /// Without the append flag, StreamWriter truncates, so the file ends up holding only
        /// lineStr.
        /// </summary>
        public void writeToFile(string dir, string fileNew, string lineStr)
        {
            // Determine whether the directory exists. If not create one
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string pathFileName = dir + "\\" + fileNew;
            StreamWriter mystreamWriter = new StreamWriter(pathFileName);
            mystreamWriter.WriteLine(lineStr);
            mystreamWriter.Close();
        }
        /// <summary>
        /// Appends one line, creating the file if needed.
        /// </summary>
        public void add_line_toFile(string dir, string fileName, string lineStr)
        {
            // Determine whether the directory exists. If not create one
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string pathFileName = dir + "\\" + fileName;
            StreamWriter mystreamWriter = new StreamWriter(pathFileName, true);
            mystreamWriter.WriteLine(lineStr);
            mystreamWriter.Close();
        }
        /// <summary>
        /// Deleting first and then appending amounts to a full replace. An empty array leaves an
        /// empty file.
        /// </summary>
        public void replace_arrayString_toFile(string dir, string fileName, string[] arrayStr)
        {
            // Determine whether the directory exists. If not create one
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string pathFileName = dir + "\\" + fileName;
            // Determine whether the file exists.
            if (File.Exists(pathFileName))
            {
                File.Delete(pathFileName);
            }
            StreamWriter mystreamWriter = new StreamWriter(pathFileName, true);
            for (int i = 0; i < arrayStr.Length; i++)
            {
                string str = arrayStr[i];
                mystreamWriter.WriteLine(str);
            }
            mystreamWriter.Close();
        }
        /// <summary>
        /// Same full replace as replace_arrayString_toFile, taking a list instead. An empty list
        /// leaves an empty file.
        /// </summary>
        public void replace_listString_toFile(string dir, string fileName, List<String> listStr)
        {
            // Determine whether the directory exists. If not create one
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string pathFileName = dir + "\\" + fileName;
            // Determine whether the file exists.
            if (File.Exists(pathFileName))
            {
                File.Delete(pathFileName);
            }
            StreamWriter mystreamWriter = new StreamWriter(pathFileName, true);
            for (int i = 0; i < listStr.Count; i++)
            {
                string str = listStr[i];
                mystreamWriter.WriteLine(str);
            }
            mystreamWriter.Close();
        }
        /// <summary>
        /// Returns null, not an empty array, when the file does not exist, so callers must check
        /// for null. The directory is created as a side effect even on that path.
        /// </summary>
        public string[] readFile(string dir, string fileName)
        {
            // Determine whether the directory exists. If not create one
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string pathFileName = dir + "\\" + fileName;
            // Determine whether the file exists.
            if (File.Exists(pathFileName))
            {
                StreamReader stream = new StreamReader(pathFileName);
                int iCount = File.ReadLines(pathFileName).Count();
                string[] contents = File.ReadAllLines(pathFileName);
                stream.Close();
                return contents;
            }
            else
                return null;
        }
        //=========================================      
        public userConfigRecDef getUserConfig(string pathFileName)
        {
            
            userConfigRecDef userConfig = new userConfigRecDef()
            {
                CreditCardTerminalType = "NONE",
                CreditCardChargeFeePercent = 0d,
                printReceiptEveryPayNow = false,
                useCallID = false
            };

            string str = "";

            try
            {
                //The first line is skipped; the lines after it should be like below:
                //CreditCardTerminalType@NONE;         //None, Blackchyp, KeyPay or KeStone, Clover  
                //CreditCardChargeFeePercent@0;        //Extra credit card charge fee percentage
                //printReceiptEveryPayNow@False;       //True: system will print receipt everytime pay now is pressed
                //useCallID@False;                     //True: Monitor screen will print Caller-ID
                //WebSocketEndpoint@ws://192.168.1.151/tel.txt;
                //SaleTaxPercent@7.0;//7%
                //isCashierForFastFood@True//True: Cashier Mode, False: Quick Service Mode
                //cashDrawComport@COM1; //"COM1"//COM1=COM4; COM2=COM3 Serialport name
                //receiptPrinterName@Star TSP100 ESC Cutter;//"Receipt Printer"//Printer Name
                //atKitchenPrinterName@Star TSP100 ESC Cutter;//"At Kitchen Printer"//Printer Name
                //atBarPrinterName@Star TSP100 ESC Cutter;//"At Bar Printer"//Printer Name
                //drinkMainMenuID@2;//"1"//Printer To At Bar If In This Main Menu
                //labelPrinterName@Star TSP100 ESC Cutter;
                //secondLanguage@None//VIET or NONE
                //WatchDogTimer_ms@60000;//Part of Main Program go through each 60 seconds
                //NMenuBtnPerMenuPanel@12;//Maximum 12 menu buttons for 16x9 resolution
                //isKiosksNeedToPrePay@False
                //isNeedTableNumberWhenOrder@False
                //MenuDisplaceBtnSize@210:90
                //KiosksUseLocation@R2       //This is display in the text on the orderTaking main page 
                //HostIP@192.168.1.151       //Server Settings (app) 
                
                if (File.Exists(pathFileName))
                {
                    StreamReader stream = new StreamReader(pathFileName);
                    
                    int iCount = File.ReadLines(pathFileName).Count();
                   
                    // The first line is the header that gets skipped.
                    str = stream.ReadLine();

                    str = stream.ReadLine(); //this is "credit card terminal type@NONE(blackchyp, keypay or keystone);"
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.CreditCardTerminalType = spc;
                    }                    

                    str = stream.ReadLine(); // this is "credit Card charge fee percenta@0;(3%)"
                    if (!String.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.CreditCardChargeFeePercent = Convert.ToDouble(spc);
                    }
                    
                    str = stream.ReadLine(); // this is print receipt every pay now=false
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        // bool.Parse accepts "True" or "False" in any case, with surrounding
                        // whitespace. Any other text throws FormatException.
                        userConfig.printReceiptEveryPayNow = bool.Parse(spc); 
                    } 
                                
                    str = stream.ReadLine();  // this is "use Caller-ID=false;"
                    if (!String.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.useCallID = bool.Parse(spc); 
                    }

                    str = stream.ReadLine();  // this is "WebSocketEndpoint@ws://192.168.1.151/tel.txt;"
                    if (!String.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.WebSocketConfigEndpoint = spc;
                    }

                    str = stream.ReadLine(); // this is SaleTaxPercent@7.0;//7%
                    if (!String.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.SaleTaxPercent = Convert.ToDouble(spc);
                    }

                    str = stream.ReadLine(); // this is isCashierForFastFood@True
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.isCashierForFastFood = bool.Parse(spc);
                    }
   
                    str = stream.ReadLine(); //this is  cashDrawComport@COM1;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.cashDrawComport = spc;
                    }

                    str = stream.ReadLine(); //this is  receiptPrinterName@Star TSP100 ESC Cutter;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.receiptPrinterName = spc;
                    }

                    str = stream.ReadLine(); //this is  atKitchenPrinterName@Star TSP100 ESC Cutter;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.atKitchenPrinterName = spc;
                    }

                    str = stream.ReadLine(); //this is  atBarPrinterName@Star TSP100 ESC Cutter;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.atBarPrinterName = spc;
                    }

                    str = stream.ReadLine(); //this is  drinkMainMenuID@2;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.drinkMainMenuID = spc;
                    }

                    str = stream.ReadLine(); //this is  labelPrinterName@Star TSP100 ESC Cutter;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.labelPrinterName = spc;
                    }

                    str = stream.ReadLine(); //this is   secondLanguage@VIET;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.secondLanguage = spc;
                    }

                    str = stream.ReadLine(); //this is  WatchDogTimer_ms@60000;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        // Kept as the raw string, for example "60000", with no number check here.
                        userConfig.WatchDogTimer_ms = spc;
                    }

                    str = stream.ReadLine(); //this is  NMenuBtnPerMenuPanel@12;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.NMenuBtnPerMenuPanel = spc;
                    }

                    str = stream.ReadLine(); //this is  isKiosksNeedToPrePay@False;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.isKiosksNeedToPrePay = bool.Parse(spc);
                    }

                    str = stream.ReadLine(); //this is  isNeedTableNumberWhenOrder@False;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.isNeedTableNumberWhenOrder = bool.Parse(spc);
                    }

                    str = stream.ReadLine(); //this is  MenuDisplaceBtnSize@210:90;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        // Kept as the raw string, for example "210:90". Splitting into width and
                        // height is left to the caller.
                        userConfig.MenuDisplaceBtnSize = spc;
                    }

                    str = stream.ReadLine(); //this is  KiosksUseLocation@R2;
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.KiosksUseLocation = spc;
                    }

                    str = stream.ReadLine(); //this is  HostIP@192.168.1.151
                    if (!string.IsNullOrEmpty(str))
                    {
                        var spc = str.Split('@')[1].Split(';')[0].ToString().Trim();
                        userConfig.HostIP = spc;
                    }
                    
                    stream.Close();
                }
            }
            catch (Exception err)
            {
                // Any parse error lands here, and the config is still returned. Fields read before
                // the failing line keep their parsed values and the rest keep their defaults.
                MessageBox.Show("Error " + err);
            }
            return userConfig;                        
        }
    }
}
