using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Amazon.SimpleNotificationService;
using Amazon.SimpleNotificationService.Model;

namespace WindowsFormsApplication47
{
    public partial class Form4_AWS : Form
    {
        public Form4_AWS()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends one SMS through Pinpoint. Pinpoint routes per address, so the recipient number is
        /// a key in Addresses, and its ChannelType must be SMS for the SMSMessage configuration to
        /// apply.
        /// </summary>
        private void SendUsingPinpoint()
        {
            var senderId = "+15555550100";
            var recipientId = "+15555550101";
            var messageBody = "This message was sent through Amazon Pinpoint" +
                              "using the AWS SDK for .NET. Reply STOP to opt out.";
            var appId = "YOUR_PINPOINT_APP_ID";
            var messageType = "PROMOTIONAL";

            var client =
                new Amazon.Pinpoint.AmazonPinpointClient("YOUR_AWS_ACCESS_KEY_ID",
                    "YOUR_AWS_SECRET_ACCESS_KEY",
                    Amazon.RegionEndpoint.CACentral1);

            // Build the SMS message that you want to send
            var smsMessage = new Amazon.Pinpoint.Model.SMSMessage
            {
                Body = "Hi Jordan, this is Sam at Example Clinic. Can you email me the phone number that this message is comming from please.",
                MessageType = messageType,
                OriginationNumber = senderId
            };

            // Any exception from the send, including service errors, is written to the console and
            // not rethrown.
            try
            {
                Console.WriteLine("Sending message...");

                // Send the message
                var result = client.SendMessages(new Amazon.Pinpoint.Model.SendMessagesRequest
                {
                    ApplicationId = appId,
                    MessageRequest = new Amazon.Pinpoint.Model.MessageRequest
                    {
                        Addresses = new Dictionary<string, Amazon.Pinpoint.Model.AddressConfiguration>()
                    {
                        { recipientId, new Amazon.Pinpoint.Model.AddressConfiguration() { ChannelType = Amazon.Pinpoint.ChannelType.SMS } }
                    },
                        MessageConfiguration = new Amazon.Pinpoint.Model.DirectMessageConfiguration
                        {
                            SMSMessage = smsMessage
                        }
                    }
                });
                Console.WriteLine("Message sent!");
            }
            catch (Exception ex)
            {
                Console.WriteLine("The message wasn't sent. Error message: " + ex.Message);
            }
            finally
            {
                // This runs on both the success and the failure path, so the client is disposed
                // either way.
                client?.Dispose();
            }
        }

        /// <summary>
        /// Constructor arguments are name first, then number, which is the reverse of the property
        /// order.
        /// </summary>
        public class Phone
        {
            public string PhoneNumber { get; set; }
            public string Name { get; set; }

            public Phone(string name, string number)
            {
                Name = name;
                PhoneNumber = number;
            }
        }

        /// <summary>
        /// Runs when the form loads. The default SMS type is set before the loop so that the
        /// Promotional default is already in place for every publish that follows.
        /// </summary>
        private void Form4_AWS_Load(object sender, EventArgs e)
        {
            // Create an Amazon Simple Notification Service client, configured
            // with our IAM credentials.
            var snsClient =
                new Amazon.SimpleNotificationService.AmazonSimpleNotificationServiceClient("YOUR_AWS_ACCESS_KEY_ID", "YOUR_AWS_SECRET_ACCESS_KEY",
                    Amazon.RegionEndpoint.USWest2);

            // We set all subsequent SMS messages to Promotional (low priority).
            SetLowPriotitySmsAttributes(snsClient);

            // Create a list to house our recipients.
            var recipients = new List<Phone>
            {
                new Phone(
                    name: "Sam",
                    number: "+15555550101")
            };

            // Direct an SMS message to each one of our recipients.
            foreach (var recipient in recipients)
            {
                // This is the text of our SMS message
                var messageText = "Test message";

                var request = new Amazon.SimpleNotificationService.Model.PublishRequest()
                {
                    Message = messageText,
                    PhoneNumber = recipient.PhoneNumber,
                };
                // The sending number is given per message through this reserved SNS message
                // attribute. SNS message attributes need a DataType, and "String" matches the
                // StringValue given here.
                request.MessageAttributes["AWS.MM.SMS.OriginationNumber"] = new MessageAttributeValue()
                {
                    StringValue = "+15555550102",
                    DataType = "String"
                };

                Console.WriteLine("Sending to " + recipient.Name);

                // A failed publish for one recipient is caught here, so the loop still goes on to
                // the next recipient.
                try
                {
                    //send a message
                    var responseSend = snsClient.Publish(request);
                }
                catch (Exception ex)
                {
                   
                }
                
            }
        }

        /// <summary>
        /// Callback for an asynchronous send; it only logs the completion.
        /// </summary>
        /// <param name="result">
        /// The status of an asynchronous request.
        /// </param>
        static void SMSSent(IAsyncResult result)
        {
            object state = result.AsyncState;
            Console.WriteLine("Sent Completed");
        }

