/*
 * Moves email records between a SQL database in a given directory and a DataGridView.
 * Read_emailFromSQLToDGV makes sure the database file and table exist, fills a DataTable, then
 * rebuilds the grid with nine fixed columns and copies the rows in by value. It also stores the
 * directory that Save_emailFrom_dtToSQL later passes on, so a read must come before a save.
 * Private helpers delete selected rows and renumber a column as two-digit strings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Net.Mail;

namespace POSRest
{
    class Email_Handler
    {
        private Global Global = new Global();
        private DGV_utilities DGV_utilities = new DGV_utilities();
        private SQL_dbEmail SQL_dbEmail = new SQL_dbEmail();
        private SQL_dbCommon SQL_dbCommon = new SQL_dbCommon();
        private status_form status_form = new status_form();

        public SqlConnection CONN_email;
        /// <summary>
        /// Empty until Read_emailFromSQLToDGV runs. Save_emailFrom_dtToSQL uses whatever value that
        /// call last set.
        /// </summary>
        private string EmailDir = "";

        public void Read_emailFromSQLToDGV(string emailDirPath, DataTable dt, DataGridView dgv)
        {
            EmailDir= emailDirPath;
            // The file must exist before the connection opens, and the table before it is read.
            // The connection closes as soon as dt is filled.
            SQL_dbCommon.SQL_dbCheckAndCreateDatabaseFile(EmailDir, Global.EmailFileName);
            CONN_email = SQL_dbCommon.SQL_dbConnectAndOpen(EmailDir, Global.EmailFileName);
            SQL_dbEmail.SQL_dbEmailCheckAndCreateTable(CONN_email, Global.EmailTable);
            SQL_dbEmail.SQL_readAllEmailFromSQLTo_dt(CONN_email, dt, Global.EmailTable);
            SQL_dbEmail.SQL_dbClose(CONN_email);

            // DataSource is cleared first because Rows.Clear throws on a data-bound grid. Clearing
            // the columns too lets makeDefaultDGVHeader add its nine without duplicates.
            dgv.DataSource = null;
            dgv.Rows.Clear();
            dgv.Columns.Clear();

            // Mono's DataGridView loses rows typed into the new row of a grid bound to a table, so
            // the grid gets the headers and copies of dt's rows; Email's Save copies them back.
            makeDefaultDGVHeader(dgv);
            // ItemArray values map to columns by position (ID, MsgType, Folder, EmailFrom,
            // EmailTo, RdDate, RxDate, Subject, Body), so dt's column order must match
            // makeDefaultDGVHeader.
            foreach (DataRow row in dt.Rows) dgv.Rows.Add(row.ItemArray);

            //calculate dgv size
            if (dgv.RowCount > 0)
            {
                int height = 0,
                    width = 0;

                // Height is sized for 25 rows of the first row's height whatever the row count.
                // With 22-pixel rows and a 23-pixel header it is 25 × 22 + 23 = 573.
                height = 25 * dgv.Rows[0].Height;       //25 Row or less, shown on dgv
                height += dgv.ColumnHeadersHeight;      //dgv column header

                // Width adds the row header, a 10-pixel margin and every column. A 41-pixel row
                // header and nine 100-pixel columns give 41 + 10 + 900 = 951.
                width = dgv.RowHeadersWidth + 10;     //dgv row header
                foreach (DataGridViewColumn column in dgv.Columns)
                {
                    width += column.Width;                  //dgv column width
                }

                dgv.Size = new Size(width, height);
            }
        }

        public void Save_emailFrom_dtToSQL(SqlConnection CONN, DataTable dt)
        {
            SQL_dbEmail.SQL_saveEmailFrom_dtToSQL(CONN, EmailDir, dt, Global.EmailTable);
        }

        public void Read_emailfromSQLToDt(SqlConnection CONN, DataTable dt)
        {
            SQL_dbEmail.SQL_readAllEmailFromSQLTo_dt(CONN, dt, Global.EmailTable);
        }

        /// <summary>
        /// Adds the nine text columns in the fixed order that the row copy depends on. Each
        /// column's DataPropertyName equals its Name.
        /// </summary>
        public void makeDefaultDGVHeader(DataGridView dgv)
        {
            DataGridViewTextBoxColumn ID = new DataGridViewTextBoxColumn();
            ID.DataPropertyName = "ID";
            ID.HeaderText = "ID";
            ID.Name = "ID";
            dgv.Columns.Add(ID);

            DataGridViewTextBoxColumn MsgType = new DataGridViewTextBoxColumn();
            MsgType.DataPropertyName = "MsgType";
            MsgType.HeaderText = "MsgType";
            MsgType.Name = "MsgType";
            dgv.Columns.Add(MsgType);

            DataGridViewTextBoxColumn Folder = new DataGridViewTextBoxColumn();
            Folder.DataPropertyName = "Folder";
            Folder.HeaderText = "Folder";
            Folder.Name = "Folder";
            dgv.Columns.Add(Folder);

            DataGridViewTextBoxColumn EmailFrom = new DataGridViewTextBoxColumn();
            EmailFrom.DataPropertyName = "EmailFrom";
            EmailFrom.HeaderText = "EmailFrom";
            EmailFrom.Name = "EmailFrom";
            dgv.Columns.Add(EmailFrom);

            DataGridViewTextBoxColumn EmailTo = new DataGridViewTextBoxColumn();
            EmailTo.DataPropertyName = "EmailTo";
            EmailTo.HeaderText = "EmailTo";
            EmailTo.Name = "EmailTo";
            dgv.Columns.Add(EmailTo);

            DataGridViewTextBoxColumn RdDate = new DataGridViewTextBoxColumn();
            RdDate.DataPropertyName = "RdDate";
            RdDate.HeaderText = "RdDate";
            RdDate.Name = "RdDate";
            dgv.Columns.Add(RdDate);

            DataGridViewTextBoxColumn RxDate = new DataGridViewTextBoxColumn();
            RxDate.DataPropertyName = "RxDate";
            RxDate.HeaderText = "RxDate";
            RxDate.Name = "RxDate";
            dgv.Columns.Add(RxDate);


            DataGridViewTextBoxColumn Subject = new DataGridViewTextBoxColumn();
            Subject.DataPropertyName = "Subject";
            Subject.HeaderText = "Subject";
            Subject.Name = "Subject";
            dgv.Columns.Add(Subject);

            DataGridViewTextBoxColumn Body = new DataGridViewTextBoxColumn();
            Body.DataPropertyName = "Body";
            Body.HeaderText = "Body";
            Body.Name = "Body";
            dgv.Columns.Add(Body);


        }

        /// <summary>
        /// RowCount minus one leaves out the last row, the blank new row, so rows are removed only
        /// when the current row lies above it. Confirmation is asked first, and renumbering runs
        /// even after No.
        /// </summary>
        private void Delete(DataGridView dgv)
        {
            int RowCount = dgv.RowCount - 1;
            int SelectedRow = dgv.CurrentRow.Index;

            if (MessageBox.Show("Are you sure Delete?", "Remove",
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (SelectedRow < RowCount)
                {
                    foreach (DataGridViewRow selectedRow in dgv.SelectedRows)
                    {
                        dgv.Rows.RemoveAt(selectedRow.Index);
                    }
                }
            }
            checkIndexIncrementBy1(dgv);
        }

        /// <summary>
        /// Renumbers the SalonNum column as 1, 2, 3 and so on, writing the last two characters of
        /// "0" + number: 7 becomes "07", and 12 becomes "012" and then "12". Cells already equal to
        /// their number after Convert.ToInt16 keep their text, and the last row is skipped.
        /// </summary>
        private void checkIndexIncrementBy1(DataGridView dgv)
        {
            int RowCount = dgv.RowCount - 1;
            int CompareIdx = 1;

            for (int i = 0; i < RowCount; i++)
            {
                if ((Convert.ToInt16(dgv.Rows[i].Cells["SalonNum"].Value) - CompareIdx) != 0)
                {
                    string tempIndex = "0" + CompareIdx.ToString();
                    dgv.Rows[i].Cells["SalonNum"].Value = tempIndex.Substring(tempIndex.Length - 2, 2);
                }

                CompareIdx++;
            }
        }
    }
}
