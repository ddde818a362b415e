/*
 * Holds one message's phone, text, send flag, server id and status. Renders it as XML with
 * recipient and body escaped and the key inserted unescaped.
 */
using System.Security;

namespace program
{
    class SMSItem
    {
        public string Phone { get; set; }
        public string Message { get; set; }
        public bool IsSent { get; set; }
        public string Id { get; set; }
        public MessageStateEnum Status { get; set; }

        public string ToXmlMessage(string messageKey)
        {
            return string.Format("<message><key>{0}</key><recipient>{1}</recipient><body>{2}</body></message>", messageKey, SecurityElement.Escape(Phone), SecurityElement.Escape(Message));
        }
    }
}
