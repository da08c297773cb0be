#pragma warning disable CS0168 // Variable is declared but never used

using System;

using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Builds a fresh modal dialog on each call with four report buttons and remembers which one
    /// was picked. The picked label text is the dialog's result.
    /// </summary>
    internal class IncomeMain_Dialog
    {
        /// <summary>
        /// These report helpers are created once per dialog instance and reused by every call to
        /// IncomeTypeSelect.
        /// </summary>
        Income_Daily_Funcs Income_Daily_Funcs = new Income_Daily_Funcs();
        Income_Weekly_Funcs Income_Weekly_Funcs = new Income_Weekly_Funcs();
        Income_Monthly_Funcs Income_Monthly_Funcs = new Income_Monthly_Funcs();
        Income_Yearly_Funcs Income_Yearly_Funcs = new Income_Yearly_Funcs();

        ButtonWithCheckBox DailyIncomeBtnCkBx;
        ButtonWithCheckBox WeeklyIncomeBtnCkBx;
        ButtonWithCheckBox MonthlyIncomeBtnCkBx;
        ButtonWithCheckBox YearlyIncomeBtnCkBx;

        /// <summary>
        /// Red marks the current choice. The blue matches the starting BackColor given to every
        /// button, so a reset puts a button back to its starting look.
        /// </summary>
        Color btnSelectedColor = Color.Red;
        Color btnUnSelectedColor = ColorTranslator.FromHtml("#4681f4");

        /// <summary>
        /// Returns the Text of the last button clicked, such as "Get Weekly Sale", or oldIncomeType
        /// unchanged if nothing was clicked. oldIncomeType must not be null, because Contains below
        /// would throw; the catch would then show the error and the dialog would never open.
        /// </summary>
        public string IncomeType_select(string oldIncomeType, string configFilePath)
        {
            string incomeTypeStr = oldIncomeType;

            try
            {
                // Create Form here, which will be our window, you can set some attributes after we do.
                Form IncomeTypeSelect_Dialog = new Form();

                // Here we create our new button!
                Button CloseBtn = new Button();

                // our control elements that we should create each time.
                if (this.DailyIncomeBtnCkBx != null)
                {
                    // The button fields outlive each call, so the previous call's buttons are
                    // disposed before new ones replace them.
                    this.DailyIncomeBtnCkBx.Dispose();
                }
                this.DailyIncomeBtnCkBx = new ButtonWithCheckBox();

                if (this.WeeklyIncomeBtnCkBx != null)
                {
                    this.WeeklyIncomeBtnCkBx.Dispose();
                }
                this.WeeklyIncomeBtnCkBx = new ButtonWithCheckBox();

                if (this.MonthlyIncomeBtnCkBx != null)
                {
                    this.MonthlyIncomeBtnCkBx.Dispose();
                }
                this.MonthlyIncomeBtnCkBx = new ButtonWithCheckBox();

                if (this.YearlyIncomeBtnCkBx != null)
                {
                    this.YearlyIncomeBtnCkBx.Dispose();
                }
                this.YearlyIncomeBtnCkBx = new ButtonWithCheckBox();



                // Setting the clientsize here allows us to avoid worrying about window borders, we don't need to do any
                // additional math after this function call, the form window size we want will just be here.
                IncomeTypeSelect_Dialog.ClientSize = new System.Drawing.Size(800, 700);

                int widthHeightUnit = 5;
                // 25 pixels of vertical gap between rows. The button tops come out as 15, 120, 225
                // and 330, and the last row ends at 410.
                int shiftAmount = 5 * widthHeightUnit;
                int height = 80;
                int width = 500;
                // Centres on the outer Width, which includes the borders, rather than ClientSize.
                // With a 500-wide button, Left = Width/2 - 250.
                int leftPosition = IncomeTypeSelect_Dialog.Width / 2 - width / 2;


                // Settings window's controls each with their own attributes including position and size, 
                IncomeTypeSelect_Dialog.Controls.AddRange(new System.Windows.Forms.Control[] { WeeklyIncomeBtnCkBx, MonthlyIncomeBtnCkBx, DailyIncomeBtnCkBx, YearlyIncomeBtnCkBx });

                DailyIncomeBtnCkBx.Text = "Get Daily Sale";
                this.DailyIncomeBtnCkBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                DailyIncomeBtnCkBx.Visible = true;
                DailyIncomeBtnCkBx.Width = width;
                DailyIncomeBtnCkBx.Height = height;
                DailyIncomeBtnCkBx.Top = 3 * widthHeightUnit;
                DailyIncomeBtnCkBx.Left = leftPosition;
                DailyIncomeBtnCkBx.BackColor = ColorTranslator.FromHtml("#4681f4");
                DailyIncomeBtnCkBx.ForeColor = Color.White;
                // The handler closes over incomeTypeStr, so the value returned after ShowDialog is
                // whatever the last click stored. The highlight is updated before the report
                // opens, and the report runs while this dialog is still open.
                DailyIncomeBtnCkBx.Click += (senders, EventArgs) =>
                {
                    incomeTypeStr = getSaleTypeCheckBoxBtn_Click(senders, EventArgs);
                    Income_Daily_Funcs.Daily_income_Entry(configFilePath);
                };


                WeeklyIncomeBtnCkBx.Text = "Get Weekly Sale";
                this.WeeklyIncomeBtnCkBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                WeeklyIncomeBtnCkBx.Visible = true;
                WeeklyIncomeBtnCkBx.Width = width;
                WeeklyIncomeBtnCkBx.Height = height;
                this.WeeklyIncomeBtnCkBx.BackColor = System.Drawing.SystemColors.ButtonFace;
                // Each row is placed from the Bottom of the row above, so Daily must be sized and
                // positioned before Weekly, and so on down.
                WeeklyIncomeBtnCkBx.Top = DailyIncomeBtnCkBx.Bottom + shiftAmount;
                WeeklyIncomeBtnCkBx.Left = DailyIncomeBtnCkBx.Left;
                WeeklyIncomeBtnCkBx.BackColor = ColorTranslator.FromHtml("#4681f4");
                WeeklyIncomeBtnCkBx.ForeColor = Color.White;
                WeeklyIncomeBtnCkBx.Click += (senders, EventArgs) =>
                {
                    incomeTypeStr = getSaleTypeCheckBoxBtn_Click(senders, EventArgs);
                    Income_Weekly_Funcs.Weekly_income_Entry(configFilePath);
                };


                MonthlyIncomeBtnCkBx.Text = "Get Monthly Sale";
                this.MonthlyIncomeBtnCkBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                MonthlyIncomeBtnCkBx.Visible = true;
                MonthlyIncomeBtnCkBx.Width = width;
                MonthlyIncomeBtnCkBx.Height = height;
                this.MonthlyIncomeBtnCkBx.BackColor = System.Drawing.SystemColors.ButtonFace;
                MonthlyIncomeBtnCkBx.Top = WeeklyIncomeBtnCkBx.Bottom + shiftAmount;
                MonthlyIncomeBtnCkBx.Left = WeeklyIncomeBtnCkBx.Left;
                MonthlyIncomeBtnCkBx.BackColor = ColorTranslator.FromHtml("#4681f4");
                MonthlyIncomeBtnCkBx.ForeColor = Color.White;
                MonthlyIncomeBtnCkBx.Click += (senders, EventArgs) =>
                {
                    incomeTypeStr = getSaleTypeCheckBoxBtn_Click(senders, EventArgs);
                    Income_Monthly_Funcs.Monthly_income_Entry(configFilePath);
                };



                YearlyIncomeBtnCkBx.Text = "Get Yearly Sale";
                this.YearlyIncomeBtnCkBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                YearlyIncomeBtnCkBx.Visible = true;
                YearlyIncomeBtnCkBx.Width = width;
                YearlyIncomeBtnCkBx.Height = height;
                this.YearlyIncomeBtnCkBx.BackColor = System.Drawing.SystemColors.ButtonFace;
                YearlyIncomeBtnCkBx.Top = MonthlyIncomeBtnCkBx.Bottom + shiftAmount;
                YearlyIncomeBtnCkBx.Left = MonthlyIncomeBtnCkBx.Left;
                YearlyIncomeBtnCkBx.BackColor = ColorTranslator.FromHtml("#4681f4");
                YearlyIncomeBtnCkBx.ForeColor = Color.White;
                YearlyIncomeBtnCkBx.Click += (senders, EventArgs) =>
                {
                    incomeTypeStr = getSaleTypeCheckBoxBtn_Click(senders, EventArgs);
                    Income_Yearly_Funcs.Yearly_income_Entry(configFilePath);
                };

                // Matches on the button label text. Only the chosen button is recoloured, because
                // the others still carry the starting blue. If nothing matches, no option is
                // checked and all four stay blue.
                if (oldIncomeType.Contains("Get Daily Sale"))
                {
                    this.WeeklyIncomeBtnCkBx.OptionChecked = false;
                    this.MonthlyIncomeBtnCkBx.OptionChecked = false;
                    this.DailyIncomeBtnCkBx.OptionChecked = true;
                    this.YearlyIncomeBtnCkBx.OptionChecked = false;
                    this.DailyIncomeBtnCkBx.BackColor = btnSelectedColor;
                }
                else if (oldIncomeType.Contains("Get Weekly Sale"))
                {
                    this.WeeklyIncomeBtnCkBx.OptionChecked = true;
                    this.MonthlyIncomeBtnCkBx.OptionChecked = false;
                    this.DailyIncomeBtnCkBx.OptionChecked = false;
                    this.YearlyIncomeBtnCkBx.OptionChecked = false;
                    this.WeeklyIncomeBtnCkBx.BackColor = btnSelectedColor;
                }
                else if (oldIncomeType.Contains("Get Monthly Sale"))
                {
                    this.WeeklyIncomeBtnCkBx.OptionChecked = false;
                    this.MonthlyIncomeBtnCkBx.OptionChecked = true;
                    this.DailyIncomeBtnCkBx.OptionChecked = false;
                    this.YearlyIncomeBtnCkBx.OptionChecked = false;
                    this.MonthlyIncomeBtnCkBx.BackColor = btnSelectedColor;
                }
                else if (oldIncomeType.Contains("Get Yearly Sale"))
                {
                    this.WeeklyIncomeBtnCkBx.OptionChecked = false;
                    this.MonthlyIncomeBtnCkBx.OptionChecked = false;
                    this.DailyIncomeBtnCkBx.OptionChecked = false;
                    this.YearlyIncomeBtnCkBx.OptionChecked = true;
                    this.YearlyIncomeBtnCkBx.BackColor = btnSelectedColor;
                }

                
               
                // Settings the title of the window, this is what will be displayed at the top bar of the window.
                IncomeTypeSelect_Dialog.Text = "Get Sale Info";

                // Here we start the button settings, text sets the text to be displayed in the button, backcolor changes the background color, and forecolor changes the text itself.
                CloseBtn.Text = "Close";
                CloseBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);
                CloseBtn.BackColor = System.Drawing.Color.Red;
                CloseBtn.ForeColor = System.Drawing.Color.White;


                // Then we adjust the size of the button.
                int x = 250;
                int y = 75;
                CloseBtn.Size = new System.Drawing.Size(x, y);

                // Here we set the top and left position of the button, the leftposition uses windowsize - buttonsize / 2, so the exact middle of the window, this can be changed if you want.
                CloseBtn.Top = IncomeTypeSelect_Dialog.Bottom - 2 * CloseBtn.Height;
                CloseBtn.Left = (IncomeTypeSelect_Dialog.Width - CloseBtn.Width) / 2;

                // this gives the button the functionality needed to close the current window once the button is pressed.
                // Also, it's best to have a button that is .Cancel or .OK as the parameter so that we can interact with it using the form window, Like clicking enter to select a pressed button
                CloseBtn.DialogResult = System.Windows.Forms.DialogResult.None;
                // The OK result makes ShowDialog return when Close is clicked. With ControlBox
                // off, this button is the only way out.
                CloseBtn.DialogResult = System.Windows.Forms.DialogResult.OK;

                // This allows for the button to move with the window anchor, if you have additional text elements, I would anchor those to the left and bottom portions of the window, it's up to you.
                CloseBtn.Anchor = (AnchorStyles.Right | AnchorStyles.Bottom);



                // The AddRange funtions allows us to add multiple controls to our form, it's point is to make it so that every button doesn't need it's own form.Controls.Add(btnConn).
                IncomeTypeSelect_Dialog.Controls.AddRange(new System.Windows.Forms.Control[] { CloseBtn });

                // FormBorderStyle makes the border's of the window change, as there are a few types. I personally use .FixedDialog as it give a stable border and closeable window
                // but the user can not resize the window.
                IncomeTypeSelect_Dialog.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

                // This means that the window will appear in the center of the screen, if you have multiple monitors it will show on your main monitor.
                IncomeTypeSelect_Dialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

                // These two functions just keep the underling functionality to FixedDialog, if they were true then the user could minimize, and or maximize the screen, which isn't needed.
                IncomeTypeSelect_Dialog.MinimizeBox = false;
                IncomeTypeSelect_Dialog.MaximizeBox = false;

                // This allows a user to press enter to exit the window, which is our close button.
                IncomeTypeSelect_Dialog.AcceptButton = CloseBtn;

                // Setting the controlbox to false makes it so that we don't have the top bar of the window anymore and the buttons that go with, so it makes it so that we don't have a close x button to exit the current window.
                // This makes the result that we only have our button to exit the window. 
                IncomeTypeSelect_Dialog.ControlBox = false;

                // This opens our window as a modal dialog.
                IncomeTypeSelect_Dialog.ShowDialog();
            }
            catch (Exception ex)
            {
                // Errors raised while the dialog is being built are shown here, and the method
                // still returns the current incomeTypeStr.
                MessageBox.Show("Error " + ex);
            }

            return incomeTypeStr;
        }

        /// <summary>
        /// Shared click logic for all four buttons. sender must be a ButtonWithCheckBox or the cast
        /// throws. Unlike the opening highlight, this resets all four colours, so exactly one
        /// button is red afterwards.
        /// </summary>
        private string getSaleTypeCheckBoxBtn_Click(object sender, EventArgs e)
        {
            ButtonWithCheckBox clickedBtn = (ButtonWithCheckBox)sender;
            string incomeTypeStr = clickedBtn.Text;

            // Branches on the label text set when the buttons were built. A label changed in one
            // place but not the other would leave the highlight unchanged while the text is still
            // returned.
            if (clickedBtn.Text.Contains("Get Daily Sale"))
            {
                this.WeeklyIncomeBtnCkBx.OptionChecked = false;
                this.MonthlyIncomeBtnCkBx.OptionChecked = false;
                this.DailyIncomeBtnCkBx.OptionChecked = true;
                this.YearlyIncomeBtnCkBx.OptionChecked = false;
                this.WeeklyIncomeBtnCkBx.BackColor = btnUnSelectedColor;
                this.MonthlyIncomeBtnCkBx.BackColor = btnUnSelectedColor;
                this.DailyIncomeBtnCkBx.BackColor = btnSelectedColor;
                this.YearlyIncomeBtnCkBx.BackColor = btnUnSelectedColor;
            }
            else if (clickedBtn.Text.Contains("Get Weekly Sale"))
            {
                this.WeeklyIncomeBtnCkBx.OptionChecked = true;
                this.MonthlyIncomeBtnCkBx.OptionChecked = false;
                this.DailyIncomeBtnCkBx.OptionChecked = false;
                this.YearlyIncomeBtnCkBx.OptionChecked = false;
                this.WeeklyIncomeBtnCkBx.BackColor = btnSelectedColor;
                this.MonthlyIncomeBtnCkBx.BackColor = btnUnSelectedColor;
                this.DailyIncomeBtnCkBx.BackColor = btnUnSelectedColor;
                this.YearlyIncomeBtnCkBx.BackColor = btnUnSelectedColor;

            }
            else if (clickedBtn.Text.Contains("Get Monthly Sale"))
            {
                this.WeeklyIncomeBtnCkBx.OptionChecked = false;
                this.MonthlyIncomeBtnCkBx.OptionChecked = true;
                this.DailyIncomeBtnCkBx.OptionChecked = false;
                this.YearlyIncomeBtnCkBx.OptionChecked = false;
                this.WeeklyIncomeBtnCkBx.BackColor = btnUnSelectedColor;
                this.MonthlyIncomeBtnCkBx.BackColor = btnSelectedColor;
                this.DailyIncomeBtnCkBx.BackColor = btnUnSelectedColor;
                this.YearlyIncomeBtnCkBx.BackColor = btnUnSelectedColor;
            }
            else if (clickedBtn.Text.Contains("Get Yearly Sale"))
            {
                this.WeeklyIncomeBtnCkBx.OptionChecked = false;
                this.MonthlyIncomeBtnCkBx.OptionChecked = false;
                this.DailyIncomeBtnCkBx.OptionChecked = false;
                this.YearlyIncomeBtnCkBx.OptionChecked = true;
                this.WeeklyIncomeBtnCkBx.BackColor = btnUnSelectedColor;
                this.MonthlyIncomeBtnCkBx.BackColor = btnUnSelectedColor;
                this.DailyIncomeBtnCkBx.BackColor = btnUnSelectedColor;
                this.YearlyIncomeBtnCkBx.BackColor = btnSelectedColor;
            }

            // Forces an immediate repaint so the new highlight is visible before the click handler
            // goes on to run the report synchronously.
            WeeklyIncomeBtnCkBx.Refresh();
            MonthlyIncomeBtnCkBx.Refresh();
            DailyIncomeBtnCkBx.Refresh();
            YearlyIncomeBtnCkBx.Refresh();


            return incomeTypeStr;
        }
    }
}
