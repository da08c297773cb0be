/*
 * Builds a full-screen modal yearly sales report by fetching every day's orders for the chosen
 * year and folding each order row into per-month totals, split by order type and pay type, held in
 * the class's twelve-slot arrays. Yearly_income_Entry builds the form and starts the local
 * RatePrintFunc. RatePrintFunc clears the arrays and walks the year one day at a time through
 * get_Date_income, where fillOrderPay and getAllOrdertypeTotal do the summing. It then calls
 * buildDailySaleTable, followed by displaceYearTotal and displaceEachMonth. buildDailySaleTable
 * only reads the arrays, so it must run after the day walk; it returns both the month table and
 * the year totals that displaceYearTotal shows.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using static POSRest.Global;

namespace POSRest
{
    /// <summary>
    /// Every field is per instance, so one instance serves one report form. Each run of
    /// RatePrintFunc clears the shared month arrays and refills them.
    /// </summary>
    class Income_Yearly_Funcs
    {
        /// <summary>
        /// Helper objects are created once with the instance and reused for every day fetched,
        /// every print and every layout call.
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
        /// Each slot holds one calendar month's overall total (0 is January, 11 is December).
        /// get_Date_income rebuilds the slot after each day, and buildDailySaleTable reads it for
        /// the Total column.
        /// </summary>
        PayTotalRecDef[] eachDayTotal = new PayTotalRecDef[12];
        /// <summary>
        /// One record per month for each order type; each record splits its amounts into cash,
        /// credit card, gift card and other pay. Only DineIn, DineOut, Call-In and WEB rows are
        /// added in get_Date_income. All eight arrays are still summed into the month and year
        /// figures.
        /// </summary>
        EachPayTypeRecDef[] DineInOrder = new EachPayTypeRecDef[12];
        EachPayTypeRecDef[] DineOutOrder = new EachPayTypeRecDef[12];
        EachPayTypeRecDef[] CallDineOutOrder = new EachPayTypeRecDef[12];
        EachPayTypeRecDef[] WebDineOutOrder = new EachPayTypeRecDef[12];
        EachPayTypeRecDef[] WebDeliveryOrder = new EachPayTypeRecDef[12];
        EachPayTypeRecDef[] ServerDineInOrder = new EachPayTypeRecDef[12];
        EachPayTypeRecDef[] StationPayOrder = new EachPayTypeRecDef[12];
        EachPayTypeRecDef[] StationUnPayOrder = new EachPayTypeRecDef[12];

        Incomes_initialize Incomes_initialize = new Incomes_initialize();

        /// <summary>
        /// This is a field rather than a local because RatePrintFunc and the calendar handler both
        /// reset it and step it while the dialog is open.
        /// </summary>
        ProgressBar progressBar = new ProgressBar();
        /// <summary>
        /// Builds the form and its controls, starts the first yearly run for the current date, then
        /// blocks in ShowDialog until the dialog is closed. The configDirFile argument is only used
        /// to read the user config that supplies the receipt printer name for Print.
        /// </summary>
        public void Yearly_income_Entry(string configDirFile)
        {
            string month_year, date, restPhone, restName;
            string dateStr;
            int subTotal;

            DateTime dateTime, firstDayOfWeek, lastDayOfWeek, nextDate, firstDayOfMonth, lastDayOfMonth, firstDayOfYear, lastDayOfYear;
            DateTime startMonthDate;
            Form yearly_income_Form = new Form();
            yearly_income_Form.Text = "Yearly Sale";
            // This is read once here; the Print handler uses its receiptPrinterName each time it
            // is clicked.
            userConfigRecDef userConfig = FileUtilities.getUserConfig(configDirFile);
            // The first SalonRec entry's phone and name, trimmed, are passed to get_orderNumber
            // for every day looked up in the year.
            restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
            restName = Appointment_Utilities.SalonRec[0].name.Trim();

            DateTimePicker getDateTimePicker = new DateTimePicker();

            DataGridView eachMonthTotalDGV = new DataGridView();
            DataGridView yearTotalDGV = new DataGridView();

            Button CalendarBtn = new Button();
            Button PrinterBtn = new Button();
            Button ClosedBtn = new Button();
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            int rightPosition = Screen.PrimaryScreen.Bounds.Right;
            int bottomPosition = Screen.PrimaryScreen.Bounds.Bottom;
            int topPosition = Screen.PrimaryScreen.Bounds.Top;
            int leftPosition = Screen.PrimaryScreen.Bounds.Left;
            // The client area is made as large as the primary screen. All the positions below are
            // measured against this size or the screen bounds.
            yearly_income_Form.ClientSize = new Size(screenWidth, screenHeight);

            yearly_income_Form.Controls.AddRange(new Control[] { yearTotalDGV, eachMonthTotalDGV, getDateTimePicker, CalendarBtn, PrinterBtn, ClosedBtn, progressBar }) ;

            int x = 5;
            int rightMargin = 10 * x;
            int bigCalenderColumnWidth = 100;
            int bigCalenderRowHeight = 30;
            int spaceBetween = 20;
            // progressBar has not been positioned yet here, so topPos is computed from its default
            // location. TopPos, 50 pixels below the screen top, is the row used for the picker,
            // the progress bar and the year grid.
            int topPos = progressBar.Bottom + spaceBetween;
            int TopPos = topPosition + 50;
            // With the picker disabled, its date changes only through the Big Calendar button. The
            // run reads the year from this value.
            getDateTimePicker.Enabled = false;
            getDateTimePicker.Value = DateTime.Now;

            getDateTimePicker.Top = TopPos;
            // The picker sits left of a 100-pixel slot reserved for the calendar button, plus a
            // 50-pixel margin (10 × x), measured from the form's right edge.
            getDateTimePicker.Left = yearly_income_Form.Right - getDateTimePicker.Width - bigCalenderColumnWidth - rightMargin;

            progressBar.Top = TopPos;
            // The progress bar is centred horizontally on the form's outer width.
            progressBar.Left = (yearly_income_Form.Width / 2) - (progressBar.Width / 2);

            // Both grids stay hidden until a run has filled the arrays.
            eachMonthTotalDGV.Visible = false;
            yearTotalDGV.Visible = false;

            CalendarBtn.Text = "Big Calendar";
            CalendarBtn.BackColor = System.Drawing.ColorTranslator.FromHtml("#4681f4");
            CalendarBtn.ForeColor = System.Drawing.Color.White;
            CalendarBtn.Width = bigCalenderColumnWidth;
            CalendarBtn.Height = bigCalenderRowHeight;
            // Centring the 30-pixel button on the picker means subtracting half the button height
            // from the picker's midpoint.
            CalendarBtn.Top = getDateTimePicker.Top + ((getDateTimePicker.Height / 2) - (CalendarBtn.Height / 2));
            CalendarBtn.Left = (getDateTimePicker.Right + x);

            // Replaces the picker date with the one chosen in the big calendar dialog, then reruns
            // the whole year for that date's year. The date and dateTime locals assigned here are
            // captured by the lambda.
            CalendarBtn.Click += new System.EventHandler((object sender, System.EventArgs EventArgs) => {
                getDateTimePicker.Value = BigCalendarPanel_dialog.createMonthlyCalendarPanel_dialog();
                date = getDateTimePicker.Value.ToString("MM/d/yyyy");
                dateTime = getDateTimePicker.Value;

                // The bar is reset and given a new maximum and step before the rerun steps it once
                // per day.
                Incomes_initialize.clrProgessBar(progressBar);
                Incomes_initialize.setupProgressBar(progressBar, 100);
                Incomes_initialize.setProgessBarStep(progressBar, 10);
                // The picked date's whole year, month by month, as the report first loads.
                RatePrintFunc();
            });

            PrinterBtn.Text = "Print";
            PrinterBtn.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
            PrinterBtn.BackColor = System.Drawing.ColorTranslator.FromHtml("#4681f4"); 
            PrinterBtn.ForeColor = System.Drawing.Color.White;
            // Prints the year grid and then the month grid as two separate jobs to the same
            // receipt printer. The shared Print_report object's IncomeDGV and Date are set before
            // each call, so the second pair of assignments must follow the first print.
            PrinterBtn.Click += new System.EventHandler((object sender, System.EventArgs EventArgs) => {
                DateTime SelectedDate = getDateTimePicker.Value;
                Print_report.IncomeDGV = yearTotalDGV;
                Print_report.Date = DateTimeUtilityFunction.getStringDay(SelectedDate);
                string receiptPrinterN = userConfig.receiptPrinterName;
                Print_report.Print_todayRepor(receiptPrinterN);

                Print_report.IncomeDGV = eachMonthTotalDGV;
                Print_report.Date = DateTimeUtilityFunction.getStringDay(SelectedDate);
                receiptPrinterN = userConfig.receiptPrinterName;
                Print_report.Print_todayRepor(receiptPrinterN);
            });

            ClosedBtn.Text = "Close";
            ClosedBtn.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
            ClosedBtn.BackColor = Color.Red;
            ClosedBtn.ForeColor = Color.White;

            int Width = 200;
            int myHeight = 70;
            int midColWd = 120;
            // The button row starts two button heights (140 pixels) above the form's bottom edge.
            int buttonRowTop = yearly_income_Form.Bottom - Convert.ToInt32(2 * myHeight);
            int FormMiddle = yearly_income_Form.Width / 2;

            // The two 200-wide buttons straddle the middle with a 60-pixel gap. On a 1920-wide
            // form the middle is 960, so Print spans 700–900 and Close starts at 960.
            int PrintX_Pos = FormMiddle - Width - midColWd / 2;
            int CloseX_Pos = PrintX_Pos + Width + midColWd / 2;
            PrinterBtn.SetBounds(PrintX_Pos, buttonRowTop, Width, myHeight);
            ClosedBtn.SetBounds(CloseX_Pos, buttonRowTop, Width, myHeight);

            PrinterBtn.Anchor = AnchorStyles.Bottom| AnchorStyles.Right;
            ClosedBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            // Because Close carries DialogResult.Cancel and is the form's CancelButton, clicking
            // it or pressing Esc ends ShowDialog.
            ClosedBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            yearly_income_Form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            yearly_income_Form.MinimizeBox = false;
            yearly_income_Form.MaximizeBox = false;
            yearly_income_Form.CancelButton = ClosedBtn;
            yearly_income_Form.ControlBox = true;

            // The first run is set up for 365 single steps, one per day walked in RatePrintFunc.
            Incomes_initialize.clrProgessBar(progressBar);
            Incomes_initialize.setupProgressBar(progressBar, 365);
            Incomes_initialize.setProgessBarStep(progressBar, 1);

            // A local async function that captures the form's controls and locals. It recomputes
            // the whole year for the picker's date and then redraws both grids. Each await resumes
            // on the UI thread, so the progress bar and grids can be touched directly.
            async void RatePrintFunc() {
                // The calendar button stays disabled until both grids are drawn, so a second run
                // cannot clear and refill the shared month arrays while this one is still adding
                // to them.
                CalendarBtn.Enabled = false;
                date = DateTime.Now.ToString("MM/d/yyyy");
                dateTime = getDateTimePicker.Value;
                firstDayOfYear = DateTimeUtilityFunction.FirstDayOfYear(dateTime);
                lastDayOfYear = DateTimeUtilityFunction.LastDayOfYear(dateTime);
                startMonthDate = firstDayOfYear;

                // All nine arrays are reset before the walk, because fillOrderPay only adds to
                // what is already there.
                Incomes_initialize.arrayTotal_clear(eachDayTotal, 12);
                Incomes_initialize.arrayPayType_clear(DineInOrder, 12);
                Incomes_initialize.arrayPayType_clear(DineOutOrder, 12);
                Incomes_initialize.arrayPayType_clear(CallDineOutOrder, 12);
                Incomes_initialize.arrayPayType_clear(WebDineOutOrder, 12);
                Incomes_initialize.arrayPayType_clear(WebDeliveryOrder, 12);
                Incomes_initialize.arrayPayType_clear(ServerDineInOrder, 12);
                Incomes_initialize.arrayPayType_clear(StationPayOrder, 12);
                Incomes_initialize.arrayPayType_clear(StationUnPayOrder, 12);

                yearTotalDGV.Visible = false;
                eachMonthTotalDGV.Visible = false;

                // monthIndex is passed to get_Date_income as the slot to add into, so it must
                // match the month that startMonthDate is in.
                for (int monthIndex = 0; monthIndex < 12; monthIndex++)
                {
                    firstDayOfMonth = DateTimeUtility.FirstDayOfMonth(startMonthDate);
                    lastDayOfMonth = DateTimeUtility.LastDayOfMonth(firstDayOfMonth);
                    // startMonthDate is normalised to the first of its month, so AddMonths(1)
                    // below always lands on the next month's first day.
                    startMonthDate = firstDayOfMonth;

                    nextDate = firstDayOfMonth;
                    // The loop runs from 0 to this difference inclusive, which covers both the
                    // first and last day. For January the difference is 30, giving 31 passes.
                    double nDatesDiff = (lastDayOfMonth - firstDayOfMonth).TotalDays;
                    for (int dayIndex = 0; dayIndex <= nDatesDiff; dayIndex++)
                    {
                        // The date string is taken before nextDate advances, so the first pass
                        // fetches the first of the month.
                        dateStr = nextDate.ToString("yyyy-MM-dd");
                        nextDate = nextDate.AddDays(1);

                        // Days are fetched one after another, so only one day writes to the month
                        // arrays at a time and the bar advances in date order.
                        await get_Date_income(dateStr, restPhone, restName, monthIndex);

                        Incomes_initialize.updateProgessBar(progressBar);
                    }

                    startMonthDate = startMonthDate.AddMonths(1);
                }

                Incomes_initialize.clrProgessBar(progressBar);

                yearTotalDGV.Visible = true;
                eachMonthTotalDGV.Visible = true;

               // This must run after the walk, because it only reads the month arrays. It returns
               // the month table and the year totals summed while building it.
               YearlyTotalDef eachMonthTotal = buildDailySaleTable(getDateTimePicker);
                topPos = progressBar.Bottom + spaceBetween;
                // The year grid is placed at TopPos, the same top used for the picker and progress
                // bar.
                displaceYearTotal(TopPos, eachMonthTotal.total, yearTotalDGV, getDateTimePicker);
                // The month grid is stacked 20 pixels below the year grid's actual bottom, which
                // displaceYearTotal has just set.
                topPos = yearTotalDGV.Bottom + spaceBetween;
                displaceEachMonth(topPos, eachMonthTotal.dt, eachMonthTotalDGV);
                CalendarBtn.Enabled = true;
            }

            // The run starts before ShowDialog and keeps going until an await has to wait. After
            // that point the dialog opens, and the rest of the run continues while it is shown.
            RatePrintFunc();
            yearly_income_Form.ShowDialog();
        }
        /// <summary>
        /// Fetches one day's orders and adds each order row into the month slot given by dateIndex.
        /// After the rows are added, it rebuilds that month's overall total. It returns the order
        /// count index from get_orderNumber, and a negative value leaves every array untouched.
        /// </summary>
        private async Task<int> get_Date_income(string dateStr, string restPhone, string restName, int dateIndex)
        {
            int index = 0;

            // The index is treated as the highest order number for the day, so orders 0 through
            // index are each fetched in turn.
            index = await pullSlave_orders.get_orderNumber(restPhone, restName, dateStr);

            if (index >= 0)
            {
                for (int x = 0; x <= index; x++)
                {
                    string indexOrder = x.ToString();

                    // Each order number yields a grid whose rows are read by column name, so every
                    // row needs the PayType, Amount, TipAmount, Refund, Discount, SaleTax,
                    // CreditCardFee and OrderType columns.
                    DataGridView ds = Upload_Search_Click_dialog.Search_orders_fromFireBase_entry(dateStr, indexOrder);
                    for (int j = 0; j < ds.RowCount; j++)
                    {
                        string payType = DGV_utilities.geDGVCell_returnNULL_if_Empty(ds.Rows[j].Cells["PayType"]);
                        double sale = DGV_utilities.convertDVGToDouble(ds.Rows[j].Cells["Amount"]);
                        double tips = DGV_utilities.convertDVGToDouble(ds.Rows[j].Cells["TipAmount"]);
                        // Sale and tips are combined per row here; for example, a sale of 20 with
                        // 3 in tips adds 23 to totalOfSaleAndTips.
                        double saleAndTips = sale + tips;
                        double refund = DGV_utilities.convertDVGToDouble(ds.Rows[j].Cells["Refund"]);
                        double discount = DGV_utilities.convertDVGToDouble(ds.Rows[j].Cells["Discount"]);
                        double saleTax = DGV_utilities.convertDVGToDouble(ds.Rows[j].Cells["SaleTax"]);
                        double CCardFee = DGV_utilities.convertDVGToDouble(ds.Rows[j].Cells["CreditCardFee"]);
                        string orderType = DGV_utilities.geDGVCell_returnNULL_if_Empty(ds.Rows[j].Cells["OrderType"]);
                        // Only four order types are added. Any other value, including a null,
                        // reaches the default branch and contributes nothing.
                        switch (orderType)
                        {
                            case "DineOut":
                                // The updated record is assigned back into the array slot, so the
                                // addition is kept whether the record type is a value type or a
                                // reference type.
                                DineOutOrder[dateIndex] = fillOrderPay(DineOutOrder[dateIndex], payType, sale, tips, saleAndTips, saleTax, refund, discount, CCardFee);
                                break;
                            case "DineIn":
                                DineInOrder[dateIndex] = fillOrderPay(DineInOrder[dateIndex], payType, sale, tips, saleAndTips, saleTax, refund, discount, CCardFee);
                                break;
                            case "Call-In":
                                CallDineOutOrder[dateIndex] = fillOrderPay(CallDineOutOrder[dateIndex], payType, sale, tips, saleAndTips, saleTax, refund, discount, CCardFee);
                                break;
                            case "WEB":
                                WebDineOutOrder[dateIndex] = fillOrderPay(WebDineOutOrder[dateIndex], payType, sale, tips, saleAndTips, saleTax, refund, discount, CCardFee);
                                break;
                            default:
                                orderType = "Unknown";
                                break;
                        }
                    }
                }
                // The order-type records hold the month so far, so the month's total is folded anew.
                eachDayTotal[dateIndex] = new PayTotalRecDef();
                // The total is built from all eight order-type records and all four pay types: 32
                // additions into the fresh record.
                eachDayTotal[dateIndex] = getAllOrdertypeTotal(eachDayTotal[dateIndex], DineInOrder[dateIndex].payByCash);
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

            return index;
        }
        /// <summary>
        /// Adds one order row's amounts to the pay-type bucket whose name matches payType in
        /// payTypeArray, then returns the record. A row marked as not paid, or with a pay type
        /// matching none of the entries, leaves the record unchanged.
        /// </summary>
        public EachPayTypeRecDef fillOrderPay(EachPayTypeRecDef workingOrder, string payType, double sale, double tips, double saleAndTips, double saleTax, double refund, double discount, double CCardFee)
        {
            if (payType == payTypeArray[(int)payTypeEnum.NotPay].payType)
            {
            }
            else if (payType == payTypeArray[(int)payTypeEnum.PayByCash].payType)
            {
                // The cash, gift card and other buckets each take the same six amounts. The credit
                // card fee is not added to these buckets.
                workingOrder.payByCash.totalOfTips += tips;
                workingOrder.payByCash.totalOfSale += sale;
                workingOrder.payByCash.totalOfSaleAndTips += saleAndTips;
                workingOrder.payByCash.totalOfSaleTax += saleTax;
                workingOrder.payByCash.totalOfRefund += refund;
                workingOrder.payByCash.totalOfDiscount += discount;

            }
            else if (payType == payTypeArray[(int)payTypeEnum.PayByCreditCard].payType)
            {
                workingOrder.payByCreditCard.totalOfTips += tips;
                workingOrder.payByCreditCard.totalOfSale += sale;
                workingOrder.payByCreditCard.totalOfSaleAndTips += saleAndTips;
                workingOrder.payByCreditCard.totalOfSaleTax += saleTax;
                workingOrder.payByCreditCard.totalOfRefund += refund;
                workingOrder.payByCreditCard.totalOfDiscount += discount;
                // Credit card fees are only ever added to this bucket, so the fee totals elsewhere
                // in the report come from credit card rows alone.
                workingOrder.payByCreditCard.totalOfCreditCardFee += CCardFee;
            }
            else if (payType == payTypeArray[(int)payTypeEnum.payByGiftCard].payType)
            {
                workingOrder.payByGiftCard.totalOfTips += tips;
                workingOrder.payByGiftCard.totalOfSale += sale;
                workingOrder.payByGiftCard.totalOfSaleAndTips += saleAndTips;
                workingOrder.payByGiftCard.totalOfSaleTax += saleTax;
                workingOrder.payByGiftCard.totalOfRefund += refund;
                workingOrder.payByGiftCard.totalOfDiscount += discount;
            }

            else if (payType == payTypeArray[(int)payTypeEnum.Has_other_Method_pay].payType)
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
        /// Adds all seven amounts of one pay-type bucket into the running total and returns it.
        /// Like fillOrderPay, the caller must store the returned value.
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
        /// Turns the twelve month slots into one table of nine rows per month, 108 rows in all.
        /// While doing so, it sums every month into bt.total, which is broken down by pay type for
        /// the year grid.
        /// </summary>
        public YearlyTotalDef buildDailySaleTable(DateTimePicker getDateTimePicker)
        {
            YearlyTotalDef bt = new YearlyTotalDef();
            // The year totals start from whatever Incomes_initialize.initialize_daily returns, and
            // each month's figures are then added onto them.
            bt.total = Incomes_initialize.initialize_daily("", "WeeklyTotal");

            string time_from_to, date, Month_Year;
            string dateStr;
            int subTotal;

            date = getDateTimePicker.Value.ToString("MM/d/yyyy");
            DateTime dateTime;
            dateTime = getDateTimePicker.Value;
            DateTime firstDayOfWeek, lastDayOfWeek, nextDate, firstDayOfMonth, lastDayOfMonth;

            // Only the first day of the picker's year is used below; it labels the months,
            // starting with January and advancing one month per row block.
            firstDayOfMonth = DateTimeUtility.FirstDayOfYear(dateTime);
            lastDayOfMonth = DateTimeUtility.LastDayOfWeek(firstDayOfMonth);
            firstDayOfWeek = firstDayOfMonth;

            lastDayOfWeek = getDateTimePicker.Value;

            nextDate = firstDayOfMonth;
            // All seven columns hold text, so the double amounts assigned below are stored
            // converted to strings.
            bt.dt = new DataTable("Daily Sale");
            DataColumn[] cols = new DataColumn[7];
            int i = 0;
            cols[i] = new DataColumn("Date", System.Type.GetType("System.String"));
            bt.dt.Columns.Add(cols[i]);
            i++;
            cols[i] = new DataColumn("Types", System.Type.GetType("System.String"));
            bt.dt.Columns.Add(cols[i]);
            i++;
            // Later rows write to "Cash"; DataTable column lookup falls back to a case-insensitive
            // match, so those writes land in this "cash" column.
            cols[i] = new DataColumn("cash", System.Type.GetType("System.String"));
            bt.dt.Columns.Add(cols[i]);
            i++;
            cols[i] = new DataColumn("CreditCard", System.Type.GetType("System.String"));
            bt.dt.Columns.Add(cols[i]);
            i++;
            cols[i] = new DataColumn("GiftCard", System.Type.GetType("System.String"));
            bt.dt.Columns.Add(cols[i]);
            i++;
            cols[i] = new DataColumn("Others", System.Type.GetType("System.String"));
            bt.dt.Columns.Add(cols[i]);
            i++;
            cols[i] = new DataColumn("Total", System.Type.GetType("System.String"));
            bt.dt.Columns.Add(cols[i]);
            i++;

            for (int monthIndex = 0; monthIndex < 12; monthIndex++)
            {
                double salCsh, tpsCsh, salTpsCsh;
                // One pay type's sale for the month is summed across all eight order-type records.
                // The tips, refund, discount and tax blocks below follow the same pattern.
                salCsh = DineInOrder[monthIndex].payByCash.totalOfSale + DineOutOrder[monthIndex].payByCash.totalOfSale + CallDineOutOrder[monthIndex].payByCash.totalOfSale + WebDineOutOrder[monthIndex].payByCash.totalOfSale + WebDeliveryOrder[monthIndex].payByCash.totalOfSale + ServerDineInOrder[monthIndex].payByCash.totalOfSale + StationPayOrder[monthIndex].payByCash.totalOfSale + StationUnPayOrder[monthIndex].payByCash.totalOfSale;
                tpsCsh = DineInOrder[monthIndex].payByCash.totalOfTips + DineOutOrder[monthIndex].payByCash.totalOfTips + CallDineOutOrder[monthIndex].payByCash.totalOfTips + WebDineOutOrder[monthIndex].payByCash.totalOfTips + WebDeliveryOrder[monthIndex].payByCash.totalOfTips + ServerDineInOrder[monthIndex].payByCash.totalOfTips + StationPayOrder[monthIndex].payByCash.totalOfTips + StationUnPayOrder[monthIndex].payByCash.totalOfTips;
                // Sale and tips here are recomputed from the two sums rather than read from
                // totalOfSaleAndTips. The pay-type columns and the Total column therefore come
                // from different fields.
                salTpsCsh = salCsh + tpsCsh;
                // Each month's per-pay-type sums are also added into the year totals, so after
                // twelve passes bt.total holds the whole year.
                bt.total.payByCash.totalOfSale += salCsh;
                bt.total.payByCash.totalOfTips += tpsCsh;
                bt.total.payByCash.totalOfSaleAndTips += salTpsCsh;

                double salCrd, tpsCrd, salTpsCrd;
                salCrd = DineInOrder[monthIndex].payByCreditCard.totalOfSale + DineOutOrder[monthIndex].payByCreditCard.totalOfSale + CallDineOutOrder[monthIndex].payByCreditCard.totalOfSale + WebDineOutOrder[monthIndex].payByCreditCard.totalOfSale + WebDeliveryOrder[monthIndex].payByCreditCard.totalOfSale + ServerDineInOrder[monthIndex].payByCreditCard.totalOfSale + StationPayOrder[monthIndex].payByCreditCard.totalOfSale + StationUnPayOrder[monthIndex].payByCreditCard.totalOfSale;
                tpsCrd = DineInOrder[monthIndex].payByCreditCard.totalOfTips + DineOutOrder[monthIndex].payByCreditCard.totalOfTips + CallDineOutOrder[monthIndex].payByCreditCard.totalOfTips + WebDineOutOrder[monthIndex].payByCreditCard.totalOfTips + WebDeliveryOrder[monthIndex].payByCreditCard.totalOfTips + ServerDineInOrder[monthIndex].payByCreditCard.totalOfTips + StationPayOrder[monthIndex].payByCreditCard.totalOfTips + StationUnPayOrder[monthIndex].payByCreditCard.totalOfTips;
                salTpsCrd = salCrd + tpsCrd;
                bt.total.payByCreditCard.totalOfSale += salCrd;
                bt.total.payByCreditCard.totalOfTips += tpsCrd;
                bt.total.payByCreditCard.totalOfSaleAndTips += salTpsCrd;

                double salGft, tpsGft, salTpsGft;
                salGft = DineInOrder[monthIndex].payByGiftCard.totalOfSale + DineOutOrder[monthIndex].payByGiftCard.totalOfSale + CallDineOutOrder[monthIndex].payByGiftCard.totalOfSale + WebDineOutOrder[monthIndex].payByGiftCard.totalOfSale + WebDeliveryOrder[monthIndex].payByGiftCard.totalOfSale + ServerDineInOrder[monthIndex].payByGiftCard.totalOfSale + StationPayOrder[monthIndex].payByGiftCard.totalOfSale + StationUnPayOrder[monthIndex].payByGiftCard.totalOfSale;
                tpsGft = DineInOrder[monthIndex].payByGiftCard.totalOfTips + DineOutOrder[monthIndex].payByGiftCard.totalOfTips + CallDineOutOrder[monthIndex].payByGiftCard.totalOfTips + WebDineOutOrder[monthIndex].payByGiftCard.totalOfTips + WebDeliveryOrder[monthIndex].payByGiftCard.totalOfTips + ServerDineInOrder[monthIndex].payByGiftCard.totalOfTips + StationPayOrder[monthIndex].payByGiftCard.totalOfTips + StationUnPayOrder[monthIndex].payByGiftCard.totalOfTips;
                salTpsGft = salGft + tpsGft;
                bt.total.payByGiftCard.totalOfSale += salGft;
                bt.total.payByGiftCard.totalOfTips += tpsGft;
                bt.total.payByGiftCard.totalOfSaleAndTips += salTpsGft;

                double salOhr, tpsOhr, salTpsOhr;
                salOhr = DineInOrder[monthIndex].payByOthers.totalOfSale + DineOutOrder[monthIndex].payByOthers.totalOfSale + CallDineOutOrder[monthIndex].payByOthers.totalOfSale + WebDineOutOrder[monthIndex].payByOthers.totalOfSale + WebDeliveryOrder[monthIndex].payByOthers.totalOfSale + ServerDineInOrder[monthIndex].payByOthers.totalOfSale + StationPayOrder[monthIndex].payByOthers.totalOfSale + StationUnPayOrder[monthIndex].payByOthers.totalOfSale;
                tpsOhr = DineInOrder[monthIndex].payByOthers.totalOfTips + DineOutOrder[monthIndex].payByOthers.totalOfTips + CallDineOutOrder[monthIndex].payByOthers.totalOfTips + WebDineOutOrder[monthIndex].payByOthers.totalOfTips + WebDeliveryOrder[monthIndex].payByOthers.totalOfTips + ServerDineInOrder[monthIndex].payByOthers.totalOfTips + StationPayOrder[monthIndex].payByOthers.totalOfTips + StationUnPayOrder[monthIndex].payByOthers.totalOfTips;
                salTpsOhr = salOhr + tpsOhr;
                bt.total.payByOthers.totalOfSale += salOhr;
                bt.total.payByOthers.totalOfTips += tpsOhr;
                bt.total.payByOthers.totalOfSaleAndTips += salTpsOhr;

                // refund 
                double refCash, refCrd, refOthers, refGftCard;
                // Refunds are kept separate per pay type here. They are only subtracted in the
                // Total row.
                refCash = DineInOrder[monthIndex].payByCash.totalOfRefund + DineOutOrder[monthIndex].payByCash.totalOfRefund + CallDineOutOrder[monthIndex].payByCash.totalOfRefund + WebDineOutOrder[monthIndex].payByCash.totalOfRefund + WebDeliveryOrder[monthIndex].payByCash.totalOfRefund + ServerDineInOrder[monthIndex].payByCash.totalOfRefund + StationPayOrder[monthIndex].payByCash.totalOfRefund+  StationUnPayOrder[monthIndex].payByCash.totalOfRefund;
                refCrd = DineInOrder[monthIndex].payByCreditCard.totalOfRefund + DineOutOrder[monthIndex].payByCreditCard.totalOfRefund + CallDineOutOrder[monthIndex].payByCreditCard.totalOfRefund + WebDineOutOrder[monthIndex].payByCreditCard.totalOfRefund + WebDeliveryOrder[monthIndex].payByCreditCard.totalOfRefund + ServerDineInOrder[monthIndex].payByCreditCard.totalOfRefund + StationPayOrder[monthIndex].payByCreditCard.totalOfRefund + StationUnPayOrder[monthIndex].payByCreditCard.totalOfRefund;
                refGftCard = DineInOrder[monthIndex].payByGiftCard.totalOfRefund + DineOutOrder[monthIndex].payByGiftCard.totalOfRefund + CallDineOutOrder[monthIndex].payByGiftCard.totalOfRefund + WebDineOutOrder[monthIndex].payByGiftCard.totalOfRefund + WebDeliveryOrder[monthIndex].payByGiftCard.totalOfRefund + ServerDineInOrder[monthIndex].payByGiftCard.totalOfRefund + StationPayOrder[monthIndex].payByGiftCard.totalOfRefund + StationUnPayOrder[monthIndex].payByGiftCard.totalOfRefund;
                refOthers = DineInOrder[monthIndex].payByOthers.totalOfRefund + DineOutOrder[monthIndex].payByOthers.totalOfRefund + CallDineOutOrder[monthIndex].payByOthers.totalOfRefund + WebDineOutOrder[monthIndex].payByOthers.totalOfRefund + WebDeliveryOrder[monthIndex].payByOthers.totalOfRefund + ServerDineInOrder[monthIndex].payByOthers.totalOfRefund + StationPayOrder[monthIndex].payByOthers.totalOfRefund + StationUnPayOrder[monthIndex].payByOthers.totalOfRefund;
                bt.total.payByCash.totalOfRefund += refCash;
                bt.total.payByCreditCard.totalOfRefund += refCrd;
                bt.total.payByOthers.totalOfRefund += refOthers;
                bt.total.payByGiftCard.totalOfRefund += refGftCard;

                // discount
                double discountCsh, discountCrd, discountGftCard, discountOthers;
                discountCsh = DineInOrder[monthIndex].payByCash.totalOfDiscount + DineOutOrder[monthIndex].payByCash.totalOfDiscount + CallDineOutOrder[monthIndex].payByCash.totalOfDiscount + WebDineOutOrder[monthIndex].payByCash.totalOfDiscount + WebDeliveryOrder[monthIndex].payByCash.totalOfDiscount + ServerDineInOrder[monthIndex].payByCash.totalOfDiscount + StationPayOrder[monthIndex].payByCash.totalOfDiscount + StationUnPayOrder[monthIndex].payByCash.totalOfDiscount;
                discountCrd = DineInOrder[monthIndex].payByCreditCard.totalOfDiscount + DineOutOrder[monthIndex].payByCreditCard.totalOfDiscount + CallDineOutOrder[monthIndex].payByCreditCard.totalOfDiscount + WebDineOutOrder[monthIndex].payByCreditCard.totalOfDiscount + WebDeliveryOrder[monthIndex].payByCreditCard.totalOfDiscount + ServerDineInOrder[monthIndex].payByCreditCard.totalOfDiscount + StationPayOrder[monthIndex].payByCreditCard.totalOfDiscount + StationUnPayOrder[monthIndex].payByCreditCard.totalOfDiscount;
                discountGftCard = DineInOrder[monthIndex].payByGiftCard.totalOfDiscount + DineOutOrder[monthIndex].payByGiftCard.totalOfDiscount + CallDineOutOrder[monthIndex].payByGiftCard.totalOfDiscount + WebDineOutOrder[monthIndex].payByGiftCard.totalOfDiscount + WebDeliveryOrder[monthIndex].payByGiftCard.totalOfDiscount + ServerDineInOrder[monthIndex].payByGiftCard.totalOfDiscount + StationPayOrder[monthIndex].payByGiftCard.totalOfDiscount + StationUnPayOrder[monthIndex].payByGiftCard.totalOfDiscount;
                discountOthers = DineInOrder[monthIndex].payByOthers.totalOfDiscount + DineOutOrder[monthIndex].payByOthers.totalOfDiscount + CallDineOutOrder[monthIndex].payByOthers.totalOfDiscount + WebDineOutOrder[monthIndex].payByOthers.totalOfDiscount + WebDeliveryOrder[monthIndex].payByOthers.totalOfDiscount + ServerDineInOrder[monthIndex].payByOthers.totalOfDiscount + StationPayOrder[monthIndex].payByOthers.totalOfDiscount + StationUnPayOrder[monthIndex].payByOthers.totalOfDiscount;
                bt.total.payByCash.totalOfDiscount += discountCsh;
                bt.total.payByCreditCard.totalOfDiscount += discountCrd;
                bt.total.payByOthers.totalOfDiscount += discountOthers;
                bt.total.payByGiftCard.totalOfDiscount += discountGftCard;

                //Sale Tax
                double saleTaxCash, saleTaxCrd, saleTaxOther, saleTaxGiftCard;
                saleTaxCash = DineInOrder[monthIndex].payByCash.totalOfSaleTax + DineOutOrder[monthIndex].payByCash.totalOfSaleTax + CallDineOutOrder[monthIndex].payByCash.totalOfSaleTax + WebDineOutOrder[monthIndex].payByCash.totalOfSaleTax + WebDeliveryOrder[monthIndex].payByCash.totalOfSaleTax + ServerDineInOrder[monthIndex].payByCash.totalOfSaleTax + StationPayOrder[monthIndex].payByCash.totalOfSaleTax + StationUnPayOrder[monthIndex].payByCash.totalOfSaleTax;
                saleTaxCrd = DineInOrder[monthIndex].payByCreditCard.totalOfSaleTax + DineOutOrder[monthIndex].payByCreditCard.totalOfSaleTax + CallDineOutOrder[monthIndex].payByCreditCard.totalOfSaleTax + WebDineOutOrder[monthIndex].payByCreditCard.totalOfSaleTax + WebDeliveryOrder[monthIndex].payByCreditCard.totalOfSaleTax + ServerDineInOrder[monthIndex].payByCreditCard.totalOfSaleTax + StationPayOrder[monthIndex].payByCreditCard.totalOfSaleTax + StationUnPayOrder[monthIndex].payByCreditCard.totalOfSaleTax;
                saleTaxGiftCard = DineInOrder[monthIndex].payByGiftCard.totalOfSaleTax + DineOutOrder[monthIndex].payByGiftCard.totalOfSaleTax + CallDineOutOrder[monthIndex].payByGiftCard.totalOfSaleTax + WebDineOutOrder[monthIndex].payByGiftCard.totalOfSaleTax + WebDeliveryOrder[monthIndex].payByGiftCard.totalOfSaleTax + ServerDineInOrder[monthIndex].payByGiftCard.totalOfSaleTax + StationPayOrder[monthIndex].payByGiftCard.totalOfSaleTax + StationUnPayOrder[monthIndex].payByGiftCard.totalOfSaleTax;
                saleTaxOther = DineInOrder[monthIndex].payByOthers.totalOfSaleTax + DineOutOrder[monthIndex].payByOthers.totalOfSaleTax + CallDineOutOrder[monthIndex].payByOthers.totalOfSaleTax + WebDineOutOrder[monthIndex].payByOthers.totalOfSaleTax + WebDeliveryOrder[monthIndex].payByOthers.totalOfSaleTax + ServerDineInOrder[monthIndex].payByOthers.totalOfSaleTax + StationPayOrder[monthIndex].payByOthers.totalOfSaleTax + StationUnPayOrder[monthIndex].payByOthers.totalOfSaleTax;

                bt.total.payByCash.totalOfSaleTax += saleTaxCash;
                bt.total.payByCreditCard.totalOfSaleTax += saleTaxCrd;
                bt.total.payByOthers.totalOfSaleTax += saleTaxOther;
                bt.total.payByGiftCard.totalOfSaleTax += saleTaxGiftCard;

                // CreditCardFee
                double CCardFee;
                // Only the credit card buckets are summed for the fee, matching fillOrderPay,
                // which records fees there alone.
                CCardFee = DineInOrder[monthIndex].payByCreditCard.totalOfCreditCardFee + DineOutOrder[monthIndex].payByCreditCard.totalOfCreditCardFee + CallDineOutOrder[monthIndex].payByCreditCard.totalOfCreditCardFee + WebDineOutOrder[monthIndex].payByCreditCard.totalOfCreditCardFee + WebDeliveryOrder[monthIndex].payByCreditCard.totalOfCreditCardFee + ServerDineInOrder[monthIndex].payByCreditCard.totalOfCreditCardFee + StationPayOrder[monthIndex].payByCreditCard.totalOfCreditCardFee + StationUnPayOrder[monthIndex].payByCreditCard.totalOfCreditCardFee;

                bt.total.payByCreditCard.totalOfCreditCardFee += CCardFee;

                // The label is taken before nextDate advances, so block 0 reads "Month: 01/yyyy".
                Month_Year = nextDate.ToString("MM/yyyy"); nextDate = nextDate.AddMonths(1);
                DataRow dr;

                int i1 = 0;
                // A header row with only the Date cell set begins each month's block. The Types
                // column labels the rows below it.
                dr = bt.dt.NewRow(); dr["Date"] = "Month: " + Month_Year; bt.dt.Rows.Add(dr); ++i;
                // The Total column comes from the month's eachDayTotal slot, which get_Date_income
                // rebuilt from the same eight records.
                dr = bt.dt.NewRow(); dr["Types"] = "Sale"; dr["Cash"] = salCsh; dr["CreditCard"] = salCrd; dr["GiftCard"] = salGft; dr["Others"] = salOhr; dr["Total"] = eachDayTotal[monthIndex].totalOfSale; bt.dt.Rows.Add(dr); ++i;
                dr = bt.dt.NewRow(); dr["Types"] = "Tips"; dr["Cash"] = tpsCsh; dr["CreditCard"] = tpsCrd; dr["GiftCard"] = tpsGft; dr["Others"] = tpsOhr; dr["Total"] = eachDayTotal[monthIndex].totalOfTips; bt.dt.Rows.Add(dr); ++i;
                dr = bt.dt.NewRow(); dr["Types"] = "Sale & Tips"; dr["Cash"] = salTpsCsh; dr["CreditCard"] = salTpsCrd; dr["GiftCard"] = salTpsGft; dr["Others"] = salTpsOhr; dr["Total"] = eachDayTotal[monthIndex].totalOfSaleAndTips; bt.dt.Rows.Add(dr); ++i;
                dr = bt.dt.NewRow(); dr["Types"] = "Refund"; dr["Cash"] = refCash; dr["CreditCard"] = refCrd; dr["GiftCard"] = refGftCard; dr["Others"] = refOthers; dr["Total"] = eachDayTotal[monthIndex].totalOfRefund; bt.dt.Rows.Add(dr); ++i;
                dr = bt.dt.NewRow(); dr["Types"] = "Discount"; dr["Cash"] = discountCsh; dr["CreditCard"] = discountCrd; dr["GiftCard"] = discountGftCard; dr["Others"] = discountOthers; dr["Total"] = eachDayTotal[monthIndex].totalOfDiscount; bt.dt.Rows.Add(dr); ++i;
                dr = bt.dt.NewRow(); dr["Types"] = "Sale Tax"; dr["Cash"] = saleTaxCash; dr["CreditCard"] = saleTaxCrd; dr["GiftCard"] = saleTaxGiftCard; dr["Others"] = saleTaxOther; dr["Total"] = eachDayTotal[monthIndex].totalOfSaleTax; bt.dt.Rows.Add(dr); ++i;
                // Only the credit card column carries a fee; the other pay types are shown as "0".
                dr = bt.dt.NewRow(); dr["Types"] = "Credit card Fee"; dr["Cash"] = "0"; dr["CreditCard"] = CCardFee; dr["GiftCard"] = "0"; dr["Others"] = "0"; dr["Total"] = eachDayTotal[monthIndex].totalOfCreditCardFee; bt.dt.Rows.Add(dr);

                // Each pay type's net is sale and tips, minus refund and discount, plus sale tax;
                // credit card also adds its fee. For example, 100 − 5 − 2 + 8 gives 101 in cash,
                // and the same numbers with a fee of 3 give 104 on credit card.
                dr = bt.dt.NewRow(); dr["Types"] = "Total"; dr["Cash"] = (salTpsCsh - refCash - discountCsh + saleTaxCash); dr["CreditCard"] = (salTpsCrd + CCardFee - refCrd - discountCrd + saleTaxCrd); dr["GiftCard"] = (salTpsGft - refGftCard - discountGftCard + saleTaxGiftCard); dr["Others"] = (salTpsOhr - refOthers - discountOthers + saleTaxOther); dr["Total"] = (eachDayTotal[monthIndex].totalOfSaleAndTips + eachDayTotal[monthIndex].totalOfCreditCardFee + eachDayTotal[monthIndex].totalOfSaleTax - eachDayTotal[monthIndex].totalOfRefund - eachDayTotal[monthIndex].totalOfDiscount); bt.dt.Rows.Add(dr);
            }

            return bt;
        }
        /// <summary>
        /// Shows the year totals as one header row plus eight figure rows in the given grid. It
        /// sizes the grid to its contents, then centres it on the primary screen at topPos.
        /// </summary>
        public void displaceYearTotal(int topPos, EachPayTypeRecDef total, DataGridView dgv, DateTimePicker getDateTimePicker)
        {
            DataTable dt = new DataTable("Yearly Sale");
            // The year is read from the picker, so the heading matches the year that was just
            // walked.
            string dateStr = "Year " + getDateTimePicker.Value.ToString("yyyy") + " Total";
            dgv.Visible = true;

            DataRow dr;
            DataColumn[] cols = new DataColumn[7];
            int i = 0;
            cols[i] = new DataColumn("Date", System.Type.GetType("System.String"));
            dt.Columns.Add(cols[i]);
            i++;
            cols[i] = new DataColumn("Types", System.Type.GetType("System.String"));
            dt.Columns.Add(cols[i]);
            i++;
            cols[i] = new DataColumn("cash", System.Type.GetType("System.String"));
            dt.Columns.Add(cols[i]);
            i++;
            cols[i] = new DataColumn("CreditCard", System.Type.GetType("System.String"));
            dt.Columns.Add(cols[i]);
            i++;
            cols[i] = new DataColumn("GiftCard", System.Type.GetType("System.String"));
            dt.Columns.Add(cols[i]);
            i++;
            cols[i] = new DataColumn("Others", System.Type.GetType("System.String"));
            dt.Columns.Add(cols[i]);
            i++;

            cols[i] = new DataColumn("Total", System.Type.GetType("System.String"));
            dt.Columns.Add(cols[i]);
            i++;

            dr = dt.NewRow(); dr["Date"] = dateStr; dt.Rows.Add(dr);
            // Each Total cell adds the four pay-type columns of its row. For example, cash 10,
            // card 20, gift 0 and others 5 give 35.
            dr = dt.NewRow(); dr["Types"] = "Sale"; dr["Cash"] = total.payByCash.totalOfSale; dr["CreditCard"] = total.payByCreditCard.totalOfSale; dr["GiftCard"] = total.payByGiftCard.totalOfSale; dr["Others"] = total.payByOthers.totalOfSale; dr["Total"] = total.payByCash.totalOfSale + total.payByCreditCard.totalOfSale + total.payByGiftCard.totalOfSale + total.payByOthers.totalOfSale; dt.Rows.Add(dr);
            dr = dt.NewRow(); dr["Types"] = "Tips"; dr["Cash"] = total.payByCash.totalOfTips; dr["CreditCard"] = total.payByCreditCard.totalOfTips; dr["GiftCard"] = total.payByGiftCard.totalOfTips; dr["Others"] = total.payByOthers.totalOfTips; dr["Total"] = total.payByCash.totalOfTips + total.payByCreditCard.totalOfTips + total.payByGiftCard.totalOfTips + total.payByOthers.totalOfTips; dt.Rows.Add(dr);
            dr = dt.NewRow(); dr["Types"] = "Sale & Tips"; dr["Cash"] = total.payByCash.totalOfSaleAndTips; dr["CreditCard"] = total.payByCreditCard.totalOfSaleAndTips; dr["GiftCard"] = total.payByGiftCard.totalOfSaleAndTips; dr["Others"] = total.payByOthers.totalOfSaleAndTips; dr["Total"] = total.payByCash.totalOfSaleAndTips + total.payByCreditCard.totalOfSaleAndTips + total.payByGiftCard.totalOfSaleAndTips + total.payByOthers.totalOfSaleAndTips; dt.Rows.Add(dr);
            dr = dt.NewRow(); dr["Types"] = "Refund"; dr["Cash"] = total.payByCash.totalOfRefund; dr["CreditCard"] = total.payByCreditCard.totalOfRefund; dr["GiftCard"] = total.payByGiftCard.totalOfRefund; dr["Others"] = total.payByOthers.totalOfRefund; dr["Total"] = total.payByCash.totalOfRefund + total.payByCreditCard.totalOfRefund + total.payByGiftCard.totalOfRefund + total.payByOthers.totalOfRefund; dt.Rows.Add(dr);
            dr = dt.NewRow(); dr["Types"] = "Discount"; dr["Cash"] = total.payByCash.totalOfDiscount; dr["CreditCard"] = total.payByCreditCard.totalOfDiscount; dr["GiftCard"] = total.payByGiftCard.totalOfDiscount; dr["Others"] = total.payByOthers.totalOfDiscount; dr["Total"] = total.payByCash.totalOfDiscount + total.payByCreditCard.totalOfDiscount + total.payByGiftCard.totalOfDiscount + total.payByOthers.totalOfDiscount; dt.Rows.Add(dr);
            dr = dt.NewRow(); dr["Types"] = "Sale Tax"; dr["Cash"] = total.payByCash.totalOfSaleTax; dr["CreditCard"] = total.payByCreditCard.totalOfSaleTax; dr["GiftCard"] = total.payByGiftCard.totalOfSaleTax; dr["Others"] = total.payByOthers.totalOfSaleTax; dr["Total"] = total.payByCash.totalOfSaleTax + total.payByCreditCard.totalOfSaleTax + total.payByGiftCard.totalOfSaleTax + total.payByOthers.totalOfSaleTax; dt.Rows.Add(dr);
            dr = dt.NewRow(); dr["Types"] = "Credit card Fee"; dr["Cash"] = "0"; dr["CreditCard"] = total.payByCreditCard.totalOfCreditCardFee; dr["GiftCard"] = "0"; dr["Others"] = "0"; dr["Total"] = total.payByCreditCard.totalOfCreditCardFee; dt.Rows.Add(dr);

            {
                // Each pay type's net uses the same formula as the monthly Total row, with the fee
                // added on the credit card only. The Total cell then adds the four nets together.
                double totalCash = total.payByCash.totalOfSaleAndTips - total.payByCash.totalOfRefund - total.payByCash.totalOfDiscount + total.payByCash.totalOfSaleTax;
                double totalCrd = total.payByCreditCard.totalOfSaleAndTips - total.payByCreditCard.totalOfRefund - total.payByCreditCard.totalOfDiscount + total.payByCreditCard.totalOfSaleTax + total.payByCreditCard.totalOfCreditCardFee;
                double totalGift = total.payByGiftCard.totalOfSaleAndTips - total.payByGiftCard.totalOfRefund - total.payByGiftCard.totalOfDiscount + total.payByGiftCard.totalOfSaleTax;
                double totalOthers = total.payByOthers.totalOfSaleAndTips - total.payByOthers.totalOfRefund - total.payByOthers.totalOfDiscount + total.payByOthers.totalOfSaleTax;

                dr = dt.NewRow(); dr["Types"] = "Total"; dr["Cash"] = totalCash; dr["CreditCard"] = totalCrd; dr["GiftCard"] = totalGift; dr["Others"] = totalOthers; dr["Total"] = totalCash + totalCrd + totalGift + totalOthers; dt.Rows.Add(dr);
            }


            // The grid is detached from any earlier table before the new one is attached, so a
            // rerun shows only the new rows.
            dgv.DataSource = null;
            dgv.DataSource = dt;
           dgv.Refresh();

            int colWidth = 0;
            int addWidth = 80;

            int myRowC = dgv.RowCount;
            // Row 1 is used as the sample height, so the table needs at least two rows. Height is
            // row height × (RowCount + 2); for example, 22 × (10 + 2) = 264.
            int myHeight = dgv.Rows[1].Height;
            myHeight = myHeight * (myRowC + 2);

            int colC = dgv.ColumnCount;
            // Column 2 is widened to 190 before the widths are summed. Setting it after the loop
            // would leave the grid too narrow.
            dgv.Columns[2].Width = addWidth + 110;
            // Width is each column's width plus 5. If the other six columns are 100 wide, that
            // gives 6 × 105 + 195 = 825.
            for (int i1 = 0; i1 < colC; i1++)
            {
                colWidth += dgv.Columns[i1].Width + 5;
            }
            dgv.Size = new System.Drawing.Size(colWidth, myHeight);
            myRowC = dgv.RowCount;
            int myRowHeight = dgv.Rows[1].Height;
            dgv.Columns[2].Width = addWidth + 110;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            int dgvBottom = dgv.Bottom;

            int rh = 10;
            // A fixed value of 10 is passed to DGV_utilities.resizeDGV, which may change the
            // grid's size before it is centred.
            DGV_utilities.resizeDGV( dgv, rh);

            int leftPos = Screen.PrimaryScreen.Bounds.Left;
            // Centring uses the grid's width after resizeDGV, measured against the primary screen
            // width.
            int dataGridLeft = Screen.PrimaryScreen.Bounds.Width / 2 - (dgv.Width / 2);
            int dataGridTop = topPos;

            dgv.Top = dataGridTop;
            dgv.Left = dataGridLeft;
        }
        /// <summary>
        /// Shows the month table in the given grid, sized the same way as the year grid. It is then
        /// fitted to the screen height left below topPos and centred horizontally.
        /// </summary>
        public void displaceEachMonth(int topPos, DataTable dt, DataGridView dgv)
        {
            dgv.Visible = true;

            dgv.DataSource = null;
            dgv.DataSource = dt;
            dgv.Refresh();

            int colWidth = 0;
            int addWidth = 80;

            int myRowC = dgv.RowCount;
            int myHeight = dgv.Rows[1].Height;
            myHeight = myHeight * (myRowC + 2);

            int colC = dgv.ColumnCount;
            dgv.Columns[2].Width = addWidth + 110;
            for (int i1 = 0; i1 < colC; i1++)
            {
                colWidth += dgv.Columns[i1].Width + 5;
            }
            dgv.Size = new System.Drawing.Size(colWidth, myHeight);
            myRowC = dgv.RowCount;
            int myRowHeight = dgv.Rows[1].Height;
            dgv.Columns[2].Width = addWidth + 110;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            int dgvBottom = dgv.Bottom;

            // The value passed to resizeDGV is how many sample-height rows fit between topPos and
            // 280 pixels above the screen bottom, using integer division. For example, on a
            // 1080-high screen with topPos 400 and 22-pixel rows, (1080 − 400 − 280) / 22 = 18.
            int rh = (screenHeight - topPos - 280) / dgv.Rows[1].Height;
            DGV_utilities.resizeDGV(dgv, rh);

            int leftPos = Screen.PrimaryScreen.Bounds.Left;

            // Centring is done after resizeDGV, so it uses whatever width that call leaves.
            int dataGridLeft = Screen.PrimaryScreen.Bounds.Width / 2 - (dgv.Width / 2);
            int dataGridTop = topPos;

            dgv.Top = dataGridTop;
            dgv.Left = dataGridLeft;
        }
    }
}
