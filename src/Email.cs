/*
 * Shows the stored email records in an editable grid on a maximized form. The constructor fills Dt
 * and the grid through Email_Handler. Save copies the grid back into Dt, stores it through
 * Email_Handler on a connection from SQL_dbEmail, and reloads. Exit closes the form and shows the
 * form it was opened from.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;


namespace POSRest
{
    public partial class Email : Form
    {
        private Form EntryFrom;

        private string EmailDirPath;

        private DataTable Dt;

        private Email_Handler Email_Handler = new Email_Handler();
        private SQL_dbEmail SQL_dbEmail = new SQL_dbEmail();

        public Email(Form entryForm, string emailDirPath, DataTable dt)
        {
            this.EntryFrom = entryForm;
           this.EmailDirPath = emailDirPath;
            this.Dt = dt;
            
            InitializeComponent();
            this.WindowState = FormWindowState.Maximized;

            // Runs before the form is shown. It also records emailDirPath inside Email_Handler,
            // and the later save relies on that value.
            Email_Handler.Read_emailFromSQLToDGV(emailDirPath, dt, dataGridViewEmail);
        }

        private void Email_Load(object sender, EventArgs e)
        {
            SaveBtn.Click += new EventHandler(SaveBtn_click);
            ExitBtn.Click += new EventHandler(ExitBtn_click);
        }

        private void ExitBtn_click(object sender, EventArgs e)
        {
            // Returns the user to the form passed in as entryForm.
            Close();
            EntryFrom.Show();
        }

        private void SaveBtn_click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure Save?", "Save",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The reload below opens its own connection. CONN serves only the save and is
                // closed last. Dt takes the rows shown, the one being typed included, and is
                // emptied before the reload adds the stored rows to it.
                SqlConnection CONN = SQL_dbEmail.SQL_dbConnectAndOpen(EmailDirPath);
                dataGridViewEmail.EndEdit();
                Dt.Clear();
                foreach (DataGridViewRow row in dataGridViewEmail.Rows)
                    if (!row.IsNewRow) Dt.Rows.Add(row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value).ToArray());

                Email_Handler.Save_emailFrom_dtToSQL(CONN, Dt);

                dataGridViewEmail.Rows.Clear();
                Dt.Clear();
                Email_Handler.Read_emailFromSQLToDGV(EmailDirPath, Dt, dataGridViewEmail);

                SQL_dbEmail.SQL_dbClose(CONN);
            }
        }
    }
}
