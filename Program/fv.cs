/*
 * Handles a change of the import-source selection on a document form. The selected text picks one
 * of many parsers, and each parser reads a file chosen in a dialog and turns its lines into a
 * common set of values. Almost every parser then runs the same loop over one open SqlConnection:
 * look the symbol up in nex_wyp__towary, insert a product from the rImportDodajTw template when it
 * is unknown, look it up again for tw_id, and append a row through dodajTowarRowsAdd. Rates 23, 8
 * and 0 map to ids 1000, 1001 and 1002 with multipliers 1.23, 1.08 and 1.00, and any other rate
 * keeps the 23 pair. The KSeF choice instead runs an external helper program and hands its work to
 * DekoderPlikuKSeF. Numeric text is rewritten with comma decimals before conversion, so a culture
 * with a comma decimal separator is assumed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace Program
{
    public partial class fv : Form
    {
        /// <summary>
        /// Each import block below is a separate if, not an else-if, tested in turn against
        /// cbWczytajDane.Text. Only the blocks whose condition matches the current text run.
        /// Control then always reaches the common tail, which clears wczytuje, calls podsumowanie
        /// and resets the selection, even when a dialog was cancelled and nothing was imported.
        /// Only the edition check at the top can leave the method early.
        /// </summary>
        private void cbWczytajDane_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When programStandard is true, every choice except the neutral 'Wczytaj z pliku
            // wymiany' entry is refused. A notice is shown, the text is put back, and the method
            // returns before any dialog opens and before the common tail, so podsumowanie is not
            // called on this path.
            if (Properties.Settings.Default.programStandard == true && cbWczytajDane.Text != "Wczytaj z pliku wymiany")
            {
                MessageBox.Show("Opcja dostępna tylko w wersji PRO.");
                // Assigning Text can select the matching list entry and raise this handler again.
                // With this text the edition check is false and no import block matches, so such a
                // nested call only runs the common tail.
                cbWczytajDane.Text = "Wczytaj z pliku wymiany";
                return;
            }

            ////import z KSEF v2

            if (cbWczytajDane.Text == "KSeF Plik XML")
            {
                // This path does not parse the XML itself. It passes the chosen file to an
                // external helper program and then calls DekoderPlikuKSeF with a temp folder and
                // the same one-time password.
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Pliki XML|*.xml|Wszystkie pliki|*.*";
                openFileDialog1.Multiselect = false;
                // The result of ShowDialog is not examined. A cancelled dialog leaves FileName
                // empty, and the test below then skips the whole path.
                openFileDialog1.ShowDialog();
                if (openFileDialog1.FileName != "")
                {
                    // The subscription setting is compared with today written as a yyyyMMdd
                    // number. Calendar order equals numeric order in this form, so the option
                    // stays open through the stored day itself. A lapsed value leads to the notice
                    // in the else branch instead.
                    if (Properties.Settings.Default.programAbonamentData >= Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd")))
                    {
                        // NumerKSeF is emptied before the helper runs, so a value left on the form
                        // by an earlier import cannot carry over into this one.
                        NumerKSeF = "";
                        // Folder passed to DekoderPlikuKSeF. It is not on the helper's command
                        // line, so the helper and the decoder have to agree on this location by
                        // convention.
                        string sciezka = Path.GetTempPath() + "\\KSeF_ValraNex";
                        // Alphabet of 60 characters (26 capitals, 10 digits and 24 lower-case
                        // letters) from which the one-time password is built.
                        string znaki = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789abcdefghijklmnoprstuwxyz";
                        byte[] losowe = new byte[32];
                        // A cryptographically strong generator fills 32 bytes. The using block
                        // disposes it as soon as the bytes have been taken.
                        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                        {
                            rng.GetBytes(losowe);
                        }
                        // Each byte selects znaki[b % 60], giving a 32-character password. For
                        // example, byte 200 gives index 20, the letter U, and byte 59 gives the
                        // last character of the alphabet. The same string goes to the helper and
                        // to DekoderPlikuKSeF, which ties the decoding to this particular run.
                        string pass = new string(losowe.Select(b => znaki[b % znaki.Length]).ToArray());

                        // Folder the application runs from. Combine with a single argument returns
                        // it unchanged, and GetFullPath only normalises it.
                        string directoryPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppContext.BaseDirectory));

                        var processInfo = new ProcessStartInfo();
                        // The helper executable is expected in a ksef subfolder beside the
                        // application. That subfolder is also set as its working directory, so
                        // relative paths used by the helper resolve there.
                        processInfo.FileName = System.IO.Path.Combine(directoryPath, "ksef", "KSeF_ValraNex.exe");
                        // Command line: the mode word wczytajLokalnie, the password, then the
                        // selected path in double quotes. The quotes keep a path that contains
                        // spaces as a single argument.
                        processInfo.Arguments = "wczytajLokalnie " + pass + " \"" + openFileDialog1.FileName + "\"";
                        processInfo.WorkingDirectory = System.IO.Path.Combine(directoryPath, "ksef");

                        var process = new Process() { StartInfo = processInfo };
                        process.Start();
                        // WaitForExit blocks the UI thread until the helper ends, so
                        // DekoderPlikuKSeF runs only after the helper has finished. The exit code
                        // is not inspected.
                        process.WaitForExit();
                        // This path adds no grid rows itself. Everything that follows the helper
                        // run is left to DekoderPlikuKSeF.
                        DekoderPlikuKSeF(sciezka, pass);
                    }
                    else
                    {
                        // Shown instead of running the helper when the stored subscription value
                        // is earlier than today's number.
                        MessageBox.Show("Opcja dostępna dla posiadaczy aktualnego abonamentu.");
                    }
                }
            }

            ////importFV v 1.1 xml

            if (cbWczytajDane.Text.Contains("Inter Cars v1") && cbWczytajDane.Text.Contains("xml") || cbWczytajDane.Text == "S-Auto FV - plik xml")
            {
                // This block serves four XML selections that share the same <poz> element layout.
                // Unlike most other blocks, it goes on only when the dialog returns OK.
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Pliki (*.xml)|*.xml";
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    string xmlFile = openFileDialog1.FileName;

                    // A path that no longer exists when it is checked is skipped without any
                    // message.
                    if (File.Exists(xmlFile))
                    {
                        // The file is read as Windows-1250 first and, for the UTF-8 selection,
                        // read again. LoadXml receives a string, so the encoding declared inside
                        // the XML plays no part in how the bytes were decoded.
                        string strTmp2 = System.IO.File.ReadAllText(xmlFile, Encoding.GetEncoding("Windows-1250"));
                        if (cbWczytajDane.Text == "S-Auto FV - plik xml")
                        {
                            strTmp2 = System.IO.File.ReadAllText(xmlFile, Encoding.GetEncoding("UTF-8"));
                        }

                        XmlDocument xmldoc = new XmlDocument();
                        // Malformed XML throws from LoadXml, before any position has been read or
                        // saved.
                        xmldoc.LoadXml(strTmp2);

                        XmlNodeList pozycje = null;

                        // The WZ layout keeps its positions under a VFPDataSet root and the other
                        // layouts under DocumentElement. pozycje is set only for these three exact
                        // texts.
                        if (cbWczytajDane.Text == "Inter Cars v1 WZ - plik xml")
                        {
                            pozycje = xmldoc.SelectNodes("/VFPDataSet/poz");
                        }
                        if (cbWczytajDane.Text == "Inter Cars v1 Zam. - plik xml")
                        {
                            pozycje = xmldoc.SelectNodes("/DocumentElement/poz");
                        }
                        if (cbWczytajDane.Text == "Inter Cars v1 FV - plik xml" || cbWczytajDane.Text == "S-Auto FV - plik xml")
                        {
                            pozycje = xmldoc.SelectNodes("/DocumentElement/poz");
                        }

                        // One connection is opened for the whole file. Every lookup and insert
                        // below reuses it, and it is closed after the last position.
                        SqlConnection con = new SqlConnection(polacz);
                        con.Open();
                        // Declared outside the loop so the catch can name the position that
                        // failed. They hold quote-doubled copies that are used only in that
                        // message.
                        string lp2 = "";
                        string indeks2 = "";
                        string towar2 = "";
                        // Each <poz> element is one invoice position. A failure inside one is
                        // reported, and the loop continues with the next.
                        foreach (XmlNode poz in pozycje)
                        {
                            try
                            {
                                // The elements lp, indeks and nazwa are required. When one is
                                // absent the indexer returns null, InnerText throws, and the
                                // position is reported without being added.
                                lp2 = poz["lp"].InnerText.Replace("'", "''");
                                indeks2 = poz["indeks"].InnerText.Replace("'", "''");
                                towar2 = poz["nazwa"].InnerText.Replace("'", "''");
                                // Parameterised lookup by the raw symbol text. An empty result
                                // means the product is unknown and must be inserted before it can
                                // be placed on the document.
                                SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                                da.SelectCommand.Parameters.AddWithValue("@symbol", poz["indeks"].InnerText);
                                DataTable dt = new DataTable();
                                da.Fill(dt);

                                // Defaults for the 23 rate. A vat value other than exactly '23',
                                // '8' or '0' keeps them, so '5' is booked with id 1000 and
                                // multiplier 1.23.
                                string idFaKraj_vat = "1000";
                                // Convert.ToDecimal of '1,23' gives 1.23 only under a culture
                                // whose decimal separator is the comma. The dot-to-comma rewrites
                                // below rely on the same assumption.
                                decimal przelicznik = Convert.ToDecimal("1,23");
                                decimal wartoscBruttoPozycji = 0;
                                decimal wartoscNettoPozycji = 0;

                                string opis = "";


                                // Unknown symbol: the rate and values are worked out, then a
                                // product record is inserted before the position is appended.
                                if (dt.Rows.Count == 0)
                                {
                                    int gtu2a = 0;
                                    // The rate is compared as exact text, so '8.00' or ' 8' does
                                    // not match and keeps the 23 defaults.
                                    if (poz["vat"].InnerText == "23")
                                    {
                                        idFaKraj_vat = "1000";
                                        przelicznik = Convert.ToDecimal("1,23");
                                    }
                                    else if (poz["vat"].InnerText == "8")
                                    {
                                        idFaKraj_vat = "1001";
                                        przelicznik = Convert.ToDecimal("1,08");
                                    }
                                    else if (poz["vat"].InnerText == "0")
                                    {
                                        idFaKraj_vat = "1002";
                                        przelicznik = Convert.ToDecimal("1,00");
                                    }

                                    // Dots become commas and spaces are removed before conversion.
                                    // cenadet '10.00' becomes 10,00, and at rate 23 the value is
                                    // 10.00 × 1.23 = 12.30.
                                    wartoscBruttoPozycji = Convert.ToDecimal(poz["cenadet"].InnerText.Replace(".", ",").Replace(" ", "")) * przelicznik;
                                    // Built from cena with the same multiplier, so cena '8.00' at
                                    // rate 23 gives 9.84. The quantity is not part of either
                                    // value.
                                    wartoscNettoPozycji = Convert.ToDecimal(poz["cena"].InnerText.Replace(".", ",").Replace(" ", "")) * przelicznik;

                                    // opis is optional. When the element is missing the indexer
                                    // returns null, InnerText throws, and the empty catch keeps
                                    // the empty text.
                                    try
                                    {
                                        opis = poz["opis"].InnerText.Replace("'", "''");
                                    }
                                    catch
                                    {

                                    }

                                    // A code such as 'GTU_07' loses its prefix and converts to 7.
                                    // A missing element or non-numeric text leaves 0.
                                    try
                                    {
                                        gtu2a = Convert.ToInt16(poz["gtu"].InnerText.Replace("'", "''").Replace("GTU_", ""));
                                    }
                                    catch
                                    {
                                        gtu2a = 0;
                                    }

                                    // The insert text is the rImportDodajTw template with each
                                    // <tw_...> placeholder replaced. tw_id becomes a subquery that
                                    // takes MAX(tw_id)+1 on the server, or 1 for an empty table.
                                    // Text values have single quotes doubled, so AB'C is written
                                    // as AB''C inside a literal. Price fields are rewritten with
                                    // dots. The gross price is formatted with n2 and then loses
                                    // ordinary and non-breaking spaces, so 1234.5, formatted as '1
                                    // 234,50' under a culture that groups with non-breaking
                                    // spaces, ends as '1234.50'.
                                    SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", "1").Replace("<tw_symbol>", poz["indeks"].InnerText.Replace("'", "''")).Replace("<tw_nazwa>", poz["nazwa"].InnerText.Replace("'", "''")).Replace("<tw_opis>", opis).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", "szt.").Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", poz["cenadet"].InnerText.Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", poz["cena"].InnerText.Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>","").Replace("<tw_GTU>", gtu2a.ToString()), con);
                                    // Runs at once on the shared connection, so the lookup that
                                    // follows can already see the new product.
                                    cmd.ExecuteNonQuery();

                                }
                                else
                                {
                                    // Known product: the same rate mapping and values are
                                    // computed, but nothing is inserted and the existing product
                                    // data is left as it is.
                                    if (poz["vat"].InnerText == "23")
                                    {
                                        idFaKraj_vat = "1000";
                                        przelicznik = Convert.ToDecimal("1,23");
                                    }
                                    else if (poz["vat"].InnerText == "8")
                                    {
                                        idFaKraj_vat = "1001";
                                        przelicznik = Convert.ToDecimal("1,08");
                                    }
                                    else if (poz["vat"].InnerText == "0")
                                    {
                                        idFaKraj_vat = "1002";
                                        przelicznik = Convert.ToDecimal("1,00");
                                    }

                                    wartoscBruttoPozycji = Convert.ToDecimal(poz["cenadet"].InnerText.Replace(".", ",").Replace(" ", "")) * przelicznik;
                                    wartoscNettoPozycji = Convert.ToDecimal(poz["cena"].InnerText.Replace(".", ",").Replace(" ", "")) * przelicznik;
                                }

                                // Looked up again after the possible insert, so dt.Rows[0] holds
                                // tw_id on both paths. If no row comes back, Rows[0] throws and
                                // the position is reported instead of appended.
                                SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                                da2.SelectCommand.Parameters.AddWithValue("@symbol", poz["indeks"].InnerText);
                                dt = new DataTable();
                                da2.Fill(dt);

                                string nr_wzx = "";

                                try
                                {
                                    // nr_wz is optional. When present it travels with the
                                    // position; otherwise an empty text is passed.
                                    nr_wzx = poz["nr_wz"].InnerText.Replace("'", "''");
                                }
                                catch
                                {

                                }

                                // Reset and read again because the earlier read of opis happened
                                // only on the insert path.
                                opis = "";
                                try
                                {
                                    opis = poz["opis"].InnerText.Replace("'", "''");
                                }
                                catch
                                {

                                }

                                {
                                    // The line number is one more than the grid's current row
                                    // count and replaces the file's lp value. Appended positions
                                    // therefore continue after any rows already on the document.
                                    lp2 = (dgvTowary.Rows.Count + 1).ToString();
                                    var DataDodania2 = DateTime.Now;
                                    string barCode2 = DataDodania2.ToString("yyMMddHHmmssff");
                                    // The generated code is the 14-digit timestamp yyMMddHHmmssff
                                    // followed by the current row count. Two positions added in
                                    // the same hundredth of a second still get different suffixes,
                                    // such as 3 and then 4, as long as each append grows the grid.
                                    barCode2 = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();

                                    // Raised before each append and lowered only once, at the end
                                    // of the handler, so it stays set for the rest of the import.
                                    wczytuje = true;
                                    // Appends the position with the looked-up tw_id, type 'T', the
                                    // symbol and name, quantity and cena at two decimals, the
                                    // multiplier, the rate with a percent sign, the computed net
                                    // value, the WZ number and the description, plus idFaKraj_vat.
                                    // ilosc and cena are read here, so a missing or non-numeric
                                    // element throws and the position is reported.
                                    dodajTowarRowsAdd(lp2, barCode2, dok_id, dt.Rows[0]["tw_id"].ToString(), "T", "", poz["indeks"].InnerText.Replace("'", "''"), poz["nazwa"].InnerText.Replace("'", "''"), Convert.ToDecimal(poz["ilosc"].InnerText.Replace(".", ",").Replace(" ", "")).ToString("n2"), Convert.ToDecimal(poz["cena"].InnerText.Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), poz["vat"].InnerText + "%", wartoscNettoPozycji.ToString("n2"), "0", Convert.ToDecimal(poz["cena"].InnerText.Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_wzx, "", opis, "0", "0", Convert.ToDecimal(poz["cena"].InnerText.Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                                }
                            }
                            catch (Exception err)
                            {
                                // lp2 still shows the file's lp unless the failure came after it
                                // was replaced by the grid-based number. The remaining positions
                                // are still processed.
                                MessageBox.Show("Błąd dodania pozycji.\r\n" + lp2 + "\r\n" + indeks2 + "\r\n" + towar2 + "\r\n" + err.Message);
                            }
                        }
                        // Closed once, after the last position has been handled.
                        con.Close();
                    }
                }
            }

            ////importFV csv

            if (cbWczytajDane.Text == "Elit Polska FV/WZ - plik csv")
            {
                // The outer try covers the whole block. Any failure outside the per-line handlers,
                // such as a connection that cannot open, becomes a message with the full exception
                // text.
                try
                {
                    DataTable info = new DataTable();
                    OpenFileDialog importOferty = new OpenFileDialog();
                    importOferty.Filter = "Pliki CSV|*.csv|Wszystkie pliki|*.*";
                    importOferty.Multiselect = false;
                    // The dialog result is not checked. On cancel FileName stays empty and parsing
                    // is skipped, but the saving loop below still runs over the empty table.
                    importOferty.ShowDialog();
                    if (importOferty.FileName != "")
                    {
                        try
                        {
                            // Lines are decoded with Encoding.Default. Characters come out right
                            // only when the file was written in the encoding that property stands
                            // for on this runtime and system.
                            string[] lines = File.ReadAllLines(importOferty.FileName, Encoding.Default);
                            // Twelve columns with the common names that the saving loop reads. The
                            // table carries the parsed lines from the file loop to the database
                            // loop.
                            info.Columns.Add("Typ");
                            info.Columns.Add("Symbol");
                            info.Columns.Add("Nazwa");
                            info.Columns.Add("Opis");
                            info.Columns.Add("Ilosc");
                            info.Columns.Add("JM");
                            info.Columns.Add("CenaNetto");
                            info.Columns.Add("CenaBrutto");
                            info.Columns.Add("WartoscNetto");
                            info.Columns.Add("WartoscBrutto");
                            info.Columns.Add("KwotaVAT");
                            info.Columns.Add("StawkaVAT");

                            // Every line is attempted in turn, header included.
                            foreach (string line in lines)
                            {
                                // The header, any line whose numbers fail to convert, and any line
                                // with fewer than 11 cells all throw and are skipped without
                                // notice.
                                try
                                {
                                    // podzielAPxml is called with ';' as separator and '"' as
                                    // quote character. Cells can still carry surrounding quotes,
                                    // and these are removed field by field below.
                                    string[] cells = podzielAPxml(line, ';', '"');

                                    // Cell 4 becomes cenaNetto, cell 5 cenaBrutto and cell 3
                                    // ilosc. Quotes and spaces are removed and dots turned into
                                    // commas, so '12.50' parses as 12.5 under a comma-decimal
                                    // culture.
                                    double cenaNetto = Convert.ToDouble(cells[4].ToString().Replace("\"", "").Replace(".", ",").Replace(" ", ""));
                                    double cenaBrutto = Convert.ToDouble(cells[5].ToString().Replace("\"", "").Replace(".", ",").Replace(" ", ""));
                                    double ilosc = Convert.ToDouble(cells[3].ToString().Replace("\"", "").Replace(".", ",").Replace(" ", ""));
                                    // Line values are unit price times quantity, rounded to cents
                                    // with midpoints away from zero. So 12.50 × 3 gives 37.50, and
                                    // an exact half cent such as 0.125 becomes 0.13 rather than
                                    // 0.12.
                                    double netto = Math.Round(cenaNetto * ilosc, 2, MidpointRounding.AwayFromZero);
                                    double brutto = Math.Round(cenaBrutto * ilosc, 2, MidpointRounding.AwayFromZero);

                                    string indeks = "";
                                    // A cell wrapped in quotes loses its last and then its first
                                    // character, so '"AB-1"' becomes 'AB-1'. Unquoted cells are
                                    // taken as they are.
                                    if (cells[1].StartsWith("\"") && cells[1].EndsWith("\""))
                                    {
                                        indeks = cells[1].ToString().Remove(cells[1].Length - 1, 1).Remove(0, 1);
                                    }
                                    else
                                    {
                                        indeks = cells[1].ToString();
                                    }
                                    string towar = "";
                                    if (cells[2].StartsWith("\"") && cells[2].EndsWith("\""))
                                    {
                                        towar = cells[2].ToString().Remove(cells[2].Length - 1, 1).Remove(0, 1);
                                    }
                                    else
                                    {
                                        towar = cells[2].ToString();
                                    }

                                    // Names longer than 50 characters are cut to the first 50, and
                                    // this block does not keep the rest anywhere.
                                    if (towar.Length > 50)
                                    {
                                        towar = towar.Substring(0, 50);
                                    }

                                    string opis2 = "";
                                    // Cell 8 becomes the description and is unwrapped the same
                                    // way.
                                    if (cells[8].StartsWith("\"") && cells[8].EndsWith("\""))
                                    {
                                        opis2 = cells[8].ToString().Remove(cells[8].Length - 1, 1).Remove(0, 1);
                                    }
                                    else
                                    {
                                        opis2 = cells[8].ToString();
                                    }

                                    // Non-empty cells 9 and 10 are appended as lines headed 'Nr
                                    // katalogowy' and 'Indeks'. With an empty cell 8 the
                                    // description then begins with a newline.
                                    if (cells[9].ToString() != "") { opis2 = opis2 + "\nNr katalogowy: " + cells[9].ToString().Replace("\"", ""); }
                                    if (cells[10].ToString() != "") { opis2 = opis2 + "\nIndeks: " + cells[10].ToString().Replace("\"", ""); }

                                    // Stored as formatted text: quantity with N3, prices and
                                    // values with N2, and the VAT amount as gross minus net. The
                                    // rate from cell 6 loses quotes, percent sign and spaces, so
                                    // '23%' becomes '23' and '23.00' becomes '23,00'.
                                    info.Rows.Add("T", indeks, towar, opis2, ilosc.ToString("N3"), "szt.", cenaNetto.ToString("N2"), cenaBrutto.ToString("N2"), netto.ToString("N2"), brutto.ToString("N2"), (brutto - netto).ToString("N2"), cells[6].ToString().Replace("\"", "").Replace(".", ",").Replace("%", "").Replace(" ", ""));
                                }
                                catch { }
                            }
                        }
                        catch { }
                    }

                    // The save loop shares one connection across all rows. It runs even when
                    // nothing was parsed, and then simply finds no rows.
                    SqlConnection con = new SqlConnection(polacz);
                    con.Open();
                    // il counts the rows reached so far, including failing ones, and is shown in
                    // the error message.
                    int il = 0;
                    string symbol = "";
                    string nazwa = "";
                    foreach (DataRow row in info.Rows)
                    {
                        try
                        {
                            il++;
                            // Quote-doubled copies kept for the error message only. The lookup
                            // below uses the trimmed raw symbol.
                            symbol = row["Symbol"].ToString().Replace("'", "''").Trim(); nazwa = row["Nazwa"].ToString().Replace("'", "''").Trim();
                            SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Trimmed, so stray spaces around the symbol in the file do not make a
                            // known product look unknown.
                            da.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString().Trim());
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            string idFaKraj_vat = "1000";
                            decimal przelicznik = Convert.ToDecimal("1,23");
                            decimal wartoscBruttoPozycji = 0;
                            decimal wartoscNettoPozycji = 0;
                            string nrfabryczny = "";
                            string kodean = "";


                            if (dt.Rows.Count == 0)
                            {
                                int gtu2a = 0;
                                // The column was created as StawkaVAT and is read as StawkaVat,
                                // which DataTable accepts through its case-insensitive fallback
                                // for column names. Removing ',00' turns '23,00' into '23', so it
                                // matches.
                                if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                // Both values are the unit net price times the multiplier, so
                                // CenaNetto '10,00' at rate 23 gives 12.30 for each. Quantity is
                                // not applied.
                                wartoscBruttoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                                try
                                {
                                    // The table built above has no 'Nr producenta' column, so the
                                    // indexer throws and the empty catch leaves the value empty.
                                    nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                try
                                {
                                    // The same applies to 'EAN': no such column exists in this
                                    // table, so kodean stays empty.
                                    kodean = row["EAN"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                // Same template fill as the XML block. Here the unit comes from
                                // the JM column, which holds 'szt.' for every parsed line. tw_opis
                                // receives nrfabryczny and the barcode placeholder receives
                                // kodean, both empty for this table.
                                SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", "1").Replace("<tw_symbol>", row["Symbol"].ToString().Replace("'", "''").Trim()).Replace("<tw_nazwa>", row["Nazwa"].ToString().Replace("'", "''").Trim()).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", row["JM"].ToString().Replace("'", "''").Trim()).Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row["CenaNetto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row["CenaNetto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", kodean).Replace("<tw_GTU>", gtu2a.ToString()), con);
                                cmd.ExecuteNonQuery();

                            }
                            else
                            {
                                if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                wartoscBruttoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            }

                            // Looked up again after the possible insert, so tw_id is available on
                            // both paths. This time the symbol is passed without trimming.
                            SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            da2.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString());
                            dt = new DataTable();
                            da2.Fill(dt);

                            string nr_oryg2 = "";
                            nrfabryczny = "";

                            try
                            {
                                nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''");
                            }
                            catch
                            {

                            }

                            {
                                // The line number and code come from the grid at the moment of
                                // each append, so they depend on rows already present, not only on
                                // the order in the file.
                                string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                                var DataDodania2 = DateTime.Now;
                                string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                                barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                                wczytuje = true;
                                // Quantity is passed with three decimals. In the slot where the
                                // XML block passes wartoscNettoPozycji, this block passes
                                // wartoscBruttoPozycji. Both hold the same number here because
                                // they come from one formula.
                                dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), "T", "", row["Symbol"].ToString().Replace("'", "''").Trim(), row["Nazwa"].ToString().Replace("'", "''").Trim(), Convert.ToDecimal(row["Ilosc"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                            }
                        }
                        catch (Exception err)
                        {
                            // A failed row is reported with its running count, symbol and name,
                            // and later rows are still attempted.
                            MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol + "\r\n" + nazwa + "\r\n" + err.Message);
                        }
                    }
                    // Closed after the last row. Rows already appended stay on the grid even if
                    // some rows failed.
                    con.Close();
                }
                catch (Exception err)
                {
                    // Failures outside the per-row handling end up here, shown with the full
                    // exception text including the stack trace.
                    MessageBox.Show(err.ToString());
                }

            }

            // Matched by substring, so every selection text that contains both of these words
            // lands in this block.
            if (cbWczytajDane.Text.Contains("Inter Cars v2") && cbWczytajDane.Text.Contains("xml"))
            {
                // One try covers reading, parsing and saving. Unlike the per-row errors further
                // down, a parsing error here ends the whole block before anything is saved.
                try
                {
                    DataTable info = new DataTable();
                    OpenFileDialog importOferty = new OpenFileDialog();
                    importOferty.Filter = "Pliki XML|*.xml|Wszystkie pliki|*.*";
                    importOferty.Multiselect = false;
                    importOferty.ShowDialog();
                    // On cancel FileName is empty. No columns are created and info stays empty, so
                    // the save loop has nothing to do.
                    if (importOferty.FileName != "")
                    {
                        info.Columns.Add("Typ");
                        info.Columns.Add("Symbol");
                        info.Columns.Add("Nazwa");
                        info.Columns.Add("Opis");
                        info.Columns.Add("Ilosc");
                        info.Columns.Add("JM");
                        info.Columns.Add("CenaNetto");
                        info.Columns.Add("CenaBrutto");
                        info.Columns.Add("WartoscNetto");
                        info.Columns.Add("WartoscBrutto");
                        info.Columns.Add("KwotaVAT");
                        info.Columns.Add("StawkaVAT");
                        // An extra PKWiU column receives the sww value. The save loop below does
                        // not read it.
                        info.Columns.Add("PKWiU");

                        // XDocument.Load decodes the file according to its own XML declaration or
                        // byte-order mark.
                        XDocument xd = XDocument.Load(importOferty.FileName);

                        // poz and nag are searched in the root's default namespace. Their children
                        // are then looked up by plain name, so only children without a namespace
                        // match.
                        XNamespace ns = xd.Root.GetDefaultNamespace();

                        // Each poz element becomes one row of info, in document order.
                        foreach (XElement element in xd.Descendants(ns + "poz"))
                        {
                            // indeks, nazwa, tow_kod, ilosc, vat, cena and cenadet must be
                            // present. A missing one returns null, .Value throws, and the outer
                            // catch ends the whole import before anything is saved.
                            string indeks = element.Element("indeks").Value;                           

                            string towar = element.Element("nazwa").Value; 

                            string sww = "";
                            //sww
                            try
                            {
                                // sww is optional and stays empty when the element is absent.
                                if(element.Element("sww") != null)
                                {
                                    sww = element.Element("sww").Value;
                                }
                            }
                            catch
                            {
                                
                            }
                            // One leading space is removed, so ' ABC' becomes 'ABC'. Further
                            // leading spaces would remain.
                            if (sww.StartsWith(" "))
                            {
                                sww = sww.Substring(1, sww.Length - 1);
                            }


                            // The symbol followed by a space is removed wherever it occurs in the
                            // name. With symbol AB12, the name 'AB12 Filter' becomes 'Filter'.
                            towar = towar.Replace(indeks + " ", "");

                            string tow_kod = "";

                            // tow_kod is required and feeds the catalogue-number line of the
                            // description.
                            tow_kod = element.Element("tow_kod").Value;

                            string opis2 = "";
                            //opis
                            try
                            {
                                if (element.Element("opis") != null)
                                {
                                    opis2 = element.Element("opis").Value;
                                }
                            }
                            catch
                            {

                            }

                            // A non-empty tow_kod is appended as a 'Numer katalogowy' line, with a
                            // newline before it only when a description already exists.
                            if (tow_kod.Length > 0)
                            {
                                if(opis2 != "")
                                {
                                    opis2 += "\n";
                                }
                                opis2 = opis2 + "Numer katalogowy: " + tow_kod;
                            }

                            // A name over 50 characters is first put whole at the top of the
                            // description, and only then is the name cut to 50, so its text is not
                            // lost.
                            if(towar.Length > 50)
                            {
                                opis2 = towar + "\n" + opis2;
                                towar = towar.Substring(0, 50);
                            }

                            // Spaces are removed but dots are kept, so the quantity must use the
                            // culture's own decimal separator to convert.
                            double ilosc = Convert.ToDouble(element.Element("ilosc").Value.Replace(" ", ""));
                            string stawkaVat = element.Element("vat").Value;
                            // The net unit price is rounded to cents first, so every derived
                            // amount below starts from the rounded figure.
                            double cenaNetto = Math.Round(Convert.ToDouble(element.Element("cena").Value.Replace(" ","").Replace(".",",")), 2, MidpointRounding.AwayFromZero);
                            // Example: net 10.00 and quantity 3 give a position net of 30.00.
                            double nettoPoz = Math.Round(cenaNetto * ilosc, 2, MidpointRounding.AwayFromZero);
                            // The gross unit price is net × (100 + rate) / 100, so 10.00 at rate
                            // 23 gives 12.30. The rate text must convert as a number, or the whole
                            // import stops in the outer catch.
                            double cenaBrutto = Math.Round(cenaNetto * ((100 + Convert.ToDouble(stawkaVat)) / 100), 2, MidpointRounding.AwayFromZero);
                            // The position gross is the rounded gross unit price times quantity:
                            // 12.30 × 3 = 36.90. This can differ by a cent from applying the rate
                            // to the net total.
                            double bruttoPoz = Math.Round(cenaBrutto * ilosc, 2, MidpointRounding.AwayFromZero);
                            // The VAT amount is gross minus net, 36.90 − 30.00 = 6.90 in the
                            // example, rounded to cents again to remove floating-point residue.
                            double vatKwotaPoz = Math.Round(bruttoPoz - nettoPoz, 2, MidpointRounding.AwayFromZero);
                            double cenaBruttoCDetal = Math.Round(Convert.ToDouble(element.Element("cenadet").Value.Replace(" ", "").Replace(".", ",")), 2, MidpointRounding.AwayFromZero);
                            double bruttoCdetal = Math.Round(cenaBruttoCDetal * ((100 + Convert.ToDouble(stawkaVat)) / 100), 2, MidpointRounding.AwayFromZero);

                            // The rate is stored as the file's text, for example '23'. Quantity is
                            // stored with three decimals and the amounts with two.
                            info.Rows.Add("T", indeks, towar, opis2, ilosc.ToString("N3"), "szt.", cenaNetto.ToString("N2"), cenaBrutto.ToString("N2"), nettoPoz.ToString("N2"), bruttoPoz.ToString("N2"), vatKwotaPoz.ToString("N2"), stawkaVat, sww);
                        }

                        //nr oryginału
                        foreach (XElement element in xd.Descendants(ns + "nag"))
                        {
                            try
                            {
                                if (element.Element("numer") != null)
                                {
                                    string numer = element.Element("numer").Value;
                                    // With several nag elements the last one wins. The field is
                                    // replaced, not appended to.
                                    textNrOryginalu.Text = numer;
                                }
                                
                            }
                            catch { }
                        }

                    }
                    
                    // The saving loop for this block: each row is looked up by trimmed symbol,
                    // inserted when unknown, looked up again for tw_id and appended.
                    SqlConnection con = new SqlConnection(polacz);
                    con.Open();
                    int il = 0;
                    string symbol = "";
                    string nazwa = "";
                    foreach (DataRow row in info.Rows)
                    {
                        try
                        {
                            il++;
                            // Quote-doubled copies used only for the error message.
                            symbol = row["Symbol"].ToString().Replace("'", "''").Trim(); nazwa = row["Nazwa"].ToString().Replace("'", "''").Trim();
                            SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // The lookup uses the trimmed symbol, while the insert below also
                            // trims, so both agree on the stored value.
                            da.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString().Trim());
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            string idFaKraj_vat = "1000";
                            decimal przelicznik = Convert.ToDecimal("1,23");
                            decimal wartoscBruttoPozycji = 0;
                            decimal wartoscNettoPozycji = 0;
                            string nrfabryczny = "";
                            string kodean = "";


                            if (dt.Rows.Count == 0)
                            {
                                int gtu2a = 0;
                                // The rate text here is the file's vat value. '23' and '8' match,
                                // while a form such as '8.00' does not lose its decimals and falls
                                // back to the 23 defaults.
                                if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                // The CenaNetto column holds the already rounded unit price, so
                                // 10,00 at rate 23 gives 12.30 for both values.
                                wartoscBruttoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                                try
                                {
                                    // As with the CSV table, neither 'Nr producenta' nor 'EAN' is
                                    // among the columns defined above, so both lookups throw into
                                    // their empty catches.
                                    nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                try
                                {
                                    kodean = row["EAN"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                // The insert writes the symbol, the name, the unit 'szt.' from the
                                // JM column, the rate id and the prices. The description and
                                // barcode fields stay empty for this source.
                                SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", "1").Replace("<tw_symbol>", row["Symbol"].ToString().Replace("'", "''").Trim()).Replace("<tw_nazwa>", row["Nazwa"].ToString().Replace("'", "''").Trim()).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", row["JM"].ToString().Replace("'", "''").Trim()).Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row["CenaNetto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row["CenaNetto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", kodean).Replace("<tw_GTU>", gtu2a.ToString()), con);
                                cmd.ExecuteNonQuery();

                            }
                            else
                            {
                                if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                wartoscBruttoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            }

                            // Second lookup after the possible insert. Its first row supplies
                            // tw_id to the append below.
                            SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            da2.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString());
                            dt = new DataTable();
                            da2.Fill(dt);

                            string nr_oryg2 = "";
                            nrfabryczny = "";

                            try
                            {
                                nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''");
                            }
                            catch
                            {

                            }

                            {
                                // The line number continues from the grid's row count at the time
                                // of this append.
                                string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                                var DataDodania2 = DateTime.Now;
                                string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                                barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                                wczytuje = true;
                                // The name passed on may already be cut to 50 characters. The full
                                // name survives only in the Opis column, which this call does not
                                // receive.
                                dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), "T", "", row["Symbol"].ToString().Replace("'", "''").Trim(), row["Nazwa"].ToString().Replace("'", "''").Trim(), Convert.ToDecimal(row["Ilosc"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                            }
                        }
                        catch (Exception err)
                        {
                            // The running count il identifies the failing row even when symbol and
                            // name are empty.
                            MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol + "\r\n" + nazwa + "\r\n" + err.Message);
                        }
                    }
                    // Closed once all rows of info have been attempted.
                    con.Close();
                }
                catch (Exception err)
                {
                    // Reached for parsing errors and connection failures, with the full exception
                    // text.
                    MessageBox.Show(err.ToString());
                }

            }

            ////LARSSON csv

            if (cbWczytajDane.Text == "Larsson FV/WZ  - plik csv")
            {
                try
                {
                    DataTable info = new DataTable();
                    OpenFileDialog importOferty = new OpenFileDialog();
                    importOferty.Filter = "Pliki CSV|*.csv|Wszystkie pliki|*.*";
                    importOferty.Multiselect = false;
                    importOferty.ShowDialog();
                    if (importOferty.FileName != "")
                    {
                        try
                        {
                            // Decoded with Encoding.Default, like the other semicolon file above.
                            string[] lines = File.ReadAllLines(importOferty.FileName, Encoding.Default);
                            info.Columns.Add("Typ");
                            info.Columns.Add("Symbol");
                            info.Columns.Add("Nazwa");
                            info.Columns.Add("Opis");
                            info.Columns.Add("Ilosc");
                            info.Columns.Add("JM");
                            info.Columns.Add("CenaNetto");
                            info.Columns.Add("CenaBrutto");
                            info.Columns.Add("WartoscNetto");
                            info.Columns.Add("WartoscBrutto");
                            info.Columns.Add("KwotaVAT");
                            info.Columns.Add("StawkaVAT");

                            foreach (string line in lines)
                            {
                                try
                                {
                                    // Split with ';' as separator and '"' as quote character, as
                                    // in the earlier CSV block.
                                    string[] cells = podzielAPxml(line, ';', '"');
                                    // Only lines with exactly 9 cells are used, and a first cell
                                    // of 'lp' in any letter case marks the header. Other lines,
                                    // such as totals with a different cell count, are ignored.
                                    if (cells.Length == 9 && cells[0].ToString().ToLower() != "lp")
                                    {
                                        // Cell 5 becomes cenaNetto and cell 7 cenaBrutto. Quotes
                                        // are removed and dots become commas before conversion.
                                        double cenaNetto = Convert.ToDouble(cells[5].ToString().Replace("\"", "").Replace(".", ","));
                                        double cenaBrutto = Convert.ToDouble(cells[7].ToString().Replace("\"", "").Replace(".", ","));
                                        // The rate is derived from the two prices and rounded to a
                                        // whole percent: 12.30 / 10.00 × 100 − 100 = 23. A zero
                                        // cenaNetto gives a non-finite ratio, and no listed rate
                                        // matches it later.
                                        double vat = Math.Round(cenaBrutto / cenaNetto * 100 - 100, 0, MidpointRounding.AwayFromZero);
                                        // Cell 3 is read into wartosc.
                                        double wartosc = Convert.ToDouble(cells[3].ToString().Replace("\"", "").Replace(".", ","));
                                        // wartosc grossed up by the derived rate, so 20.00 at rate
                                        // 23 gives 24.60.
                                        double wartoscZVat = Math.Round(wartosc * ((100 + vat) / 100), 2, MidpointRounding.AwayFromZero);
                                        string symbolPoz = "";
                                        // A quoted symbol loses its surrounding quotes, the same
                                        // way as in the earlier CSV block.
                                        if (cells[1].StartsWith("\"") && cells[1].EndsWith("\""))
                                        {
                                            symbolPoz = cells[1].ToString().Remove(cells[1].Length - 1, 1).Remove(0, 1);
                                        }
                                        else
                                        {
                                            symbolPoz = cells[1].ToString();
                                        }

                                        string nazwaPoz = "";
                                        if (cells[2].StartsWith("\"") && cells[2].EndsWith("\""))
                                        {
                                            nazwaPoz = cells[2].ToString().Remove(cells[2].Length - 1, 1).Remove(0, 1);
                                        }
                                        else
                                        {
                                            nazwaPoz = cells[2].ToString();
                                        }

                                        // Columns are filled in this order: wartosc goes to
                                        // CenaNetto and wartoscZVat to CenaBrutto, cenaNetto and
                                        // cenaBrutto go to WartoscNetto and WartoscBrutto, cell 4
                                        // goes to Ilosc and cell 6 to KwotaVAT. The saving loop
                                        // prices positions from CenaNetto, which therefore carries
                                        // cell 3.
                                        info.Rows.Add("T", symbolPoz, nazwaPoz, "", cells[4].Replace("\"", "").Replace(".", ","), "szt.", wartosc.ToString("N2"), wartoscZVat.ToString("N2"), cenaNetto.ToString("N2"), cenaBrutto.ToString("N2"), cells[6].ToString().Replace("\"", "").Replace(".", ",").Replace(" ", ""), vat.ToString("F0"));
                                    }
                                }
                                catch {}
                            }
                        }
                        catch { }
                    }

                    // Saving loop for this block, run even when the dialog was cancelled and info
                    // is empty.
                    SqlConnection con = new SqlConnection(polacz);
                    con.Open();
                    int il = 0;
                    string symbol = "";
                    string nazwa = "";
                    foreach (DataRow row in info.Rows)
                    {
                        try
                        {
                            il++;
                            symbol = row["Symbol"].ToString().Replace("'", "''").Trim(); nazwa = row["Nazwa"].ToString().Replace("'", "''").Trim();
                            SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Lookup by the trimmed symbol taken from cell 1.
                            da.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString().Trim());
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            string idFaKraj_vat = "1000";
                            decimal przelicznik = Convert.ToDecimal("1,23");
                            decimal wartoscBruttoPozycji = 0;
                            decimal wartoscNettoPozycji = 0;
                            string nrfabryczny = "";
                            string kodean = "";


                            if (dt.Rows.Count == 0)
                            {
                                int gtu2a = 0;
                                // StawkaVAT holds the derived whole-number rate, such as '23', so
                                // it matches directly. A derived rate such as 7 keeps the 23
                                // defaults.
                                if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                // Prices come from CenaNetto, which in this block holds cell 3 of
                                // the file line.
                                wartoscBruttoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                                try
                                {
                                    // No 'Nr producenta' column exists in this table, so the value
                                    // stays empty.
                                    nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                try
                                {
                                    kodean = row["EAN"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                // Insert with the unit 'szt.' from the JM column and empty
                                // description and barcode.
                                SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", "1").Replace("<tw_symbol>", row["Symbol"].ToString().Replace("'", "''").Trim()).Replace("<tw_nazwa>", row["Nazwa"].ToString().Replace("'", "''").Trim()).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", row["JM"].ToString().Replace("'", "''").Trim()).Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row["CenaNetto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row["CenaNetto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", kodean).Replace("<tw_GTU>", gtu2a.ToString()), con);
                                cmd.ExecuteNonQuery();

                            }
                            else
                            {
                                if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                wartoscBruttoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            }

                            SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Second lookup after the possible insert, supplying tw_id.
                            da2.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString());
                            dt = new DataTable();
                            da2.Fill(dt);

                            string nr_oryg2 = "";
                            nrfabryczny = "";

                            try
                            {
                                nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''");
                            }
                            catch
                            {

                            }

                            {
                                string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                                var DataDodania2 = DateTime.Now;
                                string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                                barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                                wczytuje = true;
                                // The quantity is the Ilosc column, which is cell 4 with dots
                                // turned into commas, formatted to three decimals.
                                dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), "T", "", row["Symbol"].ToString().Replace("'", "''").Trim(), row["Nazwa"].ToString().Replace("'", "''").Trim(), Convert.ToDecimal(row["Ilosc"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                            }
                        }
                        catch (Exception err)
                        {
                            // Each failed row is reported separately, and the loop carries on.
                            MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol + "\r\n" + nazwa + "\r\n" + err.Message);
                        }
                    }
                    con.Close();
                }
                catch (Exception err)
                {
                    // Failures outside the per-row handling are reported with the full exception
                    // text.
                    MessageBox.Show(err.ToString());
                }

            }

            ////Auto Partner FV/WZ - plik xml

            if (cbWczytajDane.Text == "Auto Partner FV/WZ  - plik xml")
            {

                try
                {
                    OpenFileDialog importOferty = new OpenFileDialog();
                    importOferty.Filter = "Pliki XML|*.xml|Wszystkie pliki|*.*";
                    importOferty.Multiselect = false;
                    importOferty.ShowDialog();
                    // Parsing and saving both happen only when a file was chosen.
                    if (importOferty.FileName != "")
                    {
                        DataTable info = new DataTable();
                        info.Columns.Add("Typ");
                        info.Columns.Add("Symbol");
                        info.Columns.Add("Nazwa");
                        info.Columns.Add("Opis");
                        info.Columns.Add("Ilosc");
                        info.Columns.Add("JM");
                        info.Columns.Add("CenaNetto");
                        info.Columns.Add("CenaBrutto");
                        info.Columns.Add("WartoscNetto");
                        info.Columns.Add("WartoscBrutto");
                        info.Columns.Add("KwotaVAT");
                        info.Columns.Add("StawkaVAT");
                        // The extra KodGTU column carries a GTU code, which only the second layout
                        // fills.
                        info.Columns.Add("KodGTU");
                        // ReadAllText without an encoding uses a byte-order mark when there is one
                        // and UTF-8 otherwise. The text is used to detect the layout and, in the
                        // first layout, to parse the positions.
                        string strTmp2 = System.IO.File.ReadAllText(importOferty.FileName);

                    // The layout is chosen by a marker string in the text. A file containing
                    // neither marker leaves info empty, and nothing is saved.
                    if (strTmp2.Contains("Nextis.XMLService"))
                    {
                        // Each self-closing <Item .../> tag is one position. '.' in the pattern
                        // does not match line breaks, so an item must sit on a single line to be
                        // found.
                        foreach (Match m in Regex.Matches(strTmp2, "<Item(.*?)/>"))
                        {
                            // The matched tag is split on spaces with '"' passed as the quote
                            // character, and each resulting token is then recognised by its
                            // attribute name.
                            string[] pozycja = podzielAPxml(m.ToString(), ' ', '"');

                            // All values start at zero or empty, so a missing attribute leaves its
                            // default in the row.
                            double wartoscNetto = 0;
                            double cenaNetto = 0;
                            double wartoscBrutto = 0;
                            double cenaBrutto = 0;

                            int stawkaVat = 0;

                            double ilosc = 0;

                            string indeks = "";
                            string towar = "";
                            string opis = "";

                            foreach (string item in pozycja)
                            {
                                // Names are tested with the '=' included, so
                                // 'TotalPriceAfterDiscount=' does not match
                                // 'TotalPriceAfterDiscountWithVAT='. Values lose their quotes, and
                                // prices have dots turned into commas.
                                if (item.StartsWith("VAT="))
                                {
                                    stawkaVat = Convert.ToInt32(item.Replace("VAT=", "").Replace("\"", ""));
                                }
                                else if (item.StartsWith("Text="))
                                {
                                    towar = item.Replace("Text=", "").Replace("\"", "");
                                }
                                else if (item.StartsWith("TotalPriceAfterDiscountWithVAT="))
                                {
                                    wartoscBrutto = Convert.ToDouble(item.Replace("TotalPriceAfterDiscountWithVAT=", "").Replace("\"", "").Replace(".", ","));
                                }
                                else if (item.StartsWith("TotalPriceAfterDiscount="))
                                {
                                    wartoscNetto = Convert.ToDouble(item.Replace("TotalPriceAfterDiscount=", "").Replace("\"", "").Replace(".", ","));
                                }
                                else if (item.StartsWith("UnitPriceAfterDiscountWithVAT="))
                                {
                                    cenaBrutto = Convert.ToDouble(item.Replace("UnitPriceAfterDiscountWithVAT=", "").Replace("\"", "").Replace(".", ","));
                                }
                                else if (item.StartsWith("UnitPriceAfterDiscount="))
                                {
                                    cenaNetto = Convert.ToDouble(item.Replace("UnitPriceAfterDiscount=", "").Replace("\"", "").Replace(".", ","));
                                }
                                else if (item.StartsWith("Quantity="))
                                {
                                    // Quantity keeps its dot, so it must already use the culture's
                                    // decimal separator to convert.
                                    ilosc = Convert.ToDouble(item.Replace("Quantity=", "").Replace("\"", ""));
                                }
                                else if (item.StartsWith("Mark="))
                                {
                                    opis = item.Replace("Mark=", "").Replace("\"", "");
                                }
                                else if (item.StartsWith("ProductKey="))
                                {
                                    // ProductKey becomes the symbol used for lookup and insert.
                                    indeks = item.Replace("ProductKey=", "").Replace("\"", "");
                                }
                            }

                            // When the VAT attribute is missing (0) or both unit prices are equal,
                            // the rate is derived from the totals: 123.00 / 100.00 rounds to 1.23,
                            // and × 100 − 100 gives 23. A zero net total makes the value
                            // non-finite, and the conversion then throws into the outer catch.
                            if(stawkaVat == 0 || cenaNetto == cenaBrutto)
                            {
                                stawkaVat = Convert.ToInt32(Math.Round(wartoscBrutto / wartoscNetto, 2, MidpointRounding.AwayFromZero)*100 - 100);
                                
                            }

                            // When both unit prices are equal, the gross price is rebuilt from the
                            // net price and the rate, so 10.00 at 23 gives 12.30. Otherwise the
                            // given gross price is only rounded to cents.
                            if(cenaBrutto == cenaNetto)
                            {
                                cenaBrutto = Math.Round(cenaNetto * ((100 + Convert.ToDouble(stawkaVat)) / 100), 2, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                cenaBrutto = Math.Round(cenaBrutto, 2, MidpointRounding.AwayFromZero);
                            }

                            // Mark becomes the description with a 'Producent: ' prefix. An empty
                            // Mark leaves the description empty.
                            if (opis != "") { opis = "Producent: " + opis; }

                            // Amounts are stored with F2 and quantity with F3. KodGTU is 0 for
                            // this layout.
                            info.Rows.Add("T", indeks, towar, opis, ilosc.ToString("F3"), "szt.", cenaNetto.ToString("F2"), cenaBrutto.ToString("F2"), wartoscNetto.ToString("F2"), wartoscBrutto.ToString("F2"), (wartoscBrutto - wartoscNetto).ToString("F2"), stawkaVat.ToString("F0"),0);

                        }


                        //wyszukanie nr faktury
                        string numer = "";

                        // The leading space in the pattern keeps attributes such as OrderNumber
                        // from matching. With several Number attributes, the last match wins.
                        foreach(Match m in Regex.Matches(strTmp2, " Number=\"(.*?)\""))
                        {
                            numer = m.ToString().Replace(" Number=\"", "").Replace("\"","");
                        }
                        // The field is replaced, not appended to, and becomes empty when no Number
                        // attribute is found.
                        textNrOryginalu.Text = numer;
                    }
                    else if(strTmp2.Contains("Faktura_dane"))
                    {
                        DataSet dataSet2 = new DataSet();
                        // ReadXml infers tables from the element structure. Each line element
                        // whose name starts with Lp becomes its own table, and only its first row
                        // is read.
                        dataSet2.ReadXml(importOferty.FileName);


                            string nr_faktury_org = "";

                            foreach (DataTable table in dataSet2.Tables)
                            {
                                if (table.TableName.StartsWith("Lp"))
                                {
                                    // Unit net price, gross price and quantity are cleaned of '%'
                                    // and spaces and given comma decimals before conversion.
                                    double cenaNetto = Convert.ToDouble(table.Rows[0]["Cena_jednostkowa"].ToString().Replace("%", "").Replace(" ", "").Replace(".", ","));
                                    double cenaBrutto = Convert.ToDouble(table.Rows[0]["Cena_brutto"].ToString().Replace("%", "").Replace(" ", "").Replace(".", ","));
                                    double ilosc = Convert.ToDouble(table.Rows[0]["Ilosc"].ToString().Replace("%", "").Replace(" ", "").Replace(".", ","));

                                    // Values are unit price × quantity rounded to cents, so 10.00
                                    // × 2 = 20.00 and 12.30 × 2 = 24.60.
                                    double wartoscNetto = Math.Round(cenaNetto * ilosc, 2, MidpointRounding.AwayFromZero);
                                    double wartoscBrutto = Math.Round(cenaBrutto * ilosc, 2, MidpointRounding.AwayFromZero);

                                    int kodgtu = 0;
                                    try
                                    {
                                        // A missing gtu column or non-numeric text leaves 0.
                                        kodgtu = Convert.ToInt32(table.Rows[0]["gtu"].ToString());
                                    }
                                    catch
                                    {
                                        kodgtu = 0;
                                    }

                                    string nazwaPoz = "";
                                    string opis = "";
                                    // Names longer than 40 characters are cut to 40, and the full
                                    // text goes into the description.
                                    if (table.Rows[0]["Nazwa_towaru"].ToString().Length > 40)
                                    {
                                        nazwaPoz = table.Rows[0]["Nazwa_towaru"].ToString().Substring(0, 40);
                                        opis = table.Rows[0]["Nazwa_towaru"].ToString();
                                    }
                                    else
                                    {
                                        nazwaPoz = table.Rows[0]["Nazwa_towaru"].ToString();
                                    }

                                    // The rate loses '%', spaces, commas and dots, so '23%'
                                    // becomes '23'. A decimal form such as '23,00' would become
                                    // '2300' and match no known rate.
                                    info.Rows.Add("T", table.Rows[0]["Kod_towaru"].ToString(), nazwaPoz, opis, ilosc.ToString("F3"), table.Rows[0]["Jednostka_miary"].ToString(), cenaNetto.ToString("F2"), cenaBrutto.ToString("F2"), wartoscNetto.ToString("F2"), wartoscBrutto.ToString("F2"), (wartoscBrutto - wartoscNetto).ToString("F2"), table.Rows[0]["Stawka_vat"].ToString().Replace("%", "").Replace(" ", "").Replace(",", "").Replace(".",""), kodgtu);

                                }
                                else if (table.TableName.StartsWith("Odbiorca"))
                                {
                                    // The invoice number comes from the Numer_fatury column of the
                                    // table whose name starts with Odbiorca. If there are several
                                    // such tables, the last one wins.
                                    nr_faktury_org = table.Rows[0]["Numer_fatury"].ToString();
                                }
                            }
                            textNrOryginalu.Text = nr_faktury_org;
                        }

                    // The saving loop runs for either layout. When neither marker matched, info
                    // has its columns but no rows.
                    SqlConnection con = new SqlConnection(polacz);
                        con.Open();
                        int il = 0;
                        string symbol = "";
                        string nazwa = "";
                        foreach (DataRow row in info.Rows)
                        {
                            try
                            {
                                il++;
                                symbol = row["Symbol"].ToString().Replace("'", "''").Trim(); nazwa = row["Nazwa"].ToString().Replace("'", "''").Trim();
                                SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                                // Lookup by the trimmed symbol.
                                da.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString().Trim());
                                DataTable dt = new DataTable();
                                da.Fill(dt);

                                string idFaKraj_vat = "1000";
                                decimal przelicznik = Convert.ToDecimal("1,23");
                                decimal wartoscBruttoPozycji = 0;
                                decimal wartoscNettoPozycji = 0;
                                string nrfabryczny = "";
                                string kodean = "";


                                if (dt.Rows.Count == 0)
                                {
                                    int gtu2a = 0;
                                    // The stored rate is compared as text after ',00' is removed,
                                    // so '23' and '8' match.
                                    if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                    {
                                        idFaKraj_vat = "1000";
                                        przelicznik = Convert.ToDecimal("1,23");
                                    }
                                    else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                    {
                                        idFaKraj_vat = "1001";
                                        przelicznik = Convert.ToDecimal("1,08");
                                    }
                                    else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                    {
                                        idFaKraj_vat = "1002";
                                        przelicznik = Convert.ToDecimal("1,00");
                                    }

                                    // CenaNetto at rate 8: '10.00' becomes 10,00 and then 10.80
                                    // for both values.
                                    wartoscBruttoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                    wartoscNettoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                                    try
                                    {
                                        nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''").Trim();
                                    }
                                    catch
                                    {

                                    }

                                    try
                                    {
                                        // The GTU code comes from KodGTU. A value such as 'GTU_07'
                                        // becomes 7, and a plain number passes through. It is
                                        // non-zero only for the second layout.
                                        gtu2a = Convert.ToInt16(row["KodGTU"].ToString().Replace("'", "''").Replace("GTU_", ""));
                                    }
                                    catch
                                    {
                                        gtu2a = 0;
                                    }

                                    try
                                    {
                                        kodean = row["EAN"].ToString().Replace("'", "''").Trim();
                                    }
                                    catch
                                    {

                                    }

                                    // The insert also writes tw_GTU from gtu2a, so the code read
                                    // above reaches the product record.
                                    SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", "1").Replace("<tw_symbol>", row["Symbol"].ToString().Replace("'", "''").Trim()).Replace("<tw_nazwa>", row["Nazwa"].ToString().Replace("'", "''").Trim()).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", row["JM"].ToString().Replace("'", "''").Trim()).Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row["CenaNetto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row["CenaNetto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", kodean).Replace("<tw_GTU>", gtu2a.ToString()), con);
                                    cmd.ExecuteNonQuery();

                                }
                                else
                                {
                                    if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                    {
                                        idFaKraj_vat = "1000";
                                        przelicznik = Convert.ToDecimal("1,23");
                                    }
                                    else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                    {
                                        idFaKraj_vat = "1001";
                                        przelicznik = Convert.ToDecimal("1,08");
                                    }
                                    else if (row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                    {
                                        idFaKraj_vat = "1002";
                                        przelicznik = Convert.ToDecimal("1,00");
                                    }

                                    wartoscBruttoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                    wartoscNettoPozycji = Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                }

                                SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                                // Second lookup after the possible insert, supplying tw_id.
                                da2.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString());
                                dt = new DataTable();
                                da2.Fill(dt);

                                string nr_oryg2 = "";
                                nrfabryczny = "";

                                try
                                {
                                    nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''");
                                }
                                catch
                                {

                                }

                                {
                                    string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                                    var DataDodania2 = DateTime.Now;
                                    string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                                    barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                                    wczytuje = true;
                                    // The quantity is passed with three decimals, as in the other
                                    // table-based blocks.
                                    dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), "T", "", row["Symbol"].ToString().Replace("'", "''").Trim(), row["Nazwa"].ToString().Replace("'", "''").Trim(), Convert.ToDecimal(row["Ilosc"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row["StawkaVat"].ToString().Replace("'", "''").Replace(",00", "") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row["CenaNetto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                                }
                            }
                            catch (Exception err)
                            {
                                // Per-row failures are reported with count, symbol and name.
                                MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol + "\r\n" + nazwa + "\r\n" + err.Message);
                            }
                        }
                        con.Close();
                    }
                }
                catch (Exception err)
                {
                    // Block-level failures, including ones in the parsing loops, are reported with
                    // the full exception text.
                    MessageBox.Show(err.ToString());
                }

            }

            ////Auto Partner FV/WZ - plik txt

            if (cbWczytajDane.Text == "Auto Partner FV/WZ v 1.0 - plik txt")
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Pliki (*.txt)|*.txt";
                // Goes on only when the dialog returns OK.
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    string plikCsv = openFileDialog1.FileName;

                    if (File.Exists(plikCsv))
                    {
                        DataTable info = new DataTable();
                        // StreamReader without an encoding decodes as UTF-8 unless a byte-order
                        // mark says otherwise.
                        using (var reader = new StreamReader(plikCsv))
                        {
                            // The first line supplies the column names, split on ';'. On an empty
                            // file ReadLine returns null and the Split call throws.
                            string[] headers = reader.ReadLine().Split(';');
                            foreach (string header in headers)
                            {
                                // Empty names are skipped. This lines up with the positional copy
                                // below only when the empty name is the last one, as a trailing
                                // ';' produces.
                                if (header != "")
                                {
                                    info.Columns.Add(header);
                                }
                            }

                            while (!reader.EndOfStream)
                            {
                                string[] rows = reader.ReadLine().Split(';');
                                DataRow dataRow = info.NewRow();
                                // Copies cells 0 to headers.Length − 2. With the header 'A;B;C;'
                                // there are 4 parts and 3 columns, and cells 0–2 are copied. A
                                // data line with fewer cells throws.
                                for (int i = 0; i < headers.Length - 1; i++)
                                {
                                    dataRow[i] = rows[i];
                                }
                                info.Rows.Add(dataRow);
                            }
                        }

                        SqlConnection con = new SqlConnection(polacz);
                        con.Open();
                        int il = 0;
                        string symbol = "";
                        string nazwa = "";
                        foreach (DataRow row in info.Rows)
                        {
                            try
                            {
                                il++;
                                // This layout names the symbol column 'Kod Towaru'.
                                symbol = row["Kod Towaru"].ToString().Replace("'", "''").Trim(); nazwa = row["Nazwa"].ToString().Replace("'", "''").Trim();
                                SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                                // The trimmed 'Kod Towaru' value is the lookup key.
                                da.SelectCommand.Parameters.AddWithValue("@symbol", row["Kod Towaru"].ToString().Trim());
                                DataTable dt = new DataTable();
                                da.Fill(dt);

                                string idFaKraj_vat = "1000";
                                decimal przelicznik = Convert.ToDecimal("1,23");
                                decimal wartoscBruttoPozycji = 0;
                                decimal wartoscNettoPozycji = 0;
                                string nrfabryczny = "";
                                string kodean = "";


                                if (dt.Rows.Count == 0)
                                {
                                    int gtu2a = 0;
                                    // The rate is read from the 'Kwota Vat' column and compared as
                                    // exact text with '23', '8' and '0'.
                                    if (row["Kwota Vat"].ToString().Replace("'", "''") == "23")
                                    {
                                        idFaKraj_vat = "1000";
                                        przelicznik = Convert.ToDecimal("1,23");
                                    }
                                    else if (row["Kwota Vat"].ToString().Replace("'", "''") == "8")
                                    {
                                        idFaKraj_vat = "1001";
                                        przelicznik = Convert.ToDecimal("1,08");
                                    }
                                    else if (row["Kwota Vat"].ToString().Replace("'", "''") == "0")
                                    {
                                        idFaKraj_vat = "1002";
                                        przelicznik = Convert.ToDecimal("1,00");
                                    }

                                    // Cena Netto at rate 23: '10.00' becomes 10,00 and then 12.30.
                                    wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                    wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                                    try
                                    {
                                        // No manufacturer number is taken from this layout, so the
                                        // description stays empty.
                                        nrfabryczny = "";
                                    }
                                    catch
                                    {

                                    }

                                    // The unit is fixed to 'szt.', and the barcode field is empty
                                    // because kodean is never set in this block.
                                    SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", "1").Replace("<tw_symbol>", row["Kod Towaru"].ToString().Replace("'", "''").Trim()).Replace("<tw_nazwa>", row["Nazwa"].ToString().Replace("'", "''").Trim()).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", "szt.").Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", kodean).Replace("<tw_GTU>", gtu2a.ToString()), con);
                                    cmd.ExecuteNonQuery();

                                }
                                else
                                {
                                    if (row["Kwota Vat"].ToString().Replace("'", "''") == "23")
                                    {
                                        idFaKraj_vat = "1000";
                                        przelicznik = Convert.ToDecimal("1,23");
                                    }
                                    else if (row["Kwota Vat"].ToString().Replace("'", "''") == "8")
                                    {
                                        idFaKraj_vat = "1001";
                                        przelicznik = Convert.ToDecimal("1,08");
                                    }
                                    else if (row["Kwota Vat"].ToString().Replace("'", "''") == "0")
                                    {
                                        idFaKraj_vat = "1002";
                                        przelicznik = Convert.ToDecimal("1,00");
                                    }

                                    wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                    wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                }

                                SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                                // Second lookup, keyed on the untrimmed 'Kod Towaru' value.
                                da2.SelectCommand.Parameters.AddWithValue("@symbol", row["Kod Towaru"].ToString());
                                dt = new DataTable();
                                da2.Fill(dt);

                                string nr_oryg2 = "";
                                nrfabryczny = "";

                                try
                                {
                                    nrfabryczny = "";
                                }
                                catch
                                {

                                }

                                {
                                    string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                                    var DataDodania2 = DateTime.Now;
                                    string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                                    barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                                    wczytuje = true;
                                    // The quantity comes from the 'Ilość' column and is passed
                                    // with two decimals in this block.
                                    dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), "T", "", row["Kod Towaru"].ToString().Replace("'", "''").Trim(), row["Nazwa"].ToString().Replace("'", "''").Trim(), Convert.ToDecimal(row["Ilość"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row["Kwota Vat"].ToString().Replace("'", "''") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                                }
                            }
                            catch (Exception err)
                            {
                                // Per-row failures are reported, and later rows are still tried.
                                MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol + "\r\n" + nazwa + "\r\n" + err.Message);
                            }
                        }
                        con.Close();
                    }
                }



            }



            ///// AUTOSTACJA - plik xml

            if (cbWczytajDane.Text == "Autostacja - plik xml")
            {
                DataTable info = new DataTable();
                OpenFileDialog importOferty = new OpenFileDialog();
                importOferty.Filter = "Pliki XML|*.xml|Wszystkie pliki|*.*";
                importOferty.Multiselect = false;
                // The dialog is shown before the try. Its result is not checked, and cancelling
                // leaves FileName empty, which skips both parsing and saving.
                importOferty.ShowDialog();

                try
                {
                    // These column names contain spaces and Polish letters. The saving loop reads
                    // them by these names or by variants that differ only in letter case.
                    info.Columns.Add("Typ");
                    info.Columns.Add("Symbol");
                    info.Columns.Add("Nazwa");
                    info.Columns.Add("Opis");
                    info.Columns.Add("Ilość");
                    info.Columns.Add("Jednostka miary");
                    info.Columns.Add("Cena Netto");
                    info.Columns.Add("Cena Brutto");
                    info.Columns.Add("Wartosc Netto");
                    info.Columns.Add("Wartosc Brutto");
                    info.Columns.Add("Kwota VAT");
                    info.Columns.Add("Stawka VAT");

                    if (importOferty.FileName != "")
                    {
                        // The whole file is read as UTF-8 and scanned with regular expressions
                        // rather than an XML parser. Because '.' does not match line breaks, each
                        // <POZYCJA> element must sit on one line.
                        foreach (Match m in Regex.Matches(File.ReadAllText(importOferty.FileName, Encoding.GetEncoding("UTF-8")), "<POZYCJA(.*?)</POZYCJA>"))
                        {
                            // A failure while reading one position drops that position without
                            // notice.
                            try
                            {
                                // Every field has a default, so a missing tag leaves 0, an empty
                                // text or 'szt.' in the row.
                                double wartoscnetto = 0;
                                double cenanetto = 0;
                                double wartoscbrutto = 0;
                                double cenabrutto = 0;
                                double vat = 0;
                                double ilosc = 0;
                                string symbolPoz = "";
                                string nazwaPoz = "";
                                string jm = "szt.";
                                string opis = "";

                                // The unit is the JEDNOSTKA attribute: '<ILOSC JEDNOSTKA="szt.">'
                                // yields 'szt.'. The quantity conversion in this loop gets an
                                // empty remainder, throws and is swallowed. The next loop reads
                                // the quantity once the unit is known.
                                foreach (Match m2 in Regex.Matches(m.ToString(), "<ILOSC JEDNOSTKA(.*?)>"))
                                {
                                    try
                                    {
                                        jm = m2.ToString().Replace("<ILOSC JEDNOSTKA=\"", "").Replace("\">", "");
                                        ilosc = Convert.ToDouble(m2.ToString().Replace("<ILOSC JEDNOSTKA=\"" + jm + "\">", "").Replace("</quantity>", ""));
                                    }
                                    catch { }
                                }
                                // With the unit known, the full element is matched and its text
                                // converted, so '<ILOSC JEDNOSTKA="szt.">2</ILOSC>' gives 2.
                                foreach (Match m2 in Regex.Matches(m.ToString(), "<ILOSC JEDNOSTKA=\"" + jm + "\">(.*?)</ILOSC>"))
                                {
                                    try
                                    {
                                        ilosc = Convert.ToDouble(m2.ToString().Replace("<ILOSC JEDNOSTKA=\"" + jm + "\">", "").Replace("</ILOSC>", ""));
                                    }
                                    catch { }
                                }

                                // NETTO and BRUTTO inside CENA are unit prices. The same tag names
                                // inside WARTOSC below are totals, which is why each pair is
                                // searched only within its parent's match.
                                foreach (Match m2 in Regex.Matches(m.ToString(), "<CENA(.*?)</CENA>"))
                                {
                                    foreach (Match m3 in Regex.Matches(m2.ToString(), "<NETTO>(.*?)</NETTO>"))
                                    {
                                        try
                                        {
                                            cenanetto = Convert.ToDouble(m3.ToString().Replace("<NETTO>", "").Replace("</NETTO>", ""));
                                        }
                                        catch { }
                                    }
                                    foreach (Match m3 in Regex.Matches(m2.ToString(), "<BRUTTO>(.*?)</BRUTTO>"))
                                    {
                                        try
                                        {
                                            cenabrutto = Convert.ToDouble(m3.ToString().Replace("<BRUTTO>", "").Replace("</BRUTTO>", ""));
                                        }
                                        catch { }
                                    }

                                }

                                // Totals for the position, read from the WARTOSC block.
                                foreach (Match m2 in Regex.Matches(m.ToString(), "<WARTOSC(.*?)</WARTOSC>"))
                                {
                                    foreach (Match m3 in Regex.Matches(m2.ToString(), "<NETTO>(.*?)</NETTO>"))
                                    {
                                        try
                                        {
                                            wartoscnetto = Convert.ToDouble(m3.ToString().Replace("<NETTO>", "").Replace("</NETTO>", ""));
                                        }
                                        catch { }
                                    }
                                    foreach (Match m3 in Regex.Matches(m2.ToString(), "<BRUTTO>(.*?)</BRUTTO>"))
                                    {
                                        try
                                        {
                                            wartoscbrutto = Convert.ToDouble(m3.ToString().Replace("<BRUTTO>", "").Replace("</BRUTTO>", ""));
                                        }
                                        catch { }
                                    }
                                }

                                // NR_KATALOGOWY becomes the symbol used for lookup and insert.
                                foreach (Match m2 in Regex.Matches(m.ToString(), "<NR_KATALOGOWY>(.*?)</NR_KATALOGOWY>"))
                                {
                                    try
                                    {
                                        symbolPoz = m2.ToString().Replace("<NR_KATALOGOWY>", "").Replace("</NR_KATALOGOWY>", "");
                                    }
                                    catch { }
                                }
                                // NAZWA becomes the name.
                                foreach (Match m2 in Regex.Matches(m.ToString(), "<NAZWA>(.*?)</NAZWA>"))
                                {
                                    try
                                    {
                                        nazwaPoz = m2.ToString().Replace("<NAZWA>", "").Replace("</NAZWA>", "");
                                    }
                                    catch { }
                                }
                                // INDEKS is kept only as the description.
                                foreach (Match m2 in Regex.Matches(m.ToString(), "<INDEKS>(.*?)</INDEKS>"))
                                {
                                    try
                                    {
                                        opis = m2.ToString().Replace("<INDEKS>", "").Replace("</INDEKS>", "");
                                    }
                                    catch { }
                                }

                                // The rate is derived from the totals: 123.00 / 100.00 × 100 − 100
                                // = 23, rounded by F0 when stored. Zero totals give a non-finite
                                // ratio that matches no known rate, so the 23 defaults apply.
                                vat = wartoscbrutto / wartoscnetto * 100 - 100;

                                // Quantity is stored with general formatting, for example '2', or
                                // '1,5' under a comma culture.
                                info.Rows.Add("T", symbolPoz, nazwaPoz, opis, ilosc.ToString(), jm, cenanetto.ToString("F2"), cenabrutto.ToString("F2"), wartoscnetto.ToString("F2"), wartoscbrutto.ToString("F2"), (wartoscbrutto - wartoscnetto).ToString("F2"), vat.ToString("F0"));
                            }
                            catch { }
                        }

                    // Saving runs inside the file-name test, after all positions have been parsed.
                    SqlConnection con = new SqlConnection(polacz);
                    con.Open();
                    int il = 0;
                    string symbol = "";
                    string nazwa = "";
                    foreach (DataRow row in info.Rows)
                    {
                        try
                        {
                            il++;
                            symbol = row["Symbol"].ToString().Replace("'", "''").Trim(); nazwa = row["Nazwa"].ToString().Replace("'", "''").Trim();
                            SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Lookup by the trimmed catalogue number.
                            da.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString().Trim());
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            string idFaKraj_vat = "1000";
                            decimal przelicznik = Convert.ToDecimal("1,23");
                            decimal wartoscBruttoPozycji = 0;
                            decimal wartoscNettoPozycji = 0;
                            string nrfabryczny = "";
                            string kodean = "";


                            if (dt.Rows.Count == 0)
                            {
                                int gtu2a = 0;
                                // The column was created as 'Stawka VAT' and is read as 'Stawka
                                // Vat', which the case-insensitive column lookup accepts. The
                                // stored rate has no ',00', so that removal changes nothing here.
                                if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                // Cena Netto '10,00' at rate 23 gives 12.30 for both values.
                                wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                                try
                                {
                                    // Neither 'Nr producenta' nor 'EAN' exists in this table, so
                                    // both stay empty.
                                    nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                try
                                {
                                    kodean = row["EAN"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                // The unit comes from the parsed JEDNOSTKA value stored in
                                // 'Jednostka miary'.
                                SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", "1").Replace("<tw_symbol>", row["Symbol"].ToString().Replace("'", "''").Trim()).Replace("<tw_nazwa>", row["Nazwa"].ToString().Replace("'", "''").Trim()).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", row["Jednostka miary"].ToString().Replace("'", "''").Trim()).Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", kodean).Replace("<tw_GTU>", gtu2a.ToString()), con);
                                cmd.ExecuteNonQuery();

                            }
                            else
                            {
                                if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            }

                            SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Second lookup after the possible insert, supplying tw_id.
                            da2.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString());
                            dt = new DataTable();
                            da2.Fill(dt);

                            string nr_oryg2 = "";
                            nrfabryczny = "";

                            try
                            {
                                nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''");
                            }
                            catch
                            {

                            }

                            {
                                string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                                var DataDodania2 = DateTime.Now;
                                string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                                barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                                wczytuje = true;
                                // The quantity comes from 'Ilość' and is passed with three
                                // decimals.
                                dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), "T", "", row["Symbol"].ToString().Replace("'", "''").Trim(), row["Nazwa"].ToString().Replace("'", "''").Trim(), Convert.ToDecimal(row["Ilość"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                            }
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol + "\r\n" + nazwa + "\r\n" + err.Message);
                        }
                    }
                    con.Close();
                    }
                }
                catch (Exception err)
                {
                    // Parsing or saving errors outside the per-position handlers are reported here
                    // with their message only.
                    MessageBox.Show("Błąd pliku Elite: " + err.Message);
                }
            }

            if (cbWczytajDane.Text == "Elite - plik xml")
            {
                DataTable info = new DataTable();
                OpenFileDialog importOferty = new OpenFileDialog();
                importOferty.Filter = "Pliki XML|*.xml|Wszystkie pliki|*.*";
                importOferty.Multiselect = false;
                // As above, the dialog result is not checked, and an empty FileName skips parsing
                // and saving.
                importOferty.ShowDialog();

                try
                {
                    info.Columns.Add("Typ");
                    info.Columns.Add("Symbol");
                    info.Columns.Add("Nazwa");
                    info.Columns.Add("Opis");
                    info.Columns.Add("Ilość");
                    info.Columns.Add("Jednostka miary");
                    info.Columns.Add("Cena Netto");
                    info.Columns.Add("Cena Brutto");
                    info.Columns.Add("Wartosc Netto");
                    info.Columns.Add("Wartosc Brutto");
                    info.Columns.Add("Kwota VAT");
                    info.Columns.Add("Stawka VAT");

                    if (importOferty.FileName != "")
                    {
                        // The file is read as Windows-1250 and scanned with one pattern per
                        // <invoiceLine>. A line element spread over several text lines is not
                        // matched.
                        foreach (Match m in Regex.Matches(File.ReadAllText(importOferty.FileName, Encoding.GetEncoding("Windows-1250")), "<invoiceLine>(.*?)</invoiceLine>"))
                        {
                            try
                            {
                                // All values start at zero, the unit at 'szt.' and the description
                                // empty, because the file supplies no unit or description.
                                double wartoscnetto = 0;
                                double cenanetto = 0;
                                double wartoscbrutto = 0;
                                double cenabrutto = 0;
                                double vat = 0;
                                double ilosc = 0;
                                string symbolPoz = "";
                                string nazwaPoz = "";
                                string jm = "szt.";
                                string opis = "";

                                // quantity holds the number of units.
                                foreach (Match m2 in Regex.Matches(m.ToString(), "<quantity>(.*?)</quantity>"))
                                {
                                    try
                                    {
                                        ilosc = Convert.ToDouble(m2.ToString().Replace("<quantity>", "").Replace("</quantity>", ""));
                                    }
                                    catch { }
                                }

                                // amount is the net total of the line.
                                foreach (Match m2 in Regex.Matches(m.ToString(), "<amount>(.*?)</amount>"))
                                {
                                    try
                                    {
                                        wartoscnetto = Convert.ToDouble(m2.ToString().Replace("<amount>", "").Replace("</amount>", ""));
                                    }
                                    catch { }
                                }
                                // vat is the rate in percent.
                                foreach (Match m2 in Regex.Matches(m.ToString(), "<vat>(.*?)</vat>"))
                                {
                                    try
                                    {
                                        vat = Convert.ToDouble(m2.ToString().Replace("<vat>", "").Replace("</vat>", ""));
                                    }
                                    catch { }
                                }

                                // articleNo becomes the symbol.
                                foreach (Match m2 in Regex.Matches(m.ToString(), "<articleNo>(.*?)</articleNo>"))
                                {
                                    try
                                    {
                                        symbolPoz = m2.ToString().Replace("<articleNo>", "").Replace("</articleNo>", "");
                                    }
                                    catch { }
                                }
                                // description becomes the name.
                                foreach (Match m2 in Regex.Matches(m.ToString(), "<description>(.*?)</description>"))
                                {
                                    try
                                    {
                                        nazwaPoz = m2.ToString().Replace("<description>", "").Replace("</description>", "");
                                    }
                                    catch { }
                                }

                                // The unit net price is derived as amount / quantity: 20.00 / 2 =
                                // 10.00. A zero quantity gives a non-finite price whose text
                                // cannot be converted later, so that line fails when saved and is
                                // reported.
                                cenanetto = wartoscnetto / ilosc;

                                // At 23 percent the unit gross price is 10.00 × 1.23 = 12.30.
                                cenabrutto = cenanetto * ((100 + vat) / 100);

                                // The gross total is 20.00 × 1.23 = 24.60, which makes the VAT
                                // amount 4.60.
                                wartoscbrutto = wartoscnetto * ((100 + vat) / 100);

                                // The amounts stay unrounded doubles until F2 formats them here.
                                // The rate is stored with F0, so 23 is stored as '23'.
                                info.Rows.Add("T", symbolPoz, nazwaPoz, opis, ilosc.ToString(), jm, cenanetto.ToString("F2"), cenabrutto.ToString("F2"), wartoscnetto.ToString("F2"), wartoscbrutto.ToString("F2"), (wartoscbrutto - wartoscnetto).ToString("F2"), vat.ToString("F0"));
                            }
                            catch { }
                        }

                    // Saving loop for this block, inside the file-name test.
                    SqlConnection con = new SqlConnection(polacz);
                    con.Open();
                    int il = 0;
                    string symbol = "";
                    string nazwa = "";
                    foreach (DataRow row in info.Rows)
                    {
                        try
                        {
                            il++;
                            symbol = row["Symbol"].ToString().Replace("'", "''").Trim(); nazwa = row["Nazwa"].ToString().Replace("'", "''").Trim();
                            SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Lookup by the trimmed article number.
                            da.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString().Trim());
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            string idFaKraj_vat = "1000";
                            decimal przelicznik = Convert.ToDecimal("1,23");
                            decimal wartoscBruttoPozycji = 0;
                            decimal wartoscNettoPozycji = 0;
                            string nrfabryczny = "";
                            string kodean = "";


                            if (dt.Rows.Count == 0)
                            {
                                int gtu2a = 0;
                                // The stored rate is vat formatted with F0, so 23 gives '23' and 8
                                // gives '8', and both match.
                                if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                // Prices are taken from 'Cena Netto', the derived unit net price
                                // at two decimals.
                                wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                                try
                                {
                                    nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                try
                                {
                                    kodean = row["EAN"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                // The unit comes from 'Jednostka miary', which holds 'szt.' for
                                // every line of this source.
                                SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", "1").Replace("<tw_symbol>", row["Symbol"].ToString().Replace("'", "''").Trim()).Replace("<tw_nazwa>", row["Nazwa"].ToString().Replace("'", "''").Trim()).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", row["Jednostka miary"].ToString().Replace("'", "''").Trim()).Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", kodean).Replace("<tw_GTU>", gtu2a.ToString()), con);
                                cmd.ExecuteNonQuery();

                            }
                            else
                            {
                                if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            }

                            SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Second lookup after the possible insert, supplying tw_id.
                            da2.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString());
                            dt = new DataTable();
                            da2.Fill(dt);

                            string nr_oryg2 = "";
                            nrfabryczny = "";

                            try
                            {
                                nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''");
                            }
                            catch
                            {

                            }

                            {
                                string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                                var DataDodania2 = DateTime.Now;
                                string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                                barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                                wczytuje = true;
                                // The quantity comes from 'Ilość' and is passed with three
                                // decimals.
                                dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), "T", "", row["Symbol"].ToString().Replace("'", "''").Trim(), row["Nazwa"].ToString().Replace("'", "''").Trim(), Convert.ToDecimal(row["Ilość"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                            }
                        }
                        catch (Exception err)
                        {
                            // Per-row failures are reported with count, symbol and name.
                            MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol + "\r\n" + nazwa + "\r\n" + err.Message);
                        }
                    }
                    con.Close();
                    }
                }
                catch (Exception err)
                {
                    // Block-level failures are reported with their message.
                    MessageBox.Show("Błąd pliku Elite: " + err.Message);
                }
            }

            // Two selections share one parser. The number of cells in each line decides the
            // layout.
            if (cbWczytajDane.Text == "InterTeam WZ - plik csv" || cbWczytajDane.Text == "InterTeam FV - plik csv")
            {
                DataTable info = new DataTable();
                OpenFileDialog importOferty = new OpenFileDialog();
                importOferty.Filter = "Pliki InterTeam|*.csv|Wszystkie pliki|*.*";
                importOferty.Multiselect = false;
                importOferty.ShowDialog();
                if (importOferty.FileName != "")
                {
                    try
                    {
                        // ReadAllLines without an encoding uses UTF-8 unless a byte-order mark
                        // says otherwise.
                        string[] lines = File.ReadAllLines(importOferty.FileName);
                        info.Columns.Add("Typ");
                        info.Columns.Add("Symbol");
                        info.Columns.Add("Nazwa");
                        info.Columns.Add("Opis");
                        info.Columns.Add("Ilość");
                        info.Columns.Add("Jednostka miary");
                        info.Columns.Add("Cena Netto");
                        info.Columns.Add("Cena Brutto");
                        info.Columns.Add("Wartosc Netto");
                        info.Columns.Add("Wartosc Brutto");
                        info.Columns.Add("Kwota Vat");
                        info.Columns.Add("Stawka Vat");

                        // Holds the first document number seen in the data and is not changed once
                        // set.
                        string dokument = "";

                        foreach (string line in lines)
                        {
                            try
                            {
                                // A plain Split on ';' with no quote handling, so a semicolon
                                // inside a value shifts every later cell.
                                string[] cells = line.Split(';');
                                // 13 cells: symbol in cell 5, name 6, unit 7, net price 8, gross
                                // price 9, quantity 10, net total 11 and gross total 12.
                                if (cells.Length == 13)
                                {
                                    // A first cell of 'Dokument' marks the header line.
                                    if (cells[0] != "Dokument")
                                    {
                                        double cenanetto = Convert.ToDouble(cells[8].ToString());
                                        // The rate comes from the gross and net unit prices: 12.30
                                        // / 10.00 × 100 − 100 = 23, stored with F0. Values are
                                        // converted without any separator rewriting, so they must
                                        // already use the culture's format.
                                        double vat = Convert.ToDouble(cells[9].ToString()) / cenanetto * 100 - 100;
                                        double wartoscnetto = Convert.ToDouble(cells[11].ToString());
                                        double wartoscbrutto = Convert.ToDouble(cells[12].ToString());

                                        // The description combines cells 3 and 4 as 'Producent: …,
                                        // Nr producenta: …', and the saving loop writes it to the
                                        // product description.
                                        info.Rows.Add("T", cells[5], cells[6], "Producent: " + cells[3] + ", Nr producenta: " + cells[4], cells[10], cells[7], cells[8], cells[9], cells[11], cells[12], (wartoscbrutto - wartoscnetto).ToString("F2"), vat.ToString("F0"));

                                        // Only the first data line's document number is kept.
                                        if (dokument == "") { dokument = cells[1]; }
                                    }
                                }
                                else if (cells.Length == 15 || cells.Length == 17)
                                {
                                    // 15- and 17-cell lines have one extra field before the
                                    // others, so every index is shifted up by one.
                                    if (cells[0] != "Dokument")
                                    {
                                        double cenanetto = Convert.ToDouble(cells[9].ToString());
                                        double vat = Convert.ToDouble(cells[10].ToString()) / cenanetto * 100 - 100;
                                        double wartoscnetto = Convert.ToDouble(cells[12].ToString());
                                        double wartoscbrutto = Convert.ToDouble(cells[13].ToString());

                                        info.Rows.Add("T", cells[6], cells[7], "Producent: " + cells[4] + ", Nr producenta: " + cells[5], cells[11], cells[8], cells[9], cells[10], cells[12], cells[13], (wartoscbrutto - wartoscnetto).ToString("F2"), vat.ToString("F0"));

                                        if (dokument == "") { dokument = cells[1]; }
                                    }
                                }
                            }
                            catch { }
                        }
                        // The number is appended with a trailing space, so several imports add up
                        // in the field.
                        textNrOryginalu.Text += dokument + " ";

                    }
                    catch (Exception error)
                    {
                        MessageBox.Show("Błąd pliku InterTeam WZ - plik csv: " + error.Message);
                    }

                    // The saving loop runs even if reading failed and a message was shown. info
                    // then has no rows.
                    SqlConnection con = new SqlConnection(polacz);
                    con.Open();
                    int il = 0;
                    string symbol = "";
                    string nazwa = "";
                    foreach (DataRow row in info.Rows)
                    {
                        try
                        {
                            il++;
                            symbol = row["Symbol"].ToString().Replace("'", "''").Trim(); nazwa = row["Nazwa"].ToString().Replace("'", "''").Trim();
                            SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Lookup by the trimmed symbol from cell 5 or 6.
                            da.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString().Trim());
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            string idFaKraj_vat = "1000";
                            decimal przelicznik = Convert.ToDecimal("1,23");
                            decimal wartoscBruttoPozycji = 0;
                            decimal wartoscNettoPozycji = 0;
                            string nrfabryczny = "";
                            string kodean = "";


                            if (dt.Rows.Count == 0)
                            {
                                int gtu2a = 0;
                                // The stored rate is a whole number from F0 and matches directly.
                                if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                                try
                                {
                                    // For this source the product description comes from the Opis
                                    // column, which holds the producer text built above.
                                    nrfabryczny = row["Opis"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                try
                                {
                                    kodean = row["EAN"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                // The unit comes from 'Jednostka miary', filled from the file's
                                // unit cell.
                                SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", "1").Replace("<tw_symbol>", row["Symbol"].ToString().Replace("'", "''").Trim()).Replace("<tw_nazwa>", row["Nazwa"].ToString().Replace("'", "''").Trim()).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", row["Jednostka miary"].ToString().Replace("'", "''").Trim()).Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", kodean).Replace("<tw_GTU>", gtu2a.ToString()), con);
                                cmd.ExecuteNonQuery();

                            }
                            else
                            {
                                if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            }

                            SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Second lookup after the possible insert, supplying tw_id.
                            da2.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString());
                            dt = new DataTable();
                            da2.Fill(dt);

                            string nr_oryg2 = "";
                            nrfabryczny = "";

                            try
                            {
                                // The same producer text is also passed with the appended
                                // position.
                                nrfabryczny = row["Opis"].ToString().Replace("'", "''");
                            }
                            catch
                            {

                            }

                            {
                                string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                                var DataDodania2 = DateTime.Now;
                                string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                                barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                                wczytuje = true;
                                // The quantity comes from 'Ilość', the file's quantity cell,
                                // passed with three decimals.
                                dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), "T", "", row["Symbol"].ToString().Replace("'", "''").Trim(), row["Nazwa"].ToString().Replace("'", "''").Trim(), Convert.ToDecimal(row["Ilość"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                            }
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol + "\r\n" + nazwa + "\r\n" + err.Message);
                        }
                    }
                    // Closed after all rows have been attempted.
                    con.Close();
                }

            }

            if (cbWczytajDane.Text == "Celkar - plik csv")
            {
                DataTable info = new DataTable();
                OpenFileDialog importOferty = new OpenFileDialog();
                importOferty.Filter = "Pliki Celkar|*.csv|Wszystkie pliki|*.*";
                importOferty.Multiselect = false;
                importOferty.ShowDialog();
                if (importOferty.FileName != "")
                {
                    try
                    {
                        // Read as Windows-1250. The names on the first line are renamed to the
                        // common names the saving loop reads.
                        using (var reader = new StreamReader(importOferty.FileName, Encoding.GetEncoding("Windows-1250")))
                        {
                            string[] headers = reader.ReadLine().Split(';');
                            foreach (string header in headers)
                            {
                                if (header != "")
                                {
                                    // Replace works on substrings: 'Ilosc' becomes 'Ilość', 'Jm'
                                    // becomes 'Jednostka miary', 'StawkaVat' becomes 'Stawka VAT'
                                    // and 'CenaNetto' becomes 'Cena Netto'. The file must also
                                    // supply Symbol and Nazwa columns under those names.
                                    info.Columns.Add(header.Replace("Ilosc", "Ilość").Replace("Jm", "Jednostka miary").Replace("StawkaVat", "Stawka VAT").Replace("CenaNetto", "Cena Netto"));
                                }
                            }

                            while (!reader.EndOfStream)
                            {
                                string[] rows = reader.ReadLine().Split(';');
                                DataRow dataRow = info.NewRow();
                                // Positional copy, as in the other header-driven readers. It
                                // covers all columns only when the header ends with a ';'.
                                for (int i = 0; i < headers.Length - 1; i++)
                                {
                                    dataRow[i] = rows[i];
                                }
                                info.Rows.Add(dataRow);
                            }
                        }
                    }
                    catch (Exception error)
                    {
                        // A read error is reported, and the saving loop still runs over any rows
                        // added before the failure.
                        MessageBox.Show("Błąd pliku Celkar: " + error.Message);
                    }

                    SqlConnection con = new SqlConnection(polacz);
                    con.Open();
                    int il = 0;
                    string symbol = "";
                    string nazwa = "";
                    foreach (DataRow row in info.Rows)
                    {
                        try
                        {
                            il++;
                            symbol = row["Symbol"].ToString().Replace("'", "''").Trim(); nazwa = row["Nazwa"].ToString().Replace("'", "''").Trim();
                            SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Lookup by the trimmed Symbol value.
                            da.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString().Trim());
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            string idFaKraj_vat = "1000";
                            decimal przelicznik = Convert.ToDecimal("1,23");
                            decimal wartoscBruttoPozycji = 0;
                            decimal wartoscNettoPozycji = 0;
                            string nrfabryczny = "";
                            string kodean = "";


                            if (dt.Rows.Count == 0)
                            {
                                int gtu2a = 0;
                                // The rate text loses ',00', so '23,00' and '23' both match the 23
                                // entry.
                                if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                // Cena Netto '10,00' at rate 0 gives 10.00 for both values.
                                wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                                try
                                {
                                    // 'Nr producenta' and 'EAN' are used when the file has columns
                                    // with those names. Otherwise the lookup throws and they stay
                                    // empty.
                                    nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                try
                                {
                                    kodean = row["EAN"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                // The unit comes from the file's renamed 'Jm' column.
                                SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", "1").Replace("<tw_symbol>", row["Symbol"].ToString().Replace("'", "''").Trim()).Replace("<tw_nazwa>", row["Nazwa"].ToString().Replace("'", "''").Trim()).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", row["Jednostka miary"].ToString().Replace("'", "''").Trim()).Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", kodean).Replace("<tw_GTU>", gtu2a.ToString()), con);
                                cmd.ExecuteNonQuery();

                            }
                            else
                            {
                                if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            }

                            SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Second lookup after the possible insert, supplying tw_id.
                            da2.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString());
                            dt = new DataTable();
                            da2.Fill(dt);

                            string nr_oryg2 = "";
                            nrfabryczny = "";

                            try
                            {
                                nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''");
                            }
                            catch
                            {

                            }

                            {
                                string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                                var DataDodania2 = DateTime.Now;
                                string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                                barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                                wczytuje = true;
                                // The quantity comes from the renamed 'Ilosc' column, passed with
                                // three decimals.
                                dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), "T", "", row["Symbol"].ToString().Replace("'", "''").Trim(), row["Nazwa"].ToString().Replace("'", "''").Trim(), Convert.ToDecimal(row["Ilość"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                            }
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol + "\r\n" + nazwa + "\r\n" + err.Message);
                        }
                    }
                    // Closed after all rows have been attempted.
                    con.Close();
                }

            }

            if (cbWczytajDane.Text == "ValraNex v1.01 - plik nex")
            {
                DataTable info = new DataTable();
                OpenFileDialog importOferty = new OpenFileDialog();
                importOferty.Filter = "Pliki ValraNex|*.nex|Wszystkie pliki|*.*";
                importOferty.Multiselect = false;
                importOferty.ShowDialog();
                if (importOferty.FileName != "")
                {
                    try
                    {
                        // StreamReader decodes as UTF-8 unless a byte-order mark says otherwise.
                        using (var reader = new StreamReader(importOferty.FileName))
                        {
                            string[] headers = reader.ReadLine().Split(';');
                            foreach (string header in headers)
                            {
                                if (header != "")
                                {
                                    // Column names are used as they stand, so the file itself must
                                    // provide Symbol, Nazwa, Rodzaj, Stawka Vat, Cena Netto and
                                    // Jednostka miary, in any letter case.
                                    info.Columns.Add(header);
                                }
                            }

                            while (!reader.EndOfStream)
                            {
                                string[] rows = reader.ReadLine().Split(';');
                                DataRow dataRow = info.NewRow();
                                // Positional copy that leaves out the last header cell, which a
                                // trailing ';' makes empty.
                                for (int i = 0; i < headers.Length - 1; i++)
                                {
                                    dataRow[i] = rows[i];
                                }
                                info.Rows.Add(dataRow);
                            }
                        }
                    }
                    catch (Exception error)
                    {
                        MessageBox.Show("Błąd pliku ValraNex: " + error.Message);
                    }

                    SqlConnection con = new SqlConnection(polacz);
                    con.Open();
                    int il = 0;
                    string symbol = "";
                    string nazwa = "";
                    foreach (DataRow row in info.Rows)
                    {
                        try
                        {
                            il++;
                            symbol = row["Symbol"].ToString().Replace("'", "''").Trim(); nazwa = row["Nazwa"].ToString().Replace("'", "''").Trim();
                            SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Lookup by the trimmed Symbol value.
                            da.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString().Trim());
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            string idFaKraj_vat = "1000";
                            decimal przelicznik = Convert.ToDecimal("1,23");
                            decimal wartoscBruttoPozycji = 0;
                            decimal wartoscNettoPozycji = 0;
                            string nrfabryczny = "";
                            string kodean = "";


                            if (dt.Rows.Count == 0)
                            {
                                int gtu2a = 0;
                                // The rate loses ',00' before matching, so '8,00' selects id 1001
                                // and multiplier 1.08.
                                if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                // Cena Netto '12,50' at rate 8 gives 13.50 for both values.
                                wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                                try
                                {
                                    nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                try
                                {
                                    // The barcode is taken from an EAN column when the file has
                                    // one.
                                    kodean = row["EAN"].ToString().Replace("'", "''").Trim();
                                }
                                catch
                                {

                                }

                                // Rodzaj maps T or t to 1 and U or u to 2, so 'U' is stored as 2.
                                // Any other text that is not a number makes the conversion throw,
                                // and the row is reported without insert.
                                int rodzajTw = Convert.ToInt32(row["Rodzaj"].ToString().Replace("T", "1").Replace("U", "2").Replace("t", "1").Replace("u", "2"));
                                // Unlike the other blocks, tw_rodzaj here comes from the file
                                // instead of the fixed value 1.
                                SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", rodzajTw.ToString()).Replace("<tw_symbol>", row["Symbol"].ToString().Replace("'", "''").Trim()).Replace("<tw_nazwa>", row["Nazwa"].ToString().Replace("'", "''").Trim()).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", row["Jednostka miary"].ToString().Replace("'", "''").Trim()).Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", kodean).Replace("<tw_GTU>", gtu2a.ToString()), con);
                                cmd.ExecuteNonQuery();

                            }
                            else
                            {
                                if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                {
                                    idFaKraj_vat = "1000";
                                    przelicznik = Convert.ToDecimal("1,23");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                {
                                    idFaKraj_vat = "1001";
                                    przelicznik = Convert.ToDecimal("1,08");
                                }
                                else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                {
                                    idFaKraj_vat = "1002";
                                    przelicznik = Convert.ToDecimal("1,00");
                                }

                                wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            }

                            SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                            // Second lookup after the possible insert, supplying tw_id.
                            da2.SelectCommand.Parameters.AddWithValue("@symbol", row["Symbol"].ToString());
                            dt = new DataTable();
                            da2.Fill(dt);

                            string nr_oryg2 = "";
                            nrfabryczny = "";

                            try
                            {
                                nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''");
                            }
                            catch
                            {

                            }

                            {
                                string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                                var DataDodania2 = DateTime.Now;
                                string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                                barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                                wczytuje = true;
                                // Rodzaj is passed on as written, and the quantity is taken from
                                // the sixth column by position rather than by name.
                                dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), row["Rodzaj"].ToString().Replace("'", "''").Trim(), "", row["Symbol"].ToString().Replace("'", "''").Trim(), row["Nazwa"].ToString().Replace("'", "''").Trim(), Convert.ToDecimal(row[5].ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                            }
                        }
                        catch (Exception err)
                        {
                            // Per-row failures are reported, and the loop continues.
                            MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol + "\r\n" + nazwa + "\r\n" + err.Message);
                        }
                    }
                    con.Close();
                }

            }

            // Two selections share a header-driven text reader. The symbol column is 'Kod Towaru'
            // and the rate column is 'Stawka Vat'.
            if (cbWczytajDane.Text == "Auto Partner FV v 1.1 - plik txt" || cbWczytajDane.Text == "InterTeam FV - plik txt")
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Pliki (*.txt)|*.txt";
                // Goes on only when the dialog returns OK.
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    string plikCsv = openFileDialog1.FileName;

                    if (File.Exists(plikCsv))
                    {
                        DataTable InfoTable = new DataTable();
                        using (var reader = new StreamReader(plikCsv))
                        {
                            // The first line provides the column names. An empty file makes
                            // ReadLine return null, and Split then throws.
                            string[] headers = reader.ReadLine().Split(';');
                            foreach (string header in headers)
                            {
                                if (header != "")
                                {
                                    InfoTable.Columns.Add(header);
                                }
                            }

                            while (!reader.EndOfStream)
                            {
                                string[] rows = reader.ReadLine().Split(';');
                                DataRow dataRow = InfoTable.NewRow();
                                // Positional copy that leaves out the last header cell.
                                for (int i = 0; i < headers.Length - 1; i++)
                                {
                                    dataRow[i] = rows[i];
                                }
                                InfoTable.Rows.Add(dataRow);
                            }
                        }

                        SqlConnection con = new SqlConnection(polacz);
                        con.Open();
                        int il = 0;
                        string symbol = "";
                        string nazwa = "";
                        foreach (DataRow row in InfoTable.Rows)
                        {
                            try
                            {
                                il++;
                                symbol = row["Kod Towaru"].ToString().Replace("'", "''").Trim(); nazwa = row["Nazwa"].ToString().Replace("'", "''").Trim();
                                SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                                // Lookup by the trimmed 'Kod Towaru' value.
                                da.SelectCommand.Parameters.AddWithValue("@symbol", row["Kod Towaru"].ToString().Trim());
                                DataTable dt = new DataTable();
                                da.Fill(dt);

                                string idFaKraj_vat = "1000";
                                decimal przelicznik = Convert.ToDecimal("1,23");
                                decimal wartoscBruttoPozycji = 0;
                                decimal wartoscNettoPozycji = 0;
                                string nrfabryczny = "";
                                string kodean = "";


                                if (dt.Rows.Count == 0)
                                {
                                    int gtu2a = 0;
                                    // The rate text loses ',00' before it is compared with '23',
                                    // '8' and '0'.
                                    if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                    {
                                        idFaKraj_vat = "1000";
                                        przelicznik = Convert.ToDecimal("1,23");
                                    }
                                    else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                    {
                                        idFaKraj_vat = "1001";
                                        przelicznik = Convert.ToDecimal("1,08");
                                    }
                                    else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                    {
                                        idFaKraj_vat = "1002";
                                        przelicznik = Convert.ToDecimal("1,00");
                                    }

                                    // Cena Netto '10.00' at rate 23 gives 12.30 for both values.
                                    wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                    wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                                    try
                                    {
                                        // A 'Nr producenta' column, when present, fills the
                                        // product description.
                                        nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''").Trim();
                                    }
                                    catch
                                    {

                                    }

                                    try
                                    {
                                        kodean = row["EAN"].ToString().Replace("'", "''").Trim();
                                    }
                                    catch
                                    {

                                    }

                                    // The unit is fixed to 'szt.' for this layout.
                                    SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", "1").Replace("<tw_symbol>", row["Kod Towaru"].ToString().Replace("'", "''").Trim()).Replace("<tw_nazwa>", row["Nazwa"].ToString().Replace("'", "''").Trim()).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", "szt.").Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row["Cena Netto"].ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", kodean).Replace("<tw_GTU>", gtu2a.ToString()), con);
                                    cmd.ExecuteNonQuery();

                                }
                                else
                                {
                                    if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "23")
                                    {
                                        idFaKraj_vat = "1000";
                                        przelicznik = Convert.ToDecimal("1,23");
                                    }
                                    else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "8")
                                    {
                                        idFaKraj_vat = "1001";
                                        przelicznik = Convert.ToDecimal("1,08");
                                    }
                                    else if (row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") == "0")
                                    {
                                        idFaKraj_vat = "1002";
                                        przelicznik = Convert.ToDecimal("1,00");
                                    }

                                    wartoscBruttoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                    wartoscNettoPozycji = Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                                }

                                SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                                // Second lookup after the possible insert, keyed on the untrimmed
                                // code.
                                da2.SelectCommand.Parameters.AddWithValue("@symbol", row["Kod Towaru"].ToString());
                                dt = new DataTable();
                                da2.Fill(dt);

                                string nr_oryg2 = "";
                                nrfabryczny = "";

                                try
                                {
                                    nrfabryczny = row["Nr producenta"].ToString().Replace("'", "''");
                                }
                                catch
                                {

                                }

                                {
                                    string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                                    var DataDodania2 = DateTime.Now;
                                    string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                                    barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                                    wczytuje = true;
                                    // The quantity is read from the third column by position and
                                    // passed with two decimals.
                                    dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), "T", "", row["Kod Towaru"].ToString().Replace("'", "''").Trim(), row["Nazwa"].ToString().Replace("'", "''").Trim(), Convert.ToDecimal(row[2].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row["Stawka Vat"].ToString().Replace("'", "''").Replace(",00", "") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row["Cena Netto"].ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                                }
                            }
                            catch (Exception err)
                            {
                                // Per-row failures are reported with count, code and name.
                                MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol + "\r\n" + nazwa + "\r\n" + err.Message);
                            }
                        }
                        con.Close();
                    }
                }

            }

            if (cbWczytajDane.Text == "Interparts / Autoland - plik csv")
            {
                // Reading is delegated to a helper object. otworz is called first, then pozycje
                // returns the rows, which are bound to dgvImport. The saving loop below reads grid
                // cells instead of a table.
                importInterParts importHandler = new importInterParts();
                importHandler.otworz();
                dgvImport.DataSource = importHandler.pozycje();

                // Columns are sized to their content so the imported lines are readable in the
                // grid.
                dgvImport.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                SqlConnection con = new SqlConnection(polacz);
                con.Open();
                int il = 0;
                string symbol2 = "";
                string nazwa = "";
                // Goes over the grid rows as they stand after binding.
                foreach (DataGridViewRow row in dgvImport.Rows)
                {
                    try
                    {
                        il++;
                        // Cells are read through Value.ToString, so a cell whose Value is null
                        // throws and the row is reported.
                        symbol2 = row.Cells["Symbol"].Value.ToString().Replace("'", "''");
                        nazwa = row.Cells["Nazwa"].Value.ToString().Replace("'", "''");
                        // Lines whose symbol is 'Usługa jednorazowa' are skipped before any
                        // lookup, so they are neither inserted nor appended, although il still
                        // counts them.
                        if (row.Cells["Symbol"].Value.ToString().Replace("'", "''") == "Usługa jednorazowa") { continue; }
                        SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        // The lookup uses the symbol cell without trimming.
                        da.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["Symbol"].Value.ToString());
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        string idFaKraj_vat = "1000";
                        decimal przelicznik = Convert.ToDecimal("1,23");
                        decimal wartoscBruttoPozycji = 0;
                        decimal wartoscNettoPozycji = 0;
                        string nrfabryczny = "";


                        if (dt.Rows.Count == 0)
                        {
                            int gtu2a = 0;
                            // The rate cell is compared as exact text, with no removal of
                            // decimals.
                            if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            // CenaNetto '10.00' at rate 23 gives 12.30 for both values.
                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                            try
                            {
                                nrfabryczny = "";
                            }
                            catch
                            {

                            }

                            // tw_rodzaj is derived from the Typ cell: T, K and O become 1 and U
                            // becomes 2, so 'K' is stored as 1. A Typ of several letters is mapped
                            // letter by letter.
                            SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", row.Cells["Typ"].Value.ToString().Replace("T", "1").Replace("K", "1").Replace("O", "1").Replace("U", "2")).Replace("<tw_symbol>", row.Cells["Symbol"].Value.ToString().Replace("'", "''")).Replace("<tw_nazwa>", row.Cells["Nazwa"].Value.ToString().Replace("'", "''")).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", "szt.").Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", "").Replace("<tw_GTU>", gtu2a.ToString()), con);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                        }

                        SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        // Second lookup after the possible insert, supplying tw_id.
                        da2.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["Symbol"].Value.ToString());
                        dt = new DataTable();
                        da2.Fill(dt);

                        string nr_oryg2 = "";
                        nrfabryczny = "";

                        try
                        {
                            nrfabryczny = "";
                        }
                        catch
                        {

                        }

                        {
                            string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                            var DataDodania2 = DateTime.Now;
                            string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                            barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                            wczytuje = true;
                            // The grid type keeps U but turns K and O into T, so the document
                            // shows only T and U for these rows.
                            dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), row.Cells["Typ"].Value.ToString().Replace("K", "T").Replace("O", "T"), "", row.Cells["Symbol"].Value.ToString().Replace("'", "''"), row.Cells["Nazwa"].Value.ToString().Replace("'", "''"), Convert.ToDecimal(row.Cells["Ilosc"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                        }
                    }
                    catch (Exception err)
                    {
                        // Per-row failures are reported, and the loop carries on.
                        MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol2 + "\r\n" + nazwa + "\r\n" + err.Message);
                    }
                }
                con.Close();
            }

            if (cbWczytajDane.Text == "AD Polska - plik csv")
            {
                // Same flow with another helper object: otworz before pozycje, rows bound to
                // dgvImport, then saved from the grid.
                importAdPolska importHandler = new importAdPolska();
                importHandler.otworz();
                dgvImport.DataSource = importHandler.pozycje();

                dgvImport.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                // One connection shared by all grid rows of this import.
                SqlConnection con = new SqlConnection(polacz);
                con.Open();
                int il = 0;
                string symbol2 = "";
                string nazwa = "";
                foreach (DataGridViewRow row in dgvImport.Rows)
                {
                    try
                    {
                        il++;
                        // Cells are read through Value.ToString, so an empty cell whose Value is
                        // null throws and the row is reported.
                        symbol2 = row.Cells["Symbol"].Value.ToString().Replace("'", "''");
                        nazwa = row.Cells["Nazwa"].Value.ToString().Replace("'", "''");
                        // 'Usługa jednorazowa' lines are skipped, so they never reach the product
                        // table.
                        if (row.Cells["Symbol"].Value.ToString().Replace("'", "''") == "Usługa jednorazowa") { continue; }
                        SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        da.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["Symbol"].Value.ToString());
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        string idFaKraj_vat = "1000";
                        decimal przelicznik = Convert.ToDecimal("1,23");
                        decimal wartoscBruttoPozycji = 0;
                        decimal wartoscNettoPozycji = 0;
                        string nrfabryczny = "";


                        if (dt.Rows.Count == 0)
                        {
                            int gtu2a = 0;
                            // 23 gives 1000 and 1.23, 8 gives 1001 and 1.08, 0 gives 1002 and
                            // 1.00. '5' keeps the 23 pair.
                            if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            // CenaNetto '7.50' becomes 7,50, and at rate 8 it gives 8.10 for both
                            // values.
                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                            try
                            {
                                nrfabryczny = "";
                            }
                            catch
                            {

                            }

                            // The unit is fixed to 'szt.' and the description and barcode are
                            // empty. Only symbol, name, type, rate and prices come from the file.
                            SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", row.Cells["Typ"].Value.ToString().Replace("T", "1").Replace("K", "1").Replace("O", "1").Replace("U", "2")).Replace("<tw_symbol>", row.Cells["Symbol"].Value.ToString().Replace("'", "''")).Replace("<tw_nazwa>", row.Cells["Nazwa"].Value.ToString().Replace("'", "''")).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", "szt.").Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", "").Replace("<tw_GTU>", gtu2a.ToString()), con);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                        }

                        SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        // Second lookup after the possible insert, supplying tw_id.
                        da2.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["Symbol"].Value.ToString());
                        dt = new DataTable();
                        da2.Fill(dt);

                        string nr_oryg2 = "";
                        nrfabryczny = "";

                        try
                        {
                            nrfabryczny = "";
                        }
                        catch
                        {

                        }

                        {
                            string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                            var DataDodania2 = DateTime.Now;
                            string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                            barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                            wczytuje = true;
                            // The quantity comes from the Ilosc cell with three decimals, and the
                            // type keeps U while K and O become T.
                            dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), row.Cells["Typ"].Value.ToString().Replace("K", "T").Replace("O", "T"), "", row.Cells["Symbol"].Value.ToString().Replace("'", "''"), row.Cells["Nazwa"].Value.ToString().Replace("'", "''"), Convert.ToDecimal(row.Cells["Ilosc"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                        }
                    }
                    catch (Exception err)
                    {
                        // Per-row failures are reported with count, symbol and name.
                        MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol2 + "\r\n" + nazwa + "\r\n" + err.Message);
                    }
                }
                con.Close();
            }

            if (cbWczytajDane.Text == "SubiektGT - plik epp")
            {
                // This block uses another helper object and the same otworz-then-pozycje order.
                importEpp importHandler = new importEpp();
                importHandler.otworz();
                // pozycje is called with four true flags and one false, and that helper decides
                // what they select.
                dgvImport.DataSource = importHandler.pozycje(true, true, true, true, false);

                dgvImport.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                SqlConnection con = new SqlConnection(polacz);
                con.Open();
                int il = 0;
                string symbol2 = "";
                string nazwa = "";
                foreach (DataGridViewRow row in dgvImport.Rows)
                {
                    try
                    {
                        il++;
                        symbol2 = row.Cells["Symbol"].Value.ToString().Replace("'", "''");
                        nazwa = row.Cells["Nazwa"].Value.ToString().Replace("'", "''");
                        // 'Usługa jednorazowa' lines are skipped before lookup.
                        if (row.Cells["Symbol"].Value.ToString().Replace("'", "''") == "Usługa jednorazowa") { continue; }
                        SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        da.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["Symbol"].Value.ToString());
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        string idFaKraj_vat = "1000";
                        decimal przelicznik = Convert.ToDecimal("1,23");
                        decimal wartoscBruttoPozycji = 0;
                        decimal wartoscNettoPozycji = 0;
                        string nrfabryczny = "";


                        if (dt.Rows.Count == 0)
                        {
                            int gtu2a = 0;
                            // The rate cell must be exactly '23', '8' or '0' to change the
                            // defaults.
                            if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            // CenaNetto '100' at rate 0 stays 100.00 for both values.
                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                            try
                            {
                                nrfabryczny = "";
                            }
                            catch
                            {

                            }

                            // The product is inserted with the Typ-derived kind, unit 'szt.' and
                            // an empty barcode.
                            SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", row.Cells["Typ"].Value.ToString().Replace("T", "1").Replace("K", "1").Replace("O", "1").Replace("U", "2")).Replace("<tw_symbol>", row.Cells["Symbol"].Value.ToString().Replace("'", "''")).Replace("<tw_nazwa>", row.Cells["Nazwa"].Value.ToString().Replace("'", "''")).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", "szt.").Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", "").Replace("<tw_GTU>", gtu2a.ToString()), con);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                        }

                        SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        // Second lookup after the possible insert, supplying tw_id.
                        da2.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["Symbol"].Value.ToString());
                        dt = new DataTable();
                        da2.Fill(dt);

                        string nr_oryg2 = "";
                        nrfabryczny = "";

                        try
                        {
                            nrfabryczny = "";
                        }
                        catch
                        {

                        }

                        {
                            string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                            var DataDodania2 = DateTime.Now;
                            string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                            barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                            wczytuje = true;
                            // Appended with the grid-mapped type and the quantity at three
                            // decimals.
                            dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), row.Cells["Typ"].Value.ToString().Replace("K", "T").Replace("O", "T"), "", row.Cells["Symbol"].Value.ToString().Replace("'", "''"), row.Cells["Nazwa"].Value.ToString().Replace("'", "''"), Convert.ToDecimal(row.Cells["Ilosc"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                        }
                    }
                    catch (Exception err)
                    {
                        // Per-row failures are reported, and the loop continues.
                        MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol2 + "\r\n" + nazwa + "\r\n" + err.Message);
                    }
                }
                con.Close();
            }

            if (cbWczytajDane.Text == "Gordon FV - plik epp")
            {
                // Another helper object, used in the same otworz-then-pozycje order.
                importGordon importHandler = new importGordon();
                importHandler.otworz();
                // Same flag set as the previous block, passed to this helper's pozycje.
                dgvImport.DataSource = importHandler.pozycje(true, true, true, true, false);

                dgvImport.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                SqlConnection con = new SqlConnection(polacz);
                con.Open();
                int il = 0;
                string symbol2 = "";
                string nazwa = "";
                foreach (DataGridViewRow row in dgvImport.Rows)
                {
                    try
                    {
                        il++;
                        symbol2 = row.Cells["Symbol"].Value.ToString().Replace("'", "''");
                        nazwa = row.Cells["Nazwa"].Value.ToString().Replace("'", "''");
                        // 'Usługa jednorazowa' lines are skipped before lookup.
                        if (row.Cells["Symbol"].Value.ToString().Replace("'", "''") == "Usługa jednorazowa") { continue; }
                        SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        da.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["Symbol"].Value.ToString());
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        string idFaKraj_vat = "1000";
                        decimal przelicznik = Convert.ToDecimal("1,23");
                        decimal wartoscBruttoPozycji = 0;
                        decimal wartoscNettoPozycji = 0;
                        string nrfabryczny = "";


                        if (dt.Rows.Count == 0)
                        {
                            int gtu2a = 0;
                            // The rate cell is matched as exact text, so '23' selects id 1000.
                            if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            // CenaNetto '20.00' at rate 23 gives 24.60 for both values.
                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                            try
                            {
                                nrfabryczny = "";
                            }
                            catch
                            {

                            }

                            // The insert uses the Typ-derived kind and fixed unit 'szt.'.
                            SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", row.Cells["Typ"].Value.ToString().Replace("T", "1").Replace("K", "1").Replace("O", "1").Replace("U", "2")).Replace("<tw_symbol>", row.Cells["Symbol"].Value.ToString().Replace("'", "''")).Replace("<tw_nazwa>", row.Cells["Nazwa"].Value.ToString().Replace("'", "''")).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", "szt.").Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", "").Replace("<tw_GTU>", gtu2a.ToString()), con);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                        }

                        SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        // Second lookup after the possible insert, supplying tw_id.
                        da2.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["Symbol"].Value.ToString());
                        dt = new DataTable();
                        da2.Fill(dt);

                        string nr_oryg2 = "";
                        nrfabryczny = "";

                        try
                        {
                            nrfabryczny = "";
                        }
                        catch
                        {

                        }

                        {
                            string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                            var DataDodania2 = DateTime.Now;
                            string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                            // Code made of the timestamp and the current row count, as in the
                            // other blocks.
                            barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                            wczytuje = true;
                            // Appended with the grid-mapped type and the quantity at three
                            // decimals.
                            dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), row.Cells["Typ"].Value.ToString().Replace("K", "T").Replace("O", "T"), "", row.Cells["Symbol"].Value.ToString().Replace("'", "''"), row.Cells["Nazwa"].Value.ToString().Replace("'", "''"), Convert.ToDecimal(row.Cells["Ilosc"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                        }
                    }
                    catch (Exception err)
                    {
                        // Per-row failures are reported with count, symbol and name.
                        MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol2 + "\r\n" + nazwa + "\r\n" + err.Message);
                    }
                }
                con.Close();
            }

            if (cbWczytajDane.Text == "Gordon WZ - plik csv")
            {
                // Another helper object, used in the same otworz-then-pozycje order, here without
                // flags.
                importGordonWZ importHandler = new importGordonWZ();
                importHandler.otworz();
                // The returned rows are bound to dgvImport before saving.
                dgvImport.DataSource = importHandler.pozycje();

                dgvImport.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                SqlConnection con = new SqlConnection(polacz);
                con.Open();
                int il = 0;
                string symbol2 = "";
                string nazwa = "";
                foreach (DataGridViewRow row in dgvImport.Rows)
                {
                    try
                    {
                        il++;
                        symbol2 = row.Cells["Symbol"].Value.ToString().Replace("'", "''");
                        nazwa = row.Cells["Nazwa"].Value.ToString().Replace("'", "''");
                        // 'Usługa jednorazowa' lines are skipped before lookup.
                        if (row.Cells["Symbol"].Value.ToString().Replace("'", "''") == "Usługa jednorazowa") { continue; }
                        SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        da.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["Symbol"].Value.ToString());
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        string idFaKraj_vat = "1000";
                        decimal przelicznik = Convert.ToDecimal("1,23");
                        decimal wartoscBruttoPozycji = 0;
                        decimal wartoscNettoPozycji = 0;
                        string nrfabryczny = "";


                        if (dt.Rows.Count == 0)
                        {
                            int gtu2a = 0;
                            // The rate cell is matched as exact text against '23', '8' and '0'.
                            if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            // CenaNetto '5.00' at rate 8 gives 5.40 for both values.
                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                            try
                            {
                                nrfabryczny = "";
                            }
                            catch
                            {

                            }

                            // The insert uses the Typ-derived kind and fixed unit 'szt.'.
                            SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", row.Cells["Typ"].Value.ToString().Replace("T", "1").Replace("K", "1").Replace("O", "1").Replace("U", "2")).Replace("<tw_symbol>", row.Cells["Symbol"].Value.ToString().Replace("'", "''")).Replace("<tw_nazwa>", row.Cells["Nazwa"].Value.ToString().Replace("'", "''")).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", "szt.").Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", "").Replace("<tw_GTU>", gtu2a.ToString()), con);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                        }

                        SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        // Second lookup after the possible insert, supplying tw_id.
                        da2.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["Symbol"].Value.ToString());
                        dt = new DataTable();
                        da2.Fill(dt);

                        string nr_oryg2 = "";
                        nrfabryczny = "";

                        try
                        {
                            nrfabryczny = "";
                        }
                        catch
                        {

                        }

                        {
                            string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                            var DataDodania2 = DateTime.Now;
                            string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                            barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                            wczytuje = true;
                            // Appended with the grid-mapped type and the quantity at three
                            // decimals.
                            dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), row.Cells["Typ"].Value.ToString().Replace("K", "T").Replace("O", "T"), "", row.Cells["Symbol"].Value.ToString().Replace("'", "''"), row.Cells["Nazwa"].Value.ToString().Replace("'", "''"), Convert.ToDecimal(row.Cells["Ilosc"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                        }
                    }
                    catch (Exception err)
                    {
                        // Per-row failures are reported, and the loop continues.
                        MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol2 + "\r\n" + nazwa + "\r\n" + err.Message);
                    }
                }
                con.Close();
            }

            // Three selections share this saving loop. Each selection picks its own list-returning
            // method, whose result is bound to dgvImport.
            if (cbWczytajDane.Text == "InterTeam FV - plik xml" || cbWczytajDane.Text == "Autos FV - plik xml" || cbWczytajDane.Text == "Inter Cars e-Catalog (CSV)")
            {
                if (cbWczytajDane.Text == "InterTeam FV - plik xml")
                {
                    // Rows for the first selection come from importInterTeamXml_v2.
                    dgvImport.DataSource = importInterTeamXml_v2();
                }
                else if (cbWczytajDane.Text == "Autos FV - plik xml")
                {
                    // Rows for the second selection come from importAutos_XML.
                    dgvImport.DataSource = importAutos_XML();
                }
                else if (cbWczytajDane.Text == "Inter Cars e-Catalog (CSV)")
                {
                    // Rows for the third selection come from importInterCars_e_Catalog_CSV.
                    dgvImport.DataSource = importInterCars_e_Catalog_CSV();
                }


                // Columns are sized to their content after binding.
                dgvImport.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                SqlConnection con = new SqlConnection(polacz);
                con.Open();
                int il = 0;
                string symbol2 = "";
                string nazwa = "";
                foreach (DataGridViewRow row in dgvImport.Rows)
                {
                    try
                    {
                        il++;
                        symbol2 = row.Cells["Symbol"].Value.ToString().Replace("'", "''");
                        nazwa = row.Cells["Nazwa"].Value.ToString().Replace("'", "''");
                        // 'Usługa jednorazowa' lines are skipped before lookup, whichever method
                        // produced them.
                        if (row.Cells["Symbol"].Value.ToString().Replace("'", "''") == "Usługa jednorazowa") { continue; }
                        SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        da.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["Symbol"].Value.ToString());
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        string idFaKraj_vat = "1000";
                        decimal przelicznik = Convert.ToDecimal("1,23");
                        decimal wartoscBruttoPozycji = 0;
                        decimal wartoscNettoPozycji = 0;
                        string nrfabryczny = "";


                        if (dt.Rows.Count == 0)
                        {
                            int gtu2a = 0;
                            // The rate cell is matched as exact text, so '8' selects id 1001 and
                            // multiplier 1.08.
                            if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            // CenaNetto '10.00' at rate 8 gives 10.80 for both values.
                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                            try
                            {
                                nrfabryczny = "";
                            }
                            catch
                            {

                            }

                            // The insert uses the Typ-derived kind, fixed unit 'szt.' and empty
                            // description and barcode.
                            SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", row.Cells["Typ"].Value.ToString().Replace("T", "1").Replace("K", "1").Replace("O", "1").Replace("U", "2")).Replace("<tw_symbol>", row.Cells["Symbol"].Value.ToString().Replace("'", "''")).Replace("<tw_nazwa>", row.Cells["Nazwa"].Value.ToString().Replace("'", "''")).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", "szt.").Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", "").Replace("<tw_GTU>", gtu2a.ToString()), con);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                        }

                        SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        // Second lookup after the possible insert, supplying tw_id.
                        da2.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["Symbol"].Value.ToString());
                        dt = new DataTable();
                        da2.Fill(dt);

                        string nr_oryg2 = "";
                        nrfabryczny = "";

                        try
                        {
                            nrfabryczny = "";
                        }
                        catch
                        {

                        }

                        {
                            string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                            var DataDodania2 = DateTime.Now;
                            string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                            barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                            wczytuje = true;
                            // Appended with the grid-mapped type and the quantity at three
                            // decimals.
                            dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), row.Cells["Typ"].Value.ToString().Replace("K", "T").Replace("O", "T"), "", row.Cells["Symbol"].Value.ToString().Replace("'", "''"), row.Cells["Nazwa"].Value.ToString().Replace("'", "''"), Convert.ToDecimal(row.Cells["Ilosc"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row.Cells["StawkaVAT"].Value.ToString().Replace("'", "''") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row.Cells["CenaNetto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol2 + "\r\n" + nazwa + "\r\n" + err.Message);
                    }
                }
                // Closed after all grid rows have been attempted.
                con.Close();
            }

            if (cbWczytajDane.Text == "Hart - plik txt")
            {
                // Another helper object. otworz runs before both nr_dokumentu and pozycje are
                // read.
                importHart importHandler = new importHart();
                importHandler.otworz();
                // The document number is appended with a trailing space before the rows are bound.
                textNrOryginalu.Text += importHandler.nr_dokumentu() + " ";
                // This helper's rows use the lower-case column names read below.
                dgvImport.DataSource = importHandler.pozycje();

                SqlConnection con = new SqlConnection(polacz);
                con.Open();
                int il = 0;
                string symbol2 = "";
                string nazwa = "";
                foreach (DataGridViewRow row in dgvImport.Rows)
                {
                    try
                    {
                        il++;
                        // The symbol is the indeks cell.
                        symbol2 = row.Cells["indeks"].Value.ToString().Replace("'", "''");
                        nazwa = row.Cells["nazwa"].Value.ToString().Replace("'", "''");
                        // 'Usługa jednorazowa' in the indeks cell skips the line.
                        if (row.Cells["indeks"].Value.ToString().Replace("'", "''") == "Usługa jednorazowa") { continue; }
                        SqlDataAdapter da = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        da.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["indeks"].Value.ToString());
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        string idFaKraj_vat = "1000";
                        decimal przelicznik = Convert.ToDecimal("1,23");
                        decimal wartoscBruttoPozycji = 0;
                        decimal wartoscNettoPozycji = 0;
                        string nrfabryczny = "";


                        if (dt.Rows.Count == 0)
                        {
                            int gtu2a = 0;
                            // The rate is taken from the vat cell as exact text.
                            if (row.Cells["vat"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["vat"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["vat"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            // Prices come from the netto cell, so '10.00' at rate 23 gives 12.30
                            // for both values.
                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["netto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["netto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;

                            try
                            {
                                // The symbol cell becomes the product description.
                                nrfabryczny = row.Cells["symbol"].Value.ToString().Replace("'", "''");
                            }
                            catch
                            {

                            }

                            // The insert uses kind 1, unit 'szt.' and the indeks value as
                            // tw_symbol.
                            SqlCommand cmd = new SqlCommand(rImportDodajTw.Text.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])").Replace("<tw_rodzaj>", "1").Replace("<tw_symbol>", row.Cells["indeks"].Value.ToString().Replace("'", "''")).Replace("<tw_nazwa>", row.Cells["nazwa"].Value.ToString().Replace("'", "''")).Replace("<tw_opis>", nrfabryczny).Replace("<tw_grupa>", "Podstawowa").Replace("<tw_vatid>", idFaKraj_vat).Replace("<tw_jm>", "szt.").Replace("<tw_pkwiu>", "").Replace("<tw_cenaNetto>", row.Cells["netto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaBrutto>", wartoscBruttoPozycji.ToString("n2").Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_cenaNettoEwidencyjna>", row.Cells["netto"].Value.ToString().Replace(",", ".").Replace(" ", "").Replace("\u00A0", "")).Replace("<tw_aktywny>", "1").Replace("<tw_del>", "0").Replace("<tw_pktKlient>", "0").Replace("<tw_pktMechanik>", "0").Replace("<tw_pktHandlowiec>", "0").Replace("<tw_kodKreskowy1>", "").Replace("<tw_GTU>", gtu2a.ToString()), con);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            if (row.Cells["vat"].Value.ToString().Replace("'", "''") == "23")
                            {
                                idFaKraj_vat = "1000";
                                przelicznik = Convert.ToDecimal("1,23");
                            }
                            else if (row.Cells["vat"].Value.ToString().Replace("'", "''") == "8")
                            {
                                idFaKraj_vat = "1001";
                                przelicznik = Convert.ToDecimal("1,08");
                            }
                            else if (row.Cells["vat"].Value.ToString().Replace("'", "''") == "0")
                            {
                                idFaKraj_vat = "1002";
                                przelicznik = Convert.ToDecimal("1,00");
                            }

                            wartoscBruttoPozycji = Convert.ToDecimal(row.Cells["netto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                            wartoscNettoPozycji = Convert.ToDecimal(row.Cells["netto"].Value.ToString().Replace(".", ",").Replace(" ", "")) * przelicznik;
                        }

                        SqlDataAdapter da2 = new SqlDataAdapter("select * from nex_wyp__towary where tw_symbol=@symbol", con);
                        // Second lookup by indeks after the possible insert, supplying tw_id.
                        da2.SelectCommand.Parameters.AddWithValue("@symbol", row.Cells["indeks"].Value.ToString());
                        dt = new DataTable();
                        da2.Fill(dt);

                        string nr_oryg2 = "";
                        nrfabryczny = "";

                        try
                        {
                            // The symbol cell is passed on with the appended position as well.
                            nrfabryczny = row.Cells["symbol"].Value.ToString().Replace("'", "''");
                        }
                        catch
                        {

                        }

                        {
                            string lp2 = (dgvTowary.Rows.Count + 1).ToString();
                            var DataDodania2 = DateTime.Now;
                            string barCode = DataDodania2.ToString("yyMMddHHmmssff");
                            barCode = DataDodania2.ToString("yyMMddHHmmssff") + (dgvTowary.Rows.Count).ToString();
                            wczytuje = true;
                            // Appended as type 'T' with the quantity from the ilosc cell at three
                            // decimals.
                            dodajTowarRowsAdd(lp2, barCode, dok_id, dt.Rows[0]["tw_id"].ToString(), "T", "", row.Cells["indeks"].Value.ToString().Replace("'", "''"), row.Cells["nazwa"].Value.ToString().Replace("'", "''"), Convert.ToDecimal(row.Cells["ilosc"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n3"), Convert.ToDecimal(row.Cells["netto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), przelicznik.ToString("n2"), row.Cells["vat"].Value.ToString().Replace("'", "''") + "%", wartoscBruttoPozycji.ToString("n2"), "0", Convert.ToDecimal(row.Cells["netto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), wartoscNettoPozycji.ToString("n2"), "", nr_oryg2, "", nrfabryczny, "0", "0", Convert.ToDecimal(row.Cells["netto"].Value.ToString().Replace(".", ",").Replace(" ", "")).ToString("n2"), idFaKraj_vat, "0", "0");
                        }
                    }
                    catch (Exception err)
                    {
                        // Per-row failures are reported with count, indeks and name.
                        MessageBox.Show("Błąd dodania pozycji.\r\n" + il.ToString() + "\r\n" + symbol2 + "\r\n" + nazwa + "\r\n" + err.Message);
                    }
                }
                con.Close();
            }

            // Cleared once, after every block, so it is set only while the current import's rows
            // are being appended.
            wczytuje = false;
            // podsumowanie runs once per selection change, after all rows have been appended, even
            // when nothing was imported.
            podsumowanie();
            // The selection is reset to the neutral entry so the same source can be chosen again
            // and raise the event. Assigning it can raise this handler once more, and that call
            // only repeats this tail.
            cbWczytajDane.Text = "Wczytaj z pliku wymiany";
        }

    }
}
