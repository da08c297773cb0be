/*
 * Sets up or extends an order grid. On the first call, while the grid has no rows, it builds six
 * text columns and a seed row. It then adds an image column named Remove, sets widths, sizes the
 * grid to fit nRows rows, and styles the headers. On later calls it appends a copy of row 0's
 * current text values. Row 0 therefore serves as the template for every added row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;

namespace POSRest
{
    class Menu_subBuildOrderDGV
    {
        public void buildFirstOrderDGV(DataGridView orderDGV, int nRows)
        {
            // Any exception in either branch is caught and ignored, so a failure can leave the
            // grid partly built without any message.
            try
            {

                if (orderDGV.RowCount == 0) //need to build 
                {
                    orderDGV.Rows.Clear();
                    orderDGV.Columns.Clear();
                    orderDGV.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Regular);
                    orderDGV.Columns.Add("MenuID", "Menu ID");
                    orderDGV.Columns.Add("OrderType", "OrderType");
                    orderDGV.Columns.Add("Quanity", "Quanity");
                    orderDGV.Columns.Add("Size", "Size");
                    orderDGV.Columns.Add("ItemName", "Items name");
                    orderDGV.Columns.Add("Customize", "Customize");
                    // The seed row fills only the six text columns; the Remove column is added
                    // afterward.
                    orderDGV.Rows.Add("0,0", "DineOut", "0", "Small", "0", "0");
                    DataGridViewImageColumn colMan = new DataGridViewImageColumn();
                    string[] str = { "Delete.jpg" };
                    string[] compBitmapStr = new string[1];
                    HelpForm hf = new HelpForm(str, null, compBitmapStr);
                    // The Delete.jpg image is looked up by name under the given resource prefix
                    // and scaled to 80 by 80. It then serves as the image shown in every Remove
                    // cell.
                    Bitmap BMP = imageHelper.ResizeImage((System.Drawing.Image)hf.GetImageByName("POSRest.Resources.", str[0]), 80, 80);
                    colMan.Image = BMP;
                    orderDGV.Columns.Add(colMan);
                    colMan.HeaderText = "Remove";
                    // The column is named after it is added, but before the width lookups by name
                    // below.
                    colMan.Name = "Remove";

                    orderDGV.AllowUserToAddRows = false;

                    int width_slim = 150;
                    int width = 80;
                    int width_big = 150;
                    orderDGV.Columns["MenuID"].Width = width;
                    orderDGV.Columns["OrderType"].Width = width;
                    orderDGV.Columns["Quanity"].Width = width;
                    orderDGV.Columns["Size"].Width = width;
                    orderDGV.Columns["ItemName"].Width = width_big;
                    // The 300 set here is a starting width. The Fill mode set further down lets
                    // Customize take the leftover width.
                    orderDGV.Columns["Customize"].Width = 2 * width_slim;
                    orderDGV.Columns["Remove"].Width = width;


                    int nWidth = 0;
                    // For example, a row height of 22, nRows of 5 and a RowHeadersWidth of 41 give
                    // a grid height of 151.
                    int heightRowDGV = orderDGV.Rows[0].Height * nRows + orderDGV.RowHeadersWidth;

                    for (int i = 0; i < orderDGV.ColumnCount; i++)
                    {
                        // The seven widths add up to 850, plus 5 per column for 885, before the
                        // scroll bar width is added.
                        nWidth += orderDGV.Columns[i].Width + 5;

                    }

                    nWidth += SystemInformation.VerticalScrollBarWidth;

                   
                    orderDGV.Size = new Size(nWidth, heightRowDGV);

                    orderDGV.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    orderDGV.Columns["Customize"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                    orderDGV.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    // Rows grow to fit wrapped text in the cells that are shown.
                    orderDGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
                    orderDGV.Columns["Customize"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                    orderDGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;

                    orderDGV.ColumnHeadersHeight = 60;
                    orderDGV.ColumnHeadersDefaultCellStyle.BackColor = ColorTranslator.FromHtml("#4681f4");
                    orderDGV.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
                    orderDGV.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 12, FontStyle.Regular);


                }
                else//RowCount>0
                {

                    // The header text is checked so that the image column is skipped. Its new cell
                    // keeps the column's image, while every other cell copies row 0's trimmed
                    // text.
                    DataGridViewRow nItemOrder = (DataGridViewRow)orderDGV.Rows[0].Clone();
                    for (int i = 0; i < orderDGV.Columns.Count; i++)
                    {
                        string sHeaderText = orderDGV.Columns[i].HeaderText;
                        if (sHeaderText != "Remove")
                        {
                            nItemOrder.Cells[i].Value = orderDGV.Rows[0].Cells[i].Value.ToString().Trim();
                        }

                    }//each column
                    orderDGV.AllowUserToAddRows = false;
                    // Because of the ToString calls, every text cell of row 0 must be non-null for
                    // this row to be added.
                    orderDGV.Rows.Add(nItemOrder);//1st row
                    orderDGV.AllowUserToAddRows = false;

                }


            }
            catch (Exception ex)
            {

            }
        }
    }
}
