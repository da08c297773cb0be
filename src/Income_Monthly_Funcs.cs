/*
 * Builds a full-screen modal window that totals one calendar month of income and shows it as a
 * grid split by payment method. When the window opens, and again after each month chosen with the
 * Big Calendar button, an async pass walks every day of the month. For each day, get_Date_income
 * reads the order pages, adds each row into a per-order-type record through fillOrderPay, and then
 * rebuilds monthTotal from those records with getAllOrdertypeTotal. The accumulators are instance
 * fields shared by both passes, so each pass clears them first and keeps Big Calendar disabled
 * until it ends. After the last day, displaceMonthTotal turns monthTotal into a table of sale,
 * tips, refund, discount, tax, card-fee and net rows, then sizes and centers the grid.
 */
using System;
using System.CodeDom;
using System.Data;
using System.Drawing;
using System.Management.Instrumentation;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Keeps its helper objects and running totals as instance fields, so every pass started from
    /// one instance writes into the same accumulators; Monthly_income_Entry is where a caller
    /// starts.
    /// </summary>
    class Income_Monthly_Funcs
    {
        /// <summary>
        /// Helper objects are created with the instance and reused by every call below;
        /// get_Date_income awaits the page count from pullSlave_orders and reads each page's rows
        /// as a DataGridView from Upload_Search_Click_dialog.
        /// </summary>
        pullSlave_orders pullSlave_orders = new pullSlave_orders();
        Upload_Search_Click_dialog Upload_Search_Click_dialog = new Upload_Search_Click_dialog();
        DGV_utilities DGV_utilities = new DGV_utilities();
        DateTimeUtility DateTimeUtilityFunction = new DateTimeUtility();
        Print_report Print_report = new Print_report();
        FileUtilities FileUtilities = new FileUtilities();
        BigCalendarPanel_dialog BigCalendarPanel_dialog = new BigCalendarPanel_dialog();
        DateTimeUtility DateTimeUtility = new DateTimeUtility();
        /// <summary>
        /// Month-wide result, kept in slot 0 of a one-element array; get_Date_income replaces it
        /// after every day and displaceMonthTotal reads it once the month is done.
        /// </summary>
        EachPayTypeRecDef[] monthTotal = new EachPayTypeRecDef[1];
        /// <summary>
        /// Per-order-type accumulators, each a one-element array used only through slot 0. They
        /// keep growing across all days of a pass and are cleared only when a new pass starts,
        /// which is why monthTotal can be rebuilt from them after any day.
        /// </summary>
        EachPayTypeRecDef[] DineInOrder = new EachPayTypeRecDef[1];
        EachPayTypeRecDef[] DineOutOrder = new EachPayTypeRecDef[1];
        EachPayTypeRecDef[] CallDineOutOrder = new EachPayTypeRecDef[1];
        EachPayTypeRecDef[] WebDineOutOrder = new EachPayTypeRecDef[1];
        EachPayTypeRecDef[] WebDeliveryOrder = new EachPayTypeRecDef[1];
        EachPayTypeRecDef[] ServerDineInOrder = new EachPayTypeRecDef[1];
        EachPayTypeRecDef[] StationPayOrder = new EachPayTypeRecDef[1];
        EachPayTypeRecDef[] StationUnPayOrder = new EachPayTypeRecDef[1];
        Incomes_initialize Incomes_initialize = new Incomes_initialize();
        /// <summary>
        /// A single bar held as a field, so the initial pass and any Big Calendar pass both drive
        /// the same control.
        /// </summary>
        ProgressBar progressBar = new ProgressBar();

        /// <summary>
        /// Builds the window, starts the load for the current month, and blocks in ShowDialog until
        /// the window is closed; configDirFile is only used to read the user config.
        /// </summary>
        public void Monthly_income_Entry(string configDirFile)
        {
            // Declared up front so both async delegates below capture the same variables; they
            // must not run at once, which the disabled Big Calendar button ensures while a pass is
            // active.
            string date;
            DateTime dateTime;
            DateTime firstDayOfMonth;
            DateTime lastDayOfMonth;
            double nDateDiff;
            DateTime nextDate;
            String dateStr;

            Form Month_Income = new Form();

            Month_Income.Text = "Monthly Income";

            // Read once; its receipt printer name is used later by the Print button.
            userConfigRecDef userConfig = FileUtilities.getUserConfig(configDirFile);
            // The trimmed phone and name from the first SalonRec entry are passed to every day's
            // order lookup.
            string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
            string restName = Appointment_Utilities.SalonRec[0].name.Trim();

            DateTimePicker MonthDateTimePicker = new DateTimePicker();
            DataGridView monthTotalDGV = new DataGridView();
            Button bigCalendar = new Button();
            Button btn_Print = new Button();
            Button btn_Close = new Button();

            int rightPos, screenWidth, screenHeight, bottomPos, upperPos, leftPos;
            rightPos = Screen.PrimaryScreen.Bounds.Right;
            screenWidth = Screen.PrimaryScreen.Bounds.Width;
            screenHeight = Screen.PrimaryScreen.Bounds.Height;
            bottomPos = Screen.PrimaryScreen.Bounds.Bottom;
            upperPos = Screen.PrimaryScreen.Bounds.Top;
            leftPos = Screen.PrimaryScreen.Bounds.Left;

            // Sizing the client area to the primary screen's bounds makes the window cover the
            // screen.
            Month_Income.ClientSize = new Size(screenWidth, screenHeight);

            Month_Income.Controls.AddRange(new Control[] {monthTotalDGV, MonthDateTimePicker,  bigCalendar, btn_Print, btn_Close,progressBar});

            // striderWidth works out to 50, leaving room right of the date picker for the
            // 100-pixel-wide Big Calendar button.
            int xBorderSize = 5, striderWidth = 10 * xBorderSize, dGVwidth = 100, dGVHeight = 30, spaceBetween = 20;
            // TopPos, 50 pixels below the screen top, is the row shared by the picker, the
            // progress bar and the grid.
            int topPos = progressBar.Bottom + spaceBetween, TopPos = upperPos + 50;

            //
            //MonthDateTimePicker
            //
            MonthDateTimePicker.Enabled = false;
            // Starting at today makes the first pass load the current month; the picker is
            // disabled, so the month changes only through Big Calendar.
            MonthDateTimePicker.Value = System.DateTime.Now;
            MonthDateTimePicker.Top = TopPos;
            // Places the picker so that it, the 100-pixel button and the 50-pixel gap all fit left
            // of the form's right edge.
            MonthDateTimePicker.Left = Month_Income.Right - MonthDateTimePicker.Width - dGVwidth - striderWidth;

            //
            //progressBar
            //
            progressBar.Top = TopPos;
            // Centers the bar horizontally; with a form 1920 wide and a bar 100 wide, Left is 960
            // - 50 = 910.
            progressBar.Left = Month_Income.Width / 2 - progressBar.Width / 2;

            //
            //monthTotalDGV
            //
            monthTotalDGV.Visible = false;

            //
            //bigCalendar 
            //
            bigCalendar.Text = "Big Calendar";
            bigCalendar.BackColor = ColorTranslator.FromHtml("#4681f4");
            bigCalendar.ForeColor = Color.White;
            bigCalendar.Width = dGVwidth;
            bigCalendar.Height = dGVHeight;
            // Centers the button vertically on the picker; with the picker at 50 and 20 high, Top
            // is 50 + 10 - 15 = 45.
            bigCalendar.Top = MonthDateTimePicker.Top + MonthDateTimePicker.Height / 2 - bigCalendar.Height / 2;
            bigCalendar.Left = MonthDateTimePicker.Right + xBorderSize;
            // Runs a full reload for whatever month the calendar dialog returns, using the same
            // steps as the initial pass further down.
            bigCalendar.Click += (sender, EventArgs) =>
            {
                // The returned date becomes the picker's value; only its month and year matter for
                // the pass below and for the grid's title.
                MonthDateTimePicker.Value = BigCalendarPanel_dialog.createMonthlyCalendarPanel_dialog();

                date = MonthDateTimePicker.Value.ToString("MM/d/yyyy");
                dateTime = MonthDateTimePicker.Value;
                // The month's first and last day bound the loop; their difference in days sets how
                // many days are fetched.
                firstDayOfMonth = DateTimeUtilityFunction.FirstDayOfMonth(dateTime);
                lastDayOfMonth = DateTimeUtilityFunction.LastDayOfMonth(dateTime);
                nDateDiff = (lastDayOfMonth - firstDayOfMonth).TotalDays;
                nextDate = firstDayOfMonth;

                // Progress bar reset and monthTotal cleared synchronously in the handler, before
                // the async part starts.
                Incomes_initialize.clrProgessBar(progressBar);
                Incomes_initialize.setupProgressBar(progressBar, 100);
                Incomes_initialize.setProgessBarStep(progressBar, 3);

                //clear monthtotal
                Incomes_initialize.arrayPayType_clear(monthTotal,1);
                // An async delegate invoked through Action runs until its first await that does
                // not finish at once and then returns, so the click handler ends while loading
                // continues in the background.
                new Action(async delegate ()
                {
                    // clear all
                    Incomes_initialize.arrayPayType_clear(DineInOrder, 1);
                    Incomes_initialize.arrayPayType_clear(DineOutOrder, 1);
                    Incomes_initialize.arrayPayType_clear(CallDineOutOrder, 1);
                    Incomes_initialize.arrayPayType_clear(WebDineOutOrder, 1);
                    Incomes_initialize.arrayPayType_clear(WebDeliveryOrder, 1);
                    Incomes_initialize.arrayPayType_clear(ServerDineInOrder, 1);
                    Incomes_initialize.arrayPayType_clear(StationPayOrder, 1);
                    Incomes_initialize.arrayPayType_clear(StationUnPayOrder, 1);
                    monthTotalDGV.Visible = false;
                    // Prevents another click from starting a second pass that would clear and add
                    // to the same fields and advance the same captured nextDate while this one is
                    // awaiting.
                    bigCalendar.Enabled = false;
                    // The bound is inclusive, so both the first and the last day are fetched: when
                    // the two dates share a time of day, a 30-day month has a difference of 29 and
                    // takes 30 iterations.
                    for (int dayIndex = 0; dayIndex <= nDateDiff; dayIndex++)
                    {
                        // The query date uses yyyy-MM-dd; nextDate moves on before the await, so
                        // the next iteration reads the following day.
                        dateStr = nextDate.ToString("yyyy-MM-dd");
                        nextDate = nextDate.AddDays(1);

                        // Each day is awaited before the next starts, so the shared records never
                        // take two days' rows at once.
                        await get_Date_income(dateStr, restPhone, restName);
                        Incomes_initialize.updateProgessBar(progressBar);
                    }
                    // Shown only after the last day, so the grid never displays a half-built
                    // month.
                    Incomes_initialize.clrProgessBar(progressBar);
                    monthTotalDGV.Visible = true;
                    topPos = progressBar.Bottom + spaceBetween;
                    displaceMonthTotal(TopPos, monthTotal, monthTotalDGV, MonthDateTimePicker);
                    bigCalendar.Enabled = true;
                }).Invoke();
            };

            //
            //btn_Print
            //
            btn_Print.Text = "Print";
            btn_Print.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
            btn_Print.BackColor = ColorTranslator.FromHtml("#4681f4");
            btn_Print.ForeColor = Color.White;
            // Prints the grid as it stands when clicked, dated from the picker's current value, on
            // the receipt printer named in the user config.
            btn_Print.Click += (sender, EventArgs) =>
            {
                //event parameters
                DateTime theDay = MonthDateTimePicker.Value;
                // Print_report reads the grid and date from these properties, so they must be set
                // before Print_todayRepor is called.
                Print_report.IncomeDGV = monthTotalDGV;
                Print_report.Date = DateTimeUtilityFunction.getStringDay(theDay);
                String printerName = userConfig.receiptPrinterName;
                Print_report.Print_todayRepor(printerName);
            };

            //
            //btn_Close
            //
            btn_Close.Text = "Close";
            btn_Close.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
            btn_Close.BackColor = Color.Red;
            btn_Close.ForeColor = Color.White;

            // Places the two 200 by 70 buttons 140 pixels above the form's bottom, on either side
            // of the centre: with a width of 1920, half is 960, so Print starts at 960 - 200 - 60
            // = 700 and Close at 700 + 260 = 960, leaving a 60-pixel gap.
            int button_with = 200, button_Height = 70, space = 120, bottom = Month_Income.Bottom - 2 * (int)(1.0 * button_Height), half = Month_Income.Width / 2,
                left = half - button_with - space / 2, right = left + button_with + space / 2;

            //
            //btn_Print
            //
            btn_Print.SetBounds(left, bottom, button_with, button_Height);

            //
            //btn_Close
            //
            btn_Close.SetBounds(right, bottom, button_with, button_Height);

            //
            //Month_Income
            //
            btn_Print.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            // Anchoring both buttons to the bottom-right keeps them at the same distance from
            // those edges if the form is resized.
            btn_Close.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);

            // With Cancel as its DialogResult, clicking Close ends ShowDialog without a separate
            // click handler.
            btn_Close.DialogResult = DialogResult.Cancel;
            Month_Income.StartPosition = FormStartPosition.CenterScreen;

            Month_Income.MinimizeBox = false;
            Month_Income.MaximizeBox = false;
            // Lets the Escape key close the window the same way the Close button does.
            Month_Income.CancelButton = btn_Close;
            Month_Income.ControlBox = true;

            // Primes the bar before the initial pass; the pass sets it up again itself before
            // walking the days.
            Incomes_initialize.clrProgessBar(progressBar);
            Incomes_initialize.setupProgressBar(progressBar, 100);
            Incomes_initialize.setProgessBarStep(progressBar, 3);

            // Initial pass for the month in the picker, which is the current month at this point;
            // it returns at its first pending await, so ShowDialog below is reached while the
            // month is still loading.
            new Action(async delegate ()
            {
                // Disabled for the whole pass so a Big Calendar click cannot start a second pass
                // over the same shared fields.
                bigCalendar.Enabled = false;
                date = DateTime.Now.ToString("MM/d/yyyy");
                dateTime = MonthDateTimePicker.Value;
                firstDayOfMonth = DateTimeUtilityFunction.FirstDayOfMonth(dateTime);
                lastDayOfMonth = DateTimeUtilityFunction.LastDayOfMonth(dateTime);
                nDateDiff = (lastDayOfMonth - firstDayOfMonth).TotalDays;
                nextDate = firstDayOfMonth;

                Incomes_initialize.clrProgessBar(progressBar);
                Incomes_initialize.setupProgressBar(progressBar, 100);
                Incomes_initialize.setProgessBarStep(progressBar, 3);

                //clear monthtotal
                Incomes_initialize.arrayPayType_clear(monthTotal, 1);

                monthTotalDGV.Visible = false;
                // clear all
                Incomes_initialize.arrayPayType_clear(DineInOrder, 1);
                Incomes_initialize.arrayPayType_clear(DineOutOrder, 1);
                Incomes_initialize.arrayPayType_clear(CallDineOutOrder, 1);
                Incomes_initialize.arrayPayType_clear(WebDineOutOrder, 1);
                Incomes_initialize.arrayPayType_clear(WebDeliveryOrder, 1);
                Incomes_initialize.arrayPayType_clear(ServerDineInOrder, 1);
                Incomes_initialize.arrayPayType_clear(StationPayOrder, 1);
                Incomes_initialize.arrayPayType_clear(StationUnPayOrder, 1);
                monthTotalDGV.Visible = false;

                // Same inclusive walk as in the Big Calendar handler: one get_Date_income call and
                // one progress step per day.
                for (int dayIndex = 0; dayIndex <= nDateDiff; dayIndex++)
                {
                    dateStr = nextDate.ToString("yyyy-MM-dd");
                    nextDate = nextDate.AddDays(1);

                    await get_Date_income(dateStr, restPhone, restName);
                    // show progress
                    Incomes_initialize.updateProgessBar(progressBar);
                }
                Incomes_initialize.clrProgessBar(progressBar);
                monthTotalDGV.Visible = true;
                topPos = progressBar.Bottom + spaceBetween;
                // The grid goes at TopPos, the same row as the picker and progress bar;
                // displaceMonthTotal rebuilds its table from scratch on each call.
                displaceMonthTotal(TopPos, monthTotal, monthTotalDGV, MonthDateTimePicker);
                topPos = progressBar.Bottom + spaceBetween;
                displaceMonthTotal(TopPos, monthTotal, monthTotalDGV, MonthDateTimePicker);
                bigCalendar.Enabled = true;
            }).Invoke();

            // Blocks until the window closes, while the pass started above keeps updating the
            // controls.
            Month_Income.ShowDialog();
        }
        /// <summary>
        /// Adds one day's orders into the order-type records and then rebuilds monthTotal from
        /// them; it returns the page count it received, and a negative count leaves every record
        /// untouched for that day.
        /// </summary>
        private async Task<int> get_Date_income(String dateStr, string restPhone, string restName)
        {
            int getPages = 0;
            // The count is treated as the highest page index rather than the number of pages,
            // given the inclusive loop below.
            getPages = await pullSlave_orders.get_orderNumber(restPhone, restName, dateStr);
            if (getPages >= 0)
            {
                // Inclusive bound: a count of 2 reads pages 0, 1 and 2.
                for (int pageIndex = 0; pageIndex <= getPages; pageIndex++)
                {
                    string pagestr = pageIndex.ToString();
                    // Each page arrives as a grid whose rows are read by column name below; every
                    // named column must exist in it.
                    var Dgv = Upload_Search_Click_dialog.Search_orders_fromFireBase_entry(dateStr, pagestr);
                    for (int priceIndex = 0; priceIndex < Dgv.RowCount; priceIndex++)
                    {
                        string payType = DGV_utilities.geDGVCell_returnNULL_if_Empty(Dgv.Rows[priceIndex].Cells["PayType"]);
                        double sale = DGV_utilities.convertDVGToDouble(Dgv.Rows[priceIndex].Cells["Amount"]);
                        double tips = DGV_utilities.convertDVGToDouble(Dgv.Rows[priceIndex].Cells["TipAmount"]);
                        // Tips are folded in here, so the Sale & Tips figure is always the sum of
                        // these two cells for the row.
                        double saleAndTips = sale + tips;
                        double refund = DGV_utilities.convertDVGToDouble(Dgv.Rows[priceIndex].Cells["Refund"]);
                        double discount = DGV_utilities.convertDVGToDouble(Dgv.Rows[priceIndex].Cells["Discount"]);
                        double saleTax = DGV_utilities.convertDVGToDouble(Dgv.Rows[priceIndex].Cells["SaleTax"]);
                        double CCardFee = DGV_utilities.convertDVGToDouble(Dgv.Rows[priceIndex].Cells["CreditCardFee"]);

                        string orderType = DGV_utilities.geDGVCell_returnNULL_if_Empty(Dgv.Rows[priceIndex].Cells["OrderType"]);
                        // Only these four order-type texts are counted, and they must match
                        // exactly, including case; each matched row goes into its type's record.
                        switch (orderType)
                        {
                            case "DineOut":
                                DineOutOrder[0] = fillOrderPay(DineOutOrder[0], payType, sale, tips, saleAndTips, saleTax, refund, discount, CCardFee);
                                break;
                            case "DineIn":
                                DineInOrder[0] = fillOrderPay(DineInOrder[0], payType, sale, tips, saleAndTips, saleTax, refund, discount, CCardFee);
                                break;
                            case "Call-In":
                                CallDineOutOrder[0] = fillOrderPay(CallDineOutOrder[0], payType, sale, tips, saleAndTips, saleTax, refund, discount, CCardFee);
                                break;
                            case "WEB":
                                WebDineOutOrder[0] = fillOrderPay(WebDineOutOrder[0], payType, sale, tips, saleAndTips, saleTax, refund, discount, CCardFee);
                                break;
                            // Rows with any other order type, or an empty one, add nothing to any
                            // record.
                            default:
                                orderType = "Unknown";
                                break;
                        }
                    }
                }

                // The order-type records hold the month so far, so monthTotal is folded from them
                // anew each day, one payment method at a time; each call returns the new sum.
                monthTotal[0] = new EachPayTypeRecDef();
                // Every order-type record is added in, including those the switch above does not
                // write to, which stay as they were cleared at the start of the pass.
                monthTotal[0].payByCash = getAllOrdertypeTotal(monthTotal[0].payByCash, DineInOrder[0].payByCash);
                monthTotal[0].payByCreditCard = getAllOrdertypeTotal(monthTotal[0].payByCreditCard, DineInOrder[0].payByCreditCard);
                monthTotal[0].payByGiftCard = getAllOrdertypeTotal(monthTotal[0].payByGiftCard, DineInOrder[0].payByGiftCard);
                monthTotal[0].payByOthers = getAllOrdertypeTotal(monthTotal[0].payByOthers, DineInOrder[0].payByOthers);

                monthTotal[0].payByCash = getAllOrdertypeTotal(monthTotal[0].payByCash, DineOutOrder[0].payByCash);
                monthTotal[0].payByCreditCard = getAllOrdertypeTotal(monthTotal[0].payByCreditCard, DineOutOrder[0].payByCreditCard);
                monthTotal[0].payByGiftCard = getAllOrdertypeTotal(monthTotal[0].payByGiftCard, DineOutOrder[0].payByGiftCard);
                monthTotal[0].payByOthers = getAllOrdertypeTotal(monthTotal[0].payByOthers, DineOutOrder[0].payByOthers);

                monthTotal[0].payByCash = getAllOrdertypeTotal(monthTotal[0].payByCash, CallDineOutOrder[0].payByCash);
                monthTotal[0].payByCreditCard = getAllOrdertypeTotal(monthTotal[0].payByCreditCard, CallDineOutOrder[0].payByCreditCard);
                monthTotal[0].payByGiftCard = getAllOrdertypeTotal(monthTotal[0].payByGiftCard, CallDineOutOrder[0].payByGiftCard);
                monthTotal[0].payByOthers = getAllOrdertypeTotal(monthTotal[0].payByOthers, CallDineOutOrder[0].payByOthers);

                monthTotal[0].payByCash = getAllOrdertypeTotal(monthTotal[0].payByCash, ServerDineInOrder[0].payByCash);
                monthTotal[0].payByCreditCard = getAllOrdertypeTotal(monthTotal[0].payByCreditCard, ServerDineInOrder[0].payByCreditCard);
                monthTotal[0].payByGiftCard = getAllOrdertypeTotal(monthTotal[0].payByGiftCard, ServerDineInOrder[0].payByGiftCard);
                monthTotal[0].payByOthers = getAllOrdertypeTotal(monthTotal[0].payByOthers, ServerDineInOrder[0].payByOthers);

                monthTotal[0].payByCash = getAllOrdertypeTotal(monthTotal[0].payByCash, StationPayOrder[0].payByCash);
                monthTotal[0].payByCreditCard = getAllOrdertypeTotal(monthTotal[0].payByCreditCard, StationPayOrder[0].payByCreditCard);
                monthTotal[0].payByGiftCard = getAllOrdertypeTotal(monthTotal[0].payByGiftCard, StationPayOrder[0].payByGiftCard);
                monthTotal[0].payByOthers = getAllOrdertypeTotal(monthTotal[0].payByOthers, StationPayOrder[0].payByOthers);

                monthTotal[0].payByCash = getAllOrdertypeTotal(monthTotal[0].payByCash, StationUnPayOrder[0].payByCash);
                monthTotal[0].payByCreditCard = getAllOrdertypeTotal(monthTotal[0].payByCreditCard, StationUnPayOrder[0].payByCreditCard);
                monthTotal[0].payByGiftCard = getAllOrdertypeTotal(monthTotal[0].payByGiftCard, StationUnPayOrder[0].payByGiftCard);
                monthTotal[0].payByOthers = getAllOrdertypeTotal(monthTotal[0].payByOthers, StationUnPayOrder[0].payByOthers);

                monthTotal[0].payByCash = getAllOrdertypeTotal(monthTotal[0].payByCash, WebDineOutOrder[0].payByCash);
                monthTotal[0].payByCreditCard = getAllOrdertypeTotal(monthTotal[0].payByCreditCard, WebDineOutOrder[0].payByCreditCard);
                monthTotal[0].payByGiftCard = getAllOrdertypeTotal(monthTotal[0].payByGiftCard, WebDineOutOrder[0].payByGiftCard);
                monthTotal[0].payByOthers = getAllOrdertypeTotal(monthTotal[0].payByOthers, WebDineOutOrder[0].payByOthers);

                monthTotal[0].payByCash = getAllOrdertypeTotal(monthTotal[0].payByCash, WebDeliveryOrder[0].payByCash);
                monthTotal[0].payByCreditCard = getAllOrdertypeTotal(monthTotal[0].payByCreditCard, WebDeliveryOrder[0].payByCreditCard);
                monthTotal[0].payByGiftCard = getAllOrdertypeTotal(monthTotal[0].payByGiftCard, WebDeliveryOrder[0].payByGiftCard);
                monthTotal[0].payByOthers = getAllOrdertypeTotal(monthTotal[0].payByOthers, WebDeliveryOrder[0].payByOthers);
            }
            // Callers await this only to keep the days in order and do not use the value.
            return getPages;
        }
        /// <summary>
        /// Adds one order row's amounts into the payment slot chosen by payType and returns the
        /// record; callers store the returned record back into slot 0 instead of relying on the
        /// argument being changed in place.
        /// </summary>
        public EachPayTypeRecDef fillOrderPay(EachPayTypeRecDef workingOrder
            , string payType, double sale, double tips, double saleAndTips, double saleTax, double refund
            , double discount, double CCardFee)
        {
            // The type at index 1 has an empty branch, so such rows add nothing; a payType
            // matching none of entries 1 to 5 also leaves the record as it was.
            if (payType == Global.payTypeArray[1].payType)
            {
            }
            else if (payType == Global.payTypeArray[2].payType)
            {
                // Cash, gift card and others each take the same six amounts; the credit card fee
                // is not added to them.
                workingOrder.payByCash.totalOfTips += tips;
                workingOrder.payByCash.totalOfSale += sale;
                workingOrder.payByCash.totalOfSaleAndTips += saleAndTips;
                workingOrder.payByCash.totalOfSaleTax += saleTax;
                workingOrder.payByCash.totalOfRefund += refund;
                workingOrder.payByCash.totalOfDiscount += discount;
            }
            else if (payType == Global.payTypeArray[3].payType)
            {
                // The credit card slot is the only one that takes the card fee as well.
                workingOrder.payByCreditCard.totalOfTips += tips;
                workingOrder.payByCreditCard.totalOfSale += sale;
                workingOrder.payByCreditCard.totalOfSaleAndTips += saleAndTips;
                workingOrder.payByCreditCard.totalOfSaleTax += saleTax;
                workingOrder.payByCreditCard.totalOfRefund += refund;
                workingOrder.payByCreditCard.totalOfDiscount += discount;
                workingOrder.payByCreditCard.totalOfCreditCardFee += CCardFee;
            }
            else if (payType == Global.payTypeArray[4].payType)
            {
                workingOrder.payByGiftCard.totalOfTips += tips;
                workingOrder.payByGiftCard.totalOfSale += sale;
                workingOrder.payByGiftCard.totalOfSaleAndTips += saleAndTips;
                workingOrder.payByGiftCard.totalOfSaleTax += saleTax;
                workingOrder.payByGiftCard.totalOfRefund += refund;
                workingOrder.payByGiftCard.totalOfDiscount += discount;
            }
            else if (payType == Global.payTypeArray[5].payType)
            {
                workingOrder.payByOthers.totalOfTips += tips;
                workingOrder.payByOthers.totalOfSale += sale;
                workingOrder.payByOthers.totalOfSaleAndTips += saleAndTips;
                workingOrder.payByOthers.totalOfSaleTax += saleTax;
                workingOrder.payByOthers.totalOfRefund += refund;
                workingOrder.payByOthers.totalOfDiscount += discount;
            }

            return workingOrder;
        }
        /// <summary>
        /// Adds each of the seven totals of orderType into monthTotal and returns the sum; the
        /// parameter hides the field of the same name. For example, a monthTotal sale of 100 plus
        /// an orderType sale of 40 returns a sale of 140.
        /// </summary>
        public PayTotalRecDef getAllOrdertypeTotal(PayTotalRecDef monthTotal, PayTotalRecDef orderType)
        {
            monthTotal.totalOfSale += orderType.totalOfSale;
            monthTotal.totalOfTips += orderType.totalOfTips;
            monthTotal.totalOfSaleAndTips += orderType.totalOfSaleAndTips;
            monthTotal.totalOfSaleTax += orderType.totalOfSaleTax;
            monthTotal.totalOfRefund += orderType.totalOfRefund;
            monthTotal.totalOfDiscount += orderType.totalOfDiscount;
            monthTotal.totalOfCreditCardFee += orderType.totalOfCreditCardFee;

            return monthTotal;
        }
        /// <summary>
        /// Builds a fresh table from total[0], binds it to the grid, sizes the grid to its columns
        /// and rows, and centers it horizontally at topPos.
        /// </summary>
        public void displaceMonthTotal(int topPos, EachPayTypeRecDef[] total, DataGridView dgv, DateTimePicker dateTimePicker)
        {
            DataTable dt = new DataTable("Daily Sale");

            // The title shows only month and year, taken from the picker, so it follows whatever
            // month the last pass loaded.
            string Day_Month_ = "Month "+ dateTimePicker.Value.ToString("MM/yyyy");
            dgv.Visible = true;
            DataRow dr;
            int i;
            // Declare DataColumn and DataRow variables.
            DataColumn[] dclmCol = new DataColumn[7];

            // Create new DataColumn, set DataType, ColumnName and add to DataTable.
            i = 0;
            // All seven columns are typed as text, so the numbers put in below are stored as
            // strings.
            dclmCol[i] = new DataColumn("Date", System.Type.GetType("System.String"));
            dt.Columns.Add(dclmCol[i]);

            i++;
            dclmCol[i] = new DataColumn("Types", System.Type.GetType("System.String"));
            dt.Columns.Add(dclmCol[i]);

            i++;
            dclmCol[i] = new DataColumn("cash", System.Type.GetType("System.String"));
            dt.Columns.Add(dclmCol[i]);

            i++;
            dclmCol[i] = new DataColumn("CreditCard", System.Type.GetType("System.String"));
            dt.Columns.Add(dclmCol[i]);

            i++;
            dclmCol[i] = new DataColumn("GiftCard", System.Type.GetType("System.String"));
            dt.Columns.Add(dclmCol[i]);

            i++;
            dclmCol[i] = new DataColumn("Others", System.Type.GetType("System.String"));
            dt.Columns.Add(dclmCol[i]);

            i++;
            dclmCol[i] = new DataColumn("Total", System.Type.GetType("System.String"));
            dt.Columns.Add(dclmCol[i]);

            int rowIndex = 0;
            // The first row holds only the month title, and every later row leaves Date empty.
            dr = dt.NewRow();
            dr["Date"] = Day_Month_;
            dt.Rows.Add(dr);            
            
            rowIndex++;
            dr = dt.NewRow();
            dr["Types"] = "Sale";
            // The column was created as "cash"; DataTable looks up a column name without regard to
            // case when there is no exact match, so "Cash" reaches it.
            dr["Cash"] = total[0].payByCash.totalOfSale;
            dr["CreditCard"] = total[0].payByCreditCard.totalOfSale;
            dr["GiftCard"] = total[0].payByGiftCard.totalOfSale;
            dr["Others"] = total[0].payByOthers.totalOfSale;
            // Row totals add the four payment slots; the same pattern repeats for tips, sale and
            // tips, refund, discount and tax.
            dr["Total"] = total[0].payByCash.totalOfSale + total[0].payByCreditCard.totalOfSale + total[0].payByGiftCard.totalOfSale + total[0].payByOthers.totalOfSale;
            dt.Rows.Add(dr);

            rowIndex++;
            dr = dt.NewRow();
            dr["Types"] = "Tips";
            dr["Cash"] = total[0].payByCash.totalOfTips;
            dr["CreditCard"] = total[0].payByCreditCard.totalOfTips;
            dr["GiftCard"] = total[0].payByGiftCard.totalOfTips;
            dr["Others"] = total[0].payByOthers.totalOfTips;
            dr["Total"] = total[0].payByCash.totalOfTips + total[0].payByCreditCard.totalOfTips + total[0].payByGiftCard.totalOfTips + total[0].payByOthers.totalOfTips;
            dt.Rows.Add(dr);

            rowIndex++;
            dr = dt.NewRow();
            dr["Types"] = "Sale & Tips";
            dr["Cash"] = total[0].payByCash.totalOfSaleAndTips;
            dr["CreditCard"] = total[0].payByCreditCard.totalOfSaleAndTips;
            dr["GiftCard"] = total[0].payByGiftCard.totalOfSaleAndTips;
            dr["Others"] = total[0].payByOthers.totalOfSaleAndTips;
            dr["Total"] = total[0].payByCash.totalOfSaleAndTips + total[0].payByCreditCard.totalOfSaleAndTips + total[0].payByGiftCard.totalOfSaleAndTips + total[0].payByOthers.totalOfSaleAndTips;
            dt.Rows.Add(dr);

            rowIndex++;
            dr = dt.NewRow();
            dr["Types"] = "Refund";
            dr["Cash"] = total[0].payByCash.totalOfRefund;
            dr["CreditCard"] = total[0].payByCreditCard.totalOfRefund;
            dr["GiftCard"] = total[0].payByGiftCard.totalOfRefund;
            dr["Others"] = total[0].payByOthers.totalOfRefund;
            dr["Total"] = total[0].payByCash.totalOfRefund + total[0].payByCreditCard.totalOfRefund + total[0].payByGiftCard.totalOfRefund + total[0].payByOthers.totalOfRefund;
            dt.Rows.Add(dr);

            rowIndex++;
            dr = dt.NewRow();
            dr["Types"] = "Discount";
            dr["Cash"] = total[0].payByCash.totalOfDiscount;
            dr["CreditCard"] = total[0].payByCreditCard.totalOfDiscount;
            dr["GiftCard"] = total[0].payByGiftCard.totalOfDiscount;
            dr["Others"] = total[0].payByOthers.totalOfDiscount;
            dr["Total"] = total[0].payByCash.totalOfDiscount + total[0].payByCreditCard.totalOfDiscount + total[0].payByGiftCard.totalOfDiscount + total[0].payByOthers.totalOfDiscount;
            dt.Rows.Add(dr);

            rowIndex++;
            dr = dt.NewRow();
            dr["Types"] = "Sale Tax";
            dr["Cash"] = total[0].payByCash.totalOfSaleTax;
            dr["CreditCard"] = total[0].payByCreditCard.totalOfSaleTax;
            dr["GiftCard"] = total[0].payByGiftCard.totalOfSaleTax;
            dr["Others"] = total[0].payByOthers.totalOfSaleTax;
            dr["Total"] = total[0].payByCash.totalOfSaleTax + total[0].payByCreditCard.totalOfSaleTax + total[0].payByGiftCard.totalOfSaleTax + total[0].payByOthers.totalOfSaleTax;
            dt.Rows.Add(dr);

            rowIndex++;
            dr = dt.NewRow();
            dr["Types"] = "Credit card Fee";
            // Only the credit card slot collects fees, so the other cells are set to "0" and the
            // row total equals the card fee.
            dr["Cash"] = "0";
            dr["CreditCard"] = total[0].payByCreditCard.totalOfCreditCardFee;
            dr["GiftCard"] = "0";
            dr["Others"] = "0";
            dr["Total"] = total[0].payByCreditCard.totalOfCreditCardFee;
            dt.Rows.Add(dr);

            // The net figure is sale and tips, minus refund and discount, plus tax: 500 - 20 - 10
            // + 40 gives 510.
            double netCashTotal = total[0].payByCash.totalOfSaleAndTips 
                - total[0].payByCash.totalOfRefund 
                - total[0].payByCash.totalOfDiscount 
                + total[0].payByCash.totalOfSaleTax;


            // The card net also adds the fee: with the same amounts and a fee of 15 it is 525.
            double netCreditCardTotal = total[0].payByCreditCard.totalOfSaleAndTips 
                - total[0].payByCreditCard.totalOfRefund 
                - total[0].payByCreditCard.totalOfDiscount 
                + total[0].payByCreditCard.totalOfSaleTax
                + total[0].payByCreditCard.totalOfCreditCardFee;

            double netGiftCardTotal = total[0].payByGiftCard.totalOfSaleAndTips 
                - total[0].payByGiftCard.totalOfRefund 
                - total[0].payByGiftCard.totalOfDiscount 
                + total[0].payByGiftCard.totalOfSaleTax;

            double netOtherHTotal = total[0].payByOthers.totalOfSaleAndTips 
                - total[0].payByOthers.totalOfRefund
                - total[0].payByOthers.totalOfDiscount 
                + total[0].payByOthers.totalOfSaleTax;


            // The final row adds the four net figures across, so its Total cell is the month's
            // overall net.
            dr = dt.NewRow();
            dr["Types"] = "Total";
            dr["Cash"] = netCashTotal;
            dr["CreditCard"] = netCreditCardTotal;
            dr["GiftCard"] = netGiftCardTotal;
            dr["Others"] = netOtherHTotal;
            dr["Total"] = netCashTotal + netCreditCardTotal + netGiftCardTotal + netOtherHTotal;
            dt.Rows.Add(dr);

            // Clearing the source first makes the grid rebind to the new table even if a table was
            // bound before.
            dgv.DataSource = null;
            dgv.DataSource = dt;
            dgv.Refresh();

            // add up width
            int width = 0;
            var maxWidth = 80;
            int rowCount = dgv.RowCount;
            // The table always has nine rows, so Rows[1] exists; its height times the row count
            // plus two gives the grid height, for example 22 × (9 + 2) = 242.
            int height = dgv.Rows[1].Height;
            height *= (rowCount + 2);
            int colCount = dgv.ColumnCount;
            // The third column is widened to 110 + 80 = 190 before the widths are added up, so the
            // total width includes it.
            dgv.Columns[2].Width = 110 + maxWidth;
            for (int colIndex = 0; colIndex < colCount; colIndex++)
            {
                // Each column adds its width plus 5 pixels of slack to the grid width.
                width += dgv.Columns[colIndex].Width + 5;
            }
            dgv.Size = new Size(width, height);
            rowCount = dgv.RowCount;
            height = dgv.Rows[1].Height;
            dgv.Columns[2].Width = 110 + maxWidth;

            int screenHeight, totalHeight, spaceDgv, screenWidth;

            screenHeight = Screen.PrimaryScreen.Bounds.Height;
            totalHeight = screenHeight;
            totalHeight -= dgv.Bottom;
            spaceDgv = 10;
            // resizeDGV is called with a spacing of 10 after the size set above, so the grid's
            // final size comes from that call.
            DGV_utilities.resizeDGV(dgv, spaceDgv);

            screenWidth = Screen.PrimaryScreen.Bounds.Left;
            // Centers the grid on the primary screen's width: a 1920-wide screen and a 700-wide
            // grid give a Left of 960 - 350 = 610.
            int left = Screen.PrimaryScreen.Bounds.Width/2 - dgv.Width /2;
            dgv.Top = topPos;
            dgv.Left = left;
        }
    }
}
