/*
 * Exercises the program's data paths end to end: each test writes through the program's own
 * classes and reads the result back through them. Local SQL files cover the ticket log, employees,
 * expenses, customers and e-mail, and the cloud store covers orders, scan items, appointments and
 * licences. Outside services started as processes cover FTP, IMAP and blob upload, alongside
 * serial devices from Ui.SerialDevice. Window-driven tests pass Ui.Answer a starting action
 * followed by handlers written in the order their windows are expected to open. Cloud writes that
 * are not awaited are checked by polling with Ui.Until rather than read once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using POSRest;
using Xunit;

namespace POSRest.Tests
{
    public partial class ProgramTests
    {
        /// <summary>
        /// Types one address and commits it with EndEdit, then types a second one and saves while
        /// that cell is still in edit mode, so the save has to pick up the uncommitted row. The
        /// save is clicked a second time and confirmed again over the same rows. Reopening the
        /// window and reading every row but the new-row placeholder must give each address exactly
        /// once, in typed order.
        /// </summary>
        [Fact]
        public void EmailListKeepsTheRowsShownOnceEachTheRowBeingTypedIncluded()
        {
            // Moves the current cell to the grid's new-row slot in the EmailFrom column and opens
            // the editor with its text selected, so setting the editing control's text acts as
            // typing into a fresh row.
            void type(DataGridView grid, string address)
            {
                grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["EmailFrom"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = address;
            }
            Action<Form> save = form => Ui.Field<ToolStripButton>(form, "SaveBtn").PerformClick();
            Ui.Answer(() => startWindow("E-mail"),
                form =>
                {
                    DataGridView grid = Ui.Field<DataGridView>(form, "dataGridViewEmail");
                    type(grid, "ann@mail.example");
                    grid.EndEdit();
                    type(grid, "bob@mail.example");
                    save(form);
                },
                confirm => Ui.Click(confirm, "Yes"),
                save, confirm => Ui.Click(confirm, "Yes"),
                form => Ui.Field<ToolStripButton>(form, "ExitBtn").PerformClick());

            string[] shown = null;
            Ui.Answer(() => startWindow("E-mail"), form =>
            {
                // The IsNewRow filter drops the empty placeholder row an editable grid shows at
                // its end, which would otherwise add a blank entry to the list compared below.
                shown = Ui.Field<DataGridView>(form, "dataGridViewEmail").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells["EmailFrom"].Value)).ToArray();
                form.Close();
            });
            Assert.Equal(new[] { "ann@mail.example", "bob@mail.example" }, shown);
        }

        /// <summary>
        /// Round-trips one order row through the today-ticket log. The log is set up under startDir
        /// and the row is written through an open connection. The same connection reads it back by
        /// the row's date, order number, server and table number, the four values set on it below
        /// besides the item name.
        /// </summary>
        [Fact]
        public void TodayTicketLogWritesAndReadsAnOrder()
        {
            DataGridView order = new DataGridView();
            new Order_functions_share().DGV_create(order);
            // Seeds every column listed in OrderColumns with "0" so no cell of the row is left
            // null before five of them are overwritten by name.
            order.Rows.Add(Order_functions_share.OrderColumns.Select(c => (object)"0").ToArray());
            foreach (var cell in new[] { ("Date", "12/14/2026"), ("OrderNumber", "7"), ("Server", "POS-Station"), ("TableNumber", "00"), ("ItemName", "Fries $3.00") })
                order.Rows[0].Cells[cell.Item1].Value = cell.Item2;
            SQL_dbTodayTicket log = new SQL_dbTodayTicket();
            log.SQL_todayTicketLogEntry(order, Global.startDir);
            var conn = log.SQL_dbConnectAndOpen(Global.startDir, Global.TodayTicketLogFileName);
            log.SQL_WriteFastFoodOrder_DGVToSQL(conn, order, Global.TodayTicketLogTable);

            DataGridView back = new DataGridView();
            new Order_functions_share().DGV_create(back);
            log.SQL_readSpecificOrderNumberSQLToDGV(conn, back, Global.TodayTicketLogTable, "12/14/2026", "7", "POS-Station", "00");
            Assert.Equal(1, back.RowCount);
            Assert.Equal("Fries $3.00", back.Rows[0].Cells["ItemName"].Value.ToString().Trim());
            log.SQL_dbClose(conn);
        }

        /// <summary>
        /// The company saved first carries the same name and phone that every cloud call below
        /// passes.
        /// </summary>
        [Fact]
        public void ScanItemIsUploadedAndReadBack()
        {
            saveCompany("Grill", "555-123-4567");
            Ui.Answer(() => startWindow("Scan items"), main => Ui.Click(main, "All items"), all => Ui.Click(all, "Save"),
                refused => Ui.Click(refused, "OK"), main => Ui.Click(main, "Cancel"));   // nothing stored yet: an empty list isn't saved
            DataGridView item = new DataGridView();
            // Builds a bare grid with the five columns named as the program names them, Quanity
            // included; the row leaves SoldQuanity empty.
            foreach (string col in new[] { "ItemNumber", "ItemName", "Quanity", "SoldQuanity", "Price" }) item.Columns.Add(col, col);
            item.Rows.Add("12345", "Chips", "10", "", "$2.50");
            new put_scanItems().Save_newScanItem_toFireBaseDatabase("555-123-4567", "Grill", item);
            EACH_SCAN_ITEM_MSG back = null;
            // The upload is not awaited, so the read is repeated until the item's name comes back
            // as Chips, with 10 as Until's limit; the last result stays in back for the price
            // check.
            Assert.True(Ui.Until(() => (back = new pull_scanItems().firebase_read_individual_item("555-123-4567", "Grill", "12345"))?.ItemName == "Chips", 10));
            Assert.Equal("$2.50", back.Price);
            var price = new List<updateFieldScanItemListDef> { new updateFieldScanItemListDef { fieldName = "Price", fieldValue = "$2.75" } };
            // The update is awaited through Ui.Await, so the single read on the next line is
            // expected to see the new price without polling.
            Assert.True(Ui.Await(new put_scanItems().update_Field("555-123-4567", "Grill", "12345", price)));
            Assert.Equal("$2.75", new pull_scanItems().firebase_read_individual_item("555-123-4567", "Grill", "12345").Price);
        }

        /// <summary>
        /// Opens the settings dialog on ConfigDir, changes the tax box showing 7.5 to 8.5 and saves
        /// with Close &amp; Save. Reading the settings file back must give the new tax and Receipt
        /// as the receipt printer name.
        /// </summary>
        [Fact]
        public void SettingsDialogSavesTheValuesPicked()
        {
            Ui.Answer(() => new User_config_dialog().user_config_Dialog(Global.ConfigDir), form =>
                   {
                       ComboBox tax = Ui.All(form).OfType<ComboBox>().First(c => c.Text == "7.5");
                       // The item is given as the double 8.5, and the saved SaleTaxPercent is
                       // compared as a double too.
                       tax.SelectedItem = 8.5;
                       Ui.Click(form, "Close & Save");
                   });
            userConfigRecDef config = new FileUtilities().getUserConfig(Global.UserConfigFile);
            Assert.Equal(8.5, config.SaleTaxPercent);
            Assert.Equal("Receipt", config.receiptPrinterName);
        }

        /// <summary>
        /// Runs the caller-ID read twice, once with a caller name and once with an empty one. A
        /// named call must come back as the name and the digits-only number joined by a semicolon,
        /// and an unnamed call as an empty string.
        /// </summary>
        [Fact]
        public void CallerIdGivesNameAndNumberAndNothingWithoutAName()
        {
            foreach (string name in new[] { "JOHN DOE", "" })
            {
                // The name's length goes into the device path (modem8, then modem0), so each pass
                // opens its own port path rather than the one the first pass's device used.
                string port = Path.Combine(dir, "modem" + name.Length);
                using (var modem = Ui.SerialDevice(stubs, port, "modem", port, name, "555-123-9876"))
                using (SerialPort sp = new SerialPort(port, 9600) { NewLine = "\r\n", ReadTimeout = 500 })
                {
                    sp.Open();
                    // Sends the modem caller-ID enable command and sleeps 1.5 seconds before
                    // reading, giving the device time to report the call; the 500 ms ReadTimeout
                    // bounds each read on the port.
                    sp.WriteLine("AT+VCID=1");
                    System.Threading.Thread.Sleep(1500);
                    Assert.Equal(name == "" ? "" : "JOHN DOE;5551239876", new Call_ID().getCustNameAndPhone(sp));
                    // Killed inside the using block, so each pass's device stops before its port
                    // is disposed and the next pass begins.
                    modem.Kill();
                }
            }
        }

        /// <summary>
        /// Changes the manager password from 123 to 4567 in the start window's dialog, then reads
        /// the stored password back from the file at ManagerLicensePathFile.
        /// </summary>
        [Fact]
        public void ManagerPasswordChangedFromTheStartWindowEndsItsDialogAndIsTheOneTheDrawerAsksFor()
        {
            // Answer returns only once the start window's dialog has ended.
            Ui.Answer(() => startWindow("Manager password"), form =>
            {
                Ui.Field<ToolStripMenuItem>(form, "changeToolStripMenuItem").PerformClick();
                Ui.Field<TextBox>(form, "OldPasswordTextBox").Text = "123";
                Ui.Field<TextBox>(form, "NewPasswordTextBox").Text = "4567";
                Ui.Field<TextBox>(form, "VerifyNewPasswordTextBox").Text = "4567";
                // The new password is typed identically in the New and Verify boxes; the message
                // shown afterwards is closed by the second handler.
                Ui.Click(Ui.Field<Button>(form, "ChangButton"));
            }, message => message.Close());
            Assert.Equal("4567", new Utilities().getManagerNameAndPassword(Global.ManagerLicensePathFile).passWord);
        }

        /// <summary>
        /// Writes store info (two employees, count 2) and a menu, then one appointment from the
        /// host and one made online for the host. The host-side delete must remove only the first
        /// and leave the online one.
        /// </summary>
        [Fact]
        public void OnlineAppointmentsAreWrittenReadBackAndOneIsDeleted()
        {
            var cloud = new firebase_util();
            Ui.Await(cloud.set_onlineAptStoreInfo("555-123-4567", new[] { "Ann", "Bo" }, 2));
            Ui.Await(cloud.set_onlineAptStoreMenu("555-123-4567", "Cut;Color"));
            apptOnlineStoreInfoRecDef store = Ui.Await(cloud.firebase_get_storeApptEmpNameHrsAndMenuInfo("555-123-4567"));
            // The employee array comes back as one string joined by a semicolon and a space, while
            // the menu string is stored as given.
            Assert.Equal(new object[] { "Ann; Bo", "Cut;Color" }, new[] { store.Emp, store.Menu });
            // No hours were written, so Monday's entry is expected to hold the default open state
            // and hours.
            Assert.Equal("Open,09:00 AM,07:00 PM", store.WeekHrs.Single(day => day.Date == "Mon").DateHrs.ToString());

            // These two writes are not awaited, which is why the reads below poll with Until until
            // one row appears.
            cloud.set_fromHost_appt("555-123-4567", "555-987-6543", "Cat", "Ann", "10:00 AM", "12-14-2026", "Cut", "10:00 AM", "");
            cloud.set_online_ToHost_appt("555-123-4567", "Grill", "555-222-3333", "Dan", "Bo", "11:00 AM", "12-15-2026", "Color", "New");
            DataTable fromHost = null, toHost = null;
            Assert.True(Ui.Until(() => (fromHost = Ui.Await(cloud.firebase_read_fromHostApt("555-123-4567", "12-14-2026"))).Rows.Count == 1));
            // The customer phone is stored without its dashes, and a row written from the host
            // carries the status From Host.
            Assert.Equal(new object[] { "Ann", "Cat", "5559876543", "From Host" }, new[] { "TechName", "CustName", "CustPhone", "Status" }.Select(c => fromHost.Rows[0][c]));
            Assert.True(Ui.Until(() => (toHost = Ui.Await(cloud.firebase_read_onlineAppt_ToHost("555-123-4567"))).Rows.Count == 1));
            Assert.Contains("Dan", toHost.Rows[0].ItemArray);

            cloud.delete_onlineApt_FromHost_ClientAppt("555-123-4567", "555-987-6543", "12-14-2026", "Ann");
            // Read once, without polling, right after the delete call; the online-to-host list
            // must still hold its single row.
            Assert.Equal(0, Ui.Await(cloud.firebase_read_fromHostApt("555-123-4567", "12-14-2026")).Rows.Count);
            Assert.Equal(1, Ui.Await(cloud.firebase_read_onlineAppt_ToHost("555-123-4567")).Rows.Count);
        }

        /// <summary>
        /// The JSON file under dir/cloud holds four children of dinosaurs. Sorted by key they run
        /// lambeosaurus, pterodactyl, stegosaurus, triceratops, so the two expected lines are the
        /// pair after lambeosaurus. Each is printed with its Height as stored, 0.6 and 4.
        /// </summary>
        [Fact]
        public void FirebaseQueryReadsTwoChildrenInKeyOrderFromItsStartKey()
        {
            Directory.CreateDirectory(Path.Combine(dir, "cloud"));
            File.WriteAllText(Path.Combine(dir, "cloud", "dinosaur-facts.firebaseio.com.json"),
                "{\"dinosaurs\":{\"triceratops\":{\"Height\":3},\"lambeosaurus\":{\"Height\":2.1},\"stegosaurus\":{\"Height\":4},\"pterodactyl\":{\"Height\":0.6}}}");
            var query = new firebase_query.ChildQuery(new Firebase.Database.FirebaseClient("https://pos-database.example/"), () => "orders");
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured from here until Run completes, and the original writer is
            // put back before the assertion so later output goes to the console again.
            Console.SetOut(output);
            // Run is non-public, so it is found and invoked by reflection; its result is cast to
            // Task so the test can wait on IsCompleted.
            var run = (System.Threading.Tasks.Task)typeof(firebase_query.ChildQuery).GetMethod("Run", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(query, null);
            // Until's result is ignored here: if Run has not finished, the assertion below fails
            // on whatever was printed so far.
            Ui.Until(() => run.IsCompleted, 10);
            Console.SetOut(console);
            // Output is split on newline with empty entries dropped and each line trimmed, which
            // also removes a carriage return left by a CRLF line end.
            Assert.Equal(new[] { "pterodactyl is 0.6m high.", "stegosaurus is 4m high." }, output.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Trim()));
        }

        /// <summary>
        /// Opens the test chart and takes every Label on it before closing it; the chart must hold
        /// 20 bars, the first two 62 and 77 pixels high.
        /// </summary>
        [Fact]
        public void HistogramWindowOpensWithABarPerValue()
        {
            Label[] bars = null;
            Ui.Answer(() => new Histrogram().Test_histrogram(), chart => { bars = chart.Controls.OfType<Label>().ToArray(); chart.Close(); });
            Assert.Equal(20, bars.Length);
            Assert.Equal(new[] { 62, 77 }, bars.Take(2).Select(bar => bar.Height));
        }

        /// <summary>
        /// Starts an in-memory Azurite blob service on the loopback port 10000 that the
        /// development-storage connection string names, and points the upload at it through
        /// AZURE_STORAGE_CONNECTION_STRING.
        /// </summary>
        [Fact]
        public void AzureUploadPutsTheFileIntoTheLocalBlobContainer()
        {
            // Azurite from the npm registry, the setting pointing the upload at it.
            using (var azurite = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("azurite-blob",
                "--silent --inMemoryPersistence --skipApiVersionCheck --blobHost 127.0.0.1 --blobPort 10000") { UseShellExecute = false }))
            {
                Environment.SetEnvironmentVariable("AZURE_STORAGE_CONNECTION_STRING", "UseDevelopmentStorage=true");
                var container = new Azure.Storage.Blobs.BlobContainerClient("UseDevelopmentStorage=true", "fileupload");
                // Azurite takes a moment to accept connections, so container creation is retried,
                // with any exception counting as not yet ready, up to Until's limit of 20.
                Assert.True(Ui.Until(() => { try { container.CreateIfNotExists(); return true; } catch { return false; } }, 20));
                Directory.CreateDirectory(@"C:\Csharp\POS\bin\Debug");
                // The same text is written to temp.txt under the fixed Debug folder and in the
                // working directory; the blob read back must carry it.
                File.WriteAllText(Path.Combine(@"C:\Csharp\POS\bin\Debug", "temp.txt"), "daily totals");
                File.WriteAllText("temp.txt", "daily totals");
                TextWriter console = Console.Out, output = new StringWriter();
                Console.SetOut(output);
                AzureFileUpload.UploadFile();
                // UploadFile says when the upload is done.
                Assert.True(Ui.Until(() => output.ToString().Contains("Upload complete")));
                Console.SetOut(console);
                Assert.Equal("daily totals", container.GetBlobClient("temp.txt").DownloadContent().Value.Content.ToString());
                azurite.Kill();
            }
        }

        /// <summary>
        /// Runs a local FTP server on port 2121 rooted in dir/ftp and checks the utility step by
        /// step. The folder must be absent, then created, then the file uploaded into it. The
        /// file's text must arrive under the server root, and the folder must then exist.
        /// </summary>
        [Fact]
        public void FtpUtilityMakesAFolderAndUploadsAFileToTheLocalServer()
        {
            string root = Path.Combine(dir, "ftp"), local = Path.Combine(dir, "ticket.txt"), host = "ftp://127.0.0.1:2121";
            Directory.CreateDirectory(root);
            File.WriteAllText(local, "Ticket #7");
            // Debian's pyftpdlib, with the account the utility logs in with.
            using (var server = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p 2121 -w -d \"" + root + "\" -u ftpuser@files.example -P \"<FTP_PASSWORD>\"") { UseShellExecute = false, RedirectStandardError = true }))
            {
                // The result is not asserted; if the server never listens, the first FTP call
                // fails instead.
                Ui.Until(() => Ui.Listening(2121), 10);
                var ftp = new BookKeeping.FTP_utility();
                Assert.False(ftp.FTP_doesDirectoryExist("backup", host));
                Assert.True(ftp.FTP_createDir("backup", host));
                Assert.True(ftp.FTP_uploadFiles(local, "backup/ticket.txt", host));
                Assert.Equal("Ticket #7", File.ReadAllText(Path.Combine(root, "backup", "ticket.txt")));
                Assert.True(ftp.FTP_doesDirectoryExist("backup", host));
                server.Kill();
            }
        }

        [Fact]
        public void ImapClientDeletesTheInboxMessageOnTheLocalServer()
        {
            string mail = Path.Combine(dir, "imap");
            // Binding a listener to port 0 makes the system pick a free port, and stopping it at
            // once lets the IMAP server script bind that same number.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The script is given the mail folder, the port and the account the client logs in
            // with.
            var server = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("bash",
                "\"" + Path.Combine(stubs, "../tests/imap-server.sh") + "\" \"" + mail + "\" " + port + " pos@example.com secret") { UseShellExecute = false });
            try
            {
                Assert.True(Ui.Until(() => Ui.Listening(port), 20));
                // Exactly one message is expected to be waiting in the Maildir new folder before
                // the client runs.
                Assert.Single(Directory.GetFiles(Path.Combine(mail, "home/Maildir/new")));
                new Appointment_Utilities().markDeleteAndThenExpunge("127.0.0.1", port, "pos@example.com", "secret", "INBOX", 1);
                // Both new and cur are checked because Maildir moves a message from new to cur
                // once a client has seen it; marking message 1 of INBOX deleted and expunging must
                // leave neither.
                Assert.Empty(Directory.GetFiles(Path.Combine(mail, "home/Maildir/new")).Concat(Directory.GetFiles(Path.Combine(mail, "home/Maildir/cur"))));
            }
            finally
            {
                // The server is stopped by sending kill to its process id in finally, so it ends
                // even when an assertion above fails.
                Ui.Run("kill", server.Id.ToString());
            }
        }

        /// <summary>
        /// carrier_setup fills CarrierGateway before either lookup; the text address is the bare
        /// phone digits followed by the named carrier's gateway domain.
        /// </summary>
        [Fact]
        public void CarrierGatewaysGiveTheTextMessageAddress()
        {
            var phone = new Appointment_Utilities();
            phone.carrier_setup();
            Assert.Equal("@vzwpix.com", phone.CarrierGateway[0].MMSGateway);
            Assert.Equal("5551234567@tmomail.net", phone.buildToAddrEmailFromSCarrierTypeAndPhone("T-Mobile", "5551234567"));
        }

        [Fact]
        public void LicenceLookupAnswersAsForAnUnknownAccountAndTheFeedIsEmpty()
        {
            System.Threading.Tasks.Task<licenseRecDef> lookup = null;
            // The lookup Task is started inside Ui.Answer so the notice it raises for an unknown
            // account can be closed; it is awaited afterwards and must report No Information as
            // the restaurant.
            Ui.Answer(() => lookup = new firebase_util().firebase_get_license("B-1001"), notice => notice.Close());   // "need to signup or activate"
            Assert.Equal("No Information", Ui.Await(lookup).Restaurant);
            // With no advertising entry in the store, the feed read is expected to give null.
            Assert.Null(Ui.Await(new firebase_util().firebase_get_advertise()));
        }

        /// <summary>
        /// Saves one dine-in order to the cloud as order 3, changes its item 0's Refund field, then
        /// deletes the order, polling after each step because these writes are read back later.
        /// </summary>
        [Fact]
        public void CloudOrderItemIsUpdatedAndTheOrderDeleted()
        {
            DataGridView order = new DataGridView();
            new Order_functions_share().DGV_create(order);
            order.Rows.Add(Order_functions_share.OrderColumns.Select(c => (object)"0").ToArray());
            // Turning off AllowUserToAddRows after the row is added drops the placeholder row, so
            // the order sent holds the single item the poll below counts.
            order.AllowUserToAddRows = false;
            // The Customize value follows the No, Extra, Special Note layout with CRLF between the
            // parts.
            foreach (var cell in new[] { ("ItemName", "Fries $3.00"), ("Amount", "$3.00"), ("PayType", "Unpaid"), ("OrderType", "DineIn"), ("Customize", "No:\r\nExtra:\r\nSpecial Note:") })
                order.Rows[0].Cells[cell.Item1].Value = cell.Item2;
            userConfigRecDef config = new FileUtilities().getUserConfig(Global.UserConfigFile);
            new putSlave_orders().Save_NewOrder_toFireBaseDatabase("555-123-4567", "Grill", "2026-12-14", "9:00 AM", order, "DineIn", "Save", "POS-Station", "1", "00", "3", config);
            pullSlave_orders pull = new pullSlave_orders();
            Assert.True(Ui.Until(() => pull.firebase_read_AllItemList_ofIndividual_order("555-123-4567", "Grill", "2026-12-14", "3")?.Length == 1, 10));

            new putSlave_orders().update_itemList("555-123-4567", "Grill", "2026-12-14", "3", "0",
                new List<updateFieldListDef> { new updateFieldListDef { fieldName = "Refund", fieldValue = "1.50" } });
            // Item "0" passed to update_itemList is the first element the read returns; polling
            // stops once its Refund reads 1.50.
            Assert.True(Ui.Until(() => pull.firebase_read_AllItemList_ofIndividual_order("555-123-4567", "Grill", "2026-12-14", "3")[0].Refund == "1.50", 10));

            Assert.True(new ToHost_deletes().delete_Order("555-123-4567", "Grill", "2026-12-14", "3"));
            // After a successful delete the order header can no longer be read, so the poll waits
            // for null.
            Assert.True(Ui.Until(() => pull.firebase_read_toHost_individual_order_header("555-123-4567", "Grill", "2026-12-14", "3") == null, 10));
        }

        /// <summary>
        /// Grid with ID, Name and twelve more columns, Field2 to Field13, fourteen in all, used
        /// both to write the employee and to read it back.
        /// </summary>
        static DataGridView employeeGrid()
        {
            DataGridView grid = new DataGridView();
            grid.Columns.Add("ID", "ID");
            grid.Columns.Add("Name", "Name");
            for (int c = 2; c < 14; c++) grid.Columns.Add("Field" + c, "Field" + c);
            return grid;
        }

        /// <summary>
        /// Creates the employee database file and table, saves one row and displays it in a fresh
        /// grid. The table is made on the connection kept in CONN_employee, which is closed before
        /// SQL_saveEmpRecFromDGVToSQL runs with startDir. The ID written as 2 must come back as
        /// 002, with Name and Field2 unchanged.
        /// </summary>
        [Fact]
        public void EmployeeRecordsAreSavedAndShownBack()
        {
            new SQL_dbCommon().SQL_dbCheckAndCreateDatabaseFile(Global.startDir, Global.EmpRecFileName);
            DataGridView employees = employeeGrid();
            // The row is 2 and Ann followed by v2 to v13, one value for each column from index 2.
            employees.Rows.Add(new object[] { "2", "Ann" }.Concat(Enumerable.Range(2, 12).Select(c => (object)("v" + c))).ToArray());
            SQL_dataBaseEmpRec table = new SQL_dataBaseEmpRec();
            table.CONN_employee = table.SQL_dbConnectAndOpen(Global.startDir);
            table.SQL_dbEmpReccheckAndCreateTable("Employee", employees);
            table.SQL_dbClose(table.CONN_employee);
            table.SQL_saveEmpRecFromDGVToSQL(new Utilities(), Global.startDir, employees, "Employee");

            DataGridView back = employeeGrid();
            var conn = table.SQL_dbConnectAndOpen(Global.startDir);
            table.SQL_dispayEmpRecFromSQLToDGV(back, "Employee", conn);
            table.SQL_dbClose(conn);
            Assert.Equal(new[] { "002", "Ann", "v2" }, new[] { 0, 1, 2 }.Select(c => back.Rows[0].Cells[c].Value.ToString()));
        }

        /// <summary>
        /// Follows the employee test's order: database file, table on a stored connection that is
        /// closed again, save from the grid by path, then a read into a DataTable on a new
        /// connection. The single row must match after trimming each value.
        /// </summary>
        [Fact]
        public void ExpensesAreSavedAndReadBack()
        {
            new SQL_dbCommon().SQL_dbCheckAndCreateDatabaseFile(Global.startDir, Global.ExpenseFileName);
            DataGridView expenses = new DataGridView();
            foreach (string col in new[] { "Date", "Item", "Amount", "Note" }) expenses.Columns.Add(col, col);
            expenses.Rows.Add("12/14/2026", "Oil", "12.50", "fryer");
            SQL_dbExpense table = new SQL_dbExpense();
            table.CONN_expense = table.SQL_dbConnectAndOpen(Global.startDir);
            table.SQL_dbExpensecheckAndCreateTable("Expense", expenses);
            table.SQL_dbClose(table.CONN_expense);
            table.SQL_saveExpenseFromDGVToSQL(Global.startDir, expenses, "Expense");

            var conn = table.SQL_dbConnectAndOpen(Global.startDir);
            DataTable back = table.SQL_dbReadExpenseFromSQLToDataTable(conn, "Expense");
            table.SQL_dbClose(conn);
            Assert.Equal(new[] { "12/14/2026", "Oil", "12.50", "fryer" }, back.Rows.Cast<DataRow>().Single().ItemArray.Select(v => v.ToString().Trim()));
        }

        /// <summary>
        /// SQL_updateCust is called twice for the same phone. The second call must change the
        /// existing row's name and count rather than add a row, which Single enforces on the phone
        /// lookup.
        /// </summary>
        [Fact]
        public void DailyCustomerIsAddedOnceAndThenUpdatedByPhone()
        {
            new SQL_dbCommon().SQL_dbCheckAndCreateDatabaseFile(Global.startDir, Global.CheckInSingleCustomerFileName);
            SQL_dbDailyCustomer table = new SQL_dbDailyCustomer();
            table.SQL_dbCustomerCheckAndCreateTable("Customer", Global.startDir);
            var conn = table.SQL_dbConnectAndOpen(Global.startDir);
            singleDayCustomerRecDef visit = new singleDayCustomerRecDef { Name = "Ann", Phone = "5551239876", ServiceDate = "12/14/2026", ServiceTime = "9:00",
                ServiceType = "DineIn", ServiceName = "Fries", HasAppointment = "No", AgreePolicy = "Yes", Count = "1", HasDiscountToday = "No", ServiceStatus = "Done" };
            table.SQL_updateCust(conn, "Customer", visit);
            visit.Name = "Ann Lee";
            visit.Count = "2";
            table.SQL_updateCust(conn, "Customer", visit);
            DataTable rows = table.SQL_readSingleSQLRowIfPhoneMatched(conn, "Customer", "5551239876").Tables[0];
            table.SQL_dbClose(conn);
            Assert.Equal(new[] { "Ann Lee", "2" }, new[] { "Name", "Count" }.Select(c => rows.Rows.Cast<DataRow>().Single()[c].ToString().Trim()));
        }

        /// <summary>
        /// Gets today's folder paths, puts one file in the employee folder and makes a backup
        /// folder named for three days back in MM_dd_yyyy form. backupAll must copy the file into
        /// today's dated backup folder and remove the old one.
        /// </summary>
        [Fact]
        public void BackupCopiesTodaysDataUnderItsDateAndKeepsThreeDays()
        {
            dirPathDef paths = new Utilities_dailyTicket().getCurrentDirPaths(Global.startDir, DateTime.Today);
            File.WriteAllText(paths.employeeFileDirPath + "EmployeeRec.mdf", "employees");
            Directory.CreateDirectory(paths.backupDirPath + DateTime.Today.AddDays(-3).ToString("MM_dd_yyyy"));
            new Backup().backupAll(new PathDirFuncs(), paths);
            Assert.Equal("employees", File.ReadAllText(Path.Combine(paths.backupDirPath + DateTime.Today.ToString("MM_dd_yyyy"), "EmployeeRec.mdf")));
            Assert.False(Directory.Exists(paths.backupDirPath + DateTime.Today.AddDays(-3).ToString("MM_dd_yyyy")));
        }

        /// <summary>
        /// The first of two servers is inactive. The dialog's one combo box must list only the
        /// active one, and the array passed in must keep the inactive status.
        /// </summary>
        [Fact]
        public void ActiveServerListLeavesOutAnInactiveFirstRecord()
        {
            employeeRecDef[] employees = { new employeeRecDef { name = "Ann", status = "Inactive", employeeType = "Server" }, new employeeRecDef { name = "Bob", status = "Active", employeeType = "Server" } };
            DataGridView grid = new DataGridView();
            grid.Columns.Add("Server", "Server");
            // A one-cell grid gives the dialog a row and cell to write its pick into.
            grid.Rows.Add("");
            string[] listed = null;
            Ui.Answer(() => new Dialog_utilities().employeeActiveRequestDialog(employees, 2, "", grid, grid.Rows[0].Cells[0]),
                form => { listed = Ui.All(form).OfType<ComboBox>().Single().Items.Cast<string>().ToArray(); form.Close(); });
            Assert.Equal(new[] { "Bob" }, listed);
            Assert.Equal("Inactive", employees[0].status);
        }

        /// <summary>
        /// Nine identical ticket rows for one employee paid in cash. The owner's receipt must have
        /// 21 lines: two per item make 18, plus three more, the last of them the cash tip line.
        /// </summary>
        [Fact]
        public void OwnerDetailReceiptHasTwoLinesForEachOfNineItems()
        {
            DataGridView log = new DataGridView();
            foreach (string col in new[] { "TicketNumber", "ItemName", "Employees", "Amount", "PayType", "TipAmount" }) log.Columns.Add(col, col);
            log.AllowUserToAddRows = false;
            for (int i = 0; i < 9; i++) log.Rows.Add("7", "Fries", "1-Ann", "3.00", "Cash", "0");
            string[] lines;
            // Dialogs is given a handler that closes each box, so any error box raised while the
            // receipt is built is closed rather than left waiting.
            using (new Dialogs(error => error.Close())) lines = new tips_dialog().build_ownerDetailReceipt(log);
            Assert.Equal(21, lines.Length);
            Assert.StartsWith("-- Tip - Cash", lines[20]);
        }

        /// <summary>
        /// SQL_emailEntry runs twice on the same folder, and any message box during either call
        /// sets errorShown, which must stay false. Two mails on consecutive days are then saved,
        /// and reading the second day must return only that day's sender.
        /// </summary>
        [Fact]
        public void EmailStoreOpensAgainQuietlyAndReadsTheMailsOfADay()
        {
            string mailDir = Path.Combine(dir, "mail");
            SQL_dbEmail store = new SQL_dbEmail();
            DataTable mails = new DataTable();
            bool errorShown = false;
            using (new Dialogs(box => { errorShown = true; box.Close(); }))
            {
                store.SQL_emailEntry(null, mails, mailDir, "");
                store.SQL_emailEntry(null, mails, mailDir, "");
            }
            Assert.False(errorShown);   // the table already there is not created again
            mails.Rows.Add("1", "In", "Inbox", "a@mail.example", "b@mail.example", "", "12/14/2026", "Hi", "Body");
            mails.Rows.Add("2", "In", "Inbox", "c@mail.example", "b@mail.example", "", "12/15/2026", "Hello", "Body");
            // Both mails are saved from the DataTable in one call, then read on a new connection
            // filtered by the second mail's date.
            store.SQL_saveEmailFrom_dtToSQL(null, mailDir + "\\", mails, Global.EmailTable);
            DataTable day = new DataTable();
            var conn = store.SQL_dbConnectAndOpen(mailDir + "\\");
            store.SQL_readSelectedDateEmailFromSQLTo_dt(conn, day, Global.EmailTable, "12/15/2026");
            store.SQL_dbClose(conn);
            Assert.Equal(new[] { "c@mail.example" }, day.Rows.Cast<DataRow>().Select(r => r["EmailFrom"].ToString().Trim()));
        }

        /// <summary>
        /// The JSON file holds one request nested under ToHost, a date, the host's phone and the
        /// client's phone; Elrevo_entry opens a window titled Elrevo whose first grid must list it.
        /// </summary>
        [Fact]
        public void ElrevoViewerListsTheStoredRequests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "cloud"));
            File.WriteAllText(Path.Combine(dir, "cloud", "elrevo.example.json"), "{\"ToHost\":{\"01-23-2021\":{\"5550100000\":{\"5551239876\":" +
                "{\"ClientName\":\"Ann\",\"ClientPhone\":\"5551239876\",\"Services\":\"Fries\",\"Status\":\"New\"}}}}}");
            Form start = new Form();
            new Elrevo().Elrevo_entry(start, new ToolStripButton("Elrevo"));
            DataGridView list = Application.OpenForms.Cast<Form>().Where(f => f.Text == "Elrevo").SelectMany(f => Ui.All(f).OfType<DataGridView>()).First();
            // Waiting for AllowUserToAddRows to turn off as well as for one row keeps the empty
            // placeholder row from passing as the loaded request.
            Assert.True(Ui.Until(() => !list.AllowUserToAddRows && list.RowCount == 1, 10));
            Assert.Equal(new[] { "Ann", "Fries" }, new[] { "ClientName", "Services" }.Select(c => list.Rows[0].Cells[c].Value.ToString()));
        }
    }
}
