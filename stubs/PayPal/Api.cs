// Stand-in for the PayPal REST SDK (assembly PayPal, not served by any registry), as 006
// Payments.ascx.cs uses it. There is no PayPal service here, so it answers unpaid: Create
// keeps the payment in state "created" with no approval link (no payer can approve it), Get
// finds only payments made here, and Execute refuses every payment no payer approved. The one
// way to approve a payment is Payment.ApproveForTest, for a test's own use.
// ConfigManager reads the "paypal" section of the config file, declared with
// type="System.Configuration.NameValueSectionHandler" (<add key="clientId" value="..."/>).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;

namespace PayPal
{
    public class PayPalException : Exception
    {
        public PayPalException(string message) : base(message) { }
    }
}

namespace PayPal.Api
{
    public sealed class ConfigManager
    {
        static readonly ConfigManager _instance = new ConfigManager();

        public static ConfigManager Instance { get { return _instance; } }

        public Dictionary<string, string> GetProperties()
        {
            var result = new Dictionary<string, string>();
            var section = ConfigurationManager.GetSection("paypal") as NameValueCollection;
            if (section != null)
                foreach (string key in section.AllKeys) result[key] = section[key];
            return result;
        }
    }

    public class OAuthTokenCredential
    {
        readonly string _clientId, _clientSecret;

        public OAuthTokenCredential(string clientId, string clientSecret)
        {
            _clientId = clientId;
            _clientSecret = clientSecret;
        }

        // A token for the calls below; there is no PayPal server to issue one.
        public string GetAccessToken()
        {
            if (string.IsNullOrEmpty(_clientId) || string.IsNullOrEmpty(_clientSecret))
                throw new PayPalException("clientId and clientSecret are required.");
            return "Bearer " + Guid.NewGuid().ToString("N");
        }
    }

    public class APIContext
    {
        public APIContext(string accessToken) { AccessToken = accessToken; }

        internal string AccessToken { get; private set; }

        internal static void Check(APIContext context)
        {
            if (context == null || string.IsNullOrEmpty(context.AccessToken))
                throw new PayPalException("An APIContext with an access token is required.");
        }
    }

    public class Payment
    {
        static readonly Dictionary<string, Payment> Store = new Dictionary<string, Payment>();
        bool _approved;

        public string id { get; set; }
        public string intent { get; set; }
        public string state { get; set; }
        public Payer payer { get; set; }
        public List<Transaction> transactions { get; set; }
        public RedirectUrls redirect_urls { get; set; }

        public static Payment Create(APIContext apiContext, Payment payment)
        {
            APIContext.Check(apiContext);
            if (payment == null || payment.payer == null || payment.transactions == null || payment.transactions.Count == 0)
                throw new PayPalException("A payment needs a payer and at least one transaction.");
            lock (Store)
            {
                payment.id = "PAY-" + Guid.NewGuid().ToString("N").ToUpperInvariant();
                payment.state = "created";
                Store[payment.id] = payment;
            }
            return payment;
        }

        public static Payment Get(APIContext apiContext, string paymentId)
        {
            APIContext.Check(apiContext);
            lock (Store)
            {
                Payment found;
                if (paymentId == null || !Store.TryGetValue(paymentId, out found))
                    throw new PayPalException("Payment " + paymentId + " was not found.");
                return found;
            }
        }

        public Payment Execute(APIContext apiContext, PaymentExecution paymentExecution)
        {
            APIContext.Check(apiContext);
            lock (Store)
            {
                if (!_approved || state != "created")
                    throw new PayPalException("PAYMENT_NOT_APPROVED_FOR_EXECUTION: the payer has not approved payment " + id + ".");
                state = "approved";
                return this;
            }
        }

        // Payments are approved by the payer on PayPal's site, which is not here. No approval
        // link exists, so this gives null.
        public string GetApprovalUrl()
        {
            return null;
        }

        // For tests only: stands for the payer approving payment paymentId (made by Create).
        public static void ApproveForTest(string paymentId, PayerInfo payerInfo)
        {
            lock (Store)
            {
                Payment p = Store[paymentId];
                p.payer.payer_info = payerInfo;
                p._approved = true;
            }
        }
    }

    public class PaymentExecution
    {
        public string payer_id { get; set; }
    }

    public class Payer
    {
        public string payment_method { get; set; }
        public PayerInfo payer_info { get; set; }
    }

    public class PayerInfo
    {
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string email { get; set; }
        public string birth_date { get; set; }
        public string phone { get; set; }
        public ShippingAddress shipping_address { get; set; }
    }

    public class ShippingAddress
    {
        public string line1 { get; set; }
        public string line2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string postal_code { get; set; }
        public string country_code { get; set; }
    }

    public class Transaction
    {
        public string description { get; set; }
        public string invoice_number { get; set; }
        public Amount amount { get; set; }
        public ItemList item_list { get; set; }
    }

    public class Amount
    {
        public string currency { get; set; }
        public string total { get; set; }
    }

    public class ItemList
    {
        public List<Item> items { get; set; }
    }

    public class Item
    {
        public string name { get; set; }
        public string currency { get; set; }
        public string price { get; set; }
        public string quantity { get; set; }
    }

    public class RedirectUrls
    {
        public string return_url { get; set; }
        public string cancel_url { get; set; }
    }
}
