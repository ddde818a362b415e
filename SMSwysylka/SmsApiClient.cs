/*
 * Talks to a remote SMS gateway over HTTP, building every URL from a host read from an embedded
 * configuration resource. Registration and length calls post form data or plain text without
 * credentials and return the raw reply. Credit, dispatch and query calls send the user name and
 * password from RegistrationData, so that property must be set first. SendSms keys each item,
 * posts them as one XML batch, raises CreditsChanged with a fresh balance, then reads the reply
 * either as an error list or as per-message results. Successful replies are stored in the shared
 * SMSCollection, whose ids Query can later read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Net;

namespace program
{
    class SmsApiClient : ISMSClient
    {
        /// <summary>
        /// Raised only from SendSms, after the batch is posted, with the value GetCredits returns,
        /// which may be -1.
        /// </summary>
        public event OnCreditsChanged CreditsChanged;
        public delegate void OnCreditsChanged(int credits);

        public RegistrationData RegistrationData { get; set; }

        /// <summary>
        /// Re-read from the assembly resource on every access. Any failure, such as a missing
        /// resource or a missing host element, keeps the built-in default. Otherwise the name
        /// attribute of the host element under the root is used.
        /// </summary>
        string HostName
        {
            get
            {
                string host = "https://api.sms-gateway.example";
                Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("serwis.configuration.xml");
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(resourceStream);
                    if (doc.DocumentElement != null && doc.DocumentElement.ChildNodes.Count > 0)
                    {
                        host = doc.DocumentElement["host"].Attributes["name"].InnerText;
                    }
                }
                catch (Exception)
                {
                }

                return host;
            }
        }
        /// <summary>
        /// Returns -1 when the request throws, including when RegistrationData is null. A reply
        /// that is not an integer makes TryParse set credits to 0 instead.
        /// </summary>
        public int GetCredits()
        {
            int credits = -1;
            string url = String.Format("{0}/account/credits", HostName);
            try
            {
                int.TryParse(Get(url, RegistrationData.UserName, RegistrationData.Password), out credits);
            }
            catch (Exception)
            {
                credits = -1;
            }
            return credits;
        }

        /// <summary>
        /// Sent without credentials; the product field carries a fixed value alongside the caller's
        /// email.
        /// </summary>
        public string RegisterUser(string email)
        {
            string url = String.Format("{0}/customers/new/individual/users.xml", HostName);
            string[] elements = new string[] { "email", "product" };
            string[] data = new string[] { email, "OUTLOOK123" };
            return Post(url, BuildEncodedQueryString(elements, data), false, "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// Posts the raw text as UTF-8 plain text without credentials and returns the server's
        /// reply unparsed.
        /// </summary>
        public string RetrieveLength(string message)
        {
            string url = String.Format("{0}/sms/count", HostName);
            return Post(url, message, false, "text/plain;charset=utf-8");
        }

        public string RegisterCompany(string email, string company_name, string tax_id, string street, string postal_code, string city)
        {
            string url = String.Format("{0}/customers/new/company/users.xml", HostName);
            string[] elements = new string[] { "email", "product", "company_name", "tax_id", "street", "postal_code", "city" };
            string[] data = new string[] { email, "OUTLOOK123", company_name, tax_id, street, postal_code, city };
            return Post(url, BuildEncodedQueryString(elements, data), false, "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// Items are keyed msg0, msg1 and so on in list order, and each key travels with its
        /// message so the reply can be matched back. An exception from Post skips both the credits
        /// event and result processing. An empty list still posts an empty messages element.
        /// </summary>
        public List<SMSItem> SendSms(List<SMSItem> items)
        {
            string url = String.Format("{0}/dispositions.xml", HostName);

            StringBuilder postData = new StringBuilder();
            postData.Append("<?xml version='1.0' encoding='UTF-8'?>");
            postData.Append("<disposition>");
            postData.Append("<messages>");

            Dictionary<string, SMSItem> keyCollection = Assign(items);
            foreach (var pair in keyCollection)
            {
                postData.Append(pair.Value.ToXmlMessage(pair.Key));
            }
            postData.Append("</messages>");
            postData.Append("</disposition>");
            string response = Post(url, postData.ToString(), true, "text/xml");
            // Makes a second authenticated request only when there are subscribers.
            if (CreditsChanged != null) CreditsChanged(GetCredits());


            return ProcessResponse(response, keyCollection);
        }

        public List<SMSItem> Query(int dispositionId)
        {
            List<SMSItem> results = new List<SMSItem>();


            // The doubled braces survive the first Format as a placeholder: host H gives
            // H/dispositions/{0}.xml, and dispositionId 42 then gives H/dispositions/42.xml.
            string url = String.Format("{0}/dispositions/{{0}}.xml", HostName);
            string response = Get(String.Format(url, dispositionId), RegistrationData.UserName, RegistrationData.Password);

            XmlDocument responseDocument = new XmlDocument();
            responseDocument.LoadXml(response);

            // Items built here carry only Id and Status; Phone, Message and IsSent keep their
            // defaults.
            XmlNodeList messageNodes = responseDocument.DocumentElement.SelectNodes("messages/message");
            foreach (XmlNode node in messageNodes)
            {
                SMSItem smsItem = new SMSItem();
                smsItem.Id = node["id"].InnerText;
                smsItem.Status = GetStatusValue(node["status"].InnerText);
                results.Add(smsItem);
            }
            return results;
        }

        /// <summary>
        /// Matching ignores case; queued also maps to Queried, and any unknown text maps to
        /// Errored.
        /// </summary>
        private MessageStateEnum GetStatusValue(string statusString)
        {
            switch (statusString.ToLower())
            {
                case "errored": return MessageStateEnum.Errored;
                case "queried": return MessageStateEnum.Queried;
                case "queued": return MessageStateEnum.Queried;
                case "sent": return MessageStateEnum.Sent;
                default: return MessageStateEnum.Errored;
            }
        }

        /// <summary>
        /// On an error reply, only the items named in it are returned and nothing is stored.
        /// Otherwise the reply is stored first and then every sent item is returned.
        /// </summary>
        private List<SMSItem> ProcessResponse(string response, Dictionary<string, SMSItem> sentMessages)
        {
            if (IsError(response))
            {
                return ProcessError(response, sentMessages);
            }
            else
            {
                AddToSmsCollection(response);
                return SetMessagesStatus(response, sentMessages);
            }
        }

        private List<SMSItem> SetMessagesStatus(string response, Dictionary<string, SMSItem> sentMessages)
        {
            XmlDocument responseDocument = new XmlDocument();
            responseDocument.LoadXml(response);
            XmlNode dispositionNode = responseDocument.DocumentElement.SelectSingleNode("//disposition/messages");

            foreach (XmlNode messageNode in dispositionNode.ChildNodes)
            {
                string key = messageNode["key"].InnerText;
                if (sentMessages.ContainsKey(key))
                {
                    // A status other than queued or errored leaves IsSent as it was.
                    if (messageNode["status"].InnerText == "queued")
                    {
                        sentMessages[key].IsSent = true;
                    }
                    else if (messageNode["status"].InnerText == "errored")
                    {
                        sentMessages[key].IsSent = false;
                    }
                }
                // Runs for every message node, outside the key check, so a reply key missing from
                // sentMessages makes the indexer throw KeyNotFoundException.
                sentMessages[key].Id = messageNode["id"].InnerText;
            }
            return ToList(sentMessages.Values);
        }

        private List<SMSItem> ToList(Dictionary<string, SMSItem>.ValueCollection valueCollection)
        {
            List<SMSItem> result = new List<SMSItem>();
            foreach (var item in valueCollection)
            {
                result.Add(item);
            }
            return result;
        }

        private void AddToSmsCollection(string response)
        {
            SMSCollection.Instance.Add(response);
        }

        private bool IsError(string response)
        {
            XmlDocument responseDocument = new XmlDocument();
            responseDocument.LoadXml(response);
            // The leading // searches from the document root, so the root element itself can
            // match.
            XmlNode errorRootNode = responseDocument.DocumentElement.SelectSingleNode("//error-response");
            return errorRootNode != null;
        }

        /// <summary>
        /// Items not named by an error entry keep their IsSent value and are left out of the
        /// result. Entries without a details/key child are skipped.
        /// </summary>
        private List<SMSItem> ProcessError(string response, Dictionary<string, SMSItem> sentMessages)
        {
            List<SMSItem> errors = new List<SMSItem>();
            XmlDocument responseDocument = new XmlDocument();
            responseDocument.LoadXml(response);
            XmlNode errorRootNode = responseDocument.DocumentElement.SelectSingleNode("//error-response/errors");
            if (errorRootNode != null)
            {
                foreach (XmlNode node in errorRootNode.ChildNodes)
                {
                    XmlNode keyNode = node.SelectSingleNode("details/key");
                    if (keyNode != null && sentMessages.ContainsKey(keyNode.InnerText))
                    {
                        sentMessages[keyNode.InnerText].IsSent = false;
                        errors.Add(sentMessages[keyNode.InnerText]);
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Each key is the prefix plus the list index: three items give msg0, msg1 and msg2. Since
        /// indexes are distinct, Add never meets a duplicate key.
        /// </summary>
        private Dictionary<string, SMSItem> Assign(List<SMSItem> items)
        {
            Dictionary<string, SMSItem> result = new Dictionary<string, SMSItem>();
            string key = "msg";
            for (int i = 0; i < items.Count; i++)
            {
                result.Add(key + i, items[i]);
            }
            return result;
        }

        private string Post(string host, string data, bool authorizationNeeded, string contentType)
        {
            // ServicePointManager is process-wide, so this setting also applies to every later
            // request in the application. It sends the body without waiting for a 100 Continue
            // reply.
            ServicePointManager.Expect100Continue = false;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host);
            request.Method = "POST";
            request.ContentType = contentType;
            if (authorizationNeeded)
            {
                NetworkCredential networkCredential = new NetworkCredential(RegistrationData.UserName, RegistrationData.Password);
                CredentialCache credentialCache = new CredentialCache();
                // The cache answers a Basic challenge from the host. The header set next sends the
                // same credentials with the first request, without waiting for a challenge.
                credentialCache.Add(new Uri(HostName), "Basic", networkCredential);

                request.Credentials = credentialCache;
                SetBasicAuthHeader(request, RegistrationData.UserName, RegistrationData.Password);
            }

            using (Stream stream = request.GetRequestStream())
            {
                StreamWriter writer = new StreamWriter(stream);
                writer.Write(data);
                // Flushing before the using block closes the stream pushes the buffered body into
                // the request. StreamWriter defaults to UTF-8, matching the encoding declared in
                // the SendSms payload.
                writer.Flush();
            }

            StringBuilder builder = new StringBuilder();
            // GetResponse throws WebException for non-success status codes, so callers get an
            // exception instead of a body. Each chunk of up to 8192 bytes is decoded as ASCII on
            // its own, so any byte above 127 becomes a question mark.
            using (Stream stream = ((HttpWebResponse)request.GetResponse()).GetResponseStream())
            {
                String content = null;
                int count = 0;
                byte[] buf = new byte[8192];
                do
                {
                    count = stream.Read(buf, 0, buf.Length);
                    if (count != 0)
                    {
                        content = Encoding.ASCII.GetString(buf, 0, count);
                        builder.Append(content);
                    }
                } while (count > 0);
            }
            return builder.ToString();
        }

        private void SetBasicAuthHeader(HttpWebRequest request, string username, string password)
        {
            string encodedKeys = username + ":" + password;
            // For user a and password b, the text a:b encodes to YTpi, so the header reads Basic
            // YTpi.
            encodedKeys = Convert.ToBase64String(Encoding.Default.GetBytes(encodedKeys));
            request.Headers["Authorization"] = "Basic " + encodedKeys;
        }

        /// <summary>
        /// Uses the same authentication and response reading as Post, and always sends credentials.
        /// </summary>
        private string Get(string host, string username, string password)
        {
            ServicePointManager.Expect100Continue = false;
            StringBuilder builder = new StringBuilder();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host);
            request.Method = "GET";
            request.Accept = "*/*";
            NetworkCredential networkCredential = new NetworkCredential(username, password);
            CredentialCache credentialCache = new CredentialCache();
            credentialCache.Add(new Uri(HostName), "Basic", networkCredential);

            request.Credentials = credentialCache;
            SetBasicAuthHeader(request, username, password);

            using (Stream stream = ((HttpWebResponse)request.GetResponse()).GetResponseStream())
            {
                String content = null;
                int count = 0;
                byte[] buf = new byte[8192];
                do
                {
                    count = stream.Read(buf, 0, buf.Length);
                    if (count != 0)
                    {
                        content = Encoding.ASCII.GetString(buf, 0, count);
                        builder.Append(content);
                    }
                } while (count > 0);
            }
            return builder.ToString();
        }

        private string BuildEncodedQueryString(string[] elements, string[] data)
        {
            // Unequal array lengths throw before anything is built.
            if (elements.Length != data.Length)
                throw new Exception("Ilość elementów musi być równa ilości danych");


            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < elements.Length; i++)
            {
                builder.Append(String.Format("{0}={1}&", elements[i], System.Web.HttpUtility.UrlEncode(data[i])));
            }
            string result = builder.ToString();
            return result.Remove(result.Length - 1, 1);
        }


    }
}
