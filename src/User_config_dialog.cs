/*
 * Shows a modal settings window for a point-of-sale setup, filled from userConfig.txt in the given
 * directory, and writes the edited values back to that file when the user saves.
 * user_config_Dialog reads the record through FileUtilities and lays out labels and editors in two
 * columns. It hooks each editor's change event so the event writes straight into the shared
 * userConfig local. Combo boxes paint through Cbx_DrawItem and Cbx_MeasureItem, and each
 * true/false pair of check boxes acts as one choice through _cbn_CheckboxChanged. The printer
 * combos are filled from GetAllPrinterList, which asks WMI for installed printers. On OK the
 * values are spliced into a fixed 22-line template, and the whole list goes back to FileUtilities
 * for writing.
 */
namespace POSRest
{
    using Azure;
    using Azure.Storage.Blobs;
    using Azure.Storage.Blobs.Models;
    using Newtonsoft.Json;
    using POSRest.Properties;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Management;
    using System.Windows.Forms;
    using Twilio;
    using Twilio.Rest.Api.V2010.Account;
    using Twilio.Types;

    /// <summary>
    /// Keeps no state of its own beyond the FileUtilities helper. Every control and the config
    /// record are locals of user_config_Dialog, reachable afterwards only through the event lambdas
    /// that capture them.
    /// </summary>
    class User_config_dialog
    {
        /// <summary>
        /// A single helper instance per dialog object serves both the read at the start of
        /// user_config_Dialog and the write after OK.
        /// </summary>
        FileUtilities FileUtilities = new FileUtilities();

        public void user_config_Dialog(String dir)
        {
            try
            {
                // Every change handler below assigns into this local. C# lambdas capture the
                // variable itself, so the values edited in the window are exactly what the save
                // block reads after ShowDialog returns.
                userConfigRecDef userConfig;

                // The path is the directory, a backslash and the fixed file name; the save step
                // later passes the same directory and file name to the helper.
                userConfig = FileUtilities.getUserConfig(dir + "\\userConfig.txt");

                // Only the Width and Height of the primary screen's bounds are used in the end;
                // the Right and Bottom values read first are overwritten two lines later.
                var mq = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                int screen_width = mq.Right;
                int screen_height = mq.Bottom;

                screen_width = (int)mq.Width;
                screen_height = (int)mq.Height;

                //====================================
                // Restaurant configuration
                //====================================
                Form form = new Form();
                // The title label gets no text here. Its default position serves as the layout
                // origin below, and only near the end is it moved with SetBounds.
                Label lbl_title = new Label();
                List<printDef> printer_list;
                // OK and Cancel carry DialogResult values set later, which is how ShowDialog
                // learns which one closed the window.
                Button btn_ok = new Button();
                Button btn_cancel = new Button();

                //--------------------------------------------------------------
                //Apply settings to the form window
                //--------------------------------------------------------------
                form.StartPosition = FormStartPosition.CenterScreen;

                // The client area is the screen less 100 pixels each way. For example, a 1920 by
                // 1080 screen gives 1820 by 980, and CenterScreen places the window in the middle.
                form.ClientSize = new Size(screen_width - 100, screen_height - 100);

                //---------------------------------------
                //Format variable
                //---------------------------------------
                int pad = 5;
                // margin_y is the vertical gap added below each row before the next label is
                // placed.
                int margin_y = 10;
                int right_margin = 10;

                // row_h is shared by labels, combos, text boxes and check boxes, so every element
                // in a row has the same top and height.
                int row_h = 30;//row height
                int label_w = 250;//label text width
                int txt_w = 250;//combobox text width
                // The title label has not been positioned yet, so its Left is still 0 and label_x
                // comes out as 30. label_y1 is likewise measured from the label's default bounds.
                int label_x = lbl_title.Left + 6 * pad;
                int label_y1 = lbl_title.Bottom + 6 * pad;
                int txt_x = label_x;
                // txt_y1 remembers the first row's top so the second column can restart at the
                // same height.
                int txt_y1 = label_y1;

                // form.Width is the outer width after ClientSize was set, so the second column
                // starts at half the window. For example, an outer width of 1836 puts it at x 918.
                int half_width = form.Width / 2;
                int label_y2 = lbl_title.Bottom + 6 * pad;
                // The 15-pixel gap between each label's right edge and its editor.
                int checkbox_w = 3 * pad;
                // ckBox_w is the horizontal step of 200 pixels between the "true" and "false"
                // boxes of each check box pair.
                int ckBox_w = 200;
                int address_w = ckBox_w;
                int cb_x = label_x;
                int cb_y = 0;
                int x_half = half_width;


                //1.1 CreditCardTerminalType
                Label l_CreditCardTerminalType = new Label();
                l_CreditCardTerminalType.Text = "1- Credit card type";
                l_CreditCardTerminalType.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_CreditCardTerminalType.Size = new System.Drawing.Size(label_w, row_h);
                l_CreditCardTerminalType.AutoSize = false;
                // Turning AutoSize off just before keeps the fixed 250 by 30 size, so every label
                // in a column has the same Right and every editor starts at the same x.
                l_CreditCardTerminalType.Left = label_x;
                l_CreditCardTerminalType.Top = label_y1;
                form.Controls.AddRange(new Control[] { l_CreditCardTerminalType });

                // Each combo row follows the same order: fill the items, preset Text from the
                // record, set owner drawing and read-only style, then attach SelectedIndexChanged.
                ComboBox cb_CreditCardTerminalType = new ComboBox();
                cb_y = l_CreditCardTerminalType.Top;
                cb_x = l_CreditCardTerminalType.Right + checkbox_w;

                cb_CreditCardTerminalType.Size = new System.Drawing.Size(txt_w, row_h);

                cb_CreditCardTerminalType.Items.Clear();
                cb_CreditCardTerminalType.Items.Add("NONE");
                cb_CreditCardTerminalType.Items.Add("CLOVER,WIFI");
                cb_CreditCardTerminalType.Items.Add("CLOVER,USB");
                // The stored value is shown before the change handler is attached, so presetting
                // it does not write back into the record. A stored value that matches no item
                // stays in the record and is saved unchanged unless the user picks an item.
                cb_CreditCardTerminalType.Text = (userConfig.CreditCardTerminalType).ToString();
                // With label_x at 30 and a label width of 250, the label's Right is 280, so the
                // combo starts at 295 after the 15-pixel gap.
                cb_CreditCardTerminalType.Left = l_CreditCardTerminalType.Right + checkbox_w;
                cb_CreditCardTerminalType.Top = l_CreditCardTerminalType.Top;
                // OwnerDrawVariable sends item painting to Cbx_DrawItem and per-item sizing to
                // Cbx_MeasureItem, both attached two lines below.
                cb_CreditCardTerminalType.DrawMode = DrawMode.OwnerDrawVariable;
                cb_CreditCardTerminalType.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_CreditCardTerminalType.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_CreditCardTerminalType.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                // This fires only on user choices, because it is attached after the preset. The
                // selected item's text goes into the record as-is, for example "CLOVER,USB".
                cb_CreditCardTerminalType.SelectedIndexChanged += (sender, EventArgs) => {
                    userConfig.CreditCardTerminalType = cbBox_indexChanged(sender, EventArgs);
                };
                // With the 30-pixel item height set in Cbx_MeasureItem, a 300-pixel drop-down
                // shows about ten entries before it scrolls.
                cb_CreditCardTerminalType.DropDownHeight = 300;
                cb_CreditCardTerminalType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_CreditCardTerminalType });

                //1.2 CreditCardChargeFeePercent
                label_y2 = cb_CreditCardTerminalType.Bottom + margin_y;

