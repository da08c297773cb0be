/*
 * Declares TWILIO_CARRIER, a value type holding a phone number's carrier lookup result as strings:
 * error code, mobile country and network codes, carrier name and type.
 */
using Twilio;
using Twilio.Clients;
using Twilio.Converters;
using Twilio.Exceptions;
using Twilio.Http;
using Twilio.Rest;
using Twilio.Rest.Api.V2010;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Rest.Serverless.V1.Service.Asset;
using Twilio.Rest.Lookups.V1;

using System.Net.Http;
using PhoneNumbers;



public struct TWILIO_CARRIER
{
    public string error_code { get; set; }
    public string mobile_country_code { get; set; }
    public string mobile_network_code { get; set; }
    public string name { get; set; } 
    public string type { get; set; }
}
