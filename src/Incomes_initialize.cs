/*
 * Builds and resets sales-total records and drives a progress bar. initialize_daily and
 * initialize_weekly run the same steps. Each starts from the default EachPayTypeRecDef, writes the
 * given date and name into the date and orderType of its four payment buckets (cash, credit card,
 * gift card, others), and zeroes all seven totals in each. arrayPayType_clear and arrayTotal_clear
 * reset existing arrays in place to empty text and zero totals. The progress-bar helpers set up,
 * advance, reset and stop a bar.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace POSRest
{
    class Incomes_initialize
    {

        /// <summary>
        /// The name lands in orderType of every bucket, so one record groups all four payment kinds
        /// for one date and one order type.
        /// </summary>
        public EachPayTypeRecDef initialize_daily(string date, string name)
        {
            EachPayTypeRecDef pay = default(EachPayTypeRecDef);
            pay.payByCash.date = date;
            pay.payByCash.orderType = name;
            pay.payByCash.totalOfSale = 0;
            pay.payByCash.totalOfTips = 0;
            pay.payByCash.totalOfSaleAndTips = 0;
            pay.payByCash.totalOfSaleTax = 0;
            pay.payByCash.totalOfDiscount = 0;
            pay.payByCash.totalOfRefund = 0;
            pay.payByCash.totalOfCreditCardFee = 0;

            pay.payByCreditCard.date = date;
            pay.payByCreditCard.orderType = name;
            pay.payByCreditCard.totalOfSale = 0;
            pay.payByCreditCard.totalOfTips = 0;
            pay.payByCreditCard.totalOfSaleAndTips = 0;
            pay.payByCreditCard.totalOfSaleTax = 0;
            pay.payByCreditCard.totalOfDiscount = 0;
            pay.payByCreditCard.totalOfRefund = 0;
            pay.payByCreditCard.totalOfCreditCardFee = 0;

            pay.payByGiftCard.date = date;
            pay.payByGiftCard.orderType = name;
            pay.payByGiftCard.totalOfSale = 0;
            pay.payByGiftCard.totalOfTips = 0;
            pay.payByGiftCard.totalOfSaleAndTips = 0;
            pay.payByGiftCard.totalOfSaleTax = 0;
            pay.payByGiftCard.totalOfDiscount = 0;
            pay.payByGiftCard.totalOfRefund = 0;
            pay.payByGiftCard.totalOfCreditCardFee = 0;

            pay.payByOthers.date = date;
            pay.payByOthers.orderType = name;
            pay.payByOthers.totalOfSale = 0;
            pay.payByOthers.totalOfTips = 0;
            pay.payByOthers.totalOfSaleAndTips = 0;
            pay.payByOthers.totalOfSaleTax = 0;
            pay.payByOthers.totalOfDiscount = 0;
            pay.payByOthers.totalOfRefund = 0;
            pay.payByOthers.totalOfCreditCardFee = 0;
            return pay;
        }

        /// <summary>
        /// Matches initialize_daily field for field. The same arguments give an identical record,
        /// so any change to the record's fields must be made in both methods.
        /// </summary>
        public EachPayTypeRecDef initialize_weekly(string date, string name)
        {
            EachPayTypeRecDef pay = default(EachPayTypeRecDef);
            pay.payByCash.date = date;
            pay.payByCash.orderType = name;
            pay.payByCash.totalOfSale = 0;
            pay.payByCash.totalOfTips = 0;
            pay.payByCash.totalOfSaleAndTips = 0;
            pay.payByCash.totalOfSaleTax = 0;
            pay.payByCash.totalOfDiscount = 0;
            pay.payByCash.totalOfRefund = 0;
            pay.payByCash.totalOfCreditCardFee = 0;

            pay.payByCreditCard.date = date;
            pay.payByCreditCard.orderType = name;
            pay.payByCreditCard.totalOfSale = 0;
            pay.payByCreditCard.totalOfTips = 0;
            pay.payByCreditCard.totalOfSaleAndTips = 0;
            pay.payByCreditCard.totalOfSaleTax = 0;
            pay.payByCreditCard.totalOfDiscount = 0;
            pay.payByCreditCard.totalOfRefund = 0;
            pay.payByCreditCard.totalOfCreditCardFee = 0;

            pay.payByGiftCard.date = date;
            pay.payByGiftCard.orderType = name;
            pay.payByGiftCard.totalOfSale = 0;
            pay.payByGiftCard.totalOfTips = 0;
            pay.payByGiftCard.totalOfSaleAndTips = 0;
            pay.payByGiftCard.totalOfSaleTax = 0;
            pay.payByGiftCard.totalOfDiscount = 0;
            pay.payByGiftCard.totalOfRefund = 0;
            pay.payByGiftCard.totalOfCreditCardFee = 0;

            pay.payByOthers.date = date;
            pay.payByOthers.orderType = name;
            pay.payByOthers.totalOfSale = 0;
            pay.payByOthers.totalOfTips = 0;
            pay.payByOthers.totalOfSaleAndTips = 0;
            pay.payByOthers.totalOfSaleTax = 0;
            pay.payByOthers.totalOfDiscount = 0;
            pay.payByOthers.totalOfRefund = 0;
            pay.payByOthers.totalOfCreditCardFee = 0;
            return pay;
        }
        /// <summary>
        /// Writes through the array index, so the caller's array changes in place. date and
        /// orderType become "" and every total becomes 0 in all four buckets. count must not exceed
        /// the array length, or the loop throws IndexOutOfRangeException. A count of zero or less
        /// changes nothing.
        /// </summary>
        public void arrayPayType_clear(EachPayTypeRecDef[] orderPayType,Int32 count)
        {
            string date = "";
            string name = "";
            for (Int32 r = 0; r < count; r++)
            {
                orderPayType[r].payByCash.date = date;
                orderPayType[r].payByCash.orderType =name;
                orderPayType[r].payByCash.totalOfSale = 0;
                orderPayType[r].payByCash.totalOfTips = 0;
                orderPayType[r].payByCash.totalOfSaleAndTips = 0;
                orderPayType[r].payByCash.totalOfSaleTax = 0;
                orderPayType[r].payByCash.totalOfDiscount = 0;
                orderPayType[r].payByCash.totalOfRefund = 0;
                orderPayType[r].payByCash.totalOfCreditCardFee = 0;

                orderPayType[r].payByCreditCard.date = date;
                orderPayType[r].payByCreditCard.orderType = name;
                orderPayType[r].payByCreditCard.totalOfSale = 0;
                orderPayType[r].payByCreditCard.totalOfTips = 0;
                orderPayType[r].payByCreditCard.totalOfSaleAndTips = 0;
                orderPayType[r].payByCreditCard.totalOfSaleTax = 0;
                orderPayType[r].payByCreditCard.totalOfDiscount = 0;
                orderPayType[r].payByCreditCard.totalOfRefund = 0;
                orderPayType[r].payByCreditCard.totalOfCreditCardFee = 0;

                orderPayType[r].payByGiftCard.date = date;
                orderPayType[r].payByGiftCard.orderType = name;
                orderPayType[r].payByGiftCard.totalOfSale = 0;
                orderPayType[r].payByGiftCard.totalOfTips = 0;
                orderPayType[r].payByGiftCard.totalOfSaleAndTips = 0;
                orderPayType[r].payByGiftCard.totalOfSaleTax = 0;
                orderPayType[r].payByGiftCard.totalOfDiscount = 0;
                orderPayType[r].payByGiftCard.totalOfRefund = 0;
                orderPayType[r].payByGiftCard.totalOfCreditCardFee = 0;

                orderPayType[r].payByOthers.date = date;
                orderPayType[r].payByOthers.orderType =name;
                orderPayType[r].payByOthers.totalOfSale = 0;
                orderPayType[r].payByOthers.totalOfTips = 0;
                orderPayType[r].payByOthers.totalOfSaleAndTips = 0;
                orderPayType[r].payByOthers.totalOfSaleTax = 0;
                orderPayType[r].payByOthers.totalOfDiscount = 0;
                orderPayType[r].payByOthers.totalOfRefund = 0;
                orderPayType[r].payByOthers.totalOfCreditCardFee = 0;
            }

        }

        /// <summary>
        /// Same reset for PayTotalRecDef rows, which hold one set of the seven totals instead of
        /// four payment buckets. The same count rule applies.
        /// </summary>
        public void arrayTotal_clear(PayTotalRecDef[] total, Int32 count)
        {
            for (Int32 r = 0; r < count; r++)
            {
                total[r].date = "";
                total[r].orderType = "";
                total[r].totalOfTips = 0;
                total[r].totalOfSale = 0;
                total[r].totalOfSaleAndTips = 0;
                total[r].totalOfSaleTax = 0;
                total[r].totalOfDiscount = 0;
                total[r].totalOfRefund = 0;
                total[r].totalOfCreditCardFee = 0;
            }
        }

        /// <summary>
        /// Sets the value back to 0 and leaves Maximum, Step and Enabled as they are.
        /// </summary>
        public void clrProgessBar(ProgressBar progressBar)
        {
            progressBar.Value = 0;
        }

        /// <summary>
        /// Sets how far each updateProgessBar call advances. A Step of 0 leaves the bar where it
        /// is.
        /// </summary>
        public void setProgessBarStep(ProgressBar progressBar, int step)
        {
            progressBar.Step = step;
        }

        /// <summary>
        /// Resets the value, sets Maximum and enables the bar. Step is not set here, so call
        /// setProgessBarStep as well.
        /// </summary>
        public void setupProgressBar(ProgressBar progressBar, int max)
        {

            progressBar.Value = 0;
            progressBar.Maximum = max;
            progressBar.Enabled = true;

        }

        /// <summary>
        /// Only disables the bar. The reached value stays until clrProgessBar or setupProgressBar
        /// resets it.
        /// </summary>
        public void stopProgressBar(ProgressBar progressBar)
        {

            progressBar.Enabled = false;

        }

        /// <summary>
        /// Advances by Step but never past Maximum. With Maximum 10 and Step 3, the value goes 0,
        /// 3, 6, 9, 10. Once the bar is full, further calls do nothing.
        /// </summary>
        public void updateProgessBar(ProgressBar progressBar)
        {
            if (progressBar.Value < progressBar.Maximum)
                progressBar.Value = Math.Min(progressBar.Value + progressBar.Step, progressBar.Maximum);

        }

    }
}
