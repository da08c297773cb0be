/*
 * Shows a modal, maximized month calendar and returns the date the user picked.
 * createMonthlyCalendarPanel_dialog builds a panel with a month-and-year title, seven weekday
 * labels and 31 reusable day buttons. It lays the current month's days under the weekday columns,
 * then blocks in ShowDialog until the form closes. btn_clk, prevBtn_Click and nextBtn_Click share
 * the month, year, btnArray and selectedDate fields. The arrow handlers step month and year and
 * lay out the same buttons again, while a day click turns the clicked button's number into
 * selectedDate, which is returned when the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace POSRest
{
    class BigCalendarPanel_dialog
    {
        /// <summary>
        /// Created anew on each createMonthlyCalendarPanel_dialog call; formClosing empties its
        /// controls when it closes.
        /// </summary>
        private Form form;
        // Day of week
        string[] weekDay = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
        private int sGap = 5; // smallGap
        /// <summary>
        /// Month and year on screen: set to today when the dialog is built, stepped by the arrow
        /// handlers, and read by btn_clk to build the picked date.
        /// </summary>
        private int month, year;

        // Buttons attributes
        // Days of a Month.
        private const int NDAYS_PER_WEEK = 7;
        /// <summary>
        /// Always 31 buttons, enough for the longest month; a shorter month leaves the extra
        /// buttons off the panel.
        /// </summary>
        private const int NDAYS_PER_MONTH = 31;
        /// <summary>
        /// Used as the 1-pixel gap between button rows, added to the previous button's Bottom.
        /// </summary>
        private const int btn_xSpace = 1;
        private const int btn_ySpace = 1;

        /// <summary>
        /// Only the panel-size arithmetic reads these; the day buttons get a literal 70 by 70 size.
        /// </summary>
        private const int btn_xSize = 70;
        private const int btn_ySize = 70;
        /// <summary>
        /// Reset for each layout, but a button's left edge is copied from its weekday label, not
        /// taken from this value.
        /// </summary>
        private int btn_xPos;
        /// <summary>
        /// Top of the current button row; it starts below the weekday labels and moves down 71
        /// pixels per row.
        /// </summary>
        private int btn_yPos;

        /// <summary>
        /// Gap between weekday labels, so each label starts 70 + 5 = 75 pixels after the one
        /// before.
        /// </summary>
        private const int dayLabel_xSpace = 5;
        private const int dayLabel_ySpace = 5;
        private const int dayLabel_xSize = 70;
        private const int dayLabel_ySize = 30;
        /// <summary>
        /// Running position while the weekday labels are laid out; dayLabel_yPos keeps its value
        /// afterwards, and the arrow handlers reuse it to find the first button row.
        /// </summary>
        private int dayLabel_xPos;
        private int dayLabel_yPos;

        /// <summary>
        /// Background that marks the selected day; every other day button is reset to
        /// unselectColor.
        /// </summary>
        Color selectColor = Color.LightGray;
        Color unselectColor = Color.White;

        /// <summary>
        /// Day count of the month on screen, for example 28 or 29 for February; it sets how many of
        /// the 31 buttons are placed.
        /// </summary>
        private int Numb_Days_Per_Month;
        // Buttons
        private Button[] btnArray;

        /// <summary>
        /// Starts as the current date and time, so closing without a click or an arrow returns now
        /// with its time of day; clicks and arrows replace it with a midnight date.
        /// </summary>
        private DateTime selectedDate = DateTime.Now;
        /// <summary>
        /// Builds and shows the dialog and returns selectedDate once ShowDialog returns; an
        /// exception while building is shown in a message box, and the current selectedDate is
        /// still returned.
        /// </summary>
        public DateTime createMonthlyCalendarPanel_dialog()
        {
            try
            {
                // Of these bounds, only the width is used below, to center the panel horizontally.
                int screenLeft = Screen.PrimaryScreen.Bounds.Left;
                int screenTop = Screen.PrimaryScreen.Bounds.Top;
                int screenWidth = Screen.PrimaryScreen.Bounds.Width;
                int screenHeight = Screen.PrimaryScreen.Bounds.Height;
                int screenBottom = Screen.PrimaryScreen.Bounds.Bottom;
                int screenRight = Screen.PrimaryScreen.Bounds.Right;

                form = new Form();

                DateTime now = DateTime.Now;
                month = now.Month;
                year = now.Year;
                int day = now.Day;

                // The first of the month fixes which weekday column day 1 falls in.
                DateTime checkDate = new DateTime(year, month, 1);
                Numb_Days_Per_Month = DateTime.DaysInMonth(year, month);

                int firstDayOfWeek = Convert.ToInt32(checkDate.DayOfWeek.ToString("d"));
                string firstDayOfWeekStr = checkDate.DayOfWeek.ToString();

                // Calendar defist
                Label monthTitle = new Label();
                monthTitle.Size = new Size(200, dayLabel_ySize);
                monthTitle.Font = new Font("Tahoma", 12, FontStyle.Bold);
                string monthName = DateTimeFormatInfo.CurrentInfo.GetMonthName(month);
                monthTitle.Text = monthName + " " + year.ToString();

                Panel monthPanelContainer = new Panel();
                Button prevBtn = new Button();
                Button nextBtn = new Button();
                Button okBtn = new Button();

                // Width and Height sizes of prev, next, and ok buttons.
                int tempWidth = 150;
                int tempHeight = 80;

                // Init position for the calendar.
                int weekLabelXposition = 35;
                dayLabel_xPos = 5;
                // Weekday labels sit at y 60: 15 + 30 (title height) + 3 × 5.
                dayLabel_yPos = 15 + monthTitle.Height + 3 * sGap;
                btn_xPos = 5;
                // The first button row starts at 1 + 60 + 30 + 10 = 101, just below the weekday
                // labels; the panel height and both arrow handlers use the same formula.
                int tempYPositionNextAfterWeekLabel = 1 + dayLabel_yPos + dayLabel_ySize + 2 * sGap;
                btn_yPos = tempYPositionNextAfterWeekLabel;

                int i;
                // Originally ng scheme 1 (table style).
                //       SUN MON TUE WED THU FRI SAT
                // 1
                // 2
                // 3
                // 4
                // 5

                int numberofWeekday = 7;
 
                // Processing
                monthPanelContainer.Controls.Clear();

                // Add the monthly title.
                monthTitle.Left = 262;
                monthTitle.Top = 10;
                monthPanelContainer.Controls.Add(monthTitle);

                // First row label (week date).
                // SUN MON TUE WED THU FRI SAT
                
                Label[] weekDayLabel = new Label[numberofWeekday];
                weekDayLabel = new Label[numberofWeekday];
                // Labels run left to right from x 35 in 75-pixel steps: 35, 110, 185, 260, 335,
                // 410, 485. These Left values are the column positions the day buttons copy.
                for (i = 0; i < numberofWeekday; i++)
                {
                    if (i == 0)
                        dayLabel_xPos = weekLabelXposition;

                    weekDayLabel[i] = new Label();
                    weekDayLabel[i].Size = new Size(dayLabel_xSize, dayLabel_ySize);
                    weekDayLabel[i].Text = weekDay[i];
                    monthPanelContainer.Controls.Add(weekDayLabel[i]);
                    weekDayLabel[i].Font = new Font("Tahoma", 10f);
                    weekDayLabel[i].ForeColor = System.Drawing.Color.Black;
                    weekDayLabel[i].TextAlign = ContentAlignment.MiddleCenter;

                    if (i > 0 && i % numberofWeekday == 0)
                    {
                        dayLabel_xPos = dayLabel_xSpace;
                        dayLabel_yPos = weekDayLabel[i - 1].Bottom + 1;
                    }

                    weekDayLabel[i].Left = dayLabel_xPos;
                    weekDayLabel[i].Top = dayLabel_yPos;
                    dayLabel_xPos = dayLabel_xSpace + dayLabel_xPos + weekDayLabel[i].Width;
                }

                // Each day button placement.
                btnArray = new Button[NDAYS_PER_MONTH];
                // Every button gets btn_clk, but only the first Numb_Days_Per_Month join the
                // panel; the rest stay in btnArray for the arrow handlers to place when a longer
                // month is shown.
                for (i = 0; i < NDAYS_PER_MONTH; i++)
                {
                    btnArray[i] = new Button();
                    btnArray[i].Visible = true;
                    btnArray[i].Click += new EventHandler(btn_clk);
                    if (i < Numb_Days_Per_Month)
                        monthPanelContainer.Controls.Add(btnArray[i]);
                }

                // NDAYS_PER_MONTH is 31 buttons; only the days of the current month are placed.
                // Sep 2021 -> first weeday is MON. Start position is 1.
                // Jan 2022 -> first weekday is THU. Start position is 4. (SUN(0), MON(1), TUE(2), WED(3), THU(4)).
                int tempFirstDayOfMOnth = 0;
                // Finds day 1's column by checking which abbreviation occurs inside the full
                // DayOfWeek name, e.g. "Thursday" contains "Thu" at index 4. The Sunday-first
                // order of weekDay must therefore match both the header and DayOfWeek.
                for (int j = 0; j < weekDay.Length; j++)
                {
                    if (firstDayOfWeekStr.IndexOf(weekDay[j]) >= 0)
                    {
                        tempFirstDayOfMOnth = j;
                        break;
                    }
                }

                int btnIndxCnt = 0;  // index for button
                int weekIndex = tempFirstDayOfMOnth;
                // i counts grid cells from day 1's column while btnIndxCnt counts days, so day n
                // sits in cell offset + n - 1.
                for (i = (tempFirstDayOfMOnth); i < Numb_Days_Per_Month + tempFirstDayOfMOnth; i++)
                {
                    btnArray[btnIndxCnt].Size = new Size(70, 70);
                    btnArray[btnIndxCnt].Name = btnIndxCnt.ToString();
                    btnArray[btnIndxCnt].TabIndex = btnIndxCnt;
                    btnArray[btnIndxCnt].Text = (btnIndxCnt + 1).ToString();
                    btnArray[btnIndxCnt].Font = new Font("Tahoma", 10f);
                    btnArray[btnIndxCnt].BackColor = unselectColor;
                    btnArray[btnIndxCnt].ForeColor = System.Drawing.Color.Black;
                    btnArray[btnIndxCnt].TextAlign = ContentAlignment.MiddleCenter;

                    // Today's number starts highlighted, though selectedDate keeps its initial
                    // value until a click.
                    if (day == btnIndxCnt + 1)
                        btnArray[btnIndxCnt].BackColor = selectColor;

                    // Cells 7, 14, 21 and so on start a new row: the row drops to the previous
                    // button's bottom plus 1 and the column resets to Sunday. With day 1 on
                    // Thursday (offset 4), days 1 to 3 take columns 4 to 6 and day 4 opens row two
                    // at column 0.
                    if (i > 0 && (i % numberofWeekday) == 0)
                    {
                        btn_xPos = btn_xSpace;
                        btn_yPos = btnArray[btnIndxCnt - 1].Bottom + btn_xSpace;
                        weekIndex = 0;
                    }

                    // Each button takes its weekday label's Left, so the day columns line up with
                    // the header.
                    btnArray[btnIndxCnt].Left = (weekDayLabel[weekIndex++].Left);
                    btnArray[btnIndxCnt].Top = btn_yPos;

                    btnIndxCnt++;

                }

                // The row count is the most rows a month can fill, 31 days after a first-day
                // offset of up to 6, (31 + 6) / 7 rounded up, plus one row for the title: 6 + 1 = 7.
                int numberofWeek = (NDAYS_PER_MONTH + numberofWeekday - 1) / numberofWeekday;
                if ((NDAYS_PER_MONTH + numberofWeekday - 1) % numberofWeekday != 0)
                    numberofWeek++;

                numberofWeek++;                   // fpr there is a month Year title.

                // month pannel size (includes day label)
                int monthPanelWidth = numberofWeekday * (btn_xSize + 5) + (50 );
                // For 7 rows, 7 × 71 + 101 = 598.
                int monthPanelHeight = numberofWeek * (btn_ySize + 1) + tempYPositionNextAfterWeekLabel;
                // Width is 7 × 75 + 50 = 575 pixels, wider than the last label's right edge at 485
                // + 70 = 555.
                monthPanelContainer.Size = new Size( monthPanelWidth, monthPanelHeight);
                // Centered on the primary screen's width; the three lower buttons are then placed
                // relative to this panel.
                monthPanelContainer.Left = screenWidth / 2 - monthPanelContainer.Width / 2;

                // okBtn fix attributes
                okBtn.Width = tempWidth;
                okBtn.Height = tempHeight;
                okBtn.Text = "Ok";
                okBtn.Font = new Font("Tahoma", 10f, System.Drawing.FontStyle.Bold);
                okBtn.BackColor = Color.Blue;
                okBtn.ForeColor = Color.White;
                // With DialogResult set, clicking Ok closes the modal form and lets ShowDialog
                // return.
                okBtn.DialogResult = DialogResult.OK;

                // Previous btn atttributes
                prevBtn.Text = "<<";
                prevBtn.Width = tempWidth;
                prevBtn.Height = tempHeight;
                prevBtn.Font = new Font("Tahoma", 18f, System.Drawing.FontStyle.Bold);
                // The lambda captures the panel, title, labels and button array, so the handler
                // lays out these same controls again.
                prevBtn.Click += new EventHandler((EventArgs, sender) => prevBtn_Click(EventArgs, sender, 
                    monthPanelContainer,
                    monthTitle,
                    weekDayLabel,
                    btnArray));

                // Next btn atttributes
                nextBtn.Text = ">>";
                nextBtn.Font = new Font("Tahoma", 18f, System.Drawing.FontStyle.Bold);
                nextBtn.Width = tempWidth;
                nextBtn.Height = tempHeight;
                nextBtn.Click += new EventHandler((EventArgs, sender) => nextBtn_Click(EventArgs, sender,
                    monthPanelContainer,
                    monthTitle,
                    weekDayLabel,
                    btnArray));

                // Form attribute definition //
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ControlBox = true;                                 // Brings back the control box which is typically present on every form.
                form.WindowState = FormWindowState.Maximized;               // Ensures that users can only see and interact with the programs they need at the moment.
                form.FormClosing += new FormClosingEventHandler((EventArgs, sender) => formClosing(EventArgs, sender));

                form.ClientSize = new Size(monthPanelWidth + dayLabel_ySize, monthPanelHeight + 50);

                prevBtn.Left = monthPanelContainer.Left;
                // The three buttons share one row 15 pixels below the panel: << at its left edge,
                // Ok centered, and >> flush with its right edge.
                prevBtn.Top = monthPanelContainer.Bottom + 3 * sGap;

                okBtn.Top = prevBtn.Top;
                okBtn.Left = monthPanelContainer.Left    + (monthPanelContainer.Width / 2) - (okBtn.Width / 2);

                nextBtn.Top = okBtn.Top;
                nextBtn.Left = monthPanelContainer.Right - nextBtn.Width;

                // Blocks until Ok or the close box ends the dialog; the day and arrow handlers run
                // meanwhile and update selectedDate.
                form.Controls.AddRange(new Control[] { monthPanelContainer, prevBtn, nextBtn, okBtn });
                form.ShowDialog();

            }
            catch (Exception e)
            {
                MessageBox.Show("Error: " + e);
            }
            return selectedDate;
        }
        /// <summary>
        /// Handles a day click: it clears the highlight on all buttons, marks the clicked one, and
        /// builds selectedDate from the shown month and year and the button's number. For example,
        /// month 2 and text "14" give "2/14/" followed by the year.
        /// </summary>
        public void btn_clk(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            string textContent = btn.Text;

            textContent = btn.Text;
            // Resets every button so that only the clicked one stays highlighted.
            for (int i = 0; i < NDAYS_PER_MONTH; i++)
                btnArray[i].BackColor = unselectColor;

            btn.BackColor = selectColor;

            // Get the dates
            try
            {
                // Builds month/day/year text. Convert.ToDateTime parses it with the invariant
                // culture, which puts the month first.
                string sd_str = month.ToString() + "/" + textContent + "/" + year.ToString();
                selectedDate = Convert.ToDateTime(sd_str, CultureInfo.InvariantCulture);
            }
            catch (Exception err)
            {
                // A parse failure is only written to the console, and selectedDate keeps its last
                // value.
                Console.WriteLine("Error ", err);
            }

        }
        // Prev btn function
        private void prevBtn_Click(object sender, EventArgs e
            ,Panel monthPanelContainer
            , Label monthTitle
            ,Label[] weekDayLabel
            , Button[] btnArray)
        {
            // Steps back one month and redraws. Month 1 wraps to 12 of the previous year, the
            // panel is emptied and refilled with the same title, labels and buttons, and day 1
            // becomes both the highlighted button and selectedDate.
            try
            {
                month--;
                if (month <= 0)
                {
                    month = 12;
                    year--;
                }

                btn_xPos = 5;
                // dayLabel_yPos still holds 60 from the first layout, so the rows again start at
                // 101.
                int tempYPositionNextAfterWeekLabel = 1 + dayLabel_yPos + dayLabel_ySize + 2 * sGap;
                btn_yPos = tempYPositionNextAfterWeekLabel;

                DateTime checkDate = new DateTime(year, month, 1);
                Numb_Days_Per_Month = DateTime.DaysInMonth(year, month);

                int firstDayOfWeek = Convert.ToInt32(checkDate.DayOfWeek.ToString("d"));
                string firstDayOfWeekStr = checkDate.DayOfWeek.ToString();

                string monthName = DateTimeFormatInfo.CurrentInfo.GetMonthName(month);
                monthTitle.Text = monthName + " " + year.ToString();

                // Reset all
                monthPanelContainer.Controls.Clear();

                // Clearing the panel detaches its controls without disposing them, so the kept
                // title and labels can be added back.
                monthPanelContainer.Controls.Add(monthTitle);
                for (int i = 0; i < weekDayLabel.Length; i++)
                {
                    monthPanelContainer.Controls.Add(weekDayLabel[i]);
                }

                // First day of the week dependence
                int firstDayofTheMonthPosition = 0;
                for (int i = 0; i < weekDay.Length; i++)
                {
                    if (firstDayOfWeekStr.IndexOf(weekDay[i]) >= 0)
                    {
                        firstDayofTheMonthPosition = i;
                        break;
                    }
                }

                int btnIndxCnt = 0;
                int weekIndex = firstDayofTheMonthPosition;
                // Same cell layout as the first draw; only the first Numb_Days_Per_Month buttons
                // are added back, so the extra buttons of a longer month drop out of view.
                for (int i = firstDayofTheMonthPosition; i < Numb_Days_Per_Month + firstDayofTheMonthPosition; i++)
                {
                    // Traces each placed button's text to the console.
                    Console.WriteLine("btnArray[btnIndxCnt].Text Name is {0}", btnArray[btnIndxCnt].Text);

                    if (i > 0 && (i % NDAYS_PER_WEEK) == 0)
                    {
                        btn_xPos = btn_xSpace;
                        btn_yPos = btnArray[btnIndxCnt - 1].Bottom + btn_xSpace;
                        weekIndex = 0;
                    }

                    btnArray[btnIndxCnt].Left = (weekDayLabel[weekIndex++].Left);
                    btnArray[btnIndxCnt].Top = btn_yPos;

                    monthPanelContainer.Controls.Add(btnArray[btnIndxCnt]);
                    btnIndxCnt++;
                }

                // unselect all button
                for (int i = 0; i < NDAYS_PER_MONTH; i++)
                {
                    btnArray[i].BackColor = unselectColor;
                }

                // Day 1 is always placed, so button 0 is highlighted and selectedDate is set to
                // the 1st of the new month to match.
                btnArray[0].BackColor = selectColor;

                string selectedDateStr = month.ToString() + "/1/" + year.ToString();
                selectedDate = Convert.ToDateTime(selectedDateStr, CultureInfo.InvariantCulture);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex);
            }
        }

        // this event happened when the next button is clicked
        private void nextBtn_Click(object sender, EventArgs e
            , Panel monthPanelContainer
            , Label monthTitle
            , Label[] weekDayLabel
            , Button[] btnArray)
        {
            // Mirror of prevBtn_Click going forward: month 12 wraps to 1 of the next year, and the
            // redraw is identical, so a layout change must be made in both handlers.
            try
            {
                month++;
                if (month >= 13)
                {
                    month = 1;
                    year++;
                }

                btn_xPos = 5;
                int tempYPositionNextAfterWeekLabel = 1 + dayLabel_yPos + dayLabel_ySize + 2 * sGap;
                btn_yPos = tempYPositionNextAfterWeekLabel;

                DateTime checkDate = new DateTime(year, month, 1);
                Numb_Days_Per_Month = DateTime.DaysInMonth(year, month);

                int firstDayOfWeek = Convert.ToInt32(checkDate.DayOfWeek.ToString("d"));
                string firstDayOfWeekStr = checkDate.DayOfWeek.ToString();

                string monthName = DateTimeFormatInfo.CurrentInfo.GetMonthName(month);
                monthTitle.Text = monthName + " " + year.ToString();

                // Reset all
                monthPanelContainer.Controls.Clear();
                monthPanelContainer.Controls.Add(monthTitle);
                for (int i = 0; i < weekDayLabel.Length; i++)
                {
                    monthPanelContainer.Controls.Add(weekDayLabel[i]);
                }

                // First day of the week dependence
                int firstDayofTheMonthPosition = 0;
                for (int i = 0; i < weekDay.Length; i++)
                {
                    if (firstDayOfWeekStr.IndexOf(weekDay[i]) >= 0)
                    {
                        firstDayofTheMonthPosition = i;
                        break;
                    }
                }

                int btnIndxCnt = 0;
                int weekIndex = firstDayofTheMonthPosition;
                for (int i = firstDayofTheMonthPosition; i < Numb_Days_Per_Month + firstDayofTheMonthPosition; i++)
                {
                    Console.WriteLine("btnArray[btnIndxCnt].Text Name is {0}", btnArray[btnIndxCnt].Text);

                    if (i > 0 && (i % NDAYS_PER_WEEK) == 0)
                    {
                        btn_xPos = btn_xSpace;
                        btn_yPos = btnArray[btnIndxCnt - 1].Bottom + btn_xSpace;
                        weekIndex = 0;
                    }

                    btnArray[btnIndxCnt].Left = (weekDayLabel[weekIndex++].Left);
                    btnArray[btnIndxCnt].Top = btn_yPos;

                    monthPanelContainer.Controls.Add(btnArray[btnIndxCnt]);
                    btnIndxCnt++;
                }

                // unselect all button
                for (int i = 0; i < NDAYS_PER_MONTH; i++)
                {
                    btnArray[i].BackColor = unselectColor;
                }

                btnArray[0].BackColor = selectColor;
                // Builds month/1/year text, parsed month first under the invariant culture like
                // the date in btn_clk.
                string selectedDateStr = month.ToString() + "/1/" + year.ToString();
                selectedDate = Convert.ToDateTime(selectedDateStr, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex);
            }
        }

        /// <summary>
        /// Removes the panel and buttons from the form as it closes; the fields, selectedDate among
        /// them, keep their values for the return.
        /// </summary>
        private void formClosing(object sender, FormClosingEventArgs e)
        {
            form.Controls.Clear();
        }

    }
}
