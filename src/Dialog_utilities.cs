/*
 * Builds modal pick-one dialogs in code for employee names and pay types. employeeAllRequestDialog
 * returns the chosen name through OK and Cancel buttons. employeeActiveRequestDialog and
 * payTypeRequestDialog instead hand their choice to a DataGridView cell: each stores the grid, the
 * target cell, the new form and the new combo box in fields, and a SelectedIndexChanged handler
 * later writes the cell, ends the edit and closes the form. Because these handlers and the
 * owner-draw handlers read those fields, the set-up method must run first, and one instance serves
 * one open dialog at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace POSRest
{
    class Dialog_utilities
    {
        /// <summary>
        /// Replaced on each employeeActiveRequestDialog call. The selection handler closes
        /// whichever form this holds at that moment.
        /// </summary>
        private Form formActiveEmp = new Form();

        /// <summary>
        /// Shared by both employee dialogs and read by the employee MeasureItem and DrawItem
        /// handlers, so each dialog assigns it before its items are measured or drawn.
        /// </summary>
        ComboBox employeeComboBox;
        /// <summary>
        /// Cell that employeeActiveComboBox_SelectedIndexChanged writes the chosen name into. It is
        /// set by employeeActiveRequestDialog.
        /// </summary>
        DataGridViewCell DGVCellName;
        DataGridViewCell DGVCellID;
        Form payTypeForm;
        DialogResult dialogResult;
        /// <summary>
        /// Cell that payTypeCombox_SelectedIndexChanged writes into. It is set by
        /// payTypeRequestDialog.
        /// </summary>
        DataGridViewCell DGVCell;
        /// <summary>
        /// Grid whose pending edit either selection handler ends after writing its cell. Both
        /// grid-writing dialogs set it.
        /// </summary>
        DataGridView DGV;
        public Font myFont;
        ComboBox payTypeComboBox;

        /// <summary>
        /// Lists the trimmed names of the first numEmployees records in array order, with no
        /// filter. It returns the selected text on OK and the string "Cancel" otherwise.
        /// numEmployees must not exceed employeeRec.Length, or the indexing throws.
        /// </summary>
        public string employeeAllRequestDialog(employeeRecDef[] employeeRec, int numEmployees)
        {
            Form prompt = new Form();
            Label textLabel = new Label();
            employeeComboBox = new ComboBox();

            employeeComboBox.Items.Clear();
            employeeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            employeeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            employeeComboBox.DrawItem += new DrawItemEventHandler(employeeComboBox_DrawItem);
            employeeComboBox.MeasureItem += new MeasureItemEventHandler(employeeComboBox_MeasureItem);
            employeeComboBox.DropDownWidth = 100;
            employeeComboBox.DropDownHeight = 300;

            int NUM_EMPLOYEES = 0;
            string returnValue;
            bool noActiveEmp = false;
            for (int i = 0; i < numEmployees; i++)
            {
                if (noActiveEmp == false)
                {
                    employeeComboBox.Items.Add(employeeRec[i].name.Trim());
                    NUM_EMPLOYEES++;
                }
            }
            // Preselects the first name, so OK always carries a value. With numEmployees of 0 the
            // list is empty, and this assignment throws ArgumentOutOfRangeException.
            employeeComboBox.SelectedIndex = 0;

            employeeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);

            Button confirmation = new Button();
            Button cancel = new Button();
            returnValue = "Cancel";

            prompt.Text = "Employees";
            textLabel.Text = "Select one";
            confirmation.Text = "OK";
            confirmation.ForeColor = Color.LimeGreen;
            confirmation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);
            cancel.Text = "Cancel";
            cancel.ForeColor = Color.Red;
            cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);
            // Giving the buttons a DialogResult makes a click close the modal form and become
            // ShowDialog's return value. AcceptButton and CancelButton below map Enter and Escape
            // to the same two buttons.
            confirmation.DialogResult = DialogResult.OK;
            cancel.DialogResult = DialogResult.Cancel;
            textLabel.SetBounds(9, 20, 372, 13);
            employeeComboBox.SetBounds(12, 36, 372, 20);
            confirmation.SetBounds(190, 95, 75, 45);
            cancel.SetBounds(290, 95, 75, 45);
            textLabel.AutoSize = true;
            employeeComboBox.Anchor |= AnchorStyles.Right;
            confirmation.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            prompt.ClientSize = new System.Drawing.Size(396, 160);
            prompt.Controls.AddRange(new Control[] { textLabel, employeeComboBox, confirmation, cancel });
            // Narrows the client area from 396 to max(300, label right edge + 10), which is 300
            // unless the auto-sized label reaches x = 290. The controls were added at width 396,
            // so right-anchored ones keep their right margins. The buttons shift 96 pixels left,
            // so Cancel now spans 194 to 269, and the combo box shrinks from 372 to 276 wide.
            prompt.ClientSize = new System.Drawing.Size(Math.Max(300, textLabel.Right + 10), prompt.ClientSize.Height);
            prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
            prompt.StartPosition = FormStartPosition.CenterScreen;
            prompt.MinimizeBox = false;
            prompt.MaximizeBox = false;
            prompt.AcceptButton = confirmation;
            prompt.CancelButton = cancel;
            // With no control box the title bar has no close button, leaving the two buttons, or
            // Enter and Escape, to end the dialog.
            prompt.ControlBox = false;

            if (prompt.ShowDialog() == DialogResult.OK)
            {
                // In DropDownList style, Text is the selected item's text.
                returnValue = employeeComboBox.Text;
            }
            else
            {
                returnValue = "Cancel";
            }

            return returnValue;
        }

        /// <summary>
        /// Lists only records whose status is exactly "Active" and whose employeeType is exactly
        /// "Server", compared ordinally and case-sensitively. The choice reaches the caller only
        /// through dgvCellName, because the returned string stays "Cancel". numEmployees must not
        /// exceed employeeRec.Length.
        /// </summary>
        public string employeeActiveRequestDialog(employeeRecDef[] employeeRec, int numEmployees, String nameAtSelectedCell, DataGridView dgv, DataGridViewCell dgvCellName)
        {
            DGV = dgv;
            DGVCellName = dgvCellName;

            formActiveEmp = new Form();
            Label textLabel = new Label();
            employeeComboBox = new ComboBox();

            employeeComboBox.Items.Clear();
            employeeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            employeeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            employeeComboBox.DrawItem += new DrawItemEventHandler(employeeComboBox_DrawItem);
            employeeComboBox.MeasureItem += new MeasureItemEventHandler(employeeComboBox_MeasureItem);
            employeeComboBox.DropDownWidth = 100;
            employeeComboBox.DropDownHeight = 300;

            int NUM_EMPLOYEES = 0;
            string returnValue;
            for (int i = 0; i < numEmployees; i++)
            {
                if (employeeRec[i].status == "Active" && employeeRec[i].employeeType == "Server")
                {
                    employeeComboBox.Items.Add(employeeRec[i].name.Trim());
                    NUM_EMPLOYEES++;
                }
            }
            // Set before the handler is attached, and no name is preselected, so choosing any
            // name, the first included, writes the cell and closes the form.
            employeeComboBox.SelectedIndex = -1;
            employeeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
            employeeComboBox.SelectedIndexChanged += new EventHandler(employeeActiveComboBox_SelectedIndexChanged); ;
            returnValue = "Cancel";

            formActiveEmp.Text = "Employees";
            textLabel.Text = "Select one";
            textLabel.SetBounds(9, 20, 372, 13);
            employeeComboBox.SetBounds(12, 36, 372, 20);
            textLabel.AutoSize = true;
            employeeComboBox.Anchor |= AnchorStyles.Right;

            formActiveEmp.ClientSize = new System.Drawing.Size(396, 160);
            formActiveEmp.Controls.AddRange(new Control[] { textLabel, employeeComboBox });
            formActiveEmp.ClientSize = new System.Drawing.Size(Math.Max(300, textLabel.Right + 10), formActiveEmp.ClientSize.Height);
            formActiveEmp.FormBorderStyle = FormBorderStyle.FixedDialog;
            formActiveEmp.StartPosition = FormStartPosition.CenterScreen;
            formActiveEmp.MinimizeBox = false;
            formActiveEmp.MaximizeBox = false;
            // Closing through the control box raises no selection, so the cell keeps its old
            // value. If no record matched, this is the only way out of the empty list.
            formActiveEmp.ControlBox = true;

            // Blocks until the selection handler or the user closes the form.
            formActiveEmp.ShowDialog();

            return returnValue;
        }

        /// <summary>
        /// Writes the trimmed item text into DGVCellName and commits it with EndEdit. It then
        /// closes formActiveEmp, which lets the ShowDialog call in employeeActiveRequestDialog
        /// return.
        /// </summary>
        private void employeeActiveComboBox_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            string[] splitArray = cmb.Text.Split(new char[] { '-' });
            DGVCellName.Value = cmb.Text.ToString().Trim(); ;
            DGV.EndEdit();
            formActiveEmp.Close();
        }

        /// <summary>
        /// Gives every item a fixed height of 40 pixels and a width equal to its text measured in
        /// the combo box's own font. DrawItem uses that same font, so the drawn text fits the
        /// measured width.
        /// </summary>
        private void employeeComboBox_MeasureItem(object sender,
            System.Windows.Forms.MeasureItemEventArgs e)
        {
            // Make the item as wide as the string.
            object item = employeeComboBox.Items[e.Index];

            e.ItemWidth = 100;
            e.ItemHeight = 40;
            System.Drawing.Size string_size =
                e.Graphics.MeasureString(item.ToString(),
                    employeeComboBox.Font).ToSize();
            e.ItemWidth = string_size.Width;
        }

        private void employeeComboBox_DrawItem(
           System.Object sender,
           System.Windows.Forms.DrawItemEventArgs e)
        {
            //Set the backcolor and forecolor of the cmbItems according to the as whether its selected or not

            if (e.Index < 0) return;

            Font myFontt = employeeComboBox.Font;

            int offset = 0;
            // Items without the Focus flag are drawn black on white, and the highlighted item is
            // drawn white on blue. offset is 0, so the text starts at the item's top-left corner.
            if ((e.State & DrawItemState.Focus) == 0)
            {

                // Draw the current item text based on the current Font and the custom brush settings.
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                e.Graphics.DrawString(employeeComboBox.Items[e.Index].ToString(), myFontt, Brushes.Black, new System.Drawing.Point(e.Bounds.X, e.Bounds.Y + offset));
                return;
            }
            //Draw Blue Background with White Text  
            e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
            e.Graphics.DrawString(employeeComboBox.Items[e.Index].ToString(), myFontt, Brushes.White, new System.Drawing.Point(e.Bounds.X, e.Bounds.Y + offset));
        }
        ////////////////////////////////////////////////////////////////////////////////////////

        public string payTypeRequestDialog(object sender, DataGridViewCellEventArgs e, DataGridView dgv, DataGridViewCell dgvCell)
        {
            //Display PayType in DGV[]
            DGV = dgv;
            DGVCell = dgvCell;

            payTypeForm = new Form();
            Label textLabel = new Label();
            payTypeComboBox = new ComboBox();

            // With IntegralHeight off, the drop-down list can take DropDownHeight exactly instead
            // of being cut to a whole number of items.
            payTypeComboBox.IntegralHeight = false;
            payTypeComboBox.MinimumSize = new Size(150, 50);
            payTypeComboBox.Items.Clear();
            payTypeComboBox.Items.Add("Credit Card");
            payTypeComboBox.Items.Add("Cash");
            // Set before the handler is attached, and nothing is preselected, so choosing either
            // item writes the cell and closes the form.
            payTypeComboBox.SelectedIndex = -1;
            // The combo box was just created, so the removal finds no handler and exactly one
            // subscription remains.
            payTypeComboBox.SelectedIndexChanged -= new EventHandler(payTypeCombox_SelectedIndexChanged);
            payTypeComboBox.SelectedIndexChanged += new EventHandler(payTypeCombox_SelectedIndexChanged);
            payTypeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold);
            payTypeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            payTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            payTypeComboBox.TabIndex = 4;
            payTypeComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(payTypeComboBox_DrawItem);
            payTypeComboBox.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(payTypeComboBox_MeasureItem);
            payTypeComboBox.DropDownWidth = 100;
            payTypeComboBox.DropDownHeight = 300;
            string returnValue = "Cancel";

            payTypeForm.Text = "Pay type";
            textLabel.Text = "Select one";
            textLabel.SetBounds(9, 20, 372, 13);
            payTypeComboBox.SetBounds(12, 36, 372, 20);
            textLabel.AutoSize = true;
            payTypeComboBox.Anchor |= AnchorStyles.Right;

            payTypeForm.ClientSize = new System.Drawing.Size(396, 160);
            payTypeForm.Controls.AddRange(new Control[] { textLabel, payTypeComboBox });
            payTypeForm.ClientSize = new System.Drawing.Size(Math.Max(300, textLabel.Right + 10), payTypeForm.ClientSize.Height);
            payTypeForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            payTypeForm.StartPosition = FormStartPosition.CenterScreen;
            payTypeForm.MinimizeBox = false;
            payTypeForm.MaximizeBox = false;
            // As in the employee dialog, closing with the title-bar button writes nothing to the
            // cell.
            payTypeForm.ControlBox = true;

            payTypeForm.ShowDialog();

            return returnValue;
        }

        /// <summary>
        /// Keeps the trimmed text before the first '/'. "Credit Card" has no '/', so Split returns
        /// it whole and the cell gets "Credit Card". An item such as "Debit / Visa" would store
        /// "Debit".
        /// </summary>
        private void payTypeCombox_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            string[] splitArray = cmb.Text.Split(new char[] { '/' });
            DGVCell.Value = splitArray[0].Trim(); 
            DGV.EndEdit();
            payTypeForm.Close();
        }

        /// <summary>
        /// Same sizing as the employee list, but read from payTypeComboBox: 40 pixels high and as
        /// wide as the text.
        /// </summary>
        private void payTypeComboBox_MeasureItem(object sender,
            System.Windows.Forms.MeasureItemEventArgs e)
        {
            // Make the item as wide as the string.
            object item = payTypeComboBox.Items[e.Index];
            e.ItemWidth = 100;
            e.ItemHeight = 40;
            System.Drawing.Size string_size =
                e.Graphics.MeasureString(item.ToString(),
                    payTypeComboBox.Font).ToSize();
            e.ItemWidth = string_size.Width;
        }

        /// <summary>
        /// Same colours and focus rule as employeeComboBox_DrawItem, using payTypeComboBox's items
        /// and font.
        /// </summary>
        private void payTypeComboBox_DrawItem(
           System.Object sender,
           System.Windows.Forms.DrawItemEventArgs e)
        {
            //Set the backcolor and forecolor of the cmbItems according to the as whether its selected or not

            if (e.Index < 0) return;
            Font myFontt = payTypeComboBox.Font;

            int offset = 0;
            if ((e.State & DrawItemState.Focus) == 0)
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                e.Graphics.DrawString(payTypeComboBox.Items[e.Index].ToString(), myFontt, Brushes.Black, new System.Drawing.Point(e.Bounds.X, e.Bounds.Y + offset));
                return;
            }
            //Draw Blue Background with White Text  
            e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
            e.Graphics.DrawString(payTypeComboBox.Items[e.Index].ToString(), myFontt, Brushes.White, new System.Drawing.Point(e.Bounds.X, e.Bounds.Y + offset));
        }

    }
}
