/*
 * Fills the invoice form from an XML invoice file and its companion text files in a temp folder,
 * and adds helpers used around that import. DekoderPlikuKSeF loads <name>.xml and resolves its
 * namespace. For the VAT and KOR kinds it copies seller, dates, payment, bank account and footers
 * into controls, and calls SprawdzKontrahentaKSeF to find or create the seller row in
 * nex_wyp__kontrahenci inside one transaction. Line items come from <name>_pozycje.txt, one
 * semicolon-separated line per item, added through dodajTowarRowsAdd with wczytuje set and
 * followed by one podsumowanie call. GroupPositions, with BuildGroupKey and ToDecimal, merges
 * DataTable rows that agree on a fixed key column set by summing their amount columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;



namespace Program
{
    public partial class fv : Form
    {
        /// <summary>
        /// Imports &lt;FolderTempKsef&gt;/&lt;LosowaNazwaPliku&gt;.xml into the form and returns
        /// silently when that file is absent. The companion files share the base name and differ
        /// only in suffix: .txt carries the number kept in NumerKSeF, a bool and, for corrections,
        /// two more values, and _pozycje.txt carries the items. An exception not caught by an inner
        /// handler ends the import at the outer catch, and controls already filled keep their new
        /// values.
        /// </summary>
        private void DekoderPlikuKSeF(string FolderTempKsef, string LosowaNazwaPliku)
        {
            if (File.Exists(Path.Combine(FolderTempKsef, LosowaNazwaPliku + ".xml")))
            {
                try
                {
                    // Malformed XML makes Load throw, and the outer catch shows the exception
                    // text.
                    XDocument xDoc = XDocument.Load(Path.Combine(FolderTempKsef, LosowaNazwaPliku + ".xml"));

                    // Detect namespace
                    XNamespace xmlns = xDoc.Root.GetDefaultNamespace();
                    // The namespace is tried in order: the default namespace, then the ns2 prefix,
                    // then ns3. An unbound ns2 returns null, which also differs from the expected
                    // URI, so ns3 is tried next. If ns3 is unbound too, xmlns is null and the
                    // expected URI is used. A bound ns3 with any other URI is kept as it is.
                    if (xmlns != "http://crd.gov.pl/wzor/2025/06/25/13775/")
                    {
                        xmlns = xDoc.Root.GetNamespaceOfPrefix("ns2");
                        if (xmlns != "http://crd.gov.pl/wzor/2025/06/25/13775/")
                            xmlns = xDoc.Root.GetNamespaceOfPrefix("ns3");
                    }
                    if (xmlns == null)
                        xmlns = "http://crd.gov.pl/wzor/2025/06/25/13775/";

                    // Only the first Fa element is read. First throws when there is none, which
                    // ends the import at the outer catch.
                    XElement Fakturka = xDoc.Descendants(xmlns + "Fa").First();

                    // The kind must be exactly "VAT" here, while the correction branch compares
                    // the upper-cased value with "KOR", so "kor" reaches that branch but "vat"
                    // gets the unsupported message. Without RodzajFaktury, Element returns null
                    // and reading Value throws.
                    if (Fakturka.Element(xmlns + "RodzajFaktury").Value == "VAT")
                    {
                        // The seller is taken from the first DaneIdentyfikacyjne under the first
                        // Podmiot1.
                        XElement kontrahent = xDoc.Descendants(xmlns + "Podmiot1").First().Descendants(xmlns + "DaneIdentyfikacyjne").First();

                        // Dashes and spaces are removed to match the normalisation applied to
                        // kh_nip in SprawdzKontrahentaKSeF. For example, "111-222 33 44" becomes
                        // "1112223344".
                        string NipK = kontrahent.Element(xmlns + "NIP").Value.Replace("-", "").Replace(" ", "");
                        string NazwaK = kontrahent.Element(xmlns + "Nazwa").Value;

                        // The seller lookup runs before any other field is set, so contractor
                        // labels and textKhId are filled even if a later step fails.
                        SprawdzKontrahentaKSeF(NipK, NazwaK);

                        // XElement.Value is never null, so this test only checks that P_1 is
                        // present. Its text is parsed with DateTime.Parse under the current
                        // culture, and a bad value throws to the outer catch.
                        if (Fakturka.Elements(xmlns + "P_1").Any() && Fakturka.Element(xmlns + "P_1").Value != null)
                        {
                            dtFvZakonczenia.Value = DateTime.Parse(Fakturka.Element(xmlns + "P_1").Value);
                        }
                        // P_2 is read without a presence test. Without it, Element returns null
                        // and the import stops at the outer catch.
                        textNrOryginalu.Text = Fakturka.Element(xmlns + "P_2").Value;
                        // Presence is tested among direct children, but the value comes from the
                        // first Adnotacje descendant. Only the exact text "1" in P_18A ticks
                        // chMpp, any other text clears it, and a missing P_18A throws.
                        if (Fakturka.Elements(xmlns + "Adnotacje").Any())
                        {
                            if (Fakturka.Descendants(xmlns + "Adnotacje").First().Element(xmlns + "P_18A").Value == "1")
                            {
                                chMpp.Checked = true;
                            }
                            else
                            {
                                chMpp.Checked = false;
                            }
                        }

                        // Payment errors stay inside this block: any exception shows one generic
                        // message, and the import continues with the bank account, footers and
                        // items.
                        try
                        {
                            if (Fakturka.Descendants(xmlns + "Platnosc").Any())
                            {
                                XElement PlatnoscXml = Fakturka.Descendants(xmlns + "Platnosc").First();
                                if (PlatnoscXml.Elements(xmlns + "FormaPlatnosci").Any())
                                {
                                    string FormaPlatnosciTyp = PlatnoscXml.Element(xmlns + "FormaPlatnosci").Value;

                                    // Using the codes in the inline list: 1 selects Gotówka, 2 and
                                    // 7 select Karta płatnicza, and 5 and 6 select Przelew. Any
                                    // other code, such as 3 or 4, only shows a message and leaves
                                    // cbPlatnosc unchanged.
                                    if (FormaPlatnosciTyp == "1")//1-gotówka; // 2-karta; 3-bon; 4-czek; 5-kredyt; 6-przelew; 7-mobilna
                                    {
                                        cbPlatnosc.SelectedItem = "Gotówka";
                                        if (PlatnoscXml.Elements(xmlns + "TerminPlatnosci").Any())
                                        {
                                            // This inner try keeps a bad Termin from reaching the
                                            // block handler. If parsing fails before the switch,
                                            // Gotówka stays selected.
                                            try
                                            {
                                                XElement TerminPlatnosciXml = PlatnoscXml.Descendants(xmlns + "TerminPlatnosci").First();

                                                // A cash payment whose due date differs from
                                                // dtFvZakonczenia is switched to Przelew and the due
                                                // date is copied. An equal date keeps Gotówka.
                                                // dtFvZakonczenia holds P_1 from above, or its
                                                // earlier value when P_1 was absent.
                                                if (DateTime.Parse(TerminPlatnosciXml.Element(xmlns + "Termin").Value) != dtFvZakonczenia.Value)

                                                {
                                                    dtPlatnoscTermin.Value = DateTime.Parse(TerminPlatnosciXml.Element(xmlns + "Termin").Value);
                                                    cbPlatnosc.SelectedItem = "Przelew";
                                                    MessageBox.Show("Forma płatności zmieniona automatycznie na Przelew.\n\rForma płatności Gotówka nie obsługuje terminu płatności.");
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show("Błąd terminu płatności: " + ex.Message);
                                            }
                                        }


                                    }
                                    else if (FormaPlatnosciTyp == "2" || FormaPlatnosciTyp == "7")
                                    {
                                        cbPlatnosc.SelectedItem = "Karta płatnicza";

                                    }
                                    else if (FormaPlatnosciTyp == "6" || FormaPlatnosciTyp == "5")// 2-karta; 3-bon; 4-czek; 5-kredyt; 6-przelew; 7-mobilna

                                    {
                                        cbPlatnosc.SelectedItem = "Przelew";

                                        // Here TerminPlatnosci is searched among all descendants
                                        // of Platnosc, while the cash branch only tests direct
                                        // children.
                                        if (PlatnoscXml.Descendants(xmlns + "TerminPlatnosci").Any())
                                        {
                                            try
                                            {
                                                XElement TerminPlatnosciXml = PlatnoscXml.Descendants(xmlns + "TerminPlatnosci").First();

                                                // If Termin is missing, Element returns null and the
                                                // handler below reports it, while Przelew stays
                                                // selected.
                                                dtPlatnoscTermin.Value = DateTime.Parse(TerminPlatnosciXml.Element(xmlns + "Termin").Value);
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show("Błąd terminu płatności: " + ex.Message);
                                            }
                                        }

                                    }
                                    else
                                    {
                                        MessageBox.Show("Błąd formy płatności, sprawdź dane w Aplikacji Podatnika udostępnionej przez Ministerstwo Finansów");
                                    }
                                }
                                else
                                {
                                    // With no FormaPlatnosci, a due date alone is taken as
                                    // Przelew. With neither element, the payment controls are left
                                    // untouched.
                                    if (PlatnoscXml.Elements(xmlns + "TerminPlatnosci").Any())
                                    {
                                        cbPlatnosc.SelectedItem = "Przelew";
                                        try
                                        {
                                            XElement TerminPlatnosciXml = PlatnoscXml.Descendants(xmlns + "TerminPlatnosci").First();

                                            dtPlatnoscTermin.Value = DateTime.Parse(TerminPlatnosciXml.Element(xmlns + "Termin").Value);
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show("Błąd terminu płatności: " + ex.Message);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception Ex)
                        {
                            MessageBox.Show("Błąd formy płatności na dokumencie.\n\rWprowadź formę płatności ręcznie i skontaktuj się z serwisem programu.");
                        }

                        try
                        {
                            // This block uses Elements, so Platnosc must be a direct child of Fa
                            // here, unlike the Descendants test above. Any failure is swallowed,
                            // so a malformed account does not stop the import.
                            if (Fakturka.Elements(xmlns + "Platnosc").Any())
                            {
                                XElement PlatnoscXml = Fakturka.Descendants(xmlns + "Platnosc").First();
                                if (PlatnoscXml.Elements(xmlns + "RachunekBankowy").Any())
                                {
                                    XElement RachunkiBankoweXml = PlatnoscXml.Descendants(xmlns + "RachunekBankowy").First();
                                    if (RachunkiBankoweXml.Elements(xmlns + "NrRB").Any())
                                    {
                                        // Account number and bank name are appended after whatever
                                        // textUwagiZlecenie already holds. Only the first
                                        // RachunekBankowy is used.
                                        textUwagiZlecenie.AppendText("Nr rachunku: " + RachunkiBankoweXml.Elements(xmlns + "NrRB").First().Value.ToString() + "\n");
                                    }
                                    if (RachunkiBankoweXml.Elements(xmlns + "NazwaBanku").Any())
                                    {
                                        textUwagiZlecenie.AppendText("Bank : " + RachunkiBankoweXml.Elements(xmlns + "NazwaBanku").First().Value.ToString() + "\n");
                                    }
                                }
                            }
                        }
                        catch (Exception) { }

                        // NumerKSeFTMP stays null when the .txt file is missing, which later skips
                        // setting chLiczOdNetto.
                        string[] NumerKSeFTMP = null;
                        if (File.Exists(Path.Combine(FolderTempKsef, LosowaNazwaPliku + ".txt")))
                        {
                            NumerKSeFTMP = File.ReadAllLines(Path.Combine(FolderTempKsef, LosowaNazwaPliku + ".txt"));
                            NumerKSeF = NumerKSeFTMP[0];
                            // Assignment replaces earlier text in textUwagi, so the footers
                            // appended next follow this header line.
                            textUwagi.Text = "Numer KSeF: " + NumerKSeF + "\r\n";
                        }

                        // Every StopkaFaktury in the whole document is considered, in document
                        // order.
                        foreach (XElement StopkaXml in xDoc.Descendants(xmlns + "StopkaFaktury"))
                        {
                            // A footer is appended only while the current length plus the footer
                            // length stays below MaxLength, and the appended line break is not
                            // counted. With MaxLength 1000 and 990 characters present, a
                            // 9-character footer gives 999 and is added. A 10-character footer
                            // gives 1000 and is skipped, and later shorter footers are still
                            // tried.
                            if ((textUwagi.Text.Length + StopkaXml.Value.Length) < textUwagi.MaxLength)
                            {
                                textUwagi.AppendText(StopkaXml.Value + "\r\n");
                            }
                        }



                        // A margin invoice stops here with the header filled. No items are loaded,
                        // chLiczOdNetto is not touched and podsumowanie is not called.
                        if (xDoc.Descendants(xmlns + "P_PMarzy").Any())//FaVatMarza
                        {
                            MessageBox.Show("Dokument typu faktura vat marża. Dodaj pozycje ręcznie.");
                            return;
                        }

                        if (NumerKSeFTMP != null)
                        {
                            if (NumerKSeFTMP.Length > 1)
                            {
                                // Convert.ToBoolean accepts "True" or "False" in any letter case,
                                // with surrounding spaces. Other text throws to the outer catch,
                                // so no items are loaded.
                                chLiczOdNetto.Checked = Convert.ToBoolean(NumerKSeFTMP[1]);
                            }
                        }

                        // Without _pozycje.txt the header stays filled and the user is told to add
                        // items by hand.
                        if (File.Exists(Path.Combine(FolderTempKsef, LosowaNazwaPliku + "_pozycje.txt")))
                        {
                            string[] ProduktyFaPodsumowanie = File.ReadAllLines(Path.Combine(FolderTempKsef, LosowaNazwaPliku + "_pozycje.txt"));
                            foreach (string ProduktFa in ProduktyFaPodsumowanie)
                            {
                                // Empty lines are skipped. A line with fewer than 12 fields throws
                                // at the first missing index, and the per-line handler reports it
                                // while later lines are still processed.
                                if (ProduktFa.Length > 0)
                                {
                                    string[] Produkt = ProduktFa.Split(';');
                                    try
                                    {
                                        // lp counts from rows already in dgvTowary, so imported
                                        // items are numbered after any existing rows.
                                        string lp = (dgvTowary.Rows.Count + 1).ToString();
                                        // dokp_id is a 14-digit timestamp down to hundredths of a
                                        // second, followed by the current row count. The count
                                        // grows with each added row, so rows added within the same
                                        // hundredth still get different ids.
                                        string dokp_id = (System.DateTime.Now.ToString("yyMMddHHmmssff") + dgvTowary.Rows.Count.ToString());
                                        string dokp_dokId = dok_id;
                                        // Field layout: [0] appears only in the error message, [1]
                                        // symbol, [2] tw_id, [3] name, [4] description, [5]
                                        // quantity. [7] feeds dokp_cena, dokp_wartoscNetto and
                                        // dokp_opisUkryty, and [8] feeds dokp_cenaNetto and
                                        // dokp_wartoscBrutto. [9] unit, [10] original net price
                                        // text, [11] jm_id; [6] is not read.
                                        string tw_symbol = Produkt[1].ToString();
                                        string tw_id = Produkt[2];
                                        string tw_EAN = "";
                                        // Single quotes are doubled, as in SQL string literals,
                                        // and surrounding spaces are trimmed.
                                        string tw_nazwa = Produkt[3].ToString().Replace("'", "''").Trim();
                                        string dokp_opisNasz = Produkt[4].ToString().Replace("'", "''").Trim();
                                        // Dots become commas and spaces are removed, then the text
                                        // is parsed with the current culture, which must use a
                                        // comma as decimal separator. For example, "1 234.5"
                                        // becomes "1234,5", parses to 1234.5, and "n3" formats it
                                        // with three decimals and group separators.
                                        string dokp_ilosc = Convert.ToDecimal(Produkt[5].ToString().Replace(".", ",").Replace(" ", "")).ToString("n3");
                                        string dokp_cena = Convert.ToDecimal(Produkt[7].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2");
                                        string dokp_cenaUzycieBrutto, dokp_rabat, dokp_cenaNetto, dokp_wartoscNetto, dokp_wartoscBrutto, dokp_cenaNettoPo, dokp_cenaBruttoPo, dokp_cenaBrutto, dokp_mechanik, dokp_kosztNetto, dokp_opisUkryty, jm_id;

                                        string dokp_jm = Produkt[9];
                                        // Every ",00" is removed from the original text, so
                                        // "12,00" becomes "12" while "12,50" stays as it is.
                                        string dokp_cenaNettoORG = Produkt[10].ToString().Replace("'", "''").Replace(",00", "");
                                        dokp_cenaNetto = Convert.ToDecimal(Produkt[8].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2");
                                        // Discount and the remaining price, cost and mechanic
                                        // fields are fixed defaults, not read from the file.
                                        dokp_rabat = "0";
                                        dokp_wartoscNetto = Convert.ToDecimal(Produkt[7].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2");
                                        dokp_wartoscBrutto = Convert.ToDecimal(Produkt[8].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2");
                                        dokp_cenaNettoPo = "";
                                        dokp_cenaBruttoPo = "";
                                        dokp_cenaBrutto = "";
                                        dokp_mechanik = "";
                                        dokp_cenaUzycieBrutto = "0";
                                        dokp_kosztNetto = "0";
                                        dokp_opisUkryty = Convert.ToDecimal(Produkt[7].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2");
                                        jm_id = Produkt[11];
                                        // wczytuje stays true while rows are added and is cleared
                                        // once after the loop, just before podsumowanie is called
                                        // a single time.
                                        wczytuje = true;
                                        dodajTowarRowsAdd(lp, dokp_id, dokp_dokId, tw_symbol, tw_id, tw_EAN, tw_nazwa, dokp_opisNasz, dokp_ilosc, dokp_cena, dokp_jm, dokp_cenaNettoORG, dokp_cenaNetto, dokp_rabat, dokp_wartoscNetto, dokp_wartoscBrutto, dokp_cenaNettoPo, dokp_cenaBruttoPo, dokp_cenaBrutto, dokp_mechanik, dokp_cenaUzycieBrutto, dokp_kosztNetto, dokp_opisUkryty, jm_id, "0", "0");
                                    }
                                    catch (Exception EX)
                                    {
                                        // A failing line reports its fields 0, 3 and 4 with the
                                        // exception text, and the loop moves on to the next line.
                                        MessageBox.Show("Błąd dodania pozycji.\r\n" + Produkt[0] + "\r\n" + Produkt[3] + "\r\n" + Produkt[4] + "\r\n" + EX.Message);
                                    }
                                }
                            }
                            wczytuje = false;
                            podsumowanie();
                        }
                        else
                        {
                            MessageBox.Show("Brak pozycji dokumentu. Dodaj ręcznie.");
                        }
                    }
                    else if (Fakturka.Element(xmlns + "RodzajFaktury").Value.ToUpper() == "KOR")
                    {
                        string[] NumerKSeFTMP = null;
                        if (File.Exists(Path.Combine(FolderTempKsef, LosowaNazwaPliku + ".txt")))
                        {
                            NumerKSeFTMP = File.ReadAllLines(Path.Combine(FolderTempKsef, LosowaNazwaPliku + ".txt"));
                            NumerKSeF = NumerKSeFTMP[0];
                            textUwagi.Text = "Numer KSeF: " + NumerKSeF + "\r\n";
                            // These correction markers are set only when the .txt file exists:
                            // dok_rodzaj becomes "-1", "kr" is appended to typMnemonik and
                            // lbDokument gets a prefix. Without the file, a KOR invoice fills the
                            // form as an ordinary document.
                            dok_rodzaj = "-1";
                            typMnemonik += "kr";
                            lbDokument.Text = "Korekta " + lbDokument.Text;
                            // lbZlecNrPelny is moved to start where lbDokument now ends, on the
                            // same row, so the two labels stay side by side after the caption
                            // grows.
                            lbZlecNrPelny.Location = new Point(lbDokument.Location.X + lbDokument.Size.Width, lbDokument.Location.Y);
                            try
                            {
                                zl_id = NumerKSeFTMP[2];
                                zl_numer = NumerKSeFTMP[3];
                            }
                            catch { }
                        }
                        // From here the seller, dates, payment, bank account, footers, margin
                        // check, chLiczOdNetto and items follow the same rules as the VAT branch.
                        XElement kontrahent = xDoc.Descendants(xmlns + "Podmiot1").First().Descendants(xmlns + "DaneIdentyfikacyjne").First();

                        string NipK = kontrahent.Element(xmlns + "NIP").Value.Replace("-", "").Replace(" ", "");
                        string NazwaK = kontrahent.Element(xmlns + "Nazwa").Value;

                        SprawdzKontrahentaKSeF(NipK, NazwaK);

                        if (Fakturka.Elements(xmlns + "P_1").Any() && Fakturka.Element(xmlns + "P_1").Value != null)
                        {
                            dtFvZakonczenia.Value = DateTime.Parse(Fakturka.Element(xmlns + "P_1").Value);
                        }
                        textNrOryginalu.Text = Fakturka.Element(xmlns + "P_2").Value;
                        if (Fakturka.Elements(xmlns + "Adnotacje").Any())
                        {
                            if (Fakturka.Descendants(xmlns + "Adnotacje").First().Element(xmlns + "P_18A").Value == "1")
                            {
                                chMpp.Checked = true;
                            }
                            else
                            {
                                chMpp.Checked = false;
                            }
                        }

                        try
                        {
                            if (Fakturka.Descendants(xmlns + "Platnosc").Any())
                            {
                                XElement PlatnoscXml = Fakturka.Descendants(xmlns + "Platnosc").First();
                                if (PlatnoscXml.Elements(xmlns + "FormaPlatnosci").Any())
                                {
                                    string FormaPlatnosciTyp = PlatnoscXml.Element(xmlns + "FormaPlatnosci").Value;

                                    if (FormaPlatnosciTyp == "1")//1-gotówka; // 2-karta; 3-bon; 4-czek; 5-kredyt; 6-przelew; 7-mobilna
                                    {
                                        cbPlatnosc.SelectedItem = "Gotówka";
                                        if (PlatnoscXml.Elements(xmlns + "TerminPlatnosci").Any())
                                        {
                                            try
                                            {
                                                XElement TerminPlatnosciXml = PlatnoscXml.Descendants(xmlns + "TerminPlatnosci").First();

                                                if (DateTime.Parse(TerminPlatnosciXml.Element(xmlns + "Termin").Value) != dtFvZakonczenia.Value)

                                                {
                                                    dtPlatnoscTermin.Value = DateTime.Parse(TerminPlatnosciXml.Element(xmlns + "Termin").Value);
                                                    cbPlatnosc.SelectedItem = "Przelew";
                                                    MessageBox.Show("Forma płatności zmieniona automatycznie na Przelew.\n\rForma płatności Gotówka nie obsługuje terminu płatności.");
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show("Błąd terminu płatności: " + ex.Message);
                                            }
                                        }


                                    }
                                    else if (FormaPlatnosciTyp == "2" || FormaPlatnosciTyp == "7")
                                    {
                                        cbPlatnosc.SelectedItem = "Karta płatnicza";

                                    }
                                    else if (FormaPlatnosciTyp == "6" || FormaPlatnosciTyp == "5")// 2-karta; 3-bon; 4-czek; 5-kredyt; 6-przelew; 7-mobilna

                                    {
                                        cbPlatnosc.SelectedItem = "Przelew";

                                        if (PlatnoscXml.Descendants(xmlns + "TerminPlatnosci").Any())
                                        {
                                            try
                                            {
                                                XElement TerminPlatnosciXml = PlatnoscXml.Descendants(xmlns + "TerminPlatnosci").First();

                                                dtPlatnoscTermin.Value = DateTime.Parse(TerminPlatnosciXml.Element(xmlns + "Termin").Value);
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show("Błąd terminu płatności: " + ex.Message);
                                            }
                                        }

                                    }
                                    else
                                    {
                                        MessageBox.Show("Błąd formy płatności, sprawdź dane w Aplikacji Podatnika udostępnionej przez Ministerstwo Finansów");
                                    }
                                }
                                else
                                {
                                    if (PlatnoscXml.Elements(xmlns + "TerminPlatnosci").Any())
                                    {
                                        cbPlatnosc.SelectedItem = "Przelew";
                                        try
                                        {
                                            XElement TerminPlatnosciXml = PlatnoscXml.Descendants(xmlns + "TerminPlatnosci").First();

                                            dtPlatnoscTermin.Value = DateTime.Parse(TerminPlatnosciXml.Element(xmlns + "Termin").Value);
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show("Błąd terminu płatności: " + ex.Message);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception Ex)
                        {
                            MessageBox.Show("Błąd formy płatności na dokumencie.\n\rWprowadź formę płatności ręcznie i skontaktuj się z serwisem programu.");
                        }

                        try
                        {
                            if (Fakturka.Elements(xmlns + "Platnosc").Any())
                            {
                                XElement PlatnoscXml = Fakturka.Descendants(xmlns + "Platnosc").First();
                                if (PlatnoscXml.Elements(xmlns + "RachunekBankowy").Any())
                                {
                                    XElement RachunkiBankoweXml = PlatnoscXml.Descendants(xmlns + "RachunekBankowy").First();
                                    if (RachunkiBankoweXml.Elements(xmlns + "NrRB").Any())
                                    {
                                        textUwagiZlecenie.AppendText("Nr rachunku: " + RachunkiBankoweXml.Elements(xmlns + "NrRB").First().Value.ToString() + "\n");
                                    }
                                    if (RachunkiBankoweXml.Elements(xmlns + "NazwaBanku").Any())
                                    {
                                        textUwagiZlecenie.AppendText("Bank : " + RachunkiBankoweXml.Elements(xmlns + "NazwaBanku").First().Value.ToString() + "\n");
                                    }
                                }
                            }
                        }
                        catch (Exception) { }




                        foreach (XElement StopkaXml in xDoc.Descendants(xmlns + "StopkaFaktury"))
                        {
                            if ((textUwagi.Text.Length + StopkaXml.Value.Length) < textUwagi.MaxLength)
                            {
                                textUwagi.AppendText(StopkaXml.Value + "\r\n");
                            }
                        }



                        // As in the VAT branch, a margin invoice returns before chLiczOdNetto or
                        // any items are handled.
                        if (xDoc.Descendants(xmlns + "P_PMarzy").Any())//FaVatMarza
                        {
                            MessageBox.Show("Dokument typu faktura vat marża. Dodaj pozycje ręcznie.");
                            return;
                        }

                        if (NumerKSeFTMP != null)
                        {
                            if (NumerKSeFTMP.Length > 1)
                            {
                                chLiczOdNetto.Checked = Convert.ToBoolean(NumerKSeFTMP[1]);
                            }
                        }

                        if (File.Exists(Path.Combine(FolderTempKsef, LosowaNazwaPliku + "_pozycje.txt")))
                        {
                            string[] ProduktyFaPodsumowanie = File.ReadAllLines(Path.Combine(FolderTempKsef, LosowaNazwaPliku + "_pozycje.txt"));
                            foreach (string ProduktFa in ProduktyFaPodsumowanie)
                            {
                                if (ProduktFa.Length > 0)
                                {
                                    string[] Produkt = ProduktFa.Split(';');
                                    try
                                    {
                                        string lp = (dgvTowary.Rows.Count + 1).ToString();
                                        string dokp_id = (System.DateTime.Now.ToString("yyMMddHHmmssff") + dgvTowary.Rows.Count.ToString());
                                        string dokp_dokId = dok_id;
                                        string tw_symbol = Produkt[1].ToString();
                                        string tw_id = Produkt[2];
                                        string tw_EAN = "";
                                        string tw_nazwa = Produkt[3].ToString().Replace("'", "''").Trim();
                                        string dokp_opisNasz = Produkt[4].ToString().Replace("'", "''").Trim();
                                        string dokp_ilosc = Convert.ToDecimal(Produkt[5].ToString().Replace(".", ",").Replace(" ", "")).ToString("n3");
                                        string dokp_cena = Convert.ToDecimal(Produkt[7].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2");
                                        string dokp_cenaUzycieBrutto, dokp_rabat, dokp_cenaNetto, dokp_wartoscNetto, dokp_wartoscBrutto, dokp_cenaNettoPo, dokp_cenaBruttoPo, dokp_cenaBrutto, dokp_mechanik, dokp_kosztNetto, dokp_opisUkryty, jm_id;

                                        string dokp_jm = Produkt[9];
                                        string dokp_cenaNettoORG = Produkt[10].ToString().Replace("'", "''").Replace(",00", "");
                                        dokp_cenaNetto = Convert.ToDecimal(Produkt[8].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2");
                                        dokp_rabat = "0";
                                        dokp_wartoscNetto = Convert.ToDecimal(Produkt[7].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2");
                                        dokp_wartoscBrutto = Convert.ToDecimal(Produkt[8].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2");
                                        dokp_cenaNettoPo = "";
                                        dokp_cenaBruttoPo = "";
                                        dokp_cenaBrutto = "";
                                        dokp_mechanik = "";
                                        dokp_cenaUzycieBrutto = "0";
                                        dokp_kosztNetto = "0";
                                        dokp_opisUkryty = Convert.ToDecimal(Produkt[7].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2");
                                        jm_id = Produkt[11];
                                        wczytuje = true;
                                        dodajTowarRowsAdd(lp, dokp_id, dokp_dokId, tw_symbol, tw_id, tw_EAN, tw_nazwa, dokp_opisNasz, dokp_ilosc, dokp_cena, dokp_jm, dokp_cenaNettoORG, dokp_cenaNetto, dokp_rabat, dokp_wartoscNetto, dokp_wartoscBrutto, dokp_cenaNettoPo, dokp_cenaBruttoPo, dokp_cenaBrutto, dokp_mechanik, dokp_cenaUzycieBrutto, dokp_kosztNetto, dokp_opisUkryty, jm_id, "0", "0");
                                    }
                                    catch (Exception EX)
                                    {
                                        MessageBox.Show("Błąd dodania pozycji.\r\n" + Produkt[0] + "\r\n" + Produkt[3] + "\r\n" + Produkt[4] + "\r\n" + EX.Message);
                                    }

                                }
                            }
                            // The flag is cleared and podsumowanie is called once, after all
                            // correction lines are processed.
                            wczytuje = false;
                            podsumowanie();
                        }
                        else
                        {
                            MessageBox.Show("Brak pozycji dokumentu. Dodaj ręcznie.");
                        }
                    }
                    else
                    {
                        // Any other RodzajFaktury only shows this message, and no control is
                        // filled.
                        MessageBox.Show("Wybrany typ dokumentu nie jest obsługiwany w programie. Skorzystaj z Aplikacji Podatnika udostępnionej przez Ministerstwo Finansów.");
                    }
                }
                catch (Exception EX)
                {
                    // Missing required elements, failed parses and file read errors all end here,
                    // showing only the exception text. Controls filled earlier are not reset.
                    MessageBox.Show(EX.Message);
                }

            }
        }

        /// <summary>
        /// Looks up the seller by NIP in nex_wyp__kontrahenci and shows its data on the form,
        /// inserting a minimal record first when no live one exists. Lookup and insert share one
        /// transaction on a new connection from polacz, committed only after the form fields are
        /// filled.
        /// </summary>
        private void SprawdzKontrahentaKSeF(string NipKontrahenta, string NazwaKontrahenta)
        {
            //NIP kontrahenta 

            try
            {
                SqlConnection polaczenieS = new SqlConnection(polacz);
                polaczenieS.Open();

                SqlTransaction trans = polaczenieS.BeginTransaction();
                try
                {
                    SqlCommand komenda = new SqlCommand("", polaczenieS, trans);
                    // Dashes and spaces are stripped from kh_nip so either stored spelling matches
                    // the already stripped parameter. Rows whose kh_del is not 0 are ignored, and
                    // a null NIP is sent as an empty string.
                    komenda.CommandText = "select * from nex_wyp__kontrahenci where replace(replace(kh_nip,'-',''),' ','')=@nip and kh_del=0";
                    komenda.Parameters.AddWithValue("@nip", NipKontrahenta ?? "");
                    DataTable Tabela = new DataTable();
                    SqlDataAdapter daKontrahenci = new SqlDataAdapter(komenda);

                    daKontrahenci.Fill(Tabela);

                    // With several matches the first returned row is used. The query has no ORDER
                    // BY, so which row comes first is not fixed.
                    if (Tabela.Rows.Count > 0)
                    {
                        textKhId.Text = Tabela.Rows[0]["kh_id"].ToString();

                        lbSymbol.Text = Tabela.Rows[0]["kh_symbol"].ToString();

                        lbNazwa.Text = Tabela.Rows[0]["kh_nazwa"].ToString();

                        lbMiasto.Text = Tabela.Rows[0]["kh_miasto"].ToString();

                        lbUlica.Text = Tabela.Rows[0]["kh_ulica"].ToString();

                        textTelefon.Text = Tabela.Rows[0]["kh_telefon"].ToString();

                        textEmail.Text = Tabela.Rows[0]["kh_email"].ToString();

                        lbNip.Text = Tabela.Rows[0]["kh_nip"].ToString();
                    }
                    else
                    {
                        SqlCommand komendaInsert = new SqlCommand("", polaczenieS, trans);
                        // The new id is the current maximum kh_id plus one, computed in the same
                        // statement. The symbol is the NIP with "_KSeF" appended, and both name
                        // columns take the XML name. Other columns get fixed defaults, including
                        // 'Gotówka' as payment form and 10 as kh_krajId.
                        komendaInsert.CommandText = @"insert into nex_wyp__kontrahenci ([kh_id],[kh_symbol],[kh_nazwa],[kh_nazwapelna],[kh_kod],[kh_miasto],[kh_ulica],[kh_nrdomu],[kh_nrlokalu],[kh_nip],[kh_telefon],[kh_email],[kh_uwagi],[kh_opis],[kh_bankNazwa],[kh_bankNumer],[kh_del],[kh_telefon2],[kh_email2],[kh_czas],[kh_grupa],[kh_cecha],[kh_rodzaj],[kh_komunikat],[kh_spoznienie],[kh_osFiz],[kh_regon],[kh_krs],[kh_formaPlatnosci],[kh_krajId])
values ((select max(kh_id)+1 from nex_wyp__kontrahenci),@symbol,@nazwa,@nazwaPelna,'','','','','',@nip,'','','','','','',0,'','',0,'Podstawowa','Podstawowa','Podstawowa','',0,0,'','','Gotówka',10)
";
                        komendaInsert.Parameters.AddWithValue("@symbol", NipKontrahenta + "_KSeF");
                        komendaInsert.Parameters.AddWithValue("@nazwa", NazwaKontrahenta ?? "");
                        komendaInsert.Parameters.AddWithValue("@nazwaPelna", NazwaKontrahenta ?? "");
                        komendaInsert.Parameters.AddWithValue("@nip", NipKontrahenta ?? "");
                        komendaInsert.ExecuteNonQuery();

                        // The same adapter runs again inside the open transaction, so the
                        // uncommitted new row is visible and is read back like an existing
                        // contractor.
                        Tabela.Clear();
                        daKontrahenci.Fill(Tabela);
                        textKhId.Text = Tabela.Rows[0]["kh_id"].ToString();

                        lbSymbol.Text = Tabela.Rows[0]["kh_symbol"].ToString();

                        lbNazwa.Text = Tabela.Rows[0]["kh_nazwa"].ToString();

                        lbMiasto.Text = Tabela.Rows[0]["kh_miasto"].ToString();

                        lbUlica.Text = Tabela.Rows[0]["kh_ulica"].ToString();

                        textTelefon.Text = Tabela.Rows[0]["kh_telefon"].ToString();

                        textEmail.Text = Tabela.Rows[0]["kh_email"].ToString();

                        lbNip.Text = Tabela.Rows[0]["kh_nip"].ToString();
                    }

                    // Commit comes after the form is filled. A failure before it rolls back the
                    // insert and shows the message, and the connection is still closed below.
                    trans.Commit();
                }
                catch (Exception ddd)
                {
                    trans.Rollback();
                    MessageBox.Show(ddd.Message);
                }

                polaczenieS.Close();
            }
            catch (Exception ex)
            {
                // Catches failures outside the inner handler, such as opening the connection or
                // starting the transaction.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens a KSeF_WyslijJeden dialog built with Id only when all conditions hold. typ must be
        /// "10", lbZlecNrPelny must contain "(AUTO)", setting us_id 2007 must hold "T", and
        /// programAbonamentData must not be earlier than today. Any exception, including a failed
        /// database read, is swallowed and no dialog appears.
        /// </summary>
        private void PokazOknoWysylkiPojedynczejKSeF(string Id, string typ)
        {
            try
            {
                if (typ == "10")
                {
                    if (lbZlecNrPelny.Text.Contains("(AUTO)"))
                    {
                        SqlConnection polaczenie = new SqlConnection(polacz);
                        polaczenie.Open();
                        string us_wartosc1 = "";
                        // If several rows come back, the last one read wins. No row leaves "",
                        // which fails the "T" test. A NULL value makes GetString throw, which the
                        // outer catch swallows.
                        SqlCommand command = new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2007", polaczenie);
                        SqlDataReader reader = command.ExecuteReader();
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                us_wartosc1 = reader.GetString(0);
                            }
                            reader.Close();
                        }
                        polaczenie.Close();
                        if (us_wartosc1 == "T")
                        {
                            // Today is formatted as a yyyyMMdd number so dates compare
                            // numerically: a later day is always a larger number. A stored value
                            // equal to today still passes.
                            if (Properties.Settings.Default.programAbonamentData >= Convert.ToInt64(System.DateTime.Now.ToString("yyyyMMdd")))
                            {
                                KSeF_WyslijJeden KSeF_WyslijJeden = new KSeF_WyslijJeden(Id);
                                // ShowDialog blocks until the dialog is closed.
                                KSeF_WyslijJeden.ShowDialog();
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Ticking resets cbOpisZWvat to "Wybierz" and enables both controls. Unticking only
        /// disables them and keeps what was entered.
        /// </summary>
        private void chOpisZWvat_CheckedChanged(object sender, EventArgs e)
        {
            if (chOpisZWvat.Checked == true)
            {
                cbOpisZWvat.Text = "Wybierz";
                cbOpisZWvat.Enabled = true;
                textOpisZWvat.Enabled = true;
            }
            else
            {
                cbOpisZWvat.Enabled = false;
                textOpisZWvat.Enabled = false;
            }
        }

        /// <summary>
        /// Merges rows of table that agree on every groupKeys column into one row, summing the
        /// sumColumns, and changes the table in place. Groups keep the order in which each key
        /// first appears, as LINQ GroupBy preserves that order. Example: two rows equal on all
        /// keys, with dokp_ilosc 2 and 3 and dokp_wartoscNetto 20 and 30, become one row with 5 and
        /// 50. Every other column comes from the first row.
        /// </summary>
        public static void GroupPositions(DataTable table)
        {
            if (table == null || table.Rows.Count == 0)
                return;

            // Prices, VAT, discount and descriptions are part of the key, so the same product at
            // another price or with another note stays a separate row.
            string[] groupKeys = new[]
            {
                "tw_id",
                "tw_Symbol",
                "tw_Nazwa",
                "dokp_cenaNetto",
                "dokp_cenaBrutto",
                "vat_symbol",
                "dokp_vat",
                "dokp_rabat",
                "dokp_cenaNettoPo",
                "dokp_cenaBruttoPo",
                "dokp_material",
                "dokp_mechanik",
                "dokp_opisNasz",
                "dokp_opisUkryty",
                "dokp_materialDlaZlpId",
                "dokp_idOjca"
            };
            string[] sumColumns = new[]
            {
                "dokp_ilosc",
                "dokp_wartoscNetto",
                "dokp_wartoscBrutto",
                "dokp_kosztNetto"
            };

            var groups = table.AsEnumerable().GroupBy(row => BuildGroupKey(row, groupKeys)).ToList();

            // If every row already has its own key, the table is left untouched and AcceptChanges
            // is not called.
            if (groups.Count == table.Rows.Count)
                return;

            var result = new List<object[]>();

            foreach (var group in groups)
            {
                DataRow first = group.First();
                object[] newRow = new object[table.Columns.Count];
                for (int i = 0; i < table.Columns.Count; i++)
                    newRow[i] = first[i];

                foreach (string col in sumColumns)
                {
                    if (!table.Columns.Contains(col)) continue;
                    int colIndex = table.Columns[col].Ordinal;
                    // Each cell goes through ToDecimal, so DBNull, empty or unparsable text counts
                    // as 0 in the sum. Sum columns missing from the table are skipped.
                    decimal sum = group.Sum(row => ToDecimal(row[colIndex]));
                    newRow[colIndex] = sum;
                }

                result.Add(newRow);
            }

            // Values were already copied into object arrays, so they no longer depend on the
            // original rows once the table is cleared.
            table.Rows.Clear();
            foreach (var row in result)
                table.Rows.Add(row);
            // AcceptChanges marks the re-added rows Unchanged. Any changes pending before the call
            // are accepted as well.
            table.AcceptChanges();
        }

        /// <summary>
        /// Joins the key values with '|', adding the separator even for a missing column so each
        /// value keeps its position. For example, a row with tw_id 5 and tw_Symbol "A1" starts
        /// "5|A1|". DBNull turns into an empty string, so DBNull and "" group together.
        /// </summary>
        private static string BuildGroupKey(DataRow row, string[] keys)
        {
            var sb = new StringBuilder(256);
            for (int i = 0; i < keys.Length; i++)
            {
                if (i > 0) sb.Append('|');
                if (row.Table.Columns.Contains(keys[i]))
                    sb.Append(row[keys[i]]?.ToString() ?? string.Empty);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Turns a cell into a decimal for summing: null and DBNull give 0, and decimal, double,
        /// float, int and long are cast directly. Anything else is parsed from trimmed text, first
        /// with pl-PL, then with the invariant culture, falling back to 0. So "12,5" gives 12.5
        /// through pl-PL and "abc" gives 0. Types such as short or byte take the text path.
        /// </summary>
        private static decimal ToDecimal(object val)
        {
            if (val == null || val == DBNull.Value) return 0m;
            if (val is decimal d) return d;
            if (val is double db) return (decimal)db;
            if (val is float f) return (decimal)f;
            if (val is int i) return i;
            if (val is long l) return l;
            string s = val.ToString().Trim();
            if (string.IsNullOrEmpty(s)) return 0m;
            if (decimal.TryParse(s, NumberStyles.Any, new CultureInfo("pl-PL"), out decimal res))
                return res;
            if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out res))
                return res;
            return 0m;
        }
    }
   
}
