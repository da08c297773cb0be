/*
 * Stores e-mail messages as nine CHAR(250) text columns in the database file named by
 * Global.EmailFileName, and copies them to and from a DataTable. SQL_emailEntry is the load path:
 * it makes sure the file and table exist, then merges every stored row into the caller's table.
 * SQL_saveEmailFrom_dtToSQL is the save path: it clears the table and inserts each DataTable row
 * again, field by field. Errors are rethrown to the caller, except in table creation and drop,
 * which show SqlException messages and return false. The shared cmd and sql fields are overwritten
 * by each call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POSRest
{
    internal class SQL_dbEmail
    {
        private SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
        private Global Global = new Global();

        private SqlCommand cmd;
        private string sql;
        /// <summary>
        /// Creates the database file if needed, opens it, creates the table when absent and loads
        /// every row into dt. The CONN argument is replaced by a new connection, and if a step
        /// throws, SQL_dbClose is skipped.
        /// </summary>
        public void SQL_emailEntry(SqlConnection CONN, DataTable dt, string DirPath, string date)
        {
            // The helpers here get the directory with a trailing separator, so "Mail" becomes
            // "Mail\\". SQL_saveEmailFrom_dtToSQL passes its dir on unchanged.
            string dir = DirPath + "\\";
            try
            {
                // The file is created before connecting, and the table is checked before the read,
                // so a first run yields an empty table instead of an error.
                SQL_dbCommon.SQL_dbCheckAndCreateDatabaseFile(dir, Global.EmailFileName);
                CONN = SQL_dbCommon.SQL_dbConnectAndOpen(dir, Global.EmailFileName);
                SQL_dbEmailCheckAndCreateTable(CONN, Global.EmailTable);

                SQL_readAllEmailFromSQLTo_dt(CONN, dt, Global.EmailTable);

                SQL_dbClose(CONN);
            }
            catch
            {
                throw;
            }
        }
        public void SQL_dbEmailCheckAndCreateTable(SqlConnection CONN, string tableName)
        {
            try
            {
                // Check if need to create table
                if (CONN.State == ConnectionState.Open)                                       // SQL table
                {
                    if (!SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))
                    {
                        SQL_dbEmailCreateTable(CONN, tableName);
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Values are stored padded to 250 characters. Text longer than 250 characters, such as a
        /// long Body, makes SQL Server reject the insert.
        /// </summary>
        public Boolean SQL_dbEmailCreateTable(SqlConnection CONN, string tableName)
        {
            Boolean res = false;
            try
            {
                sql = "CREATE TABLE " + tableName +
                        "(ID CHAR(250), " +
                        "MsgType CHAR(250), " +
                        "Folder CHAR(250), " +
                        "EmailFrom CHAR(250), " +
                        "EmailTo CHAR(250), " +
                        "RdDate CHAR(250), " +
                        "RxDate CHAR(250), " +
                        "Subject CHAR(250), " +
                        "Body CHAR(250), " +
                        ")";
                cmd = new SqlCommand(sql, CONN);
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
        public Boolean SQL_dbEmailDropTable(SqlConnection CONN, string tableName)
        {
            Boolean res = false;
            sql = "DROP TABLE " + tableName;
            cmd = new SqlCommand(sql, CONN);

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
            return (SQL_dbCommon.SQL_dbConnectAndOpen(dir, Global.EmailFileName));
        }
        public void SQL_dbClose(SqlConnection CONN)
        {
            SQL_dbCommon.SQL_dbClose(CONN);
        }
        /// <summary>
        /// COUNT(*) arrives from ExecuteScalar as a boxed int; any failure is passed to the caller.
        /// </summary>
        public int SQL_dbEmailGetTableRowCount(string tablename, SqlConnection CONN)
        {
            try
            {
                // count how many rows in DB
                sql = string.Format("SELECT COUNT(*) FROM {0}", tablename);
                cmd = new SqlCommand(sql, CONN);
                return (int)cmd.ExecuteScalar();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Reads only when the connection is open and the table exists; an empty table still gives
        /// dt its columns. Otherwise dt is left untouched.
        /// </summary>
        public void SQL_readAllEmailFromSQLTo_dt(SqlConnection CONN, DataTable dt, string tableName)
        {
            try
            {
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))
                {
                    SqlDataAdapter DA = new SqlDataAdapter("select * from " + tableName, CONN);
                    DataSet DS = new DataSet();
                    DA.Fill(DS, tableName);
                    // Merge appends the rows and adds any columns dt lacks. Unless dt has a
                    // primary key, reading twice into the same dt duplicates every row.
                    dt.Merge(DS.Tables[tableName]);
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Gives 0 when the connection is closed or the table is missing, which an empty table also
        /// gives.
        /// </summary>
        public int SQL_countEmailInSQL(SqlConnection CONN, string tableName)
        {
            try
            {
                int cnt = 0;
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))
                {
                    cnt = SQL_dbEmailGetTableRowCount(tableName, CONN);
                }
                return (cnt);
            }
            catch
            {
                throw;
            }
        }
        public void SQL_readSelectedDateEmailFromSQLTo_dt(SqlConnection CONN, DataTable dt, string tableName, string date)
        {
            try
            {
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))
                {
                    // An e-mail's date is its received date, RxDate.
                    SqlDataAdapter DA = new SqlDataAdapter("select * from " + tableName + " WHERE RxDate = @Date", CONN);
                    // The match is an exact text comparison, so date must be written the way
                    // RxDate was stored. Null is sent as an empty string.
                    DA.SelectCommand.Parameters.AddWithValue("@Date", date ?? "");
                    DataSet DS = new DataSet();
                    DA.Fill(DS, tableName);
                    dt.Merge(DS.Tables[tableName]);
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Opens its own connection from dir and closes it after the save; the CONN argument is
        /// only used as a local.
        /// </summary>
        public void SQL_saveEmailFrom_dtToSQL(SqlConnection CONN, string dir, DataTable dt, string tableName)
        {
            try
            {
                CONN = SQL_dbConnectAndOpen(dir);
                // If the connection is not open or the table is missing, nothing is saved, but the
                // connection is still closed.
                if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))               // SQL table
                {
                    // dt holds the whole list: it replaces the stored rows.
                    new SqlCommand("DELETE FROM " + tableName, CONN).ExecuteNonQuery();
                    int rowCount = dt.Rows.Count;
                    int colCount = dt.Columns.Count;

                    // Get the field names from the DataTable
                    string fieldNames = "";
                    SqlCommandBuilder builder = new SqlCommandBuilder();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // QuoteIdentifier wraps each name in brackets, so "Subject" becomes
                        // "[Subject]". dt's column names must match the table's columns.
                        string ColumnName = builder.QuoteIdentifier(dt.Columns[i].ColumnName);
                        if (i < dt.Columns.Count - 1)               // Don't add comma if it is the last field
                        {
                            fieldNames = fieldNames + ColumnName + ",";
                        }
                        else
                            fieldNames += ColumnName;
                    }
                    string field = "INSERT INTO " + tableName + "(" + fieldNames + ")";

                    for (int row = 0; row < rowCount; row++)
                    {
                        string rowValsStr = "";
                        // Builds one placeholder per column, so three columns give "@v0, @v1,
                        // @v2". The same names are bound below.
                        for (int col = 0; col < colCount; col++)
                        {
                            if (col < colCount - 1)               // Don't add comma if it is the last field
                            {
                                rowValsStr = rowValsStr + "@v" + col + ", ";
                            }
                            else
                                rowValsStr = rowValsStr + "@v" + col;
                        }
                        sql = field + "VALUES (" + rowValsStr + ")";
                        cmd = new SqlCommand(sql, CONN);
                        for (int col = 0; col < colCount; col++)
                        {
                            // Convert.ToString turns DBNull cells into empty strings, and Trim
                            // removes the CHAR padding picked up when the rows were read.
                            cmd.Parameters.AddWithValue("@v" + col, Convert.ToString(dt.Rows[row][col]).Trim());
                        }
                        // Each row runs as its own INSERT. If one throws, the delete and the rows
                        // already inserted remain in the table, and the exception leaves through
                        // the rethrow before SQL_dbClose runs.
                        cmd.ExecuteNonQuery();
                    }
                }
                SQL_dbClose(CONN);
            }
            catch
            {
                throw;
            }
        }

    }
}
