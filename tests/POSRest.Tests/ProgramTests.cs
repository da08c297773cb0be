/*
 * Tests that run parts of the POS program against copies of the sample settings files. The
 * constructor gives each test its own temporary folder as the current directory and start folder,
 * puts the cloud store's folder inside it, installs a Windows Forms synchronization context and US
 * culture, and copies four sample files in; Dispose deletes the folder. Tests that open dialogs
 * answer them through Ui.Answer, and tests of async calls wait through Ui.Await so the message
 * loop keeps running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using FireSharp;
using FireSharp.Config;
using POSRest;
using Xunit;

namespace POSRest.Tests
{
    /// <summary>
    /// Each test runs in a fresh main folder holding the sample files, with the cloud store kept
    /// in that folder, as the start command sets them up.
    /// </summary>
    public partial class ProgramTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the GUID gives every test a separate
        /// folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "posrest-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Climbs five levels above the test binary's folder, so it only finds the sample data
        /// while the build output sits at that depth.
        /// </summary>
        readonly string data = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../data"));

        public ProgramTests()
        {
            Directory.CreateDirectory(dir);
            // Relative paths the program opens then resolve inside the test folder.
            Environment.CurrentDirectory = dir;
            // Keeps the cloud data inside the test folder, so Dispose removes it with everything
            // else.
            Environment.SetEnvironmentVariable("FIREBASE_STANDIN_DIR", Path.Combine(dir, "cloud"));
            Global.startDir = dir + Path.DirectorySeparatorChar;
            // As Application.Run has it: awaits resume on this thread's message loop.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // As Program.Main sets it: amounts are US dollars.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentCulture;
            // The folder is new, so File.Copy never meets an existing file, which would make it
            // throw.
            foreach (string f in new[] { "userConfig.txt", "POSIDInfo.txt", "menus.json", "carriers_info.txt" })
                File.Copy(Path.Combine(data, f), Global.ConfigDir + "\\" + f);
        }

        /// <summary>
        /// The recursive delete also removes the database and cloud files that tests create.
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>Clicks a button of the start window's tool bar.</summary>
        static void startWindow(string button) =>
            new StartupForm().toolStrip.Items.Cast<ToolStripItem>().First(item => item.Text == button).PerformClick();

        /// <summary>
        /// Builds the company table from a one-row grid: the database file is ensured first, then
        /// the table is created from the grid's ten columns and that connection is closed, and only
        /// then is the row saved.
        /// </summary>
        void saveCompany(string name, string tel)
        {
            new SQL_dbCommon().SQL_dbCheckAndCreateDatabaseFile(Global.startDir, Global.SalonFileName);
            DataGridView dgv = new DataGridView();
            foreach (string col in new[] { "SalonNum", "TaxID", "Name", "Address", "City", "State", "ZipCode", "Country", "Tel", "Email" })
                dgv.Columns.Add(col, col);
            dgv.Rows.Add("1", "T1", name, "1 Main St", "Town", "TX", "75001", "USA", tel, "a@b.c");
            SQL_dbSalon salon = new SQL_dbSalon();
            salon.CONN_salon = salon.SQL_dbConnectAndOpen(Global.startDir);
            salon.SQL_dbSalonCheckAndCreateTable(Global.SalonTable, dgv);
            salon.SQL_dbClose(salon.CONN_salon);
            salon.SQL_saveSalonFromDGVToSQL(Global.startDir, dgv, Global.SalonTable);
        }

        [Fact]
        public void SampleSettingsAreRead()
        {
            userConfigRecDef config = new FileUtilities().getUserConfig(Global.UserConfigFile);
            // The expected values are those in the sample userConfig.txt.
            Assert.Equal(7.5, config.SaleTaxPercent);
            Assert.Equal(3.0, config.CreditCardChargeFeePercent);
            Assert.Equal("Receipt", config.receiptPrinterName);
        }

        [Fact]
        public void PosIdDialogShowsTheStoredIdAndWritesThePickedOne()
        {
            string shown = null;
            // Setting DialogResult on a modal form closes it, which ends the dialog and lets the
            // click return.
            Ui.Answer(() => startWindow("POS ID"), form =>
            {
                ComboBox id = form.Controls.OfType<ComboBox>().First();
                shown = id.Text;
                id.Text = "2";
                form.DialogResult = DialogResult.OK;
            });
            Assert.Equal("1", shown);   // the sample file's id
            // The file holds two lines, a label and then the id that was picked.
            Assert.Equal(new[] { "POS-Station", "2" }, File.ReadAllLines(Global.ConfigDir + "\\POSIDInfo.txt"));
        }

        [Fact]
        public void CompanyRecordIsSavedAndLoaded()
        {
            saveCompany("Grill", "555-123-4567");
            // The reader fills this array and returns how many records it found, here one.
            salonRecDef[] rec = new salonRecDef[10];
            Assert.Equal(1, new Appointment_Utilities().getCompanyInformationFromSQL(Global.startDir, rec));
            Assert.Equal("Grill", rec[0].name);
            Assert.Equal("555-123-4567", rec[0].tel);
        }

        [Fact]
        public void SqlReplacementTranslatesTheProgramsTSql()
        {
            SQL_dbCommon common = new SQL_dbCommon();
            common.SQL_dbCheckAndCreateDatabaseFile(Global.startDir, "t.mdf");
            var conn = common.SQL_dbConnectAndOpen(Global.startDir, "t.mdf");
            Assert.False(common.SQL_dbCheckTableExist("Email", conn));
            new SQL_dbEmail().SQL_dbEmailCheckAndCreateTable(conn, "Email");   // CREATE TABLE with a trailing comma
            Assert.True(common.SQL_dbCheckTableExist("Email", conn));
            Assert.Equal(0, new SQL_dbEmail().SQL_dbEmailGetTableRowCount("Email", conn));   // COUNT(*) read as int
            common.SQL_dbClose(conn);
        }

        [Fact]
        public void CloudOrderNumberIsStoredAndReadBack()
        {
            // The synchronization context makes awaits resume on this thread's message loop, so
            // blocking on the task would stall it; Ui.Await keeps pumping messages while it waits.
            Ui.Await(new putSlave_orders().set_newOrderCount_toFireBase("555-123-4567", "Grill", "2026-12-14", 42));
            Assert.Equal(42, Ui.Await(new pullSlave_orders().get_orderNumber("555-123-4567", "Grill", "2026-12-14")));
            // A date with no stored count reads back as -1.
            Assert.Equal(-1, Ui.Await(new pullSlave_orders().get_orderNumber("555-123-4567", "Grill", "2026-12-15")));
        }

        [Fact]
        public void CloudStandInRefusesPathKeysOnPutAndMergesThemOnPatch()
        {
            var client = new FirebaseClient(new FirebaseConfig { BasePath = "https://pos-orders-db.example/" });
            var update = new Dictionary<string, object> { ["/a/b"] = "1", ["c"] = "2" };
            // Set refuses keys holding a path.
            Assert.Throws<ArgumentException>(() => Ui.Await(client.SetTaskAsync("USA", update)));
            // Update instead splits "/a/b" into nested nodes a and b.
            Ui.Await(client.UpdateTaskAsync("USA", update));
            Ui.Await(client.UpdateTaskAsync("USA", new Dictionary<string, object> { ["/a/d"] = "3" }));
            // The second update adds d under a and keeps b and c, so updates merge rather than
            // replace.
            Assert.Equal("{\"a\":{\"b\":\"1\",\"d\":\"3\"},\"c\":\"2\"}", client.Get("USA").Body);
            // A path with no data reads as the JSON text null.
            Assert.Equal("null", client.Get("USA/x").Body);
        }
    }
}
