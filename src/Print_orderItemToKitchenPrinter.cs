/*
 * Prints two kinds of output on a named printer through System.Drawing.Printing: a kitchen ticket
 * built from the rows of an order DataGridView, and a daily income report built from an income
 * grid. Each class creates a PrintDocument, attaches its PrintPage handler and calls Print. The
 * handler stores e.Graphics in the graphics field, and every draw helper uses that field, so the
 * helpers only work while the handler runs. Layout follows a running y coordinate: the page
 * handler adds fixed spacings to it, and the field printers return the new y after drawing text
 * that spans several lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;


namespace POSRest
{
    /// <summary>
    /// Keeps the job's inputs in Info between Print_Entry and the PrintPage callback, so calling
    /// Print_Entry again on the same instance replaces them.
    /// </summary>
    class Print_orderItemToKitchenPrinter
    {
       
        /// <summary>
        /// FormatPage reads only itemDGV, drinkMainMenuIDList and print2KitchenFlag; the company
        /// and ticket properties are not read or written in this class.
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
            public string TicketDate { get; set; }
            public DataGridView itemDGV { get; set; }
            public List<string> drinkMainMenuIDList { get; set; }
            public bool print2KitchenFlag { get; set; }
        }
        /// <summary>
        /// The field has the same name as its type, so the grid helper calls in this class go
        /// through this instance.
        /// </summary>
        DGV_utilities DGV_utilities = new DGV_utilities();
        /// <summary>
        /// Set at the start of FormatPage; until the first page event it is null, and every drawing
        /// helper depends on it.
        /// </summary>
        Graphics graphics;
        private const int paper_width = 240;
        public TicketHaderDef Info;


        PrintDocument
            PrintDocument;

     

        Order order { get; set; }
        Shop shop { get; set; }
        /// <summary>
        /// Counts rows whose MenuID matches a drink ID and returns true when at least one row does
        /// not match, meaning the order has something for the kitchen. With 3 rows of which 2 are
        /// drinks, 2 &lt; 3 gives true; an empty grid gives 0 &lt; 0, which is false.
        /// </summary>
        public bool checkToSeeIfOrderHasKitchenMenu(DataGridView orderDGV, List<string> drinkMainMenuIDList)
        {
            bool need2print2Kichen = false;
            int cuontDrinkMenuID=0;
            for (int i = 0; i < orderDGV.RowCount; i++)
            {
                string menuID_mixedwithOption = DGV_utilities.geDGVCell_returnNULL_if_Empty(orderDGV.Rows[i].Cells["MenuID"]);

                // Only the text before the first comma is compared, trimmed; the rest of the cell
                // holds options that play no part in the match.
                string menuID= menuID_mixedwithOption.Split(',')[0].Trim();
                for (int j = 0; j < drinkMainMenuIDList.Count; j++)
                {
                    if (menuID == drinkMainMenuIDList[j])
                    {
                        cuontDrinkMenuID += 1;
                        // Stops at the first match, so a row counts once even if its ID appears
                        // more than once in the drink list.
                        break;
                    }
                }
                

            }
            if (cuontDrinkMenuID < orderDGV.RowCount)
            {
                
                need2print2Kichen = true;
            }
            return need2print2Kichen;
        }

        int InitialHeight = 360;
        int smallinc = 10;
        int mediuminc = 12;
        int largeinc = 15;
        /// <summary>
        /// Adds 5 units to InitialHeight for each item and for each deal, using the Capacity of
        /// both transaction lists. With 4 items and 2 deals: 360 + 20 + 10 = 390. InitialHeight is
        /// a field that is never reset, so repeated calls keep adding.
        /// </summary>
        private void AdjustHeight()
        {
            int itemCount = order.ItemTransactions.Capacity;
            int dealCount = order.DealTransactions.Capacity;

            int heigh = 0;
      
            heigh = 5 * itemCount;
            InitialHeight += heigh;

            heigh = 5 * dealCount;
            InitialHeight += heigh;
        }
        /// <summary>
        /// Info has to be filled before Print, because Print raises PrintPage, which runs
        /// FormatPage, and FormatPage reads the grid, the drink list and the flag from Info. Each
        /// call creates a new PrintDocument. HasMorePages is never set, so each job prints one
        /// page.
        /// </summary>
        public void Print_Entry(string printername, DataGridView itemDGV,List<string> drinkMainMenuIDList, bool print2KitchenFlag)
        {         
            Info.itemDGV = itemDGV;
            Info.drinkMainMenuIDList = drinkMainMenuIDList;
            Info.print2KitchenFlag = print2KitchenFlag;

            PrintDocument = new PrintDocument();
            PrintDocument.PrinterSettings.PrinterName = printername;
            PrintDocument.PrintPage += FormatPage;
            PrintDocument.Print();
        }
        /// <summary>
        /// Draws 8pt bold text at x = 15 and y = yOffset + 5, the same left margin used by the
        /// other left-aligned helpers.
        /// </summary>
        private void DrawAtStart(string text, int yOffset)
        {
            int xOffset = 10;
            int topOffset = 5;

            Font font = new Font("Helvetica", 8, FontStyle.Bold);

            graphics.DrawString(text, font, new SolidBrush(
                          Color.Black), xOffset + 5, topOffset + yOffset);
        }
        /// <summary>
        /// Same position as DrawAtStart, but with the caller's font. FormatPage uses it for the
        /// 12pt order line.
        /// </summary>
        private void DrawAtStart_custom(string text, int yOffset,Font minifont)
        {
            int xOffset = 10;
            int topOffset = 5;


            graphics.DrawString(text, minifont, new SolidBrush(
                          Color.Black), xOffset + 5, topOffset + yOffset);
        }

        /// <summary>
        /// With Center alignment and a point origin, DrawString centres the text on x = 125 rather
        /// than starting it there. This gives a centred 10pt bold title on the narrow ticket.
        /// </summary>
        private void PrintHeader_1(string text, int yOffset)
        {
            StringFormat centeredText = new StringFormat();
            centeredText.Alignment = StringAlignment.Center;

            StringFormat drawFormat = new StringFormat(StringFormatFlags.NoClip);
            StringFormat centerAlignFormat = new StringFormat(drawFormat);
            StringFormat rightAlignFormat = new StringFormat(drawFormat);
            centerAlignFormat.Alignment = System.Drawing.StringAlignment.Center;
            rightAlignFormat.Alignment = System.Drawing.StringAlignment.Far;
            drawFormat.Alignment = System.Drawing.StringAlignment.Near;

            int xOffset = 120;
            int topOffset = 5;

            Font font = new Font("Helvetica", 10, FontStyle.Bold);

            graphics.DrawString(text, font, new SolidBrush(
                          Color.Black), xOffset+5, topOffset + yOffset, centerAlignFormat);
            

        }
        /// <summary>
        /// Same centred placement as PrintHeader_1, in regular rather than bold weight.
        /// </summary>
        private void PrintHeader_2(string text, int yOffset)
        {
            StringFormat centeredText = new StringFormat();
            centeredText.Alignment = StringAlignment.Center;

            StringFormat drawFormat = new StringFormat(StringFormatFlags.NoClip);
            StringFormat centerAlignFormat = new StringFormat(drawFormat);
            StringFormat rightAlignFormat = new StringFormat(drawFormat);
            centerAlignFormat.Alignment = System.Drawing.StringAlignment.Center;
            rightAlignFormat.Alignment = System.Drawing.StringAlignment.Far;
            drawFormat.Alignment = System.Drawing.StringAlignment.Near;

            int xOffset = 120;
            int topOffset = 5;

            Font font = new Font("Helvetica", 10);

            graphics.DrawString(text, font, new SolidBrush(
                          Color.Black), xOffset + 5, topOffset + yOffset, centerAlignFormat);


        }
        /// <summary>
        /// Draws key at x = 15 and value at x = 140, making a two-column label/value row in 8pt.
        /// </summary>
        private void InsertItem(string key, string value, int yOffset)
        {
            Font font = new Font("Helvetica", 8);
            int xOffset = 10;
            int topOffset = 5;

            graphics.DrawString(key, font, new SolidBrush(Color.Black), xOffset + 5, topOffset + yOffset);
            graphics.DrawString(value, font, new SolidBrush(Color.Black), xOffset + 130, topOffset + yOffset);
        }
        
        /// <summary>
        /// Reformats each of the three sections so that a colon starts a new indented line and each
        /// comma starts another. For example, "Protein: Beef, Pork" becomes a label line followed
        /// by two indented lines. Returns the y below the drawn text for FormatPage to continue
        /// from.
        /// </summary>
        private int printBYOFields(string broth, string protein, string extra, int yOffset)
        {
            int resulteY = yOffset;
            Font font = new Font("Helvetica", 10);
            Font font2 = new Font("Helvetica", 14,FontStyle.Bold);
            
            int xOffset = 10;
            int topOffset = 5;
            int startPort_tocompe_withItemName = 20;
            // print Broth field
            broth = broth.Replace(":", ":\r\n     ");
            // The colon replacement runs first, so a "label: a, b" string ends up with the label
            // on its own line and every value indented by five spaces.
            broth = broth.Replace(",", "\r\n     ");

            graphics.DrawString(broth, font2, new SolidBrush(
                         Color.Black), xOffset + startPort_tocompe_withItemName, topOffset + yOffset);

            // Leaves 30 units for the broth block, whatever the number of lines it holds.
            resulteY += 2 * largeinc;


            //print Protein
            yOffset = resulteY + 2 * smallinc;

            // The part count is taken from the protein text before reformatting; it sets how far y
            // advances below this section.
            string[] subs = protein.Split(',');

            protein = protein.Replace(":", ":\r\n     ");
            protein = protein.Replace(",", "\r\n     ");

            graphics.DrawString(protein, font2, new SolidBrush(
                         Color.Black), xOffset + startPort_tocompe_withItemName, topOffset + yOffset);

            resulteY += 2 * largeinc * subs.Length;

            // print Extra field
            yOffset = resulteY + (int)(subs.Length * smallinc);

            // Example with yOffset 100, protein "Protein: Beef, Pork" (2 parts) and extra "Extra:
            // Egg" (1 part): broth is drawn at 100, resulteY becomes 130, protein at 150, resulteY
            // 190, extra at 210, and the method returns 220.
            subs = extra.Split(',');


            extra = extra.Replace(":", ":\r\n     ");
            extra = extra.Replace(",", "\r\n     ");
            graphics.DrawString(extra, font2, new SolidBrush(
                         Color.Black), xOffset + startPort_tocompe_withItemName, topOffset + yOffset);
            resulteY += 2 * largeinc * (subs.Length);
            yOffset = resulteY + smallinc;



            return resulteY;
        }

        /// <summary>
        /// Draws the add/substitute text with the same colon and comma line breaks as
        /// printBYOFields. It returns yOffset + 30 + 10 per resulting line. For "Add: Egg, Corn"
        /// the text becomes 3 lines, so a start of 100 returns 160.
        /// </summary>
        private int printBWOFields(string addOrSub, int yOffset)
        {
            int resulteY = yOffset;
            Font font = new Font("Helvetica", 10);
            Font font2 = new Font("Helvetica", 14, FontStyle.Bold);

            int xOffset = 10;
            int topOffset = 5;
            int startPort_tocompe_withItemName = 20;

            addOrSub = addOrSub.Replace(":", ":\r\n     ");
            addOrSub = addOrSub.Replace(",", "\r\n     ");

            graphics.DrawString(addOrSub, font2, new SolidBrush(
                         Color.Black), xOffset + startPort_tocompe_withItemName, topOffset + yOffset);

            resulteY += 2 * largeinc;
            string[] addsubs;
            // Lines are counted after reformatting, so every comma and colon adds 10 units of
            // space below the block.
            addsubs = addOrSub.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

            yOffset = resulteY + addsubs.Length * smallinc;

            resulteY = yOffset;
            return resulteY;

        }
        /// <summary>
        /// Draws up to three sections: a removal list, an extras list and a free-text line, each
        /// shown only if its value after the colon is non-empty. Returns the y below whatever was
        /// drawn. It returns yOffset unchanged if all three are empty.
        /// </summary>
        private int InsertCustomizeField(string key, int yOffset)
        {
            int resulteY = yOffset;
            Font font = new Font("Helvetica", 10);
            Font font2 = new Font("Helvetica", 14, FontStyle.Bold);

            int xOffset = 10;
            int topOffset = 5;
            // Expects at least three lines, each shaped "label: value". The text is split on any
            // kind of line break.
            // Fewer than three parts, or a part without ':', makes the indexing below throw.
            string[] sepArator = key.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
            string[] fields_detail1 = sepArator[0].Split(':');
            string removeFieldValue = fields_detail1[1].Trim();
            string[] detail1_subs = removeFieldValue.Split(',');
            string[] fields_detail2 = sepArator[1].Split(':');
            string extraValue = fields_detail2[1].Trim();
            string[] detail2_subs = extraValue.Split(',');
            // The split is limited to two parts, so any colons inside the free text stay part of
            // the value.
            string[] fields_detail3 = sepArator[2].Split(new[] { ':' }, 2);
            string lineValue = fields_detail3[1].Trim();

            int startPort_tocompe_withItemName = 20;
            // With token set to 1, i % token is always 0, so every non-empty item goes on its own
            // indented line and adds 15 to resulteY.
            int token = 1;
            if (!string.IsNullOrEmpty(removeFieldValue))
            {
                string new_str = fields_detail1[0] + ":\r\n     ";
                for (int i = 0; i < detail1_subs.Length; i++)
                {
                    if (!string.IsNullOrEmpty(detail1_subs[i]))
                    {
                        if (i % token == 0)
                        {
                            new_str = new_str + detail1_subs[i].Trim() + "\r\n     ";
                            resulteY += largeinc;
                        }       
                        else
                        {
                            new_str = new_str + detail1_subs[i].Trim() + ", ";
                        }

                    }

                }

                graphics.DrawString(new_str, font2, new SolidBrush(Color.Black), xOffset + startPort_tocompe_withItemName, topOffset + yOffset);


                // After the items, a further 45 is added. The next section starts 10 below that,
                // so a removal list of two items starting at y 100 moves the next section to 100 +
                // 30 + 45 + 10 = 185.
                resulteY += 3 * largeinc;
                yOffset = resulteY + smallinc;
            }

            if (!string.IsNullOrEmpty(extraValue))
            {
                // The extras section is drawn at the y left by the removal section, or at the
                // original yOffset if the removal value was empty.
                string new_str = fields_detail2[0] + ":\r\n     ";
                for (int i = 0; i < detail2_subs.Length; i++)
                {
                    if (!string.IsNullOrEmpty(detail2_subs[i]))
                    {
                        // Keeps only the text before the first '$' in each extra and drops
                        // whatever follows it.
                        string[] tempDetail = detail2_subs[i].Trim().Split('$');
                        if (i % token == 0)
                        {
                            new_str = new_str + tempDetail[0].Trim() + "\r\n     ";
                            resulteY += largeinc;
                        } 
                        else
                        {
                            new_str = new_str + tempDetail[0].Trim() + ", ";
                        }
                    }
                    

                }
                graphics.DrawString(new_str, font2, new SolidBrush(Color.Black), xOffset + startPort_tocompe_withItemName, topOffset + yOffset);


                resulteY += 3 * largeinc;
                // Leaves a 15-unit gap before the free-text section, where the removal section
                // left 10.
                yOffset = resulteY + largeinc;
            }

            if (!string.IsNullOrEmpty(lineValue))
            {
                // Cuts the free text into 25-character pieces, rounding up. A 60-character note
                // gives 60 / 25 = 2 with a remainder of 10, so 3 pieces. The pieces are cut
                // mid-word and trimmed, and each adds 15 to y before the final 45.
                int stepCutWord = 25;
                int temp = lineValue.Length / stepCutWord;
                if (lineValue.Length % stepCutWord > 0) temp += 1;

                List<string> addsubs = new List<string>();
                for (int i = 0; i < temp; i++)
                {
                    string temxxx = "";
                    var offSets = i * stepCutWord;
                    if (lineValue.Length - offSets >= stepCutWord)
                    {

                        temxxx = lineValue.Substring(offSets, stepCutWord);
                    }
                    else
                    {
                        var rest = lineValue.Length - offSets;

                        temxxx = lineValue.Substring(offSets, rest);
                    }
                    addsubs.Add(temxxx.Trim());
                }

                string new_str = fields_detail3[0] + ":\r\n     ";
                for (int i = 0; i < addsubs.Count; i++)
                {

            
                    new_str = new_str + addsubs[i].Trim() + "\r\n     ";
                    resulteY += largeinc;
                        

                    

                }
                // This section starts 5 units further right than the other two.
                graphics.DrawString(new_str, font2, new SolidBrush(Color.Black), xOffset + startPort_tocompe_withItemName + 5, topOffset + yOffset);


                resulteY += 3 * largeinc;

            }



            return resulteY;
        }
        /// <summary>
        /// Draws three 10pt bold columns at x = 12, 35 and 255.
        /// </summary>
        private void Insert3Items(string key0, string key1, string key2, int yOffset)
        {
            Font font = new Font("Helvetica", 10,FontStyle.Bold);
            int xOffset = 10;
            int topOffset = 5;

            graphics.DrawString(key0, font, new SolidBrush(Color.Black), xOffset + 2,
                          topOffset + yOffset);
            graphics.DrawString(key1, font, new SolidBrush(Color.Black), xOffset + 25,
                         topOffset + yOffset);
            int QtyAndName = 245;
            graphics.DrawString(key2, font, new SolidBrush(Color.Black), xOffset + QtyAndName,
                        topOffset + yOffset);
        }
        /// <summary>
        /// Same columns as Insert3Items but in 18pt bold. FormatPage uses it for each wrapped line
        /// of an item name, with quantity and size only on the first line.
        /// </summary>
        private void Insert_largeItems(string key0, string key1, string key2, int yOffset)
        {
            Font font = new Font("Helvetica", 18, FontStyle.Bold);
            int xOffset = 10;
            int topOffset = 5;

            graphics.DrawString(key0, font, new SolidBrush(Color.Black), xOffset + 2,
                          topOffset + yOffset);
            graphics.DrawString(key1, font, new SolidBrush(Color.Black), xOffset + 25,
                         topOffset + yOffset);
            int QtyAndName = 245;
            graphics.DrawString(key2, font, new SolidBrush(Color.Black), xOffset + QtyAndName,
                        topOffset + yOffset);
        }
        /// <summary>
        /// Bold 8pt version of InsertItem, with the same columns at 15 and 140.
        /// </summary>
        private void InsertHeaderStyleItem(string key, string value, int yOffset)
        {
            
            int xOffset = 10;
            int topOffset = 5;

            Font font = new Font("Helvetica", 8, FontStyle.Bold);

            graphics.DrawString(key, font, new SolidBrush(Color.Black), xOffset + 5, topOffset + yOffset);
            graphics.DrawString(value, font, new SolidBrush(Color.Black), xOffset + 130, topOffset + yOffset);
        }

        /// <summary>
        /// Column heading row in 12pt regular at x = 12, 70 and 240. FormatPage prints "Qty",
        /// "Name." and "Size." here above the item lines.
        /// </summary>
        private void InsertHeaderStyle3Items(string key0, string key1, string key2, int yOffset)
        {
            
            int xOffset = 10;
            int topOffset = 5;

            Font font = new Font("Helvetica", 12, FontStyle.Regular);
            int qtyOffset = 2;
            graphics.DrawString(key0, font, new SolidBrush(Color.Black), xOffset + qtyOffset,
                          topOffset + yOffset);

            int nameOffset = 60;

            graphics.DrawString(key1, font, new SolidBrush(Color.Black), xOffset + nameOffset,
                         topOffset + yOffset);
            int QtyAndName = 230;
            graphics.DrawString(key2, font, new SolidBrush(Color.Black), xOffset + QtyAndName,
                        topOffset + yOffset);


        }
        /// <summary>
        /// Draws the given text, such as a row of dashes, at x = 10 + xOffset.
        /// </summary>
        private void DrawLine(string text, Font font, int yOffset,int xOffset)
        {
            
            int xOffset_init = 10;
            int topOffset = 5;

            

            graphics.DrawString(text, font, new SolidBrush(
                          Color.Black), xOffset_init + xOffset, topOffset + yOffset);

        }
        /// <summary>
        /// Draws the same way as DrawLine: text at x = 10 + xOffset and y = yOffset + 5.
        /// </summary>
        private void DrawSimpleString(string text, Font font, int yOffset, int xOffset)
        {

            int xOffset_init = 10;
            int topOffset = 5;



            graphics.DrawString(text, font, new SolidBrush(
                          Color.Black), xOffset_init + xOffset, topOffset + yOffset);

        }

        

        /// <summary>
        /// Builds the kitchen ticket. Header values come from row 0 of the grid, so the grid must
        /// have at least one row. The method then walks every row and prints only the non-drink
        /// items, and only when print2KitchenFlag is true. Each printed item shows wrapped name
        /// lines, optional BWO or BYO option blocks, and the customize block, and y advances past
        /// each one.
        /// </summary>
        private void FormatPage(object sender, PrintPageEventArgs e)
        {

            graphics = e.Graphics;
            Font fontx = new Font("Helvetica", 5);
            Font regular_13 = new Font("Helvetica", 10);
            Font arial8 = new Font("Helvetica", 10);
            Font arial10Bold = new Font("Helvetica", 10);
            Font arial10 = new Font("Helvetica", 10);


            int start_yAxix = 10;

            int line_spacing = 10;
            int section_linespacing = 12;
            int double_sectionlineSpacing = 15;

      
            string tableNumber = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[0].Cells["TableNumber"]);
            string orderNumber = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[0].Cells["OrderNumber"]);
            string date = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[0].Cells["Date"]);
            string orderType = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[0].Cells["OrderType"]);
            string payStatus = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[0].Cells["PayStatus"]);

            // Starts the first header line at 10 + 15 = 25.
            start_yAxix += double_sectionlineSpacing;


            // When TableNumber is "Take out", the heading shows that text instead of the OrderType
            // cell.
            if (tableNumber != "Take out")
            {
                PrintHeader_1("Order type: " + orderType, start_yAxix);
            }
            else
            {
                PrintHeader_1("Order type: Take out", start_yAxix);
            }
            // Moves 25 below the title before the separator line.
            start_yAxix = start_yAxix + double_sectionlineSpacing + 10;
            string lineString = "-------------------------------------";
            DrawLine(lineString, arial10, start_yAxix,0);
            start_yAxix += section_linespacing;
            fontx = new Font("Helvetica", 12, FontStyle.Bold);
            // Puts order number, table number and pay status together on one 12pt bold line.
            DrawAtStart_custom("Order # " + orderNumber + ", Table # " + tableNumber + ", " + payStatus, start_yAxix, fontx);

            

            // (int)(1.5 * 15) gives 22 units below the order line.
            start_yAxix += (int)(1.5 * double_sectionlineSpacing);
            DrawAtStart("Date: " + date, start_yAxix);
            start_yAxix += line_spacing;

            start_yAxix += double_sectionlineSpacing;

            InsertHeaderStyle3Items("Qty", "Name. ","Size. " , start_yAxix);

            start_yAxix += double_sectionlineSpacing;

            var prtCont = Info.itemDGV.Rows.Count;
            for (int i = 0; i < prtCont; i++)
            {

                // Set to true when the row's MenuID is in the drink list; the row is printed only
                // while it stays false.
                bool notDrinkFlag = false;

                string menuID_mixedwithOption = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[i].Cells["MenuID"]);

                string menuID = menuID_mixedwithOption.Split(',')[0].Trim();

                for (int j = 0; j < Info.drinkMainMenuIDList.Count; j++)
                {
                    if (menuID == Info.drinkMainMenuIDList[j])
                    {
                        notDrinkFlag = true;

                        break;


                    }
                }
                // If print2KitchenFlag is false, no item rows are printed and the ticket holds
                // only the header.
                if (Info.print2KitchenFlag && !notDrinkFlag)
                {
                    string qty = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[i].Cells["ItemNumber"]);
                    string name = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[i].Cells["ItemName"]);

                    // Each row's own OrderType replaces the header value, so every item line shows
                    // its own type.
                    orderType = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[i].Cells["OrderType"]);
                    // The first line of ItemName is the display name. Any following lines hold the
                    // option text that the BWO and BYO blocks index by position.
                    string[] sepNameAndmenuoption = name.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

                    string tempName = sepNameAndmenuoption[0] + " - " + orderType;
                    // Rows with an empty ItemNumber cell are skipped completely, including their
                    // options and customize text.
                    if (!string.IsNullOrEmpty(qty))
                    {

                        // Wraps the name to 12-character pieces for the 18pt font. For example,
                        // "Pho Special - Dine in" has 21 characters: 21 / 12 = 1 with remainder 9,
                        // so 2 pieces, "Pho Special" and "- Dine in", after trimming.
                        int stepCutWord = 12;
                        int temp = tempName.Length / stepCutWord;
                        if (tempName.Length % stepCutWord > 0) temp += 1;

                        List<string> addsubs = new List<string>();

                        for (int j = 0; j < temp; j++)
                        {
                            string temxxx = "";
                            var offSets = j * stepCutWord;
                            if (tempName.Length - offSets >= stepCutWord)
                            {

                                temxxx = tempName.Substring(offSets, stepCutWord);
                        }
                            else
                            {
                                var rest = tempName.Length - offSets;

                                temxxx = tempName.Substring(offSets, rest);
                            }

                 
                            addsubs.Add(temxxx.Trim());
                        }

                        // The column name "Quanity" must match the grid column exactly.
                        string tempQty = DGV_utilities.geDGVCell_returnNULL_if_Empty(Info.itemDGV.Rows[i].Cells["Quanity"]);
                        // Only a Size value containing a comma gives a printed size, namely its
                        // first part. A value without a comma leaves the size column blank.
                        string[] tempSize_arry = DGV_utilities.geDGVCell_returnFloat_if_Empty(Info.itemDGV.Rows[i].Cells["Size"]).Split(',');
                        string tempSize = "";
                        if (tempSize_arry.Length > 1)
                        {
                            tempSize = tempSize_arry[0];

                        }
                        start_yAxix += line_spacing;
                        // Each name piece adds 30 units. Clearing qty and size after the first
                        // piece keeps them on the first line only.
                        for (int j = 0; j < addsubs.Count; j++)
                        {
                            Insert_largeItems(tempQty, addsubs[j].Trim(), tempSize, start_yAxix);
                            start_yAxix = start_yAxix + double_sectionlineSpacing * 2;

                            tempQty = "";
                            tempSize = "";
                        }

                        // this is BWO
                        if (sepNameAndmenuoption[0].Contains("BWO"))
                        {
                            // A name containing "BWO" needs at least one more ItemName line; the
                            // second line is passed on as the add/substitute text.
                            string addOrSub = sepNameAndmenuoption[1];

                            start_yAxix += line_spacing;
                            int rtn_yAxix = printBWOFields(addOrSub, start_yAxix);
                            // y moves forward only if the helper advanced it, followed by a
                            // 15-unit gap; the same pattern is used after the BYO and customize
                            // blocks.
                            if (rtn_yAxix > start_yAxix)
                            {
                                start_yAxix = rtn_yAxix + double_sectionlineSpacing;
                            }

                        }

                        // this is BYO
                        if (sepNameAndmenuoption[0].Contains("BYO"))
                        {
                            // A name containing "BYO" needs three more ItemName lines, in the
                            // order broth, protein, extra.
                            string broth = sepNameAndmenuoption[1];
                            string protein = sepNameAndmenuoption[2];
                            string extra = sepNameAndmenuoption[3];

                            start_yAxix += line_spacing;
                            int rtn_yAxix = printBYOFields(broth, protein, extra, start_yAxix);
                            if (rtn_yAxix > start_yAxix)
                            {
                                start_yAxix = rtn_yAxix + double_sectionlineSpacing;
                            }
                        }

                        // The customize text must follow the layout InsertCustomizeField indexes:
                        // at least three lines, each with a colon.
                        string customizeField = DGV_utilities.geDGVCell_returnFloat_if_Empty(Info.itemDGV.Rows[i].Cells["Customize"]);
                        start_yAxix += line_spacing;
                        int rtn_yAxix_2 = InsertCustomizeField(customizeField, start_yAxix);
                        if (rtn_yAxix_2 > start_yAxix)
                        {
                            start_yAxix = rtn_yAxix_2 + double_sectionlineSpacing;
                        }
                    }

                }


            }





        }

    }

    /// <summary>
    /// Prints a daily income report. It shows the Date field at the top, an optional column
    /// heading, then one entry per IncomeDGV row, which is either a bold date line or a type name
    /// with cash, card, other and total amounts.
    /// </summary>
    public class Print_report
    {
     

        private Order order { get; set; }
        public DataGridView IncomeDGV;
        public string Date;
        DGV_utilities DGV_utilities = new DGV_utilities();
        /// <summary>
        /// The name "SKIP_PRINT" is treated as an unset printer: a message box is shown and nothing
        /// is printed. Date and IncomeDGV must be assigned before calling, because the page handler
        /// reads both.
        /// </summary>
        public void Print_todayRepor(string printername)
        {
            if (printername != "SKIP_PRINT") {
                PrintDocument = new PrintDocument();
                PrintDocument.PrinterSettings.PrinterName = printername;
                PrintDocument.PrintPage += FormatPage_todayReport;
                PrintDocument.Print();
            } else
            {
                MessageBox.Show("Needs to set printer name before print");
            }
        }


        Graphics graphics;
        private const int paper_width = 240;
   

        PrintDocument
           PrintDocument;

        #region Helper methods


        private void PrintHeader_2(string text, int yOffset)
        {
            StringFormat centeredText = new StringFormat();
            centeredText.Alignment = StringAlignment.Center;

            StringFormat drawFormat = new StringFormat(StringFormatFlags.NoClip);
            StringFormat centerAlignFormat = new StringFormat(drawFormat);
            StringFormat rightAlignFormat = new StringFormat(drawFormat);
            centerAlignFormat.Alignment = System.Drawing.StringAlignment.Center;
            rightAlignFormat.Alignment = System.Drawing.StringAlignment.Far;
            drawFormat.Alignment = System.Drawing.StringAlignment.Near;

            int xOffset = 120;
            int topOffset = 5;

            Font font = new Font("Helvetica", 10);

            graphics.DrawString(text, font, new SolidBrush(
                          Color.Black), xOffset + 5, topOffset + yOffset, centerAlignFormat);


        }

        /// <summary>
        /// Draws four 8pt values at x = 35, 95, 155 and 215, 60 units apart, matching the four
        /// amount columns of the heading.
        /// </summary>
        private void Insert4Items(string key0, string key1, string key2, string key3, int yOffset)
        {
            Font font = new Font("Helvetica", 8);
            int xOffset = 10;
            int topOffset = 5;

            int xLeft = 25;

            graphics.DrawString(key0, font, new SolidBrush(Color.Black), xOffset + xLeft,
                         topOffset + yOffset);
            xLeft += 60;
            graphics.DrawString(key1, font, new SolidBrush(Color.Black), xOffset + xLeft,
                         topOffset + yOffset);
            xLeft += 60;
            graphics.DrawString(key2, font, new SolidBrush(Color.Black), xOffset + xLeft,
                          topOffset + yOffset);
            xLeft += 60;
            graphics.DrawString(key3, font, new SolidBrush(Color.Black), xOffset + xLeft,
                          topOffset + yOffset);
        }

        /// <summary>
        /// Same columns as Insert4Items, in bold.
        /// </summary>
        private void Insert4Items_bold(string key0, string key1, string key2, string key3, int yOffset)
        {
            Font font = new Font("Helvetica", 8, FontStyle.Bold);
            int xOffset = 10;
            int topOffset = 5;

            int xLeft = 25;

            graphics.DrawString(key0, font, new SolidBrush(Color.Black), xOffset + xLeft,
                         topOffset + yOffset);
            xLeft += 60;
            graphics.DrawString(key1, font, new SolidBrush(Color.Black), xOffset + xLeft,
                         topOffset + yOffset);
            xLeft += 60;
            graphics.DrawString(key2, font, new SolidBrush(Color.Black), xOffset + xLeft,
                          topOffset + yOffset);
            xLeft += 60;
            graphics.DrawString(key3, font, new SolidBrush(Color.Black), xOffset + xLeft,
                          topOffset + yOffset);
        }
        /// <summary>
        /// Draws the text at x = 10 + xOffset, the same as the kitchen ticket's DrawLine.
        /// </summary>
        private void DrawLine(string text, Font font, int yOffset, int xOffset)
        {

            int xOffset_init = 10;
            int topOffset = 5;



            graphics.DrawString(text, font, new SolidBrush(
                          Color.Black), xOffset_init + xOffset, topOffset + yOffset);

        }

        #endregion
            #region Page Formatting
            /// <summary>
            /// Lays out the report from the Date field and IncomeDGV in one pass, drawing date
            /// lines at x = 0 and type rows indented by 20.
            /// </summary>
            private void FormatPage_todayReport(object sender, PrintPageEventArgs e)
            {

                graphics = e.Graphics;
                Font fontx = new Font("Helvetica", 5);
                Font regular_13 = new Font("Helvetica", 10);
                Font arial8 = new Font("Helvetica", 10);
                Font arial10Bold = new Font("Helvetica", 10);
                Font arial10 = new Font("Helvetica", 10);


                int start_yAxix = 10;

                int line_spacing = 10;
                int section_linespacing = 12;
                int double_sectionlineSpacing = 15;

                fontx = new Font("Helvetica", 10, FontStyle.Bold);
                int tempX = 0;
                int topOffset = 5;

                graphics.DrawString(Date, fontx, new SolidBrush(
                              Color.Black), tempX, topOffset + start_yAxix);
                start_yAxix += double_sectionlineSpacing;

            start_yAxix += line_spacing;

            //  printing Income panel

            if (!string.Equals(order.Customer.Address, "N/A"))
            {
                // The column header is drawn whenever order.Customer.Address is not exactly
                // "N/A".
                start_yAxix += section_linespacing;
                // The heading is centred on x = 125 by PrintHeader_2. Its spacing is meant to line
                // up with the Insert4Items columns.
                PrintHeader_2("Type    Cash     CCard     Others      Total", start_yAxix);
                start_yAxix += line_spacing;
                string lineString = "--------------------------------------------------------";
                DrawLine(lineString, arial10, start_yAxix, 0);
            }
            start_yAxix += line_spacing;
            start_yAxix += double_sectionlineSpacing;
 
            // A row with a Date value prints as a bold date line. A row without a date but with a
            // Types value prints the type and its amounts. A row with neither draws nothing and
            // leaves y unchanged.
            var prtCont = IncomeDGV.Rows.Count;
            for (int i = 0; i < prtCont; i++)
            {
                string dateStr = DGV_utilities.geDGVCell_returnNULL_if_Empty(IncomeDGV.Rows[i].Cells["Date"]);
                string TypetStr = DGV_utilities.geDGVCell_returnNULL_if_Empty(IncomeDGV.Rows[i].Cells["Types"]);

                if (!string.IsNullOrEmpty(dateStr))
                {
                    fontx = new Font("Helvetica", 10, FontStyle.Bold);
                    tempX = 0;
                    topOffset = 5;

                    graphics.DrawString(dateStr, fontx, new SolidBrush(Color.Black), tempX, topOffset + start_yAxix);
                    start_yAxix += double_sectionlineSpacing;
                }
                else if (!string.IsNullOrEmpty(TypetStr))
                {

                
                        tempX = 0;
                    topOffset = 5;
                    int offSexTemp = 20;


                    graphics.DrawString(TypetStr, arial8, new SolidBrush(
                                  Color.Black), tempX + offSexTemp, topOffset + start_yAxix);
                    start_yAxix += double_sectionlineSpacing;

                    // Each type row takes 15 for the name line and 25 for the amount line, 40
                    // units in all.
                    double cashDb = DGV_utilities.convertDVGToDouble(IncomeDGV.Rows[i].Cells["Cash"]);
                    string Cash_ = cashDb.ToString("C2");

                    double creditCardDb = DGV_utilities.convertDVGToDouble(IncomeDGV.Rows[i].Cells["CreditCard"]);
                    string CreditCard_ = creditCardDb.ToString("C2");


                    double otherDb = DGV_utilities.convertDVGToDouble(IncomeDGV.Rows[i].Cells["Others"]);
                    string Other_ = otherDb.ToString("C2");

                    // Total is the sum of the three cells. For example, 12.5 + 30 + 0 gives 42.5.
                    // The "C2" format shows it as currency with two decimals in the current
                    // culture, such as $42.50 under en-US.
                    double total_db = cashDb + creditCardDb + otherDb;

                    string totals = total_db.ToString("C2");

                    Insert4Items(Cash_, CreditCard_, Other_, totals, start_yAxix);
                    start_yAxix += double_sectionlineSpacing;
                    start_yAxix += line_spacing;
                }

            }
            


            }

        #endregion
    }
}
