using System;
using System.Collections.Generic;
using PayPal.Api;
using S3DSEncDec;

namespace SecondOpinion
{
    public partial class Payments : SOBaseUserControl
    {
        #region Events
        public event EventHandler ccOwnerInfoChanged;
        #endregion

        #region Private Variables
        private string _paypalClientID;
        private string _paypalClientSectret;
        private System.Web.UI.Control _requiresPaymentControl;
        #endregion

        #region Public Classes
        /// <summary>
        /// Must stay serializable because instances are stored in ViewState through _ccOwnerInfo.
        /// </summary>
        [Serializable]
        public class ccOwnerInfo
        {
          public string Firstname { get; set; }
          public string Lastname { get; set; }
          public string Email { get; set; }
          public string DOB { get; set; }
          public PhoneNumber Phonenumber { get; set; }
          public Address Address { get; set; }
        }
        #endregion

        #region Private Properties
        private ccOwnerInfo _ccOwnerInfo
        {
          get
          {
            // ViewState keeps the owner info across postbacks, which is why ccOwnerInfo must stay
            // serializable. Null until setCCOwnerInfo has run.
            return this.ViewState["_ccOwnerInfo"] == null ? null : (ccOwnerInfo)this.ViewState["_ccOwnerInfo"];
          }
          set
          {
            this.ViewState["_ccOwnerInfo"] = value;
          }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Called only after _ccOwnerInfo is assigned, so handlers calling getCCOwnerInfo see the
        /// new values.
        /// </summary>
        private void triggerCCOwnerInfoChanged()
        {
          if (this.ccOwnerInfoChanged != null)
          {
            this.ccOwnerInfoChanged(this, System.EventArgs.Empty);
          }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns null until a paymentId on the request has been verified, in this request or an
        /// earlier one through ViewState.
        /// </summary>
        public ccOwnerInfo getCCOwnerInfo()
        {
          return _ccOwnerInfo; 
        }
        #endregion

        #region Control Events
        protected void lnkPaypal_Click(object sender, EventArgs e)
        {
          createPayment();
        }
        #endregion

        #region Page Events
        /// <summary>
        /// Register the control on the page which requires a payment to be made
        /// </summary>
        /// <param name="control">The control on the page which requires a payment to be made</param>
        public void registerRequiresPaymentControl(System.Web.UI.Control control)
        {
          // Must be called before this control's Page_Load, because setView only toggles the
          // registered control when it is already set.
          _requiresPaymentControl = control;
        }
        
        /// <summary>
        /// Handles the main initilization of this control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
          // Credentials must be loaded first, because determineView may call PayPal to verify a
          // returning paymentId.
          initializePaypal(); 
          determineView();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Perform initilization of paypal
        /// </summary>
        /// <remarks>
        /// If the paypal keys or secret key is changed we use the updated webconfig manager to refresh them
        /// </remarks>
        private void initializePaypal()
        {
          // clientSecret is stored encrypted and decrypted here, while clientId is read as is. A
          // missing key throws KeyNotFoundException from the dictionary indexer.
          S3DS s3ds = new S3DS();

          // Reload the configuration webconfig
          Dictionary<string, string> properties = ConfigManager.Instance.GetProperties();
          _paypalClientID = properties["clientId"];
          _paypalClientSectret = s3ds.DecryptData(properties["clientSecret"]);
        }

        /// <summary>
        /// Gets a new apicontext object based upon the paypal access token
        /// </summary>
        /// <returns>The apicontext object which is required to interact with the paypal services</returns>
        private APIContext getPaypalApiContext()
        {
          // A new access token is requested on every call, and nothing here caches it.
          string accessToken = new OAuthTokenCredential(_paypalClientID, _paypalClientSectret).GetAccessToken();
          return new APIContext(accessToken);
        }

        /// <summary>
        /// Use the incoming query string to determine the view type of this control.
        /// </summary>
        /// <remarks>
        /// Qstring is expected to be paymentId
        /// </remarks>
        private void determineView()
        {
          // PayPal appends paymentId when it returns to this page. On a first visit it is absent
          // and the payment choice view is shown.
          string paymentId = Request["paymentId"] == null ? "" : Request["paymentId"].ToString();
          bool hasPaymentMethod = false; 

          if(!string.IsNullOrEmpty(paymentId)){
            // This is a paypal incoming transaction
            hasPaymentMethod = verifyPayment(paymentId);
          }
          else
          {
            hasPaymentMethod = false; 
          }

          setView(hasPaymentMethod); 
        }

        /// <summary>
        /// Set the visual state of this control
        /// </summary>
        /// <param name="hasPaymentMethod">Has a payment method been selected</param>
        private void setView(bool hasPaymentMethod)
        {
          // The two panels are always opposite, and the registered control follows
          // paymentMethodSelected.
          paymentMethods.Visible = !hasPaymentMethod;
          paymentMethodSelected.Visible = hasPaymentMethod;

          if (_requiresPaymentControl != null){
            _requiresPaymentControl.Visible = hasPaymentMethod; 
          }
        }

        /// <summary>
        /// Use the paypal id to look up information about this payment
        /// </summary>
        /// <param name="paymentId"></param>
        /// <returns></returns>
        private bool verifyPayment(string paymentId)
        {
          APIContext apiContext = getPaypalApiContext();

          // A payment that cannot be fetched comes back null and is treated as no payment method.
          Payment payment = getPayment(paymentId);


          if(payment != null){
            setCCOwnerInfo(payment.payer.payer_info);
            return true; 
          }
          else{
            return false; 
          }
        }
        
        /// <summary>
        /// Get a specific payment
        /// </summary>
        /// <param name="paymentId"></param>
        /// <returns></returns>
        private Payment getPayment(string paymentId)
        {
          APIContext apiContext = getPaypalApiContext();
          Payment payment;

          try
          {
            payment = Payment.Get(apiContext, paymentId);
            return payment; 
          }
          catch (System.Exception){
            return null; 
          }
        }

        /// <summary>
        /// Execute a payment after capturing the incoming query string
        /// </summary>
        /// <returns>The invoice id passed at the creation</returns>
        public string executePayment()
        {
          // Expects the request PayPal redirected back with, carrying both paymentId and PayerID.
          string incomingPaymentId = Request["paymentId"] == null ? "" : Request["paymentId"].ToString();
          Payment payment = getPayment(incomingPaymentId);

          if (executePayment(payment))
          {
            // Only the first transaction is read. createPayment always builds exactly one, with an
            // invoice number of the form "Paypal:" plus 32 hex digits.
            return payment.transactions[0].invoice_number;
          }
          else return null; 
        }

        /// <summary>
        /// Execute the transaction, payment
        /// </summary>
        /// <param name="payment"></param>
        /// <returns></returns>
        private bool executePayment(Payment payment)
        {
          string incomingPayerId = Request["PayerID"] == null ? "" : Request["PayerID"].ToString();
          APIContext apiContext = getPaypalApiContext();
          try
          {
            Payment executedPayment = payment.Execute(apiContext, new PaymentExecution() { payer_id = incomingPayerId });
            // Only the "approved" state counts as success. Any other state, or an exception, gives
            // false.
            return executedPayment.state == "approved"; 
          }
          catch (System.Exception)
          {
            return false; 
          }
        }

        /// <summary>
        /// Initiate a new payment transaction
        /// </summary>
        private void createPayment()
        {
          APIContext apiContext = getPaypalApiContext(); 

          // A single sale of one item: price 100 × quantity 1 must equal the amount total
          // "100.00". Both the return and cancel URLs lead back to this page, where determineView
          // checks for paymentId.
          Payment payment = new Payment()
          {
            intent = "sale",
            payer = new Payer()
            {
              payment_method = "paypal"
            },
            transactions = new List<Transaction>()
            {
              new Transaction()
              {
                description = "Telehealth Visit",
                invoice_number = "Paypal:" + Guid.NewGuid().ToString("N"),
                amount = new Amount()
                {
                  currency = "USD",
                  total = "100.00"
                },
                item_list = new ItemList()
                {
                  items = new List<Item>()
                  {
                    new Item()
                    {
                      name = "Telehealth Visit",
                      currency = "USD",
                      price = "100",
                      quantity = "1",
                    }
                  }
                }
              }
            },
            redirect_urls = new RedirectUrls()
            {
              return_url = System.Web.HttpContext.Current.Request.Url.AbsoluteUri,
              cancel_url = System.Web.HttpContext.Current.Request.Url.AbsoluteUri
            }
          };

          Payment createdPayment = Payment.Create(apiContext, payment);
          string approvalUrl = createdPayment.GetApprovalUrl(); 

          // Response.Redirect(string) ends the response with a ThreadAbortException, so nothing
          // after it runs.
          Response.Redirect(approvalUrl); 
        }

        /// <summary>
        /// Set the cc owner info based upon incoming info passed from payment executing
        /// </summary>
        /// <remarks>
        /// setCCOwnerInfo must fire ccInfoOwnerChanged
        /// </remarks>
        /// <param name="payer"></param>
        private void setCCOwnerInfo( PayerInfo payer )
        {
          // birth_date is reformatted, e.g. "1980-04-07" becomes "04/07/1980", and an empty value
          // gives "". shipping_address must be present or this throws.
          ccOwnerInfo ccInfo = new ccOwnerInfo()
          {
            Firstname = payer.first_name,
            Lastname = payer.last_name,
            Email = payer.email,
            DOB = string.IsNullOrEmpty(payer.birth_date) ? "" : System.DateTime.Parse(payer.birth_date).ToString("MM/dd/yyyy"), 
            Address = new Address()
            {
              City = payer.shipping_address.city,
              Country = payer.shipping_address.country_code,
              PostalCode = payer.shipping_address.postal_code,
              State = payer.shipping_address.state,
              Street1 = payer.shipping_address.line1,
              Street2 = payer.shipping_address.line2,
			  AddressID = -1
            },
            Phonenumber = new PhoneNumber()
            {
              Number = payer.phone,
			  PhoneNumberID = -1
            }
          };

          // Must be stored before the event fires, as the remarks require.
          _ccOwnerInfo = ccInfo; 

          // Notify observers we should set the CC Owner info
          triggerCCOwnerInfoChanged(); 
        }
        #endregion
    }
}
