/*
 * Message classes made only of public fields. Each class carries a payloadClassName and a
 * messageType beside its own data, and the numeric kinds are listed in MessageType. Some classes
 * hold messageType as the enum and others hold it as a string. Code that matches kinds must
 * compare in the form that the class uses.
 */
namespace POSRest.CustomActivity {
    public class CustomerInfo {
        public string phoneNumber;
        public string customerName;
    }
    public class CustomerInfoMessage {
        public CustomerInfo customerInfo;
        public string payloadClassName;
        public string messageType;
    }


    //message type 0 
    public class PhoneNumberMessage {
        public string phoneNumber;
        public string payloadClassName;
        public MessageType messageType;
    }

    //message type 1
    public class Rating {
        public string id;
        public string question;
        public int value;
    }

    public class RatingsMessage {
        public string payloadClassName;
        public string messageType;
        public Rating[] ratings;
    }

    //message type 2
    public class RequestRatingsMessage {
        public string payloadClassName;
        public MessageType messageType;
    }


    public class PayloadMessage {
        public string payloadClassName;
        public MessageType messageType;


        /// <summary>
        /// This is the only constructor, so the parameterless one is gone and every PayloadMessage
        /// must be created with both values. The other classes start with null or zero fields until
        /// they are assigned.
        /// </summary>
        public PayloadMessage(string PayloadClassName, MessageType MessageType) {
            payloadClassName = PayloadClassName;
            messageType = MessageType;
        }

    }

    //MessageType = 6
    public class WebViewMessage {

        public string payloadClassName;
        public string messageType;
        public string url;
        public string html;

    }

    //MessageType =4
    public class ConversationQuestionMessage {

        public string payloadClassName;
        public string messageType;
        public string message;
    }

    //MessageType = 5 
    public class ConversationResponseMessage {

        public string payloadClassName;
        public string messageType;
        public string message;
    }


    /// <summary>
    /// The enum is backed by int, so a kind that arrives as a number maps straight across: 4 casts
    /// to CONVERSATION_QUESTION.
    /// </summary>
    public enum MessageType : int {
        PHONE_NUMBER = 0,
        RATINGS = 1,
        REQUEST_RATINGS = 2,
        CUSTOMER_INFO = 3,
        CONVERSATION_QUESTION = 4,
        CONVERSATION_RESPONSE = 5,
        WEBVIEW = 6,
    }
}
