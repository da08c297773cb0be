/*
 * Builds full-screen WinForms dialogs that record scanned stock items in a five-column grid and
 * move them to and from a Firebase database through helper objects. Enter_mainScanItemRecordDialog
 * loads the company phone and name, builds the grid with DGV_create, and offers two buttons. One
 * opens the all-items dialog and the other the single-item dialog; both reuse that grid and the
 * one hidden barcode TextBox field. A scan counts as complete when txtBarcode_textChange sees the
 * TextBox text end in a line feed. Each sub-dialog attaches its TextChanged handler on entry and
 * detaches it after ShowDialog returns, and grid clicks open numeric pads for quantity and price.
 */
using FireSharp;
using FireSharp.Config;
using FireSharp.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    class ScanItemsRecord_Dialog
    {

        /// <summary>
        /// Each helper field has the same name as its type, so inside this class the bare name
        /// refers to the instance, not the type.
        /// </summary>
        private DGV_utilities DGV_utilities = new DGV_utilities();
        private ToHost_deletes ToHost_deletes = new ToHost_deletes();

        private put_scanItems put_scanItems = new put_scanItems();

        private pull_scanItems pull_scanItems = new pull_scanItems();

        /// <summary>
        /// Supplies startDir for loading company data and bodyBackgroundColor, which hides the
        /// barcode box against the form body.
        /// </summary>
        private Global Global = new Global();

        private Appointment_Utilities Appointment_Utilities = new Appointment_Utilities();
        private NumPadForm NumPadForm = new NumPadForm();
        /// <summary>
        /// Shared by both sub-dialogs: each new form adds it to its Controls, which moves it from
        /// whatever form held it before. It is kept tiny and coloured like the background, so it is
        /// hidden but can still hold focus and receive scanner keystrokes.
        /// </summary>
        private TextBox barCodeScanText = new TextBox();
        /// <summary>
        /// Set to ALL or SINGLE just before a sub-dialog is shown modally and reset to NONE once
        /// that dialog returns.
        /// </summary>
        private SCANITEM_TYPE scan_mode = SCANITEM_TYPE.NONE;
        
        public ScanItemsRecord_Dialog()
        {
            
        }

        /// <summary>
        /// Returns "YES" only when the form's ShowDialog result is OK; Cancel, and any exception
        /// caught below, leave "NO".
        /// </summary>
        public string Enter_mainScanItemRecordDialog()
        {
            string returnString = "NO"; //initially, not inserted yet!
            string restPhone, restName;
            DataGridView DGV;


            try
            {

                int borderWidth = 10;
                Form questionForm = new Form();
                Button yesButton = new Button();
                Button noButton = new Button();

                Button cancelButton = new Button();
                DGV = new DataGridView();

                int RightTop = Screen.PrimaryScreen.Bounds.Right;
                int ScreenWidth = Screen.PrimaryScreen.Bounds.Width;

                int ScreenHeight = Screen.PrimaryScreen.Bounds.Height;
                int BottomRight = Screen.PrimaryScreen.Bounds.Bottom;

                int LeftTop = Screen.PrimaryScreen.Bounds.Top;
                int LeftBottom = Screen.PrimaryScreen.Bounds.Left;

                // Fills SalonRec from the SQL source under startDir. The first record's trimmed
                // phone and name become the keys for every Firebase read and write below; if there
                // is no record, the indexing throws and lands in the catch.
                Appointment_Utilities.getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);

                restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
                restName = Appointment_Utilities.SalonRec[0].name.Trim();


                questionForm.Text = "Enter main item scan";

                // The form is made 80 pixels larger than the screen in each direction, e.g. 1920 x
                // 1080 gives a 2000 x 1160 client area.
                int width = ScreenWidth + 80;// arbitrary



                int height = ScreenHeight + 80;

                int tinyPixel = borderWidth;
                // The grid is 150 pixels narrower than the form, e.g. 2000 - 15 * 10 = 1850.
                int dgvWidth = width - 15 * borderWidth;


                // Columns are created only here; the sub-dialogs clear rows but keep these
                // columns, so every column name used later depends on this call.
                DGV_create(DGV, dgvWidth);

                questionForm.ClientSize = new System.Drawing.Size(width, height);
                // LeftBottom holds the screen's Left. Placing the form 10 pixels above and left of
                // the screen corner pushes its border off screen.
                questionForm.Location = new System.Drawing.Point(LeftBottom - borderWidth, LeftTop - borderWidth);

                yesButton.Text = "All items";
                yesButton.Font = new Font("Arial", 18, FontStyle.Bold);
                yesButton.BackColor = Color.Blue;
                yesButton.ForeColor = Color.White;
                // The sub-dialog is modal, so this handler blocks until it closes; then focus goes
                // back to the barcode box and the mode drops to NONE.
                yesButton.Click += (senders, EventArgs) =>
                {
                    scan_mode = SCANITEM_TYPE.ALL;
                    Enter_allRecordDialog(restPhone, restName, DGV);
                    barCodeScanText.Select();
                    scan_mode = SCANITEM_TYPE.NONE;



                };

                noButton.Text = "Individual item";
                noButton.Font = new Font("Arial", 18, FontStyle.Bold);
                noButton.BackColor = Color.Blue;
                noButton.ForeColor = Color.White;

                noButton.Click += (senders, EventArgs) =>
                {
                    scan_mode = SCANITEM_TYPE.SINGLE;
                    Enter_oneRecordDialog(restPhone, restName, DGV);
                    barCodeScanText.Select();

                    scan_mode = SCANITEM_TYPE.NONE;
                };

                questionForm.Controls.AddRange(new Control[] { yesButton, noButton });
                int buttonHeight = 100;
                int buttonWidth = 300;
                // With form width W, leftButton = W/2 - (300 - 10) = W/2 - 290. The yes button
                // spans W/2 - 290 to W/2 + 10, and the no button starts at W/2 + 20.
                int leftButton = (int)((questionForm.Width / 2) - (1 * buttonWidth - 1 * tinyPixel)); ;
                int topButton = (int)((questionForm.Height / 2) - (buttonHeight / 2));
                yesButton.SetBounds(leftButton, topButton, buttonWidth, buttonHeight);
                leftButton = yesButton.Right + tinyPixel;
                noButton.SetBounds(leftButton, topButton, buttonWidth, buttonHeight);
                leftButton = noButton.Right + tinyPixel;
                // Attached once per call because the grid is created once per call. The grid is
                // not placed on this form; the handler fires while a sub-dialog shows it.
                // Refocusing the barcode box after each click keeps the scanner input arriving
                // there.
                DGV.CellClick += new DataGridViewCellEventHandler((senders, EventArgs) =>
                 {
                     DGV_CellContentClick(senders, EventArgs, DGV);
                     barCodeScanText.Select();

                 });


                cancelButton.Text = "Cancel";
                cancelButton.Font = new Font("Arial", 18, FontStyle.Bold);
                cancelButton.BackColor = Color.Red;
                cancelButton.ForeColor = Color.White;
                questionForm.Controls.AddRange(new Control[] { cancelButton });
                int cancelHeight = 100;

                int cancelWidth = 200;
                // Centres the 200-pixel Cancel button and sets it 150 pixels above the form's
                // Bottom, which already includes the -10 position offset.
                int canncleLeft = (questionForm.Width / 2) - (cancelWidth / 2);
                int canncleTop = questionForm.Bottom - cancelHeight - 5 * tinyPixel;

                cancelButton.SetBounds(canncleLeft, canncleTop, cancelWidth, cancelHeight);
                canncleLeft = cancelButton.Right + tinyPixel;

                // Clicking Cancel closes the modal form with a Cancel result.
                cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                questionForm.FormBorderStyle = FormBorderStyle.FixedSingle;
                questionForm.StartPosition = FormStartPosition.Manual;
                questionForm.MinimizeBox = false;
                questionForm.MaximizeBox = false;
                // Hides the title-bar close box, so the Cancel button is the on-screen way out.
                questionForm.ControlBox = false;

                if (questionForm.ShowDialog() == DialogResult.OK)
                {
                    returnString = "YES";

                }
                else
                {
                    returnString = "NO"; ;


                }
            }
            catch (Exception ex)
            {
                // The full exception text is shown, and returnString keeps "NO".
                MessageBox.Show("Error: " + ex);
            }
            return returnString;
        }
        /// <summary>
        /// Lists every stored scan item for the company in the shared grid and lets the user save
        /// the grid back to Firebase. It returns "YES" when closed through Save, which carries an
        /// OK result, and "NO" otherwise.
        /// </summary>
        public string Enter_allRecordDialog(string restPhone, string restName, DataGridView DGV)
        {
            string returnString = "NO"; //initially, not inserted yet!


            try
            {


                Form questionForm = new Form();
                Button yesButton = new Button();
                Button cancelButton = new Button();


                int RightTop = Screen.PrimaryScreen.Bounds.Right;
                int ScreenWidth = Screen.PrimaryScreen.Bounds.Width;

                int ScreenHeight = Screen.PrimaryScreen.Bounds.Height;
                int BottomRight = Screen.PrimaryScreen.Bounds.Bottom;

                int LeftTop = Screen.PrimaryScreen.Bounds.Top;
                int LeftBottom = Screen.PrimaryScreen.Bounds.Left;

                // The data source is cleared first because Rows.Clear throws on a data-bound grid.
                DGV.DataSource = null;
                DGV.Rows.Clear();

                // Without the new-row placeholder, RowCount counts only real items, so the Save
                // check below sees 0 when nothing was read.
                DGV.AllowUserToAddRows = false;



                questionForm.Text = "Show all scan items";

                int width = ScreenWidth + 80;// arbitrary

                int height = ScreenHeight + 80;
                int borderWidth = 10;



                questionForm.ClientSize = new System.Drawing.Size(width, height);
                questionForm.Location = new System.Drawing.Point(LeftBottom - borderWidth, LeftTop - borderWidth);
                // Adding the shared box and grid here takes them off the main form or a previous
                // sub-dialog.
                questionForm.Controls.AddRange(new Control[] { barCodeScanText, DGV });

                //---> fill up scanItems DGV box from fire base db



                pull_scanItems.firebase_read_AllItemList(restPhone, restName, DGV);
                // A 2 x 2 box with a 4-point font and text the same colour as its background stays
                // out of sight. Multiline lets the scanner's trailing Enter add a line break to
                // Text, which is what txtBarcode_textChange looks for.
                barCodeScanText.Height = 2;
                barCodeScanText.Width = 2;
                barCodeScanText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                barCodeScanText.Font = new Font("Microsoft Sans Serif", 4, FontStyle.Regular);
                barCodeScanText.BackColor = Global.bodyBackgroundColor;
                barCodeScanText.ForeColor = Global.bodyBackgroundColor;
                barCodeScanText.Multiline = true;
                // Offsets come from the form's screen position, e.g. a form at (-10, -10) puts the
                // box at Top 40, Left 90.
                barCodeScanText.Top = questionForm.Top + 5 * borderWidth;
                barCodeScanText.Left = questionForm.Left + 10 * borderWidth;
                barCodeScanText.Clear();
                barCodeScanText.Select();
                // Once a full scan arrives, the handler clears the box. Clearing fires TextChanged
                // again with empty text, which returns false, so the handler does not loop.
                EventHandler barCodeHandler =
                    new EventHandler((object sender, EventArgs e) =>
                    {
                        if (txtBarcode_textChange(sender, e) == true)
                        {
                            DGV.AllowUserToAddRows = false;

                            barCodeScanText.Text = "";
                        }
                    });
                barCodeScanText.TextChanged += barCodeHandler;
                // The grid sits 10 pixels below the barcode box and shares its left edge.
                DGV.Top = barCodeScanText.Bottom + borderWidth;



                DGV.Left = barCodeScanText.Left;

                yesButton.Text = "Save";
                yesButton.Font = new Font("Arial", 18, FontStyle.Bold);
                yesButton.BackColor = Color.Blue;
                yesButton.ForeColor = Color.White;
                // The save requires a phone, a name, at least one row and a non-empty ItemNumber
                // in row 0. Because this button's DialogResult is OK, the form closes after this
                // handler runs whether the save happened or not.
                yesButton.Click += (sender, EventArgs) =>
                {

                    // An empty grid (nothing read from the database) asks for an item number too.
                    if (string.IsNullOrEmpty(restPhone) == false && string.IsNullOrEmpty(restName) == false && DGV.RowCount > 0 &&
                        string.IsNullOrEmpty(DGV_utilities.geDGVCell_returnNULL_if_Empty(DGV.Rows[0].Cells["ItemNumber"])) == false)
                    {
                        put_scanItems.Save_newScanItem_toFireBaseDatabase(restPhone, restName, DGV);
                    }
                    else
                    {
                        MessageBox.Show("Need company phone # and company name and itemnumber");

                    }
                    barCodeScanText.Select();
                };

                // Cancel closes this sub-dialog only; the main dialog stays open behind it.
                cancelButton.Text = "Cancel";
                cancelButton.Font = new Font("Arial", 18, FontStyle.Bold);
                cancelButton.BackColor = Color.Red;
                cancelButton.ForeColor = Color.White;




                int tinyPixel = borderWidth;
                questionForm.Controls.AddRange(new Control[] { yesButton, cancelButton });

                int buttonHeight = 100;
                int buttonWidth = 200;
                // Cancel spans W/2 - 205 to W/2 - 5, and Save starts 10 pixels later at W/2 + 5,
                // so the pair is centred on the form.
                int leftButton = questionForm.Width / 2 - buttonWidth - tinyPixel / 2;



                // Buttons sit 160 pixels above the form's Bottom: 100 for their height and 60 for
                // the margin.
                int topButton = questionForm.Bottom - buttonHeight - 6 * tinyPixel;

                // The grid stretches down to 20 pixels above the buttons.
                DGV.Height = topButton - DGV.Top - 2 * borderWidth;

                cancelButton.SetBounds(leftButton, topButton, buttonWidth, buttonHeight);
                leftButton = cancelButton.Right + tinyPixel;

                yesButton.SetBounds(leftButton, topButton, buttonWidth, buttonHeight);

                yesButton.DialogResult = System.Windows.Forms.DialogResult.OK;

                cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                questionForm.FormBorderStyle = FormBorderStyle.FixedSingle;
                questionForm.StartPosition = FormStartPosition.Manual;
                questionForm.MinimizeBox = false;
                questionForm.MaximizeBox = false;
                questionForm.ControlBox = false;

                if (questionForm.ShowDialog() == DialogResult.OK)
                {
                    returnString = "YES";

                }
                else
                {
                    returnString = "NO"; ;


                }
                // Removing the handler keeps the shared box from collecting one more handler each
                // time this dialog opens.
                barCodeScanText.TextChanged -= barCodeHandler;
                barCodeScanText.Select();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex);
            }


            return returnString;

        }
        /// <summary>
        /// Edits a single item held in row 0 of the shared grid: a scan sets its number, "Get item
        /// info" fills the other fields from Firebase, and "Upload" saves the row. Only Cancel
        /// carries a DialogResult, so the other two buttons leave the form open.
        /// </summary>
        public string Enter_oneRecordDialog(string restPhone, string restName, DataGridView DGV)
        {
            string returnString = "NO"; //initially, not inserted yet!


            try
            {


                Form questionForm = new Form();
                Button yesButton = new Button();
                Button noButton = new Button();

                Button cancelButton = new Button();



                int RightTop = Screen.PrimaryScreen.Bounds.Right;
                int ScreenWidth = Screen.PrimaryScreen.Bounds.Width;

                int ScreenHeight = Screen.PrimaryScreen.Bounds.Height;
                int BottomRight = Screen.PrimaryScreen.Bounds.Bottom;

                int LeftTop = Screen.PrimaryScreen.Bounds.Top;
                int LeftBottom = Screen.PrimaryScreen.Bounds.Left;


                DGV.DataSource = null;
                DGV.Rows.Clear();

                DGV.AllowUserToAddRows = false;
                // A blank row is seeded with five values, matching the five columns from
                // DGV_create, so row 0 exists before any scan and the buttons can index it.
                DGV.Rows.Add("", "", "", "", "");



                questionForm.Text = "Show all scan items";

                int width = ScreenWidth + 80;// arbitrary

                int height = ScreenHeight + 80;
                int borderWidth = 10;



                questionForm.ClientSize = new System.Drawing.Size(width, height);
                questionForm.Location = new System.Drawing.Point(LeftBottom - borderWidth, LeftTop - borderWidth);
                questionForm.Controls.AddRange(new Control[] { barCodeScanText, DGV });

                barCodeScanText.Height = 2;
                barCodeScanText.Width = 2;
                barCodeScanText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                barCodeScanText.Font = new Font("Microsoft Sans Serif", 4, FontStyle.Regular);
                barCodeScanText.BackColor = Global.bodyBackgroundColor;
                barCodeScanText.ForeColor = Global.bodyBackgroundColor;
                barCodeScanText.Multiline = true;
                barCodeScanText.Top = questionForm.Top + 5 * borderWidth;
                barCodeScanText.Left = questionForm.Left + 10 * borderWidth;
                barCodeScanText.Clear();
                barCodeScanText.Select();
                EventHandler barCodeHandler =
                    new EventHandler((object sender, EventArgs e) =>
                    {
                        // Keystrokes before the line feed return false, so only a complete scan
                        // changes row 0.
                        if (txtBarcode_textChange(sender, e) == true) // barcode scan value is only needed
                        {
                           

                            DGV.AllowUserToAddRows = false;
                            // This branch covers a grid that has no rows at all.
                            if (DGV.RowCount == 0) //---> init
                            {
                                 // Trim strips the trailing line break, so only the scanned code
                                 // is stored.
                                 DGV.Rows.Add(barCodeScanText.Text.Trim(), "", "", "", ""); ;
                            }
                            else // keep up the row 0 , so that new item is updated/saved
                            {
                                // The row is reset only when a different code is scanned, e.g.
                                // "111" replacing "222", so the other item's name, quantities and
                                // price are not uploaded under the new number. Scanning the same
                                // code again keeps the values already entered.
                                if (DGV.Rows[0].Cells["ItemNumber"].Value.ToString() != barCodeScanText.Text.Trim())
                                {
                                    DGV.Rows[0].Cells["ItemNumber"].Value = barCodeScanText.Text.Trim();
                                    DGV.Rows[0].Cells["ItemName"].Value = "";
                                    DGV.Rows[0].Cells["Quanity"].Value = "";
                                    DGV.Rows[0].Cells["SoldQuanity"].Value = "";
                                    DGV.Rows[0].Cells["Price"].Value = "";
                                }
                            }
                           

                            barCodeScanText.Text = "";
                        }
                    });
                barCodeScanText.TextChanged += barCodeHandler;
                DGV.Top = barCodeScanText.Bottom + borderWidth;



                DGV.Left = barCodeScanText.Left;

                yesButton.Text = "Upload";
                yesButton.Font = new Font("Arial", 18, FontStyle.Bold);
                yesButton.BackColor = Color.Blue;
                yesButton.ForeColor = Color.White;
                yesButton.Click += (sender, EventArgs) =>
                {

                    // Unlike Save in the all-items dialog, there is no row-count check; this
                    // relies on the row 0 seeded on entry.
                    if (string.IsNullOrEmpty(restPhone) == false && string.IsNullOrEmpty(restName) == false &&
                        string.IsNullOrEmpty(DGV_utilities.geDGVCell_returnNULL_if_Empty(DGV.Rows[0].Cells["ItemNumber"])) == false)
                    {
                        put_scanItems.Save_newScanItem_toFireBaseDatabase(restPhone, restName, DGV);
                        MessageBox.Show("Upload Suuccessfully");
                    }
                    else
                    {
                        MessageBox.Show("Need company phone # and company name and itemnumber");
                    }
                    barCodeScanText.Select();
                };
                noButton.Text = "Get item info";
                noButton.Font = new Font("Arial", 18, FontStyle.Bold);
                noButton.BackColor = Color.Blue;
                noButton.ForeColor = Color.White;
                noButton.Click += (sender, EventArgs) =>
                {

                    int currentColumnIndex = DGV_utilities.getCurrentCellColumnIndex(DGV);
                    int currentRowIndex = DGV_utilities.getCurrentCellRowIndex(DGV);
                    // An empty or missing ItemNumber fails the IsNullOrEmpty test below, and a
                    // message is shown instead of a read.
                    string itemNumber = DGV_utilities.geDGVCell_returnNULL_if_Empty(DGV.Rows[0].Cells["ItemNumber"]);
                    if (string.IsNullOrEmpty(restPhone) == false && string.IsNullOrEmpty(restName) == false && 
                        string.IsNullOrEmpty(itemNumber) == false)
                    {
                        // The stored record's four fields overwrite row 0, while the scanned
                        // ItemNumber stays as it is.
                        EACH_SCAN_ITEM_MSG scanItem_rec = pull_scanItems.firebase_read_individual_item(restPhone, restName, itemNumber);



                        DGV.Rows[0].Cells["ItemName"].Value = scanItem_rec.ItemName;
                        DGV.Rows[0].Cells["Quanity"].Value = scanItem_rec.Quanity;
                        DGV.Rows[0].Cells["SoldQuanity"].Value = scanItem_rec.SoldQuanity;
                        DGV.Rows[0].Cells["Price"].Value = scanItem_rec.Price;
                    }
                    else
                    {
                        MessageBox.Show("Need company phone # and company name and itemnumber");
                    }


                    barCodeScanText.Select();
                };

                cancelButton.Text = "Cancel";
                cancelButton.Font = new Font("Arial", 18, FontStyle.Bold);
                cancelButton.BackColor = Color.Red;
                cancelButton.ForeColor = Color.White;




                int tinyPixel = borderWidth;
                questionForm.Controls.AddRange(new Control[] { yesButton, noButton, cancelButton });

                int buttonHeight = 100;
                int buttonWidth = 200;
                // leftButton = W/2 - (1.5 * 200 - 10) = W/2 - 290. The three 200-pixel buttons
                // with 10-pixel gaps span 620 pixels, from W/2 - 290 to W/2 + 330.
                int leftButton = (int)((questionForm.Width / 2) - (1.5 * buttonWidth - 1 * tinyPixel));
                // buttonWidth / 2 is 100, so the buttons' top is H/2 - 100 and their bottom edge
                // sits at the form's vertical midpoint.
                int topButton = (int)(questionForm.Height / 2 - buttonWidth / 2);


                cancelButton.SetBounds(leftButton, topButton, buttonWidth, buttonHeight);
                leftButton = cancelButton.Right + tinyPixel;
                noButton.SetBounds(leftButton, topButton, buttonWidth, buttonHeight);
                leftButton = noButton.Right + tinyPixel;                
                yesButton.SetBounds(leftButton, topButton, buttonWidth, buttonHeight);

                // The grid ends 20 pixels above the button row.
                DGV.Height = topButton - DGV.Top - 2*borderWidth;
                cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                questionForm.FormBorderStyle = FormBorderStyle.FixedSingle;
                questionForm.StartPosition = FormStartPosition.Manual;
                questionForm.MinimizeBox = false;
                questionForm.MaximizeBox = false;
                questionForm.ControlBox = false;

                if (questionForm.ShowDialog() == DialogResult.OK)
                {
                    returnString = "YES";

                }
                else
                {
                    returnString = "NO"; ;


                }
                // Detached here for the same reason as in the all-items dialog: the next opening
                // attaches a fresh handler.
                barCodeScanText.TextChanged -= barCodeHandler;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex);
            }


            return returnString;

        }
        /// <summary>
        /// Clears the grid and defines its five columns by name. "ItemNumber", "ItemName",
        /// "Quanity", "SoldQuanity" and "Price" are the keys used everywhere else in this class. It
        /// returns the column count, five.
        /// </summary>
        public int DGV_create(DataGridView DGV, int width)
        {
            DGV.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);



            DGV.DataSource = null;
            DGV.Rows.Clear();
            DGV.Columns.Clear();
            DGV.Columns.Add("ItemNumber", "Scan Number");
            DGV.Columns["ItemNumber"].Visible = true;
            DGV.Columns["ItemNumber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("ItemName", "Item Name");
            DGV.Columns["ItemName"].Visible = true;
            DGV.Columns["ItemName"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("Quanity", "Quanity");
            DGV.Columns["Quanity"].Visible = true;
            DGV.Columns["Quanity"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DGV.Columns.Add("SoldQuanity", "Sold Quanity");
            DGV.Columns["SoldQuanity"].Visible = true;
            DGV.Columns["SoldQuanity"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns.Add("Price", "Price");
            DGV.Columns["Price"].Visible = true;
            DGV.Columns["Price"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DGV.Columns["ItemNumber"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DGV.Columns["ItemName"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DGV.Columns["Quanity"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DGV.Columns["SoldQuanity"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DGV.Columns["Price"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Only the item name wraps, so long names grow the row instead of being clipped.
            DGV.Columns["ItemName"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;


            DGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            DGV.ColumnHeadersHeight = 40;
            DGV.RowTemplate.Height = 40;

            // Adjust the style of the DataGridView.
            DGV.RowsDefaultCellStyle.BackColor = Color.Bisque;
            DGV.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;

            int vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;

            // Splits the width left after the scroll bar and row headers evenly, with integer
            // division. For example, 1850 - 17 - 41 = 1792 gives 1792 / 5 = 358 pixels per column.
            int rowWidth = (int)((width - vertScrollBarWidth - DGV.RowHeadersWidth)) / DGV.ColumnCount;

            for (int k = 0; k < DGV.ColumnCount; k++)
            {
                DGV.Columns[k].Width = rowWidth;
            }
            DGV.Rows[0].Height = DGV.RowTemplate.Height;

            DGV.Width = width;
            


            return DGV.ColumnCount;


        }
        /// <summary>
        /// Fills a clicked cell from a pop-up pad: a numeric pad for quantity and sold quantity,
        /// and a dollar pad for price. It uses the grid's current cell rather than the event's
        /// column, and ItemName clicks change nothing.
        /// </summary>
        private void DGV_CellContentClick(object sender, DataGridViewCellEventArgs e, DataGridView DGV)
        {
            try
            {
                // The placeholder row is turned off again here, so a click cannot land on a row
                // that holds no item.
                DGV.AllowUserToAddRows = false;

                // Header clicks arrive with RowIndex -1 and are ignored.
                if (DGV.Rows.Count > 0 && e.RowIndex >= 0)
                {
                    int curCol = DGV_utilities.getCurrentCellColumnIndex(DGV);
                    int curRow = DGV_utilities.getCurrentCellRowIndex(DGV);

                    if (curCol != DGV.Columns["ItemName"].Index)
                    {

                        if (curCol == (DGV.Columns["Quanity"].Index))
                        {
                            DGV.Rows[curRow].Cells["Quanity"].Value = NumPadForm.NumPadForm_Entry("Enter Quanity", "", false);

                        }
                        else if (curCol == DGV.Columns["SoldQuanity"].Index)
                        {
                            DGV.Rows[curRow].Cells["SoldQuanity"].Value = NumPadForm.NumPadForm_Entry("Enter Quanity", "", false);


                        }
                        else if (curCol == DGV.Columns["Price"].Index)
                        {
                            // The stored price text carries a leading "$", e.g. pad input 4.50 is
                            // stored as "$4.50".
                            DGV.Rows[curRow].Cells["Price"].Value = "$" + NumPadForm.DollarNumPadForm_Entry("Enter Price", "0.00");
                        }

                    }
                    // EndEdit commits the value written by the pad before the grid is refreshed.
                    DGV.EndEdit();
                    DGV.Refresh();

                    int scrollPosition = DGV.FirstDisplayedScrollingRowIndex;
                    int currentRows = DGV.Rows.Count;
                    Console.WriteLine("currentRows {0}", currentRows);
                    Console.WriteLine("scrollPosition {0}", scrollPosition);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: DGV_CellContentClick " + ex);

            }

        }
        /// <summary>
        /// Returns true once the box's last character is a line feed (code 10), meaning the
        /// scanner's closing Enter has arrived. Empty text leaves the code at 0 and returns false.
        /// The sender must be a TextBox, or the cast throws.
        /// </summary>
        public bool txtBarcode_textChange(object sender, EventArgs e)
        {
            bool ret_boo = false;
            TextBox myTextBox = (TextBox)sender;
            Console.WriteLine(myTextBox.Text);

            int length = myTextBox.Text.Length;
            int asciiChar = 0;
            if (length > 0)
            {
                // Turns the last character into its code, e.g. "12345\r\n" ends in '\n', giving 10
                // and true, while "12345" ends in '5', giving 53 and false.
                asciiChar = Convert.ToInt32(Convert.ToChar(myTextBox.Text.Substring(length - 1, 1)));

                Console.WriteLine("asciiChar= " + asciiChar.ToString());

            }

            if (asciiChar == 10)
            {
                Console.WriteLine("Message length " + myTextBox.Text.Length.ToString());
                Console.WriteLine("message " + myTextBox.Text);


                ret_boo = true;
            }
            return ret_boo;
        }


    }

 

}
