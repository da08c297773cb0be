using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// The order being sent to the card terminal: its lines and discounts, with a change event.
    /// </summary>
    public class POSOrder
    {
        public event EventHandler OrderChange;
        public List<POSLineItem> Items = new List<POSLineItem>();
        public List<POSDiscount> Discounts = new List<POSDiscount>();

        /// <summary>
        /// In cents: the lines less the discounts.
        /// </summary>
        public long Total
        {
            get
            {
                long total = 0;
                Items.ForEach(item => total += item.Price);
                Discounts.ForEach(discount => total -= discount.AmountOff);
                return total;
            }
        }

        public void Changed() => OrderChange?.Invoke(this, EventArgs.Empty);
    }

    public class POSLineItem
    {
        public string Id;
        public string Name;
        public long Price;
        public bool IsCreditCardPayment;
    }

    public class POSDiscount
    {
        public string Name;
        public int PercentageOff;
        public long AmountOff;
    }

    public class Store
    {
        public event EventHandler OrderListChange;
        public event EventHandler PreAuthListChange;
        public List<POSOrder> Orders = new List<POSOrder>();

        public POSOrder NewOrder()
        {
            POSOrder order = new POSOrder();
            Orders.Add(order);
            OrderListChange?.Invoke(this, EventArgs.Empty);
            return order;
        }
    }

    public class CloverExamplePosData
    {
        public Store Store = new Store();
    }

    /// <summary>
    /// A small window with a title and a line of text (the terminal's pairing code).
    /// </summary>
    public class AlertForm : Form
    {
        readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Arial", 14) };

        public AlertForm(CheckOut owner)
        {
            Owner = owner;
            Size = new Size(420, 160);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(label);
        }

        public string Title { get => Text; set => Text = value; }
        public string Label { get => label.Text; set => label.Text = value; }
    }
}
