/*
 * Reads the ticket log rows for one chosen day and walks through them, pulling each row's order
 * type, amount, tip and pay type as text. The connection is opened, read into a DataTable and
 * closed before the loop, so the rows are handled from memory.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Text.Json;
using System.Security.Cryptography;
using com.clover.remote.order;
using System.Net.NetworkInformation;
using System.Windows.Forms.Design.Behavior;
using Microsoft.Win32;
using Microsoft.VisualBasic.FileIO;
using System.Linq.Expressions;

namespace POSRest
{
    internal class Calculate_sale
    {
        /// <summary>
        /// Supplies the log file name and table name used to open and query the day's tickets.
        /// </summary>
        Global Global = new Global();


        SQL_dbTodayTicket SQL_dbTodayTicket = new SQL_dbTodayTicket();
        public void get_todaySale(DateTime PickerDate, dirPathDef dirPath)
        {

            SqlConnection conn = SQL_dbTodayTicket.SQL_dbConnectAndOpen(dirPath.todayTicketFileDirPath, Global.TodayTicketLogFileName);
            // The month is zero-padded to two digits but the day is not, so month 3 day 5 gives
            // "03/5/" followed by the four-digit year.
            string workingDate = PickerDate.ToString("MM/d/yyyy");
            DataTable _localData_forOrderStatus = SQL_dbTodayTicket.SQL_readSQLToDataTable_forDate(conn, Global.TodayTicketLogTable,  workingDate);
            // Closing here is fine because a filled DataTable is an in-memory copy that needs no
            // open connection.
            SQL_dbTodayTicket.SQL_dbClose(conn);

            // With no rows for the date, the method returns without doing anything.
            if (_localData_forOrderStatus.Rows.Count > 0)
            {
                for (int i = 0; i < _localData_forOrderStatus.Rows.Count; i++)
                {
                    String orderType = _localData_forOrderStatus.Rows[i]["OrderType"].ToString();
                    String amount = _localData_forOrderStatus.Rows[i]["Amount"].ToString();
                    String tip = _localData_forOrderStatus.Rows[i]["TipAmount"].ToString();
                    String payType = _localData_forOrderStatus.Rows[i]["PayType"].ToString();

                    
                }
            }
        }

    }
}
