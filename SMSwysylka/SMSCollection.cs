/*
 * Keeps one shared XML store of dispatch records: a dispositions root holding one disposition
 * element per batch. Add, Remove and GetDispositionIds each read the stored text through
 * ReadDataFile and parse it with XmlDocument. Add and Remove write the result back through
 * SaveDataFile. When the read text is null or empty, Add starts from the empty root, Remove does
 * nothing and GetDispositionIds returns an empty list.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace program
{
    class SMSCollection
    {
        #region Singleton

        private static SMSCollection _instance;
        /// <summary>
        /// Created on first access; later accesses return the same object, so all callers share one
        /// store.
        /// </summary>
        public static SMSCollection Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SMSCollection();
                }
                return _instance;
            }
        }

        #endregion

        #region Disposition

        private const string EMPTY_DISPOSITION_XML = "<dispositions></dispositions>";
        private void SaveDataFile(string xml)
        {
        }

        private string ReadDataFile()
        {
            try
            {
                return string.Empty;
            }
            catch (FileNotFoundException)
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Only the children of the incoming root are copied, into a new element named disposition,
        /// so the incoming root's own name is not kept. Malformed input makes LoadXml throw
        /// XmlException before anything is saved.
        /// </summary>
        public void Add(string disposition)
        {
            var disposotionData = ReadDataFile();
            XmlDocument doc = new XmlDocument();
            if (!string.IsNullOrEmpty(disposotionData))
            {
                doc.LoadXml(disposotionData);
            }
            else
            {
                doc.LoadXml(EMPTY_DISPOSITION_XML);
            }

            XmlDocument incomingResponseDoc = new XmlDocument();
            incomingResponseDoc.LoadXml(disposition);

            XmlElement importedElement = doc.CreateElement("disposition");
            importedElement.InnerXml = incomingResponseDoc.DocumentElement.InnerXml;

            doc.DocumentElement.AppendChild(importedElement);

            SaveDataFile(doc.OuterXml);
        }

        public void Remove(int messageId)
        {
            XmlDocument dispositionDoc = new XmlDocument();
            var disposition = ReadDataFile();


            if (!string.IsNullOrEmpty(disposition))
            {
                dispositionDoc.LoadXml(disposition);
                XmlNode nodeToRemove = dispositionDoc.DocumentElement.SelectSingleNode(string.Format("disposition/messages/message[id={0}]", messageId));
                if (nodeToRemove != null)
                {
                    XmlNode messageParent = nodeToRemove.ParentNode;
                    messageParent.RemoveChild(nodeToRemove);
                    // Once its last message is removed, the messages element's parent (the
                    // disposition record) is detached from the root.
                    if (messageParent.ChildNodes.Count == 0)
                    {
                        messageParent.ParentNode.ParentNode.RemoveChild(messageParent.ParentNode);
                    }
                    SaveDataFile(dispositionDoc.OuterXml);
                }
            }
           
        }

        public List<int> GetDispositionIds()
        {
            XmlDocument dispositionDoc = new XmlDocument();
            if (!string.IsNullOrEmpty(ReadDataFile()))
            {
                dispositionDoc.LoadXml(ReadDataFile());
            }
            else
                return new List<int>();

            XmlNodeList nodes = dispositionDoc.DocumentElement.SelectNodes("disposition");
            List<int> restult = new List<int>();
            foreach (XmlNode node in nodes)
            {
                // int.Parse throws FormatException when an id's text is not an integer.
                restult.Add(int.Parse(node["id"].InnerText));
            }
            return restult;
        }
    }
}
