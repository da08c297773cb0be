/*
 * Builds and shows a full-screen weekly income report for the week that contains a chosen date.
 * For each day it fetches every order of that day and adds each order row's amounts into
 * accumulators kept per day, per order type and per pay type. Weekly_income_Entry creates the
 * form, loads the current week at once and reloads whenever a date is picked from the big
 * calendar. Each load clears the shared field arrays, calls get_Date_income once per day index,
 * and then buildDailySaleTable reads the same arrays. displaceWeelyTotal and displaceEachDay then
 * bind and place the two grids. Because every load shares these arrays, the calendar button is
 * disabled while a load runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Holds per-day accumulators as instance fields, so one instance serves one report window;
    /// every load clears them before refilling them and reads them back in buildDailySaleTable.
    /// </summary>
    class Income_Weekly_Funcs
    {
        pullSlave_orders pullSlave_orders = new pullSlave_orders();
        Upload_Search_Click_dialog Upload_Search_Click_dialog = new Upload_Search_Click_dialog();
        DGV_utilities DGV_utilities = new DGV_utilities();
        DateTimeUtility DateTimeUtilityFunction = new DateTimeUtility();
        Print_report Print_report = new Print_report();
        FileUtilities FileUtilities = new FileUtilities();
        BigCalendarPanel_dialog BigCalendarPanel_dialog = new BigCalendarPanel_dialog();
        
        DateTimeUtility DateTimeUtility = new DateTimeUtility();
        /// <summary>
        /// One record per day index, from 0 to Global.WEEKS_DAYS - 1, summing every order type and
        /// pay type of that day. get_Date_income fills it after a day's orders are read, and the
        /// Total column of the daily table reads it.
        /// </summary>
        private PayTotalRecDef[] eachDayTotal = new PayTotalRecDef[Global.WEEKS_DAYS];

        /// <summary>
        /// Each of these eight arrays is indexed by day, like eachDayTotal, and holds that order
        /// type's totals split into cash, credit card, gift card and others. The switch in
        /// get_Date_income writes DineIn, DineOut, Call-In and WEB rows into four of them;
        /// buildDailySaleTable sums all eight for each pay type.
        /// </summary>
        private EachPayTypeRecDef[] DineInOrder = new EachPayTypeRecDef[Global.WEEKS_DAYS];
        private EachPayTypeRecDef[] DineOutOrder = new EachPayTypeRecDef[Global.WEEKS_DAYS];
        private EachPayTypeRecDef[] CallDineOutOrder = new EachPayTypeRecDef[Global.WEEKS_DAYS];
        private EachPayTypeRecDef[] WebDineOutOrder = new EachPayTypeRecDef[Global.WEEKS_DAYS];
        private EachPayTypeRecDef[] WebDeliveryOrder = new EachPayTypeRecDef[Global.WEEKS_DAYS];
        private EachPayTypeRecDef[] ServerDineInOrder = new EachPayTypeRecDef[Global.WEEKS_DAYS];
        private EachPayTypeRecDef[] StationPayOrder = new EachPayTypeRecDef[Global.WEEKS_DAYS];
        private EachPayTypeRecDef[] StationUnPayOrder = new EachPayTypeRecDef[Global.WEEKS_DAYS];

        Incomes_initialize Incomes_initialize = new Incomes_initialize();
        /// <summary>
        /// One progress bar field shared by the initial load and every calendar reload, so clearing
        /// it in one load resets what another shows.
        /// </summary>
        ProgressBar progressBar = new ProgressBar();
        /// <summary>
        /// Opens the modal report window. Everything it needs later is captured by the button
        /// handlers and the load lambdas: the config read here gives the printer name, the first
        /// salon record gives the phone and name that identify the day's orders, and the date
        /// picker decides which week is shown. The method returns only when the dialog closes.
        /// </summary>
        public void Weekly_income_Entry(string configDirFile)
        {
            string date;
            DateTime firstOfWeek;
            DateTime nextWeekDate;
            string dateStr;

            Form formWindow = new Form();
            formWindow.Text = "Weekly Income";

            // Read once when the window opens; the Print handler uses the receipt printer name
            // from this same record, so a config change during the dialog is not seen.
            userConfigRecDef userConfig = FileUtilities.getUserConfig(configDirFile);
            // Requires SalonRec to hold at least one record with non-null tel and name, or the
            // window fails before it is shown. The trimmed values are passed to every day's order
            // lookup.
            string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
            string restName = Appointment_Utilities.SalonRec[0].name.Trim();

            DateTimePicker dateTimePicker = new DateTimePicker();

            DataGridView orderSaleDGV = new DataGridView();
            DataGridView weekTotalDGV = new DataGridView();

            Button calendar_btn = new Button();
            Button print_btn = new Button();
            Button close_btn = new Button();

            var right = Screen.PrimaryScreen.Bounds.Right;
            int result1 = Screen.PrimaryScreen.Bounds.Width;
            int result2 = Screen.PrimaryScreen.Bounds.Height;
            var bottom_screen = Screen.PrimaryScreen.Bounds.Bottom;
            var top_screen = Screen.PrimaryScreen.Bounds.Top;
            var left = Screen.PrimaryScreen.Bounds.Left;
            // The client area is made as large as the primary screen, and the horizontal centring
            // in displaceWeelyTotal and displaceEachDay also uses the screen width.
            formWindow.ClientSize = new System.Drawing.Size(result1, result2);

            // All controls are added before they are placed; the grids start hidden and are only
            // shown once a load has filled them.
            formWindow.Controls.AddRange(new Control[] { weekTotalDGV, orderSaleDGV, dateTimePicker, calendar_btn, print_btn, close_btn, progressBar });


            int xAxis = 5;
            int space10X = 10 * xAxis;
            int btnWidth = 100;
            int btnHeight = 30;
            int spaceBetween = 20;
            // Computed while the progress bar is still unplaced; each load recomputes it before
            // the daily grid is positioned.
            int topPos = progressBar.Bottom + spaceBetween;
            // The common top for the picker and the progress bar, 50 pixels below the screen top;
            // the week-total grid is also placed here by both loads.
            int TopPos = top_screen + 50;

            // Disabled so the week can only be changed through the big calendar, whose handler
            // also reloads the data. A date typed into the picker would change the table labels
            // but not the loaded figures.
            dateTimePicker.Enabled = false;
            dateTimePicker.Value = DateTime.Now;
            dateTimePicker.Top = TopPos;
            // Leaves room to the right for the calendar button and a 50-pixel margin (10 × xAxis)
            // before the form's right edge.
            dateTimePicker.Left = formWindow.Right - dateTimePicker.Width - btnWidth - space10X;

            progressBar.Top = TopPos;
            progressBar.Left = formWindow.Width / 2 - progressBar.Width / 2;

            orderSaleDGV.Visible = false;
            weekTotalDGV.Visible = false;

            calendar_btn.Text = "Big Calendar";
            calendar_btn.BackColor = System.Drawing.ColorTranslator.FromHtml("#4681f4"); //custom hex color!!!
            calendar_btn.ForeColor = System.Drawing.Color.White;

            calendar_btn.Width = btnWidth;
            calendar_btn.Height = btnHeight;
            // Centres the 30-pixel button on the picker vertically: the picker's middle minus half
            // the button height.
            calendar_btn.Top = dateTimePicker.Top + (dateTimePicker.Height / 2) - (calendar_btn.Height / 2);
            calendar_btn.Left = dateTimePicker.Right + xAxis;

            // Reloads the report for the week that contains the date picked from the big calendar.
            // The steps are the same as the initial load further down, so a change to one usually
            // needs the same change in the other.
            calendar_btn.Click += delegate (object sender, EventArgs EventArgs)
            {
                // The picker is set before anything else because buildDailySaleTable later derives
                // the week again from the picker. The dates labelled in the table must match the
                // dates fetched below.
                dateTimePicker.Value = BigCalendarPanel_dialog.createMonthlyCalendarPanel_dialog();
                date = dateTimePicker.Value.ToString("MM/d/yyyy");

                DateTime selected_date = dateTimePicker.Value;
                // The loop below walks from this first day one day at a time. The last-day value
                // is computed but the loop bound is Global.WEEKS_DAYS, not this date.
                firstOfWeek = DateTimeUtility.FirstDayOfWeek(selected_date);

                var lastDayOfWeek = DateTimeUtility.LastDayOfWeek(firstOfWeek);

                nextWeekDate = firstOfWeek;

            
                // Resets the bar and sets it up with 100 and a step of 10; it is advanced once per
                // day in the loop.
                Incomes_initialize.clrProgessBar(progressBar);
                Incomes_initialize.setupProgressBar(progressBar, 100);
                Incomes_initialize.setProgessBarStep(progressBar, 10);

                // Wrapping an async lambda in an Action and invoking it runs it synchronously up
                // to the first await that does not finish at once. The click handler then returns,
                // and the rest of the load continues later with nothing awaiting it.
                new Action(async () =>
                {
                    // Disabled for the whole load, because a second click would clear and refill
                    // the same field arrays while this load is still adding into them.
                    calendar_btn.Enabled = false;
                    // Every accumulator is zeroed first; without this a reload would add the new
                    // week's amounts on top of the previous week's.
                    Incomes_initialize.arrayTotal_clear(eachDayTotal, Global.WEEKS_DAYS);
                    Incomes_initialize.arrayPayType_clear(DineInOrder, Global.WEEKS_DAYS);
                    Incomes_initialize.arrayPayType_clear(DineOutOrder, Global.WEEKS_DAYS);
                    Incomes_initialize.arrayPayType_clear(CallDineOutOrder, Global.WEEKS_DAYS);
                    Incomes_initialize.arrayPayType_clear(WebDineOutOrder, Global.WEEKS_DAYS);
                    Incomes_initialize.arrayPayType_clear(WebDeliveryOrder, Global.WEEKS_DAYS);
                    Incomes_initialize.arrayPayType_clear(ServerDineInOrder, Global.WEEKS_DAYS);
                    Incomes_initialize.arrayPayType_clear(StationPayOrder, Global.WEEKS_DAYS);
                    Incomes_initialize.arrayPayType_clear(StationUnPayOrder, Global.WEEKS_DAYS);

                    // The old daily table is detached and both grids are hidden so stale figures
                    // are not shown while the new week loads.
                    orderSaleDGV.DataSource = null;
                    weekTotalDGV.Visible = false;
                    orderSaleDGV.Visible = false;

                    // Days are loaded strictly one after another. Each await finishes a day's
                    // accumulation before the next dayIndex starts, so dayIndex 0 is the first day
                    // of the week.
                    for (int dayIndex = 0; dayIndex < Global.WEEKS_DAYS; dayIndex++)
                    {
                        // The lookup key uses the yyyy-MM-dd form, for example 2024-03-05, while
                        // the tables show MM/d/yyyy. The date advances before the await, so the
                        // next pass uses the following day.
                        dateStr = nextWeekDate.ToString("yyyy-MM-dd");
                        nextWeekDate = nextWeekDate.AddDays(1.0);
                        // The returned highest order number is not used here; the day's amounts
                        // arrive through the shared arrays.
                        await get_Date_income(dateStr, restPhone, restName, dayIndex);
                        Incomes_initialize.updateProgessBar(progressBar);
                    }

                    Incomes_initialize.clrProgessBar(progressBar);
                    weekTotalDGV.Visible = true;
                    orderSaleDGV.Visible = true;

                    // Must run after all days are loaded: it reads the filled arrays and returns
                    // both the week-wide pay-type totals and the day-by-day table.
                    totalDef grandTotals = buildDailySaleTable(dateTimePicker);
                    topPos = progressBar.Bottom + spaceBetween;
                    // The week grid is placed first because the daily grid's top is taken from its
                    // Bottom on the next line.
                    displaceWeelyTotal(TopPos, grandTotals.total, weekTotalDGV, dateTimePicker);
                    topPos = weekTotalDGV.Bottom + spaceBetween;
                    // The daily grid goes 20 pixels below the week grid, and its visible row count
                    // is then derived from the space left on the screen.
                    displaceEachDay(topPos, grandTotals.dt, orderSaleDGV);
                    calendar_btn.Enabled = true;

                }).Invoke();
            };

            print_btn.Text = "Print";
            print_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            print_btn.BackColor = System.Drawing.ColorTranslator.FromHtml("#4681f4"); //custom hex color!!!
            print_btn.ForeColor = System.Drawing.Color.White;

            // Prints both grids one after the other through the same Print_report object, the week
            // totals first and then the daily breakdown. Each grid and date is set right before
            // its print call because the second pair overwrites the first.
            print_btn.Click += delegate (object sender, EventArgs EventArgs)
            {
                DateTime ThisDate = dateTimePicker.Value;

                // Print_report reads the grid and date from its fields, so they have to be set
                // before Print_todayRepor is called.
                Print_report.IncomeDGV = weekTotalDGV;
                Print_report.Date = DateTimeUtilityFunction.getStringDay(ThisDate);
                var strPrinterName = userConfig.receiptPrinterName;
                Print_report.Print_todayRepor(strPrinterName);

                Print_report.IncomeDGV = orderSaleDGV;
                Print_report.Date = DateTimeUtilityFunction.getStringDay(ThisDate);
                strPrinterName = userConfig.receiptPrinterName;
                Print_report.Print_todayRepor(strPrinterName);
            };
            close_btn.Text = "Close";
            close_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold);
            close_btn.BackColor = System.Drawing.Color.Red;
            close_btn.ForeColor = System.Drawing.Color.White;

            int btnWidth1 = 200;
            int btnHeight1 = 70;
            int space = 120;

            // Both buttons sit two button heights (140 pixels) above the form's bottom edge.
            int ypos1 = formWindow.Bottom - ((int)(2 * btnHeight1));
            // With a 1920-pixel-wide form, left_xpos = 960 - 200 - 60 = 700 and right_xpos = 700 +
            // 200 + 60 = 960. Print then spans 700–900 and Close 960–1160, leaving a 60-pixel gap.
            int left_xpos =  formWindow.Width / 2 - btnWidth1 - space / 2;
            int right_xpos = left_xpos + btnWidth1 + space / 2;
            print_btn.SetBounds(left_xpos, ypos1, btnWidth1, btnHeight1);
            close_btn.SetBounds(right_xpos, ypos1, btnWidth1, btnHeight1);
            

            // Anchored to the right and bottom, so the buttons keep their distance from those
            // edges if the form is resized.
            print_btn.Anchor = (AnchorStyles.Right | AnchorStyles.Bottom);
            close_btn.Anchor = (AnchorStyles.Right | AnchorStyles.Bottom);

            // Together with CancelButton below, clicking Close or pressing Esc ends ShowDialog
            // with DialogResult.Cancel; no extra click handler is needed.
            close_btn.DialogResult = DialogResult.Cancel;

            formWindow.StartPosition = FormStartPosition.CenterScreen;
            formWindow.MinimizeBox = false;
            formWindow.MaximizeBox = false;
            formWindow.CancelButton = close_btn;
            formWindow.ControlBox = true;

            // Prepares the bar for the first load, which starts before the dialog is shown.
            Incomes_initialize.clrProgessBar(progressBar);
            Incomes_initialize.setupProgressBar(progressBar, 100);
            Incomes_initialize.setProgessBarStep(progressBar, 10);

            // The first load, for the week containing today's date. It starts before ShowDialog,
            // and its first await hands control back so the dialog can open while the days are
            // still being fetched.
            new Action(async () =>
            {
                calendar_btn.Enabled = false;
                date = DateTime.Now.ToString("MM/d/yyyy");

                DateTime selected_date = dateTimePicker.Value;
                firstOfWeek = DateTimeUtility.FirstDayOfWeek(selected_date);
                var lastDayOfWeek = DateTimeUtility.LastDayOfWeek(firstOfWeek);

                // The first day of the week found from the picker, which was set to now.
                // buildDailySaleTable uses the same rule to label the rows.
                nextWeekDate = firstOfWeek;

                Incomes_initialize.arrayTotal_clear(eachDayTotal, Global.WEEKS_DAYS);
                Incomes_initialize.arrayPayType_clear(DineInOrder, Global.WEEKS_DAYS);
                Incomes_initialize.arrayPayType_clear(DineOutOrder, Global.WEEKS_DAYS);
                Incomes_initialize.arrayPayType_clear(CallDineOutOrder, Global.WEEKS_DAYS);
                Incomes_initialize.arrayPayType_clear(WebDineOutOrder, Global.WEEKS_DAYS);
                Incomes_initialize.arrayPayType_clear(WebDeliveryOrder, Global.WEEKS_DAYS);
                Incomes_initialize.arrayPayType_clear(ServerDineInOrder, Global.WEEKS_DAYS);
                Incomes_initialize.arrayPayType_clear(StationPayOrder, Global.WEEKS_DAYS);
                Incomes_initialize.arrayPayType_clear(StationUnPayOrder, Global.WEEKS_DAYS);

                weekTotalDGV.Visible = false;
                orderSaleDGV.Visible = false;

                // Same one-day-at-a-time walk as the calendar reload: dayIndex picks the array
                // slot and nextWeekDate the date key.
                for (int dayIndex = 0; dayIndex < Global.WEEKS_DAYS; dayIndex++)
                {
                    dateStr = nextWeekDate.ToString("yyyy-MM-dd");
                    nextWeekDate = nextWeekDate.AddDays(1.0);
                    await get_Date_income(dateStr, restPhone, restName, dayIndex);
                    Incomes_initialize.updateProgessBar(progressBar);
                }

                Incomes_initialize.clrProgessBar(progressBar);
                weekTotalDGV.Visible = true;
                orderSaleDGV.Visible = true;

                // Runs only after the last day's await has finished, so the table sees the
                // complete week.
                totalDef grandTotals = buildDailySaleTable(dateTimePicker);
                topPos = progressBar.Bottom + spaceBetween;
                displaceWeelyTotal(TopPos, grandTotals.total, weekTotalDGV, dateTimePicker);
                topPos = weekTotalDGV.Bottom + spaceBetween;
                displaceEachDay(topPos, grandTotals.dt, orderSaleDGV);
                calendar_btn.Enabled = true;

            }).Invoke();

            // Blocks until the dialog closes. The load lambda started above keeps running on this
            // window's message loop while it is open.
            formWindow.ShowDialog();
        }
        /// <summary>
        /// Reads every order of one day and adds its rows into the field arrays at dateIndex, then
        /// folds all order types and pay types into eachDayTotal[dateIndex]. It returns the highest
        /// order number reported for the day; when that is negative, nothing is read and
        /// eachDayTotal for the day keeps its cleared value.
        /// </summary>
        private async Task<int> get_Date_income(string dateStr, string restPhone, string restName, int dateIndex)
        {
            int maxOrder = 0;
            // Order numbers are treated as a dense range starting at 0, and only the highest one
            // is fetched here.
            maxOrder = await pullSlave_orders.get_orderNumber(restPhone, restName, dateStr);

            if (maxOrder >= 0)
            {
                // The bound is inclusive: a maxOrder of 3 searches orders "0", "1", "2" and "3",
                // and a maxOrder of 0 still searches order "0".
                for (int orderNum = 0; orderNum <= maxOrder; orderNum ++)
                {
                    string orderNumStr = orderNum.ToString();

                    // Each order is fetched separately by date and number. One order can hold
                    // several rows, for example one per payment, and each row is handled on its
                    // own below.
                    DataGridView thisOrderContent = Upload_Search_Click_dialog.Search_orders_fromFireBase_entry(dateStr, orderNumStr);

                    // A returned grid with no rows simply adds nothing for that order number.
                    for (int rowIndex = 0; rowIndex < thisOrderContent.RowCount; rowIndex++)
                    {
                        // The cell names must match the columns of the grid returned by the
                        // search; the pay type string is later compared with the entries in
                        // Global.payTypeArray.
                        string payType = DGV_utilities.geDGVCell_returnNULL_if_Empty(thisOrderContent.Rows[rowIndex].Cells["PayType"]);
                        double SaleAmt = DGV_utilities.convertDVGToDouble(thisOrderContent.Rows[rowIndex].Cells["Amount"]);
                        double TipAmt = DGV_utilities.convertDVGToDouble(thisOrderContent.Rows[rowIndex].Cells["TipAmount"]);
                        // Summed per row here so that totalOfSaleAndTips grows in step with
                        // totalOfSale and totalOfTips. Sale 20.00 with tip 3.00 adds 23.00.
                        double saleAndTipAmt = SaleAmt + TipAmt;
                        double refundAmt = DGV_utilities.convertDVGToDouble(thisOrderContent.Rows[rowIndex].Cells["Refund"]);
                        double discountAmt = DGV_utilities.convertDVGToDouble(thisOrderContent.Rows[rowIndex].Cells["Discount"]);
                        double salesTaxAmt = DGV_utilities.convertDVGToDouble(thisOrderContent.Rows[rowIndex].Cells["SaleTax"]);
                        double CCardFeeAmt = DGV_utilities.convertDVGToDouble(thisOrderContent.Rows[rowIndex].Cells["CreditCardFee"]);

                        // The order type picks which per-type array receives the row's amounts.
                        string orderType = DGV_utilities.geDGVCell_returnNULL_if_Empty(thisOrderContent.Rows[rowIndex].Cells["OrderType"]);

                        // Matching is exact and case-sensitive on four strings. Call-In rows go to
                        // CallDineOutOrder and WEB rows to WebDineOutOrder.
                        switch (orderType)
                        {
                            case "DineOut":
                                DineOutOrder[dateIndex] = fillOrderPay(DineOutOrder[dateIndex], payType,
                                                            SaleAmt, TipAmt, saleAndTipAmt,
                                                            salesTaxAmt, refundAmt, discountAmt, CCardFeeAmt);
                                break;

                            case "DineIn":
                                DineInOrder[dateIndex] = fillOrderPay(DineInOrder[dateIndex], payType,
                                                            SaleAmt, TipAmt, saleAndTipAmt,
                                                            salesTaxAmt, refundAmt, discountAmt, CCardFeeAmt);
                                break;
                            case "Call-In":
                                CallDineOutOrder[dateIndex] = fillOrderPay(CallDineOutOrder[dateIndex], payType,
                                                            SaleAmt, TipAmt, saleAndTipAmt,
                                                            salesTaxAmt, refundAmt, discountAmt, CCardFeeAmt);
                                break;
                            case "WEB":
                                WebDineOutOrder[dateIndex] = fillOrderPay(WebDineOutOrder[dateIndex], payType,
                                                            SaleAmt, TipAmt, saleAndTipAmt,
                                                            salesTaxAmt, refundAmt, discountAmt, CCardFeeAmt);
                                break;
                            // Any other order type, or a null one, adds none of the row's amounts.
                            // The "Unknown" value only changes this local variable.
                            default:
                                orderType = "Unknown";
                                break;
                        }
                    }
                }

                // accumulate the daily total
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], DineInOrder[dateIndex].payByCash);
                // Adds all four pay types of all eight order-type arrays for this day into one
                // record. Each result is written back into the slot before the next call reads it,
                // so the sums build up in order.
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], DineInOrder[dateIndex].payByCreditCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], DineInOrder[dateIndex].payByGiftCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], DineInOrder[dateIndex].payByOthers);

                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], DineOutOrder[dateIndex].payByCash);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], DineOutOrder[dateIndex].payByCreditCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], DineOutOrder[dateIndex].payByGiftCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], DineOutOrder[dateIndex].payByOthers);

                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], CallDineOutOrder[dateIndex].payByCash);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], CallDineOutOrder[dateIndex].payByCreditCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], CallDineOutOrder[dateIndex].payByGiftCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], CallDineOutOrder[dateIndex].payByOthers);

                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], ServerDineInOrder[dateIndex].payByCash);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], ServerDineInOrder[dateIndex].payByCreditCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], ServerDineInOrder[dateIndex].payByGiftCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], ServerDineInOrder[dateIndex].payByOthers);

                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], StationPayOrder[dateIndex].payByCash);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], StationPayOrder[dateIndex].payByCreditCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], StationPayOrder[dateIndex].payByGiftCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], StationPayOrder[dateIndex].payByOthers);

                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], StationUnPayOrder[dateIndex].payByCash);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], StationUnPayOrder[dateIndex].payByCreditCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], StationUnPayOrder[dateIndex].payByGiftCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], StationUnPayOrder[dateIndex].payByOthers);

                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], WebDineOutOrder[dateIndex].payByCash);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], WebDineOutOrder[dateIndex].payByCreditCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], WebDineOutOrder[dateIndex].payByGiftCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], WebDineOutOrder[dateIndex].payByOthers);

                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], WebDeliveryOrder[dateIndex].payByCash);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], WebDeliveryOrder[dateIndex].payByCreditCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], WebDeliveryOrder[dateIndex].payByGiftCard);
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], WebDeliveryOrder[dateIndex].payByOthers);
            }
            // Returned after the daily fold, so the caller's await also marks the point when this
            // day's slot in every array is final.
            return maxOrder;
        }
        /// <summary>
        /// Adds one order row's amounts into the pay-type bucket of workingOrder that matches
        /// payType, and returns the updated record for the caller to store back in its array slot.
        /// The credit-card fee is added only to the credit-card bucket. A cash row with sale 10,
        /// tips 2, tax 0.8 adds 10, 2, 12 and 0.8 to the cash bucket and ignores its fee.
        /// </summary>
        public EachPayTypeRecDef fillOrderPay(EachPayTypeRecDef workingOrder, string payType,
                                                double sale, double tips, double saleAndTips,
                                                double saleTax, double refund, double discount, double CCardFee)
        {
            // Rows whose pay type equals the NONE entry add nothing. So does any value that
            // matches none of the four branches below, such as a null or unlisted pay type.
            if (payType != Global.payTypeArray[(int)Global.PAYTYPE.NONE].payType)
            {
                if (payType == Global.payTypeArray[(int)Global.PAYTYPE.CASH].payType)
                {
                    workingOrder.payByCash.totalOfTips += tips;
                    workingOrder.payByCash.totalOfSale += sale;
                    workingOrder.payByCash.totalOfSaleAndTips += saleAndTips;
                    workingOrder.payByCash.totalOfSaleTax += saleTax;
                    workingOrder.payByCash.totalOfRefund += refund;
                    workingOrder.payByCash.totalOfDiscount += discount;
                }
                else if (payType == Global.payTypeArray[(int)Global.PAYTYPE.CREDIT_CARD].payType)
                {
                    workingOrder.payByCreditCard.totalOfTips += tips;
                    workingOrder.payByCreditCard.totalOfSale += sale;
                    workingOrder.payByCreditCard.totalOfSaleAndTips += saleAndTips;
                    workingOrder.payByCreditCard.totalOfSaleTax += saleTax;
                    workingOrder.payByCreditCard.totalOfRefund += refund;
                    workingOrder.payByCreditCard.totalOfDiscount += discount;
                    // Only this branch accumulates totalOfCreditCardFee. The other buckets keep
                    // their cleared fee value, which is why the tables show "0" for them.
                    workingOrder.payByCreditCard.totalOfCreditCardFee += CCardFee;

                }
                else if (payType == Global.payTypeArray[(int)Global.PAYTYPE.GIFT_CARD].payType)
                {
                    workingOrder.payByGiftCard.totalOfTips += tips;
                    workingOrder.payByGiftCard.totalOfSale += sale;
                    workingOrder.payByGiftCard.totalOfSaleAndTips += saleAndTips;
                    workingOrder.payByGiftCard.totalOfSaleTax += saleTax;
                    workingOrder.payByGiftCard.totalOfRefund += refund;
                    workingOrder.payByGiftCard.totalOfDiscount += discount;

                }else if (payType == Global.payTypeArray[(int)Global.PAYTYPE.OTHERS].payType)
                {
                    workingOrder.payByOthers.totalOfTips += tips;
                    workingOrder.payByOthers.totalOfSale += sale;
                    workingOrder.payByOthers.totalOfSaleAndTips += saleAndTips;
                    workingOrder.payByOthers.totalOfSaleTax += saleTax;
                    workingOrder.payByOthers.totalOfRefund += refund;
                    workingOrder.payByOthers.totalOfDiscount += discount;
                }
            }
            // Always returned, even when nothing was added, so the caller's write-back leaves the
            // slot unchanged in that case.
            return workingOrder;
        }
        /// <summary>
        /// Adds every field of one pay-type record into the day's running total, including the
        /// credit-card fee, and returns the updated total for the caller to store back.
        /// </summary>
        public PayTotalRecDef getAllOrdertypeTotal(PayTotalRecDef eachDayTotal, PayTotalRecDef orderType)
        {
            eachDayTotal.totalOfSale += orderType.totalOfSale;
            eachDayTotal.totalOfTips += orderType.totalOfTips;
            eachDayTotal.totalOfSaleAndTips += orderType.totalOfSaleAndTips;
            eachDayTotal.totalOfSaleTax += orderType.totalOfSaleTax;
            eachDayTotal.totalOfRefund += orderType.totalOfRefund;
            eachDayTotal.totalOfDiscount += orderType.totalOfDiscount;
            eachDayTotal.totalOfCreditCardFee += orderType.totalOfCreditCardFee;
            return eachDayTotal;
        }
        /// <summary>
        /// Builds the day-by-day table and, while doing so, the week-wide totals per pay type. For
        /// each day index it sums the eight order-type arrays per pay type for sale, tips, refund,
        /// discount, tax and fee, adds those sums into the week totals and appends nine rows. It
        /// must run after every get_Date_income call of the load has finished.
        /// </summary>
        public totalDef buildDailySaleTable(DateTimePicker dateTimePicker)
        {
            totalDef totalDef = new totalDef();

            // The week totals start from a fresh record and grow inside the day loop;
            // displaceWeelyTotal later reads them without adding anything again.
            totalDef.total = Incomes_initialize.initialize_daily("", "WeeklyTotal");

            string selected_date = dateTimePicker.Value.ToString("MM/d/yyyy");

            DateTime selected_date1 = dateTimePicker.Value;
            // The week is derived again from the picker, so the date labels match the days fetched
            // only while the picker keeps the value used for the load.
            DateTime firstOfWeek = DateTimeUtility.FirstDayOfWeek(selected_date1);
            var lastDayOfWeek = DateTimeUtility.LastDayOfWeek(firstOfWeek);

            DateTime nextWeekDate = firstOfWeek;

            DateTime CurrentTime = dateTimePicker.Value;
            // All seven columns are typed as strings, so the numbers assigned below are stored in
            // their string form and shown as text.
            totalDef.dt = new DataTable("Daily Sale");

            string nextWeekDateStr;

            // The column order here (Date, Types, cash, CreditCard, GiftCard, Others, Total) is
            // the order shown in the grid. The displace methods widen column index 2, the cash
            // column.
            DataColumn[] dc = new DataColumn[7];
            int contentOrder = 0;
            dc[contentOrder] = new DataColumn("Date", System.Type.GetType("System.String"));
            totalDef.dt.Columns.Add(dc[contentOrder]);
            contentOrder++;
            dc[contentOrder] = new DataColumn("Types", System.Type.GetType("System.String"));
            totalDef.dt.Columns.Add(dc[contentOrder]);
            contentOrder++;
            // Created as "cash" but filled as "Cash" below. DataTable column lookup falls back to
            // a case-insensitive match, so both refer to this column; adding a second column that
            // differs only in case would break that lookup.
            dc[contentOrder] = new DataColumn("cash", System.Type.GetType("System.String"));
            totalDef.dt.Columns.Add(dc[contentOrder]);
            contentOrder++;
            dc[contentOrder] = new DataColumn("CreditCard", System.Type.GetType("System.String"));
            totalDef.dt.Columns.Add(dc[contentOrder]);
            contentOrder++;
            dc[contentOrder] = new DataColumn("GiftCard", System.Type.GetType("System.String"));
            totalDef.dt.Columns.Add(dc[contentOrder]);
            contentOrder++;
            dc[contentOrder] = new DataColumn("Others", System.Type.GetType("System.String"));
            totalDef.dt.Columns.Add(dc[contentOrder]);
            contentOrder++;
            dc[contentOrder] = new DataColumn("Total", System.Type.GetType("System.String"));
            totalDef.dt.Columns.Add(dc[contentOrder]);
            contentOrder++;

            // Each pass produces one day's block of nine rows: the date row, Sale, Tips, Sale &
            // Tips, Refund, Discount, Sale Tax, Credit card Fee and Total.
            for (int dateIndex = 0; dateIndex < Global.WEEKS_DAYS; dateIndex++)
            {
                // The cash sale across all eight order types for this day. The same eight-term sum
                // is repeated for tips, for the other pay types, and for refund, discount, tax and
                // fee.
                Double sum_sale_cash = DineInOrder[dateIndex].payByCash.totalOfSale + DineOutOrder[dateIndex].payByCash.totalOfSale + CallDineOutOrder[dateIndex].payByCash.totalOfSale +
                        WebDineOutOrder[dateIndex].payByCash.totalOfSale + WebDeliveryOrder[dateIndex].payByCash.totalOfSale + ServerDineInOrder[dateIndex].payByCash.totalOfSale
                        + StationPayOrder[dateIndex].payByCash.totalOfSale + StationUnPayOrder[dateIndex].payByCash.totalOfSale;

                Double sum_tips_cash = DineInOrder[dateIndex].payByCash.totalOfTips + DineOutOrder[dateIndex].payByCash.totalOfTips + CallDineOutOrder[dateIndex].payByCash.totalOfTips +
                        WebDineOutOrder[dateIndex].payByCash.totalOfTips + WebDeliveryOrder[dateIndex].payByCash.totalOfTips + ServerDineInOrder[dateIndex].payByCash.totalOfTips
                        + StationPayOrder[dateIndex].payByCash.totalOfTips + StationUnPayOrder[dateIndex].payByCash.totalOfTips;

                // Computed from the two sums rather than read from totalOfSaleAndTips, though both
                // add the same sale and tip amounts.
                double saleAndTipAmt_cash = sum_sale_cash + sum_tips_cash;
                totalDef.total.payByCash.totalOfSale += sum_sale_cash;
                totalDef.total.payByCash.totalOfTips += sum_tips_cash;
                totalDef.total.payByCash.totalOfSaleAndTips += saleAndTipAmt_cash;

                // The same pattern for credit card: sum the eight order types, then add that into
                // the week total.
                Double sum_sale_CreditCard = DineInOrder[dateIndex].payByCreditCard.totalOfSale + DineOutOrder[dateIndex].payByCreditCard.totalOfSale + CallDineOutOrder[dateIndex].payByCreditCard.totalOfSale +
                        WebDineOutOrder[dateIndex].payByCreditCard.totalOfSale + WebDeliveryOrder[dateIndex].payByCreditCard.totalOfSale + ServerDineInOrder[dateIndex].payByCreditCard.totalOfSale
                        + StationPayOrder[dateIndex].payByCreditCard.totalOfSale + StationUnPayOrder[dateIndex].payByCreditCard.totalOfSale;

                Double sum_tips_CreditCard = DineInOrder[dateIndex].payByCreditCard.totalOfTips + DineOutOrder[dateIndex].payByCreditCard.totalOfTips + CallDineOutOrder[dateIndex].payByCreditCard.totalOfTips +
                        WebDineOutOrder[dateIndex].payByCreditCard.totalOfTips + WebDeliveryOrder[dateIndex].payByCreditCard.totalOfTips + ServerDineInOrder[dateIndex].payByCreditCard.totalOfTips
                        + StationPayOrder[dateIndex].payByCreditCard.totalOfTips + StationUnPayOrder[dateIndex].payByCreditCard.totalOfTips;

                double saleAndTipAmt_CreditCard = sum_sale_CreditCard + sum_tips_CreditCard;
                totalDef.total.payByCreditCard.totalOfSale += sum_sale_CreditCard;
                totalDef.total.payByCreditCard.totalOfTips += sum_tips_CreditCard;
                totalDef.total.payByCreditCard.totalOfSaleAndTips += saleAndTipAmt_CreditCard; ;

                Double sum_sale_GiftCard = DineInOrder[dateIndex].payByGiftCard.totalOfSale + DineOutOrder[dateIndex].payByGiftCard.totalOfSale + CallDineOutOrder[dateIndex].payByGiftCard.totalOfSale +
                        WebDineOutOrder[dateIndex].payByGiftCard.totalOfSale + WebDeliveryOrder[dateIndex].payByGiftCard.totalOfSale + ServerDineInOrder[dateIndex].payByGiftCard.totalOfSale
                        + StationPayOrder[dateIndex].payByGiftCard.totalOfSale + StationUnPayOrder[dateIndex].payByGiftCard.totalOfSale;

                Double sum_tips_GiftCard = DineInOrder[dateIndex].payByGiftCard.totalOfTips + DineOutOrder[dateIndex].payByGiftCard.totalOfTips + CallDineOutOrder[dateIndex].payByGiftCard.totalOfTips +
                        WebDineOutOrder[dateIndex].payByGiftCard.totalOfTips + WebDeliveryOrder[dateIndex].payByGiftCard.totalOfTips + ServerDineInOrder[dateIndex].payByGiftCard.totalOfTips
                        + StationPayOrder[dateIndex].payByGiftCard.totalOfTips + StationUnPayOrder[dateIndex].payByGiftCard.totalOfTips;

                double saleAndTipAmt_GiftCard = sum_sale_GiftCard + sum_tips_GiftCard;
                totalDef.total.payByGiftCard.totalOfSale += sum_sale_GiftCard;
                totalDef.total.payByGiftCard.totalOfTips += sum_tips_GiftCard;
                totalDef.total.payByGiftCard.totalOfSaleAndTips += saleAndTipAmt_GiftCard; 

                
                Double sum_sale_Others = DineInOrder[dateIndex].payByOthers.totalOfSale + DineOutOrder[dateIndex].payByOthers.totalOfSale + CallDineOutOrder[dateIndex].payByOthers.totalOfSale +
                        WebDineOutOrder[dateIndex].payByOthers.totalOfSale + WebDeliveryOrder[dateIndex].payByOthers.totalOfSale + ServerDineInOrder[dateIndex].payByOthers.totalOfSale
                        + StationPayOrder[dateIndex].payByOthers.totalOfSale + StationUnPayOrder[dateIndex].payByOthers.totalOfSale;

                Double sum_tips_Others = DineInOrder[dateIndex].payByOthers.totalOfTips + DineOutOrder[dateIndex].payByOthers.totalOfTips + CallDineOutOrder[dateIndex].payByOthers.totalOfTips +
                        WebDineOutOrder[dateIndex].payByOthers.totalOfTips + WebDeliveryOrder[dateIndex].payByOthers.totalOfTips + ServerDineInOrder[dateIndex].payByOthers.totalOfTips
                        + StationPayOrder[dateIndex].payByOthers.totalOfTips + StationUnPayOrder[dateIndex].payByOthers.totalOfTips;

                double saleAndTipAmt_Others = sum_sale_Others + sum_tips_Others;
                totalDef.total.payByOthers.totalOfSale += sum_sale_Others;
                totalDef.total.payByOthers.totalOfTips += sum_tips_Others;
                totalDef.total.payByOthers.totalOfSaleAndTips += saleAndTipAmt_Others; 
                

                // Refund
                double refund_cash = DineInOrder[dateIndex].payByCash.totalOfRefund + DineOutOrder[dateIndex].payByCash.totalOfRefund + CallDineOutOrder[dateIndex].payByCash.totalOfRefund +
                            WebDineOutOrder[dateIndex].payByCash.totalOfRefund + WebDeliveryOrder[dateIndex].payByCash.totalOfRefund + ServerDineInOrder[dateIndex].payByCash.totalOfRefund
                            + StationPayOrder[dateIndex].payByCash.totalOfRefund + StationUnPayOrder[dateIndex].payByCash.totalOfRefund;

                // Refunds are only gathered here; they are subtracted in the Total row of each day
                // and in displaceWeelyTotal.
                double refund_Credit = DineInOrder[dateIndex].payByCreditCard.totalOfRefund + DineOutOrder[dateIndex].payByCreditCard.totalOfRefund + CallDineOutOrder[dateIndex].payByCreditCard.totalOfRefund +
                            WebDineOutOrder[dateIndex].payByCreditCard.totalOfRefund + WebDeliveryOrder[dateIndex].payByCreditCard.totalOfRefund + ServerDineInOrder[dateIndex].payByCreditCard.totalOfRefund
                            + StationPayOrder[dateIndex].payByCreditCard.totalOfRefund + StationUnPayOrder[dateIndex].payByCreditCard.totalOfRefund;

                double refund_gift = DineInOrder[dateIndex].payByGiftCard.totalOfRefund + DineOutOrder[dateIndex].payByGiftCard.totalOfRefund + CallDineOutOrder[dateIndex].payByGiftCard.totalOfRefund +
                            WebDineOutOrder[dateIndex].payByGiftCard.totalOfRefund + WebDeliveryOrder[dateIndex].payByGiftCard.totalOfRefund + ServerDineInOrder[dateIndex].payByGiftCard.totalOfRefund
                            + StationPayOrder[dateIndex].payByGiftCard.totalOfRefund + StationUnPayOrder[dateIndex].payByGiftCard.totalOfRefund;

                double refund_others = DineInOrder[dateIndex].payByOthers.totalOfRefund + DineOutOrder[dateIndex].payByOthers.totalOfRefund + CallDineOutOrder[dateIndex].payByOthers.totalOfRefund +
                            WebDineOutOrder[dateIndex].payByOthers.totalOfRefund + WebDeliveryOrder[dateIndex].payByOthers.totalOfRefund + ServerDineInOrder[dateIndex].payByOthers.totalOfRefund
                            + StationPayOrder[dateIndex].payByOthers.totalOfRefund + StationUnPayOrder[dateIndex].payByOthers.totalOfRefund;

                
                // Each refund sum goes into the week-wide bucket of the same pay type.
                totalDef.total.payByCash.totalOfRefund += refund_cash;
                totalDef.total.payByCreditCard.totalOfRefund += refund_Credit;
                totalDef.total.payByOthers.totalOfRefund += refund_others;
                totalDef.total.payByGiftCard.totalOfRefund += refund_gift;

                // Discount
                double discount_cash = DineInOrder[dateIndex].payByCash.totalOfDiscount + DineOutOrder[dateIndex].payByCash.totalOfDiscount + CallDineOutOrder[dateIndex].payByCash.totalOfDiscount +
                            WebDineOutOrder[dateIndex].payByCash.totalOfDiscount + WebDeliveryOrder[dateIndex].payByCash.totalOfDiscount + ServerDineInOrder[dateIndex].payByCash.totalOfDiscount
                            + StationPayOrder[dateIndex].payByCash.totalOfDiscount + StationUnPayOrder[dateIndex].payByCash.totalOfDiscount;

                double discount_Credit = DineInOrder[dateIndex].payByCreditCard.totalOfDiscount + DineOutOrder[dateIndex].payByCreditCard.totalOfDiscount + CallDineOutOrder[dateIndex].payByCreditCard.totalOfDiscount +
                            WebDineOutOrder[dateIndex].payByCreditCard.totalOfDiscount + WebDeliveryOrder[dateIndex].payByCreditCard.totalOfDiscount + ServerDineInOrder[dateIndex].payByCreditCard.totalOfDiscount
                            + StationPayOrder[dateIndex].payByCreditCard.totalOfDiscount + StationUnPayOrder[dateIndex].payByCreditCard.totalOfDiscount;

                double discount_gift = DineInOrder[dateIndex].payByGiftCard.totalOfDiscount + DineOutOrder[dateIndex].payByGiftCard.totalOfDiscount + CallDineOutOrder[dateIndex].payByGiftCard.totalOfDiscount +
                            WebDineOutOrder[dateIndex].payByGiftCard.totalOfDiscount + WebDeliveryOrder[dateIndex].payByGiftCard.totalOfDiscount + ServerDineInOrder[dateIndex].payByGiftCard.totalOfDiscount
                            + StationPayOrder[dateIndex].payByGiftCard.totalOfDiscount + StationUnPayOrder[dateIndex].payByGiftCard.totalOfDiscount;

                double discount_others = DineInOrder[dateIndex].payByOthers.totalOfDiscount + DineOutOrder[dateIndex].payByOthers.totalOfDiscount + CallDineOutOrder[dateIndex].payByOthers.totalOfDiscount +
                            WebDineOutOrder[dateIndex].payByOthers.totalOfDiscount + WebDeliveryOrder[dateIndex].payByOthers.totalOfDiscount + ServerDineInOrder[dateIndex].payByOthers.totalOfDiscount
                            + StationPayOrder[dateIndex].payByOthers.totalOfDiscount + StationUnPayOrder[dateIndex].payByOthers.totalOfDiscount;

                
                // Discounts reduce the Total row for their pay type, like refunds.
                totalDef.total.payByCash.totalOfDiscount += discount_cash;
                totalDef.total.payByCreditCard.totalOfDiscount += discount_Credit;
                totalDef.total.payByOthers.totalOfDiscount += discount_others;
                totalDef.total.payByGiftCard.totalOfDiscount += discount_gift;

                // salesTaxAmt
                double saleTax_cash = DineInOrder[dateIndex].payByCash.totalOfSaleTax + DineOutOrder[dateIndex].payByCash.totalOfSaleTax + CallDineOutOrder[dateIndex].payByCash.totalOfSaleTax +
                            WebDineOutOrder[dateIndex].payByCash.totalOfSaleTax + WebDeliveryOrder[dateIndex].payByCash.totalOfSaleTax + ServerDineInOrder[dateIndex].payByCash.totalOfSaleTax
                            + StationPayOrder[dateIndex].payByCash.totalOfSaleTax + StationUnPayOrder[dateIndex].payByCash.totalOfSaleTax;

                double saleTax_Credit = DineInOrder[dateIndex].payByCreditCard.totalOfSaleTax + DineOutOrder[dateIndex].payByCreditCard.totalOfSaleTax + CallDineOutOrder[dateIndex].payByCreditCard.totalOfSaleTax +
                            WebDineOutOrder[dateIndex].payByCreditCard.totalOfSaleTax + WebDeliveryOrder[dateIndex].payByCreditCard.totalOfSaleTax + ServerDineInOrder[dateIndex].payByCreditCard.totalOfSaleTax
                            + StationPayOrder[dateIndex].payByCreditCard.totalOfSaleTax + StationUnPayOrder[dateIndex].payByCreditCard.totalOfSaleTax;

                double saleTax_gift = DineInOrder[dateIndex].payByGiftCard.totalOfSaleTax + DineOutOrder[dateIndex].payByGiftCard.totalOfSaleTax + CallDineOutOrder[dateIndex].payByGiftCard.totalOfSaleTax +
                            WebDineOutOrder[dateIndex].payByGiftCard.totalOfSaleTax + WebDeliveryOrder[dateIndex].payByGiftCard.totalOfSaleTax + ServerDineInOrder[dateIndex].payByGiftCard.totalOfSaleTax
                            + StationPayOrder[dateIndex].payByGiftCard.totalOfSaleTax + StationUnPayOrder[dateIndex].payByGiftCard.totalOfSaleTax;

                double saleTax_others = DineInOrder[dateIndex].payByOthers.totalOfSaleTax + DineOutOrder[dateIndex].payByOthers.totalOfSaleTax + CallDineOutOrder[dateIndex].payByOthers.totalOfSaleTax +
                            WebDineOutOrder[dateIndex].payByOthers.totalOfSaleTax + WebDeliveryOrder[dateIndex].payByOthers.totalOfSaleTax + ServerDineInOrder[dateIndex].payByOthers.totalOfSaleTax
                            + StationPayOrder[dateIndex].payByOthers.totalOfSaleTax + StationUnPayOrder[dateIndex].payByOthers.totalOfSaleTax;

                
                // Sale tax is added, not subtracted, in the Total rows.
                totalDef.total.payByCash.totalOfSaleTax += saleTax_cash;
                totalDef.total.payByCreditCard.totalOfSaleTax += saleTax_Credit;
                totalDef.total.payByOthers.totalOfSaleTax += saleTax_others;
                totalDef.total.payByGiftCard.totalOfSaleTax += saleTax_gift;

                //CreditCardFee only for the sale
                double CCardFeeAmt = DineInOrder[dateIndex].payByCreditCard.totalOfCreditCardFee + DineOutOrder[dateIndex].payByCreditCard.totalOfCreditCardFee 
                            + CallDineOutOrder[dateIndex].payByCreditCard.totalOfCreditCardFee
                            + WebDineOutOrder[dateIndex].payByCreditCard.totalOfCreditCardFee + WebDeliveryOrder[dateIndex].payByCreditCard.totalOfCreditCardFee 
                            + ServerDineInOrder[dateIndex].payByCreditCard.totalOfCreditCardFee
                            + StationPayOrder[dateIndex].payByCreditCard.totalOfCreditCardFee + StationUnPayOrder[dateIndex].payByCreditCard.totalOfCreditCardFee;
                // Only the credit-card bucket of the week totals carries a fee; the other buckets'
                // fees stay at their initial value.
                totalDef.total.payByCreditCard.totalOfCreditCardFee += CCardFeeAmt;

                // Labels use MM/d/yyyy, so the fifth of March shows as 03/5/2024. The date
                // advances after the label is taken, so dateIndex 0 gets the first day of the
                // week.
                nextWeekDateStr = nextWeekDate.ToString("MM/d/yyyy");
                nextWeekDate = nextWeekDate.AddDays(1);

                DataRow dr1 = totalDef.dt.NewRow();
                int max_in_first_column = 0 + 1;

                // The date row fills only the Date column; the eight rows that follow leave Date
                // empty, so each day reads as a heading followed by its figures.
                dr1 = totalDef.dt.NewRow();
                dr1["Date"] = nextWeekDateStr;
                totalDef.dt.Rows.Add(dr1);

                int max_in_sec_column = max_in_first_column + 1;
                dr1 = totalDef.dt.NewRow();
                dr1["Types"] = "Sale";
                dr1["Cash"] =  sum_sale_cash;
                dr1["CreditCard"] = sum_sale_CreditCard;
                dr1["GiftCard"] = sum_sale_GiftCard;
                dr1["Others"] = sum_sale_Others;
                // The Total column comes from eachDayTotal, built in get_Date_income, rather than
                // from adding the four pay-type cells of this row.
                dr1["Total"] = eachDayTotal[dateIndex].totalOfSale;
                totalDef.dt.Rows.Add(dr1);

                int tipPayOrder = max_in_sec_column + 1;
                dr1 = totalDef.dt.NewRow();
                dr1["Types"] = "Tips";
                dr1["Cash"] = sum_tips_cash;
                dr1["CreditCard"] = sum_tips_CreditCard;
                dr1["GiftCard"] = sum_tips_GiftCard;
                dr1["Others"] = sum_tips_Others;
                dr1["Total"] = eachDayTotal[dateIndex].totalOfTips;
                totalDef.dt.Rows.Add(dr1);

                int saleAndTipPayOrder = tipPayOrder + 1;
                dr1 = totalDef.dt.NewRow();
                dr1["Types"] = "Sale & Tips";
                dr1["Cash"] = saleAndTipAmt_cash;
                dr1["CreditCard"] = saleAndTipAmt_CreditCard;
                dr1["GiftCard"] = saleAndTipAmt_GiftCard;
                dr1["Others"] = saleAndTipAmt_Others;
                dr1["Total"] = eachDayTotal[dateIndex].totalOfSaleAndTips;
                totalDef.dt.Rows.Add(dr1);

                int refundPayOrder = saleAndTipPayOrder + 1;
                dr1 = totalDef.dt.NewRow();
                dr1["Types"] = "Refund";
                dr1["Cash"] = refund_cash;
                dr1["CreditCard"] = refund_Credit;
                dr1["GiftCard"] = refund_gift;
                dr1["Others"] = refund_others;
                dr1["Total"] = eachDayTotal[dateIndex].totalOfRefund;
                totalDef.dt.Rows.Add(dr1);

                int discountPayOrder = refundPayOrder + 1;
                dr1 = totalDef.dt.NewRow();
                dr1["Types"] = "Discount";
                dr1["Cash"] = discount_cash;
                dr1["CreditCard"] = discount_Credit;
                dr1["GiftCard"] = discount_gift;
                dr1["Others"] = discount_others;
                dr1["Total"] = eachDayTotal[dateIndex].totalOfDiscount;
                totalDef.dt.Rows.Add(dr1);

                int salesTaxAmtPayOrder = discountPayOrder + 1;
                dr1 = totalDef.dt.NewRow();
                dr1["Types"] = "Sale Tax";
                dr1["Cash"] = saleTax_cash;
                dr1["CreditCard"] = saleTax_Credit;
                dr1["GiftCard"] = saleTax_gift;
                dr1["Others"] = saleTax_others;
                dr1["Total"] = eachDayTotal[dateIndex].totalOfSaleTax;
                totalDef.dt.Rows.Add(dr1);

                int CCardFeeAmtPayOrder = salesTaxAmtPayOrder + 1;
                dr1 = totalDef.dt.NewRow();
                dr1["Types"] = "Credit card Fee";
                // Fees exist only for credit card, so the other pay-type cells show the literal
                // "0".
                dr1["Cash"] = "0";
                dr1["CreditCard"] = CCardFeeAmt;
                dr1["GiftCard"] = "0";
                dr1["Others"] = "0";
                dr1["Total"] = eachDayTotal[dateIndex].totalOfCreditCardFee;
                totalDef.dt.Rows.Add(dr1);

                dr1 = totalDef.dt.NewRow();
                dr1["Types"] = "Total";
                // Per pay type, Total = sale and tips - refund - discount + tax. Cash with sale
                // and tips 110, refund 5, discount 3 and tax 8 gives 110 - 5 - 3 + 8 = 110.
                dr1["Cash"] = saleAndTipAmt_cash - refund_cash - discount_cash + saleTax_cash;
                // The credit-card total also adds the fee: sale and tips 200, tax 16, fee 6,
                // discount 4 and refund 10 give 200 + 16 + 6 - 4 - 10 = 208.
                dr1["CreditCard"] = saleAndTipAmt_CreditCard + saleTax_Credit + CCardFeeAmt - discount_Credit - refund_Credit;
                dr1["GiftCard"] = saleAndTipAmt_GiftCard + saleTax_gift  - discount_gift - refund_gift;
                dr1["Others"] = saleAndTipAmt_Others + saleTax_others - discount_others - refund_others;
                // The same formula applied to the day's combined record, so it also includes the
                // credit-card fee.
                dr1["Total"] = eachDayTotal[dateIndex].totalOfSaleAndTips + eachDayTotal[dateIndex].totalOfCreditCardFee
                            + eachDayTotal[dateIndex].totalOfSaleTax - eachDayTotal[dateIndex].totalOfRefund 
                            - eachDayTotal[dateIndex].totalOfDiscount;
                totalDef.dt.Rows.Add(dr1);
            }
            // Both parts are returned together: dt goes to the daily grid and total to the week
            // grid.
            return totalDef;
        }
        /// <summary>
        /// Turns the week-wide pay-type totals into a nine-row table with the same columns as the
        /// daily table, binds it to dgv, sizes the grid and centres it horizontally on the primary
        /// screen at topPos. The Total column is the sum of the four pay-type cells in each row.
        /// </summary>
        public void displaceWeelyTotal(int topPos, EachPayTypeRecDef total, DataGridView dgv, DateTimePicker dateTimePicker)
        {

            DataTable dt = new DataTable("Daily Sale");

            // Shown in the Date column of the single heading row, in place of a date.
            string nextWeekDateStr = "Week's Total";

            dgv.Visible = true;

            DataRow dr1 = dt.NewRow();
            DataColumn[] dc = new DataColumn[7];
            int contentOrder = 0;
            dc[contentOrder] = new DataColumn("Date", System.Type.GetType("System.String"));
            dt.Columns.Add(dc[contentOrder]);
            contentOrder++;
            dc[contentOrder] = new DataColumn("Types", System.Type.GetType("System.String"));
            dt.Columns.Add(dc[contentOrder]);
            contentOrder++;
            dc[contentOrder] = new DataColumn("cash", System.Type.GetType("System.String"));
            dt.Columns.Add(dc[contentOrder]);
            contentOrder++;
            dc[contentOrder] = new DataColumn("CreditCard", System.Type.GetType("System.String"));
            dt.Columns.Add(dc[contentOrder]);
            contentOrder++;
            dc[contentOrder] = new DataColumn("GiftCard", System.Type.GetType("System.String"));
            dt.Columns.Add(dc[contentOrder]);
            contentOrder++;
            dc[contentOrder] = new DataColumn("Others", System.Type.GetType("System.String"));
            dt.Columns.Add(dc[contentOrder]);
            contentOrder++;
            dc[contentOrder] = new DataColumn("Total", System.Type.GetType("System.String"));
            dt.Columns.Add(dc[contentOrder]);
            contentOrder++;

            int max_in_first_column = 0 + 1;
            // The same row layout as one day block of buildDailySaleTable, so both grids read
            // alike.
            dr1 = dt.NewRow();
            dr1["Date"] = nextWeekDateStr;
            dt.Rows.Add(dr1);

            int max_in_sec_column = max_in_first_column + 1;
            dr1 = dt.NewRow();
            dr1["Types"] = "Sale";
            dr1["Cash"] = total.payByCash.totalOfSale;
            dr1["CreditCard"] = total.payByCreditCard.totalOfSale;
            dr1["GiftCard"] = total.payByGiftCard.totalOfSale;
            dr1["Others"] = total.payByOthers.totalOfSale;
            // Row totals here add the four pay-type cells. Cash 100, credit 250, gift 20 and
            // others 0 give 370.
            dr1["Total"] = total.payByCash.totalOfSale + total.payByCreditCard.totalOfSale + total.payByGiftCard.totalOfSale + total.payByOthers.totalOfSale; ;
            dt.Rows.Add(dr1);

            int tipPayOrder = max_in_sec_column + 1;
            dr1 = dt.NewRow();
            dr1["Types"] = "Tips";
            dr1["Cash"] = total.payByCash.totalOfTips;
            dr1["CreditCard"] = total.payByCreditCard.totalOfTips;
            dr1["GiftCard"] = total.payByGiftCard.totalOfTips;
            dr1["Others"] = total.payByOthers.totalOfTips;
            dr1["Total"] = total.payByCash.totalOfTips + total.payByCreditCard.totalOfTips + total.payByGiftCard.totalOfTips + total.payByOthers.totalOfTips;
            dt.Rows.Add(dr1);

            int saleAndTipPayOrder = tipPayOrder + 1;
            dr1 = dt.NewRow();
            dr1["Types"] = "Sale & Tips";
            dr1["Cash"] = total.payByCash.totalOfSaleAndTips;
            dr1["CreditCard"] = total.payByCreditCard.totalOfSaleAndTips;
            dr1["GiftCard"] = total.payByGiftCard.totalOfSaleAndTips;
            dr1["Others"] = total.payByOthers.totalOfSaleAndTips;
            dr1["Total"] = total.payByCash.totalOfSaleAndTips + total.payByCreditCard.totalOfSaleAndTips + total.payByGiftCard.totalOfSaleAndTips + total.payByOthers.totalOfSaleAndTips;
            dt.Rows.Add(dr1);

            int refundPayOrder = saleAndTipPayOrder + 1;
            dr1 = dt.NewRow();
            dr1["Types"] = "Refund";
            dr1["Cash"] = total.payByCash.totalOfRefund;
            dr1["CreditCard"] = total.payByCreditCard.totalOfRefund;
            dr1["GiftCard"] = total.payByGiftCard.totalOfRefund;
            dr1["Others"] = total.payByOthers.totalOfRefund;
            dr1["Total"] = total.payByCash.totalOfRefund + total.payByCreditCard.totalOfRefund + total.payByGiftCard.totalOfRefund + total.payByOthers.totalOfRefund;
            dt.Rows.Add(dr1);

            int discountPayOrder = refundPayOrder + 1;
            dr1 = dt.NewRow();
            dr1["Types"] = "Discount";
            dr1["Cash"] = total.payByCash.totalOfDiscount;
            dr1["CreditCard"] = total.payByCreditCard.totalOfDiscount;
            dr1["GiftCard"] = total.payByGiftCard.totalOfDiscount;
            dr1["Others"] = total.payByOthers.totalOfDiscount;
            dr1["Total"] = total.payByCash.totalOfDiscount + total.payByCreditCard.totalOfDiscount + total.payByGiftCard.totalOfDiscount + total.payByOthers.totalOfDiscount;
            dt.Rows.Add(dr1);

            int salesTaxAmtPayOrder = discountPayOrder + 1;
            dr1 = dt.NewRow();
            dr1["Types"] = "Sale Tax";
            dr1["Cash"] = total.payByCash.totalOfSaleTax;
            dr1["CreditCard"] = total.payByCreditCard.totalOfSaleTax;
            dr1["GiftCard"] = total.payByGiftCard.totalOfSaleTax;
            dr1["Others"] = total.payByOthers.totalOfSaleTax;
            dr1["Total"] = total.payByCash.totalOfSaleTax + total.payByCreditCard.totalOfSaleTax + total.payByGiftCard.totalOfSaleTax + total.payByOthers.totalOfSaleTax;
            dt.Rows.Add(dr1);

            int CCardFeeAmtPayOrder = salesTaxAmtPayOrder + 1;
            dr1 = dt.NewRow();
            dr1["Types"] = "Credit card Fee";
            // Only the credit-card cell carries a fee, so the row total equals that fee.
            dr1["Cash"] = "0";
            dr1["CreditCard"] = total.payByCreditCard.totalOfCreditCardFee;
            dr1["GiftCard"] = "0";
            dr1["Others"] = "0";
            dr1["Total"] = total.payByCreditCard.totalOfCreditCardFee;
            dt.Rows.Add(dr1);

            // Per pay type: sale and tips - refund - discount + tax, with the fee added only for
            // credit card; the last column adds the four results.
            double totalSaleAndTipDiff = total.payByCash.totalOfSaleAndTips - total.payByCash.totalOfRefund - total.payByCash.totalOfDiscount + total.payByCash.totalOfSaleTax;
            double totalSaleAndTipDiffCreditCard = total.payByCreditCard.totalOfSaleAndTips - total.payByCreditCard.totalOfRefund -
                                        total.payByCreditCard.totalOfDiscount + total.payByCreditCard.totalOfSaleTax + total.payByCreditCard.totalOfCreditCardFee;
            double totalSaleAndTipDiffGifttCard = total.payByGiftCard.totalOfSaleAndTips - total.payByGiftCard.totalOfRefund - total.payByGiftCard.totalOfDiscount + total.payByGiftCard.totalOfSaleTax;
            double totalSaleAndTipDiffOthers = total.payByOthers.totalOfSaleAndTips - total.payByOthers.totalOfRefund - total.payByOthers.totalOfDiscount + total.payByOthers.totalOfSaleTax;
            
            dr1 = dt.NewRow();
            dr1["Types"] = "Total";
            dr1["Cash"] = totalSaleAndTipDiff;
            dr1["CreditCard"] = totalSaleAndTipDiffCreditCard;
            dr1["GiftCard"] = totalSaleAndTipDiffGifttCard;
            dr1["Others"] = totalSaleAndTipDiffOthers;
            dr1["Total"] = totalSaleAndTipDiff + totalSaleAndTipDiffCreditCard + totalSaleAndTipDiffGifttCard + totalSaleAndTipDiffOthers;
            dt.Rows.Add(dr1);

            // Clearing the source first makes the grid rebuild its columns from the new table
            // rather than keep the previous binding.
            dgv.DataSource = null;
            dgv.DataSource = dt;
            dgv.Refresh();

            int weitdth = 0;
            int fixedColumnDVGWidth = 80;
            int numberOfRows = dgv.RowCount;
            // Reading Rows[1] needs at least two rows, which holds here because the table always
            // has nine.
            int accuRows = dgv.Rows[1].Height;
            // The height allows for every row plus two more row heights, for example 22 × (10 + 2)
            // = 264 pixels for a row count of 10.
            accuRows *= (numberOfRows + 2);
            int columnCount = dgv.ColumnCount;

            // The cash column is widened to 190 pixels before the widths are added up, so the
            // computed grid width includes it.
            dgv.Columns[2].Width = fixedColumnDVGWidth + 110;
            for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
            {
                // Adds 5 pixels per column on top of each column width.
                weitdth += dgv.Columns[columnIndex].Width + 5;
            }

            dgv.Size = new System.Drawing.Size(weitdth, accuRows);

            numberOfRows = dgv.RowCount;
            int eachRowHight = dgv.Rows[1].Height;
            dgv.Columns[2].Width = fixedColumnDVGWidth + 110;

            int bottomScreen = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            int bottomDVG = dgv.Bottom;
            int numberOfRows2Fit = 10;
            // Asks DGV_utilities.resizeDGV to fit 10 rows, which holds the heading row and the
            // eight figure rows.
            DGV_utilities.resizeDGV(dgv, numberOfRows2Fit);

            var left = Screen.PrimaryScreen.Bounds.Left;

            int result1 = Screen.PrimaryScreen.Bounds.Width;

            // Centred on the primary screen's width, which matches the form because the form's
            // client area was set to the screen size.
            int x_center = (result1 / 2) - (dgv.Width / 2);

            dgv.Top = topPos;
            dgv.Left = x_center;
        }
         /// <summary>
         /// Binds the day-by-day table to dgv, sizes it like the week grid and then fits the number
         /// of visible rows to the space between topPos and the screen bottom. It is placed centred
         /// at topPos.
         /// </summary>
         public void displaceEachDay(int topPos, DataTable dt, DataGridView dgv)
        {
            dgv.Visible = true;
            dgv.DataSource = null;
            dgv.DataSource = dt;
            dgv.Refresh();

            int weitdth = 0;
            int fixedColumnDVGWidth = 80;
            int numberOfRows = dgv.RowCount;
            // Needs at least two rows; with the date row and eight figure rows per day, the table
            // always has more.
            int accuRows = dgv.Rows[1].Height;
            accuRows *= (numberOfRows + 2);
            int columnCount = dgv.ColumnCount;

            dgv.Columns[2].Width = fixedColumnDVGWidth + 110;
            for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
            {
                weitdth += dgv.Columns[columnIndex].Width + 5;
            }

            dgv.Size = new System.Drawing.Size(weitdth, accuRows);

            numberOfRows = dgv.RowCount;
            int eachRowHight = dgv.Rows[1].Height;
            dgv.Columns[2].Width = fixedColumnDVGWidth + 110;

            int bottomScreen = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            int bottomDVG = dgv.Bottom;
            int spaceNTOPNbottom = 280; // 280: leave some room for the DVG
            // With a 1080-pixel screen, topPos 400 and 22-pixel rows, (1080 - 400 - 280) / 22 = 18
            // rows by integer division. A topPos close to the screen bottom can make this zero or
            // negative.
            int numberOfRows2Fit = (bottomScreen - topPos - spaceNTOPNbottom) / (dgv.Rows[1].Height);
            DGV_utilities.resizeDGV(dgv, numberOfRows2Fit);

            var left = Screen.PrimaryScreen.Bounds.Left;

            int result1 = Screen.PrimaryScreen.Bounds.Width;

            // Centred the same way as the week grid, so the two grids line up on the same vertical
            // axis when their widths match.
            int x_center = (result1 / 2) - (dgv.Width / 2);

            dgv.Top = topPos;
            dgv.Left = x_center;
        }
    }
}
