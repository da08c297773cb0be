using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using com.clover.remote.order;
using com.clover.remotepay.sdk;

namespace POSRest
{
    /// <summary>
    /// The card terminal part of the main window: connecting when the form loads, putting the
    /// order on the terminal's display, and paying or refunding by card.
    /// </summary>
    public partial class CheckOut : Form, ICloverConnectorListener
    {
        private CloverConnector cloverConnector;
        private POSOrder currentOrder = new POSOrder();
        private List<int> terminalPayRows = new List<int>();
        private HashSet<string> terminalRefundedRows = new HashSet<string>();

        private void WorkLogForm_Load(object sender, EventArgs e)
        {
            uiThread = SynchronizationContext.Current;
            SubscribeToStoreChanges(data.Store);
            string terminalType = userConfig.CreditCardTerminalType ?? "NONE";
            if (terminalType.Trim() != "NONE")
            {
                deviceConnectStatusLabel.Text = "Connecting";
                deviceStatusPanel.BackColor = ConnectionStatusColor_Connecting;
                cloverConnector = new CloverConnector(new CloverDeviceConfiguration
                {
                    Endpoint = userConfig.WebSocketConfigEndpoint,
                    Usb = terminalType.Contains("USB"),
                    PairingAuthToken = Properties.Settings.Default.pairingAuthToken
                });
                cloverConnector.AddCloverConnectorListener(this);
                cloverConnector.InitializeConnection();
            }
        }

        private void showDeviceStatus(string text, Color color, bool connected)
        {
            Action show = () =>
            {
                Connected = connected;
                deviceConnectStatusLabel.Text = text;
                deviceStatusPanel.BackColor = color;
            };
            if (InvokeRequired) Invoke(show); else show();
        }

        public void OnDeviceConnected() => showDeviceStatus("Connected", ConnectionStatusColor_Connected, true);

        public void OnDeviceReady(MerchantInfo merchantInfo)
        {
            currentDeviceMerchantInfo = merchantInfo;
            showDeviceStatus("Ready", ConnectionStatusColor_Connected, true);
        }

        public void OnDeviceDisconnected() => showDeviceStatus("Disconnected", ConnectionStatusColor_Disconnected, false);

        private bool isDeviceConnect(Label statusLabel)
        {
            return Connected && cloverConnector != null && statusLabel.Text != "Disconnected";
        }

        /// <summary>
        /// Starts a new, empty order for the terminal's display.
        /// </summary>
        private void NewOrder(int orderIndex)
        {
            if (currentOrder != null) UnsubscribeToOrderChanges(currentOrder);
            currentOrder = data.Store.NewOrder();
            SubscribeToOrderChanges(currentOrder);
            cloverConnector?.ShowWelcomeScreen();
        }

        private void CheckOut_StoreItems_ItemSelected(string id, string itemName, long dollarAmount, bool isCreditCardPayment)
        {
            currentOrder.Items.Add(new POSLineItem { Id = id, Name = itemName, Price = dollarAmount, IsCreditCardPayment = isCreditCardPayment });
            currentOrder.Changed();
        }

        private void StoreItems_DiscountSelected(POSDiscount discount)
        {
            currentOrder.Discounts.Add(discount);
            currentOrder.Changed();
        }

        private void OrderListChanged(object sender, EventArgs e)
        {
            // Only one order at a time goes to the terminal; NewOrder replaces it.
        }

        private void PreAuthListChanged(object sender, EventArgs e)
        {
            // No pre-authorisations are taken here.
        }

        /// <summary>
        /// Puts the changed order on the terminal's display.
        /// </summary>
        private void OrderChanged(object sender, EventArgs e)
        {
            POSOrder order = (POSOrder)sender;
            DisplayOrder = new DisplayOrder { total = (order.Total / 100.0).ToString("0.00") };
            foreach (POSLineItem item in order.Items)
                DisplayOrder.lineItems.Add(new DisplayLineItem { name = item.Name, price = (item.Price / 100.0).ToString("0.00"), quantity = "1" });
            foreach (POSDiscount discount in order.Discounts)
                DisplayOrder.lineItems.Add(new DisplayLineItem { name = discount.Name, price = (-discount.AmountOff / 100.0).ToString("0.00"), quantity = "1" });
            cloverConnector?.ShowDisplayOrder(DisplayOrder);
        }

