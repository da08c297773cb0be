/*
 * Copies employee records between SQL tables and a DataTable, keeping only active employees.
 * createDataTable gives a table fourteen string columns. SQL_dispayEmpRecFromSQLTodt fills such a
 * table from stored rows whose last column is "Active", renumbering IDs from 000 and stripping the
 * id prefix from names. SQL_savedDTToSQL drops, recreates and refills a table from the DataTable's
 * column names and rows. Create, drop and the inserts all run on the public CONN_employee field,
 * so it must be open on the intended database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

//SQL data defintion

namespace POSRest
{
	class SQL_dataBaseEmpRecMoveFromSelectYear
	{
		SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
		Global Global = new Global();
		DGV_utilities DGV_utilities = new DGV_utilities();

		public SqlConnection CONN_employee;
		SqlCommand cmd;

		String sql;

		//==(1) create  a data base table's colums
		public bool SQL_dbEmpRecCreateTable(String tableName, DataTable dt)
		{
			bool bResult = false;

			try
			{
				int j = 0;
				DataRow row = dt.NewRow();

				string[] colTitle = dt.Columns.Cast<DataColumn>()
						   .Select(x => x.ColumnName)
						   .ToArray();

				// Column names come from the DataTable by position: the first becomes an INTEGER
				// primary key and the next thirteen become CHAR(250) fields, so dt needs at least
				// 14 columns.
				sql = "CREATE TABLE " + tableName +
				"(" + colTitle[j++].ToString() + " INTEGER CONSTRAINT PKeyMyId PRIMARY KEY," +
				colTitle[j++].ToString() + " CHAR(250), " +
				colTitle[j++].ToString() + " CHAR(250), " +
				colTitle[j++].ToString() + " CHAR(250), " +
				colTitle[j++].ToString() + " CHAR(250), " +
				colTitle[j++].ToString() + " CHAR(250), " +
				colTitle[j++].ToString() + " CHAR(250), " +
				colTitle[j++].ToString() + " CHAR(250), " +
				colTitle[j++].ToString() + " CHAR(250), " +
				colTitle[j++].ToString() + " CHAR(250), " +
				colTitle[j++].ToString() + " CHAR(250), " +
				colTitle[j++].ToString() + " CHAR(250), " +
				colTitle[j++].ToString() + " CHAR(250), " +
				colTitle[j++].ToString() + " CHAR(250), )";

				cmd = new SqlCommand(sql, CONN_employee);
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
				// ExecuteScalar returns COUNT(*) as a boxed int; any error passes up to the
				// caller.
				sql = $"SELECT COUNT(*) FROM {tablename}";
				cmd = new SqlCommand(sql, CONN);
				return (int)cmd.ExecuteScalar();
			}
			catch
			{
				throw;
			}
		}

		public DataTable createDataTable (DataTable dt)
		{
			// Adds the columns to the passed table and returns that same table, so calling it
			// twice on one table throws on the duplicate "ID" column.
			DataColumn[] dc = new DataColumn[14];

			try
			{
				int i = 0;
				dc[i] = new DataColumn("ID", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("Name", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("Address", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("City", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("State", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("ZipCode", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("Tel", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("SS", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("Password", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("empCommissionPercent", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("GuaranteePay", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("PercentPayByCheck", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("EmployeeType", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
				i++;
				dc[i] = new DataColumn("Status", Type.GetType("System.String"));
				dt.Columns.Add(dc[i]);
			}
			catch
			{
				throw;
			}
			return dt;
		}

		public DataTable SQL_dispayEmpRecFromSQLTodt(DataTable dt_in, String tableName, SqlConnection CONN)
		{
			//read from SQL members table emp recoard to dt_in dataTable
			try
			{
				// The connection state is not checked here; a missing or empty table leaves dt_in
				// unchanged.
				if (SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN) &&
					SQL_dbEmpRecGetTableRowCount(tableName, CONN) > 0)
				{
					//read data in
					DataTable dt = new DataTable();
					SqlDataAdapter adp_dt_in = new SqlDataAdapter("select * from " + tableName, CONN);
					DataSet dSet_dt_in = new DataSet();
					adp_dt_in.Fill(dSet_dt_in, tableName);
					dt = dSet_dt_in.Tables[tableName];

					int id = 0;
					int j = 0;
					for (int i = 0; i < dt.Rows.Count; i++)
					{
						//form member's dt with column seqence 
						//if status != "Active" skip it
						String status = null;
						// Status comes from the last stored column. A blank value leaves status
						// null, so that row is skipped, as is any value other than exactly
						// "Active".
						if (!String.IsNullOrWhiteSpace(dt.Rows[i][dt.Columns.Count - 1].ToString().Trim()))
						{
							status = dt.Rows[i][dt.Columns.Count - 1].ToString().Trim();
						}

						if (status == "Active")  
						{
							//row definition
							dt_in.Rows.Add();

							// Columns definition
							for (int k = 0; k < dt.Columns.Count; k++)  //id, name
							{
								// i walks the stored rows while j counts the rows added to dt_in,
								// so kept rows are packed with no gaps; dt_in should start empty.
								String tmpStrCol = Convert.ToString(dt.Rows[i][k]);

								//renumber ID, last 3 chars prefixed by zeroes as string
								if (k == 0)
								{
									// IDs come from the count of kept rows, not from storage: if
									// only stored rows 0 and 2 are Active, they become "000" and
									// "001".
									tmpStrCol = ("000" + id);
									tmpStrCol = tmpStrCol.Substring(tmpStrCol.Length - 3, 3);
									id++;
								}
								else if (k == 1)
								{   //remove id part of "002-name"
									// Last() takes the text after the first '-', or the whole
									// string when there is none, so "002-a-b" gives "a-b" and
									// "abc" stays "abc".
									tmpStrCol = tmpStrCol.Split(new[] { '-' }, 2).Last().Trim();
								}

								dt_in.Rows[j][k] = tmpStrCol.Trim();
							}
							j++;
						}
					}
				}
			}
			catch
			{
				throw;
			}
			return dt_in;
		}

		public void SQL_savedDTToSQL(Utilities Utilities, SqlConnection CONN, String dir, DataTable dt, String tableName)
		{
			try
			{
				// The CONN argument is replaced by a newly opened connection that is used only for
				// the state and existence checks; nothing is written unless the table already
				// exists.
				CONN = SQL_dbConnectAndOpen(dir);

				if (CONN.State == ConnectionState.Open &&
				SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))
				{
					//drop and recreate table even it existed 
					SQL_dbEmpRecDropTable(tableName);
					// Drop and create report their own SqlException and return false, so the
					// inserts still run after a failed drop or create.
					SQL_dbEmpRecCreateTable(tableName, dt);

					//save data in dt to SQL 
					//get each row and column data then add it to 

					int gridRowCount = dt.Rows.Count;
					// Every DataTable row is inserted; unlike the grid, no trailing row is
					// skipped.
					int gridColCount = dt.Columns.Count;

					//form column list
					String[] colTitle = dt.Columns.Cast<DataColumn>()
						   .Select(x => x.ColumnName)
						   .ToArray();
					String strCol = "";

					for (int i = 0; i < colTitle.Length; i++)
					{
						String strColName = colTitle[i].Trim();

						if (i < colTitle.Length - 1) { strCol = strCol + strColName + ","; }
						else { strCol += strColName; }
					}

					//insert column names
					String sqlBeginIns = "INSERT INTO " + tableName + "(" + strCol + ")";

					//insert them
					for (int i = 0; i < gridRowCount; i++)
					{
						String strVal = "";
						List<String> values = new List<String>();
						// Column j gets placeholder @pj and its value goes to values in the same
						// order, so values[k] binds to @pk.
						for (int j = 0; j < gridColCount; j++)
						{
							if (j < gridColCount - 1)
							{
								if (colTitle[j].Trim() == "ID")
								{
									values.Add(dt.Rows[i][j].ToString().Trim());
									strVal = strVal + "@p" + j + ", ";
								}
								else if (colTitle[j].Trim() == "Name")
								{
									//empID was combined with Name...need to saperate it ...change "002" to "*** 2"
									String newStr = Utilities.changeIDnChar(dt.Rows[i][j-1].ToString().Trim(), 3).Trim() + "-" + dt.Rows[i][j].ToString().Trim();
									// newStr is the ID from the column to the left, passed through
									// Utilities.changeIDnChar with length 3, then "-" and the
									// name, which the display method splits on '-'.
									values.Add(newStr);
									strVal = strVal + "@p" + j + ", ";
								}
								else
								{
									values.Add(dt.Rows[i][j].ToString().Trim());
									strVal = strVal + "@p" + j + ", ";
								}
							}
							else
							{
								values.Add(dt.Rows[i][j].ToString().Trim());
								strVal = strVal + "@p" + j;
							}
						}

						sql = sqlBeginIns + "VALUES (" + strVal + ")";
						// Inserts run on CONN_employee, not on the connection opened above.
						cmd = new SqlCommand(sql, CONN_employee);
						for (int k = 0; k < values.Count; k++) { cmd.Parameters.AddWithValue("@p" + k, values[k]); }
						cmd.ExecuteNonQuery();
					}
				}
			}
			catch(Exception ex)
			{
				// Exceptions are shown and not rethrown. No transaction is used, so statements
				// that already ran stay applied, and the connection opened above is not closed
				// here.
				MessageBox.Show("Error " + ex);
			}
		}
	}
}
