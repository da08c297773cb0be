/*
 * Handles card payment and order saving for the checkout form. Paying needs a configured,
 * connected terminal: card-paid bill rows go to the terminal as items in cents, with a card fee
 * and a discount added when the totals have them, and payment starts only if the main grid has a
 * card row with a positive amount. Saving branches on whether the order counts as paid: unpaid
 * orders only print a receipt and open the drawer, while paid orders get an order number, are
 * deleted and saved again remotely, have fee and tax recomputed, and print to the configured
 * printers. Static fields, including an inactivity timer, are shared by every instance of the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Principal;
using System.Runtime.InteropServices;  

using com.clover.remotepay.sdk;

using System.Net.Sockets;
using System.Drawing.Printing;
using Newtonsoft.Json;
using FireSharp.Interfaces;
using FireSharp.Config;
using Firebase;

namespace POSRest
{
    public partial class CheckOut : Form, ICloverConnectorListener
    {
        private static string DISCOUNT_ID = "xxx";
        private static string REFUND_ID = "yyy";
        private static string VOID_ID = "ZZZ";

        /// <summary>
        /// Colour snapshot for the action buttons: most entries pair a foreground with a background
        /// colour, while the last three buttons keep only a background.
        /// </summary>
        public struct saveDef
        {
            public Color clearTranactionBtnForeColor;
            public Color clearTranactionBtnBackColor;
            public Color payNowBtnForeColor;
            public Color payNowBtnBackColor;
            public Color saveBtnForeColor;
            public Color saveBtnBackColor;
            public Color printBtnForeColor;
            public Color printBtnBackColor;
            public Color newBtnForeColor;
            public Color newBtnBackColor;
            public Color closeBtnForeColor;
            public Color closeBtnBackColor;
            public Color uploadTicketBtnForeColor;
            public Color uploadTicketBtnBackColor;
            public Color voidTranactionBtnForeColor;
            public Color voidTranactionBtnBackColor;
            public Color refrundTranactionBtnForeColor;
            public Color refundTranactionBtnBackColor;
            public Color managerApproveBtnBackColor;
            public Color discountByDollarBtnBackColor;
            public Color discountByPercentBtnBackColor;
        }

        public static string lastPrintJobId = "";

        /// <summary>
        /// One static copy shared by every CheckOut instance, so a value stored from one form is
        /// what any other instance reads.
        /// </summary>
        private static saveDef origSet;

        private static Color UnSelectedColor = Color.Green;
        private static Color SelectedColor = Color.DimGray;

        private static Color inActiveColor = Color.WhiteSmoke;


        private static int SelectedRowIndx = 0;

        private enum TRANSITION_STATE
        {
            HAVENOT_SAVED, SAVED
        }

        /// <summary>
        /// Starts as HAVENOT_SAVED; being static, its value carries across form instances until
        /// something sets it again.
        /// </summary>
        private static TRANSITION_STATE didTransitionSave = TRANSITION_STATE.HAVENOT_SAVED;

        /// <summary>
        /// Palette of 23 colours picked by position; HotPink sits at both index 0 and index 9, so
        /// those two slots look the same.
        /// </summary>
        public static MyColorStruct[] myColorArray = new MyColorStruct[] {
            new MyColorStruct() { colorCode = Color.HotPink},
            new MyColorStruct() { colorCode = Color.MediumSlateBlue },
            new MyColorStruct() { colorCode = Color.MediumBlue},
            new MyColorStruct() { colorCode = Color.MediumOrchid},
            new MyColorStruct() { colorCode = Color.MediumPurple},
            new MyColorStruct() { colorCode = Color.Indigo},
            new MyColorStruct() { colorCode = Color.DarkViolet},
            new MyColorStruct() { colorCode = Color.MediumVioletRed},
            new MyColorStruct() { colorCode = Color.MidnightBlue},
            new MyColorStruct() { colorCode = Color.HotPink },
            new MyColorStruct() { colorCode = Color.RosyBrown },
            new MyColorStruct() { colorCode = Color.SandyBrown},
            new MyColorStruct() { colorCode = Color.SlateBlue},
            new MyColorStruct() { colorCode = Color.SteelBlue},
            new MyColorStruct() { colorCode = Color.Tomato},
            new MyColorStruct() { colorCode = Color.IndianRed},
            new MyColorStruct() { colorCode = Color.Salmon},
            new MyColorStruct() { colorCode = Color.Navy},
            new MyColorStruct() { colorCode = Color.Coral},
            new MyColorStruct() { colorCode = Color.DarkGoldenrod},
            new MyColorStruct() { colorCode = Color.DarkGray},
            new MyColorStruct() { colorCode = Color.DarkSalmon},
            new MyColorStruct() { colorCode = Color.OliveDrab}
            };


        /// <summary>
        /// Order types kept as id/name pairs in employeeRecDef: an upper-case code in id and a
        /// readable label in name.
        /// </summary>
        public static employeeRecDef[] OrderType = new employeeRecDef[] {

            new employeeRecDef()
            {
                id = "DINE_IN",
                name = "Dine in"
            },

            new employeeRecDef()
            {
                id = "DINE_OUT",
                name = "Dine out"
            },

            new employeeRecDef()
            {
                id = "DELIVERY",
                name = "Delivery"
            },

            new employeeRecDef()
            {
                id = "UNASSIGNED",
                name = "Unassigned"
            }
        };


        /// <summary>
        /// A single timer shared by every CheckOut instance, so starting or stopping it from one
        /// form affects all of them.
        /// </summary>
        private static Timer NewMain_watchDogTimer = new Timer();

        private static int NImages = 21;

        /// <summary>
        /// The timer is stopped before the modal dialog opens, so it cannot tick again while the
        /// user decides. Any answer containing YES restarts a fresh 10-second (10000 ms) countdown;
        /// any other answer resets the order with NewOrder(0) and then closes the form.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            NewMain_watchDogTimer.Interval = 10000;

            NewMain_watchDogTimer.Stop();
            string reslt = ShowMessage_Dialog.Show_timerExpireDialog("If you still need more time, no problem! Tap YES to continue or " +
                                                        "\r\nNO to cancel your order",
                                                        "NO Thanks " +
                                                        "\r\nCancel Order",
                                                        "YES " +
                                                        "\r\nContinue Ordering");

            if (reslt.Contains("YES"))
            {
                // rewind the timer
                NewMain_watchDogTimer.Interval = 10000;
                NewMain_watchDogTimer.Start();
            }
            else
            {
                NewOrder(0);
                this.Close();
            }

        }

        /// <summary>
        /// Needs a terminal type other than NONE and a connected device, otherwise a message names
        /// the failed condition. Pending edits are committed so cell values are current, and items
        /// are pushed to the terminal before isOrderCreditCardPayment decides whether payment
        /// starts. An empty bill, or a device lost after EndEdit, skips sending without a message.
        /// Exceptions are shown in a message box.
        /// </summary>
        private void payNowBtn_Click(object sender, EventArgs e, System.Windows.Forms.DataGridView billDGV)
        {
            try
            {
                if (userConfig.CreditCardTerminalType != "NONE")
                {

                    if (isDeviceConnect(deviceConnectStatusLabel))
                    {
                        billDGV.EndEdit();

                        if(billDGV.Rows.Count > 0 && isDeviceConnect(deviceConnectStatusLabel))
                        {                  
                            show_item_payByCreditCard_to_terminal(billDGV);
                            if(
                                isOrderCreditCardPayment()
                            )                               
                                PayNowButton_Click();                           
                        }

                    }
                    else
                    {
                        MessageBox.Show("Please check credit card connection.");
                    }

                }
                else
                {
                    MessageBox.Show("Please change credit card connection to WIFI or USB");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex);
            }
        }

        /// <summary>
        /// Scans dataGridViewMainDisplay, not the bill grid given to payNowBtn_Click, and returns
        /// true at the first Credit Card row whose Amount parses above zero; an empty grid or no
        /// such row gives false.
        /// </summary>
        private Boolean isOrderCreditCardPayment()
        {
            double payedAmount = 0;
            bool status = false;

            dataGridViewMainDisplay.EndEdit();
            for (int row = 0; row < dataGridViewMainDisplay.Rows.Count; row++)
            {
                if (dataGridViewMainDisplay.Rows[row].Cells["PayType"].Value.ToString().Trim() == "Credit Card")
                {
                    string stra = DGV_utilities.geDGVCell_returnNULL_if_Empty(dataGridViewMainDisplay.Rows[row].Cells["Amount"]);
                    // The text after the first '$' is kept: "$12.50" splits into "" and "12.50",
                    // giving 12.50. A failed parse leaves 0, so that row does not count.
                    if (stra.Contains('$'))
                    {
                        string[] temp = stra.Split('$');
                        stra = temp[1];
                    }

                    Double.TryParse(stra, out payedAmount);

                    if (payedAmount > 0)
                    {
                        status = true;
                        break;
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// When the terminal type is NONE, sendOrderToTerminal_Flag keeps its previous value, and
        /// that flag gates all sending below. Each card row with a positive amount becomes one
        /// terminal item, then the fee and discount from the bill totals follow.
        /// </summary>
        private void show_item_payByCreditCard_to_terminal(System.Windows.Forms.DataGridView billDGV)
        {
            string itemNumberStr;
            string itemNameStr;

            int quanity;
            string stra;
            double payedAmount = 0;
            bool isCreditCardPayment = false;

            billDGV.EndEdit();


            if (userConfig.CreditCardTerminalType != "NONE")
            {
                if (isDeviceConnect(deviceConnectStatusLabel))
                {
                    NewOrder(0);
                    sendOrderToTerminal_Flag = true;
                }
                else
                    sendOrderToTerminal_Flag = false;
            }

            totalCostDef totalCost = Checkout_utilities.estimate_bill_totals(billDGV);

            if (sendOrderToTerminal_Flag)
            {
                for (int i = 0; i<billDGV.RowCount; i++)
                {
                    itemNumberStr = DGV_utilities.geDGVCell_returnNULL_if_Empty(billDGV.Rows[i].Cells["ItemNumber"]);
                    // Rows with an empty ItemNumber are skipped; a non-numeric one makes
                    // Convert.ToInt32 throw, which ends the send.
                    if(!string.IsNullOrEmpty(itemNumberStr))
                    {
                        int iii = Convert.ToInt32(itemNumberStr);
                        if (billDGV.Rows[i].Cells["PayType"].Value.ToString().Trim() == "Credit Card")
                        {
                            // Non-card rows get amount 0, so the check below leaves them off the
                            // terminal.
                            stra = DGV_utilities.geDGVCell_returnFloat_if_Empty(billDGV.Rows[i].Cells["Amount"]);
                            payedAmount = Checkout_utilities.getAmount(stra);
                        }
                        else
                            payedAmount = 0;

                        itemNameStr = DGV_utilities.geDGVCell_returnNULL_if_Empty(billDGV.Rows[i].Cells["ItemName"]);

                        if (isDeviceConnect(deviceConnectStatusLabel) && billDGV.Rows[i].Cells["PayType"].Value.ToString().Trim() == "Credit Card"
                            && payedAmount > 0)

                        {

                            // Converts dollars to cents for the terminal, rounded to the nearest
                            // cent, so 12.349 becomes 1235 cents.
                            long dollarAmount = (long)Math.Round(payedAmount * 100.0);

                            // Quantity must fit a 16-bit integer. The terminal label joins
                            // quantity text, name and size, e.g. 2 - Burger (Large), and the row
                            // index string is its id.
                            string strQuantity = DGV_utilities.geDGVCell_returnNULL_if_Empty(billDGV.Rows[i].Cells["Quanity"]);
                            quanity = Convert.ToInt16(strQuantity);
                            string itemSizeStr = DGV_utilities.geDGVCell_returnNULL_if_Empty(billDGV.Rows[i].Cells["Size"]);

                            string itemName = strQuantity + " - " + itemNameStr + " (" + itemSizeStr + ")";

                            isCreditCardPayment = true;

                            CheckOut_StoreItems_ItemSelected(i.ToString(), itemName, dollarAmount, isCreditCardPayment);

                        }

                    }
                }

                // The fee is one extra item whose id is the row count, one past the last row
                // index, so it cannot clash with item ids. It rounds half away from zero, e.g. a
                // fee of 1.5 becomes 150 cents.
                if(totalCost.totalCreditCardFee > 0)
                {
                    long dollarAmount = (long)Math.Round(totalCost.totalCreditCardFee * 100.0, MidpointRounding.AwayFromZero);
                    isCreditCardPayment = false;

                    CheckOut_StoreItems_ItemSelected(billDGV.Rows.Count.ToString(), "Credit Card Fee", dollarAmount, isCreditCardPayment);
                }

                // The card discount is sent as a fixed amount in cents with PercentageOff 0; the
                // absolute value is used, so 2.5 or -2.5 both give 250 cents off.
                if (totalCost.creditCardDiscount > 0)
                {
                    POSDiscount discount = new POSDiscount();

                    string label = "Discount ";
                    string percent = Math.Abs(totalCost.creditCardDiscount).ToString();
                    discount.Name = label + " Off";
                    discount.PercentageOff = 0;
                    long dollarAmount = (long)Math.Round(System.Convert.ToDouble(percent) * 100);
                    discount.AmountOff = dollarAmount;
                    StoreItems_DiscountSelected(discount);
                }
            }
        }
        /// <summary>
        /// Unpaid orders print with the selected bill's precomputed totals and open the drawer.
        /// Paid orders run the async block below, whose try/catch re-enables the two new-order
        /// buttons whether the save succeeds or throws.
        /// </summary>
        private void save_order_to_datbase_and_print()
        {
				if(!Order_functions_share.isOrderPaid(dataGridViewMainDisplay))
				{
					{
						// print order
						if (!string.IsNullOrEmpty(userConfig.receiptPrinterName) && userConfig.receiptPrinterName != "SKIP_PRINT")
						{
						
							string printerName = userConfig.receiptPrinterName;
							POS_FastFood_print_order.print_Entry(printerName, dataGridViewMainDisplay,
																  checkOut_bill_info.Bill.ItemsList,
																  selected_bill_totalCost.totalCashAmount,
																  selected_bill_totalCost.totalCreditCardFee,
																  selected_bill_totalCost.cashSaleTax);
						}
					}

					if(userConfig.cashDrawComport != "SKIP_OPENDRAW") 
					{
						_ = CashDrawer_volcora.open_cashDraw();
					}
				}
				else
				{
					// save order to dataname
					new Action(async () =>
					{
					try
					{
						// Restaurant phone, name and today's date in yyyy-MM-dd form are passed to
						// every remote call, so the order count is read and set per date.
						string restPhone = Appointment_Utilities.SalonRec[0].tel.Trim();
						string restName = Appointment_Utilities.SalonRec[0].name.Trim();
						string orderDate = DateTime.Now.ToString("yyyy-MM-dd");

						// Order-level fields come from the first grid row, so the grid needs at
						// least one row.
						string pickupTime = dataGridViewMainDisplay.Rows[0].Cells["PickupTime"].Value.ToString();

						string serverStr = dataGridViewMainDisplay.Rows[0].Cells["Server"].Value.ToString();
						string ID = dataGridViewMainDisplay.Rows[0].Cells["ID"].Value.ToString();
						string tableNumberStr = dataGridViewMainDisplay.Rows[0].Cells["TableNumber"].Value.ToString();
						string orderTypeStr = dataGridViewMainDisplay.Rows[0].Cells["OrderType"].Value.ToString();
						string orderStatus = "Paid";

						string orderNumber_string="";

						// Parsed as a 16-bit integer. A negative number gets a new one: the count
						// read for this restaurant and date plus one, written back before use,
						// e.g. a count of 41 gives order 42.
						int orderNumber = Convert.ToInt16(dataGridViewMainDisplay.Rows[0].Cells["OrderNumber"].Value.ToString());

						if (orderNumber < 0)
						{
							int newOrderNumber = await pullSlave_orders.get_orderNumber(restPhone, restName, orderDate);
							orderNumber = newOrderNumber + 1;
							 await putSlave_orders.set_newOrderCount_toFireBase(restPhone, restName, orderDate,orderNumber);
							orderNumber_string = orderNumber.ToString().Trim();
						}
						else
						{
							orderNumber_string = orderNumber.ToString().Trim();
						}
						// Any record under this number is deleted first, then saved again with
						// status Paid.
						ToHost_deletes.delete_Order(restPhone, restName, orderDate, orderNumber_string);


						  putSlave_orders.Save_NewOrder_toFireBaseDatabase(
							  restPhone,
							  restName,
							  orderDate, 
							  pickupTime, 
							  dataGridViewMainDisplay, 
							  orderTypeStr, 
							  orderStatus, 
							  serverStr, 
							  ID, 
							  tableNumberStr, 
							  orderNumber_string,
							  userConfig);


						// Totals are recomputed from the bill's rows instead of reusing
						// selected_bill_totalCost as the unpaid path does.
						double totalItemsCost = 0;
						double cardItemsCost = 0;
						double creditCardFee = 0;
						double cashSaleTax = 0;

						// The receipt lists the paid bill's rows, so its totals are theirs.
						foreach (int row in checkOut_bill_info.Bill.ItemsList)
						{
							DataGridViewRow currrent_row = dataGridViewMainDisplay.Rows[row];

							totalItemsCost = totalItemsCost + Checkout_funcs.getDGVRow_totalItemCost(currrent_row);
							if (currrent_row.Cells["PayType"].Value.ToString().Trim() == "Credit Card")
								cardItemsCost = cardItemsCost + Checkout_funcs.getDGVRow_totalItemCost(currrent_row);
						}

						// Fee and tax are both taken from item totals, so tax does not include the
						// fee, and the fee only from the rows paid by card. For example, 20.00 at 3%
						// gives 0.60, and at 8.25% gives 1.65.
						creditCardFee = (cardItemsCost * userConfig.CreditCardChargeFeePercent)/100;

						cashSaleTax = (totalItemsCost * userConfig.SaleTaxPercent) / 100;
                        // Only orders whose Server is POS-Station print here; orders from other
                        // servers skip all printing but still open the drawer.
                        if (dataGridViewMainDisplay.Rows[0].Cells["Server"].Value.ToString() == "POS-Station")
						{
							// split drink amd food
							string[] separators = {","};

							// Drink menu ids come from a comma list, trimmed, with blanks dropped,
							// e.g. "12, 15,,20" gives 12, 15 and 20.
							string[] drimkIds = userConfig.drinkMainMenuID.Split(separators, StringSplitOptions.RemoveEmptyEntries);

                           List<string> drinkMainMenuIDArr = new List<string>();

                            for (int i = 0; i < drimkIds.Length; i++)
                            {
								if(!string.IsNullOrEmpty(drimkIds[i].Trim()))
									drinkMainMenuIDArr.Add(drimkIds[i].Trim());
							}

							// print receipt
							if (!string.IsNullOrEmpty(userConfig.receiptPrinterName) && userConfig.receiptPrinterName != "SKIP_PRINT")					
							{

								string printerName = userConfig.receiptPrinterName;
								POS_FastFood_print_order.print_Entry(printerName, dataGridViewMainDisplay,checkOut_bill_info.Bill.ItemsList,
                                                                   totalItemsCost, creditCardFee, cashSaleTax);
							}

                            // print to Kitchen order
							if (!string.IsNullOrEmpty(userConfig.atKitchenPrinterName) && userConfig.atKitchenPrinterName != "SKIP_PRINT"
							&& Print_orderItemToKitchenPrinter.checkToSeeIfOrderHasKitchenMenu(dataGridViewMainDisplay, drinkMainMenuIDArr))
                            {
								
								// Reached only when the kitchen printer is named, is not
								// SKIP_PRINT, and its check finds matching items using the drink
								// id list. Kitchen passes true as the last argument; bar and label
								// pass false.
								string printerName = userConfig.atKitchenPrinterName;
								Print_orderItemToKitchenPrinter.Print_Entry(printerName, dataGridViewMainDisplay, drinkMainMenuIDArr, true);
							}

                            // print to Bar order
							if (!string.IsNullOrEmpty(userConfig.atBarPrinterName) && userConfig.atBarPrinterName != "SKIP_PRINT"
							     && Print_orderItemToBarPrinter.checkToSeeIfOrderHasBarMenu(dataGridViewMainDisplay, drinkMainMenuIDArr))
							{								
								string printerName = userConfig.atBarPrinterName;
								Print_orderItemToBarPrinter.Print_Entry(printerName, dataGridViewMainDisplay, drinkMainMenuIDArr, false);
							}

							// print to Label order
							if (!string.IsNullOrEmpty(userConfig.labelPrinterName) && userConfig.labelPrinterName != "SKIP_PRINT"
							     && Print_orderItemToLabelPrinter.checkToSeeIfOrderHasBarMenu(dataGridViewMainDisplay, drinkMainMenuIDArr))
							{
								// The label printer uses its own class's
								// checkToSeeIfOrderHasBarMenu with the same drink id list.
								string printerName = userConfig.labelPrinterName;
								Print_orderItemToLabelPrinter.Print_Entry(printerName, dataGridViewMainDisplay, drinkMainMenuIDArr, false);
							}
						}

						if(userConfig.cashDrawComport != "SKIP_OPENDRAW")
						{
								_= CashDrawer_volcora.open_cashDraw();
						}
						// Both new-order buttons are re-enabled after a successful save; the catch
						// does the same, so a failed save does not leave them disabled.
						NewCallInOrderBtn.Enabled = true;
						NewOrderBtn.Enabled = true;
					}
					catch (Exception ex)
					{
						NewCallInOrderBtn.Enabled = true;
						NewOrderBtn.Enabled = true;
						MessageBox.Show("Error " + ex);
					}

					}).Invoke();
					
				}
			}
		/// <summary>
		/// Releases the components container only when disposing, then lets Form release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the date picker, a status panel whose label starts as Disconnected, a hidden
        /// button and a print checkbox that starts checked, then hooks Load to WorkLogForm_Load.
        /// Layout is suspended during setup and resumed at the end, so controls are placed in one
        /// pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.dateTimePickerTicketLog = new System.Windows.Forms.DateTimePicker();
            this.deviceConnectStatusLabel = new System.Windows.Forms.Label();
            this.deviceStatusPanel = new System.Windows.Forms.Panel();
            this.BigBtn = new System.Windows.Forms.Button();
            this.printReceiptEnableCkBox = new System.Windows.Forms.CheckBox();
            this.deviceStatusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePickerTicketLog
            // 
            this.dateTimePickerTicketLog.Location = new System.Drawing.Point(32, 67);
            this.dateTimePickerTicketLog.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.dateTimePickerTicketLog.Name = "dateTimePickerTicketLog";
            this.dateTimePickerTicketLog.Size = new System.Drawing.Size(527, 38);
            this.dateTimePickerTicketLog.TabIndex = 43;
            // 
            // deviceConnectStatusLabel
            // 
            this.deviceConnectStatusLabel.AutoSize = true;
            this.deviceConnectStatusLabel.Location = new System.Drawing.Point(19, 12);
            this.deviceConnectStatusLabel.Name = "deviceConnectStatusLabel";
            this.deviceConnectStatusLabel.Size = new System.Drawing.Size(188, 32);
            this.deviceConnectStatusLabel.TabIndex = 55;
            this.deviceConnectStatusLabel.Text = "Disconnected";
            // 
            // deviceStatusPanel
            // 
            this.deviceStatusPanel.Controls.Add(this.deviceConnectStatusLabel);
            this.deviceStatusPanel.Location = new System.Drawing.Point(1565, 50);
            this.deviceStatusPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.deviceStatusPanel.Name = "deviceStatusPanel";
            this.deviceStatusPanel.Size = new System.Drawing.Size(227, 76);
            this.deviceStatusPanel.TabIndex = 56;
            // 
            // BigBtn
            // 
            this.BigBtn.BackColor = System.Drawing.Color.Blue;
            this.BigBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.1F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BigBtn.ForeColor = System.Drawing.Color.White;
            this.BigBtn.Location = new System.Drawing.Point(571, 50);
            this.BigBtn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BigBtn.Name = "BigBtn";
            this.BigBtn.Size = new System.Drawing.Size(153, 67);
            this.BigBtn.TabIndex = 69;
            this.BigBtn.Text = "Cal";
            this.BigBtn.UseVisualStyleBackColor = false;
            this.BigBtn.Visible = false;
            this.BigBtn.Click += new System.EventHandler(this.BigBtn_Click);
            // 
            // printReceiptEnableCkBox
            // 
            this.printReceiptEnableCkBox.AutoSize = true;
            this.printReceiptEnableCkBox.Checked = true;
            this.printReceiptEnableCkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.printReceiptEnableCkBox.ForeColor = System.Drawing.Color.Red;
            this.printReceiptEnableCkBox.Location = new System.Drawing.Point(1580, 260);
            this.printReceiptEnableCkBox.Name = "printReceiptEnableCkBox";
            this.printReceiptEnableCkBox.Size = new System.Drawing.Size(209, 36);
            this.printReceiptEnableCkBox.TabIndex = 70;
            this.printReceiptEnableCkBox.Text = "Print Enable";
            this.printReceiptEnableCkBox.UseVisualStyleBackColor = true;
            // 
            // CheckOut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(2579, 1633);
            this.Controls.Add(this.printReceiptEnableCkBox);
            this.Controls.Add(this.BigBtn);
            this.Controls.Add(this.deviceStatusPanel);
            this.Controls.Add(this.dateTimePickerTicketLog);
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.Name = "CheckOut";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Checkout Form";
            this.Load += new System.EventHandler(this.WorkLogForm_Load);
            this.deviceStatusPanel.ResumeLayout(false);
            this.deviceStatusPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