        /// <summary>
        /// Shows the listed rows of the grid on the terminal, then the card fee, the tax and the
        /// discount of totalCost. The rows are the ones a card payment will mark paid.
        /// </summary>
        private void show_item_payByCreditCard_to_terminal(DataGridView dgv, List<int> itemNumberList, totalCostDef totalCost)
        {
            NewOrder(0);
            terminalPayRows = new List<int>(itemNumberList);
            foreach (int row in itemNumberList)
            {
                string itemName = DGV_utilities.geDGVCell_returnNULL_if_Empty(dgv.Rows[row].Cells["Quanity"]) + " - " +
                                  DGV_utilities.geDGVCell_returnNULL_if_Empty(dgv.Rows[row].Cells["ItemName"]) + " (" +
                                  DGV_utilities.geDGVCell_returnNULL_if_Empty(dgv.Rows[row].Cells["Size"]) + ")";
                double amount = Checkout_utilities.getAmount(DGV_utilities.geDGVCell_returnFloat_if_Empty(dgv.Rows[row].Cells["Amount"]));
                CheckOut_StoreItems_ItemSelected(row.ToString(), itemName, (long)Math.Round(amount * 100.0), true);
            }
            if (totalCost.totalCreditCardFee > 0)
                CheckOut_StoreItems_ItemSelected(dgv.Rows.Count.ToString(), "Credit Card Fee", (long)Math.Round(totalCost.totalCreditCardFee * 100.0, MidpointRounding.AwayFromZero), false);
            if (totalCost.totalSaleTax > 0)
                CheckOut_StoreItems_ItemSelected((dgv.Rows.Count + 1).ToString(), "Tax", (long)Math.Round(totalCost.totalSaleTax * 100.0, MidpointRounding.AwayFromZero), false);
            if (totalCost.totalDiscount > 0)
                StoreItems_DiscountSelected(new POSDiscount { Name = "Discount Off", AmountOff = (long)Math.Round(totalCost.totalDiscount * 100.0) });
        }

        private void show_every_items_to_merchant_terminal(DataGridView dgv)
        {
            List<int> rows = new List<int>();
            for (int i = 0; i < dgv.Rows.Count; i++)
                if (!string.IsNullOrEmpty(DGV_utilities.geDGVCell_returnNULL_if_Empty(dgv.Rows[i].Cells["ItemNumber"]))) rows.Add(i);
            show_item_payByCreditCard_to_terminal(dgv, rows, Checkout_utilities.estimate_bill_totals(dgv));
        }

        /// <summary>
        /// The terminal shows the order to confirm; without a terminal the payment is cancelled.
        /// </summary>
        private void OKCancel_Click(object sender, EventArgs e)
        {
            if (!isDeviceConnect(deviceConnectStatusLabel))
                pay_procState = PAY_PROCSTATE.CANCEL_PROC;
            else
                cloverConnector.ShowDisplayOrder(DisplayOrder);
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            pay_procState = PAY_PROCSTATE.NONE;
            cloverConnector?.ShowWelcomeScreen();
        }

        /// <summary>
        /// Each tick moves the card payment one step: OKCANCEL_PROC, then PAY_PROC, which starts the
        /// sale; the timer stops once the sale is sent or the payment is cancelled.
        /// </summary>
        private void timerPayProcess(object sender, EventArgs e)
        {
            if (pay_procState == PAY_PROCSTATE.OKCANCEL_PROC)
            {
                pay_procState = PAY_PROCSTATE.PAY_PROC;
                return;
            }
            ((System.Windows.Forms.Timer)sender).Stop();
            if (pay_procState == PAY_PROCSTATE.PAY_PROC)
            {
                pay_procState = PAY_PROCSTATE.NONE;
                PayNowButton_Click();
            }
        }

        /// <summary>
        /// Asks the terminal for the card-paid total of the order on its display.
        /// </summary>
        private void PayNowButton_Click()
        {
            cloverConnector.Sale(new SaleRequest { ExternalId = DateTime.Now.Ticks.ToString(), Amount = currentOrder.Total });
        }

