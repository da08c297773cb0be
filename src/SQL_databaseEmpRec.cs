/*
 * Moves employee records between a DataGridView, an employeeRecDef array and a SQL Server table
 * opened through SQL_dbCommon with Global.EmpRecFileName. The table has 14 columns taken from the
 * grid by position: an INTEGER primary key, then thirteen CHAR(250) fields. Displaying pads each
 * stored ID to three characters and strips the "id-" prefix from names. Saving rebuilds that
 * prefix, then drops, recreates and refills the table inside one transaction. Check-and-create,
 * create, drop, save and the count by table name use the public CONN_employee field, which only
 * the save method opens itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

//SQL data defintion

namespace POSRest
{
	class SQL_dataBaseEmpRec
	{
		SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
		Global Global = new Global();

		public SqlConnection CONN_employee;
		SqlCommand cmd;
		String sql;

		//==(1) create  a data base table's colums
		public void SQL_dbEmpReccheckAndCreateTable(String tableName, DataGridView DGV)
		{
			// Creates the table only when the connection is open and the table is missing. Any
			// exception is shown in a message box and not rethrown, including the out-of-range
			// error from a grid with fewer than 14 columns.
			try
			{
				if (CONN_employee.State == ConnectionState.Open && !SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_employee))
				{   //table not existed , must create it
					SQL_dbEmpRecCreateTable(tableName, DGV);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error " + ex);
			}
		}
		public bool SQL_dbEmpRecCreateTable(String tableName, DataGridView DGV)
		{
			bool bResult = false;

			try
			{
				int j = 0;

				// The first grid column's HeaderText becomes the primary key and the next thirteen
				// column Names become CHAR(250) fields, so the grid must have at least 14 columns.
				// The table name and the column names are placed directly into the SQL text.
				sql = "CREATE TABLE " + tableName +
				"(" + DGV.Columns[j++].HeaderText.ToString() + " INTEGER CONSTRAINT PKeyMyId PRIMARY KEY," +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), )";

				cmd = new SqlCommand(sql, CONN_employee);
				cmd.ExecuteNonQuery();
				bResult = true;
			}
			catch (SqlException sqlex)
			{
				// Only SqlException is caught; it is reported and turned into false, so callers
				// carry on unless they check the result.
				MessageBox.Show(sqlex.Message.ToString());
				bResult = false;
			}
			return bResult;
		}
		public bool SQL_dbEmpRecDropTable(String tableName)
		{
			bool bResult = false;
			sql = "DROP TABLE " + tableName;
			cmd = new SqlCommand(sql, CONN_employee);

			try
			{
				cmd.ExecuteNonQuery();
				bResult = true;
			}
			catch (SqlException sqlex)
			{
				MessageBox.Show(sqlex.Message.ToString());
				bResult = false;
			}
			return bResult;
		}
		public SqlConnection SQL_dbConnectAndOpen(String dir)
		{
			return SQL_dbCommon.SQL_dbConnectAndOpen(dir, Global.EmpRecFileName);
		}
		public void SQL_dbClose(SqlConnection CONN)
		{
			SQL_dbCommon.SQL_dbClose(CONN);
		}
		public int SQL_dbEmpRecGetTableRowCount(String tablename, SqlConnection CONN)
		{
			try
			{
				// ExecuteScalar returns COUNT(*) as a boxed int, so the direct cast holds; errors
				// pass up to the caller unchanged.
				sql = $"SELECT COUNT(*) FROM {tablename}";
				cmd = new SqlCommand(sql, CONN);
				return (int)cmd.ExecuteScalar();
			}
			catch
			{
				throw;
			}
		}

		public void SQL_dispayEmpRecFromSQLToDGV(DataGridView DGV, String tableName, SqlConnection CONN)
		{
			try
			{   //display the members from  SQL, if any, in DGV
				if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN) &&
					SQL_dbEmpRecGetTableRowCount(tableName, CONN) > 0)
				{
					//read data in
					DataTable dt_in = new DataTable();
					SqlDataAdapter adp_dt_in = new SqlDataAdapter("select * from " + tableName, CONN);
					DataSet dSet_dt_in = new DataSet();
					adp_dt_in.Fill(dSet_dt_in, tableName);
					dt_in = dSet_dt_in.Tables[tableName];

					// Each stored row adds one grid row, but values are written at index i, which
					// is the added row only when the grid had no data rows before the call.
					for (int i = 0; i < dt_in.Rows.Count; i++)
					{
						//row definition
						DGV.Rows.Add();

						// Columns definition
						for (int j = 0; j < dt_in.Columns.Count; j++)  //id, name
						{
							String tmpStrCol = Convert.ToString(dt_in.Rows[i][j]);

							//get last 3 chars of ID, prefixed by zeroes  as string
							if (j == 0)
							{
								//"123"  ->"000123" 
								//takes the last three chars, trim any leading spaces
								tmpStrCol = ("000" + tmpStrCol);
								// For example "7" becomes "0007" and then "007"; an ID longer than
								// three digits keeps only its last three, so "1234" gives "234".
								tmpStrCol = tmpStrCol.Substring(tmpStrCol.Length - 3, 3);
							}
							else if (j == 1)
							{   //remove id part of "002-name"
								// Splits at the first '-' only, so "002-a-b" gives "a-b"; a name
								// without '-' yields a single element, and indexing [1] throws to
								// the caller.
								tmpStrCol = tmpStrCol.Split(new char[] { '-' }, 2)[1].Trim();
							}

							DGV.Rows[i].Cells[j].Value = tmpStrCol.Trim();
						}
					}
				}
			}
			catch
			{
				throw;
			}
		}

		public void SQL_saveEmpRecFromDGVToSQL(Utilities Utilities, String dir, DataGridView DGV, String tableName)
		{
			try
			{
				// Replaces the shared connection with a newly opened one; if the table does not
				// already exist, nothing is written and the connection is just closed.
				CONN_employee = SQL_dbConnectAndOpen(dir);

				if (CONN_employee.State == ConnectionState.Open &&
				SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_employee))
				{
					//drop and recreate table even it existed 
					new SqlCommand("BEGIN TRANSACTION", CONN_employee).ExecuteNonQuery();
					// Drop and create report their own SqlException and return false, so a failure
					// there does not stop the inserts that follow inside the same transaction.
					SQL_dbEmpRecDropTable(tableName);
					SQL_dbEmpRecCreateTable(tableName, DGV);

					//save data in members.dgv to SQL 
					//get each row and column data then add it to 

					int gridRowCount = DGV.RowCount;  //there is an extra ,pty row , negligable 
					int gridColCount = DGV.ColumnCount;

					//form column list    
					String strCol = "";

					for (int i = 0; i < DGV.ColumnCount; i++)
					{
						String strColName = DGV.Columns[i].Name;

						if (i < DGV.ColumnCount - 1) { strCol = strCol + strColName + ","; }
						else { strCol += strColName; }
					}

					//insert column names
					String sqlBeginIns = "INSERT INTO " + tableName + "(" + strCol + ")";

					//insert them
					for (int i = 0; i < gridRowCount - 1; i++)  //there is an extra ,pty row  ,negligable	 
					{
						// The row loop stops at RowCount - 1, so the final grid row is never
						// inserted: with RowCount 4, rows 0 to 2 are written.
						String strVal = "";
						List<String> values = new List<String>();
						// Column j gets placeholder @pj, followed by ", " except after the last
						// column, and its value is appended to values in the same order, so
						// values[k] binds to @pk.
						for (int j = 0; j < gridColCount; j++)
						{
							if (j < gridColCount - 1)
							{
								if (DGV.Columns[j].HeaderText == "ID")
								{
									values.Add(Convert.ToString(DGV.Rows[i].Cells[j].Value).Trim());
									strVal = strVal + "@p" + j + ", ";
								}
								else if (DGV.Columns[j].HeaderText == "Name")
								{
									//emp num was combined with name in POs_dgv.....need to revert back
									//change "002" to "*** 2"
									String newStr = Utilities.changeIDnChar(Convert.ToString(DGV.Rows[i].Cells[j - 1].Value).Trim(), 3).Trim() + "-" + Convert.ToString(DGV.Rows[i].Cells[j].Value).Trim();
									// newStr is the ID cell to the left, passed through
									// Utilities.changeIDnChar with length 3, then "-" and the
									// name: the form the display method splits on '-'. The Name
									// column must therefore sit directly right of the ID column.
									values.Add(newStr);
									strVal = strVal + "@p" + j + ", ";
								}
								else
								{
									values.Add(Convert.ToString(DGV.Rows[i].Cells[j].Value).Trim());
									strVal = strVal + "@p" + j + ", ";
								}
							}
							else
							{
								values.Add(Convert.ToString(DGV.Rows[i].Cells[j].Value).Trim());
								strVal = strVal + "@p" + j;
							}
						}

						// The column list uses grid Names, while CREATE used HeaderText for the
						// first column, so the two must match. The result reads like "INSERT INTO
						// t(ID,Name)VALUES (@p0, @p1)".
						sql = sqlBeginIns + "VALUES (" + strVal + ")";
						cmd = new SqlCommand(sql, CONN_employee);
						for (int k = 0; k < values.Count; k++) { cmd.Parameters.AddWithValue("@p" + k, values[k]); }
						cmd.ExecuteNonQuery();
					}
					new SqlCommand("COMMIT TRANSACTION", CONN_employee).ExecuteNonQuery();
				}
			}
			catch
			{
				// Rolls back only if a transaction is still open, then rethrows, so SQL_dbClose
				// below runs only on success.
				if (CONN_employee != null && CONN_employee.State == ConnectionState.Open)
				{
					new SqlCommand("IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION", CONN_employee).ExecuteNonQuery();
				}
				throw;
			}
			SQL_dbClose(CONN_employee);
		}

		public int SQL_getEmpCountFromSQL(String tableName)
		{
			try
			{
				int tmpCount = 0;
				// Returns 0 when the connection is closed or the table is absent.
				if (CONN_employee.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_employee))
				{
					tmpCount = SQL_dbEmpRecGetTableRowCount(tableName, CONN_employee);     //return count
				}
				return tmpCount;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Copies rows by position, stored column 0 into id through column 13 into status, as
		/// trimmed strings. The array needs an element for every stored row. Returns the COUNT(*)
		/// result, or 0 when the connection is closed or the table is missing or empty.
		/// </summary>
		public int SQL_dbReadFromSQLToEmployeeRec(String tableName, employeeRecDef[] employeeRec, SqlConnection CONN)
		{
			try
			{
				int count_records = 0;

				//check if table exist
				if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))
				{
					//check if there is record in table 
					int rowCount = SQL_dbEmpRecGetTableRowCount(tableName, CONN);
					count_records = 0;

					if (rowCount > 0)
					{
						//read all records from SQL pos employee table	
						DataTable dt_in = new DataTable();
						SqlDataAdapter adp_dt_in = new SqlDataAdapter("select * from " + tableName, CONN);
						DataSet dSet_dt_in = new DataSet();
						adp_dt_in.Fill(dSet_dt_in, tableName);
						dt_in = dSet_dt_in.Tables[tableName];

						//now move SQL's employee records in to memory employee struc
						count_records = rowCount;

						for (int i = 0; i < dt_in.Rows.Count; i++)
						{
							int j = 0;

							employeeRec[i].id = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].name = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].address = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].city = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].state = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].zipCode = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].tel = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].ss = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].passWord = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].percentCommission = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].guaranteePay = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].percentPayByCheck = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].employeeType = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							employeeRec[i].status = Convert.ToString(dt_in.Rows[i][j++]).Trim();
						}
					}
				}
				return count_records;
			}
			catch
			{
				throw;
			}
		}
	}
}