                // Each following row sits margin_y below the bottom of the editor or label of the
                // row above.
                Label l_CreditCardChargeFeePercent = new Label();
                l_CreditCardChargeFeePercent.Text = "2- Credit card charge fee";
                l_CreditCardChargeFeePercent.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_CreditCardChargeFeePercent.Size = new System.Drawing.Size(label_w, row_h);
                l_CreditCardChargeFeePercent.AutoSize = false;
                l_CreditCardChargeFeePercent.Left = label_x;
                l_CreditCardChargeFeePercent.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_CreditCardChargeFeePercent });

                ComboBox cb_CreditCardChargeFeePercent = new ComboBox();
                cb_y = l_CreditCardChargeFeePercent.Top;
                cb_x = l_CreditCardChargeFeePercent.Right + checkbox_w;

                cb_CreditCardChargeFeePercent.Size = new System.Drawing.Size(txt_w, row_h);

                cb_CreditCardChargeFeePercent.Items.Clear();
                // Adds 14 double items: 0, 0.5, 1, … 6.5. The loop stops before 7, and halves are
                // exact in binary, so the item texts come out clean, such as "6.5".
                for (double d = 0.0; d < 7.0; d = d + 0.5)
                {
                    cb_CreditCardChargeFeePercent.Items.Add(d);
                }
                // A stored 3.5 becomes "3.5" under the current culture, which matches the item
                // built from the double 3.5, so that item is preselected. A value such as 3.25
                // matches no item.
                cb_CreditCardChargeFeePercent.Text = (userConfig.CreditCardChargeFeePercent).ToString();
                cb_CreditCardChargeFeePercent.Left = l_CreditCardChargeFeePercent.Right + checkbox_w;
                cb_CreditCardChargeFeePercent.Top = l_CreditCardChargeFeePercent.Top;
                cb_CreditCardChargeFeePercent.DrawMode = DrawMode.OwnerDrawVariable;
                cb_CreditCardChargeFeePercent.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_CreditCardChargeFeePercent.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_CreditCardChargeFeePercent.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                cb_CreditCardChargeFeePercent.SelectedIndexChanged += (sender, EventArgs) => {
                    userConfig.CreditCardChargeFeePercent = Convert.ToDouble(cbBox_indexChanged(sender, EventArgs));
                };
                cb_CreditCardChargeFeePercent.DropDownHeight = 300;
                cb_CreditCardChargeFeePercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_CreditCardChargeFeePercent });


                //2.2 printReceiptEveryPayNow
                label_y2 = cb_CreditCardChargeFeePercent.Bottom + margin_y;

                // Row three is a yes/no setting, so instead of a combo it uses a pair of check
                // boxes that behave like radio buttons.
                Label l_printReceiptEveryPayNow = new Label();
                l_printReceiptEveryPayNow.Text = "3- Print receipt every pay";
                l_printReceiptEveryPayNow.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_printReceiptEveryPayNow.Size = new System.Drawing.Size(label_w, row_h);
                l_printReceiptEveryPayNow.AutoSize = false;
                l_printReceiptEveryPayNow.Left = label_x;
                l_printReceiptEveryPayNow.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_printReceiptEveryPayNow });

                //---- checkbox - 2.2 printReceiptEveryPayNow:: send
                String ckBoxValue;
                // The boolean becomes the lower-case word used as the check box text;
                // bool.ToString() would give "True" or "False" and match neither box.
                if (userConfig.printReceiptEveryPayNow)
                {
                    ckBoxValue = "true";
                }
                else
                {
                    ckBoxValue = "false";
                }
                //check and sete ckecked value
                List<String> ckboxCase = new List<string>() { "true", "false" };
                // One box per entry of ckboxCase, so this pair always has two boxes: index 0 is
                // "true" and index 1 is "false".
                CheckBox[] _cb_printReceiptEveryPay = new CheckBox[ckboxCase.Count];

                cb_y = l_printReceiptEveryPayNow.Top;
                cb_x = l_printReceiptEveryPayNow.Right + checkbox_w;
                ckBox_w = ckBox_w;

                // The first box sits 15 pixels right of the label and the second 200 pixels
                // further along; each box is 100 wide.
                for (int i = 0; i < ckboxCase.Count; i++)
                {
                    _cb_printReceiptEveryPay[i] = new CheckBox();
                    _cb_printReceiptEveryPay[i].Location = new System.Drawing.Point(cb_x, cb_y);
                    _cb_printReceiptEveryPay[i].Size = new Size(100, row_h);
                    _cb_printReceiptEveryPay[i].Name = ckboxCase[i].Trim();
                    _cb_printReceiptEveryPay[i].Text = ckboxCase[i].Trim();
                    _cb_printReceiptEveryPay[i].Font = new Font("Times New Roman", 14F, FontStyle.Regular);
                    _cb_printReceiptEveryPay[i].Enabled = true;
                    // Both boxes start unchecked, and only the one whose text equals ckBoxValue is
                    // checked. This happens before the handler is attached, so the preset does not
                    // raise a write into the record.
                    _cb_printReceiptEveryPay[i].Checked = false;
                    if (ckBoxValue == _cb_printReceiptEveryPay[i].Text)
                    {
                        _cb_printReceiptEveryPay[i].Checked = true;
                    }
                    // Suppose "true" is checked and the user clicks "false". The handler runs for
                    // "false", finds two boxes checked and unchecks "true". That re-enters the
                    // handler for "true", which briefly writes true. The outer call then returns
                    // "false", so the record ends up false. Clicking the already checked box
                    // re-checks it, and the value stays.
                    _cb_printReceiptEveryPay[i].CheckedChanged += (sender, EventArgs) => {
                        // The lambda reads ckboxCase when it runs, not when it was attached. Every
                        // later assignment holds the same two words, so each pair still compares
                        // against "true" and "false".
                        userConfig.printReceiptEveryPayNow = Convert.ToBoolean(_cbn_CheckboxChanged(sender, EventArgs, _cb_printReceiptEveryPay, ckboxCase.Count, ckboxCase));
                    };
                    form.Controls.AddRange(new Control[] { _cb_printReceiptEveryPay[i] });

                    // Moves x right by 200 for the next box of the pair.
                    cb_x = cb_x + ckBox_w;
                }


                //3.2 useCallID
                label_y2 = l_printReceiptEveryPayNow.Bottom + margin_y;

                // Spaced from this row's label rather than an editor. The check boxes share the
                // label's top and height, so either gives the same next row.
                Label l_useCallIDModem = new Label();
                l_useCallIDModem.Text = "4- Uses call ID modem?";
                l_useCallIDModem.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_useCallIDModem.Size = new System.Drawing.Size(label_w, row_h);
                l_useCallIDModem.AutoSize = false;
                l_useCallIDModem.Left = label_x;
                l_useCallIDModem.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_useCallIDModem });
                //--------------- checkbox send
                if (userConfig.useCallID)
                {
                    // Same mapping from boolean to box text as in row three, reusing ckBoxValue.
                    ckBoxValue = "true";
                }
                else
                {
                    ckBoxValue = "false";
                }
                //check and sete ckecked value
                ckboxCase = new List<string>() { "true", "false" };
                CheckBox[] _cb_useCallIDModem = new CheckBox[ckboxCase.Count];


                cb_y = l_useCallIDModem.Top;
                cb_x = l_useCallIDModem.Right + checkbox_w;
                ckBox_w = ckBox_w;

                for (int i = 0; i < ckboxCase.Count; i++)
                {
                    _cb_useCallIDModem[i] = new CheckBox();
                    _cb_useCallIDModem[i].Location = new System.Drawing.Point(cb_x, cb_y);
                    _cb_useCallIDModem[i].Size = new Size(100, row_h);
                    _cb_useCallIDModem[i].Name = ckboxCase[i].Trim();
                    _cb_useCallIDModem[i].Text = ckboxCase[i].Trim();
                    _cb_useCallIDModem[i].Font = new Font("Times New Roman", 14F, FontStyle.Regular);
                    _cb_useCallIDModem[i].Enabled = true;
                    _cb_useCallIDModem[i].Checked = false;
                    if (ckBoxValue == _cb_useCallIDModem[i].Text)
                    {
                        _cb_useCallIDModem[i].Checked = true;
                    }
                    _cb_useCallIDModem[i].CheckedChanged += (sender, EventArgs) => {
                        userConfig.useCallID = Convert.ToBoolean(_cbn_CheckboxChanged(sender, EventArgs, _cb_useCallIDModem, ckboxCase.Count, ckboxCase));
                    };
                    form.Controls.AddRange(new Control[] { _cb_useCallIDModem[i] });

                    cb_x = cb_x + ckBox_w;
                }


                //4.2 WebSocketConfigEndpoint
                label_y2 = l_useCallIDModem.Bottom + margin_y;

                // This label is not added on its own; it goes onto the form together with its text
                // box further down.
                Label l_WebSocketConfigEndpoint = new Label();
                l_WebSocketConfigEndpoint.Text = "5- Clover web socket end point";
                l_WebSocketConfigEndpoint.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold); ;
                l_WebSocketConfigEndpoint.Size = new System.Drawing.Size(label_w, row_h);
                l_WebSocketConfigEndpoint.AutoSize = false;
                l_WebSocketConfigEndpoint.Left = label_x;
                l_WebSocketConfigEndpoint.Top = label_y2;

                // Text box rows use the same placement as combos: the label's Right plus 15
                // pixels, on the label's top.
                TextBox textBox_WebSocketConfigEndpoint = new TextBox();
                cb_x = l_WebSocketConfigEndpoint.Right + checkbox_w;
                textBox_WebSocketConfigEndpoint.Size = new System.Drawing.Size(txt_w, row_h);
                // Trim affects only what is shown; the record keeps the original string until the
                // user types. An untouched field is therefore saved exactly as loaded, and a null
                // value throws here, ending the dialog in the catch.
                textBox_WebSocketConfigEndpoint.Text = userConfig.WebSocketConfigEndpoint.Trim();
                textBox_WebSocketConfigEndpoint.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                textBox_WebSocketConfigEndpoint.Top = l_WebSocketConfigEndpoint.Top;
                textBox_WebSocketConfigEndpoint.Left = l_WebSocketConfigEndpoint.Right + checkbox_w;
                // TextChanged fires on every keystroke, so the record always holds the box's whole
                // current text, including an empty string if the box is cleared.
                textBox_WebSocketConfigEndpoint.TextChanged += (sender, EventArgs) => {
                    userConfig.WebSocketConfigEndpoint = textBox_textChanged(sender, EventArgs);
                };

                form.Controls.AddRange(new Control[] { l_WebSocketConfigEndpoint, textBox_WebSocketConfigEndpoint});


                //5.2 SaleTaxPercent
                label_y2 = l_WebSocketConfigEndpoint.Bottom + margin_y;

                Label l_SaleTaxPercent = new Label();
                l_SaleTaxPercent.Text = "6- Sale tax fee";
                l_SaleTaxPercent.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_SaleTaxPercent.Size = new System.Drawing.Size(label_w, row_h);
                l_SaleTaxPercent.AutoSize = false;
                l_SaleTaxPercent.Left = label_x;
                l_SaleTaxPercent.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_SaleTaxPercent });

                ComboBox cb_SaleTaxPercent = new ComboBox();
                cb_y = l_SaleTaxPercent.Top;
                cb_x = l_SaleTaxPercent.Right + checkbox_w;

                cb_SaleTaxPercent.Size = new System.Drawing.Size(txt_w, row_h);

                cb_SaleTaxPercent.Items.Clear();
                // Adds 20 tax items, 0 through 9.5 in steps of 0.5.
                for (double d = 0.0; d < 10.0; d = d + 0.5)
                {
                    cb_SaleTaxPercent.Items.Add(d);
                }
                // Matched the same way as the fee combo: a stored 8.5 preselects the "8.5" item.
                cb_SaleTaxPercent.Text = (userConfig.SaleTaxPercent).ToString();
                cb_SaleTaxPercent.Left = l_SaleTaxPercent.Right + checkbox_w;
                cb_SaleTaxPercent.Top = l_SaleTaxPercent.Top;
                cb_SaleTaxPercent.DrawMode = DrawMode.OwnerDrawVariable;
                cb_SaleTaxPercent.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_SaleTaxPercent.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_SaleTaxPercent.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                cb_SaleTaxPercent.SelectedIndexChanged += (sender, EventArgs) => {
                    // Parsed back to a double, as for the fee, so the record receives a number and
                    // not the text.
                    userConfig.SaleTaxPercent = Convert.ToDouble(cbBox_indexChanged(sender, EventArgs));
                };
                cb_SaleTaxPercent.DropDownHeight = 300;
                cb_SaleTaxPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_SaleTaxPercent });

                //6.2 isCashierForFastFood
                label_y2 = l_SaleTaxPercent.Bottom + margin_y;

                // A yes/no pair like row three. Its array name differs from the setting it fills,
                // but the handler writes isCashierForFastFood.
                Label l_isCashierForFastFood = new Label();
                l_isCashierForFastFood.Text = "7- Is for Fast Food?";
                l_isCashierForFastFood.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_isCashierForFastFood.Size = new System.Drawing.Size(label_w, row_h);
                l_isCashierForFastFood.AutoSize = false;
                l_isCashierForFastFood.Left = label_x;
                l_isCashierForFastFood.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_isCashierForFastFood });
                //------------- checkbox set
                if (userConfig.isCashierForFastFood)
                {
                    ckBoxValue = "true";
                }
                else
                {
                    ckBoxValue = "false";
                }
                //check and sete ckecked value
                ckboxCase = new List<string>() { "true", "false" };
                // A fresh two-box array for this pair; the handlers of each pair pass only their
                // own array, so pairs never affect each other.
                CheckBox[] _cb_isForDineIn = new CheckBox[ckboxCase.Count];

                cb_y = l_isCashierForFastFood.Top;
                cb_x = l_isCashierForFastFood.Right + checkbox_w;
                ckBox_w = ckBox_w;

                for (int i = 0; i < ckboxCase.Count; i++)
                {
                    _cb_isForDineIn[i] = new CheckBox();
                    _cb_isForDineIn[i].Location = new System.Drawing.Point(cb_x, cb_y);
                    _cb_isForDineIn[i].Size = new Size(100, row_h);
                    _cb_isForDineIn[i].Name = ckboxCase[i].Trim();
                    _cb_isForDineIn[i].Text = ckboxCase[i].Trim();
                    _cb_isForDineIn[i].Font = new Font("Times New Roman", 14F, FontStyle.Regular);
                    _cb_isForDineIn[i].Enabled = true;
                    _cb_isForDineIn[i].Checked = false;
                    if (ckBoxValue == _cb_isForDineIn[i].Text)
                    {
                        _cb_isForDineIn[i].Checked = true;
                    }
                    _cb_isForDineIn[i].CheckedChanged += (sender, EventArgs) => {
                        userConfig.isCashierForFastFood = Convert.ToBoolean(_cbn_CheckboxChanged(sender, EventArgs, _cb_isForDineIn, ckboxCase.Count, ckboxCase));
                    };
                    form.Controls.AddRange(new Control[] { _cb_isForDineIn[i] });

                    cb_x = cb_x + ckBox_w;
                }

                //7.2 cashDrawComport
                label_y2 = l_isCashierForFastFood.Bottom + margin_y;

                Label l_cashDrawCom = new Label();
                l_cashDrawCom.Text = "8- cash draw interface com";
                l_cashDrawCom.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_cashDrawCom.Size = new System.Drawing.Size(label_w, row_h);
                l_cashDrawCom.AutoSize = false;
                l_cashDrawCom.Left = label_x;
                l_cashDrawCom.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_cashDrawCom });

                // A combo rather than free text, so only the listed port names can be chosen.
                ComboBox cb_cashDrawCom = new ComboBox();
                cb_y = l_cashDrawCom.Top;
                cb_x = l_cashDrawCom.Right + checkbox_w;

                cb_cashDrawCom.Size = new System.Drawing.Size(txt_w, row_h);

                cb_cashDrawCom.Items.Clear();
                // The first choice is SKIP_OPENDRAW, followed by COM1 to COM10; whichever is
                // chosen is stored as the literal text in cashDrawComport.
                cb_cashDrawCom.Items.Add("SKIP_OPENDRAW");
                cb_cashDrawCom.Items.Add("COM1");
                cb_cashDrawCom.Items.Add("COM2");
                cb_cashDrawCom.Items.Add("COM3");
                cb_cashDrawCom.Items.Add("COM4");
                cb_cashDrawCom.Items.Add("COM5");
                cb_cashDrawCom.Items.Add("COM6");
                cb_cashDrawCom.Items.Add("COM7");
                cb_cashDrawCom.Items.Add("COM8");
                cb_cashDrawCom.Items.Add("COM9");
                cb_cashDrawCom.Items.Add("COM10");
                cb_cashDrawCom.Text = (userConfig.cashDrawComport).ToString();
                cb_cashDrawCom.Left = l_cashDrawCom.Right + checkbox_w;
                cb_cashDrawCom.Top = l_cashDrawCom.Top;
                cb_cashDrawCom.DrawMode = DrawMode.OwnerDrawVariable;
                cb_cashDrawCom.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_cashDrawCom.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_cashDrawCom.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                cb_cashDrawCom.SelectedIndexChanged += (sender, EventArgs) => {
                    userConfig.cashDrawComport = cbBox_indexChanged(sender, EventArgs);
                };
                cb_cashDrawCom.DropDownHeight = 300;
                cb_cashDrawCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_cashDrawCom });

                //-- get printer list
                printer_list = GetAllPrinterList();
                //--------------- receipt Printer
                label_y2 = l_cashDrawCom.Bottom + margin_y;

                // The receipt, kitchen, bar and label printer rows all offer the printer list
                // fetched once just above.
                Label l_receiptPrinterName = new Label();
                l_receiptPrinterName.Text = "9- receipt printer name";
                l_receiptPrinterName.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_receiptPrinterName.Size = new System.Drawing.Size(label_w, row_h);
                l_receiptPrinterName.AutoSize = false;
                l_receiptPrinterName.Left = label_x;
                l_receiptPrinterName.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_receiptPrinterName });

                ComboBox cb_receiptPrinterName = new ComboBox();
                cb_y = l_receiptPrinterName.Top;
                cb_x = l_receiptPrinterName.Right + checkbox_w;

                cb_receiptPrinterName.Size = new System.Drawing.Size(txt_w, row_h);

                cb_receiptPrinterName.Items.Clear();
                // Each installed printer name is trimmed before it is added.
                for (int i = 0; i < printer_list.Count; i++)
                {
                    cb_receiptPrinterName.Items.Add(printer_list[i].Name.Trim());
                }
                // SKIP_PRINT is appended last, so it is offered even when WMI reports no printers.
                cb_receiptPrinterName.Items.Add("SKIP_PRINT");
                // A stored printer name that is no longer installed matches no item, so nothing
                // appears selected, though the old name stays in the record unless the user picks
                // another.
                cb_receiptPrinterName.Text = (userConfig.receiptPrinterName).ToString();
                cb_receiptPrinterName.Left = l_receiptPrinterName.Right + checkbox_w;
                cb_receiptPrinterName.Top = l_receiptPrinterName.Top;
                cb_receiptPrinterName.DrawMode = DrawMode.OwnerDrawVariable;
                cb_receiptPrinterName.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_receiptPrinterName.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_receiptPrinterName.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                cb_receiptPrinterName.SelectedIndexChanged += (sender, EventArgs) => {
                    userConfig.receiptPrinterName = cbBox_indexChanged(sender, EventArgs);
                };
                cb_receiptPrinterName.DropDownHeight = 300;
                cb_receiptPrinterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_receiptPrinterName });

                //xxxxxx for kitchen printer
                label_y2 = l_receiptPrinterName.Bottom + margin_y;

                // The kitchen printer row repeats the receipt printer pattern and is the last row
                // of the left column.
                Label l_atKitchenPrinterName = new Label();
                l_atKitchenPrinterName.Text = "10- At kitchen printer name";
                l_atKitchenPrinterName.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_atKitchenPrinterName.Size = new System.Drawing.Size(label_w, row_h);
                l_atKitchenPrinterName.AutoSize = false;
                l_atKitchenPrinterName.Left = label_x;
                l_atKitchenPrinterName.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_atKitchenPrinterName });

                ComboBox cb_atKitchenPrinterName = new ComboBox();
                cb_y = l_atKitchenPrinterName.Top;
                cb_x = l_atKitchenPrinterName.Right + checkbox_w;

                cb_atKitchenPrinterName.Size = new System.Drawing.Size(txt_w, row_h);

                cb_atKitchenPrinterName.Items.Clear();
                for (int i = 0; i < printer_list.Count; i++)
                {
                    cb_atKitchenPrinterName.Items.Add(printer_list[i].Name.Trim());
                }
                cb_atKitchenPrinterName.Items.Add("SKIP_PRINT");
                cb_atKitchenPrinterName.Text = (userConfig.atKitchenPrinterName).ToString();
                cb_atKitchenPrinterName.Left = l_atKitchenPrinterName.Right + checkbox_w;
                cb_atKitchenPrinterName.Top = l_atKitchenPrinterName.Top;
                cb_atKitchenPrinterName.DrawMode = DrawMode.OwnerDrawVariable;
                cb_atKitchenPrinterName.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_atKitchenPrinterName.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_atKitchenPrinterName.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                cb_atKitchenPrinterName.SelectedIndexChanged += (sender, EventArgs) => {
                    userConfig.atKitchenPrinterName = cbBox_indexChanged(sender, EventArgs);
                };
                cb_atKitchenPrinterName.DropDownHeight = 300;
                cb_atKitchenPrinterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_atKitchenPrinterName });


                //--------------- Kitchen soft drink Printer
                label_y1 = txt_y1;
                // Starts the second column. The top returns to the first row's y, and x moves to
                // the window's middle, so rows 11 onward line up beside rows 1 to 10.
                label_x = x_half;

                // This label uses label_y1, which now holds the first row's top, and label_x,
                // which now holds x_half.
                Label l_at_bar_printer_name = new Label();
                l_at_bar_printer_name.Text = "11- At bar printer name";
                l_at_bar_printer_name.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_at_bar_printer_name.Size = new System.Drawing.Size(label_w, row_h);
                l_at_bar_printer_name.AutoSize = false;
                l_at_bar_printer_name.Left = label_x;
                l_at_bar_printer_name.Top = label_y1;
                form.Controls.AddRange(new Control[] { l_at_bar_printer_name });

                ComboBox cb_atBarPrinterName = new ComboBox();
                cb_y = l_at_bar_printer_name.Top;
                cb_x = l_at_bar_printer_name.Right + checkbox_w;

                cb_atBarPrinterName.Size = new System.Drawing.Size(txt_w, row_h);

                cb_atBarPrinterName.Items.Clear();
                for (int i = 0; i < printer_list.Count; i++)
                {
                    cb_atBarPrinterName.Items.Add(printer_list[i].Name.Trim());
                }
                cb_atBarPrinterName.Items.Add("SKIP_PRINT");
                cb_atBarPrinterName.Text = (userConfig.atBarPrinterName).ToString();
                cb_atBarPrinterName.Left = l_at_bar_printer_name.Right + checkbox_w;
                cb_atBarPrinterName.Top = l_at_bar_printer_name.Top;
                cb_atBarPrinterName.DrawMode = DrawMode.OwnerDrawVariable;
                cb_atBarPrinterName.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_atBarPrinterName.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_atBarPrinterName.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                cb_atBarPrinterName.SelectedIndexChanged += (sender, EventArgs) => {
                    userConfig.atBarPrinterName = cbBox_indexChanged(sender, EventArgs);
                };
                cb_atBarPrinterName.DropDownHeight = 300;
                cb_atBarPrinterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_atBarPrinterName });

                //--------------------------------------------------------


                //--------------- drinkMainMenuID
                label_y2 = l_at_bar_printer_name.Bottom + margin_y;

                // Row 12 is placed under the bar printer label; it stays in the second column
                // because label_x still holds x_half.
                Label l_drinkMainMenuID = new Label();
                l_drinkMainMenuID.Text = "12- Enter drink main menu IDs 1,2,..";
                l_drinkMainMenuID.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_drinkMainMenuID.Size = new System.Drawing.Size(label_w, row_h);
                l_drinkMainMenuID.AutoSize = false;
                l_drinkMainMenuID.Left = label_x;
                l_drinkMainMenuID.Top = label_y2;

                TextBox textBox_drinkMainMenuID = new TextBox();
                cb_x = l_drinkMainMenuID.Right + checkbox_w;
                textBox_drinkMainMenuID.Size = new System.Drawing.Size(txt_w, row_h);
                // The label asks for comma-separated menu IDs. The text is stored verbatim with no
                // parsing or checking, so any text the user types is saved.
                textBox_drinkMainMenuID.Text = userConfig.drinkMainMenuID.Trim();
                textBox_drinkMainMenuID.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                textBox_drinkMainMenuID.Top = l_drinkMainMenuID.Top;
                textBox_drinkMainMenuID.Left = l_drinkMainMenuID.Right + checkbox_w;
                // The handler stores the whole text on each change, as with the endpoint box.
                textBox_drinkMainMenuID.TextChanged += (sender, EventArgs) => {
                    userConfig.drinkMainMenuID = textBox_textChanged(sender, EventArgs);
                };

                form.Controls.AddRange(new Control[] { l_drinkMainMenuID, textBox_drinkMainMenuID });

                //5.1 label printer
                label_y1 = l_drinkMainMenuID.Bottom + margin_y;

                // label_y1 is reused here only as this row's top, one margin below the drink ID
                // label.
                Label l_labelPrinterName = new Label();
                l_labelPrinterName.Text = "13- Label printer name";
                l_labelPrinterName.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_labelPrinterName.Size = new System.Drawing.Size(label_w, row_h);
                l_labelPrinterName.AutoSize = false;
                l_labelPrinterName.Left = label_x;
                l_labelPrinterName.Top = label_y1;
                form.Controls.AddRange(new Control[] { l_labelPrinterName });

                ComboBox cb_labelPrinterName = new ComboBox();
                cb_y = l_labelPrinterName.Top;
                cb_x = l_labelPrinterName.Right + checkbox_w;

                cb_labelPrinterName.Size = new System.Drawing.Size(txt_w, row_h);

                cb_labelPrinterName.Items.Clear();
                for (int i = 0; i < printer_list.Count; i++)
                {
                    cb_labelPrinterName.Items.Add(printer_list[i].Name.Trim());
                }
                cb_labelPrinterName.Items.Add("SKIP_PRINT");
                cb_labelPrinterName.Text = (userConfig.labelPrinterName).ToString();
                cb_labelPrinterName.Left = l_labelPrinterName.Right + checkbox_w;
                cb_labelPrinterName.Top = l_labelPrinterName.Top;
                cb_labelPrinterName.DrawMode = DrawMode.OwnerDrawVariable;
                cb_labelPrinterName.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_labelPrinterName.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_labelPrinterName.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                cb_labelPrinterName.SelectedIndexChanged += (sender, EventArgs) => {
                    userConfig.labelPrinterName = cbBox_indexChanged(sender, EventArgs);
                };
                cb_labelPrinterName.DropDownHeight = 300;
                cb_labelPrinterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_labelPrinterName });

                //5.2 secondLanguage
                label_y2 = l_labelPrinterName.Bottom + margin_y;

                // Row 14 offers a fixed pair of choices for the second language.
                Label l_secondLanguage = new Label();
                l_secondLanguage.Text = "14- 2nd language";
                l_secondLanguage.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_secondLanguage.Size = new System.Drawing.Size(label_w, row_h);
                l_secondLanguage.AutoSize = false;
                l_secondLanguage.Left = label_x;
                l_secondLanguage.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_secondLanguage });

                ComboBox cb_secondLanguage = new ComboBox();
                cb_y = l_secondLanguage.Top;
                cb_x = l_secondLanguage.Right + checkbox_w;

                cb_secondLanguage.Size = new System.Drawing.Size(txt_w, row_h);

                cb_secondLanguage.Items.Clear();
                // Only NONE and VIET are offered; whichever is chosen is stored as that literal
                // text.
                cb_secondLanguage.Items.Add("NONE");
                cb_secondLanguage.Items.Add("VIET");
                cb_secondLanguage.Text = (userConfig.secondLanguage).ToString();
                cb_secondLanguage.Left = l_secondLanguage.Right + checkbox_w;
                cb_secondLanguage.Top = l_secondLanguage.Top;
                cb_secondLanguage.DrawMode = DrawMode.OwnerDrawVariable;
                cb_secondLanguage.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_secondLanguage.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_secondLanguage.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                cb_secondLanguage.SelectedIndexChanged += (sender, EventArgs) => {
                    userConfig.secondLanguage = cbBox_indexChanged(sender, EventArgs);
                };
                cb_secondLanguage.DropDownHeight = 300;
                cb_secondLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_secondLanguage });

                //5.3 watch dog timer
                label_y2 = l_secondLanguage.Bottom + margin_y;

                // The watchdog row shows the record's WatchDogTimer_ms value.
                Label l_watch_dog_timer_ms = new Label();
                l_watch_dog_timer_ms.Text = "13- Watch dog timer in ms";
                l_watch_dog_timer_ms.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_watch_dog_timer_ms.Size = new System.Drawing.Size(label_w, row_h);
                l_watch_dog_timer_ms.AutoSize = false;
                l_watch_dog_timer_ms.Left = label_x;
                l_watch_dog_timer_ms.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_watch_dog_timer_ms });

                ComboBox cb_watch_dog_timer_ms = new ComboBox();
                cb_y = l_watch_dog_timer_ms.Top;
                cb_x = l_watch_dog_timer_ms.Right + checkbox_w;

                cb_watch_dog_timer_ms.Size = new System.Drawing.Size(txt_w, row_h);

                cb_watch_dog_timer_ms.Items.Clear();
                // The first loop adds 0, 2, 4, 6 and 8.
                for (double d = 0.0; d < 10.0; d = d + 2)
                {
                    cb_watch_dog_timer_ms.Items.Add(d);
                }
                // The second loop adds 15, 20, … 95, which is 17 items, for 22 choices in all.
                for (double d = 15.0; d < 100.0; d = d + 5)
                {
                    cb_watch_dog_timer_ms.Items.Add(d);
                }
                // A stored "20" or 20 preselects the "20" item, because doubles with no fraction
                // print without a decimal point.
                cb_watch_dog_timer_ms.Text = (userConfig.WatchDogTimer_ms).ToString();
                cb_watch_dog_timer_ms.Left = l_watch_dog_timer_ms.Right + checkbox_w;
                cb_watch_dog_timer_ms.Top = l_watch_dog_timer_ms.Top;
                cb_watch_dog_timer_ms.DrawMode = DrawMode.OwnerDrawVariable;
                cb_watch_dog_timer_ms.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_watch_dog_timer_ms.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_watch_dog_timer_ms.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                cb_watch_dog_timer_ms.SelectedIndexChanged += (sender, EventArgs) => {
                    // Unlike the fee and tax combos, the item text from cbBox_indexChanged is
                    // assigned directly, with no Convert call.
                    userConfig.WatchDogTimer_ms = cbBox_indexChanged(sender, EventArgs);
                };
                cb_watch_dog_timer_ms.DropDownHeight = 300;
                cb_watch_dog_timer_ms.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_watch_dog_timer_ms});

                //5.4 NMenuBtnPerMenuPanel
                label_y2 = l_watch_dog_timer_ms.Bottom + margin_y;

                // Row 15 chooses how many menu buttons go in a panel.
                Label l_NMenuBtnPerMenuPanel = new Label();
                l_NMenuBtnPerMenuPanel.Text = "15- Btns per panel, if (set to 4,6,8)";
                l_NMenuBtnPerMenuPanel.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_NMenuBtnPerMenuPanel.Size = new System.Drawing.Size(label_w, row_h);
                l_NMenuBtnPerMenuPanel.AutoSize = false;
                l_NMenuBtnPerMenuPanel.Left = label_x;
                l_NMenuBtnPerMenuPanel.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_NMenuBtnPerMenuPanel });

                ComboBox cb_NMenuBtnPerMenuPanel = new ComboBox();
                cb_y = l_NMenuBtnPerMenuPanel.Top;
                cb_x = l_NMenuBtnPerMenuPanel.Right + checkbox_w;

                cb_NMenuBtnPerMenuPanel.Size = new System.Drawing.Size(txt_w, row_h);

                cb_NMenuBtnPerMenuPanel.Items.Clear();
                // The items are boxed ints 4, 6, 8 and 10. Their texts "4", "6", "8" and "10" are
                // what gets matched on preset and stored on change.
                cb_NMenuBtnPerMenuPanel.Items.Add(4);
                cb_NMenuBtnPerMenuPanel.Items.Add(6);
                cb_NMenuBtnPerMenuPanel.Items.Add(8);
                cb_NMenuBtnPerMenuPanel.Items.Add(10);

                cb_NMenuBtnPerMenuPanel.Text = (userConfig.NMenuBtnPerMenuPanel).ToString();
                cb_NMenuBtnPerMenuPanel.Left = l_NMenuBtnPerMenuPanel.Right + checkbox_w;
                cb_NMenuBtnPerMenuPanel.Top = l_NMenuBtnPerMenuPanel.Top;
                cb_NMenuBtnPerMenuPanel.DrawMode = DrawMode.OwnerDrawVariable;
                cb_NMenuBtnPerMenuPanel.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_NMenuBtnPerMenuPanel.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_NMenuBtnPerMenuPanel.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                cb_NMenuBtnPerMenuPanel.SelectedIndexChanged += (sender, EventArgs) => {
                    // Stores the item text as returned by cbBox_indexChanged, as for the watchdog
                    // timer.
                    userConfig.NMenuBtnPerMenuPanel = cbBox_indexChanged(sender, EventArgs);
                };
                cb_NMenuBtnPerMenuPanel.DropDownHeight = 300;
                cb_NMenuBtnPerMenuPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_NMenuBtnPerMenuPanel });

                //5.5 isNeedPay
                label_y2 = l_NMenuBtnPerMenuPanel.Bottom + margin_y;

                // A yes/no pair. The label explains that true means payment at the kiosk and false
                // means payment at the POS.
                Label l_isKiosksNeedToPrePay = new Label();
                l_isKiosksNeedToPrePay.Text = "16- True is paid at KIOSKS, False is paid at POS";
                l_isKiosksNeedToPrePay.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_isKiosksNeedToPrePay.Size = new System.Drawing.Size(label_w, row_h);
                l_isKiosksNeedToPrePay.AutoSize = false;
                l_isKiosksNeedToPrePay.Left = label_x;
                l_isKiosksNeedToPrePay.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_isKiosksNeedToPrePay });
                //------------- checkbox set
                if (userConfig.isKiosksNeedToPrePay)
                {
                    ckBoxValue = "true";
                }
                else
                {
                    ckBoxValue = "false";
                }
                //check and sete ckecked value
                ckboxCase = new List<string>() { "true", "false" };
                // Two boxes again, one per entry of ckboxCase, built and linked like the earlier
                // pairs.
                CheckBox[] isKiosksPrePayChkBox = new CheckBox[ckboxCase.Count];

                cb_y = l_isKiosksNeedToPrePay.Top;
                cb_x = l_isKiosksNeedToPrePay.Right + checkbox_w;
                ckBox_w = ckBox_w;

                for (int i = 0; i < ckboxCase.Count; i++)
                {
                    isKiosksPrePayChkBox[i] = new CheckBox();
                    isKiosksPrePayChkBox[i].Location = new System.Drawing.Point(cb_x, cb_y);
                    isKiosksPrePayChkBox[i].Size = new Size(100, row_h);
                    isKiosksPrePayChkBox[i].Name = ckboxCase[i].Trim();
                    isKiosksPrePayChkBox[i].Text = ckboxCase[i].Trim();
                    isKiosksPrePayChkBox[i].Font = new Font("Times New Roman", 14F, FontStyle.Regular);
                    isKiosksPrePayChkBox[i].Enabled = true;
                    isKiosksPrePayChkBox[i].Checked = false;
                    if (ckBoxValue == isKiosksPrePayChkBox[i].Text)
                    {
                        isKiosksPrePayChkBox[i].Checked = true;
                    }
                    isKiosksPrePayChkBox[i].CheckedChanged += (sender, EventArgs) => {
                        // Converts the winning box text, "true" or "false", back to a boolean with
                        // Convert.ToBoolean.
                        userConfig.isKiosksNeedToPrePay = Convert.ToBoolean(_cbn_CheckboxChanged(sender, EventArgs, isKiosksPrePayChkBox, ckboxCase.Count, ckboxCase));
                    };
                    form.Controls.AddRange(new Control[] { isKiosksPrePayChkBox[i] });

                    cb_x = cb_x + ckBox_w;
                }

                //5.6 isNeedTable
                label_y2 = l_isKiosksNeedToPrePay.Bottom + margin_y;

                // Row 17 is another yes/no pair, this one for whether a table must be assigned
                // when an order is placed.
                Label l_isNedTableNum = new Label();
                l_isNedTableNum.Text = "17- Is need assigned table when order?";
                l_isNedTableNum.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_isNedTableNum.Size = new System.Drawing.Size(label_w, row_h);
                l_isNedTableNum.AutoSize = false;
                l_isNedTableNum.Left = label_x;
                l_isNedTableNum.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_isNedTableNum });
                //------------- checkbox set
                if (userConfig.isNeedTableNumberWhenOrder)
                {
                    ckBoxValue = "true";
                }
                else
                {
                    ckBoxValue = "false";
                }
                //check and sete ckecked value
                ckboxCase = new List<string>() { "true", "false" };
                // This row's boxes, placed 15 and 215 pixels right of its label.
                CheckBox[] _cb_isNeedTableNumberWhenOrder = new CheckBox[ckboxCase.Count];

                cb_y = l_isNedTableNum.Top;
                cb_x = l_isNedTableNum.Right + checkbox_w;
                ckBox_w = ckBox_w;

                for (int i = 0; i < ckboxCase.Count; i++)
                {
                    _cb_isNeedTableNumberWhenOrder[i] = new CheckBox();
                    _cb_isNeedTableNumberWhenOrder[i].Location = new System.Drawing.Point(cb_x, cb_y);
                    _cb_isNeedTableNumberWhenOrder[i].Size = new Size(100, row_h);
                    _cb_isNeedTableNumberWhenOrder[i].Name = ckboxCase[i].Trim();
                    _cb_isNeedTableNumberWhenOrder[i].Text = ckboxCase[i].Trim();
                    _cb_isNeedTableNumberWhenOrder[i].Font = new Font("Times New Roman", 14F, FontStyle.Regular);
                    _cb_isNeedTableNumberWhenOrder[i].Enabled = true;
                    _cb_isNeedTableNumberWhenOrder[i].Checked = false;
                    if (ckBoxValue == _cb_isNeedTableNumberWhenOrder[i].Text)
                    {
                        _cb_isNeedTableNumberWhenOrder[i].Checked = true;
                    }
                    _cb_isNeedTableNumberWhenOrder[i].CheckedChanged += (sender, EventArgs) => {
                        // The same radio-like handler, writing isNeedTableNumberWhenOrder.
                        userConfig.isNeedTableNumberWhenOrder = Convert.ToBoolean(_cbn_CheckboxChanged(sender, EventArgs, _cb_isNeedTableNumberWhenOrder, ckboxCase.Count, ckboxCase));
                    };
                    form.Controls.AddRange(new Control[] { _cb_isNeedTableNumberWhenOrder[i] });

                    cb_x = cb_x + ckBox_w;
                }

                //5.7 MenuDisplaceBtnSize
                label_y2 = l_isNedTableNum.Bottom + margin_y;

                // Row 18 picks the menu button size from a fixed list.
                Label l_MenuDisplaceBtnSize = new Label();
                l_MenuDisplaceBtnSize.Text = "18- Menu button size";
                l_MenuDisplaceBtnSize.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_MenuDisplaceBtnSize.Size = new System.Drawing.Size(label_w, row_h);
                l_MenuDisplaceBtnSize.AutoSize = false;
                l_MenuDisplaceBtnSize.Left = label_x;
                l_MenuDisplaceBtnSize.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_MenuDisplaceBtnSize });

                ComboBox cb_MenuDisplaceBtnSize = new ComboBox();
                cb_y = l_MenuDisplaceBtnSize.Top;
                cb_x = l_MenuDisplaceBtnSize.Right + checkbox_w;

                cb_MenuDisplaceBtnSize.Size = new System.Drawing.Size(txt_w, row_h);

                cb_MenuDisplaceBtnSize.Items.Clear();
                // SMALL, MEDIUM and LARGE are stored as the literal item text.
                cb_MenuDisplaceBtnSize.Items.Add("SMALL");
                cb_MenuDisplaceBtnSize.Items.Add("MEDIUM");
                cb_MenuDisplaceBtnSize.Items.Add("LARGE");

                cb_MenuDisplaceBtnSize.Text = (userConfig.MenuDisplaceBtnSize).ToString();
                cb_MenuDisplaceBtnSize.Left = l_MenuDisplaceBtnSize.Right + checkbox_w;
                cb_MenuDisplaceBtnSize.Top = l_MenuDisplaceBtnSize.Top;
                cb_MenuDisplaceBtnSize.DrawMode = DrawMode.OwnerDrawVariable;
                cb_MenuDisplaceBtnSize.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_MenuDisplaceBtnSize.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_MenuDisplaceBtnSize.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                cb_MenuDisplaceBtnSize.SelectedIndexChanged += (sender, EventArgs) => {
                    // The chosen size text goes into MenuDisplaceBtnSize unchanged.
                    userConfig.MenuDisplaceBtnSize = cbBox_indexChanged(sender, EventArgs);
                };
                cb_MenuDisplaceBtnSize.DropDownHeight = 300;
                cb_MenuDisplaceBtnSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_MenuDisplaceBtnSize });

                //5.8 KiosksUseLocation
                label_y2 = l_MenuDisplaceBtnSize.Bottom + margin_y;

                // Row 19 picks where the kiosk is used.
                Label l_KiosksUseLocation = new Label();
                l_KiosksUseLocation.Text = "19- kiosks use location";
                l_KiosksUseLocation.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_KiosksUseLocation.Size = new System.Drawing.Size(label_w, row_h);
                l_KiosksUseLocation.AutoSize = false;
                l_KiosksUseLocation.Left = label_x;
                l_KiosksUseLocation.Top = label_y2;
                form.Controls.AddRange(new Control[] { l_KiosksUseLocation });

                ComboBox cb_KiosksUseLocation = new ComboBox();
                cb_y = l_KiosksUseLocation.Top;
                cb_x = l_KiosksUseLocation.Right + checkbox_w;

                cb_KiosksUseLocation.Size = new System.Drawing.Size(txt_w, row_h);

                cb_KiosksUseLocation.Items.Clear();
                // The choices are AT_FRONT, AT_TABLE and AT_SERVER, stored as literal text.
                cb_KiosksUseLocation.Items.Add("AT_FRONT");
                cb_KiosksUseLocation.Items.Add("AT_TABLE");
                cb_KiosksUseLocation.Items.Add("AT_SERVER");

                cb_KiosksUseLocation.Text = (userConfig.KiosksUseLocation).ToString();
                cb_KiosksUseLocation.Left = l_KiosksUseLocation.Right + checkbox_w;
                cb_KiosksUseLocation.Top = l_KiosksUseLocation.Top;
                cb_KiosksUseLocation.DrawMode = DrawMode.OwnerDrawVariable;
                cb_KiosksUseLocation.DropDownStyle = ComboBoxStyle.DropDownList; //make the combobox read-only
                cb_KiosksUseLocation.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cb_KiosksUseLocation.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);

                cb_KiosksUseLocation.SelectedIndexChanged += (sender, EventArgs) => {
                    userConfig.KiosksUseLocation = cbBox_indexChanged(sender, EventArgs);
                };
                cb_KiosksUseLocation.DropDownHeight = 300;
                cb_KiosksUseLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, FontStyle.Bold);
                form.Controls.AddRange(new Control[] { cb_KiosksUseLocation });

                //5.9 HostIP
                label_y2 = l_KiosksUseLocation.Bottom + margin_y;

                // Row 20, the last row, is a free-text host address, laid out like the endpoint
                // box.
                Label l_HostIP = new Label();
                l_HostIP.Text = "20- Host IP Address";
                l_HostIP.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                l_HostIP.Size = new System.Drawing.Size(label_w, row_h);
                l_HostIP.AutoSize = false;
                l_HostIP.Left = label_x;
                l_HostIP.Top = label_y2;

                TextBox textBox_HostIP = new TextBox();
                cb_x = l_HostIP.Right + checkbox_w;
                textBox_HostIP.Size = new System.Drawing.Size(txt_w, row_h);
                // As with the endpoint, Trim changes only the display; an unedited value is saved
                // exactly as loaded.
                textBox_HostIP.Text = userConfig.HostIP.Trim();
                textBox_HostIP.Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);
                textBox_HostIP.Top = l_HostIP.Top;
                textBox_HostIP.Left = l_HostIP.Right + checkbox_w;
                textBox_HostIP.TextChanged += (sender, EventArgs) => {
                    // Stores the whole current text on each keystroke.
                    userConfig.HostIP = textBox_textChanged(sender, EventArgs);
                };

                form.Controls.AddRange(new Control[] { l_HostIP, textBox_HostIP });

                //--------------------
                //Add button
                //--------------------
                btn_ok.Text = "Close && Save";
                // The button text uses "&&" because a single "&" in Windows Forms button text
                // marks a keyboard mnemonic; "&&" displays one ampersand.
                btn_ok.Font = new Font("Arial", 12, FontStyle.Bold);
                btn_ok.BackColor = Color.Blue;
                btn_ok.ForeColor = Color.White;

                btn_cancel.Text = "Cancel";
                btn_cancel.Font = new Font("Arial", 12, FontStyle.Bold);
                btn_cancel.BackColor = Color.Red;
                btn_cancel.ForeColor = Color.White;

                // The title label is positioned only now. The layout above already used its
                // earlier default bounds, so moving it does not shift the rows.
                lbl_title.SetBounds(9, 20, 372, 13);
                lbl_title.AutoSize = true;

                int btnWidth = 125;
                // Centres the two buttons. Cancel ends at the middle, and OK starts 20 pixels past
                // Cancel's right edge. For example, an outer width of 1836 puts Cancel at x 793
                // and OK at x 938.
                var x = (form.Width / 2) - btnWidth;
                // y is 100 pixels above the form's Bottom as measured before the window is shown.
                var y = form.Bottom - 100;

                btn_cancel.SetBounds((int)x, (int)y, btnWidth, 40);
                btn_ok.SetBounds((int)x + btnWidth + 4 * pad, (int)y, btnWidth, 40);
                btn_ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                // Setting DialogResult on the buttons makes a click close the modal window and
                // return that value from ShowDialog, without any Click handlers.
                btn_ok.DialogResult = DialogResult.OK;
                btn_cancel.DialogResult = DialogResult.Cancel;
                form.Controls.AddRange(new Control[] { lbl_title, btn_ok, btn_cancel });
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                // AcceptButton lets Enter act as Close && Save, including while the caret is in
                // one of the single-line text boxes.
                form.AcceptButton = btn_ok;
                // With ControlBox off, the title bar has no close box, which leaves the two
                // buttons and Enter as the usual ways to close the window.
                form.ControlBox = false;

                // Only OK saves; any other result skips writing the file. Each template entry
                // below has the form "prefix @ default ; note". Index 0 is a header, and entries 1
                // to 21 are rewritten in order by the blocks that follow, so the entry order and
                // the block order must stay aligned.
                if (form.ShowDialog() == DialogResult.OK)
                {

                    //update userconfig
                    List<String> configFile = new List<string>(){
                        "//Need follow Format, and can't change positions;0 Command line",
                        "1- Type of credit card terminal @ CLOVER,WIFI; 1 set to one of these NONE or CLOVER, USB or CLOVER, WIFI",
                        "2- Credit card charge fee % @ 0.0; 2",
                        "3- print receipt every pay now @ false; 3 true or false",
                        "4- use Call ID modem @ true; 4 true or false use with Call ID(true = decode name, phone from ID)",
                        "5- Clover web socket end point @ wss://192.168.1.4:12345/remote_pay ;5Socket end point match with Clover side",
                        "6- State sale tax charge % @ 0.0; 6",
                        "7- is cashier for Fast Food % @ false; 7 true or false",
                        "8- cash draw interface com % @ COM3; 8 com name",
                        "9- Register printer name  @ RONGTA 80mm Series Printer; Register printer name",
                        "10- at Kitchen printer name  @ POS-80; Kitchen printer name",
                        "11- at Bar printer name  @ POS-80; Soft drink printer name",
                        "12- Drink main menu ID  @ 1,2,3; Soft drink main menu ID",
                        "13- label printer name  @ POS-80; Soft drink printer name",
                        "14- 2nd language  @ NONE; Add 2nd language",
                        "15- Watch dog tiimer ms  @ 1; watch dog timer",
                        "16- N menu button per menu panel  @ 4; it works with menu button size",
                        "17- is require to pay at kiosk  @ 4; true is paid at kiosk, false is paid at POS",
                        "18- is need assigne table number when order % @ false; true or false",
                        "19- Menu button's size % @ MEDIUM; tablet set SMALL, pc set MEDIUM, LARGE",
                        "20- Kiosks use location % @ AT_FRONT; AT_FRONT, AT_TABLE or AT_SERVER",
                        "21- Host IP @ ftp://203.0.113.10;21 ftp for download menu dir"
                    };

                    // This is the same name the read path used; it is passed with dir to the
                    // helper at the end, so the save targets the file that was loaded.
                    string fileName = ("userConfig.txt");

                    // writePls walks template indexes 1 to 21. Each block reads the entry at
                    // writePls, overwrites it and post-increments, so after the last block
                    // writePls equals 22, the list's count.
                    int writePls = 1;
                    //0 Command line
                    //1 type of credit card terminal
                    String[] temp1 = configFile[writePls].Split('@');
                    // Splitting entry 1 on '@' gives the prefix and the rest. Splitting the rest
                    // on ';' puts the note, such as " 1 set to one of these ...", at index 1. Each
                    // template entry therefore needs an '@' followed later by a ';', or the [1]
                    // index throws.
                    String[] temp2 = temp1[1].Split(';');
                    // Only the prefix and the text between the first and second ';' survive; the
                    // template's default between them is dropped. For example, CLOVER,USB yields
                    // "1- Type of credit card terminal @ CLOVER,USB    ; 1 set to one of these
                    // ...".
                    String content = temp1[0] + "@ " + userConfig.CreditCardTerminalType + "    ;" + temp2[1];
                    // The post-increment moves writePls to 2, ready for the fee block.
                    configFile[writePls++] = content;

                    //2 credit card charge percent
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // A fee of 3.5 gives "2- Credit card charge fee % @ 3.5    ; 2", with
                    // double.ToString following the current culture.
                    content = temp1[0] + "@ " + userConfig.CreditCardChargeFeePercent.ToString() + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //3 print receipt every pay now
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // bool.ToString() writes "True" or "False" with a capital letter, unlike the
                    // lower-case words on the check boxes.
                    content = temp1[0] + "@ " + userConfig.printReceiptEveryPayNow.ToString() + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //4 true=decodeID(get caller id), false = no decodeID
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // The caller-ID flag is written the same way, as "True" or "False".
                    content = temp1[0] + "@ " + userConfig.useCallID.ToString() + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //5 WebSocketConfigEndpoint
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // The endpoint entry's default contains ':' but only one '@', so the split
                    // still yields the prefix. The note kept is the text after the first ';',
                    // which starts with "5Socket".
                    content = temp1[0] + "@ " + userConfig.WebSocketConfigEndpoint + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //6 state sale tax percent
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // The tax rate is written with double.ToString, so a stored 8.5 appears as
                    // "8.5" under a culture that uses a dot.
                    content = temp1[0] + "@ " + userConfig.SaleTaxPercent.ToString() + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //7  isForDineIn
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // The fast-food flag goes into entry 7, whose note reads "true or false".
                    content = temp1[0] + "@ " + userConfig.isCashierForFastFood.ToString() + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //8 cashDrawComport
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // The port is written exactly as stored, for example "COM3" or
                    // "SKIP_OPENDRAW".
                    content = temp1[0] + "@ " + userConfig.cashDrawComport + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //9 receiptPrinterName
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // Printer names are written as chosen in the combo, already trimmed when they
                    // came from the WMI list.
                    content = temp1[0] + "@ " + userConfig.receiptPrinterName + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //10 atKitchenPrinterName
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    content = temp1[0] + "@ " + userConfig.atKitchenPrinterName + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //11 atBarPrinterName
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    content = temp1[0] + "@ " + userConfig.atBarPrinterName + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //12 drinkMainMenuID
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // Commas in the drink menu IDs pass through untouched, since only the
                    // template's '@' and ';' are split.
                    content = temp1[0] + "@ " + userConfig.drinkMainMenuID + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //13 is labelPrinterName
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    content = temp1[0] + "@ " + userConfig.labelPrinterName + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //14 is secondLanguage
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    content = temp1[0] + "@ " + userConfig.secondLanguage + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //15 is watch dog timer
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // WatchDogTimer_ms already holds the item text, for example "20", so it is
                    // concatenated without ToString.
                    content = temp1[0] + "@ " + userConfig.WatchDogTimer_ms + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //16 N menu button per menu panel
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // Entry 16 receives the button count text, for example "8".
                    content = temp1[0] + "@ " + userConfig.NMenuBtnPerMenuPanel + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //17 isKiosksNeedToPrePay
                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // Entry 17 gets "True" or "False" for the kiosk prepay flag.
                    content = temp1[0] + "@ " + userConfig.isKiosksNeedToPrePay.ToString() + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //18 isNeedTableNumberWhenOrder

                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // Entry 18 gets "True" or "False" for the table requirement.
                    content = temp1[0] + "@ " + userConfig.isNeedTableNumberWhenOrder.ToString() + "    ;" + temp2[1];
                    configFile[writePls++] = content;
                    //19 MenuDisplaceBtnSize

                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // Entry 19 receives SMALL, MEDIUM or LARGE as stored.
                    content = temp1[0] + "@ " + userConfig.MenuDisplaceBtnSize + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //20 kisosks use location

                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // Entry 20 receives AT_FRONT, AT_TABLE or AT_SERVER as stored.
                    content = temp1[0] + "@ " + userConfig.KiosksUseLocation + "    ;" + temp2[1];
                    configFile[writePls++] = content;

                    //21 HostIP

                    temp1 = configFile[writePls].Split('@');
                    temp2 = temp1[1].Split(';');
                    // Entry 21 is the last. The host value goes in untrimmed unless the user
                    // edited the box, which already held trimmed text.
                    content = temp1[0] + "@ " + userConfig.HostIP + "    ;" + temp2[1];
                    // After this increment writePls is 22, so every entry from 1 to 21 has been
                    // rewritten exactly once.
                    configFile[writePls++] = content;

                    // The helper receives the directory, the bare file name and all 22 lines,
                    // header included.
                    FileUtilities.replace_listString_toFile(dir, fileName, configFile);

                }
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type, message and stack trace. The method
                // then returns normally, so the caller sees no exception.
                MessageBox.Show("Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Called for each item because the combos use OwnerDrawVariable. Every item gets a height
        /// of 30.
        /// </summary>
        private static void Cbx_MeasureItem(object sender, MeasureItemEventArgs e)
        {

            var senderComboBox = (ComboBox)sender;
            // These starting values matter only for the height; the width is replaced by the
            // measurement two lines below.
            e.ItemWidth = 200;
            e.ItemHeight = 30;

            // The measurement uses the combo box's own ToString() text, not the item at e.Index,
            // so all items of one combo get the same width.
            Size size = e.Graphics.MeasureString(senderComboBox.ToString(), senderComboBox.Font).ToSize();
            e.ItemWidth = size.Width;
        }
        /// <summary>
        /// Paints one combo item. The State value is tested with a mask for the Focus bit, whatever
        /// other flags are set. A focused item gets a blue background with white text; any other
        /// item gets white with black text. No system background or focus rectangle is drawn.
        /// </summary>
        private static void Cbx_DrawItem(object sender, DrawItemEventArgs e)
        {
            var senderComboBox = (ComboBox)sender;

            // e.Index is -1 when there is no item to paint, for example a closed box with nothing
            // selected. Returning here leaves that area unpainted instead of reading Items[-1].
            if (e.Index < 0)
                return;

            // get the font of the item being painted
            var font = senderComboBox.Font;
            // height stays 0, so the text is drawn at the top-left corner of the item's bounds.
            var height = 0;

            // Draw the background
            if ((e.State & DrawItemState.Focus) == 0)
            {
                // The background is filled first, then the item's ToString() text is drawn over it
                // in the combo's font.
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                e.Graphics.DrawString(senderComboBox.Items[e.Index].ToString(), font, Brushes.Black, new Point(e.Bounds.X, e.Bounds.Y + height));
            }
            else
            {
                // The focused branch uses the same font and position, changing only the colours.
                e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
                e.Graphics.DrawString(senderComboBox.Items[e.Index].ToString(), font, Brushes.White, new Point(e.Bounds.X, e.Bounds.Y + height));
            }


        }
        /// <summary>
        /// Shared TextChanged helper that returns the sender's whole text for the calling lambda to
        /// store. The cast requires a TextBox sender, which holds for every place it is wired.
        /// </summary>
        private string textBox_textChanged(object sender, EventArgs e)
        {
            TextBox temp = (TextBox)sender;

            return temp.Text;
        }
        /// <summary>
        /// For a DropDownList combo, Text is the selected item's text: for example "6.5" for the
        /// double 6.5 or "8" for the int 8. Callers convert it themselves where they need a number.
        /// </summary>
        private string cbBox_indexChanged(object sender, EventArgs e)
        {
            ComboBox temp = (ComboBox)sender;

            return temp.Text;
        }


        /// <summary>
        /// Keeps a set of check boxes acting like radio buttons. It returns the sender's text if
        /// the sender ends up checked, and ckboxCase[0] otherwise. cb_nSize must not exceed
        /// _cb.Length. Changing Checked in here raises CheckedChanged again, so the method can run
        /// nested inside itself; the outer call returns last, and its result is the value the
        /// record keeps.
        /// </summary>
        string _cbn_CheckboxChanged(object sender, EventArgs e, CheckBox[] _cb, int cb_nSize, List<String> ckboxCase)
        {
            // The cast requires the sender to be one of the pair's CheckBox controls.
            CheckBox temp = (CheckBox)sender;
            //now default is 0
            String ckBoxText = ckboxCase[0].Trim();

            // Counts the checked boxes after the user's change. A count of 2 means a second box
            // was just checked; 0 means the only checked box was just cleared.
            int nCheck = 0;
            for (int i = 0; i < cb_nSize; i++)
            {
                if (_cb[i].Checked == true)
                {
                    nCheck = nCheck + 1;
                }
            }

            // More than one checked means the sender was just turned on while another box was
            // still on.
            if (nCheck > 1)
            {
                // Clears every other checked box, compared by text, so the sender stays the only
                // checked box. Each clearing triggers a nested call.
                for (int i = 0; i < cb_nSize; i++)
                {
                    string _tempText = temp.Text;
                    if (_cb[i].Checked == true && (_tempText != _cb[i].Text))
                    {
                        _cb[i].Checked = false;
                    }
                }
            }
            else if (nCheck == 0)
            {//set last selected.
                // Re-checking the box that was just cleared means a pair never ends with neither
                // box chosen. This raises the event again, and the nested call returns the box's
                // text.
                temp.Checked = true;
            }

            // The nested call made for a box being switched off skips this branch and returns the
            // fallback, "true" in every caller. The outer call then overwrites that value.
            if (temp.Checked == true)
            {
                ckBoxText = temp.Text;
            }

            // Returns "true" or "false", which the caller turns into a boolean with
            // Convert.ToBoolean.
            return ckBoxText;

        }

        /// <summary>
        /// Lists the installed printers through WMI's Win32_Printer class. It copies Name, Status,
        /// Default and Network as strings into printDef records, in the order WMI returns them. The
        /// query runs on the calling thread; the dialog calls it once while building the printer
        /// combos.
        /// </summary>
        public List<printDef> GetAllPrinterList()
        {
            List<printDef> printerList = new List<printDef>(); 
            // The query selects every property of every Win32_Printer instance, although only four
            // are read below.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * from Win32_Printer");
            // searcher.Get() runs the query; each result is a ManagementObject whose properties
            // are read by their WMI names.
            foreach (ManagementObject printer in searcher.Get())
            {
                printDef printer_temp = new printDef();
                var name = printer.GetPropertyValue("Name");
                var status = printer.GetPropertyValue("Status");
                var isDefault = printer.GetPropertyValue("Default");
                var isNetworkPrinter = printer.GetPropertyValue("Network");

                // Every property is converted with ToString, so Default and Network become text
                // such as "True" or "False" rather than booleans.
                printer_temp.Name = name.ToString();
                printer_temp.Status = status.ToString();
                printer_temp.Default = isDefault.ToString();
                printer_temp.Network = isNetworkPrinter.ToString();

                // Also prints each printer to the console, which is visible only when the process
                // has a console attached.
                Console.WriteLine("{0} (Status: {1}, Default: {2}, Network: {3}", name, status, isDefault, isNetworkPrinter);

                printerList.Add(printer_temp);

            }
            // When no printers are installed the list is empty, and the printer combos then offer
            // only SKIP_PRINT.
            return printerList;
        }

    }
}