        /// <summary>
        /// Charges the bill of the Bills screen (the rows on the terminal's display) as Checkout
        /// Order's Pay Credit Card does: its totals with the card fee, on the terminal. The screen's
        /// label of the bill shows it paid once the terminal approved it.
        /// </summary>
        private void payNowByCreditCardBtn_Click(object sender, EventArgs e, DataGridView billDGV)
        {
            Button button = (Button)sender;
            Label billLabel = button.FindForm().Controls.OfType<Label>().First(label => label.Text == "Bill #:" + button.Name + "; Unpaid");
            checkOut_bill_info = new ORDER_CHECKOUT_DEF { PayType = "Credit Card", Bill = new BILL_DEF { Number = billDGV.Name, ItemsList = terminalPayRows } };
            selected_bill_totalCost = Checkout_utilities.estimate_selected_bill_number_totals(dataGridViewMainDisplay, checkOut_bill_info);
            show_item_payByCreditCard_to_terminal(dataGridViewMainDisplay, checkOut_bill_info.Bill.ItemsList, selected_bill_totalCost);
            PayNowButton_Click();
            if (Bill_receipt_funcs.check_and_see_if_it_paid(dataGridViewMainDisplay, checkOut_bill_info.Bill.ItemsList))
            {
                billLabel.Text = "Bill #:" + button.Name + "; Paid";
                billLabel.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// An approved sale marks the rows on the terminal paid by card; a fully paid order is saved
        /// and printed, else the bill's receipt is printed. As after a cash payment, the bill can't
        /// be paid again from the pay button.
        /// </summary>
        public void OnSaleResponse(TransactionResponse response)
        {
            Action answer = () =>
            {
                if (!response.Success)
                {
                    MessageBox.Show("Card payment declined: " + response.Reason);
                    return;
                }
                PayCCardBtn.Enabled = false;
                foreach (int row in terminalPayRows)
                {
                    dataGridViewMainDisplay.Rows[row].Cells["PayStatus"].Value = "Paid";
                    dataGridViewMainDisplay.Rows[row].Cells["PayType"].Value = "Credit Card";
                }
                if (Order_functions_share.isOrderPaid(dataGridViewMainDisplay))
                    save_order_to_datbase_and_print();
                else if (!string.IsNullOrEmpty(userConfig.receiptPrinterName) && userConfig.receiptPrinterName != "SKIP_PRINT")
                    POS_FastFood_print_order.print_Entry(userConfig.receiptPrinterName, dataGridViewMainDisplay, terminalPayRows,
                        selected_bill_totalCost.totalCreditCardAmount, selected_bill_totalCost.totalCreditCardFee, selected_bill_totalCost.creditCardSaleTax);
                NewOrder(0);
            };
            if (InvokeRequired) Invoke(answer); else answer();
        }

        /// <summary>
        /// Refunds on the terminal the Refund amounts of card-paid rows not refunded there yet.
        /// </summary>
        private void refundTranactionBtn_Click(object sender, EventArgs e, DataGridView dgv)
        {
            if (!isDeviceConnect(deviceConnectStatusLabel)) return;
            long amount = 0;
            for (int row = 0; row < dgv.Rows.Count; row++)
            {
                string key = DGV_utilities.geDGVCell_returnNULL_if_Empty(dgv.Rows[row].Cells["OrderNumber"]) + "/" + row;
                double refund = DGV_utilities.convertDVGToDouble(dgv.Rows[row].Cells["Refund"]);
                if (DGV_utilities.geDGVCell_returnNULL_if_Empty(dgv.Rows[row].Cells["PayType"]).Trim() == "Credit Card" && refund > 0 && terminalRefundedRows.Add(key))
                    amount += (long)Math.Round(refund * 100.0);
            }
            if (amount > 0)
                cloverConnector.ManualRefund(new ManualRefundRequest { ExternalId = DateTime.Now.Ticks.ToString(), Amount = amount });
        }

        public void OnManualRefundResponse(TransactionResponse response)
        {
            string text = response.Success ? "Refunded " + (response.Amount / 100.0).ToString("C2") + " to the card." : "Card refund declined: " + response.Reason;
            if (InvokeRequired) BeginInvoke(new Action(() => MessageBox.Show(text))); else MessageBox.Show(text);
        }

        private void BigBtn_Click(object sender, EventArgs e)
        {
            // The big "Cal" button stays hidden (InitializeComponent); it has nothing to do.
        }
    }
}
