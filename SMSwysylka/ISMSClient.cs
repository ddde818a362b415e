using System.Collections.Generic;

namespace program
{
    /// <summary>
    /// An SMS gateway client, as SmsApiClient implements it: account data, credits, message length,
    /// registration, sending and status queries.
    /// </summary>
    interface ISMSClient
    {
        RegistrationData RegistrationData { get; set; }
        int GetCredits();
        string RegisterUser(string email);
        string RetrieveLength(string message);
        string RegisterCompany(string email, string company_name, string tax_id, string street, string postal_code, string city);
        List<SMSItem> SendSms(List<SMSItem> items);
        List<SMSItem> Query(int dispositionId);
    }

    /// <summary>
    /// The gateway account: login and password sent with each request.
    /// </summary>
    class RegistrationData
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// A message's state as the gateway reports it ("errored", "queried", "sent").
    /// </summary>
    enum MessageStateEnum
    {
        Errored,
        Queried,
        Sent
    }
}
