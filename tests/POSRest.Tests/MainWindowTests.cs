/*
 * Drives the main checkout window through whole orders: taking items, paying by cash, card and
 * gift card, splitting bills, refunds, reports, printing and the cash drawer. Each test opens the
 * window with openCheckout, then acts through takeOrder, checkoutBill, payCash or Ui.Answer with
 * handlers for the windows that follow. It then checks the main grid, the cloud day that cloudDay
 * reads, the text printed since a start time, and the terminal journal or a serial device's file.
 * In every test that uses it, setConfig edits numbered settings lines before openCheckout is
 * called.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using POSRest;
using Xunit;

namespace POSRest.Tests
{
    public partial class ProgramTests
    {
        /// <summary>
        /// Resolves to a stubs folder five directories above the test binaries' base directory; it
        /// is passed to Ui.SerialDevice and used to locate the IMAP server script.
        /// </summary>
        readonly string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));

        /// <summary>Sets the value of settings line "n- ... @ value; ...".</summary>
        void setConfig(int line, string value)
        {
            string file = Global.ConfigDir + "\\userConfig.txt";
            string[] lines = File.ReadAllLines(file);
            // Takes the first line starting with the number and "- ", so 1 never matches a line
            // starting 15-. Every "@...;" span on that line becomes "@ value;": setConfig(15,
            // "5000") makes the line starting "15- " read "@ 5000;". If no line has that number,
            // FindIndex gives -1 and indexing throws.
            int i = Array.FindIndex(lines, l => l.StartsWith(line + "- "));
            lines[i] = Regex.Replace(lines[i], "@[^;]*;", "@ " + value + ";");
            File.WriteAllLines(file, lines);
        }

        JObject cloudDay(string date)
        {
            string file = Path.Combine(dir, "cloud", "pos-orders-db.example.json");
            // Returns null when the cloud file doesn't exist yet, or when the company's day is
            // missing or isn't an object, so callers can poll with ?. until an order lands.
            return File.Exists(file) ? JObject.Parse(File.ReadAllText(file)).SelectToken("USA.Food.ToHost.Grill-5551234567." + date) as JObject : null;
        }

        /// <summary>The main window as the start window opens it, with the company loaded.</summary>
        CheckOut openCheckout()
        {
            saveCompany("Grill", "555-123-4567");
            // Loads the company just saved into SalonRec before CheckOut is constructed.
            new Appointment_Utilities().getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);
            CheckOut checkout = new CheckOut(Global.startDir, DateTime.Today);
            checkout.Show();
            // Waits up to 10 for the connection label to read Ready but ignores the result, so the
            // window is returned even if it never does; one test asserts the label itself.
            Ui.Until(() => Ui.Field<Label>(checkout, "deviceConnectStatusLabel").Text == "Ready", 10);
            return checkout;
        }

        /// <summary>New dine-in order with the items picked on the menu window.</summary>
        void takeOrder(CheckOut checkout, params string[] items)
        {
            // Two windows are answered: the order-type choice gets DineIn, and the menu gets each
            // item clicked in turn, then Done. An item passed twice is clicked twice.
            Ui.Answer(() => Ui.Click(Ui.Field<Button>(checkout, "NewOrderBtn")), form => Ui.Click(form, "DineIn"), form => { foreach (string item in items) Ui.Click(form, item); Ui.Click(form, "Done"); });
        }

        void checkoutBill(CheckOut checkout, string payType)
        {
            // Picks the pay type on the checkout window and confirms it with OK.
            Ui.Answer(() => Ui.Click(checkout, "Checkout Order"), form => { Ui.Click(form, payType); Ui.Click(form, "OK"); });
        }

        void payCash(CheckOut checkout, string cash)
        {
            // Types the cash given into the first text box, clicks Check out and answers the
            // confirmation that follows with Yes.
            Ui.Answer(() => Ui.Click(Ui.Field<Button>(checkout, "PayCashBtn")), form => { form.Controls.OfType<TextBox>().First().Text = cash; Ui.Click(form, "Check out"); }, form => Ui.Click(form, "Yes"));
        }

        /// <summary>A column (Cash unless named) of a report table's row of that type.</summary>
        static double cash(DataGridView report, string type, string column = "Cash") =>
            Convert.ToDouble(report.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["Types"].Value) == type).Cells[column].Value);

        [Fact, Trait("Window", "Main")]
        public void CashCheckoutSavesThePaidOrderPrintsItAndOpensTheDrawer()
        {
            string port = Path.Combine(dir, "drawer"), kicks = Path.Combine(dir, "drawer.bin");
            using (var drawer = Ui.SerialDevice(stubs, port, "drawer", port, kicks))
            {
                setConfig(8, port);
                // Taken a second before the window opens, so output printed right after this line
                // still falls inside what PrintedSince(start) returns.
                DateTime start = DateTime.Now.AddSeconds(-1);
                CheckOut checkout = openCheckout();
                takeOrder(checkout, "Fries $3.00");
                checkoutBill(checkout, "Cash");
                payCash(checkout, "20");
                Assert.True(Ui.Until(() => cloudDay(DateTime.Now.ToString("yyyy-MM-dd"))?.SelectToken("OrderData['0'].Status")?.ToString() == "Paid"));
                JObject day = cloudDay(DateTime.Now.ToString("yyyy-MM-dd"));
                // The day's first order is numbered 0 both in the counter and as its OrderData
                // key.
                Assert.Equal("0", day.SelectToken("OrderNumber.OrderNumber").ToString());
                Assert.Equal("Cash", day.SelectToken("OrderData['0'].ItemList['0'].PayType").ToString());
                Assert.True(Ui.Until(() => Ui.PrintedSince(start).Contains("Total")));
                string printed = Ui.PrintedSince(start);
                Assert.Contains("Fries", printed);
                Assert.Contains("Tax$0.23", printed.Replace(" ", ""));   // 7.5 % of $3.00
                Assert.Contains("Cardfee$0.00", printed.Replace(" ", ""));   // paid by cash: what was charged
                Assert.Contains("Total$3.23", printed.Replace(" ", ""));
                // The kicks file given to the device is polled until at least five bytes have
                // arrived.
                Assert.True(Ui.Until(() => File.Exists(kicks) && File.ReadAllBytes(kicks).Length >= 5, 10));
                Assert.Equal(new byte[] { 0x1B, 0x70 }, File.ReadAllBytes(kicks).Take(2));
                checkout.Dispose();
                drawer.Kill();
            }
        }

        /// <summary>
        /// Show receipt must send one item line (quantity, name, size and price) and a Tax line to
        /// the terminal's display. Paying the card bill must then charge once, disable the pay
        /// button and record Credit Card as the pay type.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void CardPaymentOnTheTerminalPaysTheBillAndShowReceiptPutsTheOrderOnItsDisplay()
        {
            CheckOut checkout = openCheckout();
            Assert.Equal("Ready", Ui.Field<Label>(checkout, "deviceConnectStatusLabel").Text);
            takeOrder(checkout, "Fries $3.00");
            // The terminal connector is read from the window's cloverConnector field; its Display
            // and Journal are what the assertions inspect.
            var terminal = Ui.Field<com.clover.remotepay.sdk.CloverConnector>(checkout, "cloverConnector");

            Ui.Click(checkout, "Show receipt");
            Assert.Equal(new[] { "1 - Fries $3.00 (Regular, $3.00)", "Tax" }, terminal.Display.lineItems.Select(line => line.name));

            checkoutBill(checkout, "Credit Card");
            // Taken only after the bill is chosen, so only the receipt from the card payment
            // counts.
            DateTime start = DateTime.Now.AddSeconds(-1);
            Ui.Answer(() => Ui.Click(Ui.Field<Button>(checkout, "PayCCardBtn")), form => Ui.Click(form, "Yes"));
            Assert.True(Ui.Until(() => cloudDay(DateTime.Now.ToString("yyyy-MM-dd"))?.SelectToken("OrderData['0'].Status")?.ToString() == "Paid"));
            // Card total: $3.00 plus 3 % is $3.09, and 7.5 % tax on that is 0.23175, rounded to
            // $0.23, giving $3.32.
            Assert.True(Ui.Until(() => Ui.PrintedSince(start).Replace(" ", "").Contains("Total$3.32")));
            Assert.Equal(332, terminal.Journal.Single(r => r.Success).Amount);   // $3.00, 3 % card fee, 7.5 % tax: the total the pay button and the receipt show
            Assert.False(Ui.Field<Button>(checkout, "PayCCardBtn").Enabled);   // the paid bill can't be charged again
            Assert.Equal("Credit Card", cloudDay(DateTime.Now.ToString("yyyy-MM-dd")).SelectToken("OrderData['0'].ItemList['0'].PayType").ToString());
            checkout.Dispose();
        }

        /// <summary>
        /// Saves the order unpaid and confirms the day's header reads Save. It then clears the
        /// window and finds the order again by number through the search button.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void SavedUnpaidOrderIsListedUnderShowAllOrdersAndFoundByItsNumber()
        {
            CheckOut checkout = openCheckout();
            takeOrder(checkout, "Fries $3.00");
            Ui.Answer(() => Ui.Click(checkout, "Save & Pay Later"), form => Ui.Click(form, "Yes"));
            Assert.True(Ui.Until(() => cloudDay(DateTime.Now.ToString("yyyy-MM-dd"))?.SelectToken("OrderData['0'].Status")?.ToString() == "Save"));

            // Show All Orders lists the day's order headers read this way.
            var headers = Ui.Await(new pullSlave_orders().firebase_read_only_header_of_all_orders("555-123-4567", "Grill", DateTime.Now.ToString("yyyy-MM-dd")));
            Assert.Equal("Save", headers.Single().Status);

            Ui.Answer(() => Ui.Click(checkout, "Clear for next Order"), confirm => Ui.Click(confirm, "Yes"));
            // The search button has no text, only a background image; Single requires it to be the
            // window's one such button.
            Button searchButton = Ui.All(checkout).OfType<Button>().Single(b => b.Text == "" && b.BackgroundImage != null);
            // The search window takes the number 0, and the calendar that follows is answered with
            // Ok before the order reaches the main grid.
            Ui.Answer(() => Ui.Click(searchButton), search => { Ui.All(search).OfType<TextBox>().Single().Text = "0"; Ui.Click(search, "Search"); }, calendar => Ui.Click(calendar, "Ok"));
            DataGridView grid = Ui.Field<DataGridView>(checkout, "dataGridViewMainDisplay");
            Assert.True(Ui.Until(() => grid.RowCount == 1, 10));
            Assert.Equal(new[] { "0", "Fries $3.00" }, new[] { "OrderNumber", "ItemName" }.Select(c => grid.Rows[0].Cells[c].Value.ToString()));
            checkout.Dispose();
        }

        /// <summary>The report window's first table with rows, read once it has loaded, then closed.</summary>
        static Action<Form> readReport(Action<DataGridView> read) => form =>
        {
            // Report grids are read once a visible grid has more than two rows. The wait result is
            // ignored, so First throws if none appeared within 20.
            Ui.Until(() => Ui.All(form).OfType<DataGridView>().Any(g => g.Visible && g.RowCount > 2), 20);
            read(Ui.All(form).OfType<DataGridView>().First(g => g.Visible && g.RowCount > 2));
            Ui.Click(form, "Close");
        };

        /// <summary>
        /// Pays one cash order, then edits the cloud file directly. The day is copied to another
        /// date in the same week and month, and today gains a card-paid copy with a $0.09 fee and a
        /// Kiosk copy. Today's order 0 then gets a $1.00 refund and a $0.50 discount. The daily
        /// report must count each order once, and the weekly, monthly and yearly Sale totals must
        /// come to 9.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void ReportsSumTheOrdersOfTheirDaysOnceWithRefundsTaken()
        {
            CheckOut checkout = openCheckout();
            takeOrder(checkout, "Fries $3.00");
            checkoutBill(checkout, "Cash");
            payCash(checkout, "20");
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.True(Ui.Until(() => cloudDay(today)?.SelectToken("OrderData['0'].Status")?.ToString() == "Paid"));
            checkout.Dispose();
            // Another day of this week and month holds the same order; today's has $1.00 refunded.
            DateTime now = DateTime.Now;
            // Steps back a day unless that would leave the month (today is the 1st) or the week
            // (today is Monday), in which case it steps forward; a Wednesday the 10th gives
            // Tuesday the 9th.
            string other = now.AddDays(now.Day > 1 && now.DayOfWeek != DayOfWeek.Monday ? -1 : 1).ToString("yyyy-MM-dd");
            string file = Path.Combine(dir, "cloud", "pos-orders-db.example.json");
            JObject store = JObject.Parse(File.ReadAllText(file));
            ((JObject)store.SelectToken("USA.Food.ToHost.Grill-5551234567")).Add(other, cloudDay(today));
            File.WriteAllText(file, store.ToString());
            // Today also holds a copy paid by card ($0.09 fee) and one of an order type the reports leave out.
            JObject byCard = (JObject)cloudDay(today).SelectToken("OrderData['0']").DeepClone(), kiosk = (JObject)byCard.DeepClone();
            // The clones are taken from today's order before the refund and discount are written
            // below, so the card copy carries neither.
            byCard.SelectToken("ItemList['0']")["PayType"] = "Credit Card";
            byCard.SelectToken("ItemList['0']")["CreditCardFee"] = "$0.09";
            kiosk["OrderType"] = "Kiosk";
            // Parsed again because the file was just rewritten with the copied day; today's object
            // is then extended in place and saved.
            store = JObject.Parse(File.ReadAllText(file));
            JObject day = (JObject)store.SelectToken("USA.Food.ToHost.Grill-5551234567." + today);
            ((JObject)day["OrderData"]).Add("1", byCard);
            ((JObject)day["OrderData"]).Add("2", kiosk);
            // The day's counter is raised to 2, the highest OrderData key now present.
            day["OrderNumber"]["OrderNumber"] = "2";
            File.WriteAllText(file, store.ToString());
            // Written through update_itemList on order 0, item 0; the poll on Discount waits for
            // the change to reach the file.
            new putSlave_orders().update_itemList("555-123-4567", "Grill", today, "0", "0", new System.Collections.Generic.List<updateFieldListDef>
                { new updateFieldListDef { fieldName = "Refund", fieldValue = "1.00" }, new updateFieldListDef { fieldName = "Discount", fieldValue = "0.50" } });
            Assert.True(Ui.Until(() => cloudDay(today).SelectToken("OrderData['0'].ItemList['0'].Discount").ToString() == "0.50"));

            DateTime start = DateTime.Now.AddSeconds(-1);
            double[] daily = null;
            Ui.Answer(() => new Income_Daily_Funcs().Daily_income_Entry(Global.UserConfigFile), form =>
            {
                DataGridView grid = Ui.All(form).OfType<DataGridView>().First();
                Ui.Until(() => grid.RowCount > 0, 10);
                // Reads the Cash column for four rows and the CreditCard column for three, in the
                // order of the expected array below.
                daily = new[] { "Sale", "Refund", "Discount", "Total" }.Select(type => cash(grid, type))
                    .Concat(new[] { "Sale", "Credit card Fee", "Total" }.Select(type => cash(grid, type, "CreditCard"))).ToArray();
                Ui.Click(form, "Print");
                Ui.Click(form, "Close");
            });
            // Cash: 3.00 - 1.00 refund - 0.50 discount + 0.23 tax; card: 3.00 + 0.09 fee + 0.23 tax.
            Assert.Equal(new[] { 3.0, 1.0, 0.5, 1.73, 3.0, 0.09, 3.32 }, daily);
            // Clicking Print must print the report, checked by its Refund line and the $1.73 cash
            // total.
            Assert.True(Ui.Until(() => Ui.PrintedSince(start).Contains("Refund")));
            Assert.Contains("$1.73", Ui.PrintedSince(start));

            double weekly = 0, monthly = 0, yearly = 0;
            // Each report reads the Total column of its Sale row: $3.00 cash today, $3.00 cash on
            // the other day and $3.00 by card today make 9. The Kiosk copy's $3.00 is not counted,
            // and neither refund nor discount lowers Sale.
            Ui.Answer(() => new Income_Weekly_Funcs().Weekly_income_Entry(Global.UserConfigFile), readReport(grid => weekly = cash(grid, "Sale", "Total")));
            Ui.Answer(() => new Income_Monthly_Funcs().Monthly_income_Entry(Global.UserConfigFile), readReport(grid => monthly = cash(grid, "Sale", "Total")));
            Ui.Answer(() => new Income_Yearly_Funcs().Yearly_income_Entry(Global.UserConfigFile), readReport(grid => yearly = cash(grid, "Sale", "Total")));
            Assert.Equal(new[] { 9.0, 9.0, 9.0 }, new[] { weekly, monthly, yearly });   // cash on two days and card today

            // Another month picked on the Big Calendar: its week has no orders; its year is this one.
            string otherMonth = now.Month == 1 ? ">>" : "<<";
            // Waits, as readReport does, for a loaded grid before clicking Big Calendar.
            Action<Form> openCalendar = form => { Ui.Until(() => Ui.All(form).OfType<DataGridView>().Any(g => g.Visible && g.RowCount > 2), 20); Ui.Click(form, "Big Calendar"); };
            // January picks the next month and every other month picks the previous one, so the
            // picked month stays in the current year.
            Action<Form> pickOtherMonth = calendar => { Ui.Click(calendar, otherMonth); Ui.Click(calendar, "Ok"); };
            Ui.Answer(() => new Income_Weekly_Funcs().Weekly_income_Entry(Global.UserConfigFile), openCalendar, pickOtherMonth, readReport(grid => weekly = cash(grid, "Sale", "Total")));
            Ui.Answer(() => new Income_Yearly_Funcs().Yearly_income_Entry(Global.UserConfigFile), openCalendar, pickOtherMonth, readReport(grid => yearly = cash(grid, "Sale", "Total")));
            // The week around the picked date in the other month is expected to hold no orders,
            // while its year still sums to 9.
            Assert.Equal(new[] { 0.0, 9.0 }, new[] { weekly, yearly });
        }

        [Fact, Trait("Window", "Main")]
        public void WatchdogAsksAndNoCancelsTheOrder()
        {
            setConfig(15, "5000");
            CheckOut checkout = openCheckout();
            takeOrder(checkout, "Fries $3.00");
            Ui.Answer(() => Ui.Until(() => !checkout.Visible, 10), expired => Ui.Click(expired, "NO Thanks Cancel Order"));
            Assert.False(checkout.Visible);
        }

        [Fact, Trait("Window", "Main")]
        public void SkippedPrintersPrintNothingAndASkippedDrawerIsNotOpened()
        {
            foreach (int line in new[] { 9, 10, 11, 13 }) setConfig(line, "SKIP_PRINT");
            DateTime start = DateTime.Now.AddSeconds(-1);
            CheckOut checkout = openCheckout();
            Ui.Answer(() => Ui.Click(Ui.Field<Button>(checkout, "NewOrderBtn")), form => Ui.Click(form, "DineIn"),
                menu => { Ui.Click(menu, "Fries $3.00"); Ui.Click(menu, "Soda $2.00"); Ui.Click(menu, "Done"); },
                size => { Ui.All(size).OfType<CheckBox>().First().Checked = true; Ui.Click(size, "Done"); });
            checkoutBill(checkout, "Cash");
            payCash(checkout, "20");
            Assert.True(Ui.Until(() => cloudDay(DateTime.Now.ToString("yyyy-MM-dd"))?.SelectToken("OrderData['0'].Status")?.ToString() == "Paid"));
            // Until with a condition that is never true acts as a fixed pause of 3, giving late
            // print jobs time to show before the empty check.
            Ui.Until(() => false, 3);
            Assert.Equal("", Ui.PrintedSince(start));
        }

        [Fact, Trait("Window", "Main")]
        public void WithNoTerminalCardPaymentAsksToCheckTheConnection()
        {
            setConfig(1, "NONE");
            CheckOut checkout = openCheckout();
            Assert.Null(Ui.Field<com.clover.remotepay.sdk.CloverConnector>(checkout, "cloverConnector"));
            takeOrder(checkout, "Fries $3.00");
            checkoutBill(checkout, "Credit Card");
            string notice = null;
            // The notice's text is gathered from every control on it, so the message is found
            // wherever the window shows it.
            Ui.Answer(() => Ui.Click(Ui.Field<Button>(checkout, "PayCCardBtn")), form => { notice = string.Join(" ", Ui.All(form).Select(c => c.Text)); form.Close(); });
            Assert.Contains("Please check credit card connection.", notice);
            // The failed attempt must leave the row's PayStatus Unpaid.
            Assert.Equal("Unpaid", Ui.Field<DataGridView>(checkout, "dataGridViewMainDisplay").Rows[0].Cells["PayStatus"].Value);
        }

        /// <summary>Clicks the content of a cell of the order grid (the line-edit handler runs).</summary>
        static void clickCell(DataGridView grid, int row, string column)
        {
            // CurrentCell is set first so the handler sees the clicked row as current.
            // OnCellContentClick is protected, so it is invoked by reflection with the column
            // index and row, raising CellContentClick as a mouse click would.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
        }

        /// <summary>
        /// Works on a two-line order. The burger's size is changed, and a second size dialog closed
        /// untouched must keep it; the fries line is removed. Quantity, customize, discount and
        /// order type of the remaining line are then each edited through their cells.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void OrderLinesChangeSizeQuantityCustomizeDiscountAndOrderTypeAndAreRemoved()
        {
            CheckOut checkout = openCheckout();
            Ui.Answer(() => Ui.Click(Ui.Field<Button>(checkout, "NewOrderBtn")), form => Ui.Click(form, "DineIn"),
                menu => { Ui.Click(menu, "Cheeseburger $8.00"); Ui.Click(menu, "Fries $3.00"); Ui.Click(menu, "Done"); },
                size => { Ui.All(size).OfType<CheckBox>().First().Checked = true; Ui.Click(size, "Done"); });
            DataGridView grid = Ui.Field<DataGridView>(checkout, "dataGridViewMainDisplay");
            // Checking the last size box picks Large at $9.50, which also becomes the line's
            // amount.
            Ui.Answer(() => clickCell(grid, 0, "Size"), size => { Ui.All(size).OfType<CheckBox>().Last().Checked = true; Ui.Click(size, "Done"); });
            Assert.Equal(new[] { "Large, $9.50", "$9.50" }, new[] { "Size", "Amount" }.Select(c => grid.Rows[0].Cells[c].Value.ToString()));
            Ui.Answer(() => clickCell(grid, 0, "Size"), size => Ui.Click(size, "Done"));   // no box touched: the size stays
            Assert.Equal("Large, $9.50", grid.Rows[0].Cells["Size"].Value);
            Ui.Answer(() => clickCell(grid, 1, "Remove"), confirm => Ui.Click(confirm, "Yes"));
            Assert.Equal("Cheeseburger $8.00", grid.Rows.Cast<DataGridViewRow>().Single().Cells["ItemName"].Value);

            // Typing x and pressing + leaves the box as typed; typing 1 and pressing + gives 2, so
            // the amount becomes 2 × $9.50 = $19.00.
            Ui.Answer(() => clickCell(grid, 0, "Quanity"), quantity =>
            {
                TextBox box = Ui.All(quantity).OfType<TextBox>().Single();
                box.Text = "x";
                Ui.Click(quantity, "+");   // not a number: left as typed
                box.Text = "1";
                Ui.Click(quantity, "+");
                Ui.Click(quantity, "Done");
            });
            Assert.Equal(new[] { "2", "$19.00" }, new[] { "Quanity", "Amount" }.Select(c => grid.Rows[0].Cells[c].Value.ToString()));
            // Ticking Cheese $1.00 must add Cheese to the Extra part of the Customize text.
            Ui.Answer(() => clickCell(grid, 0, "Customize"), customize => { Ui.Find<CheckBox>(customize, "Cheese $1.00").Checked = true; Ui.Click(customize, "Done"); });
            Assert.Contains("Extra:Cheese", grid.Rows[0].Cells["Customize"].Value.ToString());
            Ui.Answer(() => clickCell(grid, 0, "Discount"), pad => { pad.Controls.OfType<TextBox>().First().Text = "1.50"; Ui.Click(pad, "OK"); });
            Assert.Equal("1.50", grid.Rows[0].Cells["Discount"].Value);
            // Picking DineOut brings up a second window, the one named all here, which is answered
            // Yes.
            Ui.Answer(() => clickCell(grid, 0, "OrderType"), type => Ui.Click(type, "DineOut"), all => Ui.Click(all, "Yes"));
            Assert.Equal("DineOut", grid.Rows[0].Cells["OrderType"].Value);
        }

        /// <summary>
        /// Two fries are paid in cash. Refunding row 0 alone must set item 0's Refund to 3.00 in
        /// the cloud, leave item 1 unrefunded and print a ticket with a $3.00 subtotal and zero
        /// card fee. Refunding row 1 with Apply to all ticked then brings item 1 to 3.00 as well.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void PaidItemAndThenTheWholeOrderAreRefunded()
        {
            CheckOut checkout = openCheckout();
            takeOrder(checkout, "Fries $3.00", "Fries $3.00");
            checkoutBill(checkout, "Cash");
            payCash(checkout, "20");
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.True(Ui.Until(() => cloudDay(today)?.SelectToken("OrderData['0'].Status")?.ToString() == "Paid"));
            DataGridView grid = Ui.Field<DataGridView>(checkout, "dataGridViewMainDisplay");
            DateTime start = DateTime.Now.AddSeconds(-1);

            Ui.Answer(() => clickCell(grid, 0, "Refund"), refund => Ui.Click(refund, "OK"), confirm => Ui.Click(confirm, "Yes"));
            Assert.True(Ui.Until(() => cloudDay(today).SelectToken("OrderData['0'].ItemList['0'].Refund").ToString() == "3.00"));
            Assert.NotEqual("3.00", cloudDay(today).SelectToken("OrderData['0'].ItemList['1'].Refund").ToString());
            Assert.True(Ui.Until(() => Ui.PrintedSince(start).Replace(" ", "").Contains("Subtotal$3.00")));   // the refunded item's ticket
            Assert.Contains("Cardfee$0.00", Ui.PrintedSince(start).Replace(" ", ""));   // a cash row's refund

            Ui.Answer(() => clickCell(grid, 1, "Refund"), refund => { Ui.Click(Ui.Find<CheckBox>(refund, "Apply to all?")); Ui.Click(refund, "OK"); }, confirm => Ui.Click(confirm, "Yes"));
            Assert.True(Ui.Until(() => cloudDay(today).SelectToken("OrderData['0'].ItemList['1'].Refund").ToString() == "3.00"));
            checkout.Dispose();
        }

        /// <summary>
        /// An Other item named Water at 0 is paid by card and the decline notice is answered. After
        /// a fixed pause of 2, the journal must hold exactly one failed sale and the row must stay
        /// Unpaid.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void CardSaleOfNoAmountIsDeclinedOnceAndLeavesTheBillUnpaid()
        {
            CheckOut checkout = openCheckout();
            Ui.Answer(() => Ui.Click(Ui.Field<Button>(checkout, "NewOrderBtn")), form => Ui.Click(form, "DineIn"),
                menu => Ui.Click(menu, "Other item"),
                other => { var boxes = Ui.All(other).OfType<TextBox>().ToArray(); boxes[0].Text = "Water"; boxes[1].Text = "0"; Ui.Click(other, "OK"); },
                menu => Ui.Click(menu, "Done"));
            checkoutBill(checkout, "Credit Card");
            var terminal = Ui.Field<com.clover.remotepay.sdk.CloverConnector>(checkout, "cloverConnector");
            Ui.Answer(() => Ui.Click(Ui.Field<Button>(checkout, "PayCCardBtn")), form => Ui.Click(form, "Yes"), declined => Ui.Click(declined, "OK"));
            Ui.Until(() => false, 2);   // the pay-state timer has stopped: no second sale
            Assert.False(terminal.Journal.Single().Success);
            Assert.Equal("Unpaid", Ui.Field<DataGridView>(checkout, "dataGridViewMainDisplay").Rows[0].Cells["PayStatus"].Value);
            checkout.Dispose();
        }

        /// <summary>
        /// The Bills screen pays by gift card: 5.00 is entered with card number 1001, the
        /// remaining-balance window is acknowledged, and closing the screen is confirmed. The row's
        /// GiftCard cell must then read $3.00.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void BillsScreenPaysAnOrderByGiftCard()
        {
            CheckOut checkout = openCheckout();
            takeOrder(checkout, "Fries $3.00");
            Ui.Answer(() => Ui.Click(checkout, "Bills"),
                bills => Ui.Click(bills, "Pay with gift card"), confirm => Ui.Click(confirm, "Yes"),
                gift => { TextBox[] boxes = Ui.All(gift).OfType<TextBox>().ToArray(); boxes[0].Text = "5.00"; boxes[1].Text = "1001"; Ui.Click(gift, "OK"); },
                remaining => Ui.Click(remaining, "OK"),
                bills => Ui.Click(bills, "Close"), confirm => Ui.Click(confirm, "Yes"));
            Assert.Equal("$3.00", Ui.Field<DataGridView>(checkout, "dataGridViewMainDisplay").Rows[0].Cells["GiftCard"].Value);
            checkout.Dispose();
        }

        /// <summary>
        /// Sending to kitchen and bar must print the item. Print order must print a ticket with the
        /// item and Grill, the company name openCheckout saved.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void OrderIsSentToKitchenAndBarAndPrinted()
        {
            CheckOut checkout = openCheckout();
            takeOrder(checkout, "Fries $3.00");
            DateTime start = DateTime.Now.AddSeconds(-1);
            Ui.Answer(() => Ui.Click(checkout, "Send to kitchen & to bar"), confirm => Ui.Click(confirm, "Yes"));
            Assert.True(Ui.Until(() => Ui.PrintedSince(start).Contains("Fries")));
            // Reset between the two actions so each PrintedSince check sees only what the latest
            // click printed.
            start = DateTime.Now.AddSeconds(-1);
            Ui.Answer(() => Ui.Click(checkout, "Print order"), confirm => Ui.Click(confirm, "Yes"));
            Assert.True(Ui.Until(() => Ui.PrintedSince(start).Contains("Grill")));   // the order ticket, under the company name
            Assert.Contains("Fries", Ui.PrintedSince(start));
            checkout.Dispose();
        }

        /// <summary>
        /// A wrong password, 999, is refused, and after a fixed pause of 2 the drawer must have
        /// received nothing. 123 then opens it, shown by at least five bytes reaching the kicks
        /// file.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void OpenRegisterDrawTakesOnlyTheManagerPassword()
        {
            string port = Path.Combine(dir, "drawer"), kicks = Path.Combine(dir, "drawer.bin");
            using (var drawer = Ui.SerialDevice(stubs, port, "drawer", port, kicks))
            {
                setConfig(8, port);
                CheckOut checkout = openCheckout();
                Ui.Answer(() => Ui.Click(checkout, "Open Register Draw"), pad => { Ui.All(pad).OfType<TextBox>().First().Text = "999"; Ui.Click(pad, "Done"); }, refused => Ui.Click(refused, "OK"));
                Ui.Until(() => false, 2);
                // A kicks file that doesn't exist counts as nothing sent.
                Assert.False(File.Exists(kicks) && File.ReadAllBytes(kicks).Length > 0);
                Ui.Answer(() => Ui.Click(checkout, "Open Register Draw"), pad => { Ui.All(pad).OfType<TextBox>().First().Text = "123"; Ui.Click(pad, "Done"); });
                Assert.True(Ui.Until(() => File.Exists(kicks) && File.ReadAllBytes(kicks).Length >= 5, 10));
                checkout.Dispose();
                drawer.Kill();
            }
        }

        /// <summary>
        /// Adds a bowl, a combo and an Other item to a one-item order through + item, checking each
        /// new line's amount and note. Choosing a cash bill and then Clear for next Order must
        /// empty the grid and disable the cash button.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void AddItemExtendsTheOrderWithABuildYourOwnBowlAndAComboAndClearEmptiesTheWindow()
        {
            CheckOut checkout = openCheckout();
            takeOrder(checkout, "Fries $3.00");
            Ui.Answer(() => Ui.Click(checkout, "+ item"), menu => { Ui.Click(menu, "Build Your Own Bowl $8.99"); Ui.Click(menu, "Done"); },
                bowl =>
                {
                    Ui.All(bowl).OfType<TextBox>().Single().Text = "no onions";
                    foreach (string pick in new[] { "Rice", "Spicy, $0.50", "Chicken, $2.00" }) Ui.Click(bowl, pick);
                    // The running cost shows on the bowl window before Done: 8.99 + 0.50 + 2.00 =
                    // 11.49.
                    Assert.Contains(Ui.All(bowl).OfType<Label>(), label => label.Text == "Cost $11.49");
                    Ui.Click(bowl, "Done");
                });
            DataGridView grid = Ui.Field<DataGridView>(checkout, "dataGridViewMainDisplay");
            Assert.Equal(2, grid.RowCount);
            Assert.Contains("Protein: Chicken", grid.Rows[1].Cells["ItemName"].Value.ToString());
            Assert.Equal("$11.49", grid.Rows[1].Cells["Amount"].Value);   // $8.99, the sauce's $0.50 and the chicken's $2.00
            Assert.Contains("Special Note: no onions", grid.Rows[1].Cells["Customize"].Value.ToString());
            Ui.Answer(() => Ui.Click(checkout, "+ item"), menu => { Ui.Click(menu, "Combo $10.00"); Ui.Click(menu, "Done"); },
                combo =>
                {
                    Ui.All(combo).OfType<TextBox>().Single().Text = "no salt";
                    // The combo's Done is clicked inside the loop as the fourth pick, after three
                    // sides.
                    foreach (string pick in new[] { "Fries", "Salad", "Onion rings, $0.50", "Done" }) Ui.Click(combo, pick);
                });
            Assert.Equal("$11.50", grid.Rows[2].Cells["Amount"].Value);   // $10.00, the rings' $0.50 and $1.00 for a third side
            Assert.Contains("Special Note: no salt", grid.Rows[2].Cells["Customize"].Value.ToString());
            Ui.Answer(() => Ui.Click(checkout, "+ item"), menu => Ui.Click(menu, "Other item"),
                other => { var boxes = Ui.All(other).OfType<TextBox>().ToArray(); boxes[0].Text = "Catering"; boxes[1].Text = "12.99"; Ui.Click(other, "OK"); },
                menu => Ui.Click(menu, "Done"));
            // The Other item's 12.99 becomes the fourth line's amount, shown with a dollar sign.
            Assert.Equal("$12.99", grid.Rows[3].Cells["Amount"].Value);
            checkoutBill(checkout, "Cash");
            Ui.Answer(() => Ui.Click(checkout, "Clear for next Order"), confirm => Ui.Click(confirm, "Yes"));
            Assert.Equal(0, grid.RowCount);
            Assert.False(Ui.Field<Button>(checkout, "PayCashBtn").Enabled);
            checkout.Dispose();
        }

        [Fact, Trait("Window", "Main")]
        public void CallInOrderTakesTheCallersNameAndNumberFromTheModem()
        {
            string port = Path.Combine(dir, "modem");
            using (var modem = Ui.SerialDevice(stubs, port, "modem", port, "JOHN DOE", "555-123-9876"))
            {
                setConfig(4, "true");
                File.WriteAllText(Global.ConfigDir + "\\comportFile.txt", port + ";\n");
                CheckOut checkout = openCheckout();
                Ui.Until(() => false, 2);   // the modem reports its call once caller ID is on
                string[] caller = null;
                Ui.Answer(() => Ui.Click(Ui.Field<Button>(checkout, "NewCallInOrderBtn")),
                    form => { caller = Ui.All(form).OfType<TextBox>().Select(box => box.Text).ToArray(); Ui.Click(form, "OK"); },
                    menu => { Ui.Click(menu, "Fries $3.00"); Ui.Click(menu, "Done"); });
                Assert.Equal(new[] { "JOHN DOE", "5551239876" }, caller);
                DataGridView grid = Ui.Field<DataGridView>(checkout, "dataGridViewMainDisplay");
                Assert.Equal(new[] { "Call-In", "JOHN DOE", "5551239876" }, new[] { "OrderType", "Server", "ID" }.Select(c => grid.Rows[0].Cells[c].Value.ToString()));
                checkout.Dispose();
                modem.Kill();
            }
        }

        /// <summary>Answers an order list (Show All Orders, search by phone): clicks that column of the order's row.</summary>
        static Action<Form> clickOrderRow(string number, string column) => form =>
        {
            // Waits up to 20 for any grid to have rows, ignoring the result. The window's first
            // grid is then used, and First throws if no row has that order number.
            Ui.Until(() => Ui.All(form).OfType<DataGridView>().Any(g => g.RowCount > 0), 20);
            DataGridView list = Ui.All(form).OfType<DataGridView>().First();
            list.CurrentCell = list.Rows.Cast<DataGridViewRow>().First(r => r.Cells["OrderNumber"].Value.ToString() == number).Cells[column];
            Ui.Click(list);
        };

        /// <summary>
        /// Saves order 0 unpaid, then shows that a call-in with an empty name opens no menu, and
        /// saves call-in order 1. Order 0 is deleted from Show All Orders, and order 1 is found by
        /// its phone through the search window.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void ShowAllOrdersDeletesAnUnpaidOrderAndACallInOrderIsFoundByItsPhone()
        {
            CheckOut checkout = openCheckout();
            takeOrder(checkout, "Fries $3.00");
            Ui.Answer(() => Ui.Click(checkout, "Save & Pay Later"), form => Ui.Click(form, "Yes"));
            Ui.Answer(() => Ui.Click(checkout, "Clear for next Order"), confirm => Ui.Click(confirm, "Yes"));
            // A call-in order with no name is refused: no menu opens.
            Ui.Answer(() => Ui.Click(Ui.Field<Button>(checkout, "NewCallInOrderBtn")), form => Ui.Click(form, "OK"));
            // The caller's name and phone go into the call-in dialog's first two text boxes.
            Ui.Answer(() => Ui.Click(Ui.Field<Button>(checkout, "NewCallInOrderBtn")),
                form => { TextBox[] boxes = Ui.All(form).OfType<TextBox>().ToArray(); boxes[0].Text = "ANN"; boxes[1].Text = "5550001111"; Ui.Click(form, "OK"); },
                menu => { Ui.Click(menu, "Fries $3.00"); Ui.Click(menu, "Done"); });
            Ui.Answer(() => Ui.Click(checkout, "Save & Pay Later"), form => Ui.Click(form, "Yes"));
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.True(Ui.Until(() => cloudDay(today)?.SelectToken("OrderData['1'].Status")?.ToString() == "Save"));

            Ui.Answer(() => Ui.Click(checkout, "Show All Orders"), calendar => Ui.Click(calendar, "Ok"),
                list => { clickOrderRow("0", "Delete")(list); Ui.Click(list, "Cancel & Close"); }, confirm => Ui.Click(confirm, "Yes"));
            // Deletion removes order 0's whole entry from the day, so the poll waits for its token
            // to be gone.
            Assert.True(Ui.Until(() => cloudDay(today).SelectToken("OrderData['0']") == null));

            Button searchButton = Ui.All(checkout).OfType<Button>().Single(b => b.Text == "" && b.BackgroundImage != null);
            // Phone number is chosen before the text is typed and Search clicked; Edit it on order
            // 1's row loads it into the main grid.
            Ui.Answer(() => Ui.Click(searchButton),
                search => { Ui.Find<RadioButton>(search, "Phone number").Checked = true; Ui.All(search).OfType<TextBox>().Single().Text = "5550001111"; Ui.Click(search, "Search"); },
                calendar => Ui.Click(calendar, "Ok"), clickOrderRow("1", "Edit it"));
            DataGridView grid = Ui.Field<DataGridView>(checkout, "dataGridViewMainDisplay");
            Assert.True(Ui.Until(() => grid.RowCount == 1, 10));
            Assert.Equal(new[] { "1", "Fries $3.00", "5550001111" }, new[] { "OrderNumber", "ItemName", "ID" }.Select(c => grid.Rows[0].Cells[c].Value.ToString()));
            checkout.Dispose();
        }

        /// <summary>Split bill: the second item is moved to a new, second bill.</summary>
        static void splitSecondItem(CheckOut checkout) =>
            Ui.Answer(() => Ui.Click(checkout, "Split bill"),
                split => { Ui.Click(split, "+New bill"); Ui.Click(split, "Item #1"); Ui.Click(Ui.Find<Panel>(split, "Panel #1")); },
                confirm => Ui.Click(confirm, "Yes"),
                split => Ui.Click(split, "Save"),
                confirm => Ui.Click(confirm, "Yes"));

        /// <summary>
        /// Splitting two fries must give the rows Bill #0 and Bill #1. Today's receipt must list
        /// both with a total of $6.45: 2 × $3.00 = $6.00 plus 7.5 % tax of $0.45.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void SplitBillMovesAnItemToASecondBillAndTodaysReceiptListsTheOrder()
        {
            CheckOut checkout = openCheckout();
            takeOrder(checkout, "Fries $3.00", "Fries $3.00");
            splitSecondItem(checkout);
            DataGridView grid = Ui.Field<DataGridView>(checkout, "dataGridViewMainDisplay");
            Assert.Equal(new[] { "Bill #0", "Bill #1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["BillNumber"].Value));
            Assert.Equal(2, new Order_functions_share().estimateBillNumber(grid).Count);   // Checkout Order offers both

            string[] receipt = null;
            // The receipt window's one ListBox holds the receipt lines.
            Ui.Answer(() => Ui.Click(checkout, "Today's receipt"), form => { receipt = Ui.All(form).OfType<ListBox>().Single().Items.Cast<string>().ToArray(); form.Close(); });
            Assert.Equal(2, receipt.Count(line => line.Contains("Fries")));   // both bills' rows, read back from the today-ticket log
            Assert.Contains("Total    $6.45", receipt);
            checkout.Dispose();
        }

        /// <summary>
        /// Both bills of a split order are charged by card from the Bills screen. Right after the
        /// first charge only the first row shows Credit Card, and the last Pay with credit card
        /// button then charges the second bill. Each charge must be 332, both bill labels must read
        /// Paid, and two receipts must print a $3.32 total.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void BillsScreenChargesEachBillOfASplitOrderOnTheTerminal()
        {
            CheckOut checkout = openCheckout();
            takeOrder(checkout, "Fries $3.00", "Fries $3.00");
            splitSecondItem(checkout);
            var terminal = Ui.Field<com.clover.remotepay.sdk.CloverConnector>(checkout, "cloverConnector");
            DataGridView grid = Ui.Field<DataGridView>(checkout, "dataGridViewMainDisplay");
            string[] payTypes = null, labels = null;
            DateTime start = DateTime.Now.AddSeconds(-1);
            Ui.Answer(() => Ui.Click(checkout, "Bills"),
                bills => Ui.Click(bills, "Pay with credit card"), confirm => Ui.Click(confirm, "Yes"),
                bills =>
                {
                    payTypes = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["PayType"].Value.ToString()).ToArray();
                    // Last picks the second bill's button among those sharing this text.
                    Ui.Click(Ui.All(bills).OfType<Button>().Last(b => b.Text == "Pay with credit card"));
                },
                confirm => Ui.Click(confirm, "Yes"),
                bills => { labels = Ui.All(bills).OfType<Label>().Where(l => l.Text.StartsWith("Bill #:")).Select(l => l.Text).ToArray(); Ui.Click(bills, "Close"); },
                confirm => Ui.Click(confirm, "Yes"));
            Assert.Equal(new[] { "Credit Card", "Unpaid" }, payTypes);   // the first bill alone
            Assert.Equal(new[] { "Bill #:0; Paid", "Bill #:1; Paid" }, labels);
            Assert.Equal(new long[] { 332, 332 }, terminal.Journal.Select(r => r.Amount));   // as Checkout Order's Pay Credit Card charges a bill
            Assert.True(Ui.Until(() => cloudDay(DateTime.Now.ToString("yyyy-MM-dd"))?.SelectToken("OrderData['0'].Status")?.ToString() == "Paid"));
            Assert.True(Ui.Until(() => cloudDay(DateTime.Now.ToString("yyyy-MM-dd")).SelectToken("OrderData['0'].PaidStatus")?.ToString() == "Paid"));   // closed with every bill paid
            // Each bill's receipt totals its own rows: the last one's too, which completes the order.
            Assert.True(Ui.Until(() => Regex.Matches(Ui.PrintedSince(start).Replace(" ", ""), @"Total\$3\.32").Count == 2));
            checkout.Dispose();
        }

        /// <summary>
        /// Opening Checkout from the start window must leave no visible status_form; the check runs
        /// inside the handler while the main window is still open.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void CheckoutFromTheStartWindowLeavesNoLoadingWindow()
        {
            bool loading = true;
            Ui.Answer(() => startWindow("Checkout"),
                main => { loading = Application.OpenForms.OfType<status_form>().Any(f => f.Visible); main.Close(); });
            Assert.False(loading);
        }

        /// <summary>
        /// A card-paid order is refunded from the Bills screen and given a 2.50 tip. The terminal's
        /// last journal entry and the cloud item's Refund and TipAmount must all reflect these two
        /// steps.
        /// </summary>
        [Fact, Trait("Window", "Main")]
        public void BillsScreenRefundsACardBillOnTheTerminalAndAddsTips()
        {
            CheckOut checkout = openCheckout();
            takeOrder(checkout, "Fries $3.00");
            checkoutBill(checkout, "Credit Card");
            Ui.Answer(() => Ui.Click(Ui.Field<Button>(checkout, "PayCCardBtn")), form => Ui.Click(form, "Yes"));
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.True(Ui.Until(() => cloudDay(today)?.SelectToken("OrderData['0'].Status")?.ToString() == "Paid"));
            var terminal = Ui.Field<com.clover.remotepay.sdk.CloverConnector>(checkout, "cloverConnector");

            Ui.Answer(() => Ui.Click(checkout, "Bills"),
                bills => Ui.Click(bills, "Refund"), confirm => Ui.Click(confirm, "Yes"), refunded => Ui.Click(refunded, "OK"),
                bills => Ui.Click(bills, "Add tips"), pad => { pad.Controls.OfType<TextBox>().First().Text = "2.50"; Ui.Click(pad, "OK"); },
                bills => Ui.Click(bills, "Close"), confirm => Ui.Click(confirm, "Yes"));
            Assert.Equal(300, terminal.Journal.Last().Amount);   // the item's $3.00 back to the card
            Assert.True(Ui.Until(() => cloudDay(today).SelectToken("OrderData['0'].ItemList['0'].TipAmount")?.ToString() == "2.50"));
            Assert.Equal("3.00", cloudDay(today).SelectToken("OrderData['0'].ItemList['0'].Refund").ToString());
            checkout.Dispose();
        }
    }
}
