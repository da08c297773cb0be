/*
 * Keeps one day's customer check-ins in a SQL Server table of fixed-width text columns. It moves
 * rows between that table, a singleDayCustomerRecDef record and a DataGridView row. Connections
 * come from SQL_dbCommon for the file named by Global.CheckInSingleCustomerFileName. Table
 * creation and drop use the CONN_customer field, while the read and write methods take a
 * connection argument. SQL_updateCust looks a customer up by phone and either inserts a new row or
 * rewrites the existing one, so Phone serves as the row key. Most methods catch their own errors
 * and report them on the console or in a message box instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POSRest
{
    internal class SQL_dbDailyCustomer
    {
        private SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
        private Global Global = new Global();
        private DGV_utilities DGV_utilities = new DGV_utilities();
        private Utilities Utilities = new Utilities();

        /// <summary>
        /// The cmd and sql fields are shared by every method, and each call overwrites them.
        /// </summary>
        private SqlCommand cmd;
        private string sql;

        /// <summary>
        /// SQL_dbCustomerCheckAndCreateTable sets this field. Both SQL_dbCustomerCreateTable
        /// overloads and SQL_dbCustomerDropTable use it, so it must be open when they run.
        /// </summary>
        public SqlConnection CONN_customer;
        private const int MAX_LEN = 50;

        /// <summary>
        /// Opens the customer database in dir, creates tableName if it does not exist yet, then
        /// closes the connection.
        /// </summary>
        public void SQL_dbCustomerCheckAndCreateTable(string tableName, string dir)
        {
            try
            {
                CONN_customer = SQL_dbConnectAndOpen(dir);
                // Check if need to create table
                if (CONN_customer.State == ConnectionState.Open)                                       // SQL table
                {
                    // The table is only created when the existence check through SQL_dbCommon
                    // reports it absent, so calling this again on an existing table changes
                    // nothing.
                    if (!SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_customer))
                    {
                        SQL_dbCustomerCreateTable(tableName);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: SQL_dbCustomerCheckAndCreateTable " + ex);
            }
            // The close sits after the try/catch, so it runs even when a step above threw and the
            // error was only logged.
            SQL_dbClose(CONN_customer);
        }
        /// <summary>
        /// Builds a table of eleven CHAR(100) columns, with the same names the insert statement
        /// lists. CHAR is fixed width, so stored values come back padded with trailing spaces to
        /// 100 characters. The method returns true on success and false after showing a
        /// SqlException's message; other exception types are not caught here.
        /// </summary>
        public Boolean SQL_dbCustomerCreateTable(string tableName)
        {
            Boolean res = false;
            try
            {
                sql = "CREATE TABLE " + tableName +
                        "(Name CHAR(100), " +
                        "Phone CHAR(100), " +
                        "ServiceDate CHAR(100), " +
                        "ServiceTime CHAR(100), " +
                        "ServiceType CHAR(100), " +
                        "ServiceName CHAR(100), " +
                        "Count CHAR(100), " +
                        "HasDiscount CHAR(100), " +
                        "HasAppointment CHAR(100), " +
                        "AgreePolicy CHAR(100), " +
                        "ServiceStatus CHAR(100), " +
                        ")";
                cmd = new SqlCommand(sql, CONN_customer);
                cmd.ExecuteNonQuery();
                res = true;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message.ToString());
                res = false;
            }
            return res;
        }
        /// <summary>
        /// Takes the column names from the first nine grid columns in order, because i++ steps i
        /// from 0 to 8. A grid with fewer than nine columns makes the indexer throw an
        /// ArgumentOutOfRangeException, which this catch (SqlException only) does not handle.
        /// </summary>
        public Boolean SQL_dbCustomerCreateTable(string tableName, DataGridView DGV)
        {
            Boolean res = false;
            try
            {
                int i = 0;
                sql = "CREATE TABLE " + tableName +
                        "(" + DGV.Columns[i++].Name.ToString() + " CHAR(100), " +
                        DGV.Columns[i++].Name.ToString() + " CHAR(100), " +
                        DGV.Columns[i++].Name.ToString() + " CHAR(100), " +
                        DGV.Columns[i++].Name.ToString() + " CHAR(100), " +
                        DGV.Columns[i++].Name.ToString() + " CHAR(100), " +
                        DGV.Columns[i++].Name.ToString() + " CHAR(100), " +
                        DGV.Columns[i++].Name.ToString() + " CHAR(100), " +
                        DGV.Columns[i++].Name.ToString() + " CHAR(100), " +
                        DGV.Columns[i++].Name.ToString() + " CHAR(100), " +
                        ")";
                cmd = new SqlCommand(sql, CONN_customer);
                cmd.ExecuteNonQuery();
                res = true;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message.ToString());
                res = false;
            }
            return res;
        }
        public Boolean SQL_dbCustomerDropTable(string tableName)
        {
            Boolean res = false;
            sql = "DROP TABLE " + tableName;
            // The command is built outside the try, so only errors raised while executing the DROP
            // are turned into a message box and a false result.
            cmd = new SqlCommand(sql, CONN_customer);

            try
            {
                cmd.ExecuteNonQuery();
                res = true;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message.ToString());
                res = false;
            }
            return res;
        }
        public SqlConnection SQL_dbConnectAndOpen(string dir)
        {
            // Always opens the customer database file named in Global; only the directory varies.
            return (SQL_dbCommon.SQL_dbConnectAndOpen(dir, Global.CheckInSingleCustomerFileName));
        }
        public void SQL_dbClose(SqlConnection CONN)
        {
            SQL_dbCommon.SQL_dbClose(CONN);
        }
        /// <summary>
        /// Returns 0 both for an empty table and after a logged error, so a caller cannot tell the
        /// two apart from the result.
        /// </summary>
        public int SQL_dbCustomerGetTableRowCount(string tablename, SqlConnection CONN)
        {
            int rowCount = 0;
            try
            {
                // count how many rows in DB
                sql = string.Format("SELECT COUNT(*) FROM {0}", tablename);
                cmd = new SqlCommand(sql, CONN);
                // COUNT(*) comes back from ExecuteScalar as a boxed int, which the cast unboxes.
                rowCount = (int)cmd.ExecuteScalar();
                return rowCount;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: SQL_dbCustomerGetTableRowCount " + ex);
            }
            return rowCount;
        }
        // SQL update customer with DataGridView data
        public void SQL_updateSQL(SqlConnection conn, string tableName, DataGridViewRow dgvr)
        {
            try
            {
                // Nothing is written, and nothing is reported, when the connection is not open or
                // the table is missing.
                if (conn.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, conn))                                           // SQL table
                {
                    // The phone from the grid row selects the rows to change; a null cell Value
                    // makes ToString throw, which the catch below shows in a message box.
                    string phone = dgvr.Cells["Phone"].Value.ToString().Trim();
                    // Every row whose Phone matches is rewritten. This grid-based update leaves
                    // Phone, HasAppointment and AgreePolicy unchanged.
                    sql = "UPDATE " + tableName +
                    " SET " +
                    "Name = @Name, " +
                    "ServiceDate = @ServiceDate, " +
                    "ServiceType = @ServiceType, " +
                    "ServiceName = @ServiceName, " +
                    "ServiceTime = @ServiceTime, " +
                    "Count = @Count, " +
                    "hasDiscount = @HasDiscount, " +
                    "ServiceStatus = @ServiceStatus " +
                    "WHERE Phone = @Phone;";
                    cmd = new SqlCommand(sql, conn);
                    cmd.Parameters.AddWithValue("@Name", dgvr.Cells["Name"].Value.ToString().Trim());
                    cmd.Parameters.AddWithValue("@ServiceDate", dgvr.Cells["ServiceDate"].Value.ToString().Trim());
                    cmd.Parameters.AddWithValue("@ServiceType", dgvr.Cells["ServiceType"].Value.ToString().Trim());
                    cmd.Parameters.AddWithValue("@ServiceName", dgvr.Cells["ServiceName"].Value.ToString().Trim());
                    cmd.Parameters.AddWithValue("@ServiceTime", dgvr.Cells["ServiceTime"].Value.ToString().Trim());
                    cmd.Parameters.AddWithValue("@Count", dgvr.Cells["Count"].Value.ToString().Trim());
                    cmd.Parameters.AddWithValue("@HasDiscount", dgvr.Cells["hasDiscount"].Value.ToString().Trim());
                    cmd.Parameters.AddWithValue("@ServiceStatus", dgvr.Cells["ServiceStatus"].Value.ToString().Trim());
                    cmd.Parameters.AddWithValue("@Phone", phone);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: SQL_updateSQ " + ex);
            }
        }
        public void SQL_insertARowToSQL(SqlConnection conn, singleDayCustomerRecDef rw, string tableName)
        {
            try
            {
                // The row is only inserted when the connection is open and the table exists;
                // otherwise the call does nothing.
                if (conn.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, conn))               // SQL table
                {
                    int rowCount = SQL_dbCustomerGetTableRowCount(tableName, conn);
                    string fieldNmaes = "Name,Phone,ServiceDate,ServiceTime,ServiceType,ServiceName,Count,HasDiscount,HasAppointment,AgreePolicy,ServiceStatus";
                    string field = "INSERT INTO " + tableName + "(" + fieldNmaes + ")";
                    // A new check-in always starts as "Waiting", whatever status the record
                    // carried.
                    rw.ServiceStatus = "Waiting";
                    // The time uses a 12-hour clock, so 2:05 in the afternoon becomes "02:05 PM".
                    // It is written back into rw.ServiceTime before being sent.
                    string time = DateTime.Now.ToString("hh:mm tt");
                    rw.ServiceTime = time;
                    string values = " @Name, @Phone, @ServiceDate, @ServiceTime, @ServiceType, @ServiceName, @Count, @HasDiscount, @HasAppointment, @AgreePolicy, @ServiceStatus";
                    sql = field + "VALUES (" + values + ");";
                    cmd = new SqlCommand(sql, conn);
                    cmd.Parameters.AddWithValue("@Name", rw.Name.Trim());
                    cmd.Parameters.AddWithValue("@Phone", rw.Phone.Trim());
                    cmd.Parameters.AddWithValue("@ServiceDate", rw.ServiceDate.Trim());
                    cmd.Parameters.AddWithValue("@ServiceTime", rw.ServiceTime.Trim());
                    cmd.Parameters.AddWithValue("@ServiceType", rw.ServiceType.Trim());
                    cmd.Parameters.AddWithValue("@ServiceName", rw.ServiceName.Trim());
                    cmd.Parameters.AddWithValue("@Count", rw.Count);
                    // The record's HasDiscountToday value is stored in the HasDiscount column.
                    cmd.Parameters.AddWithValue("@HasDiscount", rw.HasDiscountToday.Trim());
                    cmd.Parameters.AddWithValue("@HasAppointment", rw.HasAppointment.Trim());
                    cmd.Parameters.AddWithValue("@AgreePolicy", rw.AgreePolicy.Trim());
                    cmd.Parameters.AddWithValue("@ServiceStatus", rw.ServiceStatus.Trim());
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Insert failures are both shown to the user and written to the console, and are
                // not rethrown.
                MessageBox.Show("SQL_insertARowToSQL error " + ex);
                Console.WriteLine("Error: SQL_insertARowToSQL " + ex);
            }
        }
        /// <summary>
        /// Does an insert-or-update keyed on phone. The lookup returns a DataSet with no tables
        /// when no row matches, and also after a lookup error it logged itself; both cases lead to
        /// an insert.
        /// </summary>
        public void SQL_updateCust(SqlConnection CONN, string tableName, singleDayCustomerRecDef rw)
        {

            DataSet DS = SQL_readSingleSQLRowIfPhoneMatched(CONN, tableName, rw.Phone);
            int count = DS.Tables.Count;
            if (count == 0)             // doesn't have the phone row
            {
                SQL_insertARowToSQL(CONN, rw, tableName);
                return;
            }
            // The stored phone replaces the record's, padded to the CHAR width; the update trims
            // it again before using it in the WHERE clause.
            rw.Phone = DS.Tables[0].Rows[0]["Phone"].ToString();
            string today = DateTime.Now.ToString("MM/d/yyyy");
            string hisDate1 = DS.Tables[0].Rows[0]["ServiceDate"].ToString().Trim();
            // Unlike the insert path, this update keeps the ServiceTime and ServiceStatus already
            // set in rw rather than stamping new ones.
            SQL_updateSQL(CONN, rw, tableName);
        }
        /// <summary>
        /// Rewrites every non-key column of the rows matching rw.Phone, including HasAppointment
        /// and AgreePolicy, which the grid-based overload leaves alone.
        /// </summary>
        public void SQL_updateSQL(SqlConnection conn, singleDayCustomerRecDef rw, string tableName)
        {
            try
            {
                if (conn.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, conn))                                           // SQL table
                {
                    sql = "UPDATE " + tableName +
                            " SET " +
                            "Name = @Name, " +
                            "ServiceDate = @ServiceDate, " +
                            "ServiceType = @ServiceType, " +
                            "ServiceName = @ServiceName, " +
                            "ServiceTime = @ServiceTime, " +
                            "ServiceStatus = @ServiceStatus, " +
                            "HasDiscount = @HasDiscount, " +
                            "HasAppointment = @HasAppointment, " +
                            "AgreePolicy = @AgreePolicy, " +
                            "Count = @Count " +
                            "WHERE Phone = @Phone;";
                    cmd = new SqlCommand(sql, conn);
                    cmd.Parameters.AddWithValue("@Name", rw.Name.Trim());
                    cmd.Parameters.AddWithValue("@ServiceDate", rw.ServiceDate.Trim());
                    cmd.Parameters.AddWithValue("@ServiceType", rw.ServiceType.Trim());
                    cmd.Parameters.AddWithValue("@ServiceName", rw.ServiceName.ToString().Trim());
                    cmd.Parameters.AddWithValue("@ServiceTime", rw.ServiceTime.ToString().Trim());
                    cmd.Parameters.AddWithValue("@ServiceStatus", rw.ServiceStatus.ToString().Trim());
                    cmd.Parameters.AddWithValue("@HasDiscount", rw.HasDiscountToday.ToString().Trim());
                    cmd.Parameters.AddWithValue("@HasAppointment", rw.HasAppointment.ToString().Trim());
                    cmd.Parameters.AddWithValue("@AgreePolicy", rw.AgreePolicy.ToString().Trim());
                    // Count is trimmed as text, so the record holds it as a string.
                    cmd.Parameters.AddWithValue("@Count", rw.Count.Trim());
                    cmd.Parameters.AddWithValue("@Phone", rw.Phone.Trim());
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: SQL_updateSQ " + ex);
            }
        }
        /// <summary>
        /// Has no try/catch, so SQL errors reach the caller; SQL_readSingleSQLRowIfPhoneMatched
        /// catches them for its own use. A null phone is sent as an empty string.
        /// </summary>
        public int SQL_dbTableRowCountBaseOnPhoneMatched(string tableName, SqlConnection CONN, string phone)
        {
            // count how many rows in DB
            sql = string.Format("SELECT COUNT(*) FROM {0}", tableName + " WHERE Phone = @Phone");
            cmd = new SqlCommand(sql, CONN);
            cmd.Parameters.AddWithValue("@Phone", phone ?? "");
            return (int)cmd.ExecuteScalar();
        }
        public DataSet SQL_readSingleSQLRowIfPhoneMatched(SqlConnection CONN, string tableName, string phone)
        {
            DataSet DS = new DataSet();
            try
            {
                // Counting first means Fill only runs when at least one row matches. Without a
                // match the DataSet stays without tables, which is what SQL_updateCust tests.
                if (CONN.State == ConnectionState.Open && SQL_dbTableRowCountBaseOnPhoneMatched(tableName, CONN, phone) > 0)
                {
                    SqlDataAdapter DA = new SqlDataAdapter("select * from " + tableName + " WHERE Phone = @Phone", CONN);
                    DA.SelectCommand.Parameters.AddWithValue("@Phone", phone ?? "");
                    // Fill names the resulting table after tableName and loads every matching row,
                    // not just one.
                    DA.Fill(DS, tableName);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: SQL_readSingleSQLRowIfPhoneMatched " + ex);
            }
            return DS;
        }
        /// <summary>
        /// Returns -1 when the connection is not open, the table is missing or the query failed;
        /// otherwise it returns the number of rows whose fieldName column equals value.
        /// </summary>
        public int SQL_countSpecificFieldSQL(SqlConnection CONN, string tableName, string fieldName, string value)
        {
            int res = -1;
            try
            {
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))             // SQL table
                {
                    // count how many rows in DB
                    sql = string.Format("SELECT COUNT(*) FROM {0}", tableName + " WHERE " + fieldName + " = @Value");
                    cmd = new SqlCommand(sql, CONN);
                    cmd.Parameters.AddWithValue("@Value", value ?? "");
                    res = (int)cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return res;
        }
        /// <summary>
        /// Returns null when the connection is closed, the table is absent or an error was shown.
        /// Otherwise it returns the rows whose ServiceDate text equals date exactly, so the
        /// caller's date format must match the stored one.
        /// </summary>
        public System.Data.DataTable SQL_getMatchDateDateFromSQL(SqlConnection CONN, string tableName, string date)
        {
            System.Data.DataTable dtbl = null;
            try
            {
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))             // SQL table
                {
                    // count how many rows in DB
                    int val = SQL_countSpecificFieldSQL(CONN, tableName, "ServiceDate", date);
                    dtbl = new System.Data.DataTable();
                    SqlDataAdapter DA = new SqlDataAdapter("select * from " + tableName + " WHERE ServiceDate = @ServiceDate", CONN);
                    DA.SelectCommand.Parameters.AddWithValue("@ServiceDate", date ?? "");
                    DataSet DS = new DataSet();
                    DA.Fill(DS, tableName);
                    // Fill creates the table named tableName even when no row matches, so a
                    // successful call yields an empty table, not null.
                    dtbl = DS.Tables[tableName];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
            return dtbl;
        }
    }
}
