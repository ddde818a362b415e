/*
 * Builds one invoice as FA(3) XML for a single document id. It reads the document header, the
 * seller record with kh_id 0, the buyer, an optional recipient, the line items and the settlements
 * through the shared SqlConnection polaczenie, and assembles the Faktura tree with LINQ to XML. It
 * then writes the tree to FolderTempKsef\<id>.xml and runs KSeFValidator on that file. The outcome
 * is reported only through the XMLgotowy field: it is cleared at the start, set once the file is
 * saved, and cleared again on validation errors or on any exception. Several optional parts are
 * switched by rows in nex_wyp_ustawienia whose value "T" turns them on, and every early return
 * happens before the file is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Xml.Linq;
using System.Text;
using System.Text.Json;
using System.Linq;
using System.Diagnostics.Contracts;

namespace KSeF_ValraNex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Takes the document id as a string and passes it as a parameter to each query that
        /// filters by document. Nothing is returned, so callers learn the result from XMLgotowy and
        /// the log. podmiot2Tekst and nabywcaNIP are filled only when the buyer is Polish and has a
        /// NIP. The correction branch reads them later to decide whether Podmiot2K is added, so
        /// they must be set before Fa is built.
        /// </summary>
        private void GenerujXML(string ID)
        {
            string podmiot2Tekst = "";
            string nabywcaNIP = "";
            // Cleared before any work, so a caller that checks XMLgotowy after an early return or
            // an exception never sees a value left over from a previous document.
            XMLgotowy = false;
            AppendLog("Generowanie pliku XML dokumentu");
            try
            {

                string dokumentID = ID;
                // Every element below is named through this namespace, so the whole tree shares
                // one default namespace. The correction branch reads the namespace of the older
                // file on its own instead of assuming this one.
                XNamespace ns_v = "http://crd.gov.pl/wzor/2025/06/25/13775/";
                // The creation time is taken in UTC. T and Z are not custom format specifiers in
                // .NET, so they are copied literally, and fff adds milliseconds, giving a
                // timestamp shaped like yyyy-MM-ddTHH:mm:ss.fffZ.
                XElement naglowek = new XElement(ns_v + "Naglowek",
                    new XElement(ns_v + "KodFormularza",
                      new XAttribute("kodSystemowy", "FA (3)"),
                      new XAttribute("wersjaSchemy", "1-0E"),
                      "FA"),
                    new XElement(ns_v + "WariantFormularza", 3),
                    new XElement(ns_v + "DataWytworzeniaFa", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")),
                    new XElement(ns_v + "SystemInfo", "Sprzedaż ValraNex"));

                // The root holds only the xsi and xsd namespace declarations and the header at
                // first. Podmiot1, Podmiot2, any Podmiot3 entries, Fa and Stopka are appended to
                // faktura.Root in that order as each is finished, and the order of these Add calls
                // is the element order in the saved file.
                XDocument faktura = new XDocument(
                  new XDeclaration("1.0", "utf-8", null),
                  new XElement(ns_v + "Faktura",
                    new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"),
                    new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
                    naglowek));

                // polaczenie is a connection kept by the form and is not closed in this method.
                // Each ExecuteReader below needs it open, so this guard is repeated before each
                // group of queries. DataAdapter.Fill opens a closed connection and closes it again
                // by itself, but leaves an already open one open.
                if (polaczenie.State != System.Data.ConnectionState.Open)
                {
                    polaczenie.Open();
                }

                // Converts the issue date to date and the gross value to DECIMAL(10,2), and joins
                // the mnemonic and the full number with a space, so "FV" and "12/A" give "FV
                // 12/A". A NULL correction reason becomes an empty string, so the later check
                // compares against empty text.
                string sql = "select convert(date, dok_dataWystawienia) dok_dataWystawienia,dok_miejsceWystawienia dok_miejscewystawienia,dok_mnem + ' ' + dok_nrpelny dok_nrpelny,cast(dok_dataOtrzymania as date) dok_datazkonczenia,CONVERT(DECIMAL(10,2),dok_wartoscBrutto) dok_wartoscBrutto,dok_MPP,dok_khid,dok_OdbiorcaKhId,\r\ndok_podstZwVatBit,dok_podstZwVatCB,dok_podstZwVatText,dok_vatRodzaj,dok_odNetto,dok_zaplaconoForma,dok_zaplaconoPrzelewTermin,dok_mnem,dok_zmianaDanychKhKorekta,dok_doDokId,dok_DF,dok_odebral,dok_KsefNpo2,dok_KsefNpoVAToo,isnull(dok_KsefPrzyczynaKorekty,'') dok_KsefPrzyczynaKorekty,dok_email,dok_telefon\r\nfrom nex_wyp_dokumenty where dok_id=@id";
                SqlDataAdapter msAda = new SqlDataAdapter(new SqlCommand(sql, polaczenie) { Parameters = { new SqlParameter("@id", dokumentID) } });
                DataTable faktury = new DataTable();
                // Later steps read faktury.Rows[0] without checking the row count. If the id
                // matches no document, the first such read throws, the outer catch logs the
                // message, and XMLgotowy stays false.
                msAda.Fill(faktury);
                msAda.Dispose();

                if (polaczenie.State != System.Data.ConnectionState.Open)
                {
                    polaczenie.Open();
                }

                // The seller is the contractor row with kh_id 0. Its kh_bdo value is used again at
                // the end for Rejestry, and its bank number is queried separately for the payment
                // block.
                msAda = new SqlDataAdapter(new SqlCommand("select kh_nazwapelna,kh_ulica,kh_nrdomu,kh_nrlokalu,kh_kod,kh_miasto,kh_bankNazwa,kh_bankNumer,kh_nip,kh_BDO kh_bdo from nex_wyp__kontrahenci where kh_id=0", polaczenie));
                DataTable firma = new DataTable();
                msAda.Fill(firma);
                msAda.Dispose();

                if (firma != null && firma.Rows.Count > 0)
                {
                    // The first address line is the street followed by the house number, or the
                    // city in place of an empty street, with "/local" appended only when a local
                    // number exists. For example, an empty street, city "X", house "5" and local
                    // "2" give "X 5/2". Adding a char to a string concatenates it as text, not as
                    // a number.
                    string adres = "";
                    if (firma.Rows[0]["kh_ulica"].ToString() == "")
                    {
                        if (firma.Rows[0]["kh_nrlokalu"].ToString() == "")
                        {
                            adres = firma.Rows[0]["kh_miasto"].ToString() + ' ' + firma.Rows[0]["kh_nrdomu"].ToString();
                        }
                        else
                        {
                            adres = firma.Rows[0]["kh_miasto"].ToString() + ' ' + firma.Rows[0]["kh_nrdomu"].ToString() + '/' + firma.Rows[0]["kh_nrlokalu"].ToString();
                        }
                    }
                    else
                    {
                        if (firma.Rows[0]["kh_nrlokalu"].ToString() == "")
                        {
                            adres = firma.Rows[0]["kh_ulica"].ToString() + ' ' + firma.Rows[0]["kh_nrdomu"].ToString();
                        }
                        else
                        {
                            adres = firma.Rows[0]["kh_ulica"].ToString() + ' ' + firma.Rows[0]["kh_nrdomu"].ToString() + '/' + firma.Rows[0]["kh_nrlokalu"].ToString();
                        }
                    }

                    // The NIP is upper-cased and stripped of hyphens, spaces and "PL", so "pl
                    // 123-456-78-90" becomes "1234567890". Newlines in the name become spaces. The
                    // country is fixed to PL, and the second address line is the postcode followed
                    // by the city.
                    XElement Podmiot1 = new XElement(ns_v + "Podmiot1",
                            new XElement(ns_v + "DaneIdentyfikacyjne",
                              new XElement(ns_v + "NIP", firma.Rows[0]["kh_nip"].ToString().ToUpper().Replace("-", "").Replace(" ", "").Replace("PL", "")),
                              new XElement(ns_v + "Nazwa", firma.Rows[0]["kh_nazwapelna"].ToString().Replace("\n", " "))
                            ),
                            new XElement(ns_v + "Adres",
                              new XElement(ns_v + "KodKraju", "PL"),
                              new XElement(ns_v + "AdresL1", adres),
                              new XElement(ns_v + "AdresL2", firma.Rows[0]["kh_kod"].ToString() + " " + firma.Rows[0]["kh_miasto"].ToString())
                            ));

                    faktura.Root.Add(Podmiot1);
                }
                else
                {
                    // Without the seller row no XML is produced, and the return leaves XMLgotowy
                    // false.
                    AppendLogError("Błąd pobrania danych podmiotu.");
                    return;
                }

                // The buyer's JST and GV values default to "2" and become "1" only when the
                // matching flag is true. The later Podmiot3 roles are chosen by whether these
                // values changed.
                string czyjstnabywcy = "2";
                string gvalueNabywcy = "2";

                if (polaczenie.State != System.Data.ConnectionState.Open)
                {
                    polaczenie.Open();
                }

                // Reads the buyer named by dok_khid together with its country row. kh_kodkraju is
                // the country symbol, and kr_ue, kr_symbolVAT and kr_KrajNip select the
                // identification form below. Because the join is inner, a buyer whose country id
                // matches no country row returns no row.
                msAda = new SqlDataAdapter(new SqlCommand("", polaczenie)
                        { CommandText = "select kh_nazwapelna,kh_ulica,kh_nrdomu,kh_nrlokalu,kh_kod,kh_miasto,kh_nip,kr_symbol kh_kodkraju,kh_jednSamoTerytKSef kh_jst,kh_grupaVatKSef kh_gv,kr_ue,kr_symbolVAT,kr_KrajNip " +
                        "from nex_wyp__kontrahenci inner join nex_wyp__kontrahenciKraj on kh_krajId=kr_id " +
                        "where kh_id=@id",
                          Parameters = { new SqlParameter("@id", faktury.Rows[0]["dok_khid"].ToString()) } });
                DataTable nabywca = new DataTable();
                msAda.Fill(nabywca);
                msAda.Dispose();

                // When no buyer row comes back this whole block is skipped, so the document gets
                // no Podmiot2 element and generation continues.
                if (nabywca != null && nabywca.Rows.Count > 0)
                {
                    string adres = "";
                    if (nabywca.Rows[0]["kh_ulica"].ToString() == "")
                    {
                        if (nabywca.Rows[0]["kh_nrlokalu"].ToString() == "")
                        {
                            adres = nabywca.Rows[0]["kh_miasto"].ToString() + ' ' + nabywca.Rows[0]["kh_nrdomu"].ToString();
                        }
                        else
                        {
                            adres = nabywca.Rows[0]["kh_miasto"].ToString() + ' ' + nabywca.Rows[0]["kh_nrdomu"].ToString() + '/' + nabywca.Rows[0]["kh_nrlokalu"].ToString();
                        }
                    }
                    else
                    {
                        if (nabywca.Rows[0]["kh_nrlokalu"].ToString() == "")
                        {
                            adres = nabywca.Rows[0]["kh_ulica"].ToString() + ' ' + nabywca.Rows[0]["kh_nrdomu"].ToString();
                        }
                        else
                        {
                            adres = nabywca.Rows[0]["kh_ulica"].ToString() + ' ' + nabywca.Rows[0]["kh_nrdomu"].ToString() + '/' + nabywca.Rows[0]["kh_nrlokalu"].ToString();
                        }
                    }

                    // When the street (or city) and the house number are both empty, the composed
                    // line is a single space. Both "" and " " therefore count as a missing address
                    // and stop generation with XMLgotowy false.
                    if (adres == "" || adres == " ")
                    {
                        AppendLogError("Adres nabywcy nie może być pusty.");
                        return;
                    }

                    string formaWysylki = "";
                    // Reads one setting value. The loop keeps the value from the last row read and
                    // leaves an empty string when the row is absent. Each reader is closed before
                    // the next command, because a SqlConnection without MARS allows only one open
                    // reader. A NULL value makes GetString throw, which lands in the outer catch.
                    SqlDataReader formaReader = (new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2011", polaczenie)).ExecuteReader();
                    if (formaReader != null)
                    {
                        while (formaReader.Read())
                        {
                            formaWysylki = formaReader.GetString(0);
                        }
                        formaReader.Close();
                    }

                    // Stays null unless contact data is built. The XElement constructor skips null
                    // content, so Podmiot2 then simply has no DaneKontaktowe child.
                    XElement DaneKontaktowe = null;

                    // Contact data is added only when the setting is "T". It uses the document's
                    // own email and phone: both when both are filled, only the filled one when one
                    // is empty, and nothing when both are empty.
                    if (formaWysylki == "T")
                    {
                        if (faktury.Rows[0]["dok_email"].ToString() != "" && faktury.Rows[0]["dok_telefon"].ToString() != "")
                        {
                            DaneKontaktowe = new XElement(ns_v + "DaneKontaktowe",
                            new XElement(ns_v + "Email", faktury.Rows[0]["dok_email"].ToString()),
                            new XElement(ns_v + "Telefon", faktury.Rows[0]["dok_telefon"].ToString()));
                        }
                        else if (faktury.Rows[0]["dok_email"].ToString() != "" && faktury.Rows[0]["dok_telefon"].ToString() == "")
                        {
                            DaneKontaktowe = new XElement(ns_v + "DaneKontaktowe",
                            new XElement(ns_v + "Email", faktury.Rows[0]["dok_email"].ToString()));
                        }
                        else if (faktury.Rows[0]["dok_email"].ToString() == "" && faktury.Rows[0]["dok_telefon"].ToString() != "")
                        {
                            DaneKontaktowe = new XElement(ns_v + "DaneKontaktowe",
                            new XElement(ns_v + "Telefon", faktury.Rows[0]["dok_telefon"].ToString()));
                        }

                    }

                    // Bit columns come back as Boolean, whose ToString gives "True" or "False".
                    // Lower-casing and comparing with "true" also treats DBNull, whose text is
                    // empty, as false. The same pattern is used for every flag column read below.
                    if (nabywca.Rows[0]["kh_jst"].ToString().ToLower() == "true")
                    {
                        czyjstnabywcy = "1";
                    }
                       
                    if (nabywca.Rows[0]["kh_gv"].ToString().ToLower() == "true")
                    {
                        gvalueNabywcy = "1";
                    }
                        

                    // The identification form is chosen in this order. An empty NIP gives BrakID.
                    // Country symbol PL gives a cleaned NIP. An EU country gives KodUE and a
                    // cleaned NrVatUE. A country flagged kr_KrajNip gives KodKraju plus NrID. Any
                    // other country gives NrID only. The last two forms keep the number as entered
                    // apart from upper-casing.
                    if (nabywca.Rows[0]["kh_nip"].ToString() == "")
                    {
                        XElement Podmiot2 = new XElement(ns_v + "Podmiot2",
                            new XElement(ns_v + "DaneIdentyfikacyjne",
                              new XElement(ns_v + "BrakID", 1),
                              new XElement(ns_v + "Nazwa", nabywca.Rows[0]["kh_nazwapelna"].ToString().Replace("\n", " "))
                            ),
                            new XElement(ns_v + "Adres",
                              new XElement(ns_v + "KodKraju", nabywca.Rows[0]["kh_kodkraju"].ToString()),
                              new XElement(ns_v + "AdresL1", adres),
                              new XElement(ns_v + "AdresL2", nabywca.Rows[0]["kh_kod"].ToString() + " " + nabywca.Rows[0]["kh_miasto"].ToString())
                            ),
                            DaneKontaktowe,
                            new XElement(ns_v + "JST", czyjstnabywcy),
                            new XElement(ns_v + "GV", gvalueNabywcy)
                            );

                        // For a buyer without a NIP, the address country code comes from the
                        // country row rather than being fixed to PL.
                        faktura.Root.Add(Podmiot2);
                    }
                    else if (nabywca.Rows[0]["kh_kodkraju"].ToString().ToUpper() == "PL")
                    {
                        XElement Podmiot2 = new XElement(ns_v + "Podmiot2",
                            new XElement(ns_v + "DaneIdentyfikacyjne",
                              new XElement(ns_v + "NIP", nabywca.Rows[0]["kh_nip"].ToString().ToUpper().Replace("-", "").Replace(" ", "").Replace("PL", "")),
                              new XElement(ns_v + "Nazwa", nabywca.Rows[0]["kh_nazwapelna"].ToString().Replace("\n", " "))
                            ),
                            new XElement(ns_v + "Adres",
                              new XElement(ns_v + "KodKraju", "PL"),
                              new XElement(ns_v + "AdresL1", adres),
                              new XElement(ns_v + "AdresL2", nabywca.Rows[0]["kh_kod"].ToString() + " " + nabywca.Rows[0]["kh_miasto"].ToString())
                            ),
                            DaneKontaktowe,
                            new XElement(ns_v + "JST", czyjstnabywcy),
                            new XElement(ns_v + "GV", gvalueNabywcy)
                            );

                        // Value is the text of all descendant elements joined together, and it
                        // serves as a fingerprint of the buyer data, including contact text and
                        // the JST and GV values. A correction compares it with the same text taken
                        // from the corrected invoice's file.
                        podmiot2Tekst = Podmiot2.Value.ToString();
                        // The buyer NIP is cleaned the same way as in the Podmiot2 element, so it
                        // can be compared directly with the NIP read from the corrected invoice.
                        nabywcaNIP = nabywca.Rows[0]["kh_nip"].ToString().ToUpper().Replace("-", "").Replace(" ", "").Replace("PL", "");

                        faktura.Root.Add(Podmiot2);
                    }
                    else if (nabywca.Rows[0]["kr_ue"].ToString().ToLower() == "true")
                    {
                        // KodUE comes from kr_symbolVAT rather than from the country symbol used
                        // in the address. The number is cleaned like a Polish NIP, so any "PL"
                        // text inside it is removed too.
                        XElement Podmiot2 = new XElement(ns_v + "Podmiot2",
                            new XElement(ns_v + "DaneIdentyfikacyjne",
                              new XElement(ns_v + "KodUE", nabywca.Rows[0]["kr_symbolVAT"].ToString()),
                              new XElement(ns_v + "NrVatUE", nabywca.Rows[0]["kh_nip"].ToString().ToUpper().Replace("-", "").Replace(" ", "").Replace("PL", "")),
                              new XElement(ns_v + "Nazwa", nabywca.Rows[0]["kh_nazwapelna"].ToString().Replace("\n", " "))
                            ),
                            new XElement(ns_v + "Adres",
                              new XElement(ns_v + "KodKraju", nabywca.Rows[0]["kh_kodkraju"].ToString()),
                              new XElement(ns_v + "AdresL1", adres),
                              new XElement(ns_v + "AdresL2", nabywca.Rows[0]["kh_kod"].ToString() + " " + nabywca.Rows[0]["kh_miasto"].ToString())
                            ),
                            DaneKontaktowe,
                            new XElement(ns_v + "JST", czyjstnabywcy),
                            new XElement(ns_v + "GV", gvalueNabywcy)
                            );

                        faktura.Root.Add(Podmiot2);
                    }
                    else if (nabywca.Rows[0]["kr_KrajNip"].ToString().ToLower() == "true")
                    {
                        XElement Podmiot2 = new XElement(ns_v + "Podmiot2",
                            new XElement(ns_v + "DaneIdentyfikacyjne",
                              new XElement(ns_v + "KodKraju", nabywca.Rows[0]["kh_kodkraju"].ToString()),
                              new XElement(ns_v + "NrID", nabywca.Rows[0]["kh_nip"].ToString().ToUpper()),
                              new XElement(ns_v + "Nazwa", nabywca.Rows[0]["kh_nazwapelna"].ToString().Replace("\n", " "))
                            ),
                            new XElement(ns_v + "Adres",
                              new XElement(ns_v + "KodKraju", nabywca.Rows[0]["kh_kodkraju"].ToString()),
                              new XElement(ns_v + "AdresL1", adres),
                              new XElement(ns_v + "AdresL2", nabywca.Rows[0]["kh_kod"].ToString() + " " + nabywca.Rows[0]["kh_miasto"].ToString())
                            ),
                            DaneKontaktowe,
                            new XElement(ns_v + "JST", czyjstnabywcy),
                            new XElement(ns_v + "GV", gvalueNabywcy)
                            );

                        // Only the kr_KrajNip branch repeats the country code inside
                        // DaneIdentyfikacyjne; the branch that follows carries NrID with no
                        // country code.
                        faktura.Root.Add(Podmiot2);
                    }
                    else
                    {
                        XElement Podmiot2 = new XElement(ns_v + "Podmiot2",
                            new XElement(ns_v + "DaneIdentyfikacyjne",
                              new XElement(ns_v + "NrID", nabywca.Rows[0]["kh_nip"].ToString().ToUpper()),
                              new XElement(ns_v + "Nazwa", nabywca.Rows[0]["kh_nazwapelna"].ToString().Replace("\n", " "))
                            ),
                            new XElement(ns_v + "Adres",
                              new XElement(ns_v + "KodKraju", nabywca.Rows[0]["kh_kodkraju"].ToString()),
                              new XElement(ns_v + "AdresL1", adres),
                              new XElement(ns_v + "AdresL2", nabywca.Rows[0]["kh_kod"].ToString() + " " + nabywca.Rows[0]["kh_miasto"].ToString())
                            ),
                            DaneKontaktowe,
                            new XElement(ns_v + "JST", czyjstnabywcy),
                            new XElement(ns_v + "GV", gvalueNabywcy)
                            );

                        faktura.Root.Add(Podmiot2);
                    }
                }
                // The recipient section is built only when dok_OdbiorcaKhId has a value, and
                // DBNull.ToString returns an empty string, so a NULL column skips it. Rows[0] is
                // read without a count check, so a recipient id that matches no contractor throws
                // into the outer catch.
                if (faktury.Rows[0]["dok_OdbiorcaKhId"].ToString() != "")
                {
                    if (polaczenie.State != System.Data.ConnectionState.Open)
                    {
                        polaczenie.Open();
                    }

                    msAda = new SqlDataAdapter(new SqlCommand("", polaczenie)
                        { CommandText = "select kh_nazwapelna,kh_ulica,kh_nrdomu,kh_nrlokalu,kh_kod,kh_miasto,kh_nip,kr_symbol kh_kodkraju,kr_ue,kr_symbolVAT,kr_KrajNip from nex_wyp__kontrahenci inner join nex_wyp__kontrahenciKraj on kh_krajId=kr_id where kh_id=@id",
                          Parameters = { new SqlParameter("@id", faktury.Rows[0]["dok_OdbiorcaKhId"].ToString()) } });
                    DataTable odbiorca = new DataTable();
                    msAda.Fill(odbiorca);
                    msAda.Dispose();

                    // The first address line is built with the same street, city, house and local
                    // rule as for the seller and buyer.
                    string adres = "";
                    if (odbiorca.Rows[0]["kh_ulica"].ToString() == "")
                    {
                        if (odbiorca.Rows[0]["kh_nrlokalu"].ToString() == "")
                        {
                            adres = odbiorca.Rows[0]["kh_miasto"].ToString() + ' ' + odbiorca.Rows[0]["kh_nrdomu"].ToString();
                        }
                        else
                        {
                            adres = odbiorca.Rows[0]["kh_miasto"].ToString() + ' ' + odbiorca.Rows[0]["kh_nrdomu"].ToString() + '/' + odbiorca.Rows[0]["kh_nrlokalu"].ToString();
                        }
                    }
                    else
                    {
                        if (odbiorca.Rows[0]["kh_nrlokalu"].ToString() == "")
                        {
                            adres = odbiorca.Rows[0]["kh_ulica"].ToString() + ' ' + odbiorca.Rows[0]["kh_nrdomu"].ToString();
                        }
                        else
                        {
                            adres = odbiorca.Rows[0]["kh_ulica"].ToString() + ' ' + odbiorca.Rows[0]["kh_nrdomu"].ToString() + '/' + odbiorca.Rows[0]["kh_nrlokalu"].ToString();
                        }
                    }

                    // An address of "" or " " stops generation before any Podmiot3 is added, and
                    // the buyer part already built is discarded with it.
                    if (adres == "" || adres == " ")
                    {
                        AppendLogError("Adres odbiorcy nie może być pusty.");
                        return;
                    }


                    // The identification element and the address are built once here and reused by
                    // each Podmiot3 created below. The recipient address always takes its country
                    // code from the country row, including for Polish recipients.
                    XElement daneI = null;
                    XElement adr = new XElement(ns_v + "Adres",
                              new XElement(ns_v + "KodKraju", odbiorca.Rows[0]["kh_kodkraju"].ToString()),
                              new XElement(ns_v + "AdresL1", adres),
                              new XElement(ns_v + "AdresL2", odbiorca.Rows[0]["kh_kod"].ToString() + " " + odbiorca.Rows[0]["kh_miasto"].ToString()));


                    // Follows the same identification order as for the buyer, with one extra case
                    // for Polish recipients.
                    if (odbiorca.Rows[0]["kh_nip"].ToString() == "")
                    {
                        daneI = new XElement(ns_v + "DaneIdentyfikacyjne",
                            new XElement(ns_v + "BrakID", 1),
                            new XElement(ns_v + "Nazwa", odbiorca.Rows[0]["kh_nazwapelna"].ToString().Replace("\n", " ")));
                    }
                    else if (odbiorca.Rows[0]["kh_kodkraju"].ToString().ToUpper() == "PL")
                    {
                        // A Polish number of exactly 16 characters that contains a hyphen is
                        // written as IDWew. Spaces and "PL" are removed but hyphens are kept, so
                        // "1234567890-12345" stays as it is. Any other Polish number is cleaned
                        // into a NIP. The length is measured before spaces are removed.
                        if (odbiorca.Rows[0]["kh_nip"].ToString().ToUpper().Length == 16 && odbiorca.Rows[0]["kh_nip"].ToString().Contains('-'))
                        {
                            daneI = new XElement(ns_v + "DaneIdentyfikacyjne",
                            new XElement(ns_v + "IDWew", odbiorca.Rows[0]["kh_nip"].ToString().ToUpper().Replace(" ", "").Replace("PL", "")),
                            new XElement(ns_v + "Nazwa", odbiorca.Rows[0]["kh_nazwapelna"].ToString().Replace("\n", " ")));
                        }
                        else
                        {
                            daneI = new XElement(ns_v + "DaneIdentyfikacyjne",
                            new XElement(ns_v + "NIP", odbiorca.Rows[0]["kh_nip"].ToString().ToUpper().Replace("-", "").Replace(" ", "").Replace("PL", "")),
                            new XElement(ns_v + "Nazwa", odbiorca.Rows[0]["kh_nazwapelna"].ToString().Replace("\n", " ")));
                        }
                    }
                    else if (odbiorca.Rows[0]["kr_ue"].ToString().ToLower() == "true")
                    {
                        daneI = new XElement(ns_v + "DaneIdentyfikacyjne",
                            new XElement(ns_v + "KodUE", odbiorca.Rows[0]["kr_symbolVAT"].ToString()),
                            new XElement(ns_v + "NrVatUE", odbiorca.Rows[0]["kh_nip"].ToString().ToUpper().Replace("-", "").Replace(" ", "").Replace("PL", "")),
                            new XElement(ns_v + "Nazwa", odbiorca.Rows[0]["kh_nazwapelna"].ToString().Replace("\n", " ")));
                    }
                    else if (odbiorca.Rows[0]["kr_KrajNip"].ToString().ToLower() == "true")
                    {
                        daneI = new XElement(ns_v + "DaneIdentyfikacyjne",
                            new XElement(ns_v + "KodKraju", odbiorca.Rows[0]["kh_kodkraju"].ToString()),
                            new XElement(ns_v + "NrID", odbiorca.Rows[0]["kh_nip"].ToString().ToUpper()),
                            new XElement(ns_v + "Nazwa", odbiorca.Rows[0]["kh_nazwapelna"].ToString().Replace("\n", " ")));
                    }
                    else
                    {
                        daneI = new XElement(ns_v + "DaneIdentyfikacyjne",
                            new XElement(ns_v + "NrID", odbiorca.Rows[0]["kh_nip"].ToString().ToUpper()),
                            new XElement(ns_v + "Nazwa", odbiorca.Rows[0]["kh_nazwapelna"].ToString().Replace("\n", " ")));
                    }



                    // The roles follow the buyer's values. JST "1" adds an entry with Rola 8, and
                    // GV "1" adds one with Rola 10, so both flags produce two entries. Only when
                    // neither is set is a single entry with Rola 2 added. When daneI and adr are
                    // added to a second parent, LINQ to XML adds copies, because they already have
                    // a parent.
                    if (czyjstnabywcy != "2")
                    {
                        XElement Podmiot3 = new XElement(ns_v + "Podmiot3",
                            daneI,
                            adr,
                            new XElement(ns_v + "Rola", 8));

                        faktura.Root.Add(Podmiot3);
                    }

                    if (gvalueNabywcy != "2")
                    {
                        XElement Podmiot3 = new XElement(ns_v + "Podmiot3",
                            daneI,
                            adr,
                            new XElement(ns_v + "Rola", 10));

                        faktura.Root.Add(Podmiot3);
                    }

                    // This case excludes the two above, so each recipient yields one or two
                    // Podmiot3 entries and never zero.
                    if (czyjstnabywcy == "2" && gvalueNabywcy == "2")
                    {
                        XElement Podmiot3 = new XElement(ns_v + "Podmiot3",
                            daneI,
                            adr,
                            new XElement(ns_v + "Rola", 2));

                        faktura.Root.Add(Podmiot3);
                    }
                }

                if (polaczenie.State != System.Data.ConnectionState.Open)
                {
                    polaczenie.Open();
                }
                // The setting is read into a string that stays empty when its row is missing. The
                // recipient-name entry below is added only when that string is "T".
                string odebrany = "";
                SqlDataReader odebranyReader = (new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2005", polaczenie)).ExecuteReader();
                if (odebranyReader != null)
                {
                    while (odebranyReader.Read())
                    {
                        odebrany = odebranyReader.GetString(0);
                    }
                    odebranyReader.Close();
                }

                // A further Podmiot3 holds only the name from dok_odebral, with BrakID 1, Rola 11
                // and no address. It follows any recipient entries.
                if (odebrany == "T" && faktury.Rows[0]["dok_odebral"].ToString() != "")
                {
                    XElement daneOs = new XElement(ns_v + "DaneIdentyfikacyjne",
                                    new XElement(ns_v + "BrakID", 1),
                                    new XElement(ns_v + "Nazwa", faktury.Rows[0]["dok_odebral"].ToString()));

                    XElement PodmiotOs = new XElement(ns_v + "Podmiot3",
                            daneOs,
                            new XElement(ns_v + "Rola", 11));

                    faktura.Root.Add(PodmiotOs);
                }

                // Fa starts with the currency fixed to PLN, the issue date, the place and the
                // combined number. The dates are DateTime values in the DataTable, and the Replace
                // removes the " 00:00:00" time text that ToString appends under cultures that
                // print it that way, leaving only the date part.
                XElement Fa = new XElement(ns_v + "Fa",
                   new XElement(ns_v + "KodWaluty", "PLN"),
                   new XElement(ns_v + "P_1", faktury.Rows[0]["dok_dataWystawienia"].ToString().Replace(" 00:00:00", "")),
                   new XElement(ns_v + "P_1M", faktury.Rows[0]["dok_miejscewystawienia"].ToString()),
                   new XElement(ns_v + "P_2", faktury.Rows[0]["dok_nrpelny"].ToString()));

                // When this setting is "T", each child document of the invoice with mnemonic WZv
                // is listed as a WZ element holding its mnemonic and number, ordered by issue
                // date. No new open check runs here; the reader relies on the connection opened
                // above.
                string wyswietlanieWZ = "";
                SqlDataReader wzReader = (new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2010", polaczenie)).ExecuteReader();
                if (wzReader != null)
                {
                    while (wzReader.Read())
                    {
                        wyswietlanieWZ = wzReader.GetString(0);
                    }
                    wzReader.Close();
                }

                if (wyswietlanieWZ == "T")
                {
                    msAda = new SqlDataAdapter(new SqlCommand("", polaczenie)
                    { CommandText = "select cast(dok_dataWystawienia as date) dok_dataWystawienia,dok_mnem + ' ' + dok_nrpelny dok_Numer,dok_wartoscNetto,dok_wartoscBrutto " +
                                    "from nex_wyp_dokumenty where dok_ojciecId=@id and dok_mnem='WZv' order by dok_dataWystawienia",
                      Parameters = { new SqlParameter("@id", dokumentID) } });
                    DataTable dokWZ = new DataTable();
                    msAda.Fill(dokWZ);
                    msAda.Dispose();

                    if (dokWZ != null && dokWZ.Rows.Count > 0)
                    {
                        foreach (DataRow dokWZRow in dokWZ.Rows)
                        {
                            Fa.Add(new XElement(ns_v + "WZ", dokWZRow["dok_Numer"].ToString()));
                        }
                    }
                }
                // P_6 is always written, from dok_dataOtrzymania aliased as dok_datazkonczenia in
                // the header query. It goes after any WZ elements because of the order of the Add
                // calls.
                Fa.Add(new XElement(ns_v + "P_6", faktury.Rows[0]["dok_datazkonczenia"].ToString().Replace(" 00:00:00", "")));

                // faTypFV ends up in Adnotacje as P_18. It stays "2" unless an np summary row is
                // met on a document whose dok_KsefNpoVAToo flag is true.
                string faTypFV = "2";
                // Documents with mnemonic FVM get no per-rate summary. Instead, the else branch
                // writes the gross total into P_13_11.
                if (faktury.Rows[0]["dok_mnem"].ToString() != "FVM")
                {
                    if (polaczenie.State != System.Data.ConnectionState.Open)
                    {
                        polaczenie.Open();
                    }
                    // Sums net, VAT (gross minus net) and gross for each VAT id. Only rows whose
                    // dokp_Material is empty are counted, which is the same filter used for the
                    // line items, so the summary and the lines cover the same rows. The left join
                    // keeps rows without a VAT dictionary entry; their null symbol matches no
                    // branch below.
                    string pozycjeVAT = "SELECT dokp_vatid,vat_symbol,vat_stawka,\r\n" +
                        "CONVERT(DECIMAL(10,2) ,sum(dokp_wartoscNetto)) netto,\r\n" +
                        "CONVERT(DECIMAL(10,2) ,sum(dokp_wartoscBrutto - dokp_wartoscNetto)) vat,\r\n" +
                        "CONVERT(DECIMAL(10,2) ,sum(dokp_wartoscBrutto)) brutto  \r\n" +
                        "FROM nex_wyp_dokumentyPozycje \r\n" +
                        "INNER JOIN nex_wyp_dokumenty ON dokp_dokid = dok_id \r\n" +
                        "LEFT JOIN nex_wyp__sl_vat ON dokp_vatid = vat_id WHERE dokp_Material = '' AND dokp_dokid = @id \r\n" +
                        "GROUP BY dokp_vatid,vat_symbol,vat_stawka,vat_id";
                    DataTable pozycjeVATdt = new DataTable();
                    SqlCommand pozycjeVATCMD = new SqlCommand(pozycjeVAT, polaczenie);
                    pozycjeVATCMD.Parameters.AddWithValue("@id", dokumentID);
                    SqlDataAdapter pozycjeVATAda = new SqlDataAdapter(pozycjeVATCMD);
                    pozycjeVATAda.Fill(pozycjeVATdt);
                    pozycjeVATAda.Dispose();

                    foreach (DataRow vatRow in pozycjeVATdt.Rows)
                    {
                        XElement vatKwota = null;
                        XElement vatPodatek = null;

                        // Column 1 is vat_symbol. Removing the percent sign turns "23%" into "23".
                        // A symbol that matches none of the branches adds nothing to Fa.
                        string vatStawka = vatRow[1].ToString().Replace("%", "");

                        if (vatStawka == "23")
                        {
                            // The amounts are decimals turned into text under the current culture.
                            // Spaces are removed and a decimal comma becomes a dot, so 1234,50 is
                            // written as 1234.50. The same conversion is used for every amount and
                            // quantity below.
                            vatKwota = new XElement(ns_v + "P_13_1", vatRow["netto"].ToString().Replace(" ", "").Replace(",", "."));
                            vatPodatek = new XElement(ns_v + "P_14_1", vatRow["vat"].ToString().Replace(" ", "").Replace(",", "."));
                            Fa.Add(vatKwota, vatPodatek);
                        }
                        else if (vatStawka == "8")
                        {
                            vatKwota = new XElement(ns_v + "P_13_2", vatRow["netto"].ToString().Replace(" ", "").Replace(",", "."));
                            vatPodatek = new XElement(ns_v + "P_14_2", vatRow["vat"].ToString().Replace(" ", "").Replace(",", "."));
                            Fa.Add(vatKwota, vatPodatek);
                        }
                        else if (vatStawka == "5")
                        {
                            vatKwota = new XElement(ns_v + "P_13_3", vatRow["netto"].ToString().Replace(" ", "").Replace(",", "."));
                            vatPodatek = new XElement(ns_v + "P_14_3", vatRow["vat"].ToString().Replace(" ", "").Replace(",", "."));
                            Fa.Add(vatKwota, vatPodatek);
                        }
                        else if (vatStawka == "0")
                        {
                            // Zero-rate rows are split by the document's dok_vatRodzaj code: 1001
                            // goes to P_13_6_2, 1002 and 1004 go to P_13_6_3, and any other value
                            // goes to P_13_6_1. For the zero, ue, zw and np rates only the net
                            // amount is written, with no tax element.
                            if (faktury.Rows[0]["dok_vatRodzaj"].ToString() == "1001")
                            {
                                vatKwota = new XElement(ns_v + "P_13_6_2", vatRow["netto"].ToString().Replace(" ", "").Replace(",", "."));
                            }
                            else if (faktury.Rows[0]["dok_vatRodzaj"].ToString() == "1002" || faktury.Rows[0]["dok_vatRodzaj"].ToString() == "1004")
                            {
                                vatKwota = new XElement(ns_v + "P_13_6_3", vatRow["netto"].ToString().Replace(" ", "").Replace(",", "."));
                            }
                            else
                            {
                                vatKwota = new XElement(ns_v + "P_13_6_1", vatRow["netto"].ToString().Replace(" ", "").Replace(",", "."));

                            }
                            Fa.Add(vatKwota);
                        }
                        else if (vatStawka == "ue")
                        {
                            // The "ue" symbol goes to the same field as a zero rate with code
                            // 1001, so both end up in one P_13_6_2 element when they occur
                            // separately.
                            vatKwota = new XElement(ns_v + "P_13_6_2", vatRow["netto"].ToString().Replace(" ", "").Replace(",", "."));

                            Fa.Add(vatKwota);
                        }
                        else if (vatStawka == "zw")
                        {
                            vatKwota = new XElement(ns_v + "P_13_7", vatRow["netto"].ToString().Replace(" ", "").Replace(",", "."));
                            Fa.Add(vatKwota);
                        }
                        else if (vatStawka == "npo")
                        {
                            // np rows go to P_13_9 when dok_KsefNpo2 is true and to P_13_8
                            // otherwise. The line items use the same flag to choose "np II" or "np
                            // I".
                            if (faktury.Rows[0]["dok_KsefNpo2"].ToString().ToLower() == "true")
                            {
                                vatKwota = new XElement(ns_v + "P_13_9", vatRow["netto"].ToString().Replace(" ", "").Replace(",", "."));
                                Fa.Add(vatKwota);
                            }
                            else
                            {
                                vatKwota = new XElement(ns_v + "P_13_8", vatRow["netto"].ToString().Replace(" ", "").Replace(",", "."));
                                Fa.Add(vatKwota);
                            }

                            if (faktury.Rows[0]["dok_KsefNpoVAToo"].ToString().ToLower() == "true")
                            {
                                faTypFV = "1";
                            }
                        }
                    }
                }
                else
                {
                    // For FVM the header gross total, not a sum of lines, is the only amount
                    // written in this part of Fa.
                    Fa.Add(new XElement(ns_v + "P_13_11", faktury.Rows[0]["dok_wartoscBrutto"].ToString().Replace(" ", "").Replace(",", ".")));
                }

                // P_15 is the document's gross total for every document type. It is taken from the
                // header rather than added up from the summary rows.
                Fa.Add(new XElement(ns_v + "P_15", faktury.Rows[0]["dok_wartoscBrutto"].ToString().Replace(" ", "").Replace(",", ".")));

                XElement Zwolnienie = null;
                // When the exemption bit is set, P_19 is 1 and dok_podstZwVatText goes into P_19A,
                // P_19B or P_19C, depending on whether dok_podstZwVatCB starts with "1.", "2." or
                // "3.". Any other prefix leaves only P_19. Without the bit, the block holds just
                // P_19N.
                if (faktury.Rows[0]["dok_podstZwVatBit"].ToString().ToLower() == "true")
                {
                    Zwolnienie = new XElement(ns_v + "Zwolnienie",
                    new XElement(ns_v + "P_19", 1));

                    if (faktury.Rows[0]["dok_podstZwVatCB"].ToString().StartsWith("1."))
                    {
                        Zwolnienie.Add(new XElement(ns_v + "P_19A", faktury.Rows[0]["dok_podstZwVatText"].ToString()));
                    }
                    else if (faktury.Rows[0]["dok_podstZwVatCB"].ToString().StartsWith("2."))
                    {
                        Zwolnienie.Add(new XElement(ns_v + "P_19B", faktury.Rows[0]["dok_podstZwVatText"].ToString()));
                    }
                    else if (faktury.Rows[0]["dok_podstZwVatCB"].ToString().StartsWith("3."))
                    {
                        Zwolnienie.Add(new XElement(ns_v + "P_19C", faktury.Rows[0]["dok_podstZwVatText"].ToString()));
                    }
                }
                else
                {
                    Zwolnienie = new XElement(ns_v + "Zwolnienie",
                        new XElement(ns_v + "P_19N", 1));
                }

                string metodaKasowa = "";
                // A dok_MPP value of "1" gives "1" for P_18A. Any other value, including NULL,
                // gives "2".
                if (faktury.Rows[0]["dok_MPP"].ToString() == "1")
                {
                    metodaKasowa = "1";
                }
                else
                {
                    metodaKasowa = "2";
                }

                XElement pMarzy = null;
                // FVM gets PMarzy with P_PMarzy and P_PMarzy_3_1 both set to 1. Every other type
                // gets P_PMarzyN 1.
                if (faktury.Rows[0]["dok_mnem"].ToString() == "FVM")
                {
                    pMarzy = new XElement(ns_v + "PMarzy",
                        new XElement(ns_v + "P_PMarzy", 1),
                        new XElement(ns_v + "P_PMarzy_3_1", 1));
                }
                else
                {
                    pMarzy = new XElement(ns_v + "PMarzy",
                        new XElement(ns_v + "P_PMarzyN", 1));
                }
                // P_16, P_17 and P_23 are always 2 and P_22N is always 1. Only P_18, P_18A, the
                // exemption block and the margin block vary per document. The argument order is
                // the element order in the output.
                XElement Adnotacje = new XElement(ns_v + "Adnotacje",
                    new XElement(ns_v + "P_16", 2),
                    new XElement(ns_v + "P_17", 2),
                    new XElement(ns_v + "P_18", faTypFV),
                    new XElement(ns_v + "P_18A", metodaKasowa),
                    Zwolnienie,
                    new XElement(ns_v + "NoweSrodkiTransportu", new XElement(ns_v + "P_22N", 1)),
                    new XElement(ns_v + "P_23", 2),
                    pMarzy);

                Fa.Add(Adnotacje);

                // The mnemonic decides the invoice kind. FV and FVM are VAT, with FP added when
                // dok_DF is true. FVkr is a correction. FVp is VAT with FP always 1. Any other
                // mnemonic is logged as unsupported and stops generation with XMLgotowy false.
                if (faktury.Rows[0]["dok_mnem"].ToString() == "FV" || faktury.Rows[0]["dok_mnem"].ToString() == "FVM")
                {
                    Fa.Add(new XElement(ns_v + "RodzajFaktury", "VAT"));

                    if (faktury.Rows[0]["dok_DF"].ToString().ToLower() == "true")
                    {
                        Fa.Add(new XElement(ns_v + "FP", "1"));
                    }
                }
                else if (faktury.Rows[0]["dok_mnem"].ToString() == "FVkr")
                {
                    Fa.Add(new XElement(ns_v + "RodzajFaktury", "KOR"));

                    if (faktury.Rows[0]["dok_KsefPrzyczynaKorekty"].ToString() != "")
                    {
                        Fa.Add(new XElement(ns_v + "PrzyczynaKorekty", faktury.Rows[0]["dok_KsefPrzyczynaKorekty"].ToString()));
                    }

                    // TypKorekty is always written as 2, after the optional PrzyczynaKorekty,
                    // which appears only when the reason is not empty.
                    Fa.Add(new XElement(ns_v + "TypKorekty", "2"));
                    if (polaczenie.State != System.Data.ConnectionState.Open)
                    {
                        polaczenie.Open();
                    }

                    // Reads the corrected invoice's number as stored on the correction, its KSeF
                    // number through a left join on dok_doDokId (empty when there is none), and
                    // its issue date and id through a second self join aliased zrodlo.
                    msAda = new SqlDataAdapter(new SqlCommand("", polaczenie)
                    {
                        CommandText = "select korekta.dok_doDokNrPelny,isnull(dokks_NrKsef,'') dokks_NrKsef,zrodlo.dok_dataWystawienia,zrodlo.dok_id from nex_wyp_dokumenty korekta\r\nleft join nex_wyp_dokumentyKsef on dok_doDokId = dokks_IdDok\r\nleft join nex_wyp_dokumenty zrodlo on korekta.dok_doDokId = zrodlo.dok_id\t\r\nwhere korekta.dok_id=@id",
                        Parameters = { new SqlParameter("@id", dokumentID) }
                    });
                    DataTable korekta = new DataTable();
                    msAda.Fill(korekta);
                    msAda.Dispose();

                    bool invoiceFARRW = false;

                    // When the corrected invoice has no KSeF number, NrKSeFN 1 is written.
                    // Otherwise NrKSeF 1 and the number are written, and invoiceFARRW becomes
                    // true. Either midnight suffix is stripped from the issue date, which is not
                    // cast to date in this query.
                    if (korekta.Rows[0]["dokks_NrKsef"].ToString() == "")
                    {
                        XElement DaneFaKorygowanej = new XElement(ns_v + "DaneFaKorygowanej",
                        new XElement(ns_v + "DataWystFaKorygowanej", korekta.Rows[0]["dok_dataWystawienia"].ToString().Replace(" 00:00:00.000", "").Replace(" 00:00:00", "")),
                        new XElement(ns_v + "NrFaKorygowanej", korekta.Rows[0]["dok_doDokNrPelny"].ToString()),
                        new XElement(ns_v + "NrKSeFN", 1));

                        Fa.Add(DaneFaKorygowanej);

                        invoiceFARRW = false;
                    }
                    else
                    {
                        XElement DaneFaKorygowanej = new XElement(ns_v + "DaneFaKorygowanej",
                        new XElement(ns_v + "DataWystFaKorygowanej", korekta.Rows[0]["dok_dataWystawienia"].ToString().Replace(" 00:00:00.000", "").Replace(" 00:00:00", "")),
                        new XElement(ns_v + "NrFaKorygowanej", korekta.Rows[0]["dok_doDokNrPelny"].ToString()),
                        new XElement(ns_v + "NrKSeF", 1),
                        new XElement(ns_v + "NrKSeFFaKorygowanej", korekta.Rows[0]["dokks_NrKsef"].ToString()));

                        Fa.Add(DaneFaKorygowanej);

                        invoiceFARRW = true;
                    }

                    // Podmiot2K is attempted only for a correction of an invoice that has a KSeF
                    // number and whose dok_zmianaDanychKhKorekta flag is true. PobierzXMLzBazy is
                    // called with the corrected invoice's id, and the code then looks for
                    // FolderTempKsef\<id>.xml. If that file is absent, the step is skipped.
                    if (invoiceFARRW && faktury.Rows[0]["dok_zmianaDanychKhKorekta"].ToString().ToLower() == "true")
                    {
                        PobierzXMLzBazy(korekta.Rows[0]["dok_id"].ToString());
                        if (File.Exists(FolderTempKsef + "\\" + korekta.Rows[0]["dok_id"].ToString() + ".xml"))
                        {
                            try
                            {
                                // Reads the default namespace from the corrected invoice's own
                                // file. First throws when Fa, Podmiot2 or its DaneIdentyfikacyjne
                                // is missing; the empty outer catch then swallows the exception,
                                // and generation continues without Podmiot2K.
                                XDocument fakt = XDocument.Load(FolderTempKsef + "\\" + korekta.Rows[0]["dok_id"].ToString() + ".xml");
                                XNamespace ns = fakt.Root.GetDefaultNamespace();
                                XElement fakt_Fa = fakt.Descendants(ns + "Fa").First();
                                XElement fakt_Podmiot2 = fakt.Descendants(ns + "Podmiot2").First();
                                XElement fakt_Podmiot2_DaneIdentyfikacyjne = fakt_Podmiot2.Descendants(ns + "DaneIdentyfikacyjne").First();
                                // A Podmiot2K is possible only when the corrected invoice's buyer
                                // was identified by NIP. Otherwise generation stops, logging an
                                // error and the advice to correct the document to zero, and
                                // XMLgotowy stays false.
                                if (fakt_Podmiot2_DaneIdentyfikacyjne.Elements(ns + "NIP").Any())
                                {
                                    string nazwaFaktura = fakt_Podmiot2_DaneIdentyfikacyjne.Element(ns + "Nazwa").Value;
                                    string nipFaktura = fakt_Podmiot2_DaneIdentyfikacyjne.Element(ns + "NIP").Value;
                                    XElement fakt_Podmiot2_Adres = fakt_Podmiot2.Descendants(ns + "Adres").First();
                                    string kodKrajuFaktura = fakt_Podmiot2_Adres.Element(ns + "KodKraju").Value;
                                    string adresL1Faktura = fakt_Podmiot2_Adres.Element(ns + "AdresL1").Value;
                                    string adresL2Faktura = fakt_Podmiot2_Adres.Element(ns + "AdresL2").Value;
                                    // Podmiot2K is added only when the new buyer text is known,
                                    // differs from the old Podmiot2 text, and the cleaned NIP is
                                    // unchanged. It carries the old name and address with country
                                    // PL. Example: same NIP 1234567890, old AdresL1 "A 1", new "B
                                    // 2" adds Podmiot2K holding "A 1". Changed contact data alone
                                    // also counts as a difference.
                                    if (podmiot2Tekst != "" && podmiot2Tekst != fakt_Podmiot2.Value.ToString() && nabywcaNIP != "" && nabywcaNIP == nipFaktura)
                                    {
                                        XElement Podmiot2K = new XElement(ns_v + "Podmiot2K",
                                            new XElement(ns_v + "DaneIdentyfikacyjne",
                                                new XElement(ns_v + "NIP", nipFaktura),
                                                new XElement(ns_v + "Nazwa", nazwaFaktura)
                                            ),
                                            new XElement(ns_v + "Adres",
                                                new XElement(ns_v + "KodKraju", "PL"),
                                                new XElement(ns_v + "AdresL1", adresL1Faktura),
                                                new XElement(ns_v + "AdresL2", adresL2Faktura)
                                            ));

                                        Fa.Add(Podmiot2K);
                                    }
                                }
                                else
                                {
                                    AppendLogError("Nabywca bez numeru NIP, korekta adresu niemożliwa");
                                    AppendLog("Skoryguj dokument do zera i wystaw ponownie");
                                    return;
                                }

                                try
                                {
                                    // The temporary copy of the corrected invoice is deleted once
                                    // it has been read, and a failed delete is ignored.
                                    File.Delete(FolderTempKsef + "\\" + korekta.Rows[0]["dok_id"].ToString() + ".xml");
                                }
                                catch
                                {
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                }
                else if (faktury.Rows[0]["dok_mnem"].ToString() == "FVp")
                {
                    Fa.Add(new XElement(ns_v + "RodzajFaktury", "VAT"));
                    Fa.Add(new XElement(ns_v + "FP", "1"));
                }
                else
                {
                    AppendLogError("Typ dokumentu " + faktury.Rows[0]["dok_mnem"].ToString() + " nie jest obsługiwany w KSeF");
                    return;
                }

                if (polaczenie.State != System.Data.ConnectionState.Open)
                {
                    polaczenie.Open();
                }
                // When this setting is "T", each line description longer than one character
                // becomes a DodatkowyOpis with key "Opis nasz", tied to its line number. These
                // entries are added to Fa before the FaWiersz elements.
                string pozyczjeZrodloS = "";
                SqlDataReader pozyczjeZrodloReader = (new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2006", polaczenie)).ExecuteReader();
                if (pozyczjeZrodloReader != null)
                {
                    while (pozyczjeZrodloReader.Read())
                    {
                        pozyczjeZrodloS = pozyczjeZrodloReader.GetString(0);
                    }
                    pozyczjeZrodloReader.Close();
                }

                if (pozyczjeZrodloS == "T")
                {
                    msAda = new SqlDataAdapter(new SqlCommand("", polaczenie)
                    { CommandText = "select dokp_lp,dokp_opisNasz\r\nfrom nex_wyp_dokumentyPozycje\r\nwhere dokp_Material='' and len(dokp_opisNasz)>1 and dokp_dokid=@id",
                      Parameters = { new SqlParameter("@id", dokumentID) } });
                    DataTable pozycjeOpis = new DataTable();
                    msAda.Fill(pozycjeOpis);
                    msAda.Dispose();

                    if (pozycjeOpis != null && pozycjeOpis.Rows.Count > 0)
                    {
                        foreach (DataRow pozycjROW in pozycjeOpis.Rows)
                        {
                            // The description is trimmed, joined onto one line and cut to 256
                            // characters, so a 300-character description keeps its first 256.
                            string opis = pozycjROW[1].ToString().Trim().Replace("\r\n", " ").Replace("\n", " ");
                            if (opis.Length > 256)
                            {
                                opis = opis.Substring(0, 256);
                            }
                            XElement DodatkowyOpis = new XElement(ns_v + "DodatkowyOpis",
                               new XElement(ns_v + "NrWiersza", pozycjROW[0].ToString()),
                               new XElement(ns_v + "Klucz", "Opis nasz"),
                               new XElement(ns_v + "Wartosc", opis));

                            Fa.Add(DodatkowyOpis);
                        }
                    }
                }



                if (polaczenie.State != System.Data.ConnectionState.Open)
                {
                    polaczenie.Open();
                }

                // In the line query, a missing unit defaults to "szt.", a missing symbol or
                // barcode to an empty string, and a missing GTU to 0. Quantities keep three
                // decimals and amounts two. Rows with a non-empty dokp_Material are excluded, as
                // in the VAT summary.
                msAda = new SqlDataAdapter(new SqlCommand("", polaczenie)
                {
                    CommandText = "select dokp_lp,isnull(tw_symbol,'') tw_symbol,dokp_Nazwa,\r\n" +
                 "isnull(tw_kodKreskowy1,'') tw_kodKreskowy1,isnull(tw_jm,'szt.') tw_jm,\r\nCONVERT(DECIMAL(10,3), dokp_ilosc) dokp_ilosc,\r\nCONVERT(DECIMAL(10,2), dokp_cenaNettoPo) dokp_cenaNettoPo,\r\nCONVERT(DECIMAL(10,2), dokp_cenaBruttoPo) dokp_cenaBruttoPo,\r\nCONVERT(DECIMAL(10,2), dokp_wartoscNetto) dokp_wartoscNetto,\r\nCONVERT(DECIMAL(10,2), dokp_wartoscBrutto) dokp_wartoscBrutto,\r\nvat_symbol,isnull(tw_GTU,0) tw_GTU\r\nfrom nex_wyp_dokumentyPozycje\r\nleft join nex_wyp__towary on tw_id=dokp_twid\r\nleft join nex_wyp__sl_vat on vat_id=dokp_vatid\r\nwhere dokp_Material='' and dokp_dokid=@id",
                    Parameters = { new SqlParameter("@id", dokumentID) }
                });
                DataTable pozycje = new DataTable();
                msAda.Fill(pozycje);
                msAda.Dispose();

                // FV, FVp and FVM need at least one line, while FVkr passes even with none, so a
                // correction without lines is still written. Other mnemonics have already returned
                // earlier.
                if ((faktury.Rows[0]["dok_mnem"].ToString() == "FV" && pozycje.Rows.Count > 0) || (faktury.Rows[0]["dok_mnem"].ToString() == "FVp" && pozycje.Rows.Count > 0) || (faktury.Rows[0]["dok_mnem"].ToString() == "FVM" && pozycje.Rows.Count > 0) || faktury.Rows[0]["dok_mnem"].ToString() == "FVkr")
                {
                    foreach (DataRow ROW in pozycje.Rows)
                    {
                        XElement fawierszEAN = null;
                        // GTIN is added only when the product has a first barcode. A null element
                        // passed to the FaWiersz constructor is ignored.
                        if (ROW["tw_kodKreskowy1"].ToString() != "")
                        {
                            fawierszEAN = new XElement(ns_v + "GTIN", ROW["tw_kodKreskowy1"].ToString());
                        }

                        XElement fawierszGTU = null;
                        // A GTU number is padded to two digits and prefixed, so 5 becomes GTU_05
                        // and 12 stays GTU_12. A value of 0, the query's default, adds nothing.
                        if (ROW["tw_GTU"].ToString() != "0")
                        {
                            fawierszGTU = new XElement(ns_v + "GTU", "GTU_" + ROW["tw_GTU"].ToString().PadLeft(2, '0'));
                        }

                        if (polaczenie.State != System.Data.ConnectionState.Open)
                        {
                            polaczenie.Open();
                        }
                        string wyswietlanieSymbolu = "";
                        // This setting and the one read further down are queried inside the loop,
                        // once for each line, although their values do not depend on the row.
                        SqlDataReader wyswietlanieSymboluReader = (new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2001", polaczenie)).ExecuteReader();
                        if (wyswietlanieSymboluReader != null)
                        {
                            while (wyswietlanieSymboluReader.Read())
                            {
                                wyswietlanieSymbolu = wyswietlanieSymboluReader.GetString(0);
                            }
                            wyswietlanieSymboluReader.Close();
                        }

                        XElement fawierszUwagi = null;
                        // The product symbol becomes Indeks only when it is not empty, the setting
                        // is "T", and the document is not FVM.
                        if (ROW["tw_symbol"].ToString() != "" && wyswietlanieSymbolu == "T" && faktury.Rows[0]["dok_mnem"].ToString() != "FVM")
                        {
                            fawierszUwagi = new XElement(ns_v + "Indeks", ROW["tw_symbol"].ToString());
                        }

                        XElement fawierszVat = null;

                        // Per-line rates follow the summary rules. 23, 8 and 5 are written as
                        // numbers. A zero rate becomes "0 WDT", "0 EX" or "0 KR" according to
                        // dok_vatRodzaj, ue becomes "0 WDT", zw stays "zw", and np becomes "np II"
                        // or "np I". FVM lines and unmatched symbols get no P_12.
                        if (faktury.Rows[0]["dok_mnem"].ToString() != "FVM")
                        {
                            string vatStawka = ROW["vat_symbol"].ToString().Replace("%", "");

                            if (vatStawka == "23")
                            {
                                fawierszVat = new XElement(ns_v + "P_12", "23");
                            }
                            else if (vatStawka == "8")
                            {
                                fawierszVat = new XElement(ns_v + "P_12", "8");
                            }
                            else if (vatStawka == "5")
                            {
                                fawierszVat = new XElement(ns_v + "P_12", "5");
                            }
                            else if (vatStawka == "0")
                            {
                                if (faktury.Rows[0]["dok_vatRodzaj"].ToString() == "1001")
                                {
                                    fawierszVat = new XElement(ns_v + "P_12", "0 WDT");
                                }
                                else if (faktury.Rows[0]["dok_vatRodzaj"].ToString() == "1002" || faktury.Rows[0]["dok_vatRodzaj"].ToString() == "1004")
                                {
                                    fawierszVat = new XElement(ns_v + "P_12", "0 EX");
                                }
                                else
                                {
                                    fawierszVat = new XElement(ns_v + "P_12", "0 KR");
                                }
                            }
                            else if (vatStawka == "ue")
                            {
                                fawierszVat = new XElement(ns_v + "P_12", "0 WDT");
                            }
                            else if (vatStawka == "zw")
                            {
                                fawierszVat = new XElement(ns_v + "P_12", "zw");
                            }
                            else if (vatStawka == "npo")
                            {
                                if (faktury.Rows[0]["dok_KsefNpo2"].ToString().ToLower() == "true")
                                {
                                    fawierszVat = new XElement(ns_v + "P_12", "np II");
                                }
                                else
                                {
                                    fawierszVat = new XElement(ns_v + "P_12", "np I");
                                }
                            }
                        }

                        string miaraNazwaE = "";
                        SqlDataReader miaraReader = (new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2012", polaczenie)).ExecuteReader();
                        if (miaraReader != null)
                        {
                            while (miaraReader.Read())
                            {
                                miaraNazwaE = miaraReader.GetString(0);
                            }
                            miaraReader.Close();
                        }

                        // When this setting is "T", each line carries both the net and gross unit
                        // price and value. Otherwise dok_odNetto chooses either the net-only
                        // fields P_9A and P_11 or the gross-only fields P_9B and P_11A. The child
                        // order inside each FaWiersz is fixed by the argument order.
                        if (miaraNazwaE == "T")
                        {
                            XElement fawiersz = new XElement(ns_v + "FaWiersz",
                            new XElement(ns_v + "NrWierszaFa", ROW["dokp_lp"].ToString()),
                            new XElement(ns_v + "P_7", ROW["dokp_Nazwa"].ToString()),
                            fawierszUwagi,
                            fawierszEAN,
                            new XElement(ns_v + "P_8A", ROW["tw_jm"].ToString()),
                            new XElement(ns_v + "P_8B", ROW["dokp_ilosc"].ToString().Replace(" ", "").Replace(",", ".")),
                            new XElement(ns_v + "P_9A", ROW["dokp_cenaNettoPo"].ToString().Replace(" ", "").Replace(",", ".")),
                            new XElement(ns_v + "P_9B", ROW["dokp_cenaBruttoPo"].ToString().Replace(" ", "").Replace(",", ".")),
                            new XElement(ns_v + "P_11", ROW["dokp_wartoscNetto"].ToString().Replace(" ", "").Replace(",", ".")),
                            new XElement(ns_v + "P_11A", ROW["dokp_wartoscBrutto"].ToString().Replace(" ", "").Replace(",", ".")),
                            fawierszVat,
                            fawierszGTU);

                            Fa.Add(fawiersz);
                        }
                        else
                        {
                            if (faktury.Rows[0]["dok_odNetto"].ToString().Trim().ToLower() == "true")
                            {
                                XElement fawiersz = new XElement(ns_v + "FaWiersz",
                                new XElement(ns_v + "NrWierszaFa", ROW["dokp_lp"].ToString()),
                                new XElement(ns_v + "P_7", ROW["dokp_Nazwa"].ToString()),
                                fawierszUwagi,
                                fawierszEAN,
                                new XElement(ns_v + "P_8A", ROW["tw_jm"].ToString()),
                                new XElement(ns_v + "P_8B", ROW["dokp_ilosc"].ToString().Replace(" ", "").Replace(",", ".")),
                                new XElement(ns_v + "P_9A", ROW["dokp_cenaNettoPo"].ToString().Replace(" ", "").Replace(",", ".")),
                                new XElement(ns_v + "P_11", ROW["dokp_wartoscNetto"].ToString().Replace(" ", "").Replace(",", ".")),
                                fawierszVat,
                                fawierszGTU);

                                Fa.Add(fawiersz);
                            }
                            else
                            {
                                XElement fawiersz = new XElement(ns_v + "FaWiersz",
                                new XElement(ns_v + "NrWierszaFa", ROW["dokp_lp"].ToString()),
                                new XElement(ns_v + "P_7", ROW["dokp_Nazwa"].ToString()),
                                fawierszUwagi,
                                fawierszEAN,
                                new XElement(ns_v + "P_8A", ROW["tw_jm"].ToString()),
                                new XElement(ns_v + "P_8B", ROW["dokp_ilosc"].ToString().Replace(" ", "").Replace(",", ".")),
                                new XElement(ns_v + "P_9B", ROW["dokp_cenaBruttoPo"].ToString().Replace(" ", "").Replace(",", ".")),
                                new XElement(ns_v + "P_11A", ROW["dokp_wartoscBrutto"].ToString().Replace(" ", "").Replace(",", ".")),
                                fawierszVat,
                                fawierszGTU);

                                Fa.Add(fawiersz);
                            }
                        }
                    }
                }
                else
                {
                    // Reached for FV, FVp or FVM without lines. The message is logged as ordinary
                    // information, and XMLgotowy stays false.
                    AppendLog("Dokument musi zawierać przynajmniej jedną pozycję");
                    return;
                }

                if (polaczenie.State != System.Data.ConnectionState.Open)
                {
                    polaczenie.Open();
                }

                // For an FVp, the settlement sums and payment rows are read from the document
                // referenced by dok_doDokId rather than from the document itself.
                string plId = dokumentID;
                if (faktury.Rows[0]["dok_mnem"].ToString() == "FVp")
                {
                    plId = faktury.Rows[0]["dok_doDokId"].ToString();
                }

                decimal plus = 0;
                decimal minus = 0;
                decimal doZaplaty = 0;

                // Returns the signed sum of settlements (ro_splata times ro_kierunek), the gross
                // value minus that sum, and the gross value itself. Because of the left join, a
                // document without settlements returns a sum of 0 and a remainder equal to the
                // gross value. Grouping by dok_id yields at most one row.
                SqlCommand suma = new SqlCommand("", polaczenie)
                {
                    CommandText = "SELECT isnull(sum(ro_splata * ro_kierunek), 0) suma,isnull((dok_wartoscBrutto - isnull(sum(ro_splata * ro_kierunek), 0)), 0) zostalo,dok_wartoscBrutto FROM nex_wyp_dokumenty \r\n" +
                                    "LEFT JOIN nex_wyp_rozliczenia ON dok_id = ro_dokid WHERE dok_id = @id GROUP BY dok_id,dok_wartoscBrutto"
                };
                suma.Parameters.AddWithValue("@id", plId);

                // plus, minus and doZaplaty keep 0 when the document row is missing, and that case
                // then falls into the fully paid branch with no matching settlements.
                SqlDataReader sumaReader = suma.ExecuteReader();
                if (sumaReader != null)
                {
                    while (sumaReader.Read())
                    {
                        plus = sumaReader.GetDecimal(0);
                        minus = sumaReader.GetDecimal(1);
                        doZaplaty = sumaReader.GetDecimal(2);
                    }
                    sumaReader.NextResult();
                }
                sumaReader.Close();

                string numerKonta = "";

                if (polaczenie.State != System.Data.ConnectionState.Open)
                {
                    polaczenie.Open();
                }
                // The seller's bank number is read with GetString, which throws on NULL and sends
                // control to the outer catch. Spaces and hyphens are removed later, where NrRB is
                // written.
                SqlDataReader khReader = (new SqlCommand("", polaczenie) { CommandText = "select kh_bankNumer from nex_wyp__kontrahenci where kh_id=0" }).ExecuteReader();
                if (khReader != null)
                {
                    while (khReader.Read())
                    {
                        numerKonta = khReader.GetString(0);
                    }
                    khReader.NextResult();
                }
                khReader.Close();

                // Lists the payments used for the paid and partial entries. Only rows with ro_typ
                // above 0 and a type name not ending in MPP are included, ordered by date, type
                // and number. The name "Karta" is widened to "Karta płatnicza", and the date is
                // cut to the first ten characters of style 120, which is yyyy-mm-dd.
                SqlCommand rozliczenia = new SqlCommand("", polaczenie)
                {
                    CommandText = @"SELECT ro_zadatek Zadatek,ro_typ2,ro_id,
                    CASE WHEN ro_typnazwa LIKE 'Karta' THEN 'Karta płatnicza' ELSE ro_typnazwa END Nazwa,
                    LEFT(CONVERT(VARCHAR, ro_data, 120), 10) Data,
                    ro_tytulem Tytulem,CONVERT(DECIMAL(10,2),ro_splata * ro_kierunek) Wartosc FROM nex_wyp_rozliczenia WHERE ro_dokid=@id AND ro_typ > 0 and ro_typNazwa not like '%MPP'
                    ORDER BY data,ro_typ,ro_nr"
                };
                rozliczenia.Parameters.AddWithValue("@id", plId);
                SqlDataAdapter msAdaROZL = new SqlDataAdapter(rozliczenia);
                DataTable Rozliczenai = new DataTable();
                msAdaROZL.Fill(Rozliczenai);
                msAdaROZL.Dispose();

                // The document's payment form, passed through FormaPlatnosciDoKsef, is used in the
                // unpaid and partly paid cases. Each listed payment maps its own type name through
                // the same method.
                string plForma = FormaPlatnosciDoKsef(faktury.Rows[0]["dok_zaplaconoForma"].ToString());

                XElement Platnosc = null;
                // Cases for a gross value of 100. With nothing paid, plus is 0 and minus is 100,
                // so the term, form and bank account are written. When fully paid, minus is 0 and
                // plus is 100: one payment row writes Zaplacono with its date and form, and
                // several rows write ZnacznikZaplatyCzesciowej 2 with each payment. With 40 paid,
                // plus is 40 and minus is 60, which is handled below.
                if (minus > 0 && minus == doZaplaty) //zostało do zapłaty równe dokBrutto czyli nic nie zapłacone
                {
                    Platnosc = new XElement(ns_v + "Platnosc",
                        new XElement(ns_v + "TerminPlatnosci", new XElement(ns_v + "Termin", faktury.Rows[0]["dok_zaplaconoPrzelewTermin"].ToString().Replace(" 00:00:00", ""))),
                        new XElement(ns_v + "FormaPlatnosci", plForma),
                        new XElement(ns_v + "RachunekBankowy",
                        new XElement(ns_v + "NrRB", numerKonta.Replace(" ", "").Replace("-", "")))
                    );
                }
                else if (minus == 0 && plus == doZaplaty) //wszystko zapłacone
                {
                    // When the fully paid case has no payment rows, for example because every
                    // settlement has ro_typ 0 or a name ending in MPP, Platnosc stays null.
                    if (Rozliczenai != null && Rozliczenai.Rows.Count == 1)
                    {
                        Platnosc = new XElement(ns_v + "Platnosc",
                            new XElement(ns_v + "Zaplacono", 1),
                            new XElement(ns_v + "DataZaplaty", Rozliczenai.Rows[0]["Data"].ToString().Replace(" 00:00:00", "")),
                            new XElement(ns_v + "FormaPlatnosci", FormaPlatnosciDoKsef(Rozliczenai.Rows[0]["Nazwa"].ToString())));
                    }
                    else if (Rozliczenai != null && Rozliczenai.Rows.Count > 1)
                    {
                        Platnosc = new XElement(ns_v + "Platnosc",
                        new XElement(ns_v + "ZnacznikZaplatyCzesciowej", 2));

                        foreach (DataRow wiersz in Rozliczenai.Rows)
                        {
                            XElement czesciowa = new XElement(ns_v + "ZaplataCzesciowa",
                                new XElement(ns_v + "KwotaZaplatyCzesciowej", wiersz["Wartosc"].ToString().Replace(" ", "").Replace(",", ".")),
                                new XElement(ns_v + "DataZaplatyCzesciowej", wiersz["Data"].ToString().Replace(" 00:00:00", "")),
                                new XElement(ns_v + "FormaPlatnosci", FormaPlatnosciDoKsef(wiersz["Nazwa"].ToString())));
                            Platnosc.Add(czesciowa);
                        }
                    }

                }
                else
                {
                    // A part payment writes marker 1, then each payment row, then the term, form
                    // and bank account. Any other combination, such as paying 120 on 100, which
                    // gives minus -20, leaves Platnosc null.
                    if (minus > 0 && plus > 0)
                    {
                        Platnosc = new XElement(ns_v + "Platnosc",
                            new XElement(ns_v + "ZnacznikZaplatyCzesciowej", 1));

                        foreach (DataRow wiersz in Rozliczenai.Rows)
                        {
                            XElement czesciowa = new XElement(ns_v + "ZaplataCzesciowa",
                                new XElement(ns_v + "KwotaZaplatyCzesciowej", wiersz["Wartosc"].ToString().Replace(" ", "").Replace(",", ".")),
                                new XElement(ns_v + "DataZaplatyCzesciowej", wiersz["Data"].ToString().Replace(" 00:00:00", "")),
                                new XElement(ns_v + "FormaPlatnosci", FormaPlatnosciDoKsef(wiersz["Nazwa"].ToString())));
                            Platnosc.Add(czesciowa);
                        }

                        Platnosc.Add(new XElement(ns_v + "TerminPlatnosci", new XElement(ns_v + "Termin", faktury.Rows[0]["dok_zaplaconoPrzelewTermin"].ToString().Replace(" 00:00:00", ""))));
                        Platnosc.Add(new XElement(ns_v + "FormaPlatnosci", plForma));
                        Platnosc.Add(new XElement(ns_v + "RachunekBankowy", new XElement(ns_v + "NrRB", numerKonta.Replace(" ", "").Replace("-", ""))));
                    }
                }
                // A null Platnosc adds nothing, so Fa then ends with its line items.
                Fa.Add(Platnosc);

                // Fa is appended to the root only now, after all its children are in place, so it
                // follows every Podmiot element in the file.
                faktura.Root.Add(Fa);

                XElement Rejestry = null;

                // A BDO number on the seller row is placed in Rejestry inside Stopka, and Rejestry
                // is left null when the number is empty.
                if (firma.Rows[0]["kh_bdo"].ToString() != "")
                {
                    Rejestry = new XElement(ns_v + "Rejestry", new XElement(ns_v + "BDO", firma.Rows[0]["kh_bdo"].ToString()));
                }

                if (polaczenie.State != System.Data.ConnectionState.Open)
                {
                    polaczenie.Open();
                }

                string stopka1opis = "";
                SqlDataReader stopka1Reader = (new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2002", polaczenie)).ExecuteReader();
                if (stopka1Reader != null)
                {
                    while (stopka1Reader.Read())
                    {
                        stopka1opis = stopka1Reader.GetString(0);
                    }
                    stopka1Reader.Close();
                }

                // stopki holds one entry for each note column, with null standing for an empty
                // note, so the indexes used below stay at 0 and 1. A null entry adds nothing to
                // Stopka.
                List<XElement> stopki = new List<XElement>();
                if (stopka1opis == "T")
                {
                    msAda = new SqlDataAdapter(new SqlCommand("", polaczenie)
                    {
                        CommandText = "select dok_uwagi,dok_uwagiZlecenie from nex_wyp_dokumenty where dok_id=@id",
                        Parameters = { new SqlParameter("@id", dokumentID) }
                    });
                    DataTable stopka1tab = new DataTable();
                    msAda.Fill(stopka1tab);
                    msAda.Dispose();

                    if (stopka1tab != null && stopka1tab.Rows.Count > 0)
                    {
                        if (stopka1tab.Rows[0][0].ToString() != "")
                        {
                            // Each non-empty note, dok_uwagi first and then dok_uwagiZlecenie,
                            // becomes a separate Informacje element holding StopkaFaktury.
                            XElement stopka1 = new XElement(ns_v + "Informacje", new XElement(ns_v + "StopkaFaktury", stopka1tab.Rows[0][0].ToString()));
                            stopki.Add(stopka1);
                        }
                        else
                        {
                            stopki.Add(null);
                        }

                        if (stopka1tab.Rows[0][1].ToString() != "")
                        {
                            XElement stopka1 = new XElement(ns_v + "Informacje", new XElement(ns_v + "StopkaFaktury", stopka1tab.Rows[0][1].ToString()));
                            stopki.Add(stopka1);
                        }
                        else
                        {
                            stopki.Add(null);
                        }
                    }
                }
                else
                {
                    stopki.Add(null);
                    stopki.Add(null);
                }

                if (Rejestry != null || stopki.Count > 0)
                {

                    // Stopka lists the two notes before Rejestry. Null children are skipped, so
                    // only the filled parts appear.
                    XElement Stopka = new XElement(ns_v + "Stopka",
                               stopki[0],
                               stopki[1],
                               Rejestry
                               );

                    faktura.Root.Add(Stopka);
                }

                // Writes UTF-8 without a byte order mark to FolderTempKsef\<id>.xml, replacing any
                // earlier file for the same id. XMLgotowy is set only after Save has returned.
                using (XmlTextWriter writer = new XmlTextWriter(FolderTempKsef + "\\" + dokumentID + ".xml", new UTF8Encoding(false)))
                {
                    faktura.Save(writer);
                    XMLgotowy = true;
                    AppendLog("Wygenerowano plik XML");
                }

                try
                {
                    // The validator receives the file path and the application base directory. A
                    // non-empty result is logged as XML errors and clears XMLgotowy. An exception
                    // thrown during validation is ignored, which leaves XMLgotowy true and the
                    // file in place.
                    string walidacjaFaktury = KSeFValidator.WalidujFaktureKSeF(FolderTempKsef + "\\" + dokumentID + ".xml", AppDomain.CurrentDomain.BaseDirectory);
                    if (walidacjaFaktury != null && walidacjaFaktury != "")
                    {
                        AppendLogError("Błędy XML:\n" + walidacjaFaktury);
                        XMLgotowy = false;
                    }
                    else
                    {
                        AppendLog("Nie znaleziono błędów XML.");
                    }
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                // Any exception from a query, a missing row or writing the file ends here. The
                // message is logged and XMLgotowy is cleared, so callers see the same flag as
                // after an early return.
                AppendLog("Błąd generowanie pliku XML: " + ex.Message);
                XMLgotowy = false;
            }
        }
    }
    
}
