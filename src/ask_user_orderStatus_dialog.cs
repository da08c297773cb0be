/*
 * Shows a full-screen dialog with three boxes of toggle buttons laid out five per row and centered
 * across the screen. The first and third boxes are built from showsHidesList, and the middle one
 * from orderStatusList. Clicking a button makes it the only checked button in its own box and
 * stores its text in the shared local orderStatus, so the last click in any box wins. OK returns
 * that text, and any other way of closing returns "".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Text.Json;
using System.Security.Cryptography;
using com.clover.remote.order;
using System.Net.NetworkInformation;
using System.Windows.Forms.Design.Behavior;
using Microsoft.Win32;
using Microsoft.VisualBasic.FileIO;


/// <summary>
/// Method <c>ask_user_fieldDialog</c> provides a dialog to select
/// one of the status of the order
/// </summary>  
namespace POSRest
{
    internal class ask_user_orderStatus_dialog
    {
        public string ask_user_fieldDialog(List<string> orderStatusList, List<string> showsHidesList)
        {
            // Captured by every button's click lambda, so it always holds the text of the most
            // recently clicked button.
            string orderStatus = "";

            Form dialogForm = new Form();  

            int screenRight = Screen.PrimaryScreen.Bounds.Right;
            int screenBottom= Screen.PrimaryScreen.Bounds.Bottom;
            int screenTop = Screen.PrimaryScreen.Bounds.Top;
            int screenLeft= Screen.PrimaryScreen.Bounds.Left;
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;


            int clientWidth = screenWidth;
            int clientHeight = screenHeight;
            // The client area is made the full size of the primary screen.
            dialogForm.ClientSize = new Size(clientWidth, clientHeight);


            // create buttonchkbx orderStatusList

            int buttonWidth = 180;
            int buttonHeight = 80;
            int columnPerRow = 5;
            int rowSpace = 10;

            int numBtn;
            int buttonLeftOrder, buttonTopOrder;

            GroupBox groupBoxOrderHeader = new GroupBox();
            groupBoxOrderHeader.Width = clientWidth; 
            // Each box is a quarter of the screen tall, so 270 px on a 1080 px screen.
            groupBoxOrderHeader.Height = screenHeight/4;
            groupBoxOrderHeader.Top = 5;
            groupBoxOrderHeader.Left = groupBoxOrderHeader.Left;
            groupBoxOrderHeader.Text = "Order Header";

            Label labelOrderHeader = new Label();
            labelOrderHeader.Text = "Please select one";
            labelOrderHeader.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
            labelOrderHeader.Visible = true;
            labelOrderHeader.AutoSize = false;
            labelOrderHeader.Width = 200;
            labelOrderHeader.Height = 40;
            labelOrderHeader.Top = 2 * 5;
            // Centers the 200 px label in its box, so x = (1920 − 200) / 2 = 860 on a 1920 px
            // screen.
            labelOrderHeader.Left = (groupBoxOrderHeader.Width - labelOrderHeader.Width) / 2;

            groupBoxOrderHeader.Controls.AddRange(new Control[] { labelOrderHeader});
            dialogForm.Controls.AddRange(new Control[] { groupBoxOrderHeader });

            int buttonRowDisplayLength = columnPerRow * (buttonWidth + rowSpace);
            // Five buttons plus gaps take 5 × (180 + 10) = 950 px. On a 1920 px wide box the first
            // column starts at 960 − 475 = 485, which centers the row.
            int buttonRowSpace = groupBoxOrderHeader.Width/2 - buttonRowDisplayLength/2;
            // Buttons start 5 px under the label: 10 + 40 + 5 = 55.
            int topOrderStatusSpace = labelOrderHeader.Bottom + 5;

            buttonLeftOrder = buttonRowSpace;
            buttonTopOrder = topOrderStatusSpace ;

            buttonRowSpace = groupBoxOrderHeader.Width / 2 - buttonRowDisplayLength / 2;
            topOrderStatusSpace = labelOrderHeader.Bottom + 5;

            buttonLeftOrder = buttonRowSpace;
            buttonTopOrder = topOrderStatusSpace;





            numBtn = showsHidesList.Count;
            ButtonWithCheckBox[] orderHeaderBtnChkBox = new ButtonWithCheckBox[numBtn];


            for (int i = 0; i < showsHidesList.Count; i++)
            {
                orderHeaderBtnChkBox[i] = new ButtonWithCheckBox();

                // Every fifth button starts a new row. It goes back to the first column, 10 px
                // below the bottom of the button before it.
                if (i > 0 && i % columnPerRow == 0)
                {
                    buttonLeftOrder = buttonRowSpace;
                    buttonTopOrder = orderHeaderBtnChkBox[i - 1].Bottom + rowSpace;

                }


                // This is true only for i = 0, so only the first row gets the extra 10 px, putting
                // it at 55 + 10 = 65.
                if (i / columnPerRow == 0 && i % columnPerRow == 0) buttonTopOrder += rowSpace;


                orderHeaderBtnChkBox[i].Left = buttonLeftOrder;
                orderHeaderBtnChkBox[i].Top = buttonTopOrder;
                var temp = showsHidesList[i];




                orderHeaderBtnChkBox[i].Text = temp.ToString();

                orderHeaderBtnChkBox[i].BackColor = System.Drawing.SystemColors.Control;

                // TabIndex is set to the array position because the click handler uses it to find
                // the button in its group's array.
                orderHeaderBtnChkBox[i].TabIndex = i;
                orderHeaderBtnChkBox[i].Size = new Size(buttonWidth, buttonHeight);


                orderHeaderBtnChkBox[i].Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                orderHeaderBtnChkBox[i].ForeColor = System.Drawing.Color.Black;


                // Passing this box's own array means a click only unchecks buttons in the same
                // box.
                orderHeaderBtnChkBox[i].Click += (sender, EventArgs) =>
                {
                    orderStatus = orderCheckBoxBtn_Click(sender, EventArgs, orderHeaderBtnChkBox);
                };

                groupBoxOrderHeader.Controls.AddRange(new Control[] {orderHeaderBtnChkBox[i]});

                // Moves one button width plus 10 px to the right for the next column.
                if (columnPerRow > 1)
                    buttonLeftOrder = rowSpace + buttonLeftOrder + orderHeaderBtnChkBox[i].Width;


            }

            GroupBox groupBoxOrderStatus = new GroupBox();
            groupBoxOrderStatus.Width = clientWidth;
            groupBoxOrderStatus.Height = screenHeight / 4;
            groupBoxOrderStatus.Top = groupBoxOrderHeader.Bottom + 2*5;
            // Centers the box using the form's outer width, which includes the border.
            groupBoxOrderStatus.Left = (dialogForm.Width - groupBoxOrderStatus.Width)/2;
            groupBoxOrderStatus.Text = "Status fields";

            Label labelOrderStatus = new Label();
            labelOrderStatus.Text = "Please select one";
            labelOrderStatus.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
            labelOrderStatus.Visible = true;
            labelOrderStatus.AutoSize = false;
            labelOrderStatus.Width = 200;
            labelOrderStatus.Height = 40;
            labelOrderStatus.Top = 2 * 5;
            labelOrderStatus.Left = (groupBoxOrderStatus.Width - labelOrderStatus.Width) / 2;


            Button buttonCancel = new Button();
            Button buttonOk = new Button();
            buttonCancel.Size = new Size(175, 75);
            buttonOk.Size = new Size(175, 75);
            groupBoxOrderStatus.Controls.AddRange(new Control[] { labelOrderStatus });
            // OK and Cancel are added now but sized and placed at the end, once the form's size is
            // final.
            dialogForm.Controls.AddRange(new Control[] { groupBoxOrderStatus, buttonCancel, buttonOk});


            numBtn = orderStatusList.Count;
            ButtonWithCheckBox[] ordersUploadBtnChkBox = new ButtonWithCheckBox[numBtn];

            // This box is as wide as the first, so the row start is the same 485 px from the same
            // calculation.
            buttonLeftOrder = buttonRowSpace;
            buttonTopOrder = labelOrderStatus.Bottom + 5;

            

            for (int i = 0; i < orderStatusList.Count; i++)
            {
                ordersUploadBtnChkBox[i] = new ButtonWithCheckBox();

                if (i > 0 && i % columnPerRow == 0)
                {
                    buttonLeftOrder = buttonRowSpace;
                    buttonTopOrder = ordersUploadBtnChkBox[i - 1].Bottom + rowSpace;

                }


                if (i / columnPerRow == 0 && i % columnPerRow == 0) buttonTopOrder += rowSpace;


                ordersUploadBtnChkBox[i].Left = buttonLeftOrder;
                ordersUploadBtnChkBox[i].Top = buttonTopOrder;
                var temp = orderStatusList[i];




                ordersUploadBtnChkBox[i].Text = temp.ToString();

                ordersUploadBtnChkBox[i].BackColor = System.Drawing.SystemColors.Control;

                ordersUploadBtnChkBox[i].TabIndex = i;
                ordersUploadBtnChkBox[i].Size = new Size(buttonWidth, buttonHeight);


                ordersUploadBtnChkBox[i].Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                ordersUploadBtnChkBox[i].ForeColor = System.Drawing.Color.Black;


                ordersUploadBtnChkBox[i].Click += (sender, EventArgs) =>
                {
                    orderStatus = orderCheckBoxBtn_Click(sender, EventArgs, ordersUploadBtnChkBox);
                };

                groupBoxOrderStatus.Controls.AddRange(new Control[] {  ordersUploadBtnChkBox[i] });

                
                    if (columnPerRow > 1)
                        buttonLeftOrder = rowSpace + buttonLeftOrder + ordersUploadBtnChkBox[i].Width;


            }

            GroupBox groupBoxShowsHide = new GroupBox();
            groupBoxShowsHide.Width = groupBoxOrderStatus.Width;
            groupBoxShowsHide.Height = screenHeight / 4;
            groupBoxShowsHide.Top = groupBoxOrderStatus.Bottom + 2 * 5;
            groupBoxShowsHide.Left = groupBoxOrderStatus.Left;
            groupBoxShowsHide.Text = "Shows/Hide";

            Label labelGroupBoxShowsHide = new Label();
            labelGroupBoxShowsHide.Text = "Please select one";
            labelGroupBoxShowsHide.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
            labelGroupBoxShowsHide.Visible = true;
            labelGroupBoxShowsHide.AutoSize = false;
            labelGroupBoxShowsHide.Width = 200;
            labelGroupBoxShowsHide.Height = 40;
            labelGroupBoxShowsHide.Top = 2 * 5;
            labelGroupBoxShowsHide.Left = (groupBoxShowsHide.Width - labelOrderStatus.Width) / 2;

            groupBoxShowsHide.Controls.AddRange(new Control[] { labelGroupBoxShowsHide});
            dialogForm.Controls.AddRange(new Control[] { groupBoxShowsHide  });

            buttonRowSpace = groupBoxShowsHide.Width/2 - buttonRowDisplayLength / 2;
            topOrderStatusSpace = labelOrderStatus.Bottom + 5;

            buttonLeftOrder = buttonRowSpace;
            buttonTopOrder = topOrderStatusSpace;


            numBtn = showsHidesList.Count;
            // A separate array from the first box, so checks in the two boxes built from
            // showsHidesList are tracked independently.
            ButtonWithCheckBox[] showsHidesBtnChkBox = new ButtonWithCheckBox[numBtn];



            for (int i = 0; i < showsHidesList.Count; i++)
            {
                showsHidesBtnChkBox[i] = new ButtonWithCheckBox();

                if (i > 0 && i % columnPerRow == 0)
                {
                    buttonLeftOrder = buttonRowSpace;
                    buttonTopOrder = showsHidesBtnChkBox[i - 1].Bottom + rowSpace;

                }


                if (i / columnPerRow == 0 && i % columnPerRow == 0) buttonTopOrder += rowSpace;


                showsHidesBtnChkBox[i].Left = buttonLeftOrder;
                showsHidesBtnChkBox[i].Top = buttonTopOrder;
                var temp = showsHidesList[i];




                showsHidesBtnChkBox[i].Text = temp.ToString();

                showsHidesBtnChkBox[i].BackColor = System.Drawing.SystemColors.Control;

                showsHidesBtnChkBox[i].TabIndex = i;
                showsHidesBtnChkBox[i].Size = new Size(buttonWidth, buttonHeight);


                showsHidesBtnChkBox[i].Font = new Font("Microsoft Sans Serif", 12, FontStyle.Italic);
                showsHidesBtnChkBox[i].ForeColor = System.Drawing.Color.Black;


                showsHidesBtnChkBox[i].Click += (sender, EventArgs) =>
                {
                    orderStatus = orderCheckBoxBtn_Click(sender, EventArgs, showsHidesBtnChkBox);
                };

                groupBoxShowsHide.Controls.AddRange(new Control[] { showsHidesBtnChkBox[i] });


                if (columnPerRow > 1)
                    buttonLeftOrder = rowSpace + buttonLeftOrder + showsHidesBtnChkBox[i].Width;


            }





            dialogForm.Text = "Order status/Shows Hide";

            // "&&" shows one literal ampersand instead of marking an access key.
            buttonCancel.Text = "Cancel && Close";
            buttonCancel.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
            buttonCancel.BackColor = Color.Red;
            buttonCancel.ForeColor = Color.White;
            buttonOk.Text = "OK";
            buttonOk.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
            buttonOk.BackColor = Color.Blue;
            buttonOk.ForeColor = Color.White;
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            dialogForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialogForm.StartPosition = FormStartPosition.CenterParent;
            dialogForm.MinimizeBox = false;
            dialogForm.MaximizeBox = false;

            // Escape maps to Cancel. No AcceptButton is set, so Enter does not choose OK.
            dialogForm.CancelButton = (IButtonControl)buttonCancel;

            // The title-bar close button is shown, and closing the dialog with it returns ""
            // through the check below.
            dialogForm.ControlBox = true;

            
            // OK ends 5 px left of the form's middle and Cancel starts 5 px right of it, leaving a
            // 10 px gap. Both sit two button heights (150 px) above the form's Bottom.
            buttonOk.Left = dialogForm.Width / 2 - buttonOk.Width - rowSpace/2;
            buttonCancel.Left = buttonOk.Right + rowSpace;
            buttonOk.Top = dialogForm.Bottom - 2 * buttonOk.Height;
            buttonCancel.Top = buttonOk.Top;

            DialogResult dialogResult = dialogForm.ShowDialog();
            // A click followed by Cancel or closing the window still returns "", because the
            // stored text is dropped here.
            if (dialogResult != DialogResult.OK)
            {
                orderStatus = "";
            }

            return orderStatus;


        }

        /// <summary>
        /// Finds the clicked button by its TabIndex, unchecks every other button in the given array
        /// and checks this one. Clicking a button that is already checked keeps it checked. Returns
        /// the button's text.
        /// </summary>
        private string orderCheckBoxBtn_Click(object sender, EventArgs e, ButtonWithCheckBox[] _orderBtnCkBx)

        {

            ButtonWithCheckBox b = (ButtonWithCheckBox)sender;

            int index = b.TabIndex;

            string checkVal = _orderBtnCkBx[index].OptionChecked.ToString();

            string ORDER_STATUS = b.Text;

            for (int i = 0; i < _orderBtnCkBx.Length; i++)
            {

                if (index != i) _orderBtnCkBx[i].OptionChecked = false;

            }


            _orderBtnCkBx[index].OptionChecked = true;

            for (int i = 0; i < _orderBtnCkBx.Length; i++)
            {
                // Repainting every button at once removes old check marks from view straight away.
                _orderBtnCkBx[i].Refresh();
            }

            return ORDER_STATUS;

        }


    }
}
