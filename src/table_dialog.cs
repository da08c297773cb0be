/*
 * Shows a full-screen dialog with 50 buttons labelled "Table #0" to "Table #49", six per row,
 * inside a white scrolling panel. A click checks only that button and stores its index as text in
 * the shared local tableNumberStr. OK returns that index, and Cancel or Escape returns "".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Drawing.Imaging;

namespace POSRest
{
    class table_dialog
    {
        public string table_info()
        {
            

            Form Tableradioform = new Form();
            Panel TablePanel = new Panel();
            Label dialogLabel = new Label();


            int screenRight = Screen.PrimaryScreen.Bounds.Right;
            int screenBottom = Screen.PrimaryScreen.Bounds.Bottom;
            int screenTop = Screen.PrimaryScreen.Bounds.Top;
            int screenLeft = Screen.PrimaryScreen.Bounds.Left;
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            

            //button width
            int bWidth = 180;

            // button height
            int bHeight = 80;
            
            // dialogLabel width
            int dialogLabelWidth = 400;

            //dialogLabel height
            int dialogLabelHeight =  60;


            Tableradioform.StartPosition = FormStartPosition.CenterScreen;
            int clientWidth = screenWidth;
            int clientHeight = screenHeight;


            Tableradioform.ClientSize = new Size(clientWidth, clientHeight);

            

            Button OkBtn = new Button();
            Button CancelBtn = new Button();
  

            string tableNumberStr = "";

          
            int rowSpace = 5;
            int columnPerRow=6;
           

            // Six buttons with 15 px gaps take 6 × (180 + 15) = 1170 px, which is used to center
            // the rows.
            int buttonRowDisplayLength = columnPerRow*(bWidth+  rowSpace*3);
            
         

            dialogLabel.Width = dialogLabelWidth;
            dialogLabel.Height = dialogLabelHeight;
            dialogLabel.ForeColor = Color.Black;
            dialogLabel.AutoSize = false;
            dialogLabel.Top = (5 * rowSpace);
            // Centers the 400 px label on the screen, so x = 960 − 200 = 760 on a 1920 px screen.
            dialogLabel.Left = (screenWidth)/2 - dialogLabel.Width /2;
            dialogLabel.TextAlign = ContentAlignment.MiddleCenter;
            dialogLabel.Text = "Please select table";
            dialogLabel.Font = new Font("Tahoma", 18, FontStyle.Bold);
            dialogLabel.ForeColor = Color.Black;


            TablePanel.Width = clientWidth - 10;
            // Leaves room for the label, the OK/Cancel row and 75 px of gaps. On a 1080 px screen
            // this gives 1080 − 60 − 80 − 75 = 865.
            TablePanel.Height = clientHeight-dialogLabelHeight- bHeight-5*(rowSpace*3);
            // The label ends at 25 + 60 = 85, so the panel starts at 110.
            TablePanel.Top =dialogLabel.Bottom+5* rowSpace;
            TablePanel.BackColor = Color.White;
            // The 50 buttons need 9 rows of 95 px, and AutoScroll lets rows that fall below the
            // panel be scrolled into view.
            TablePanel.AutoScroll = true;
            Tableradioform.Controls.AddRange(new Control[] {dialogLabel, TablePanel  });




            // On a 1920 px screen the first column starts at 960 − 585 = 375.
            int buttonRowSpace = screenWidth/2 - buttonRowDisplayLength / 2;
            int topOrderStatusSpace = rowSpace * 3;

            int buttonLeftOrder = buttonRowSpace;
            int buttonTopOrder = topOrderStatusSpace;


            int numBtn = 50;
            ButtonWithCheckBox[] TableBtnChkBox = new ButtonWithCheckBox[numBtn];

            Color editingColor = Color.White;

            for (int i = 0; i < TableBtnChkBox.Length; i++)
            {
                TableBtnChkBox[i] = new ButtonWithCheckBox();

                // Every sixth button starts a new row, 15 px below the button before it. For
                // example, i = 6 goes under a first row spanning 15 to 95, so its top is 110.
                if (i > 0 && (int) i% columnPerRow == 0)
                {
                    buttonLeftOrder = buttonRowSpace;
                    buttonTopOrder = TableBtnChkBox[i - 1].Bottom + rowSpace * 3;

                }


                // True only for i = 0, which puts the first row 15 px from the panel's top.
                if ((int)i/ columnPerRow == 0 && (int)i % columnPerRow == 0) buttonTopOrder = topOrderStatusSpace ;

                TableBtnChkBox[i].Left = buttonLeftOrder;
                TableBtnChkBox[i].Top = buttonTopOrder;
                var temp = "Table #" + i;
                TableBtnChkBox[i].Text = temp.ToString();


                TableBtnChkBox[i].BackColor = ColorTranslator.FromHtml("#4681f4");

                


                // The click handler uses TabIndex both to find the button in the array and as the
                // value it returns.
                TableBtnChkBox[i].TabIndex = i;
                TableBtnChkBox[i].Size = new Size(bWidth, bHeight);


                TableBtnChkBox[i].Font = new Font("Microsoft Sans Serif", 16, FontStyle.Bold);
                TableBtnChkBox[i].ForeColor = editingColor;


                // Captures tableNumberStr, so the last button clicked decides the result.
                TableBtnChkBox[i].Click += (sender, EventArgs) =>
                {
                    tableNumberStr = TableCheckBoxBtn_Click(sender, EventArgs, TableBtnChkBox);
                };
                TablePanel.Controls.AddRange(new Control[] { TableBtnChkBox[i] });
                if (columnPerRow > 1)
                    buttonLeftOrder = rowSpace * 3 + buttonLeftOrder + TableBtnChkBox[i].Width;


            }

            OkBtn.Text = "OK";
            OkBtn.Font = new Font("Tahoma", 14, FontStyle.Bold); OkBtn.BackColor = Color.Blue;
            OkBtn.ForeColor = Color.White;


            CancelBtn.Text = "Cancel";
            CancelBtn.Font = new Font("Tahoma", 14, FontStyle.Bold);
            CancelBtn.BackColor = Color.Red;
            CancelBtn.ForeColor = Color.White;
            OkBtn.DialogResult = DialogResult.OK;
            CancelBtn.DialogResult = DialogResult.Cancel;



            int sp_space = 5*rowSpace;
            int btn_width = 200;
            int btn_height = 70;

            int sp_1 = sp_space;
            // The OK/Cancel row sits 15 px under the panel.
            int sp_2 = TablePanel.Bottom + 3*rowSpace;
        

            // With 25 / 2 = 12 in integer division, OK ends 12 px left of the form's middle and
            // Cancel starts 12 px right of it.
            int x_1 = Tableradioform.Width / 2 - (btn_width + sp_1 / 2);
            OkBtn.SetBounds(x_1, sp_2, btn_width, btn_height);

            int x_pos_2 = Tableradioform.Width / 2 + sp_1 / 2;
            CancelBtn.SetBounds(x_pos_2, sp_2, btn_width, btn_height);

            


            Tableradioform.Controls.AddRange(new Control[] { OkBtn, CancelBtn });

            Tableradioform.FormBorderStyle = FormBorderStyle.FixedDialog;
            Tableradioform.StartPosition = FormStartPosition.CenterParent;
            Tableradioform.MinimizeBox = false;
            Tableradioform.MaximizeBox = false;

            
            // Escape cancels. No AcceptButton is set, so Enter does not choose OK.
            Tableradioform.CancelButton = (IButtonControl)CancelBtn;

            // With no title-bar close button, only OK, Cancel or Escape can close the dialog.
            Tableradioform.ControlBox = false;

            // Any result other than OK throws away the chosen table.
            if (Tableradioform.ShowDialog() != DialogResult.OK)
            {
                tableNumberStr = "";
            }

           



            return tableNumberStr;
        }

        /// <summary>
        /// Returns the clicked button's TabIndex as text, so clicking "Table #7" gives "7". It also
        /// leaves that button as the only checked one and repaints all of them. Errors inside the
        /// loops are shown in a message box, and the index is still returned.
        /// </summary>
        private string TableCheckBoxBtn_Click(object sender, EventArgs e, ButtonWithCheckBox[] _orderBtnCkBx)
        {

            ButtonWithCheckBox b = (ButtonWithCheckBox)sender;



            int index = b.TabIndex;

            string checkVal = _orderBtnCkBx[index].OptionChecked.ToString();

            string tableSelect = b.TabIndex.ToString();
            try
            {

                for (int i = 0; i < _orderBtnCkBx.Length; i++)
                {

                    if (index != i) _orderBtnCkBx[i].OptionChecked = false;

                }



                _orderBtnCkBx[index].OptionChecked = true;

                for (int i = 0; i < _orderBtnCkBx.Length; i++)
                {
                    _orderBtnCkBx[i].Refresh();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);

            }
            return tableSelect;

        }




    }
}
