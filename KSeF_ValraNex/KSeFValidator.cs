using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace KSeF_ValraNex
{
    /// <summary>
    /// Checks an invoice XML against the FA(3) schema shipped beside the exe (schemat.xsd).
    /// Returns "" when the file is valid, otherwise one line per validation message.
    /// </summary>
    static class KSeFValidator
    {
        public static string WalidujFaktureKSeF(string sciezkaXml, string katalogBazowy)
        {
            XmlReaderSettings ustawienia = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            ustawienia.Schemas.Add(null, Path.Combine(katalogBazowy, "schemat.xsd"));
            StringBuilder bledy = new StringBuilder();
            ustawienia.ValidationEventHandler += (s, e) => bledy.AppendLine("Linia " + e.Exception.LineNumber + ": " + e.Message);
            using (XmlReader czytnik = XmlReader.Create(sciezkaXml, ustawienia))
            {
                while (czytnik.Read()) { }
            }
            return bledy.ToString();
        }
    }
}
