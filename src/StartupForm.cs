using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// The start window: a tool bar with one button per screen that nothing else opens. Each gets
    /// the main folder (Global.startDir).
    /// </summary>
    public class StartupForm : Form
    {
        public readonly ToolStrip toolStrip = new ToolStrip { Dock = DockStyle.Top };

        public StartupForm()
        {
            Text = "POS";
            Size = new System.Drawing.Size(1100, 200);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(toolStrip);
            addButton("Checkout", button => new CheckOut(Global.startDir, DateTime.Today).ShowDialog());
            addButton("Company", button => companyDialog());
            addButton("Settings", button => new User_config_dialog().user_config_Dialog(Global.ConfigDir));
            addButton("POS ID", button => { string id = storedPosId(); new POS_ID_config_dialog().POS_ID_InfoDialog(ref id); });
            addButton("Scan items", button => new ScanItemsRecord_Dialog().Enter_mainScanItemRecordDialog());
            addButton("Reports", button => new IncomeMain_Dialog().IncomeType_select("", Global.UserConfigFile));
            addButton("E-mail", button => new Email(this, emailDir(), new DataTable()).ShowDialog());
            addButton("Manager password", button => changePassword());
            addButton("Backup", button => new Backup().backupAll(new PathDirFuncs(), new Utilities_dailyTicket().getCurrentDirPaths(Global.startDir, DateTime.Today)));
            addButton("Elrevo", button => new Elrevo().Elrevo_entry(this, button));
        }

        private void addButton(string text, Action<ToolStripButton> open)
        {
            ToolStripButton button = new ToolStripButton(text) { Font = new System.Drawing.Font("Arial", 12) };
            button.Click += (sender, e) => open(button);
            toolStrip.Items.Add(button);
        }

        /// <summary>The current POS id: line 2 of the POS id file the dialog writes.</summary>
        private string storedPosId()
        {
            string file = Global.ConfigDir + "\\POSIDInfo.txt";
            return File.Exists(file) ? File.ReadLines(file).Skip(1).FirstOrDefault() ?? "" : "";
        }

        /// <summary>
        /// The password form ends by hiding itself; under Mono (with a window manager) a hidden
        /// dialog keeps its loop, so hiding it ends the dialog, as on Windows.
        /// </summary>
        private void changePassword()
        {
            ChangePasswordForm form = new ChangePasswordForm(Global.startDir);
            form.VisibleChanged += (sender, e) => { if (!form.Visible) form.DialogResult = DialogResult.Cancel; };
            form.ShowDialog();
            form.Dispose();
        }

        private string emailDir()
        {
            return new Utilities_dailyTicket().getCurrentDirPaths(Global.startDir, DateTime.Today).emailDirPath;
        }

        /// <summary>
        /// The company record that orders, receipts and cloud paths use: shown from and saved to
        /// the company table.
        /// </summary>
        private void companyDialog()
        {
            SQL_dbSalon salon = new SQL_dbSalon();
            new SQL_dbCommon().SQL_dbCheckAndCreateDatabaseFile(Global.startDir, Global.SalonFileName);
            Form form = new Form { Text = "Company", Size = new System.Drawing.Size(1100, 220), StartPosition = FormStartPosition.CenterScreen };
            DataGridView dgv = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
            foreach (string col in new[] { "SalonNum", "TaxID", "Name", "Address", "City", "State", "ZipCode", "Country", "Tel", "Email" })
                dgv.Columns.Add(col, col);
            salon.CONN_salon = salon.SQL_dbConnectAndOpen(Global.startDir);
            salon.SQL_dbSalonCheckAndCreateTable(Global.SalonTable, dgv);
            salon.SQL_dispaySalonFromSQLToDGV(dgv, Global.SalonTable);
            salon.SQL_dbClose(salon.CONN_salon);
            if (dgv.RowCount == 0) dgv.Rows.Add("1");
            Button saveBtn = new Button { Text = "Save", Dock = DockStyle.Bottom, Height = 40 };
            saveBtn.Click += (sender, e) =>
            {
                dgv.EndEdit();
                salon.SQL_saveSalonFromDGVToSQL(Global.startDir, dgv, Global.SalonTable);
                new Appointment_Utilities().getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);
                form.Close();
            };
            form.Controls.Add(dgv);
            form.Controls.Add(saveBtn);
            form.ShowDialog();
            form.Dispose();
        }
    }
}
