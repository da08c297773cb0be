/*
 * Moves order item rows between a SQL Server table and WinForms DataGridView grids. Rows are keyed
 * mostly by a Date text plus ticket, order, item, server, table or phone values. Each query puts
 * the table name into the statement text, binds filter values as parameters through AddParam and
 * fills a DataSet. The result is then returned as a DataTable, a row count or a maximum number, or
 * copied into a grid by transferDTtoDGV. The insert methods build their column list from the
 * grid's column names and bind values from one of the fixed cell-name arrays as @v0, @v1 and so
 * on; several delete matching rows first. Callers supply the connection, except for the get_
 * helpers at the end, which open and close their own through SQL_dbCommon.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Linq;


namespace POSRest
{
    /// <summary>
    /// Creating an instance is enough to use any method, because the helper objects are built here.
    /// No method relies on an earlier call except through the cmd and sql fields, and each method
    /// that uses them assigns them before reading them.
    /// </summary>
    class SQL_dbTodayTicket
    {

        /// <summary>
        /// Command shared by the insert, create and update methods. Each one sets it to a new
        /// SqlCommand just before executing it, so a value left from an earlier call is never read.
        /// </summary>
        SqlCommand cmd;
        /// <summary>
        /// Statement text built by SQL_dbCreateTable and by the insert methods. Like cmd, it is
        /// assigned before each use.
        /// </summary>
        string sql;
        DataGridViewCell LastClickDGVAmountCell;
        /// <summary>
        /// Width given to each non-Customize column in SQL_dbCreateTable, and the length at which
        /// the insert methods cut other cell text. A 60-character server text is written back as
        /// its first 50 characters.
        /// </summary>
        const int MSG_FIELD_MAX_NCHARS = 50;
        /// <summary>
        /// Width of the Customize column and the cut-off for its cell text, so longer Customize
        /// text fits. A 200-character Customize value keeps its first 150 characters.
        /// </summary>
        const int CUSTOMIZE_MSG_MAX_NCHARS = 150;
        Utilities Utilities = new Utilities();
        /// <summary>
        /// The methods below hand connecting, closing, table-existence checks and per-date row
        /// counts to this helper.
        /// </summary>
        SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
        Global Global = new Global();
        DGV_utilities DGV_utilities = new DGV_utilities();

        // cells written for an order row, in the order of the VALUES list
        static readonly string[] orderCellNames = { "Date", "ID", "CreditCardFee", "PayStatus", "BillNumber", "TableNumber", "TicketNumber",
                                                    "ItemNumber", "OrderNumber", "Server", "PickupTime", "CustName", "CustPhone", "OrderType",
                                                    "MenuID", "Quanity", "Size", "ItemName", "Customize", "PayType", "Amount", "TipAmount",
                                                    "Discount", "Refund", "SaleTax", "GiftCard", "OrderStatus" };

        /// <summary>
        /// Same names in the same order as orderCellNames, but without GiftCard and OrderStatus, 25
        /// in all. SQL_ViewOrder_DeleteAndThenWriteDGVToSQL binds these, so its inserts carry 25
        /// values.
        /// </summary>
        static readonly string[] viewOrderCellNames = { "Date", "ID", "CreditCardFee", "PayStatus", "BillNumber", "TableNumber", "TicketNumber",
                                                        "ItemNumber", "OrderNumber", "Server", "PickupTime", "CustName", "CustPhone", "OrderType",
                                                        "MenuID", "Quanity", "Size", "ItemName", "Customize", "PayType", "Amount", "TipAmount",
                                                        "Discount", "Refund", "SaleTax" };

        static readonly string[] deletePageCellNames = { "Date_DEL", "ID_DEL", "Name_DEL", "TicketNumber_DEL", "PickupTime_DEL", "CustName_DEL",
                                                         "CustPhone_DEL", "OrderType_DEL", "MenuID_DEL", "Server_DEL", "Quanity_DEL", "Size_DEL",
                                                         "ItemName_DEL", "SpecialNote_DEL", "PayType_DEL", "ServerAmount_DEL", "TipAmount_DEL", "Remove_DEL" };

        // adds a query value as parameter, null is passed as empty text
        void AddParam(SqlCommand command, string name, object value)
        {
            // AddWithValue with a string creates a text parameter, so every filter and insert
            // value travels as text whatever the column type is. Tables made by SQL_dbCreateTable
            // use fixed-width CHAR columns, so stored text is space-padded. SQL Server's =
            // comparison ignores trailing spaces, which lets these unpadded values still match.
            command.Parameters.AddWithValue(name, Convert.ToString(value));
        }

        // returns "@v0, @v1, ..." for the given cells
        string getValueParameterList(string[] cellNames)
        {
            // Only the count of names matters here, not the names themselves. Three names give
            // "@v0, @v1, @v2", and an empty array gives an empty string.
            string paramList = "";
            for (int i = 0; i < cellNames.Length; i++)
            {
                if (i > 0)
                    paramList = paramList + ", ";
                paramList = paramList + "@v" + i;
            }
            return paramList;
        }

        // adds the row cell values as parameters @v0, @v1, ...
        void addRowValueParameters(SqlCommand command, DataGridViewRow rowData, string[] cellNames)
        {
            // Name i of the array feeds placeholder @v i, so the array order must match the column
            // order of the INSERT list the caller built. Each named cell has to exist in the row
            // and hold a non-null value. A missing name throws ArgumentException and a null Value
            // throws on ToString; the caller's catch decides whether the user sees a message or
            // the exception is rethrown.
            for (int i = 0; i < cellNames.Length; i++)
                AddParam(command, "@v" + i, rowData.Cells[cellNames[i]].Value.ToString().Trim());
        }

        /// <summary>
        /// Does nothing when the connection isn't open. With an open connection it creates the
        /// table only if SQL_dbCommon reports it absent, so existing rows are left as they are. The
        /// bool from SQL_dbCreateTable is not passed on.
        /// </summary>
        public void SQL_dbCheckAndCreateTable(SqlConnection CONN, string dbTableName, DataGridView DGV)
        {
            // create table if first check DB file is already existed and the connection is opened   
            if (CONN.State == ConnectionState.Open)
            {
                if (!SQL_dbCommon.SQL_dbCheckTableExist(dbTableName, CONN))
                    SQL_dbCreateTable(CONN, dbTableName, DGV);
            }

        } // SQL_dbCheckAndCreateTable

        // create table for todayticketfile
        public bool SQL_dbCreateTable(SqlConnection CONN, string dbTableName, DataGridView DGV)
        {
            // Returns true only when the CREATE TABLE statement ran. A SqlException is shown in a
            // message box and gives false, while other exception types propagate to the caller.
            bool bolRet = false;
            int i = 0;
            string sql2 = "";

            // The table name goes into the statement text as it is, because identifiers can't be
            // bound as SQL parameters.
            sql = "CREATE TABLE " + dbTableName + "(";

            try
            {
                string strField;

                // One column per grid column, named from the grid column's Name, not its header
                // text. Example with columns Date, Customize and Server: "CREATE TABLE T(Date
                // CHAR(50), Customize CHAR(150), Server CHAR(50) )".
                for (i = 0; i < DGV.ColumnCount; i++)
                {
                    strField = DGV.Columns[i].Name.ToString().Trim();
                    // The name passes through Utilities.RemoveWhitespace before use as a column
                    // identifier. The insert methods apply the same step when they list columns,
                    // so both sides produce matching names.
                    strField = Utilities.RemoveWhitespace(strField);
                    string strMsgSpec = " CHAR(" + MSG_FIELD_MAX_NCHARS + "), ";
                    string strMsgSpec_Last = " CHAR(" + MSG_FIELD_MAX_NCHARS + ") ";
                    string strMsgSpec_customize = " CHAR(" + CUSTOMIZE_MSG_MAX_NCHARS + "), ";
                    if (strField == "Customize")
                        sql2 = sql2 + strField + strMsgSpec_customize;
                    else if (i < DGV.ColumnCount - 1)
                        sql2 = sql2 + strField + strMsgSpec;
                    else
                        sql2 = sql2 + strField + strMsgSpec_Last;

                }
                sql = sql + sql2 + ")";
                cmd = new SqlCommand(sql, CONN);
                // Runs the DDL on the caller's connection; the connection is neither opened nor
                // closed here.
                cmd.ExecuteNonQuery();
                bolRet = true;
            }
            catch (SqlException ex)
            {
                // General SQL exceptions
                MessageBox.Show(ex.Message.ToString());
                bolRet = false;
            }

            return bolRet;
        } // SQL_dbCreateTable

        // connect and OPen DB file
        public SqlConnection SQL_dbConnectAndOpen(string dir, string fileName)
        {
            dir = dir;

            // Hands off to SQL_dbCommon. The returned connection belongs to the caller, who closes
            // it with SQL_dbClose, as the get_ helpers at the end do.
            return SQL_dbCommon.SQL_dbConnectAndOpen(dir, fileName);
        }  // SQL_dbConnectAndOpen

        // close database file
        public void SQL_dbClose(SqlConnection CONN)
        {
            SQL_dbCommon.SQL_dbClose(CONN);

        }  // SQL_dbClose

        /// <summary>
        /// Same as the two-argument overload, with the file name fixed to
        /// Global.TodayTicketLogFileName.
        /// </summary>
        public SqlConnection SQL_dbConnectAndOpen(string dir)
        {

            dir = dir;

            return SQL_dbCommon.SQL_dbConnectAndOpen(dir, Global.TodayTicketLogFileName);
        }  // SQL_dbConnectAndOpen

        /// <summary>
        /// Loads the rows for one date and order type into the grid and returns how many matched.
        /// The grid is cleared and refilled only when at least one row matches. With zero matches
        /// it keeps what it showed before, and 0 comes back without any message. Errors are shown
        /// in a message box, and the count reached so far is returned.
        /// </summary>
        public int SQL_getTicket_ofSelectedDateAndOrderType_fromSQLToDGV(SqlConnection CONN, DataGridView DGV, string dbTableName, string date, string orderType)
        {
            int rowNum = 0;
            try
            {
                DataTable dt = new DataTable();
                // Only the table name is concatenated; the date and order type are bound as @Date
                // and @OrderType. Both compare as text, so the date string must be written exactly
                // as it is stored.
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(OrderType = @OrderType)", CONN);
                AddParam(da.SelectCommand, "@Date", date);
                AddParam(da.SelectCommand, "@OrderType", orderType);

                DataSet ds = new DataSet();
                // Fill opens the connection itself if it is closed and closes it again afterwards.
                // The result is stored in the DataSet under the table's name and read back from
                // there as the DataTable.
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];

                rowNum = dt.Rows.Count;
                if (dt.Rows.Count > 0)
                {
                    // transferDTtoDGV clears the grid before adding, so the grid ends up holding
                    // exactly these rows.
                    transferDTtoDGV(DGV, dt);
                    DGV.DefaultCellStyle.ForeColor = Color.Black;
                    DGV.AllowUserToAddRows = false;
                    DGV.Refresh();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return rowNum;
        }// SQL_getTicket_ofSelectedDateAndOrderType_fromSQLToDGV

        public int SQL_getDineInOrder_ofSelectedDateAndSever_fromSQLToDGV(SqlConnection CONN, DataGridView DGV, string dbTableName, string date, string serverName, string tableNumber)
        {
            int rowNum = 0;
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da;
                // Contains is case-sensitive, so "all" or "ALL" is treated as a real server name
                // and filtered on.
                if (!serverName.Contains("All"))
                {
                    if (!tableNumber.Contains("All"))
                        da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(TableNumber = @TableNumber)and(Server = @Server)", CONN);
                    else
                        da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(Server = @Server)", CONN);
                }
                else
                {
                    if (!tableNumber.Contains("All"))
                        da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(TableNumber = @TableNumber)", CONN);
                    else
                        da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)", CONN);
                }
                // All three parameters are added whichever statement was chosen. A parameter the
                // chosen statement doesn't name has no effect on it.
                AddParam(da.SelectCommand, "@Date", date);
                AddParam(da.SelectCommand, "@TableNumber", tableNumber);
                AddParam(da.SelectCommand, "@Server", serverName);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
                rowNum = dt.Rows.Count;
                if (dt.Rows.Count > 0)
                {
                    transferDTtoDGV(DGV, dt);
                    DGV.DefaultCellStyle.ForeColor = Color.Black;
                    DGV.AllowUserToAddRows = false;
                    DGV.Refresh();
                }
                else
                    MessageBox.Show("There is no orders available ");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return rowNum;
        } // SQL_getDineInOrder_ofSelectedDateAndSever_fromSQLToDGV

        /// <summary>
        /// Runs the same query as SQL_getTicket_ofSelectedDateAndOrderType_fromSQLToDGV. The only
        /// difference is the message shown when nothing matches, after which the grid keeps its
        /// previous rows.
        /// </summary>
        public int SQL_getDineOutOrDeliveryrder_ofSelectedDateAndOrderType_fromSQLToDGV(SqlConnection CONN, DataGridView DGV, string dbTableName, string date, string ordertype)
        {
            int rowNum = 0;
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(OrderType = @OrderType)", CONN);
                AddParam(da.SelectCommand, "@Date", date);
                AddParam(da.SelectCommand, "@OrderType", ordertype);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
                rowNum = dt.Rows.Count;
                if (dt.Rows.Count > 0)
                {
                    transferDTtoDGV(DGV, dt);
                    DGV.DefaultCellStyle.ForeColor = Color.Black;
                    DGV.AllowUserToAddRows = false;
                    DGV.Refresh();
                }
                else
                    MessageBox.Show("There is no orders available ");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return rowNum;
        } // SQL_getDineOutOrDeliveryrder_ofSelectedDateAndOrderType_fromSQLToDGV

        /// <summary>
        /// Returns the matching rows without touching any grid. If the query fails, the error is
        /// shown and an empty DataTable with no columns comes back. Callers can still read
        /// Rows.Count, but indexing a column by name would throw.
        /// </summary>
        public DataTable SQL_get_ofSelectedDateAndOrderType_fromSQL(SqlConnection CONN, string dbTableName, string date, string ordertype)
        {
            DataTable dt = new DataTable();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(OrderType = @OrderType)", CONN);
                AddParam(da.SelectCommand, "@Date", date);
                AddParam(da.SelectCommand, "@OrderType", ordertype);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return dt;
        }// SQL_get_ofSelectedDateAndOrderType_fromSQL

        public DataTable SQL_getOrder_fromSQLToDataTable(SqlConnection CONN, string dbTableName, List<POSRest.MatchListDef> ListMatch)
        {
            DataTable dt = new DataTable();

            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    DataSet ds;
                    string sqlStr = "select * from " + dbTableName + " WHERE " ;
                    var matchStr = "(" + ListMatch[0].name + " = @m0)";
                    for (int i = 1; i < ListMatch.Count; i++)
                        matchStr = matchStr + "and (" + ListMatch[i].name + " = @m" + i + ")";
                    sqlStr += matchStr;
                    SqlDataAdapter da = new SqlDataAdapter(sqlStr, CONN);
                    // Values are bound in the same order as the names were written, so pair i
                    // lands on @m i.
                    for (int i = 0; i < ListMatch.Count; i++)
                        AddParam(da.SelectCommand, "@m" + i, ListMatch[i].value);

                    ds = new DataSet();
                    da.Fill(ds, dbTableName);
                    dt = ds.Tables[dbTableName];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return dt;
        }// SQL_getOrder_fromSQLToDataTable

        // Read Ticket order from file
        public int SQL_getOrder_fromSQLToDGV(SqlConnection CONN, DataGridView DGV, string dbTableName, List<POSRest.MatchListDef> ListMatch)
        {
            int rowNum = 0;
            DataTable dt = new DataTable();
            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    DataSet ds;
                    string sqlStr = "select * from " + dbTableName + " WHERE ";
                    var matchStr = "(" + ListMatch[0].name + " = @m0)";
                    for (int i = 1; i < ListMatch.Count; i++)
                        matchStr = matchStr + "and (" + ListMatch[i].name + " = @m" + i + ")";
                    sqlStr += matchStr;
                    SqlDataAdapter da = new SqlDataAdapter(sqlStr, CONN);
                    for (int i = 0; i < ListMatch.Count; i++)
                        AddParam(da.SelectCommand, "@m" + i, ListMatch[i].value);

                    ds = new DataSet();
                    da.Fill(ds, dbTableName);
                    dt = ds.Tables[dbTableName];
                    rowNum = dt.Rows.Count;
                    if (dt.Rows.Count > 0)
                    {
                        transferDTtoDGV(DGV, dt);
                        DGV.DefaultCellStyle.ForeColor = Color.Black;
                        DGV.AllowUserToAddRows = false;
                        DGV.Refresh();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return rowNum;
        }// SQL_getOrder_fromSQLToDGV

        // Read Ticket order from file
        public int SQL_getOrder_byPhoneNumber_fromSQLToDGV(SqlConnection CONN, DataGridView DGV, string dbTableName, string custPhone,
                                                            string date)
        {
            // Loads the rows for one date and customer phone. The phone text must equal the stored
            // text, so "555-0100" does not match "5550100".
            int rowNum = 0;
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(CustPhone = @CustPhone)", CONN);
                AddParam(da.SelectCommand, "@Date", date);
                AddParam(da.SelectCommand, "@CustPhone", custPhone);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
                rowNum = dt.Rows.Count;
                if (dt.Rows.Count > 0)
                {
                    transferDTtoDGV(DGV, dt);
                    DGV.DefaultCellStyle.ForeColor = Color.Black;
                    DGV.AllowUserToAddRows = false;
                    DGV.Refresh();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return rowNum;
        } // SQL_getOrder_byPhoneNumber_fromSQLToDGV

        // read Order from file by table number
        public int SQL_getOrder_byTableNumber_fromSQLToDGV(SqlConnection CONN, DataGridView DGV, string dbTableName, string tableNumber, string date)
        {
            // Loads the rows for one date and table number, compared as text, so "5" and "05" are
            // different tables here.
            int rowNum = 0;
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(TableNumber = @TableNumber)", CONN);
                AddParam(da.SelectCommand, "@Date", date);
                AddParam(da.SelectCommand, "@TableNumber", tableNumber);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
                rowNum = dt.Rows.Count;
                if (dt.Rows.Count > 0)
                {
                    transferDTtoDGV(DGV, dt);
                    DGV.DefaultCellStyle.ForeColor = Color.Black;
                    DGV.AllowUserToAddRows = false;
                    DGV.Refresh();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return rowNum;
        }// SQL_getOrder_byTableNumber_fromSQLToDGV

        // read Order from file by ID number
        public int SQL_getOrder_byServerIDNumber_fromSQLToDGV(SqlConnection CONN, DataGridView DGV, string dbTableName, string serverIDNumber, string date)
        {
            // Matches the ID column against the value passed as serverIDNumber, together with the
            // date.
            int rowNum = 0;
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(ID = @ID)", CONN);
                AddParam(da.SelectCommand, "@Date", date);
                AddParam(da.SelectCommand, "@ID", serverIDNumber);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
                rowNum = dt.Rows.Count;
                if (dt.Rows.Count > 0)
                {
                    transferDTtoDGV(DGV, dt);
                    DGV.DefaultCellStyle.ForeColor = Color.Black;
                    DGV.AllowUserToAddRows = false;
                    DGV.Refresh();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return rowNum;
        } // SQL_getOrder_byServerIDNumber_fromSQLToDGV

        /// <summary>
        /// All four filters are required here, with no "All" handling. Date, table, server and
        /// order number must each equal the stored text, or the grid keeps its earlier rows and 0
        /// is returned.
        /// </summary>
        public int SQL_getFastFoodOrder_fromSQLToDGV(SqlConnection CONN, DataGridView DGV, string dbTableName, string date, string serverName, string tableNumber, string orderNumber)
        {
            int rowNum = 0;
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(TableNumber = @TableNumber)and(Server = @Server)and(OrderNumber = @OrderNumber)", CONN);
                AddParam(da.SelectCommand, "@Date", date);
                AddParam(da.SelectCommand, "@TableNumber", tableNumber);
                AddParam(da.SelectCommand, "@Server", serverName);
                AddParam(da.SelectCommand, "@OrderNumber", orderNumber);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
                rowNum = dt.Rows.Count;
                if (dt.Rows.Count > 0)
                {
                    transferDTtoDGV(DGV, dt);
                    DGV.DefaultCellStyle.ForeColor = Color.Black;
                    DGV.AllowUserToAddRows = false;
                    DGV.Refresh();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return rowNum;
        } // SQL_getFastFoodOrder_fromSQLToDGV

        /// <summary>
        /// Counts the rows matching all five filters rather than adding up any Quanity value. Three
        /// matching rows give 3 even if one of them has Quanity 2. On error the message is shown
        /// and 0 is returned.
        /// </summary>
        public int SQL_getItemsNumber_ofDineIn_ofServer_fromSQL(SqlConnection CONN, string dbTableName, string date, string server, string tableNumber,
                                                                string ordertype, string payStatus)
        {
            int itemsNum = 0; ;

            DataTable dt = new DataTable();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(Server = @Server)and(TableNumber = @TableNumber)and(PayStatus = @PayStatus)and(OrderType = @OrderType)", CONN);
                AddParam(da.SelectCommand, "@Date", date);
                AddParam(da.SelectCommand, "@Server", server);
                AddParam(da.SelectCommand, "@TableNumber", tableNumber);
                AddParam(da.SelectCommand, "@PayStatus", payStatus);
                AddParam(da.SelectCommand, "@OrderType", ordertype);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
                itemsNum = dt.Rows.Count;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return itemsNum;
        }// SQL_getItemsNumber_ofDineIn_ofServer_fromSQL

        /// <summary>
        /// Runs the same five-filter row count as SQL_getItemsNumber_ofDineIn_ofServer_fromSQL.
        /// </summary>
        public int SQL_getItemsNumber_ofFastFood_fromSQL(SqlConnection CONN, string dbTableName, string date, string server, string tableNumber,
                                                              string ordertype, string payStatus)
        {
            int itemsNum = 0; ;

            DataTable dt = new DataTable();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(Server = @Server)and(TableNumber = @TableNumber)and(PayStatus = @PayStatus)and(OrderType = @OrderType)", CONN);
                AddParam(da.SelectCommand, "@Date", date);
                AddParam(da.SelectCommand, "@Server", server);
                AddParam(da.SelectCommand, "@TableNumber", tableNumber);
                AddParam(da.SelectCommand, "@PayStatus", payStatus);
                AddParam(da.SelectCommand, "@OrderType", ordertype);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
                itemsNum = dt.Rows.Count;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return itemsNum;
        }// SQL_getItemsNumber_ofFastFood_fromSQL

        /// <summary>
        /// Scans every row of the date and keeps the largest TicketNumber, compared as an integer,
        /// so 12 beats 7 even though "7" sorts after "12" as text. No rows give -1. A TicketNumber
        /// that isn't an integer, such as "2#005", makes Convert.ToInt32 throw. The error is then
        /// shown, and the largest value seen before that row is returned.
        /// </summary>
        public int SQL_getTheHighestTicketNumber_fromSQL(SqlConnection CONN, string dbTableName, string date)
        {
            int highestTicketNumber = 0;
            DataTable dt = new DataTable();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)", CONN);
                AddParam(da.SelectCommand, "@Date", date);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
                int rowCount = dt.Rows.Count;
                // Starting at -1 makes a date with no rows return -1. If Fill itself fails, the
                // value stays 0.
                highestTicketNumber = -1;
                Int32 ticketNumber;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Trim removes the CHAR padding first. Convert.ToInt32 also accepts a leading
                    // sign, so "-3" converts to -3.
                    ticketNumber = System.Convert.ToInt32(dt.Rows[i]["TicketNumber"].ToString().Trim());
                    if (highestTicketNumber < ticketNumber)
                        highestTicketNumber = ticketNumber;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return highestTicketNumber;
        }// SQL_getTheHighestTicketNumber_fromSQL

        /// <summary>
        /// Returns the OrderNumber of the matching row that comes last in the query result, or "-1"
        /// when nothing matches. The ticket is compared as text, so "5" and "005" are different
        /// tickets.
        /// </summary>
        public string SQL_getOrderNumber_From_TicketNumber_fromSQL(SqlConnection CONN, string dbTableName, string date, string ticketNumber)
        {
            string orderNumber = "-1";
            DataTable dt = new DataTable();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(TicketNumber = @TicketNumber)", CONN);
                AddParam(da.SelectCommand, "@Date", date);
                AddParam(da.SelectCommand, "@TicketNumber", ticketNumber);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
                int rowCount = dt.Rows.Count;
                // rowCount - 1 picks the last returned row. If ticket "7" appears on three rows,
                // the third row's OrderNumber is returned.
                if (rowCount > 0)
                    orderNumber = dt.Rows[rowCount - 1]["OrderNumber"].ToString().Trim();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return orderNumber;
        }// SQL_getOrderNumber_From_TicketNumber_fromSQL

        /// <summary>
        /// Finds the row with the largest integer TicketNumber for the date and returns its
        /// OrderType, or an empty string when the date has no rows. The strict &lt; keeps the first
        /// row reached among rows that share the top ticket number. Example: tickets 4 "Dine in", 9
        /// "Delivery", 9 "Pickup" give "Delivery".
        /// </summary>
        public string SQL_get_theOrderType_of_the_HighestTicketNumber_fromSQL(SqlConnection CONN, string dbTableName, string date)
        {
            int highestTicketNumber = 0;
            string orderType = "";
            DataTable dt = new DataTable();
            try
            {
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)", CONN);
                AddParam(da.SelectCommand, "@Date", date);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
                int rowCount = dt.Rows.Count;
                highestTicketNumber = -1;
                Int32 ticketNumber;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ticketNumber = System.Convert.ToInt32(dt.Rows[i]["TicketNumber"].ToString().Trim());
                    if (highestTicketNumber < ticketNumber)
                    {
                        highestTicketNumber = ticketNumber;
                        orderType = dt.Rows[i]["OrderType"].ToString().Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return orderType;
        }// SQL_get_theOrderType_of_the_HighestTicketNumber_fromSQL
        /// <summary>
        /// Returns, as text, the largest integer OrderNumber among the date's rows of one order
        /// type. It gives "-1" when there are no such rows, and "" if the query or a conversion
        /// fails, because the text is set only after the loop. Example: "3", "11", "8" give "11".
        /// </summary>
        public string SQL_get_theHighestOrderNumber_Ofthe_OrderType_fromSQL(SqlConnection CONN, string dbTableName, string date, string orderType)
        {
            int highestOrderNumber = 0;
            DataTable dt = new DataTable();
            string orderNumberStr = "";
            try
            {
                SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(OrderType = @OrderType)", CONN);
                AddParam(da.SelectCommand, "@Date", date);
                AddParam(da.SelectCommand, "@OrderType", orderType);

                DataSet ds = new DataSet();
                da.Fill(ds, dbTableName);
                dt = ds.Tables[dbTableName];
                int rowCount = dt.Rows.Count;
                highestOrderNumber = -1;
                Int32 orderNumber;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    orderNumber = System.Convert.ToInt32(dt.Rows[i]["OrderNumber"].ToString().Trim());
                    if (highestOrderNumber < orderNumber)
                    {
                        highestOrderNumber = orderNumber;
                    }
                }
                // The highest number is turned back into text: 11 becomes "11", and with no rows
                // -1 becomes "-1".
                orderNumberStr = highestOrderNumber.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return orderNumberStr;
        }// SQL_get_theHighestOrderNumber_Ofthe_OrderType_fromSQL


        /// <summary>
        /// Replaces the grid's rows with the table's rows, copying each named column as trimmed
        /// text. The grid must have columns named after every copied field plus Remove and
        /// Customize, or the name lookup throws. Grid columns not listed here keep their default
        /// empty value.
        /// </summary>
        void transferDTtoDGV(DataGridView DGV, DataTable dt)
        {
            // With the new-row placeholder off, RowCount equals the number of data rows. The write
            // methods read RowCount to know how many rows to save.
            DGV.AllowUserToAddRows = false;
            DGV.Rows.Clear();

            // j indexes the DataTable and k the grid. They advance together, so table row j lands
            // in grid row j.
            for (Int32 j = 0, k = 0; j < dt.Rows.Count; j++, k++)
            {
                DGV.Rows.Add();

                DataGridViewRow DGVRow = DGV.Rows[k];
                // Convert.ToString maps DBNull to an empty string, so a NULL column shows as an
                // empty cell rather than throwing.
                DGVRow.Cells["Date"].Value =                Convert.ToString(dt.Rows[j]["Date"]).Trim();
                DGVRow.Cells["ID"].Value =                  Convert.ToString(dt.Rows[j]["ID"]).Trim();
                DGVRow.Cells["Discount"].Value =            Convert.ToString(dt.Rows[j]["Discount"]).Trim();
                DGVRow.Cells["Refund"].Value =              Convert.ToString(dt.Rows[j]["Refund"]).Trim();
                DGVRow.Cells["SaleTax"].Value =             Convert.ToString(dt.Rows[j]["SaleTax"]).Trim();
                DGVRow.Cells["GiftCard"].Value =            Convert.ToString(dt.Rows[j]["GiftCard"]).Trim();
                DGVRow.Cells["OrderStatus"].Value =         Convert.ToString(dt.Rows[j]["OrderStatus"]).Trim();
                DGVRow.Cells["BillNumber"].Value =          Convert.ToString(dt.Rows[j]["BillNumber"]).Trim();
                DGVRow.Cells["PayStatus"].Value =           Convert.ToString(dt.Rows[j]["PayStatus"]).Trim();
                DGVRow.Cells["CreditCardFee"].Value =       Convert.ToString(dt.Rows[j]["CreditCardFee"]).Trim();
                DGVRow.Cells["ItemNumber"].Value =          Convert.ToString(dt.Rows[j]["ItemNumber"]).Trim();
                DGVRow.Cells["OrderNumber"].Value =         Convert.ToString(dt.Rows[j]["OrderNumber"]).Trim();
                DGVRow.Cells["TableNumber"].Value =         Convert.ToString(dt.Rows[j]["TableNumber"]).Trim();
                DGVRow.Cells["ItemNumber"].Value =          Convert.ToString(dt.Rows[j]["ItemNumber"]).Trim();
                DGVRow.Cells["TicketNumber"].Value =        Convert.ToString(dt.Rows[j]["TicketNumber"]).Trim();
                DGVRow.Cells["PickupTime"].Value =          Convert.ToString(dt.Rows[j]["PickupTime"]).Trim();
                DGVRow.Cells["CustName"].Value =            Convert.ToString(dt.Rows[j]["CustName"]).Trim();
                DGVRow.Cells["CustPhone"].Value =           Convert.ToString(dt.Rows[j]["CustPhone"]).Trim();
                DGVRow.Cells["Server"].Value =              Convert.ToString(dt.Rows[j]["Server"]).Trim();
                DGVRow.Cells["OrderType"].Value =           Convert.ToString(dt.Rows[j]["OrderType"]).Trim();
                DGVRow.Cells["MenuID"].Value =              Convert.ToString(dt.Rows[j]["MenuID"]).Trim();
                DGVRow.Cells["Quanity"].Value =             Convert.ToString(dt.Rows[j]["Quanity"]).Trim();
                DGVRow.Cells["Size"].Value =                Convert.ToString(dt.Rows[j]["Size"]).Trim();
                DGVRow.Cells["ItemName"].Value =            Convert.ToString(dt.Rows[j]["ItemName"]).Trim();
                DGVRow.Cells["Customize"].Value =           Convert.ToString(dt.Rows[j]["Customize"]).Trim();
                DGVRow.Cells["PayType"].Value =             Convert.ToString(dt.Rows[j]["PayType"]).Trim();
                DGVRow.Cells["Amount"].Value =              Convert.ToString(dt.Rows[j]["Amount"]).Trim();
                DGVRow.Cells["TipAmount"].Value =           Convert.ToString(dt.Rows[j]["TipAmount"]).Trim();
                // Wrapping plus automatic row sizing lets long Customize text span several lines,
                // and Fill gives the Customize column the leftover width.
                DGV.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                DGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
                DGV.Columns["Customize"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Sets the text shown in the Remove column of each loaded row; the other read
                // methods below leave this cell empty.
                DGVRow.Cells["Remove"].Value = "(-)Remove";
                DGV.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Regular);
                DGVRow.Height = 80;

                DGVRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                // Even k gives LightGray and odd k gives Wheat: the first row is gray, the second
                // wheat and the third gray again.
                if (k % 2 == 0)
                    DGVRow.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                else
                    DGVRow.DefaultCellStyle.BackColor = System.Drawing.Color.Wheat;

            }
        } // transferDTtoDGV

        /// <summary>
        /// Prepares storage for the ticket log. It makes sure the database file exists under
        /// DirPath, opens it, creates Global.TodayTicketLogTable from the grid's columns if
        /// missing, and closes the connection. Any exception is rethrown to the caller unchanged.
        /// </summary>
        public void SQL_todayTicketLogEntry(DataGridView DGV, String DirPath)
        {
            string dir = DirPath;
            try
            {
                // create folder if it doesn't exist
                SQL_dbCommon.SQL_dbCheckAndCreateDatabaseFile(dir, Global.TodayTicketLogFileName);
                // connect DB file to make a connection
                SqlConnection CONN = SQL_dbCommon.SQL_dbConnectAndOpen(dir, Global.TodayTicketLogFileName);

                // create the today ticket table if it doesn't exist
                SQL_dbCheckAndCreateTable(CONN, Global.TodayTicketLogTable, DGV);

                // The connection is used only for the table check and creation, so it is closed
                // before returning.
                SQL_dbClose(CONN);
            }
            catch
            {
                throw;
            }
        }// SQL_todayTicketLogEntry

        /// <summary>
        /// Inserts every grid row as a new record after checking that each row's Server text
        /// contains '-'. One row without '-' stops the whole write with "Server field is invalid",
        /// and nothing is inserted. Each row is a separate INSERT with no transaction, so an error
        /// on the third row leaves the first two in the table. Errors are shown in a message box,
        /// not thrown.
        /// </summary>
        public void SQL_NewDineInOrder_WriteDGVToSQL(SqlConnection CONN, DataGridView DGV, string dbtableName)
        {

            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    int rowNum = DGV.RowCount;
                    int colNum = DGV.ColumnCount;

                    bool isValid = true;
                    for (int i = 0; i < rowNum; i++)
                    {
                        // A null Server cell throws here and lands in the catch below, so every
                        // row needs a Server value before the write.
                        if(!DGV.Rows[i].Cells["Server"].Value.ToString().Contains('-'))
                        {
                            isValid = false;
                            break;
                        }
                    }
                    if (isValid)
                    {
                        string sql1 = "";
                        // The column list uses every grid column in grid order. Columns Date, ID
                        // and Server give "INSERT INTO T(Date, ID, Server)".
                        for (int i = 0; i < colNum; i++)
                        {
                            string strField;
                            strField = DGV.Columns[i].Name;
                            strField = Utilities.RemoveWhitespace(strField);

                            if (i < colNum - 1)
                                sql1 = sql1 + strField + ", ";
                            else
                                sql1 = sql1 + strField;
                        }
                        // sql2 holds only the INSERT INTO part with its column list; the VALUES
                        // part is added per row below.
                        string sql2 = "INSERT INTO " + dbtableName + "(" + sql1 + ")";

                        for (int j = 0; j < rowNum; j++)
                        {
                            DataGridViewRow rowData = DGV.Rows[j];

                            // Cuts each cell to its column width and stores the cut text back into
                            // the grid cell, so the grid changes as a side effect. A 60-character
                            // cell becomes 50 characters, and a Customize cell over 150 keeps 150.
                            // Each cell of the row must be non-null, or ToString throws and the
                            // remaining rows are not written.
                            for (int i = 0; i < colNum; i++)
                            {
                                String strFieldVal = rowData.Cells[i].Value.ToString();
                                if (DGV.Columns[i].Name == "Customize")
                                {
                                    if (strFieldVal.Length > CUSTOMIZE_MSG_MAX_NCHARS)
                                        strFieldVal = strFieldVal.Substring(0, CUSTOMIZE_MSG_MAX_NCHARS);
                                }
                                else
                                {
                                    if (strFieldVal.Length > MSG_FIELD_MAX_NCHARS)
                                        strFieldVal = strFieldVal.Substring(0, MSG_FIELD_MAX_NCHARS);
                                }
                                rowData.Cells[i].Value = strFieldVal;
                            }

                            // sql1 is reused here for the VALUES placeholders; the column list
                            // built earlier lives on in sql2.
                            sql1 = getValueParameterList(orderCellNames);

                            sql = sql2 + "VALUES (" + sql1 + ")";
                            cmd = new SqlCommand(sql, CONN);
                            // Values come from the cells named in orderCellNames, found by name
                            // rather than by position. So @v0 receives the Date cell, @v1 the ID
                            // cell, and so on through all 27 names.
                            addRowValueParameters(cmd, rowData, orderCellNames);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    else
                        MessageBox.Show("Server field is invalid");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
        }// SQL_NewDineInOrder_WriteDGVToSQL

        /// <summary>
        /// Writes each grid row as a new record, leaving a column named Remove out of the column
        /// list. The exclusion drops the last column from both the column list and the truncation
        /// pass, so Remove has to be the grid's last column for it to be the one left out. No
        /// Server check runs here, and errors are shown rather than thrown.
        /// </summary>
        public void SQL_WriteFastFoodOrder_DGVToSQL(SqlConnection CONN, DataGridView DGV, string dbtableName)
        {

            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    int rowNum = DGV.RowCount;
                    int colNum = DGV.ColumnCount;
                    bool isValid = true;
                    int remove_col = 0;

                    // Any column named Remove sets remove_col to 1. With Remove at index 5 of 6
                    // columns, colNum becomes 5, which covers indexes 0 to 4.
                    for (int index = 0; index < colNum; index++)
                    {
                        if (DGV.Columns[index].Name == "Remove")
                            remove_col = 1;
                    }
                    colNum = colNum - remove_col;

                    if (isValid)
                    {
                        string sql1 = "";
                        for (int i = 0; i < colNum; i++)
                        {
                            string strField;
                            strField = DGV.Columns[i].Name;
                            strField = Utilities.RemoveWhitespace(strField);
                            if (i < colNum - 1)
                                sql1 = sql1 + strField + ", ";
                            else
                                sql1 = sql1 + strField;
                        }
                        string sql2 = "INSERT INTO " + dbtableName + "(" + sql1 + ")";

                        for (int j = 0; j < rowNum; j++)
                        {
                            DataGridViewRow rowData = DGV.Rows[j];

                            for (int i = 0; i < colNum; i++)
                            {
                                string strVal;
                                strVal = DGV_utilities.geDGVCell_returnNULL_if_Empty(rowData.Cells[i]);

                                if (DGV.Columns[i].Name == "Customize")
                                {
                                    if (strVal.Length > CUSTOMIZE_MSG_MAX_NCHARS)
                                        strVal = strVal.Substring(0, CUSTOMIZE_MSG_MAX_NCHARS);
                                }
                                else
                                {
                                    if (strVal.Length > MSG_FIELD_MAX_NCHARS)
                                        strVal = strVal.Substring(0, MSG_FIELD_MAX_NCHARS);
                                }
                                rowData.Cells[i].Value = strVal;
                            }

                            sql1 = getValueParameterList(orderCellNames);

                            sql = sql2 + "VALUES (" + sql1 + ")";
                            cmd = new SqlCommand(sql, CONN);
                            // Values are taken by cell name from orderCellNames, so each of those
                            // 27 cells must exist in the grid whatever the column exclusion did.
                            addRowValueParameters(cmd, rowData, orderCellNames);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    else
                        MessageBox.Show("Server field is invalid");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
        }// SQL_WriteFastFoodOrder_DGVToSQL

        /// <summary>
        /// Inserts every grid row with no Server check and no column exclusion. The column list
        /// holds all grid columns, and the values come from the 27 cells in orderCellNames.
        /// Truncation rewrites grid cells in place as in the other insert methods, and errors are
        /// shown rather than thrown.
        /// </summary>
        public void SQL_NewDineOutOrDeliveryOrder_WriteDGVToSQL(SqlConnection CONN, DataGridView DGV, string dbtableName)
        {

            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    int rowNum = DGV.RowCount;
                    int colNum = DGV.ColumnCount;

                    string sql1 = "";
                    for (int i = 0; i < colNum; i++)
                    {
                        string strField;
                        strField = DGV.Columns[i].Name;
                        strField = Utilities.RemoveWhitespace(strField);

                        if (i < colNum - 1)
                            sql1 = sql1 + strField + ", ";
                        else
                            sql1 = sql1 + strField;
                    }
                    string sql2 = "INSERT INTO " + dbtableName + "(" + sql1 + ")";

                    for (int j = 0; j < rowNum; j++)
                    {
                        DataGridViewRow rowData = DGV.Rows[j];

                        for (int i = 0; i < colNum; i++)
                        {
                            String strFieldVal = rowData.Cells[i].Value.ToString();
                            if (DGV.Columns[i].Name == "Customize")
                            {
                                if (strFieldVal.Length > CUSTOMIZE_MSG_MAX_NCHARS)
                                    strFieldVal = strFieldVal.Substring(0, CUSTOMIZE_MSG_MAX_NCHARS);
                            }
                            else
                            {
                                if (strFieldVal.Length > MSG_FIELD_MAX_NCHARS)
                                    strFieldVal = strFieldVal.Substring(0, MSG_FIELD_MAX_NCHARS);
                            }
                            rowData.Cells[i].Value = strFieldVal;
                        }

                        sql1 = getValueParameterList(orderCellNames);

                        sql = sql2 + "VALUES (" + sql1 + ")";
                        cmd = new SqlCommand(sql, CONN);
                        addRowValueParameters(cmd, rowData, orderCellNames);
                        cmd.ExecuteNonQuery();
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
        } // SQL_NewDineOutOrDeliveryOrder_WriteDGVToSQL

        /// <summary>
        /// Rewrites an order after the same Server '-' check as the dine-in insert. With
        /// clearThenWrite it first deletes stored rows using keys from grid row 0, then inserts
        /// every grid row using the 25 values in viewOrderCellNames. With clearThenWrite false it
        /// only inserts, so stored rows stay and the grid rows are added beside them. An empty grid
        /// with clearThenWrite true throws on Rows[0], which is shown as an error.
        /// </summary>
        public void SQL_ViewOrder_DeleteAndThenWriteDGVToSQL(SqlConnection CONN, DataGridView DGV, string dbtableName, bool clearThenWrite)
        {

            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    int rowNum = DGV.RowCount;
                    int colNum = DGV.ColumnCount;
                    bool isValid = true;
                    for (int i = 0; i < rowNum; i++)
                    {
                        if (!DGV.Rows[i].Cells["Server"].Value.ToString().Contains('-'))
                        {
                            isValid = false;
                            break;
                        }
                    }
                    if (isValid)
                    {
                        if (clearThenWrite)
                        {
                            string strDate = DGV.Rows[0].Cells["Date"].Value.ToString().Trim();
                            string strItemNo = DGV.Rows[0].Cells["ItemNumber"].Value.ToString().Trim();
                            string strTicketNumber = DGV.Rows[0].Cells["TicketNumber"].Value.ToString().Trim();
                            string strServer = DGV.Rows[0].Cells["Server"].Value.ToString().Trim();
                            string strPhoneNumber = DGV.Rows[0].Cells["CustPhone"].Value.ToString().Trim();
                            // The order type decides the delete key. "Dine in" (exact and
                            // case-sensitive) deletes rows matching row 0's Date, Server,
                            // ItemNumber and TicketNumber. Any other type deletes by Date,
                            // CustPhone and TicketNumber. Example: if row 0 is Dine in, item 2,
                            // ticket 7, only stored rows for item 2 of ticket 7 with that server
                            // and date are removed.
                            if (DGV.Rows[0].Cells["OrderType"].Value.ToString().Trim() == "Dine in")
                            {
                                // delete SQL all rows/records
                                SqlCommand CMD = new SqlCommand("DELETE FROM " + dbtableName + " WHERE (Date = @Date)and(Server = @Server)and(ItemNumber = @ItemNumber)and(TicketNumber = @TicketNumber)", CONN);
                                AddParam(CMD, "@Date", strDate);
                                AddParam(CMD, "@Server", strServer);
                                AddParam(CMD, "@ItemNumber", strItemNo);
                                AddParam(CMD, "@TicketNumber", strTicketNumber);
                                CMD.ExecuteNonQuery();
                            }
                            else
                            {
                                // delete SQL all rows/records
                                SqlCommand CMD = new SqlCommand("DELETE FROM " + dbtableName + " WHERE (Date = @Date)and(CustPhone = @CustPhone)and(TicketNumber = @TicketNumber)", CONN);
                                AddParam(CMD, "@Date", strDate);
                                AddParam(CMD, "@CustPhone", strPhoneNumber);
                                AddParam(CMD, "@TicketNumber", strTicketNumber);
                                CMD.ExecuteNonQuery();
                            }
                        }



                        string sql1 = "";
                        for (int i = 0; i < colNum; i++)
                        {
                            string strField;
                            strField = DGV.Columns[i].Name;
                            strField = Utilities.RemoveWhitespace(strField);

                            if (i < colNum - 1)
                                sql1 = sql1 + strField + ", ";
                            else
                                sql1 = sql1 + strField;
                        }
                        string sql2 = "INSERT INTO " + dbtableName + "(" + sql1 + ")";

                        for (int j = 0; j < rowNum; j++)
                        {
                            DataGridViewRow rowData = DGV.Rows[j];

                            for (int i = 0; i < DGV.ColumnCount; i++)
                            {
                                String strFieldVal = rowData.Cells[i].Value.ToString();
                                if (DGV.Columns[i].Name == "Customize")
                                {
                                    if (strFieldVal.Length > CUSTOMIZE_MSG_MAX_NCHARS)
                                        strFieldVal = strFieldVal.Substring(0, CUSTOMIZE_MSG_MAX_NCHARS);
                                }
                                else
                                {
                                    if (strFieldVal.Length > MSG_FIELD_MAX_NCHARS)
                                        strFieldVal = strFieldVal.Substring(0, MSG_FIELD_MAX_NCHARS);
                                }
                                rowData.Cells[i].Value = strFieldVal;
                            }

                            // Placeholders follow viewOrderCellNames here, @v0 to @v24. SQL
                            // matches them by position against the column list in sql2.
                            sql1 = getValueParameterList(viewOrderCellNames);

                            sql = sql2 + "VALUES (" + sql1 + ")";
                            cmd = new SqlCommand(sql, CONN);
                            addRowValueParameters(cmd, rowData, viewOrderCellNames);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    else
                        MessageBox.Show("Server field is invalid");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
        }// SQL_ViewOrder_DeleteAndThenWriteDGVToSQL

        /// <summary>
        /// Rewrites split-bill rows after the Server '-' check. With clearThenWrite it deletes each
        /// grid row's stored match, then inserts every row. colNum leaves the grid's last column
        /// out of the column list, while the truncation pass still covers all columns. Rows sharing
        /// the same keys cause repeated deletes; after the first, the later ones match nothing.
        /// </summary>
        public void SQL_SplitBillOrder_DeleteAndThenWriteDGVToSQL(SqlConnection CONN, DataGridView DGV, string dbtableName, bool clearThenWrite)
        {

            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    int rowNum = DGV.RowCount;
                    // Drops the last grid column from the column list: 10 columns give colNum 9,
                    // which lists columns 0 to 8.
                    int colNum = DGV.ColumnCount - 1;

                    bool isValid = true;
                    for (int i = 0; i < rowNum; i++)
                    {
                        if (!DGV.Rows[i].Cells["Server"].Value.ToString().Contains('-'))
                        {
                            isValid = false;
                            break;
                        }
                    }
                    if (isValid)
                    {
                        if (clearThenWrite)
                        {
                            // Unlike the view-order rewrite, the keys come from every row rather
                            // than row 0, and dine-in rows also match on TableNumber. Other order
                            // types delete by Date, CustPhone and TicketNumber.
                            for (int i = 0; i < rowNum; i++)
                            {
                                string strDate = DGV.Rows[i].Cells["Date"].Value.ToString().Trim();
                                string strTableNumber = DGV.Rows[i].Cells["TableNumber"].Value.ToString().Trim();
                                string strItemNo = DGV.Rows[i].Cells["ItemNumber"].Value.ToString().Trim();
                                string strTicketNumber = DGV.Rows[i].Cells["TicketNumber"].Value.ToString().Trim();
                                string strServer = DGV.Rows[i].Cells["Server"].Value.ToString().Trim();
                                string strPhoneNumber = DGV.Rows[i].Cells["CustPhone"].Value.ToString().Trim();

                                if (DGV.Rows[i].Cells["OrderType"].Value.ToString().Trim() == "Dine in")
                                {
                                    // delete SQL all rows/records
                                    SqlCommand CMD = new SqlCommand("DELETE FROM " + dbtableName + " WHERE (Date = @Date)and(Server = @Server)and(tableNumber = @TableNumber)and(ItemNumber = @ItemNumber)and(TicketNumber = @TicketNumber)", CONN);
                                    AddParam(CMD, "@Date", strDate);
                                    AddParam(CMD, "@Server", strServer);
                                    AddParam(CMD, "@TableNumber", strTableNumber);
                                    AddParam(CMD, "@ItemNumber", strItemNo);
                                    AddParam(CMD, "@TicketNumber", strTicketNumber);
                                    CMD.ExecuteNonQuery();
                                }
                                else
                                {
                                    // delete SQL all rows/records
                                    SqlCommand CMD = new SqlCommand("DELETE FROM " + dbtableName + " WHERE (Date = @Date)and(CustPhone = @CustPhone)and(TicketNumber = @TicketNumber)", CONN);
                                    AddParam(CMD, "@Date", strDate);
                                    AddParam(CMD, "@CustPhone", strPhoneNumber);
                                    AddParam(CMD, "@TicketNumber", strTicketNumber);
                                    CMD.ExecuteNonQuery();
                                }
                            }
                        }

                        string sql1 = "";
                        for (int i = 0; i < colNum; i++)
                        {
                            string strField;
                            strField = DGV.Columns[i].Name;
                            strField = Utilities.RemoveWhitespace(strField);

                            if (i < colNum - 1)
                                sql1 = sql1 + strField + ", ";
                            else
                                sql1 = sql1 + strField;
                        }

                        string sql2 = "INSERT INTO " + dbtableName + "(" + sql1 + ")";

                        for (int j = 0; j < rowNum; j++)
                        {
                            DataGridViewRow rowData = DGV.Rows[j];

                            for (int i = 0; i < DGV.ColumnCount; i++)
                            {
                                String strFieldVal = rowData.Cells[i].Value.ToString();
                                if (DGV.Columns[i].Name == "Customize")
                                {
                                    if (strFieldVal.Length > CUSTOMIZE_MSG_MAX_NCHARS)
                                        strFieldVal = strFieldVal.Substring(0, CUSTOMIZE_MSG_MAX_NCHARS);
                                }
                                else
                                {
                                    if (strFieldVal.Length > MSG_FIELD_MAX_NCHARS)
                                        strFieldVal = strFieldVal.Substring(0, MSG_FIELD_MAX_NCHARS);
                                }
                                rowData.Cells[i].Value = strFieldVal;
                            }

                            sql1 = getValueParameterList(orderCellNames);

                            sql = sql2 + "VALUES (" + sql1 + ")";
                            cmd = new SqlCommand(sql, CONN);
                            addRowValueParameters(cmd, rowData, orderCellNames);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    else
                        MessageBox.Show("Server field is invalid");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
        }// SQL_SplitBillOrder_DeleteAndThenWriteDGVToSQL

        /// <summary>
        /// For each grid row, deletes the stored rows matching that row's Date, TicketNumber,
        /// OrderNumber, ItemNumber and OrderType. Nothing happens on a closed connection. Errors
        /// are rethrown to the caller, and rows deleted before the error stay deleted.
        /// </summary>
        public void SQL_deleteSQL_thoseMatch(SqlConnection CONN, DataGridView DGV, string dbTableName)
        {
            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    int rowNum = DGV.RowCount;
                    for (int i = 0; i < rowNum; i++)
                    {
                        string strDate = DGV.Rows[i].Cells["Date"].Value.ToString().Trim();
                        string strOrderType = DGV.Rows[i].Cells["OrderType"].Value.ToString().Trim();
                        string strItemNum = DGV.Rows[i].Cells["ItemNumber"].Value.ToString().Trim();
                        string strTicketNumber = DGV.Rows[i].Cells["TicketNumber"].Value.ToString().Trim();
                        string strOrderNumber = DGV.Rows[i].Cells["OrderNumber"].Value.ToString().Trim();

                        SqlCommand CMD = new SqlCommand("DELETE FROM " + dbTableName + " WHERE (Date = @Date)and(TicketNumber = @TicketNumber)and(OrderNumber = @OrderNumber)and(ItemNumber = @ItemNumber)and(OrderType = @OrderType)", CONN);
                        AddParam(CMD, "@Date", strDate);
                        AddParam(CMD, "@TicketNumber", strTicketNumber);
                        AddParam(CMD, "@OrderNumber", strOrderNumber);
                        AddParam(CMD, "@ItemNumber", strItemNum);
                        AddParam(CMD, "@OrderType", strOrderType);

                        CMD.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }
        }// SQL_deleteSQL_thoseMatch

        /// <summary>
        /// Single-row form of SQL_deleteSQL_thoseMatch with the same five keys. Each of those cells
        /// must hold a value, since a null Value throws on ToString and the exception is rethrown.
        /// </summary>
        public void SQL_delete_singleItem_fromSQL(SqlConnection CONN, DataGridViewRow dgvR, string dbTableName)
        {
            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    string strDate = dgvR.Cells["Date"].Value.ToString().Trim();
                    string strOrderType = dgvR.Cells["OrderType"].Value.ToString().Trim();
                    string strItemNum = dgvR.Cells["ItemNumber"].Value.ToString().Trim();
                    string strTicketNumber = dgvR.Cells["TicketNumber"].Value.ToString().Trim();
                    string strOrderNumber = dgvR.Cells["OrderNumber"].Value.ToString().Trim();

                    SqlCommand CMD = new SqlCommand("DELETE FROM " + dbTableName + " WHERE (Date = @Date)and(TicketNumber = @TicketNumber)and(OrderNumber = @OrderNumber)and(ItemNumber = @ItemNumber)and(OrderType = @OrderType)", CONN);
                    AddParam(CMD, "@Date", strDate);
                    AddParam(CMD, "@TicketNumber", strTicketNumber);
                    AddParam(CMD, "@OrderNumber", strOrderNumber);
                    AddParam(CMD, "@ItemNumber", strItemNum);
                    AddParam(CMD, "@OrderType", strOrderType);
                    CMD.ExecuteNonQuery();
                }
            }
            catch
            {
                throw;
            }
        }// SQL_delete_singleItem_fromSQL

        public void SQL_delete_order_fromSQL(SqlConnection CONN, string dbTableName, List<POSRest.DeleteListDef> ListDeleteMatch)
        {
            try
            {
                if (CONN.State == ConnectionState.Open)
                {

                    string sqlStr = "DELETE FROM " + dbTableName + " WHERE ";
                    var matchStr = "(" + ListDeleteMatch[0].name + " = @m0)";
                    for (int i = 1; i < ListDeleteMatch.Count; i++)
                        matchStr = matchStr + "and (" + ListDeleteMatch[i].name + " = @m" + i + ")";
                    sqlStr += matchStr;
                    SqlCommand CMD = new SqlCommand(sqlStr, CONN);
                    for (int i = 0; i < ListDeleteMatch.Count; i++)
                        AddParam(CMD, "@m" + i, ListDeleteMatch[i].value);
                    CMD.ExecuteNonQuery();
                }
            }
            catch
            {
                throw;
            }
        }// SQL_delete_order_fromSQL

        //  check whether DGV service amout and tips are both 0, no data.
        //  return true if both are 0
        public Boolean isDGVBothServiceAndTips0(DataGridView DGV, int rIndx)
        {
            // Also returns true when either the Amount or TipAmount cell is null. Examples: "0.00"
            // and "0" give true, while "5" and "0" give false. Text that isn't a number makes
            // double.Parse throw, and the exception reaches the caller because this method has no
            // catch. Parsing follows the current culture.
            Boolean bolRet = false;

            if (DGV.Rows[rIndx].Cells["Amount"].Value == null || DGV.Rows[rIndx].Cells["TipAmount"].Value == null)
                bolRet = true;
            else
            {
                double serviceAmount = double.Parse(DGV.Rows[rIndx].Cells["Amount"].Value.ToString().Trim());
                double tipAmount = double.Parse(DGV.Rows[rIndx].Cells["TipAmount"].Value.ToString().Trim());

                if (serviceAmount == 0 && tipAmount == 0)
                    bolRet = true;
            }
            return bolRet;
        }// isDGVBothServiceAndTips0

        /// <summary>
        /// Replaces the whole table with the grid's contents. Every stored row is deleted first
        /// with no filter, then each grid row whose Amount and TipAmount cells aren't both zero is
        /// inserted from the 18 cells in deletePageCellNames. Errors are rethrown. With no
        /// transaction, a failure after the delete leaves the table empty or partly refilled.
        /// </summary>
        public void SQL_saveDeleteDGVToSQL(SqlConnection CONN, DataGridView DGV, string dbTableName)
        {

            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    // delete all record first then save
                    SqlCommand CMDD = new SqlCommand("DELETE FROM " + dbTableName, CONN);
                    CMDD.ExecuteNonQuery();

                    // write all the data in the page to VELRIVAN database
                    int rowNum = DGV.RowCount;
                    int colNum = DGV.ColumnCount;

                    string sql1 = "";
                    for (int i = 0; i < colNum; i++)
                    {
                        string strField;
                        strField = DGV.Columns[i].Name;
                        strField = Utilities.RemoveWhitespace(strField);
                        // str_del" appended to the label if there is Payment_1 field name
                        // make it back to org form
                        int numindx = strField.IndexOf("_1");
                        if (numindx >= 0)
                            strField = strField.Substring(0, numindx);

                        if (i < colNum - 1)
                            sql1 = sql1 + strField + ", ";
                        else
                            sql1 = sql1 + strField;
                    }
                    string sql2 = "INSERT INTO " + dbTableName + "(" + sql1 + ")";

                    for (int j = 0; j < rowNum; j++)
                    {
                        // Rows whose Amount or TipAmount cell is null count as empty in
                        // isDGVBothServiceAndTips0 and are left out, like rows where both are
                        // zero.
                        DataGridViewRow rowData = DGV.Rows[j];

                        // write Delete page the data all the data whose service and tips aren't all 0
                        if (!isDGVBothServiceAndTips0(DGV, j))
                        {
                            // Use "_DEL" because it has _DEL which is appended when it's read and parse
                            sql1 = getValueParameterList(deletePageCellNames);

                            sql = sql2 + "VALUES (" + sql1 + ")";
                            cmd = new SqlCommand(sql, CONN);
                            addRowValueParameters(cmd, rowData, deletePageCellNames);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }// SQL_saveDeleteDGVToSQL

        public void SQL_deleteRowsOfSelectColumnOfSQL(SqlConnection CONN, string dbTableName, string date)
        {
            // Passes straight to SQL_dbCommon with the same arguments.
            SQL_dbCommon.SQL_deleteRowsOfSelectColumnOfSQL(CONN, dbTableName, date);
        }

        // Read SQL to former dataGridView page
        public void SQL_readSpecificDateSQLToDGV(SqlConnection CONN, DataGridView DGV, string dbTableName, string date)
        {
            // Adds the date's rows to the grid without clearing it first and without the colors or
            // Remove text that transferDTtoDGV sets. Table row i is written into grid row i, so
            // the grid is expected to start empty. Nothing is read when the connection is closed,
            // the table is missing, or SQL_dbCommon counts no rows for the date.
            try
            {
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(dbTableName, CONN))
                {
                    // test if the record is more than 0 in the table
                    int recordNum = SQL_dbCommon.SQL_dbTableRowCountBaseOnField(dbTableName, CONN, date);
                    if (recordNum > 0)
                    {
                        DataTable dt = new DataTable();
                        SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE Date = @Date", CONN);
                        AddParam(da.SelectCommand, "@Date", date);

                        DataSet ds = new DataSet();
                        da.Fill(ds, dbTableName);
                        dt = ds.Tables[dbTableName];

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            DGV.Rows.Add();
                            DataGridViewRow DGVRow = DGV.Rows[i];

                            DGVRow.Cells["Date"].Value =            Convert.ToString(dt.Rows[i]["Date"]).Trim();
                            DGVRow.Cells["ID"].Value =              Convert.ToString(dt.Rows[i]["ID"]).Trim();
                            DGVRow.Cells["BillNumber"].Value =      Convert.ToString(dt.Rows[i]["BillNumber"]).Trim();
                            DGVRow.Cells["PayStatus"].Value =       Convert.ToString(dt.Rows[i]["PayStatus"]).Trim();
                            DGVRow.Cells["CreditCardFee"].Value =   Convert.ToString(dt.Rows[i]["CreditCardFee"]).Trim();
                            DGVRow.Cells["ItemNumber"].Value =      Convert.ToString(dt.Rows[i]["ItemNumber"]).Trim();
                            DGVRow.Cells["OrderNumber"].Value =     Convert.ToString(dt.Rows[i]["OrderNumber"]).Trim();
                            DGVRow.Cells["TableNumber"].Value =     Convert.ToString(dt.Rows[i]["TableNumber"]).Trim();
                            DGVRow.Cells["ItemNumber"].Value =      Convert.ToString(dt.Rows[i]["ItemNumber"]).Trim();
                            DGVRow.Cells["TicketNumber"].Value =    Convert.ToString(dt.Rows[i]["TicketNumber"]).Trim();
                            DGVRow.Cells["PickupTime"].Value =      Convert.ToString(dt.Rows[i]["PickupTime"]).Trim();
                            DGVRow.Cells["CustName"].Value =        Convert.ToString(dt.Rows[i]["CustName"]).Trim();
                            DGVRow.Cells["CustPhone"].Value =       Convert.ToString(dt.Rows[i]["CustPhone"]).Trim();
                            DGVRow.Cells["Server"].Value =          Convert.ToString(dt.Rows[i]["Server"]).Trim();
                            DGVRow.Cells["OrderType"].Value =       Convert.ToString(dt.Rows[i]["OrderType"]).Trim();
                            DGVRow.Cells["MenuID"].Value =          Convert.ToString(dt.Rows[i]["MenuID"]).Trim();
                            DGVRow.Cells["Quanity"].Value =         Convert.ToString(dt.Rows[i]["Quanity"]).Trim();
                            DGVRow.Cells["Size"].Value =            Convert.ToString(dt.Rows[i]["Size"]).Trim();
                            DGVRow.Cells["ItemName"].Value =        Convert.ToString(dt.Rows[i]["ItemName"]).Trim();
                            DGVRow.Cells["Customize"].Value =       Convert.ToString(dt.Rows[i]["Customize"]).Trim();
                            DGVRow.Cells["PayType"].Value =         Convert.ToString(dt.Rows[i]["PayType"]).Trim();
                            DGVRow.Cells["Amount"].Value =          Convert.ToString(dt.Rows[i]["Amount"]).Trim();
                            DGVRow.Cells["TipAmount"].Value =       Convert.ToString(dt.Rows[i]["TipAmount"]).Trim();
                            DGVRow.Cells["Discount"].Value =        Convert.ToString(dt.Rows[i]["Discount"]).Trim();
                            DGVRow.Cells["Refund"].Value =          Convert.ToString(dt.Rows[i]["Refund"]).Trim();
                            DGVRow.Cells["SaleTax"].Value =         Convert.ToString(dt.Rows[i]["SaleTax"]).Trim();
                            DGVRow.Cells["GiftCard"].Value =        Convert.ToString(dt.Rows[i]["GiftCard"]).Trim();
                            DGVRow.Cells["OrderStatus"].Value =     Convert.ToString(dt.Rows[i]["OrderStatus"]).Trim();
                            DGVRow.Height = 80;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
        }// SQL_readSpecificDateSQLToDGV

        // Matches the passed in orderNumber and read from Database to Page
        public int SQL_readSpecificOrderNumberSQLToDGV(SqlConnection CONN, DataGridView DGV, string dbTableName, string date, string orderNumber
                                                           , string server, string tableNumber)
        {
            // The returned number is the date's row count from SQL_dbCommon, taken before the
            // narrower query, so it can be larger than the number of rows added. 0 means the
            // connection was closed, the table was missing or the date was empty. Rows are placed
            // by index as in SQL_readSpecificDateSQLToDGV, so the grid is expected to start empty.
            int rowNum = 0;

            try
            {
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(dbTableName, CONN))
                {
                    rowNum = SQL_dbCommon.SQL_dbTableRowCountBaseOnField(dbTableName, CONN, date);
                    if (rowNum > 0)
                    {
                        DataTable dt = new DataTable();
                        // Filters on all four keys, and each one must equal the stored text.
                        SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(Server = @Server)and(TableNumber = @TableNumber)and(OrderNumber = @OrderNumber)", CONN);
                        AddParam(da.SelectCommand, "@Date", date);
                        AddParam(da.SelectCommand, "@Server", server);
                        AddParam(da.SelectCommand, "@TableNumber", tableNumber);
                        AddParam(da.SelectCommand, "@OrderNumber", orderNumber);

                        DataSet ds = new DataSet();
                        da.Fill(ds, dbTableName);
                        dt = ds.Tables[dbTableName];

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            DGV.Rows.Add();
                            DataGridViewRow DGVRow = DGV.Rows[i];

                            DGVRow.Cells["Date"].Value =            Convert.ToString(dt.Rows[i]["Date"]).Trim();
                            DGVRow.Cells["ID"].Value =              Convert.ToString(dt.Rows[i]["ID"]).Trim();
                            DGVRow.Cells["BillNumber"].Value =      Convert.ToString(dt.Rows[i]["BillNumber"]).Trim();
                            DGVRow.Cells["PayStatus"].Value =       Convert.ToString(dt.Rows[i]["PayStatus"]).Trim();
                            DGVRow.Cells["CreditCardFee"].Value =   Convert.ToString(dt.Rows[i]["CreditCardFee"]).Trim();
                            DGVRow.Cells["ItemNumber"].Value =      Convert.ToString(dt.Rows[i]["ItemNumber"]).Trim();
                            DGVRow.Cells["OrderNumber"].Value =     Convert.ToString(dt.Rows[i]["OrderNumber"]).Trim();
                            DGVRow.Cells["TableNumber"].Value =     Convert.ToString(dt.Rows[i]["TableNumber"]).Trim();
                            DGVRow.Cells["ItemNumber"].Value =      Convert.ToString(dt.Rows[i]["ItemNumber"]).Trim();
                            DGVRow.Cells["TicketNumber"].Value =    Convert.ToString(dt.Rows[i]["TicketNumber"]).Trim();
                            DGVRow.Cells["PickupTime"].Value =      Convert.ToString(dt.Rows[i]["PickupTime"]).Trim();
                            DGVRow.Cells["CustName"].Value =        Convert.ToString(dt.Rows[i]["CustName"]).Trim();
                            DGVRow.Cells["CustPhone"].Value =       Convert.ToString(dt.Rows[i]["CustPhone"]).Trim();
                            DGVRow.Cells["Server"].Value =          Convert.ToString(dt.Rows[i]["Server"]).Trim();
                            DGVRow.Cells["OrderType"].Value =       Convert.ToString(dt.Rows[i]["OrderType"]).Trim();
                            DGVRow.Cells["MenuID"].Value =          Convert.ToString(dt.Rows[i]["MenuID"]).Trim();
                            DGVRow.Cells["Quanity"].Value =         Convert.ToString(dt.Rows[i]["Quanity"]).Trim();
                            DGVRow.Cells["Size"].Value =            Convert.ToString(dt.Rows[i]["Size"]).Trim();
                            DGVRow.Cells["ItemName"].Value =        Convert.ToString(dt.Rows[i]["ItemName"]).Trim();
                            DGVRow.Cells["Customize"].Value =       Convert.ToString(dt.Rows[i]["Customize"]).Trim();
                            DGVRow.Cells["PayType"].Value =         Convert.ToString(dt.Rows[i]["PayType"]).Trim();
                            DGVRow.Cells["Amount"].Value =          Convert.ToString(dt.Rows[i]["Amount"]).Trim();
                            DGVRow.Cells["TipAmount"].Value =       Convert.ToString(dt.Rows[i]["TipAmount"]).Trim();
                            DGVRow.Cells["Discount"].Value =        Convert.ToString(dt.Rows[i]["Discount"]).Trim();
                            DGVRow.Cells["Refund"].Value =          Convert.ToString(dt.Rows[i]["Refund"]).Trim();
                            DGVRow.Cells["SaleTax"].Value =         Convert.ToString(dt.Rows[i]["SaleTax"]).Trim();
                            DGVRow.Cells["GiftCard"].Value =        Convert.ToString(dt.Rows[i]["GiftCard"]).Trim();
                            DGVRow.Cells["OrderStatus"].Value =     Convert.ToString(dt.Rows[i]["OrderStatus"]).Trim();
                            DGVRow.Height = 80;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return rowNum;
        }// SQL_readSpecificOrderNumberSQLToDGV

        // read the individual column from database  and returns the value in the string list
        public List<string> SQL_read_individualColumn_fromSQL(SqlConnection CONN, string dbTableName, DataGridView billDGV, string requestName)
        {
            // Collects one column's values for the bill shown in billDGV. Date, Server,
            // TableNumber and OrderNumber come from its first row, and requestName's value is
            // returned for each stored row matching all four. An empty grid, closed connection or
            // missing table returns an empty list.
            List<string> resultList = new List<string> { };
            try
            {
                // base on the only first row serve because it's base on the same server, the same ordernumber, the same table number based on the same date
                //  read the all item numbers of the orders

                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(dbTableName, CONN) &&
                    billDGV.Rows.Count > 0)
                {
                    string queryDate = DGV_utilities.geDGVCell_returnNULL_if_Empty(billDGV.Rows[0].Cells["Date"]);
                    string queryServer = DGV_utilities.geDGVCell_returnNULL_if_Empty(billDGV.Rows[0].Cells["Server"]);
                    string queryTableNum = DGV_utilities.geDGVCell_returnNULL_if_Empty(billDGV.Rows[0].Cells["TableNumber"]);
                    string queryOrderNum = DGV_utilities.geDGVCell_returnNULL_if_Empty(billDGV.Rows[0].Cells["OrderNumber"]);

                    DataTable dt = new DataTable();
                    SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(Server = @Server)and(TableNumber = @TableNumber)and(OrderNumber = @OrderNumber)", CONN);
                    AddParam(da.SelectCommand, "@Date", queryDate);
                    AddParam(da.SelectCommand, "@Server", queryServer);
                    AddParam(da.SelectCommand, "@TableNumber", queryTableNum);
                    AddParam(da.SelectCommand, "@OrderNumber", queryOrderNum);

                    DataSet ds = new DataSet();
                    da.Fill(ds, dbTableName);
                    dt = ds.Tables[dbTableName];

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // requestName is used as a column index into the DataRow. A name that
                        // isn't a column throws, the error is shown, and the list is returned as
                        // filled so far.
                        resultList.Add(System.Convert.ToString(dt.Rows[i][requestName]).Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return resultList;
        }// SQL_read_individualColumn_fromSQL

        public int SQL_getCountOfSpecificDateFromSQL(SqlConnection CONN, string dbTableName, string date)
        {
            // Returns the highest ticket number stored for the date. It gives -1 when the
            // connection is closed, the table is missing or the date has no rows.
            int todayTicketNumber = -1;

            try
            {
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(dbTableName, CONN) &&
                    SQL_dbCommon.SQL_dbTableRowCountBaseOnField(dbTableName, CONN, date) > 0)
                {
                    DataTable dt = new DataTable();
                    SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE Date = @Date", CONN);
                    AddParam(da.SelectCommand, "@Date", date);

                    DataSet ds = new DataSet();
                    da.Fill(ds, dbTableName);
                    dt = ds.Tables[dbTableName];
                    int count = -1;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // There are the cases where "2#008' needs to took apart
                        string ticketNumber  = dt.Rows[i]["TicketNumber"].ToString().Trim();
                        // A prefixed ticket keeps only the piece after the first '#': "3#012"
                        // becomes "012", which converts to 12. Split('#')[1] takes the second
                        // piece, so "1#2#3" gives "2".
                        if (ticketNumber.Contains('#'))
                            ticketNumber = ticketNumber.Split('#')[1].Trim();   // "2#005"

                        // Convert.ToInt16 holds values up to 32767. Anything larger or non-numeric
                        // throws, the error is shown, and -1 is returned because todayTicketNumber
                        // is set only after the loop.
                        int iTicketNum = System.Convert.ToInt16(ticketNumber);
                        
                        if (count < iTicketNum)
                            count = iTicketNum;
                    }
                    todayTicketNumber = count;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return todayTicketNumber;
        }// SQL_getCountOfSpecificDateFromSQL

        /// <summary>
        /// Runs the same scan as SQL_getCountOfSpecificDateFromSQL over OrderNumber. "2#007", "5"
        /// and "11" give 11.
        /// </summary>
        public int SQL_getOrderNumberSpecificDateFromSQL(SqlConnection CONN, string dbTableName, string date)
        {
            int todayOrderNumber = -1;

            try
            {
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(dbTableName, CONN) &&
                    SQL_dbCommon.SQL_dbTableRowCountBaseOnField(dbTableName, CONN, date) > 0)
                {
                    DataTable dt = new DataTable();
                    SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE Date = @Date", CONN);
                    AddParam(da.SelectCommand, "@Date", date);

                    DataSet ds = new DataSet();
                    da.Fill(ds, dbTableName);
                    dt = ds.Tables[dbTableName];
                    int count = -1;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // There are the cases where "2#008' needs to took apart
                        string orderNumStr = dt.Rows[i]["OrderNumber"].ToString().Trim();
                        if (orderNumStr.Contains('#'))
                            orderNumStr = orderNumStr.Split('#')[1].Trim();   // "2#005"

                        // As with ticket numbers, a value over 32767 or non-numeric text throws,
                        // and -1 is returned after the message.
                        int iOrderNum = System.Convert.ToInt16(orderNumStr);

                        if (count < iOrderNum)
                            count = iOrderNum;
                    }
                    todayOrderNumber = count;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return todayOrderNumber;
        }// SQL_getOrderNumberSpecificDateFromSQL
        /// <summary>
        /// Runs the same scan as SQL_getCountOfSpecificDateFromSQL over TicketNumber and filters
        /// only on Date; "4", "1#009" and "6" give 9.
        /// </summary>
        public int SQL_getTickeNumOfServerAndDateFromSQL(SqlConnection CONN, string dbTableName, string date)
        {
            int todayTicketNumber = -1;

            try
            {
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(dbTableName, CONN) &&
                    SQL_dbCommon.SQL_dbTableRowCountBaseOnField(dbTableName, CONN, date) > 0)
                {
                    DataTable dt = new DataTable();
                    SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)", CONN);
                    AddParam(da.SelectCommand, "@Date", date);

                    DataSet ds = new DataSet();
                    da.Fill(ds, dbTableName);
                    dt = ds.Tables[dbTableName];
                    int count = -1;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // There are the cases where "2#008' needs to took apart
                        string ticketNumber = dt.Rows[i]["TicketNumber"].ToString().Trim();
                        if (ticketNumber.Contains('#'))
                            ticketNumber = ticketNumber.Split('#')[1].Trim();   // "2#005"

                        int iTicketNum = System.Convert.ToInt16(ticketNumber);

                        if (count < iTicketNum)
                            count = iTicketNum;
                    }
                    todayTicketNumber = count;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return todayTicketNumber;
        }// SQL_getTickeNumOfServerAndDateFromSQL

        // read and return a single field
        public List<string> SQL_getSingleFromSQL(SqlConnection CONN, string dbTableName, string date, string orderNumberStr, string fieldName)
        {
            // Returns fieldName's trimmed text for each row matching the date and order number, in
            // query order. The list is empty when the connection, table or row-count check fails
            // or nothing matches. A fieldName that isn't a column throws inside the loop, and the
            // error is shown.
            List<string> resultList = new List<string>();

            try
            {
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(dbTableName, CONN) &&
                    SQL_dbCommon.SQL_dbTableRowCountBaseOnField(dbTableName, CONN, date) > 0)
                {
                    DataTable dt = new DataTable();
                    SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE (Date = @Date)and(OrderNumber = @OrderNumber)", CONN);
                    AddParam(da.SelectCommand, "@Date", date);
                    AddParam(da.SelectCommand, "@OrderNumber", orderNumberStr);

                    DataSet ds = new DataSet();
                    da.Fill(ds, dbTableName);
                    dt = ds.Tables[dbTableName];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string valString = dt.Rows[i][fieldName].ToString().Trim();

                        resultList.Add(valString);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return resultList;
        }// SQL_getSingleFromSQL

        public DataTable SQL_readSQLToDataTable_forDate(SqlConnection CONN, string dbTableName, string date)
        {
            // Returns all of the date's rows. An empty table with no columns comes back when the
            // connection is closed, the table is missing, the date has no rows or the query fails.
            DataTable dt = new DataTable(); ;
            try
            {
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(dbTableName, CONN) &&
                    SQL_dbCommon.SQL_dbTableRowCountBaseOnField(dbTableName, CONN, date) > 0)
                {

                    SqlDataAdapter da = new SqlDataAdapter("select * from " + dbTableName + " WHERE Date = @Date", CONN);
                    AddParam(da.SelectCommand, "@Date", date);

                    DataSet ds = new DataSet();
                    da.Fill(ds, dbTableName);
                    dt = ds.Tables[dbTableName];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return dt;
        }// SQL_readSQLToDataTable_forDate


        // only updates the field which is selected to update
        public void SQL_updateAllRowSingleField_fromDGV_toSQL(SqlConnection conn, string tableName, DataGridView dgv, string updateFieldName)
        {
            // For each grid row, issues UPDATE table SET <updateFieldName> = @SetValue, matching
            // the row's Date, Server, OrderNumber, TableNumber, TicketNumber and ItemNumber.
            // Column names come from header text, not from the column Name. Rows with an empty
            // ItemNumber are skipped. If updateFieldName matches no header, the statement has no
            // SET part, fails, and the error is shown.
            try
            {
                // only read the existing table
                if (conn.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, conn))
                {
                    // if remove is previously added, must be removed before counting the dgv columns
                    int removeFieldExist = 0;
                    // A column whose header text is "(-) Remove" sets removeFieldExist. That drops
                    // the last column from the scan below, so the Remove column is expected to be
                    // last.
                    for (int i = 0; i < dgv.Columns.Count; i++)
                    {
                        if (dgv.Columns[i].HeaderText == "(-) Remove")
                            removeFieldExist = 1;
                    }

                    for (int jj = 0; jj < dgv.RowCount; jj++)    // J for the row of the matched table number
                    {
                        DataGridViewRow rowDataf = dgv.Rows[jj];
                        // form the WHERE part of the sql first because they are the same
                        string sqlFieldWhere = " WHERE ";
                        string sqlFieldSet = "";
                        string fieldLastColVal = "";
                        string setFieldVal = "";
                        List<string> whereFieldVals = new List<string>();
                        // forming the single set feild instead of form all row or field
                        // because only one set item need to be added
                        for (int i = 0; i < rowDataf.Cells.Count - removeFieldExist; i++)     // j for the column of the matched table number, colNum is dgv column - remove button
                        {

                            // maniac logic
                            fieldLastColVal = DGV_utilities.geDGVCell_returnNULL_if_Empty(rowDataf.Cells["ItemNumber"]);
                            // ItemNumber gives the same value on each pass. When it is empty, the
                            // loop stops at the first column, and the UPDATE below is skipped for
                            // this row.
                            if (String.IsNullOrEmpty(fieldLastColVal))
                                break;

                            string fieldVal = DGV_utilities.geDGVCell_returnNULL_if_Empty(rowDataf.Cells[i]);

                            string fieldHeaderText = dgv.Columns[i].HeaderText;
                            if (updateFieldName == fieldHeaderText)
                            {
                                sqlFieldSet = " SET " + fieldHeaderText + "= @SetValue";
                                setFieldVal = fieldVal;
                            }

                            // Only these six headers form the WHERE clause, each bound as @w0, @w1
                            // and so on in column order. Headers Date, Server and ItemNumber give
                            // " WHERE (Date = @w0)and(Server = @w1)and(ItemNumber = @w2)and".
                            if ((fieldHeaderText == "Date") || (fieldHeaderText == "Server") || (fieldHeaderText == "OrderNumber")
                                || (fieldHeaderText == "TableNumber") || (fieldHeaderText == "TicketNumber") || (fieldHeaderText == "ItemNumber"))
                            {
                                sqlFieldWhere = sqlFieldWhere + "(" + fieldHeaderText + " = @w" + whereFieldVals.Count + ")and";
                                whereFieldVals.Add(fieldVal);
                            }

                        }
                        // Removes the trailing three-character "and": "...(ItemNumber = @w2)and"
                        // ends as "...(ItemNumber = @w2)".
                        string sqlWhere = sqlFieldWhere.Substring(0, sqlFieldWhere.Length - 3);

                        //   if ordernumber is not there, it means that no item number, nothing needs to be changed
                        if (!String.IsNullOrEmpty(fieldLastColVal))
                        {

                            // Example: updateFieldName "PayStatus" gives "UPDATE T SET PayStatus=
                            // @SetValue WHERE (Date = @w0)and(Server = @w1)". @SetValue takes that
                            // row's PayStatus cell.
                            string strsql = "UPDATE " + tableName + sqlFieldSet + sqlWhere;
                            cmd = new SqlCommand(strsql, conn);
                            AddParam(cmd, "@SetValue", setFieldVal);
                            for (int k = 0; k < whereFieldVals.Count; k++)
                                AddParam(cmd, "@w" + k, whereFieldVals[k]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show("Error: SQL_updateSQ " + ex);
            }
        }// SQL_updateAllRowSingleField_fromDGV_toSQL

        // updates either single row or all rows base on "All" or not (the selected one)
        public void SQL_updateSingleField_fromDGV_toSQL(SqlConnection conn, string tableName, DataGridView dgv, string updateFieldName,
                                                int rowSelectedIndex, string type     // type is All or not 
                                       )
        {
            // Builds the same statement as SQL_updateAllRowSingleField_fromDGV_toSQL. type is
            // compared without case: "All", "all" or "ALL" updates every grid row. Any other text
            // updates only the row at rowSelectedIndex.
            try
            {
                // only read the existing table
                if (conn.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, conn))
                {
                    // if remove is previously added, must be removed before counting the dgv columns
                    int removeFieldExist = 0;
                    for (int i = 0; i < dgv.Columns.Count; i++)
                    {
                        if (dgv.Columns[i].HeaderText == "(-) Remove")
                            removeFieldExist = 1;
                    }

                    // update all the rows of the dgv
                    if (type.ToUpper() == "ALL")
                    {
                        for (int jj = 0; jj < dgv.RowCount; jj++)    // J for the row of the matched table number
                        {
                            DataGridViewRow rowDataf = dgv.Rows[jj];
                            // form the WHERE part of the sql first because they are the same
                            string sqlFieldWhere = " WHERE ";
                            string sqlFieldSet = "";
                            string fieldLastColVal = "";
                            string setFieldVal = "";
                            List<string> whereFieldVals = new List<string>();
                            // forming the single set feild instead of form all row or field
                            // because only one set item need to be added
                            for (int i = 0; i < rowDataf.Cells.Count - removeFieldExist; i++)     // j for the column of the matched table number, colNum is dgv column - remove button
                            {

                                // maniac logic
                                fieldLastColVal = DGV_utilities.geDGVCell_returnNULL_if_Empty(rowDataf.Cells["ItemNumber"]);
                                if (String.IsNullOrEmpty(fieldLastColVal))
                                    break;

                                string fieldVal = DGV_utilities.geDGVCell_returnNULL_if_Empty(rowDataf.Cells[i]);

                                string fieldHeaderText = dgv.Columns[i].HeaderText;
                                // The column whose header equals updateFieldName supplies the SET
                                // value. The comparison is exact and case-sensitive, so
                                // "paystatus" matches no header.
                                if (updateFieldName == fieldHeaderText)
                                {
                                    sqlFieldSet = " SET " + fieldHeaderText + "= @SetValue";
                                    setFieldVal = fieldVal;
                                }

                                if ((fieldHeaderText == "Date") || (fieldHeaderText == "Server") || (fieldHeaderText == "OrderNumber")
                                    || (fieldHeaderText == "TableNumber") || (fieldHeaderText == "TicketNumber") || (fieldHeaderText == "ItemNumber"))
                                {
                                    sqlFieldWhere = sqlFieldWhere + "(" + fieldHeaderText + " = @w" + whereFieldVals.Count + ")and";
                                    whereFieldVals.Add(fieldVal);
                                }

                            }
                            string sqlWhere = sqlFieldWhere.Substring(0, sqlFieldWhere.Length - 3);

                            //   if ordernumber is not there, it means that no item number, nothing needs to be changed
                            if (!String.IsNullOrEmpty(fieldLastColVal))
                            {

                                string strsql = "UPDATE " + tableName + sqlFieldSet + sqlWhere;
                                cmd = new SqlCommand(strsql, conn);
                                AddParam(cmd, "@SetValue", setFieldVal);
                                for (int k = 0; k < whereFieldVals.Count; k++)
                                    AddParam(cmd, "@w" + k, whereFieldVals[k]);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    else   // update just the selected field
                    {
                        // rowSelectedIndex must be a valid grid row index. An index outside the
                        // grid throws ArgumentOutOfRangeException, which the catch below shows.
                        DataGridViewRow rowDataf = dgv.Rows[rowSelectedIndex];
                        // form the WHERE part of the sql first because they are the same
                        string sqlFieldWhere = " WHERE ";
                        string sqlFieldSet = "";
                        string fieldLastColVal = "";
                        string setFieldVal = "";
                        List<string> whereFieldVals = new List<string>();
                        // forming the single set feild instead of form all row or field
                        // because only one set item need to be added
                        for (int i = 0; i < rowDataf.Cells.Count - removeFieldExist; i++)     // j for the column of the matched table number, colNum is dgv column - remove button
                        {

                            // maniac logic
                            fieldLastColVal = DGV_utilities.geDGVCell_returnNULL_if_Empty(rowDataf.Cells["ItemNumber"]);
                            if (String.IsNullOrEmpty(fieldLastColVal))
                                break;

                            string fieldVal = DGV_utilities.geDGVCell_returnNULL_if_Empty(rowDataf.Cells[i]);

                            string fieldHeaderText = dgv.Columns[i].HeaderText;
                            if (updateFieldName == fieldHeaderText)
                            {
                                sqlFieldSet = " SET " + fieldHeaderText + "= @SetValue";
                                setFieldVal = fieldVal;
                            }

                            if ((fieldHeaderText == "Date") || (fieldHeaderText == "Server") || (fieldHeaderText == "OrderNumber")
                                || (fieldHeaderText == "TableNumber") || (fieldHeaderText == "TicketNumber") || (fieldHeaderText == "ItemNumber"))
                            {
                                sqlFieldWhere = sqlFieldWhere + "(" + fieldHeaderText + " = @w" + whereFieldVals.Count + ")and";
                                whereFieldVals.Add(fieldVal);
                            }

                        }
                        string sqlWhere = sqlFieldWhere.Substring(0, sqlFieldWhere.Length - 3);

                        //   if it's empty, it means that no item number, nothing needs to be changed because item # is must have 
                        if (!String.IsNullOrEmpty(fieldLastColVal))
                        {

                            string strsql = "UPDATE " + tableName + sqlFieldSet + sqlWhere;
                            cmd = new SqlCommand(strsql, conn);
                            AddParam(cmd, "@SetValue", setFieldVal);
                            for (int k = 0; k < whereFieldVals.Count; k++)
                                AddParam(cmd, "@w" + k, whereFieldVals[k]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show("Error: SQL_updateSQ " + ex);
            }
        }// SQL_updateSingleField_fromDGV_toSQL

        public void SQL_deleteSQL_allDateNotMatch(SqlConnection CONN, string tableName, string date)
        {
            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    // delete all the record which doesn't have "date" parameter passed
                    SqlCommand CMDD = new SqlCommand("DELETE FROM " + tableName + " WHERE (Date != @Date)", CONN);
                    AddParam(CMDD, "@Date", date);
                    CMDD.ExecuteNonQuery();
                }
            }
            catch
            {
                throw;
            }
        }// SQL_deleteSQL_allDateNotMatch

        public int SQL_dbGetHighestOrderNumerFromSQL(SqlConnection CONN, string tableName)
        {
            // Returns the OrderNumber of a row holding the column's maximum. It gives -1 when the
            // table is empty, the connection is closed or anything fails. Failures are written to
            // the console instead of a message box.
            int ret = -1;

            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    // The database takes MAX using the column's own type, and the outer query
                    // returns every row equal to that maximum; only the first is read.
                    SqlCommand cmd = new SqlCommand("SELECT OrderNumber FROM " + tableName + " WHERE OrderNumber = (SELECT MAX(OrderNumber) FROM " + tableName + " );", CONN);

                    // Execute the SQL Query and Get the Data reader which hold the result of SQL Query
                    using (SqlDataReader DREAD = cmd.ExecuteReader())
                    {
                        if (DREAD.Read())
                        {
                            // Convert.ToInt32 accepts surrounding spaces, so space-padded CHAR
                            // text such as "12   " still converts to 12.
                            ret = Convert.ToInt32(DREAD.GetValue(0).ToString()); //Setting the highest number which is Total number
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(" Read the highest from database " + ex);
            }
            return ret;
        } // SQL_dbGetHighestOrderNumerFromSQL


        // **********  returns ordernumber of the set ticket number and wanted ordernumber
        public string get_orderNumberFromTicketNumber_ofOrder(dirPathDef dirPath, string orderDate, int tickeNumber)
        {

            // Opens its own connection to the ticket log file in dirPath.todayTicketFileDirPath,
            // queries Global.TodayTicketLogTable and closes it again, so callers need no
            // connection. Returns "-1" when the ticket isn't found.
            SqlConnection TicketInfo_CONN = SQL_dbConnectAndOpen(dirPath.todayTicketFileDirPath, Global.TodayTicketLogFileName);

            string retOrderNumber = SQL_getOrderNumber_From_TicketNumber_fromSQL(TicketInfo_CONN, Global.TodayTicketLogTable, orderDate, tickeNumber.ToString());

            SQL_dbClose(TicketInfo_CONN);
            return retOrderNumber;
        }// get_orderNumberFromTicketNumber_ofOrder

        // **********  returns the highest ticket number of the passed in database date string
        public int get_theHighestTicketNumber_ofOrder(dirPathDef dirPath, string orderDate)
        {

            // Uses the same open, query, close pattern; -1 means the date has no rows.
            SqlConnection TicketInfo_CONN = SQL_dbConnectAndOpen(dirPath.todayTicketFileDirPath, Global.TodayTicketLogFileName);

            int ret = SQL_getTheHighestTicketNumber_fromSQL(TicketInfo_CONN, Global.TodayTicketLogTable, orderDate);

            SQL_dbClose(TicketInfo_CONN);
            return ret;
        }// get_theHighestTicketNumber_ofOrder

        public string get_theOrderType_of_the_HighestTicketNumber(dirPathDef dirPath, string orderDate)
        {

            // Uses the same open, query, close pattern; an empty string means the date has no
            // rows.
            SqlConnection TicketInfo_CONN = SQL_dbConnectAndOpen(dirPath.todayTicketFileDirPath, Global.TodayTicketLogFileName);

            string strRet = SQL_get_theOrderType_of_the_HighestTicketNumber_fromSQL(TicketInfo_CONN, Global.TodayTicketLogTable, orderDate);

            SQL_dbClose(TicketInfo_CONN);
            return strRet;
        }// get_theOrderType_of_the_HighestTicketNumber

        public int get_theHeighestOrderNumber_of_the_OrderType(dirPathDef dirPath, string orderDate, string orderType)
        {

            // -1 stays the result when the query returned "" after an error, and "-1" from an
            // order type with no rows also converts to -1. A value above 32767 makes
            // Convert.ToInt16 throw out of this method, which has no catch.
            int iRet = -1;

            SqlConnection TicketInfo_CONN = SQL_dbConnectAndOpen(dirPath.todayTicketFileDirPath, Global.TodayTicketLogFileName);

            string strRet = SQL_get_theHighestOrderNumber_Ofthe_OrderType_fromSQL(TicketInfo_CONN, Global.TodayTicketLogTable, orderDate, orderType);

            SQL_dbClose(TicketInfo_CONN);

            if (!String.IsNullOrEmpty(strRet))
                iRet = System.Convert.ToInt16(strRet);

            return iRet;
        }// get_theHeighestOrderNumber_of_the_OrderType

    }
}
