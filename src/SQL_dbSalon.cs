/*
 * Stores salon details in a SQL table of ten columns reached through SQL_dbCommon with
 * Global.SalonFileName. Grid columns become an INTEGER primary key and nine CHAR(250) fields by
 * position. Displaying pads the stored number to two characters. Saving drops and recreates the
 * table and inserts only the first grid row, and reading copies rows into a salonRecDef array.
 * Check-and-create, create, drop, display, save and the count by table name use the public
 * CONN_salon field, which the save method opens itself and the others expect to be open already.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

//SQL data defintion

namespace POSRest
{
	class SQL_dbSalon
	{
		SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
		Global Global = new Global();
		DGV_utilities DGV_utilities = new DGV_utilities();

		public SqlConnection CONN_salon;
		SqlCommand cmd;
		String sql;

		//==(1) create  a data base table's colums
		public void SQL_dbSalonCheckAndCreateTable(String tableName, DataGridView DGV)
		{
			// Creates the table only when the connection is open and the table is missing; unlike
			// the employee version, errors are rethrown.
			try
			{
				if (CONN_salon.State == ConnectionState.Open && !SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_salon))
				{   //table not existed , must create it
					SQL_dbSalonCreateTable(tableName, DGV);
				}
			}
			catch
			{
				throw;
			}
		}
		public bool SQL_dbSalonCreateTable(String tableName, DataGridView DGV)
		{
			bool bResult = false;

			try
			{
				int j = 0;

				// Every column, including the primary key, takes its name from the grid column's
				// Name, so the grid needs at least ten columns.
				sql = "CREATE TABLE " + tableName +
				"(" + DGV.Columns[j++].Name.ToString() + " INTEGER CONSTRAINT PKeyMyId PRIMARY KEY," +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250), " +
				DGV.Columns[j++].Name.ToString() + " CHAR(250) )";

				cmd = new SqlCommand(sql, CONN_salon);
				cmd.ExecuteNonQuery();
				bResult = true;
			}
			catch (SqlException sqlex)
			{
				// A SqlException is reported and returned as false rather than thrown.
				MessageBox.Show(sqlex.Message.ToString());
				bResult = false;
			}
			return bResult;
		}
		public bool SQL_dbSalonDropTable(String tableName)
		{
			bool bResult = false;
			sql = "DROP TABLE " + tableName;
			cmd = new SqlCommand(sql, CONN_salon);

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
			return SQL_dbCommon.SQL_dbConnectAndOpen(dir, Global.SalonFileName);
		}
		public void SQL_dbClose(SqlConnection CONN)
		{
			SQL_dbCommon.SQL_dbClose(CONN);
		}
		public int SQL_dbSalonGetTableRowCount(String tablename, SqlConnection CONN)
		{
			try
			{
				// COUNT(*) arrives as a boxed int, so the cast holds.
				sql = $"SELECT COUNT(*) FROM {tablename}";
				cmd = new SqlCommand(sql, CONN);
				return (int)cmd.ExecuteScalar();
			}
			catch
			{
				throw;
			}
		}

		public void SQL_dispaySalonFromSQLToDGV(DataGridView DGV, String tableName)
		{
			try
			{   //display the salon records from  SQL, if any, in DGV
				// Nothing is added when the connection is closed or the table is missing or empty.
				if (CONN_salon.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_salon) &&
					SQL_dbSalonGetTableRowCount(tableName, CONN_salon) > 0)
				{
					//read data in
					DataTable dt_in = new DataTable();
					SqlDataAdapter adp_dt_in = new SqlDataAdapter("select * from " + tableName, CONN_salon);
					DataSet dSet_dt_in = new DataSet();
					adp_dt_in.Fill(dSet_dt_in, tableName);
					dt_in = dSet_dt_in.Tables[tableName];

					// Values are written at index i, which is the added row only when the grid
					// started with no data rows.
					for (int i = 0; i < dt_in.Rows.Count; i++)
					{
						//row definition
						DGV.Rows.Add();

						// Columns definition
						for (int j = 0; j < dt_in.Columns.Count; j++)
						{
							String tmpStrCol = Convert.ToString(dt_in.Rows[i][j]);

							//get last 2 chars of ID, prefixed by zeroes  as string
							if (j == 0)
							{
								//"12"  ->"0012" 
								//takes the last two chars
								tmpStrCol = ("00" + tmpStrCol);
								// "5" becomes "005" and then "05"; "123" keeps only its last two
								// characters, "23".
								tmpStrCol = tmpStrCol.Substring(tmpStrCol.Length - 2, 2);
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

		public void SQL_saveSalonFromDGVToSQL(String dir, DataGridView DGV, String tableName)
		{
			try
			{
				// Opens a new connection into the shared field; if the table does not already
				// exist, nothing is written.
				CONN_salon = SQL_dbConnectAndOpen(dir);

				if (CONN_salon.State == ConnectionState.Open &&
				SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_salon))
				{
					//drop and recreate table even it existed 
					SQL_dbSalonDropTable(tableName);
					// Drop and create report a SqlException and return false, so the insert still
					// runs; no transaction wraps these steps.
					SQL_dbSalonCreateTable(tableName, DGV);

					//save data in salon.dgv to SQL 
					//get each row and column data then add it to 

					int gridRowCount = 1;  //just 1 row in salon.dgv

					// Only grid row 0 is inserted, whatever the grid holds.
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
					for (int i = 0; i < gridRowCount; i++)
					{
						String strVal = "";
						List<String> values = new List<String>();
						for (int j = 0; j < gridColCount; j++)
						{
							//is the cell value null ..
							String tmpStr = DGV_utilities.geDGVCell_returnNULL_if_Empty(DGV.Rows[i].Cells[j]);

							// The helper gives null for an empty cell, which is turned into "" so
							// every parameter is bound to a string; values[k] pairs with
							// placeholder @pk.
							values.Add(tmpStr ?? "");
							if (j < gridColCount - 1)
							{
								strVal = strVal + "@p" + j + ", ";
							}
							else { strVal = strVal + "@p" + j; }
						}

						sql = sqlBeginIns + "VALUES (" + strVal + ")";
						cmd = new SqlCommand(sql, CONN_salon);
						for (int k = 0; k < values.Count; k++) { cmd.Parameters.AddWithValue("@p" + k, values[k]); }
						cmd.ExecuteNonQuery();
					}
				}
			}
			catch
			{
				// Rethrowing skips SQL_dbClose, so the connection is closed only on success.
				throw;
			}
			SQL_dbClose(CONN_salon);
		}

		public int SQL_getSalonCountFromSQL(String tableName)
		{
			try
			{
				int tmpCount = 0;
				// Returns 0 when the shared connection is closed or the table is absent.
				if (CONN_salon.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN_salon))
				{
					tmpCount = SQL_dbSalonGetTableRowCount(tableName, CONN_salon);     //return count
				}
				return tmpCount;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Copies rows by position, column 0 into salonNum through column 9 into salonEmail.
		/// salonRec needs an element for every stored row. Returns the COUNT(*) result, or 0 when
		/// the connection is closed or the table is missing or empty.
		/// </summary>
		public int SQL_dbReadFromSQLToSalonRec(SqlConnection CONN, String tableName, salonRecDef[] salonRec)
		{
			try
			{
				int count_records = 0;

				//check if table exist
				if (CONN.State == ConnectionState.Open && SQL_dbCommon.SQL_dbCheckTableExist(tableName, CONN))
				{
					//check if there is record in table 
					int rowCount = SQL_dbSalonGetTableRowCount(tableName, CONN);
					count_records = 0;

					if (rowCount > 0)
					{
						//read all records from SQL pos salon table	
						DataTable dt_in = new DataTable();
						SqlDataAdapter adp_dt_in = new SqlDataAdapter("select * from " + tableName, CONN);
						DataSet dSet_dt_in = new DataSet();
						adp_dt_in.Fill(dSet_dt_in, tableName);
						dt_in = dSet_dt_in.Tables[tableName];

						//now move SQL's salon records in to memory salon struc
						count_records = rowCount;

						for (int i = 0; i < dt_in.Rows.Count; i++)
						{
							int j = 0;

							salonRec[i].salonNum = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							salonRec[i].taxID = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							salonRec[i].name = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							salonRec[i].address = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							salonRec[i].city = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							salonRec[i].state = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							salonRec[i].zifCode = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							salonRec[i].country = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							salonRec[i].tel = Convert.ToString(dt_in.Rows[i][j++]).Trim();
							salonRec[i].salonEmail = Convert.ToString(dt_in.Rows[i][j++]).Trim();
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
