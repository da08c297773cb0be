/*
 * Manages a LocalDB database kept as a file on disk, identified by a directory and a file name. It
 * creates that file when it is absent and opens or closes connections to it. The other methods run
 * table-level SQL on a connection the caller passes in: checking whether a table exists, creating,
 * dropping, counting, deleting rows and listing tables. The usual order is SQL_dbConnectAndOpen,
 * then the table methods, then SQL_dbClose. Failures are handled three ways: some methods show a
 * MessageBox and return false, some swallow the error, and others rethrow it to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace POSRest
{
    class SQL_dbCommon
    {
        public void SQL_dbCheckAndCreateDatabaseFile(string Dir, string dbFileName)
        {
            string provider = @"Data Source = (LocalDB)\MSSQLLocalDB";
            string AttachDbFilename = "AttachDbFilename = " + Dir;
            // Dir and dbFileName are joined with no separator, so Dir must end with one; for
            // example "C:\data\" plus "sales.mdf" gives AttachDbFilename = C:\data\sales.mdf.
            string connectString = provider + ";" + AttachDbFilename + dbFileName + "; Integrated Security = SSPI; Connection Timeout = 100; User Instance = false";
            string dbLogFileName = dbFileName.Split('.')[0] + "_log.ldf";

            try
            {
                if (!Directory.Exists(Dir))   // if it doesn't exist, create
                    Directory.CreateDirectory(Dir);

                // Builds the same joined path as the connection string, so the existence test and
                // the attach path always point at one file.
                if (!File.Exists(Dir + dbFileName))   // if it doesn't exist, create
                {
                    // Database.Create builds the database at the AttachDbFilename path; only
                    // SqlException is caught below, so directory or IO errors reach the caller.
                    using (EFSampleContext SampleDb = new EFSampleContext(connectString))
                    {
                        // Create new database/file along with any tables in modal
                        SampleDb.Database.Create();
                    }
                }
            }
            catch (SqlException e)
            {
                MessageBox.Show("Error in function SQL_dbCheckAndCreateDatabaseFile " + dbFileName + ":\n\r" + e.Message);
            }
        }
        public SqlConnection SQL_dbConnectAndOpen(string Dir, string dbFileName)
        {
            SqlConnection CONN = null;
            string provider = @"Data Source = (LocalDB)\MSSQLLocalDB";
            string AttachDbFilename = "AttachDbFilename = " + Dir ;
            string connectString = provider + ";" + AttachDbFilename + dbFileName + "; Integrated Security = SSPI; Connection Timeout = 100; User Instance = false";
            string DBPathandFileName = AttachDbFilename + dbFileName;

            try
            {
                // The connection is assigned before Open, so if Open throws, the returned object
                // is a non-null but closed connection; callers should check State rather than
                // null.
                CONN = new SqlConnection(connectString);     // using the new convention of having the information anywhere the system wants
                if (CONN.State == ConnectionState.Closed)
                    CONN.Open();                              // this is how you open the database
                else
                    CONN = null;
            }
            catch (SqlException e)
            {
                MessageBox.Show("Error in function SQL_dbConnectAndOpen of dir and file " + DBPathandFileName + ":\n\r" + e.Message);
            }
            return CONN;
        }
        public bool SQL_dbCheckTableExist(string TableName, SqlConnection conn)
        {
            bool isTableExist = false;
            string sqlCommand = "SELECT count(*) as IsExists FROM dbo.sysobjects where id = object_id(@tableName)";
            try
            {
                SqlCommand command = new SqlCommand(sqlCommand, conn);
                // object_id yields NULL for an unknown name, so the count is 0 and the result is
                // false; a matching table gives 1.
                command.Parameters.AddWithValue("@tableName", "[dbo].[" + TableName + "]");
                if ((int)command.ExecuteScalar() == 1)
                    isTableExist = true;
                else
                    isTableExist = false;
            }
            catch (Exception) {; }

            return isTableExist;
        }
        public void SQL_dbClose(SqlConnection conn)
        {
            try
            {
                // A null conn throws inside the try and is swallowed by the empty catch.
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
            catch (Exception) {; }
        }

        public bool SQL_dbDropTable(string tableName, SqlConnection CONN)
        {
            SqlCommand cmd;
            bool dataBaseExists = false;

            cmd = new SqlCommand("DROP TABLE " + tableName, CONN);
            try
            {                                                 // the try is there just in case the user pressed the test button twice in a row (you can only use Create table once)
                cmd.ExecuteNonQuery();                        // this is how you use a table

                // True means the DROP succeeded; a SqlException such as a missing table shows the
                // message and returns false.
                dataBaseExists = true;                        // the error boolean for optic to know there was an error
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message.ToString());
                dataBaseExists = false;
            }

            return dataBaseExists;
        }

        public int SQL_dbTableAllRowCount(string tableName, SqlConnection CONN)
        {
            int X;
            // rows count of the created table 

            string sql = string.Format("SELECT COUNT(*) FROM {0}", tableName);
            // tableName is placed into the SQL text exactly as given, so it must be a valid table
            // name.
            X = (int)new SqlCommand(sql, CONN).ExecuteScalar();
            return X;
        }

        public int SQL_dbTableRowCountBaseOnField(string tableName, SqlConnection CONN, string date)
        {
            int X;
            // rows count of the created table 

            string sql = tableName + " WHERE date = @date";
            string sqlCommand = string.Format("SELECT COUNT(*) FROM {0}", sql);
            SqlCommand command = new SqlCommand(sqlCommand, CONN);
            // A null date is sent as "", so only rows whose date equals the empty string are
            // counted.
            command.Parameters.AddWithValue("@date", date ?? "");
            X = (int)command.ExecuteScalar();
            return X;
        }
        public void SQL_deleteAllRowsInTableOfSQL(SqlConnection CONN, string tableName)
        {
            try
            {
                // Does nothing when the connection is not open; SQL errors propagate to the
                // caller.
                if (CONN.State == ConnectionState.Open)
                    new SqlCommand("DELETE FROM " + tableName, CONN).ExecuteNonQuery();
            }
            catch { throw; }
        }

        public void SQL_deleteRowsOfSelectColumnOfSQL(SqlConnection CONN, string tableName, string date)
        {
            try
            {
                if (CONN.State == ConnectionState.Open)
                {
                    SqlCommand command = new SqlCommand("DELETE FROM " + tableName + " WHERE date = @date", CONN);
                    command.Parameters.AddWithValue("@date", date ?? "");
                    command.ExecuteNonQuery();
                }
            }
            catch { throw; }
        }

        public bool SQL_dbCreateTable(SqlConnection CONN, string tableName, string tableHeader)
        {
            bool created = false;

            // tableHeader is the column list, e.g. "name CHAR(250), qty CHAR(250)" gives CREATE
            // TABLE t(name CHAR(250), qty CHAR(250)).
            string sql = "CREATE TABLE " + tableName + "(";
            sql += tableHeader + ")";

            try
            {
                (new SqlCommand(sql, CONN)).ExecuteNonQuery();
                created = true;
            }
            catch (SqlException e)          // in case the user wants to create the same table twice, there will be an error
            {
                MessageBox.Show(e.Message.ToString());       // You can create only one table with the same name
                created = false;
            }

            return created;
        }
        public string[] GetAllTables(SqlConnection connection)
        {
            try
            {
                List<string> tables = new List<string>();

                // sys.Tables covers the user tables of the database the connection is attached to.
                string query = "SELECT name FROM sys.Tables";

                SqlCommand command = new SqlCommand(query, connection);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        tables.Add(reader["name"].ToString());
                    }
                }
                return tables.ToArray();
            }
            catch { throw; }
        }
        public bool IfFileExist(string pathAndFileName)
        {
            bool isExist = false;
            // Test if it exists
            if (File.Exists(pathAndFileName))
            {
                isExist = true;
            }
            return isExist;
        }
        public bool isDBFileAvailable(string dir, string fileName)
        {
            bool dbAvailable = false;
            string dbFileNameAndPath = dir + fileName;
            if (IfFileExist(dbFileNameAndPath))
            {
                dbAvailable = true;
            }
            return dbAvailable;                                     // db file available
        }
        public bool isDatabaseEmpty(string dir, string fileName, string tableName)
        {
            // Despite its name, returns true when the table has at least one row; e.g. 3 rows
            // gives true and 0 rows gives false. It opens and closes its own connection.
            bool databaseNotEmpty = true;
            SqlConnection CONN;
            CONN = SQL_dbConnectAndOpen(dir, fileName);
            int dbCounter = SQL_dbTableAllRowCount(tableName, CONN);
            SQL_dbClose(CONN);

            if (dbCounter == 0)
            {
                databaseNotEmpty = false;                             //db is empty
            }
            return databaseNotEmpty;
        }
        public bool isDBFileAvailableAndIsNotEmpty(string dir, string tableName, string fileName)
        {
            bool dbFileAvailable = false;
            // The && skips the row count when the file is missing, so no connection is attempted;
            // note the argument order differs from isDatabaseEmpty.
            if ((isDBFileAvailable(dir, fileName)) && (isDatabaseEmpty(dir, fileName, tableName)))
            {
                dbFileAvailable = true;
            }
            return dbFileAvailable;
        }
        public bool isDGVEmpty(System.Windows.Forms.DataGridView DGV)
        {
            bool notEmpty = false;
            // RowCount includes the new-row placeholder when the grid allows adding rows, so such
            // a grid is never reported empty.
            if(DGV.RowCount > 0)
            {
                notEmpty = true;     // db file not empty
            }
            return notEmpty;
        }
    }
}
