/*
 * Shows a small fixed dialog for picking a station number from 1 to 9 in an owner-drawn drop-down.
 * On OK, a non-empty choice is written to a text file and returned inside a POSIDDef. On Cancel,
 * the returned ID stays "0". The caller's id only sets the starting text and is never written
 * back. The MeasureItem and DrawItem handlers set the size and colors of the drop-down rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using com.clover.remote.order;

namespace POSRest
{
    class POS_ID_config_dialog
    {
        /// <summary>
        /// Kept as a field but rebuilt on every call to POS_ID_InfoDialog.
        /// </summary>
        Button buttonOk;
        public  POSIDDef POS_ID_InfoDialog(ref string id)
        {
            // A local struct filled field by field without new, so each of its fields has to be
            // assigned before it is returned.
            POSIDDef POSIDInfo;

            POSIDInfo.POSName = "POS";
            Form POSIDform = new Form();
            Label POSIDTitleText = new Label();

            buttonOk = new Button();
            Button buttonCancel = new Button();


            // This default is what the caller gets when the dialog is cancelled.
            POSIDInfo.POSID = "0";
            POSIDform.Text = "POS ID";


            POSIDTitleText.Text = "POS ID";
            POSIDTitleText.Font = new Font("Tahoma", 10, FontStyle.Regular);

            int txtWidth = 200;

            int starting_x = 9;
            int starting_y = 27;
            int lb_width = 372;
            int txtHeight = 20;

            ComboBox POSIDCmbx = new ComboBox();
            POSIDCmbx.Size = new System.Drawing.Size(txtWidth, 30);
            POSIDCmbx.Items.Clear();

            // Adds the numbers 1 through 9 as int items, which are shown through ToString.
            for (int i=1;i<10;i++) POSIDCmbx.Items.Add(i);
                
            


            POSIDCmbx.Text = id.ToString();
            POSIDCmbx.Left = starting_x;
            // Places the combo just under the title label: 27 + 20 + 5 = 52.
            POSIDCmbx.Top =starting_y + txtHeight + 5;
            // OwnerDrawVariable hands row sizing to Cbx_MeasureItem and row painting to
            // Cbx_DrawItem.
            POSIDCmbx.DrawMode = DrawMode.OwnerDrawVariable;
            POSIDCmbx.DropDownStyle = ComboBoxStyle.DropDownList;
            POSIDCmbx.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
            POSIDCmbx.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(Cbx_MeasureItem);
            // cbBox_indexChanged returns the combo's own Text, so this handler writes back the
            // value just selected.
            POSIDCmbx.SelectedIndexChanged += (sender, EventArgs) =>
             {
                 POSIDCmbx.Text = cbBox_indexChanged(sender, EventArgs);
             };
            POSIDCmbx.DropDownHeight = 300;
            POSIDCmbx.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
          
            POSIDform.Controls.AddRange(new Control[] { POSIDCmbx});

            buttonOk.Text = "OK";

            buttonCancel.Text = "Cancel";

            buttonOk.DialogResult = DialogResult.None;
            // The second assignment wins, so clicking OK closes the dialog with DialogResult.OK.
            buttonOk.DialogResult = DialogResult.OK;

            buttonCancel.DialogResult = DialogResult.Cancel;


            int margin_setting = 10;
            int margin_setting_setting = 7;

            POSIDTitleText.SetBounds(starting_x, starting_y, lb_width, txtHeight);

            buttonOk.SetBounds(200, 155 + margin_setting, 75, 30 + margin_setting_setting);
            buttonOk.Font = new Font("Tahoma", 12, FontStyle.Bold);
            buttonOk.BackColor = Color.Blue;
            buttonOk.ForeColor = Color.White;


            buttonCancel.SetBounds(285, 155 + margin_setting, 75, 30 + margin_setting_setting);
            buttonCancel.Font = new Font("Tahoma", 12, FontStyle.Bold);
            buttonCancel.BackColor = Color.Red;
            buttonCancel.ForeColor = Color.White;


            POSIDTitleText.AutoSize = true;

            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            POSIDform.ClientSize = new Size(396, 247);
            POSIDform.Controls.AddRange(new Control[] { POSIDTitleText, buttonOk, buttonCancel });
            // The width becomes the larger of 300 and the title's right edge plus 10. Because the
            // buttons are anchored to the right, shrinking from 396 to 300 moves them 96 px left,
            // so OK goes from x = 200 to 104.
            POSIDform.ClientSize = new Size(System.Math.Max(300, POSIDTitleText.Right + 10), POSIDform.ClientSize.Height);

            POSIDform.FormBorderStyle = FormBorderStyle.FixedDialog;
            POSIDform.StartPosition = FormStartPosition.Manual;
            POSIDform.Location = new System.Drawing.Point(100, 100);
            POSIDform.MinimizeBox = false;
            POSIDform.MaximizeBox = false;
            // Enter triggers OK and Escape triggers Cancel. With ControlBox off there is no
            // title-bar close button, so these keys and the two buttons are the only ways to close
            // the dialog.
            POSIDform.AcceptButton = (IButtonControl)buttonOk;
            POSIDform.CancelButton = (IButtonControl)buttonCancel;
            POSIDform.ControlBox = false;

            // The chosen text is read and saved only when the dialog ends with OK.
            if (( POSIDform.ShowDialog() == DialogResult.OK))
            {
                POSIDInfo.POSID = POSIDCmbx.Text;

      
                if (!string.IsNullOrEmpty(POSIDInfo.POSID))
                {
                    string path = "C:\\TELREVEXRest\\POSIDInfo.txt";

                    // StreamWriter(path) replaces any existing file. The C:\TELREVEXRest folder
                    // must already exist.
                    System.IO.StreamWriter POSIDInfoFile = new System.IO.StreamWriter(path);
                    // The file holds two lines: a fixed marker line, then the chosen ID.
                    POSIDInfoFile.WriteLine("POS-Station");
                    POSIDInfoFile.WriteLine(POSIDInfo.POSID);

                    POSIDInfoFile.Close();
                }

            }
            return POSIDInfo;
        }

        private static void Cbx_MeasureItem(object sender, MeasureItemEventArgs e)

        {

            ComboBox cbx = (ComboBox)sender;

            // Every row is 30 px tall. The starting width of 200 is replaced by the width measured
            // below.
            e.ItemWidth = 200;

            e.ItemHeight = 30;

            SizeF size = e.Graphics.MeasureString(cbx.ToString(), cbx.Font);

            e.ItemWidth = size.ToSize().Width;

        }

        private static void Cbx_DrawItem(object sender, DrawItemEventArgs e)

        {

            ComboBox cbx = (ComboBox)sender;

            // A negative index means there is no item to paint, so nothing is drawn.
            if (e.Index < 0) return;

            Font fontd1 = cbx.Font;

            int height = 0;

            // draw the background of the item - how it looks when not selected

            if ((e.State & DrawItemState.Focus) == 0)//there is no focus

            {

                e.Graphics.FillRectangle(Brushes.White, e.Bounds);

                e.Graphics.DrawString(cbx.Items[e.Index].ToString(), fontd1, Brushes.Black, new Point(e.Bounds.X, e.Bounds.Y + height));

            }

            else

            {

                e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);

                e.Graphics.DrawString(cbx.Items[e.Index].ToString(), fontd1, Brushes.White, new Point(e.Bounds.X, e.Bounds.Y + height));

            }

        }

        /// <summary>
        /// Returns the combo's current text as the selected value.
        /// </summary>
        private string cbBox_indexChanged(object sender, EventArgs e)
        {

            string selectedItem;
            ComboBox comboBox = (ComboBox)sender;
            selectedItem = comboBox.Text;
            
            return selectedItem;

        }





    }
}
