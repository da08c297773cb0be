using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Reads and writes the expense table in the file named by Global.ExpenseFileName. Callers must
    /// open CONN_expense first, except for SQL_saveExpenseFromDGVToSQL, which opens and closes it
    /// itself.
    /// </summary>
    class SQL_dbExpense
    {
        SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
        Global Global = new Global();

        private SqlCommand cmd;
        String sql;
        public SqlConnection CONN_expense;

        /// <summary>
        /// Does nothing when CONN_expense is not open or the table already exists.
        /// </summary>
        public void SQL_dbExpensecheckAndCreateTable(string tableName, DataGridView DGV)
        {
            try
            {                         // please always rerurn true or false (or anything) to inform the user
                if (CONN_expense.State == ConnectionState.Open)
                {
                    if (!SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_expense))
                    {
                        SQL_dbExpenseCreateDailyDGVTable(tableName, DGV);
                    }
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Column names come from the first four grid columns, each stored as fixed-width
        /// CHAR(250). Values read back therefore carry trailing spaces that the readers trim. A
        /// grid with fewer than four columns throws before any SQL runs.
        /// </summary>
        public bool SQL_dbExpenseCreateDailyDGVTable(string tableName, DataGridView DGV)
        {
            bool created = false;

            try
            {
                int i = 0;
                sql = "CREATE TABLE " + tableName + "(" +
                                    DGV.Columns[i++].Name.ToString() + " CHAR(250), " +
                                    DGV.Columns[i++].Name.ToString() + " CHAR(250), " +
                                    DGV.Columns[i++].Name.ToString() + " CHAR(250), " +
                                    DGV.Columns[i++].Name.ToString() + " CHAR(250), " +
                                                                ")";
                cmd = new SqlCommand(sql, CONN_expense);
                cmd.ExecuteNonQuery();
                created = true;
            }
            catch (SqlException e)          // in case the user wants to create the same table twice, there will be an error
            {
                MessageBox.Show(e.Message.ToString());       // You can create only one table with the same name
                created = false;
            }

            return created;
        }

        /// <summary>
        /// A missing table does not throw: the message is shown and false is returned.
        /// </summary>
        public bool SQL_dbExpenseDropTable(string tableName)
        {
            bool dataBaseExists = false;

            sql = "DROP TABLE " + tableName;
            cmd = new SqlCommand(sql, CONN_expense);
            try
            {                                                 // the try is there just in case the user pressed the test button twice in a row (you can only use Create table once)
                cmd.ExecuteNonQuery();                        // this is how you use a table

                dataBaseExists = true;                        // the error boolean for optic to know there was an error
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message.ToString());
                dataBaseExists = false;
            }

            return dataBaseExists;
        }
        /// <summary>
        /// Can return null, just as SQL_dbCommon.SQL_dbConnectAndOpen does.
        /// </summary>
        public SqlConnection SQL_dbConnectAndOpen(string dir)
        {
            return SQL_dbCommon.SQL_dbConnectAndOpen(dir, Global.ExpenseFileName);
        }

        public void SQL_dbClose(SqlConnection CONN)
        {
            SQL_dbCommon.SQL_dbClose(CONN);
        }

        public int SQL_dbExpenseGetTableRowCount(string tablename, SqlConnection CONN)
        {
            try
            {
                sql = string.Format("SELECT COUNT(*) FROM {0}", tablename);
                cmd = new SqlCommand(sql, CONN);             // command (this should be obvious by now

                return (int)cmd.ExecuteScalar();
            }
            catch { throw; }
        }


        /// <summary>
        /// Rows are written by index starting at 0 and existing rows are not cleared. The grid must
        /// be empty first, or the old rows get overwritten.
        /// </summary>
        public void SQL_displayExpenseFromSQLToDGV(SqlConnection CONN, DataGridView DGV, string tableName)
        {

            try
            {                         // please always rerurn true or false (or anything) to inform the user
                if (CONN.State == ConnectionState.Open)
                {
                    if (SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))
                    {
                        if (SQL_dbExpenseGetTableRowCount(tableName, CONN) > 0)
                        {
                            DataTable dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter("select * from " + tableName + "", CONN);
                            DataSet ds = new DataSet();
                            da.Fill(ds, tableName);
                            dt = ds.Tables[tableName];
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                DGV.Rows.Add();            // I want to add row first or else it will include the blank row in database
                                // and not insert all them records
                                for (int i = 0; i < dt.Columns.Count; i++)
                                {
                                    // Convert.ToString turns DBNull into an empty string. Trim
                                    // removes the CHAR(250) padding.
                                    string tmp = Convert.ToString(dt.Rows[j][i]);
                                    DGV.Rows[j].Cells[i].Value = tmp.Trim();
                                }
                            }
                        }
                    }
                }
            }
            catch { throw; }     // send error to calling function
        }

        /// <summary>
        /// Returns an empty, non-null DataTable when the connection is closed, the table is missing
        /// or it has no rows.
        /// </summary>
        public DataTable SQL_dbReadExpenseFromSQLToDataTable(SqlConnection CONN, string tableName)
        {
            DataTable dt = new DataTable();
            try
            {                         // please always rerurn true or false (or anything) to inform the user
                if (CONN.State == ConnectionState.Open)
                {
                    if (SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))
                    {
                        if (SQL_dbExpenseGetTableRowCount(tableName, CONN) > 0)
                        {
                            SqlDataAdapter da = new SqlDataAdapter("select * from " + tableName + "", CONN);
                            DataSet ds = new DataSet();
                            da.Fill(ds, tableName);
                            dt = ds.Tables[tableName];
                        }
                    }
                }
            }
            catch { throw; }     // send error to calling function
            return dt;
        }

        /// <summary>
        /// Replaces the whole table: drop it, recreate it from the grid columns, then insert the
        /// grid rows. Nothing is written when the table does not already exist.
        /// </summary>
        public void SQL_saveExpenseFromDGVToSQL(string dir, DataGridView DGV, string tableName)
        {
            try
            {
                // I delete the table first, the create it, and then insert all record back to the table
                CONN_expense = SQL_dbConnectAndOpen(dir);             // connect to database
                if (CONN_expense.State == ConnectionState.Open)
                {
                    if (SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_expense))
                    {
                        SQL_dbExpenseDropTable(tableName);
                        SQL_dbExpenseCreateDailyDGVTable(tableName, DGV);

                        int numRows = DGV.RowCount;
                        int numCols = DGV.ColumnCount;

                        string tmpColum = "";
                        string sqlPreparedString;
                        for (int i = 0; i < DGV.ColumnCount; i++)
                        {
                            string tmp = DGV.Columns[i].Name;
                            if (i < DGV.ColumnCount - 1)                // if that is not the last date value
                            {
                                tmpColum += tmp + ",";                  // need to include comma in between
                            }
                            else
                            {
                                tmpColum += tmp;
                            }
                        }
                        // The column list follows grid order. For example, columns A, B, C give
                        // "INSERT INTO t(A,B,C)".
                        sqlPreparedString = "INSERT INTO " + tableName + "(" + tmpColum + ")";

                        // Stops one short of RowCount. On an editable grid the row skipped is the
                        // empty new-row placeholder.
                        for (int x = 0; x < numRows - 1; x++)
                        {
                            string tmp = "";
                            for (int y = 0; y < numCols; y++)
                            {
                                if (y < numCols - 1)
                                {
                                    tmp += "@p" + y + ", ";   // store the coma in each sentnce to prevent having coma at last data!
                                }
                                else
                                {
                                    tmp += "@p" + y;
                                }
                            }
                            // With three columns the statement ends in "VALUES (@p0, @p1, @p2)",
                            // and the cell text goes in only as parameters.
                            sql = sqlPreparedString + " VALUES (" + tmp + ")";
                            cmd = new SqlCommand(sql, CONN_expense);
                            for (int y = 0; y < numCols; y++)
                            {
                                // Every cell must hold a value, because ToString on a null Value
                                // throws.
                                cmd.Parameters.AddWithValue("@p" + y, DGV.Rows[x].Cells[y].Value.ToString().Trim());
                            }
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch { throw; }
            SQL_dbClose(CONN_expense);
        }

        /// <summary>
        /// Returns 0 when CONN_expense is not open or the table is missing.
        /// </summary>
        public int SQL_getTotalRowsCountFromSQL(string tableName)
        {
            try
            {
                int totalRows = 0;
                if (CONN_expense.State == ConnectionState.Open)
                {
                    if (SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_expense))
                    {
                        totalRows = SQL_dbExpenseGetTableRowCount(tableName, CONN_expense);
                    }
                }
                return totalRows;
            }
            catch { throw; }
        }

        public expenseRecDef SQL_getYearlyExpense(SqlConnection CONN, string tableName, string mainDir, DateTime date)
        {
            expenseRecDef record;     

            record.jan_total = 0.0;
            record.feb_total = 0.0;
            record.mar_total = 0.0;
            record.apr_total = 0.0;
            record.may_total = 0.0;
            record.jun_total = 0.0;
            record.jul_total = 0.0;
            record.aug_total = 0.0;
            record.sep_total = 0.0;
            record.oct_total = 0.0;
            record.nov_total = 0.0;
            record.dec_total = 0.0;
            record.year_total = 0.0;
            try
            {
                if (CONN_expense.State == ConnectionState.Open)
                {
                } 
            }
            catch { throw; }
            return record;
        }
    }
}