        /// <summary>
        /// Prioritize delivery of your SMS messages at a somewhat higher price
        /// by setting the default SMS type to Transactional.
        /// </summary>
        /// <param name="snsClient">
        /// The AmazonSimpleNotificationServiceClient object created at startup.
        /// </param>
        public static void SetHighPriotitySmsAttributes(AmazonSimpleNotificationServiceClient snsClient)
        {
            // Only DefaultSMSType is changed here. Unlike the low-priority variant, no spend limit
            // is sent, and exceptions reach the caller.
            SetSMSAttributesRequest setRequest = new SetSMSAttributesRequest();
            // Key name is "DefaultSMSType", and the value can only be either
            // "Promotional" (cheaper) or "Transactional" (more reliable).
            
            setRequest.Attributes.Add("DefaultSMSType", "Transactional");

            SetSMSAttributesResponse setResponse = snsClient.SetSMSAttributes(setRequest);

        }

        /// <summary>
        /// Sets two account-level SMS attributes in one request: a monthly spend limit of 100 and
        /// Promotional as the default type. Any exception from the call ends in the catch, so the
        /// caller carries on whether or not the settings were applied.
        /// </summary>
        public static void SetLowPriotitySmsAttributes(AmazonSimpleNotificationServiceClient snsClient)
        {
            SetSMSAttributesRequest setRequest = new SetSMSAttributesRequest();
            // Key name is "DefaultSMSType", and the value can only be either
            // "Promotional" (cheaper) or "Transactional" (more reliable).

            setRequest.Attributes.Add("MonthlySpendLimit", "100");
            setRequest.Attributes.Add("DefaultSMSType", "Promotional");

            SetSMSAttributesResponse setResponse = null;
            try
            {
                setResponse = snsClient.SetSMSAttributes(setRequest);
            }
            catch (Exception ex)
            {
          
            }

           
        }

        /// <summary>
        /// List the phone numbers that have previously opted out of receiving
        /// SMS messages through Amazon SNS using ListPhoneNumbersOptedOut.
        /// If you need to re-add a phone number to the list so that you can
        /// send messages again, use OptInPhoneNumber.
        /// </summary>
        /// <param name="snsClient">
        /// The AmazonSimpleNotificationServiceClient object created at startup.
        /// </param>
        public static void ListOptOut(AmazonSimpleNotificationServiceClient snsClient)
        {
            // We use a string token for this function. It's empty the first
            // time we call this function.
            string token = null;
            // The loop runs at least once, so the first request goes out with a null token and
            // fetches the first page. Each response's NextToken feeds the next request, and paging
            // stops only when the service returns no token. An account with no opted-out numbers
            // prints nothing.
            do
            {
                // Create the request object, with optional token data to
                // to retrieve the next set of responses, if applicable.
                ListPhoneNumbersOptedOutRequest request =
                    new ListPhoneNumbersOptedOutRequest()
                    {
                        NextToken = token
                    };

                // Call with our request object above.
                ListPhoneNumbersOptedOutResponse response =
                    snsClient.ListPhoneNumbersOptedOut(request);

                // Overwrite our string token with the token embedded in the response.
                token = response.NextToken;

                // Display each phone number that we know has opted-out of receiving
                // SMS messages through Amazon SNS.
                foreach (string phoneNumber in response.PhoneNumbers)
                    Console.WriteLine(phoneNumber);
            }
            while (token != null);  // Run through the aforementioned logic until we're out of tokens.
        }

        /// <summary>
        /// Check if a phone number is marked as opted out of receiving messages.
        /// </summary>
        /// <param name="snsClient">
        /// The AmazonSimpleNotificationServiceClient object created at startup.
        /// </param>
        /// <param name="phoneNumber">
        /// A phone number in E.164 format. We just log to the Console the status
        /// of the number.
        /// </param>
        public static void IsOptedOut(AmazonSimpleNotificationServiceClient snsClient, string phoneNumber)
        {
            CheckIfPhoneNumberIsOptedOutRequest request = new CheckIfPhoneNumberIsOptedOutRequest()
            {
                PhoneNumber = phoneNumber
            };

            // Prints True or False. Nothing is returned to the caller, and errors from the service
            // propagate.
            Console.WriteLine(snsClient.CheckIfPhoneNumberIsOptedOut(request).IsOptedOut);
        }

        /// <summary>
        /// Re-add a phone number to an opt-in list for SMS messages using
        /// OptInPhoneNumber for Amazon SNS.
        /// </summary>
        /// <param name="snsClient">
        /// The AmazonSimpleNotificationServiceClient object created at startup.
        /// </param>
        /// <param name="phoneNumber">
        /// A phone number as a string in E.164 format.
        /// </param>
        public static void OptIn(AmazonSimpleNotificationServiceClient snsClient, string phoneNumber)
        {
            // The response is not examined, so success is only implied by the absence of an
            // exception.
            OptInPhoneNumberResponse response = snsClient.OptInPhoneNumber(
                new OptInPhoneNumberRequest()
                {
                    PhoneNumber = phoneNumber
                }

                );
        }

    }
}
