/*
 * Prints a bar ticket for an order held in a DataGridView, listing only the rows whose menu ID
 * appears in a given list of drink menu IDs. checkToSeeIfOrderHasBarMenu lets a caller ask whether
 * any row qualifies before printing. Print_Entry stores the grid, the ID list and a flag in the
 * Info struct, points a new PrintDocument at the named printer and starts printing. The PrintPage
 * handler FormatPage then reads Info, so Info must be filled before Print runs. FormatPage moves
 * down the page with a running y offset and draws through small helpers that all use the shared
 * graphics field it sets at the start of the page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using POSRest;

namespace POSRest
{
    class Print_orderItemToBarPrinter
    {
        DGV_utilities DGV_utilities = new DGV_utilities();

        //-----
        //Declare
        Graphics graphics;
        /// <summary>
        /// Print_Entry fills this and FormatPage reads it. Info is a struct stored in a field, so
        /// the member assignments in Print_Entry change this field in place.
        /// </summary>
        public TicketHaderDef Info;
        /// <summary>
        /// Used only for centering: PrintHeader_1 and PrintHeader_2 center their text on x = 240 /
        /// 2 + 5 = 125.
        /// </summary>
        private const int paper_width = 240;

        /// <summary>
        /// Print_Entry replaces this with a new instance on each call, and each instance has its
        /// own PrintPage handler.
        /// </summary>
        PrintDocument PrintDocument;
        private Order order { get; set; }
        private Shop shop { get; set; }
        //-------------------------
        public bool checkToSeeIfOrderHasBarMenu(DataGridView orderDGV, List<string> drinkMainMenuIDList)
        {
            bool retValue = false;
            for (int i = 0; i < orderDGV.RowCount; i++)
            {
                // Only the trimmed text before the first comma of MenuID is compared, so "12, 3"
                // is tested as "12".
                string menuID = DGV_utilities.geDGVCell_returnNULL_if_Empty(orderDGV.Rows[i].Cells["MenuID"]).Split(',')[0].Trim();

                for (int j = 0; j < drinkMainMenuIDList.Count; j++)
                {
                    if (menuID == drinkMainMenuIDList[j])
                    {

                        retValue = true;
                        // This break leaves only the inner loop, so the scan goes on through later
                        // rows, but once the result is true it stays true.
                        break;
                    }
                }
            }
            return retValue;
        }

        //-------
        int InitialHeight = 360;
        /// <summary>
        /// InsertCustomizeField uses these spacing fields. FormatPage declares locals with the same
        /// names and values that hide them, so a change here does not affect FormatPage's own
        /// spacing.
        /// </summary>
        private int smallinc = 10;
        private int mediuminc = 12;
        private int largeinc = 15;

        //---
        private void AdjustHeight()
        {
            int height = 5 * order.ItemTransactions.Capacity;
            InitialHeight = InitialHeight + height;
            height = 5 * order.DealTransactions.Capacity;
            InitialHeight = InitialHeight + height;
        }
        //----------
        public void Print_Entry(string printername, DataGridView itemDGV, List<string> drinkMainMenuIDList, bool print2KitchenFlag)
        {
            // These must be set before Print, because FormatPage reads the grid and ID list only
            // through Info.
            Info.itemDGV = itemDGV;
            Info.drinkMainMenuIDList = drinkMainMenuIDList;
            Info.print2KitchenFlag = print2KitchenFlag;
            PrintDocument = new PrintDocument();
            PrintDocument.PrinterSettings.PrinterName = printername;
            // FormatPage never sets HasMorePages, so each job prints one page with every
            // qualifying row drawn on it.
            PrintDocument.PrintPage += new PrintPageEventHandler(FormatPage);
            PrintDocument.Print();

        }
        //------------------------



        //-------------------Draw----------------
        private void DrawAtStart(string text, int yOffset)
        {

            int xOffset = 10;
            int yOffsetInit = 5;
            Font headerFont = new Font("Helvetica", 8, FontStyle.Bold);
            this.graphics.DrawString(text, headerFont, new SolidBrush(Color.Black),
                        (float)(xOffset + 5), (float)(yOffsetInit + yOffset));
        }

        private void DrawAtStart10(string text, int yOffset)
        {

            int xOffset = 10;
            int yOffsetInit = 5;
            Font headerFont = new Font("Helvetica", 10, FontStyle.Bold);
            this.graphics.DrawString(text, headerFont, new SolidBrush(Color.Black),
                        (float)(xOffset + 5), (float)(yOffsetInit + yOffset));
        }


        /// <summary>
        /// Draws bold 10pt text centered on x = 125. The center alignment makes the string extend
        /// equally on both sides of that point. PrintHeader_2 below does the same in a regular
        /// font.
        /// </summary>
        private void PrintHeader_1(string text, int yOffset)
        {
            StringFormat shopNameFormat = new StringFormat();
            shopNameFormat.Alignment = StringAlignment.Center;

            var stringFormat = new StringFormat(StringFormatFlags.NoClip);
            var formatCenter = new StringFormat(stringFormat);
            var formatRight = new StringFormat(stringFormat);

            formatCenter.Alignment = StringAlignment.Center;
            formatRight.Alignment = StringAlignment.Far;
            stringFormat.Alignment = StringAlignment.Near;

            int paperWidth = paper_width / 2;
            int xOffset = 5;
            int yOffsetInit = 5;
            Font headerFont = new Font("Helvetica", 10, FontStyle.Bold);
            this.graphics.DrawString(text, headerFont, new SolidBrush(Color.Black),
                        (float)(paperWidth + xOffset), (float)(yOffsetInit + yOffset), formatCenter);
        }


        private void PrintHeader_2(string text, int yOffset)
        {
            //----Ajust to the center
            StringFormat shopNameFormat = new StringFormat();
            shopNameFormat.Alignment = StringAlignment.Center;

            var stringFormat = new StringFormat(StringFormatFlags.NoClip);
            var formatCenter = new StringFormat(stringFormat);
            var formatRight = new StringFormat(stringFormat);

            formatCenter.Alignment = StringAlignment.Center;
            formatRight.Alignment = StringAlignment.Far;
            stringFormat.Alignment = StringAlignment.Near;

            int paperWidth = paper_width / 2;
            int xOffset = 5;
            int yOffsetInit = 5;
            Font headerFont = new Font("Helvetica", 10, FontStyle.Regular);
            this.graphics.DrawString(text, headerFont, new SolidBrush(Color.Black),
                        (float)(paperWidth + xOffset), (float)(yOffsetInit + yOffset), formatCenter);
        }

        //-----------------

        private void InsertItem(string key, string value, int yOffset)
        {

            // Draws key at x = 15 and value at x = 140 on the same line. InsertHeaderStyleItem
            // lays them out the same way in bold.
            Font priceFont = new Font("Helvetica", 8, FontStyle.Regular);
            int xOffset = 10;
            int yOffsetInit = 5;
            this.graphics.DrawString(key, priceFont, new SolidBrush(Color.Black),
                        (float)(xOffset + 5), (float)(yOffsetInit + yOffset));

            this.graphics.DrawString(value, priceFont, new SolidBrush(Color.Black),
                        (float)(xOffset + 130), (float)(yOffsetInit + yOffset));
        }

        /// <summary>
        /// Parses text of three lines, each shaped as "label: values", and draws each non-empty
        /// section below the one before it at x = 30 or more. It returns the y offset of the
        /// block's bottom so that FormatPage can continue from there.
        /// </summary>
        private int InsertCustomizeField(string key, int yOffset)
        {
            int yOffsetReturned = yOffset;
            //--
            Font smallFont = new Font("Helvetica", 9, FontStyle.Regular);

            int xOffset = 10;
            int yOffsetInit = 5;

            // The text is split on any kind of line break. For example, "Options: a,b\r\nExtras:
            // c$1\r\nNote: hi" gives three lines. Text without at least three lines, each
            // with a ':', draws nothing.
            string[] strLine = key.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
            if (strLine.Length < 3 || strLine[0].IndexOf(':') < 0 || strLine[1].IndexOf(':') < 0 || strLine[2].IndexOf(':') < 0)
            {
                return yOffsetReturned;
            }
            // This line is split on every ':', so only the text between the first and second ':'
            // is used. The third line is split on the first ':' only, so a note there can contain
            // further colons.
            string[] masterOption = strLine[0].Split(':');
            string masterOptionValue = masterOption[1].Trim();
            string[] masterOptionValueArray = masterOptionValue.Split(',');
            //----
            string[] attributeName = strLine[1].Split(':');
            string attributeNameValue = attributeName[1].Trim();
            string[] attributeNameValueArray = attributeNameValue.Split(',');
            //---
            string[] attributeCustomizeName = strLine[2].Split(new[] { ':' }, 2);
            string attributeCustomizeNameValue = attributeCustomizeName[1].Trim();

            //----
            int xOffset1 = 20;
            int xOffset2 = 1;
            if (!string.IsNullOrEmpty(masterOptionValue))
            {
                string masterOptionValueStr = masterOption[0] + ":\r\n     ";
                for (int i = 0; i < masterOptionValueArray.Length; i++)
                {
                    if (!string.IsNullOrEmpty(masterOptionValueArray[i]))
                    {
                        // xOffset2 is 1, so i % 1 is 0 for every i. Each non-empty value therefore
                        // goes on its own line, indented by five spaces, and adds largeinc to the
                        // bottom.
                        if (i % xOffset2 == 0)
                        {
                            masterOptionValueStr = masterOptionValueStr + masterOptionValueArray[i].Trim() + "\r\n     ";
                            yOffsetReturned = yOffsetReturned + largeinc;
                        }
                        else
                        {
                            masterOptionValueStr = masterOptionValueStr + masterOptionValueArray[i].Trim() + ", ";
                        }
                    }

                }
                // The block is drawn at the section's start (yOffset), while yOffsetReturned
                // tracks its bottom. For example, starting at 147 with "a,b": the bottom becomes
                // 147 + 15 + 15 = 177, then 192 after the label line, and the next section starts
                // at 202.
                this.graphics.DrawString(masterOptionValueStr, smallFont, new SolidBrush(Color.Black),
                           (float)(xOffset + xOffset1), (float)(yOffsetInit + yOffset));
                yOffsetReturned = yOffsetReturned + largeinc;
                //--
                yOffset = yOffsetReturned + smallinc;
            }
            //---
            if (!string.IsNullOrEmpty(attributeNameValue))
            {
                string attributeNameValueStr = attributeName[0] + ":\r\n     ";
                for (int i = 0; i < attributeNameValueArray.Length; i++)
                {
                    if (!string.IsNullOrEmpty(attributeNameValueArray[i]))
                    {

                        // Only the text before '$' is printed, so "c$1" shows as "c".
                        string[] strSplit = attributeNameValueArray[i].Trim().Split('$');
                        if (i % xOffset2 == 0)
                        {
                            attributeNameValueStr = attributeNameValueStr + strSplit[0].Trim() + "\r\n     ";
                            yOffsetReturned = yOffsetReturned + largeinc;
                        }
                        else
                        {
                            attributeNameValueStr = attributeNameValueStr + strSplit[0].Trim() + ", ";
                        }
                    }

                }
                this.graphics.DrawString(attributeNameValueStr, smallFont, new SolidBrush(Color.Black),
                           (float)(xOffset + xOffset1), (float)(yOffsetInit + yOffset));
                // The gap before the note section is largeinc, wider than the smallinc gap that
                // follows the options section.
                yOffsetReturned = yOffsetReturned + largeinc;
                //--
                yOffset = yOffsetReturned + largeinc;
            }
            //----
            //---------
            int customizeMaxLength = 40;
            if (!string.IsNullOrEmpty(attributeCustomizeNameValue))
            {

                string attributeCustomizeNameValueStr = attributeCustomizeName[0] + ": ";
                string strVal = attributeCustomizeNameValue.Trim();
                // After trimming, the note is cut to its first 40 characters.
                if (strVal.Length > customizeMaxLength)
                {
                    strVal = strVal.Substring(0, customizeMaxLength);
                }
                attributeCustomizeNameValueStr = attributeCustomizeNameValueStr + strVal;
                // The note is drawn on one line at x = 10 + 20 + 5 = 35, and it adds a single
                // largeinc to the bottom.
                this.graphics.DrawString(attributeCustomizeNameValueStr, smallFont, new SolidBrush(Color.Black),
                           (float)(xOffset + xOffset1 + 5), (float)(yOffsetInit + yOffset));
                yOffsetReturned = yOffsetReturned + largeinc;
            }
            // The result is never less than the offset passed in. It equals it only when all three
            // sections are empty or the text lacks three lines with a ':'.
            return yOffsetReturned;
        }

        //--------------------
        private void Insert3Items(string key0, string key1, string key2, int yOffset)
        {

            // Draws an item row in 10pt bold: quantity at x = 12, name at x = 35 and size at x =
            // 255.
            Font priceFont = new Font("Helvetica", 10, FontStyle.Bold);
            int xOffset = 10;
            int yOffsetInit = 5;
            this.graphics.DrawString(key0, priceFont, new SolidBrush(Color.Black),
                        (float)(xOffset + 2), (float)(yOffsetInit + yOffset));

            this.graphics.DrawString(key1, priceFont, new SolidBrush(Color.Black),
                        (float)(xOffset + 25), (float)(yOffsetInit + yOffset));

            int key1Offset = 245;
            this.graphics.DrawString(key2, priceFont, new SolidBrush(Color.Black),
                        (float)(xOffset + key1Offset), (float)(yOffsetInit + yOffset));
        }
        //-----------
        private void InsertHeaderStyleItem(string key, string value, int yOffset)
        {

            Font priceFont = new Font("Helvetica", 8, FontStyle.Bold);
            int xOffset = 10;
            int yOffsetInit = 5;
            this.graphics.DrawString(key, priceFont, new SolidBrush(Color.Black),
                        (float)(xOffset + 5), (float)(yOffsetInit + yOffset));

            this.graphics.DrawString(value, priceFont, new SolidBrush(Color.Black),
                        (float)(xOffset + 130), (float)(yOffsetInit + yOffset));
        }
        private void InsertHeaderStyle3Items(string key0, string key1, string key2, int yOffset)
        {
            int xOffset = 10;
            int yOffsetInit = 5;
            // Draws the column titles in 12pt regular at x = 12, 70 and 240, roughly above the
            // columns that Insert3Items uses.
            Font priceFont = new Font("Helvetica", 12, FontStyle.Regular);
            int key0Offset = 2;
            this.graphics.DrawString(key0, priceFont, new SolidBrush(Color.Black),
                        (float)(xOffset + key0Offset), (float)(yOffsetInit + yOffset));
            int key1Offset = 60;
            this.graphics.DrawString(key1, priceFont, new SolidBrush(Color.Black),
                        (float)(xOffset + key1Offset), (float)(yOffsetInit + yOffset));

            int key2Offset = 230;
            this.graphics.DrawString(key2, priceFont, new SolidBrush(Color.Black),
                        (float)(xOffset + key2Offset), (float)(yOffsetInit + yOffset));
        }
        //------
        private void DrawLine(string text, Font font, int yOffset, int xOffset)
        {

            // Draws text at x = 10 + xOffset and y = 5 + yOffset. DrawSimpleString below does
            // exactly the same.
            int xOffsetInit = 10;
            int yOffsetInit = 5;
            this.graphics.DrawString(text, font, new SolidBrush(Color.Black),
                        (float)(xOffsetInit + xOffset), (float)(yOffsetInit + yOffset));
        }
        //-------
        private void DrawSimpleString(string text, Font font, int yOffset, int xOffset)
        {

            int xOffsetInit = 10;
            int yOffsetInit = 5;
            this.graphics.DrawString(text, font, new SolidBrush(Color.Black),
                        (float)(xOffsetInit + xOffset), (float)(yOffsetInit + yOffset));
        }
        //-----------

        private void FormatPage(object sender, PrintPageEventArgs e)
        {//This method formats the Page and tells the Print Document

            //what to print
            graphics = e.Graphics;

            // Used only for the dashed separator line.
            Font priceFont = new Font("Helvetica", 10, FontStyle.Regular);

            //-----
            int yOffset = 10;
            // These locals hide the class fields of the same names and carry the same values.
            int smallinc = 10;
            int mediuminc = 12;
            int largeinc = 15;

            //--------------
            string oderTable = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[0].Cells["TableNumber"]);
            // Every header value comes from row 0, so the grid must have at least one row.
            string oderNum = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[0].Cells["OrderNumber"]);
            string oderDate = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[0].Cells["Date"]);
            string oderType = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[0].Cells["OrderType"]);
            string payStatus = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[0].Cells["PayStatus"]);

            //-----Header format
            yOffset = yOffset + largeinc;
            // When the table cell holds exactly "Take out", fixed text is printed in place of the
            // OrderType value.
            if (oderTable != "Take out")
            {
                PrintHeader_1("Order type: " + oderType, yOffset);
            }
            else
            {
                PrintHeader_1("Order type: Take out", yOffset);
            }
            // Traced from the start at 10: the header is at 25, the separator at 50, the order
            // line at 62, the date at 77, the column titles at 102, and the first item row is
            // drawn 10 below 117.
            yOffset = yOffset + largeinc + 10;
            //====================

            string lineSeperator = "-------------------------------------";//printing dashes

            DrawLine(lineSeperator, priceFont, yOffset, 0);
            yOffset = yOffset + mediuminc;
            //--
            DrawAtStart10("Order # " + oderNum + ", Table # " + oderTable + ", " + payStatus, yOffset);
            yOffset = yOffset + largeinc;
            //---
            DrawAtStart("Date: " + oderDate, yOffset);
            yOffset = yOffset + smallinc;

            //--------------------

            yOffset = yOffset + largeinc;
            InsertHeaderStyle3Items("Qty", "Name. ", "Size. ", yOffset);

            yOffset = yOffset + largeinc;
            //---------------
            for (int i = 0, count = Info.itemDGV.Rows.Count; i < count; i++)
            {
                bool showflag = false;
                //-----
                string menuID = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[i].Cells["MenuID"]).Split(',')[0].Trim();

                // Uses the same rule as checkToSeeIfOrderHasBarMenu: the trimmed MenuID text
                // before the first comma must equal an entry in the list.
                for (int j = 0; j < Info.drinkMainMenuIDList.Count; j++)
                {
                    if (menuID == Info.drinkMainMenuIDList[j])
                    {
                        showflag = true;
                        break;
                    }
                }
                if(showflag)
                {
                    //--
                    string itemNumber = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[i].Cells["ItemNumber"]);
                    //--
                    string itemName = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[i].Cells["ItemName"]);
                    //--
                    if (!string.IsNullOrEmpty(itemNumber))
                    {
                        //-----

                        int stringL = 20;
                        // Names longer than 20 characters are cut to their first 20.
                        if (itemName.Length > stringL)
                        {
                            itemName = itemName.Substring(0, stringL);
                        }
                        //-----
                        string qty = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[i].Cells["Quanity"]);
                        //---
                        string[] response = DGV_utilities.geDGVCell_returnFloat_if_Empty(Info.itemDGV.Rows[i].Cells["Size"]).Split(',');
                        string response_size = "";
                        // A size is shown only when the Size cell contains a comma. "Large,2.50"
                        // shows "Large", and a value with no comma leaves the size column blank.
                        if (response.Length > 1)
                        {
                            response_size = response[0];
                        }

                        //---
                        yOffset = yOffset + smallinc;
                        // Each row is drawn 10 below the previous position, and its customize
                        // block starts 20 below the row.
                        Insert3Items(qty, itemName, response_size, yOffset);

                        //--
                        yOffset = yOffset + smallinc;
                        string itemNameNumber = DGV_utilities.geDGVCell_returnFloat_if_Empty(Info.itemDGV.Rows[i].Cells["Customize"]);

                        yOffset = yOffset + smallinc;

                        // If the customize text does not parse into three colon lines, the
                        // returned value equals yOffset.
                        int yOffsetReturned = InsertCustomizeField(itemNameNumber, yOffset);
                        //------
                        if (yOffsetReturned > yOffset)
                        {
                            yOffset = yOffsetReturned + largeinc;
                        }

                    }
                }
            }
            //------

        }

        /// <summary>
        /// Carries data from Print_Entry to FormatPage through the Info field.
        /// </summary>
        public struct TicketHaderDef
        {
            public string CompanyName { get; set; }
            public string Address { get; set; }
            public string City { get; set; }
            public string State { get; set; }
            public string ZipCode { get; set; }
            public string CompanyTel { get; set; }
            public string TicketNo { get; set; }
            public string TableNo { get; set; }
            public string TicketDate { get; set; }
            /// <summary>
            /// FormatPage reads the columns MenuID, ItemNumber, ItemName, Quanity, Size and
            /// Customize from each row. It also reads TableNumber, OrderNumber, Date, OrderType and
            /// PayStatus from row 0.
            /// </summary>
            public DataGridView itemDGV { get; set; }
            /// <summary>
            /// Entries are compared by exact string equality with the trimmed first part of each
            /// row's MenuID.
            /// </summary>
            public List<string> drinkMainMenuIDList { get; set; }
            public bool print2KitchenFlag { get; set; }
        }
    }
}
