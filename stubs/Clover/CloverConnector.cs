// Stand-in for the card terminal SDK and the terminal (a device, can't be had here): the types that
// POSRest names, and a connector whose terminal connects at once, records what is put on its
// display, approves a sale or refund of exactly the amount requested and refuses one with no amount.
// Each display change and each answer is printed to the program's console, one line each.
using System;
using System.Collections.Generic;
using com.clover.remote.order;

namespace com.clover.remote.order
{
    public class DisplayLineItem
    {
        public string name;
        public string price;
        public string quantity;
    }

    public class DisplayOrder
    {
        public List<DisplayLineItem> lineItems = new List<DisplayLineItem>();
        public string subtotal;
        public string tax;
        public string total;
    }
}

namespace com.clover.sdk.v3.printer
{
    public class Printer { }
    public class Response { }
}

namespace com.clover.remotepay.sdk
{
    public class MerchantInfo
    {
        public string merchantName;
        public string deviceSerialNumber;
    }

    public class SaleRequest
    {
        public string ExternalId;
        public long Amount;
    }

    public class ManualRefundRequest
    {
        public string ExternalId;
        public long Amount;
    }

    /// <summary>The answer to a sale or a refund: Amount is what the terminal charged or paid back.</summary>
    public class TransactionResponse
    {
        public bool Success;
        public string Reason;
        public string ExternalId;
        public long Amount;
    }

    public interface ICloverConnectorListener
    {
        void OnDeviceConnected();
        void OnDeviceReady(MerchantInfo merchantInfo);
        void OnDeviceDisconnected();
        void OnSaleResponse(TransactionResponse response);
        void OnManualRefundResponse(TransactionResponse response);
    }

    /// <summary>How the terminal is reached: the settings' endpoint (WIFI) or USB, and the saved pairing token.</summary>
    public class CloverDeviceConfiguration
    {
        public string Endpoint;
        public bool Usb;
        public string PairingAuthToken;
    }

    public class CloverConnector : IDisposable
    {
        readonly List<ICloverConnectorListener> listeners = new List<ICloverConnectorListener>();

        public CloverConnector(CloverDeviceConfiguration configuration) { Configuration = configuration; }

        public CloverDeviceConfiguration Configuration { get; }

        /// <summary>What the terminal's display shows now (null: the welcome screen).</summary>
        public DisplayOrder Display { get; private set; }

        /// <summary>Every sale and refund the terminal answered, in order.</summary>
        public List<TransactionResponse> Journal { get; } = new List<TransactionResponse>();

        public void AddCloverConnectorListener(ICloverConnectorListener listener) => listeners.Add(listener);

        public void InitializeConnection()
        {
            listeners.ForEach(l => l.OnDeviceConnected());
            var info = new MerchantInfo { merchantName = "Stand-in terminal", deviceSerialNumber = Configuration.Usb ? "USB" : Configuration.Endpoint };
            listeners.ForEach(l => l.OnDeviceReady(info));
        }

        public void ShowDisplayOrder(DisplayOrder order)
        {
            Display = order;
            Console.WriteLine("Terminal display: " + string.Join("; ", order.lineItems.ConvertAll(l => l.name + " " + l.price)) + "; total " + order.total);
        }

        public void ShowWelcomeScreen()
        {
            Display = null;
            Console.WriteLine("Terminal display: welcome");
        }

        static TransactionResponse Answer(string kind, string externalId, long amount)
        {
            var response = new TransactionResponse
            {
                Success = amount > 0,
                Reason = amount > 0 ? "APPROVED" : "No amount",
                ExternalId = externalId,
                Amount = amount > 0 ? amount : 0
            };
            Console.WriteLine("Terminal " + kind + " " + (amount / 100.0).ToString("0.00") + ": " + (response.Success ? "approved" : "declined, " + response.Reason));
            return response;
        }

        public void Sale(SaleRequest request)
        {
            var response = Answer("sale", request.ExternalId, request.Amount);
            Journal.Add(response);
            listeners.ForEach(l => l.OnSaleResponse(response));
        }

        public void ManualRefund(ManualRefundRequest request)
        {
            var response = Answer("refund", request.ExternalId, request.Amount);
            Journal.Add(response);
            listeners.ForEach(l => l.OnManualRefundResponse(response));
        }

        public void Dispose()
        {
            listeners.ForEach(l => l.OnDeviceDisconnected());
            listeners.Clear();
        }
    }
}
