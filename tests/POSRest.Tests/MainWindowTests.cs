using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using POSRest;
using Xunit;

namespace POSRest.Tests
{
    public partial class ProgramTests
    {
        readonly string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));

        /// <summary>Sets the value of settings line "n- ... @ value; ...".</summary>
        void setConfig(int line, string value)
        {
            string file = Global.ConfigDir + "\\userConfig.txt";
            string[] lines = File.ReadAllLines(file);
            int i = Array.FindIndex(lines, l => l.StartsWith(line + "- "));
            lines[i] = Regex.Replace(lines[i], "@[^;]*;", "@ " + value + ";");
            File.WriteAllLines(file, lines);
        }

        JObject cloudDay(string date)
        {
            string file = Path.Combine(dir, "cloud", "pos-orders-db.example.json");
            return File.Exists(file) ? JObject.Parse(File.ReadAllText(file)).SelectToken("USA.Food.ToHost.Grill-5551234567." + date) as JObject : null;
        }

        /// <summary>The main window as the start window opens it, with the company loaded.</summary>
        CheckOut openCheckout()
        {
            saveCompany("Grill", "555-123-4567");
            new Appointment_Utilities().getCompanyInformationFromSQL(Global.startDir, Appointment_Utilities.SalonRec);
            CheckOut checkout = new CheckOut(Global.startDir, DateTime.Today);
            checkout.Show();
            Ui.Until(() => Ui.Field<Label>(checkout, "deviceConnectStatusLabel").Text == "Ready", 10);
            return checkout;
        }

        /// <summary>New dine-in order with the items picked on the menu window.</summary>
        void takeOrder(CheckOut checkout, params string[] items)
        {
            using (new Dialogs(form => Ui.Click(form, "DineIn"), form => { foreach (string item in items) Ui.Click(form, item); Ui.Click(form, "Done"); }))
                Ui.Click(Ui.Field<Button>(checkout, "NewOrderBtn"));
        }

        void checkoutBill(CheckOut checkout, string payType)
        {
            using (new Dialogs(form => { Ui.Click(form, payType); Ui.Click(form, "OK"); }))
                Ui.Click(checkout, "Checkout Order");
        }

        [Fact]
        public void CashCheckoutSavesThePaidOrderPrintsItAndOpensTheDrawer()
        {
            string port = Path.Combine(dir, "drawer"), kicks = Path.Combine(dir, "drawer.bin");
            using (var drawer = Ui.SerialDevice(stubs, port, "drawer", port, kicks))
            {
                setConfig(8, port);
                DateTime start = DateTime.Now.AddSeconds(-1);
                CheckOut checkout = openCheckout();
                takeOrder(checkout, "Fries $3.00");
                checkoutBill(checkout, "Cash");
                using (new Dialogs(form => { form.Controls.OfType<TextBox>().First().Text = "20"; Ui.Click(form, "Check out"); }, form => Ui.Click(form, "Yes")))
                    Ui.Click(Ui.Field<Button>(checkout, "PayCashBtn"));

                Assert.True(Ui.Until(() => cloudDay(DateTime.Now.ToString("yyyy-MM-dd"))?.SelectToken("OrderData['0'].Status")?.ToString() == "Paid"));
                JObject day = cloudDay(DateTime.Now.ToString("yyyy-MM-dd"));
                Assert.Equal("0", day.SelectToken("OrderNumber.OrderNumber").ToString());
                Assert.Equal("Cash", day.SelectToken("OrderData['0'].ItemList['0'].PayType").ToString());
                Assert.True(Ui.Until(() => Ui.PrintedSince(start).Contains("Total")));
                string printed = Ui.PrintedSince(start);
                Assert.Contains("Fries", printed);
                Assert.Contains("Tax$0.23", printed.Replace(" ", ""));   // 7.5 % of $3.00
                Assert.True(Ui.Until(() => File.Exists(kicks) && File.ReadAllBytes(kicks).Length >= 5, 10));
                Assert.Equal(new byte[] { 0x1B, 0x70 }, File.ReadAllBytes(kicks).Take(2));
                checkout.Dispose();
                drawer.Kill();
            }
        }
    }
}
