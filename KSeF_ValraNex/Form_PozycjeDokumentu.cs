/*
 * Shows the line items of one structured e-invoice XML in a grid, matches each line against the
 * product table, and lets the user settle unmatched lines before passing them back to the caller
 * as semicolon-separated strings. Load first reads two lookup settings, then runs the invoice
 * decoder (typ 1) or the correction decoder (typ 2). Both decoders fill the same 20-column
 * DataTable, complete missing prices and values from the VAT rate, look up a VAT id, and try
 * symbol, barcode, name and alternate-code matches. The per-row buttons are enabled by a
 * double-click and rewrite the bound cells; Confirm inserts rows still marked "Nowy towar" as
 * products and then serializes every row into ListaPozycjizDokumentu. Nearly all SQL runs on the
 * caller's shared connection in _form1, opened when needed; DopiszKodyInne instead opens its own
 * connection from a connection string.
 */
using KSeF.Client.Core.Models.Invoices;
using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using System.Text.Json;
using KSeF.Client.Core.Models.Authorization;
using System.Security.Cryptography;

namespace KSeF_ValraNex
{
    public partial class Form_PozycjeDokumentu : Form
    {
        /// <summary>
        /// The caller form whose polaczenie connection every query here reuses. Methods open it
        /// when its state is not Open and never close it, so the caller owns the connection's
        /// lifetime.
        /// </summary>
        private Form1 _form1;
        /// <summary>
        /// Holds the XML text itself, not a path: both decoders hand it straight to
        /// XDocument.Parse. An empty string makes Parse throw, and the decoder's catch shows the
        /// message with the grid left unbound.
        /// </summary>
        private string adresPliku;
        /// <summary>
        /// Chooses the decoder in Load: 1 runs the invoice path, 2 the correction path, and any
        /// other value leaves the grid empty with no decoding.
        /// </summary>
        private int typ;
        /// <summary>
        /// Output for the caller: true when the line prices were taken from net figures. Each
        /// decoder overwrites it once per line, so the last line decides; a document with no lines
        /// keeps the true that Load sets.
        /// </summary>
        public bool PozycjeLiczoneOdNetto;
        /// <summary>
        /// Output filled only by Confirm (button6): one 12-field semicolon string per grid row, in
        /// grid order. It stays null when the dialog ends any other way, including the early OK for
        /// non-VAT and margin invoices.
        /// </summary>
        public string[] ListaPozycjizDokumentu;
        /// <summary>
        /// Filled only by the correction decoder with the matched source document's dok_id, and its
        /// mnemonic plus full number for NumerDokumentuSQL. It stays empty for invoices and when no
        /// source document is found.
        /// </summary>
        public string IdDokumentuSQL;
        public string NumerDokumentuSQL;
        /// <summary>
        /// Set from settings row 2008 during Load; both decoders look up a line by barcode only
        /// when this is true.
        /// </summary>
        private bool WyszukujEAN;
        /// <summary>
        /// Set from settings row 2009; it gates the name lookup for lines that carry a symbol or
        /// EAN. Lines that have only a name are looked up by name whether or not it is set.
        /// </summary>
        private bool WyszukujNazwe;
        /// <summary>
        /// Appends codes to a product's alternate-code list, or creates its parameter row, inside
        /// one transaction. UPDLOCK with HOLDLOCK keeps the existence check and the write together,
        /// so two concurrent calls for the same product cannot both take the INSERT branch. A ';'
        /// is added only when needed: "A1" becomes "A1;B2", "A1;" becomes "A1;B2", and NULL or
        /// blank becomes "B2". The final SELECT returns 1 after an insert and 0 after an update.
        /// </summary>
        private const string SqlDopiszKodyInne =
@"
SET XACT_ABORT ON;
BEGIN TRAN;
 
DECLARE @wynik int;
 
IF EXISTS (SELECT 1
           FROM dbo.nex_wyp__towaryParametry WITH (UPDLOCK, HOLDLOCK)
           WHERE twp_twid = @twid)
BEGIN
    UPDATE dbo.nex_wyp__towaryParametry
    SET twp_kodyInne =
        CASE
            WHEN LTRIM(RTRIM(ISNULL(twp_kodyInne, ''))) = '' THEN @kody
            WHEN RIGHT(RTRIM(twp_kodyInne), 1) = ';'         THEN RTRIM(twp_kodyInne) + @kody
            ELSE RTRIM(twp_kodyInne) + ';' + @kody
        END
    WHERE twp_twid = @twid;
 
    SET @wynik = 0;
END
ELSE
BEGIN
    INSERT INTO dbo.nex_wyp__towaryParametry
        (twp_twid, twp_opis, twp_opisukryty, twp_prowMechanik, twp_prowHandlowiec,
         twp_pole1, twp_pole2, twp_pole3, twp_pole4, twp_pole5, twp_pole6,
         twp_kodyInne, twp_uwagi, twp_bazar, twp_komunikat,
         twp_komunikatOkno, twp_liczCzas, twp_podatekRyczalt)
    VALUES
        (@twid, 0, 0, 0, 0,
         '', '', '', '', '', '',
         @kody, '', 'Nie', '',
         0, 0, 0);
 
    SET @wynik = 1;
END
 
COMMIT;
 
SELECT @wynik;";
        /// <summary>
        /// Leaves _form1 null and typ 0, so Load's settings reads fail inside their catch blocks
        /// and neither decoder runs.
        /// </summary>
        public Form_PozycjeDokumentu()
        {
            InitializeComponent();
        }
        /// <summary>
        /// plik is the XML text and tp the decoder choice. Both lookup flags start false and only
        /// Load's settings reads can turn them on.
        /// </summary>
        public Form_PozycjeDokumentu(string plik, Form1 form1, int tp)
        {
            InitializeComponent();

            if (plik != "")
            {
                adresPliku = plik;
            }
            else
            {
                adresPliku = "";
            }

            typ = tp;
            _form1 = form1;
            // Starting both at empty lets the caller test for a found source document with an
            // empty-string check, even after an invoice (typ 1) run.
            IdDokumentuSQL = "";
            NumerDokumentuSQL = "";
            WyszukujEAN = false;
            WyszukujNazwe = false;
        }

        /// <summary>
        /// Restores the saved window geometry, reads the lookup settings, then runs one decoder.
        /// The settings must be read first because both decoders consult WyszukujEAN and
        /// WyszukujNazwe while matching lines.
        /// </summary>
        private void Form_PozycjeDokumentu_Load(object sender, EventArgs e)
        {
            // A failure while reading the stored geometry is swallowed, so the form still opens at
            // its designer size and position.
            try
            {
                if (Properties.Settings.Default.FormPozycje_Start != new System.Drawing.Point(0, 0))
                {
                    this.Location = Properties.Settings.Default.FormPozycje_Start;
                }
                if (Properties.Settings.Default.FormPozycje_Size != new System.Drawing.Size(0, 0))
                {
                    this.Size = Properties.Settings.Default.FormPozycje_Size;
                }
            }
            catch { }

            //Sprawdzanie czy wyszukiwać po EAN
            try
            {
                // Any row whose us_wartosc1 is exactly "T" turns barcode lookup on; a missing row,
                // any other value, or a failed query leaves it off.
                if (_form1.polaczenie.State != System.Data.ConnectionState.Open)
                {
                    _form1.polaczenie.Open();
                }
                SqlDataReader ddr = new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2008", _form1.polaczenie).ExecuteReader();

                if (ddr != null)
                {
                    while (ddr.Read())
                    {
                        if (ddr.GetValue(0).ToString() == "T")
                        {
                            WyszukujEAN = true;
                        }
                    }
                    ddr.Close();
                }
            }
            catch { }

            //Sprawdzanie czy wyszukiwać po nazwie
            try
            {
                // Same pattern for settings row 2009, which switches the name lookup on.
                if (_form1.polaczenie.State != System.Data.ConnectionState.Open)
                {
                    _form1.polaczenie.Open();
                }
                SqlDataReader ddr = new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2009", _form1.polaczenie).ExecuteReader();

                if (ddr != null)
                {
                    while (ddr.Read())
                    {
                        if (ddr.GetValue(0).ToString() == "T")
                        {
                            WyszukujNazwe = true;
                        }
                    }
                    ddr.Close();
                }
            }
            catch { }


            // Default before decoding; decoders that close early for a non-VAT or non-correction
            // document also report net pricing, and the normal paths overwrite it per line.
            PozycjeLiczoneOdNetto = true;
            if (typ == 1)
            {
            DekoderPozycjiXML();

            }else if (typ == 2)
            {
            DekoderPozycjiXMLkorekty();


                // A correction whose source document was not found, or whose parsing threw, leaves
                // the grid with no rows, so the dialog closes straight away; FormClosing turns a
                // still-unset DialogResult into Cancel.
                if (dataGridView1.Rows.Count == 0) { this.Close(); }
            }
        }
        /// <summary>
        /// Decodes a regular invoice. Only RodzajFaktury "VAT" reaches the grid: a margin invoice
        /// (any P_PMarzy element) ends the dialog with OK and no rows, and any other kind closes
        /// with OK as well. Each FaWiersz becomes one table row with completed prices, a VAT id and
        /// a product match; the table is bound to the grid only after every line succeeds, so any
        /// exception (bad XML, no Fa element, an unparsable number) shows its message and leaves
        /// the grid unbound.
        /// </summary>
        private void DekoderPozycjiXML()
        {
            try
            {
                XDocument xmlDoc = XDocument.Parse(adresPliku);
                // Namespace detection: the root's default namespace is used when it equals the
                // expected schema URI; otherwise the URI bound to prefix ns2, and failing that the
                // one bound to ns3. An undeclared ns3 gives null and the expected URI is used, so
                // documents that put their elements under either prefix still resolve.
                var ns = xmlDoc.Root.GetDefaultNamespace();
                if (ns != "http://crd.gov.pl/wzor/2025/06/25/13775/")
                {
                    ns = xmlDoc.Root.GetNamespaceOfPrefix("ns2");
                    if (ns != "http://crd.gov.pl/wzor/2025/06/25/13775/")
                    {
                        ns = xmlDoc.Root.GetNamespaceOfPrefix("ns3");
                    }
                }
                if (ns == null)
                {
                    ns = "http://crd.gov.pl/wzor/2025/06/25/13775/";
                }
                //jeżeli faktura VAT to dodaj
                if (xmlDoc.Descendants(ns + "Fa").First().Element(ns + "RodzajFaktury").Value.ToUpper() == "VAT")
                {
                    //czy faktura ze spec marża
                    if (xmlDoc.Descendants(ns + "P_PMarzy").Any())
                    {
                        //obsługa faktury ze spec marża
                        PozycjeLiczoneOdNetto = true;
                        // For a dialog shown with ShowDialog, setting DialogResult ends it; the
                        // caller gets OK with ListaPozycjizDokumentu still null and no rows built.
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        //obsługa faktury zwykłej

                        bool AktywujCenyNetto = true;
                        // These 20 columns, in this order, are the contract for everything after:
                        // Rows.Add below fills them by position, the grid hides tw_id, VAT_id and
                        // VATliczba, and Confirm and dodajTowar read them by name. The correction
                        // decoder builds an identical layout.
                        DataTable dt = new DataTable();
                        dt.Columns.Add("RodzajOperacji");
                        dt.Columns.Add("Typ");
                        dt.Columns.Add("Symbol");
                        dt.Columns.Add("Nazwa");
                        dt.Columns.Add("Ilosc");
                        dt.Columns.Add("JM");
                        dt.Columns.Add("CenaNetto");
                        dt.Columns.Add("CenaBrutto");
                        dt.Columns.Add("WartoscNetto");
                        dt.Columns.Add("WartoscBrutto");
                        dt.Columns.Add("KwotaVAT");
                        dt.Columns.Add("StawkaVAT");
                        dt.Columns.Add("PKWiU");
                        dt.Columns.Add("GTU");
                        dt.Columns.Add("EAN");
                        dt.Columns.Add("tw_id");
                        dt.Columns.Add("VAT_id");
                        dt.Columns.Add("PowiazanySymbol");
                        dt.Columns.Add("PowiazanaNazwa");
                        dt.Columns.Add("VATliczba");

                        int LP = 0;
                        // Every FaWiersz element anywhere in the document is taken, in document
                        // order, and becomes exactly one table row.
                        foreach (XElement Pozycja in xmlDoc.Descendants(ns + "FaWiersz"))
                        {
                            LP += 1;
                            string Ppozycji_Symbol = "";
                            // Missing optional elements fall back to an empty string, to "szt."
                            // for the unit, and to 0 for the quantity.
                            if (Pozycja.Element(ns + "Indeks") != null)
                            {
                                Ppozycji_Symbol = Pozycja.Element(ns + "Indeks").Value;
                            }
                            string Ppozycji_Nazwa = "";
                            if (Pozycja.Element(ns + "P_7") != null)
                            {
                                // Line breaks inside the name become spaces, so the name shows on
                                // one grid line and can match a stored tw_nazwa exactly.
                                Ppozycji_Nazwa = Pozycja.Element(ns + "P_7").Value.Replace("\r\n", " ").Replace("\n", " ");
                            }
                            string Ppozycji_PKWIU = "";
                            if (Pozycja.Element(ns + "PKWIU") != null)
                            {
                                Ppozycji_PKWIU = Pozycja.Element(ns + "PKWIU").Value;
                            }
                            string Ppozycji_EAN = "";
                            if (Pozycja.Element(ns + "GTIN") != null)
                            {
                                Ppozycji_EAN = Pozycja.Element(ns + "GTIN").Value;
                            }
                            string Ppozycji_jm = "szt.";
                            if (Pozycja.Element(ns + "P_8A") != null)
                            {
                                Ppozycji_jm = Pozycja.Element(ns + "P_8A").Value;
                            }
                            double Ppozycji_ilosc = 0;
                            if (Pozycja.Element(ns + "P_8B") != null) {
                                Ppozycji_ilosc = Math.Round(Convert.ToDouble(Pozycja.Element(ns + "P_8B").Value.Replace(" ", "").Replace(".", ",")), 3, MidpointRounding.AwayFromZero);
                            }
                            // The rate is kept in two forms: Ppozycji_stawkaVat is the symbol
                            // matched against vat_symbol, and Ppozycji_stawkaVatLiczba is the
                            // number used for the gross and net factors.
                            string Ppozycji_stawkaVat = "";
                            string Ppozycji_stawkaVatLiczba = "";

                            if (Pozycja.Element(ns + "P_12") != null)
                            {
                                Ppozycji_stawkaVat = Pozycja.Element(ns + "P_12").Value;
                                Ppozycji_stawkaVatLiczba = Pozycja.Element(ns + "P_12").Value;
                                if (Ppozycji_stawkaVat == "23" || Ppozycji_stawkaVat == "8" || Ppozycji_stawkaVat == "5" || Ppozycji_stawkaVat == "3")
                                {
                                    Ppozycji_stawkaVat = Ppozycji_stawkaVat+"%";
                                } else if (Ppozycji_stawkaVat == "0 KR" || Ppozycji_stawkaVat == "0 EX")
                                {
                                    Ppozycji_stawkaVat = "0%";
                                    Ppozycji_stawkaVatLiczba = "0";
                                } else if (Ppozycji_stawkaVat == "0 WDT")
                                {
                                    Ppozycji_stawkaVat = "ue";
                                    Ppozycji_stawkaVatLiczba = "0";
                                }
                                else if (Ppozycji_stawkaVat.StartsWith("np"))
                                {
                                    Ppozycji_stawkaVat = "npo";
                                    Ppozycji_stawkaVatLiczba = "0";
                                }
                                else if (Ppozycji_stawkaVat == "zw" )
                                {
                                    Ppozycji_stawkaVat = "zw";
                                    Ppozycji_stawkaVatLiczba = "0";
                                }
                            }
                            else
                            {
                                Ppozycji_stawkaVat = "0%";
                                Ppozycji_stawkaVatLiczba = "0";
                            }
                            // Removes a percent sign so the numeric conversions below can parse
                            // the rate.
                            Ppozycji_stawkaVatLiczba = Ppozycji_stawkaVatLiczba.Replace("%", "");
                            if (_form1.polaczenie.State != System.Data.ConnectionState.Open)
                            {
                                _form1.polaczenie.Open();
                            }
                            // "1000" stays when no vat_symbol matches the mapped symbol; when
                            // several rows match, the last one read wins.
                            string Ppozycji_VATid = "1000";
                            SqlCommand cmdVat = new SqlCommand("", _form1.polaczenie) { CommandText = "select vat_id from nex_wyp__sl_vat where vat_symbol=@s" };
                            cmdVat.Parameters.AddWithValue("@s", Ppozycji_stawkaVat);
                            SqlDataReader ddr = cmdVat.ExecuteReader();
                            if (ddr != null)
                            {
                                while (ddr.Read())
                                {
                                    Ppozycji_VATid = ddr[0].ToString();
                                }
                                ddr.Close();
                            }
                            double CenaNetto = 0;
                            double CenaBrutto = 0;
                            double WartoscNetto = 0;
                            double WartoscBrutto = 0;
                            double KwotaVAT = 0;
                            // P_10, the discount, is held in KwotaVAT as an absolute value. A
                            // discount smaller than the unit price is taken off per unit, e.g.
                            // 10.00 − 2.00 = 8.00; one equal or larger is treated as a line total
                            // and spread over the quantity, e.g. 10.00 − 30.00 / 5 = 4.00. The
                            // same rule applies to the gross price below.
                            if (Pozycja.Element(ns + "P_10") != null) //Rabat
                            {
                                KwotaVAT = Math.Round(Convert.ToDouble(Pozycja.Element(ns + "P_10").Value.Replace(" ", "").Replace(".", ",")), 2, MidpointRounding.AwayFromZero);//Rabat
                                KwotaVAT = Math.Abs(KwotaVAT);
                            }
                            if (Pozycja.Element(ns + "P_9A") != null) //Cena Netto
                            {
                                CenaNetto = Math.Round(Convert.ToDouble(Pozycja.Element(ns + "P_9A").Value.Replace(" ", "").Replace(".", ",")), 2, MidpointRounding.AwayFromZero);
                                if (KwotaVAT > 0 && KwotaVAT < CenaNetto) { CenaNetto = CenaNetto - KwotaVAT; }
                                else if (KwotaVAT > 0 && KwotaVAT >= CenaNetto) { CenaNetto = CenaNetto - Math.Round(KwotaVAT / Ppozycji_ilosc, 2, MidpointRounding.AwayFromZero); }
                                AktywujCenyNetto = true;
                            }
                            // Every figure present flips AktywujCenyNetto: a gross price or gross
                            // value sets it false, a net price or net value sets it true. P_11 is
                            // checked last, so a line that carries a net value ends up net-based
                            // whatever else it has.
                            if (Pozycja.Element(ns + "P_9B") != null)//Cena Brutto
                            {
                                CenaBrutto = Math.Round(Convert.ToDouble(Pozycja.Element(ns + "P_9B").Value.Replace(" ", "").Replace(".", ",")), 2, MidpointRounding.AwayFromZero);
                                if (KwotaVAT > 0 && KwotaVAT < CenaBrutto) { CenaBrutto = CenaBrutto - KwotaVAT; }
                                else if (KwotaVAT > 0 && KwotaVAT >= CenaBrutto) { CenaBrutto = CenaBrutto - Math.Round(KwotaVAT / Ppozycji_ilosc, 2, MidpointRounding.AwayFromZero); }
                                AktywujCenyNetto = false;
                            }
                            if (Pozycja.Element(ns + "P_11A") != null)//Wartość Brutto
                            {
                                WartoscBrutto = Math.Round(Convert.ToDouble(Pozycja.Element(ns + "P_11A").Value.Replace(" ", "").Replace(".", ",")), 2, MidpointRounding.AwayFromZero);
                                AktywujCenyNetto = false;
                            }
                            if (Pozycja.Element(ns + "P_11") != null) //Wartość Netto
                            {
                                WartoscNetto = Math.Round(Convert.ToDouble(Pozycja.Element(ns + "P_11").Value.Replace(" ", "").Replace(".", ",")), 2, MidpointRounding.AwayFromZero);
                                AktywujCenyNetto = true;
                            }

                            // The missing price is completed from the other with the factor (100 +
                            // rate) / 100, e.g. net 10.00 at 23 gives gross 12.30 and gross 12.30
                            // gives net 10.00. With neither price, the unit price is the line
                            // value divided by the quantity, net preferred: net value 80.00 over 8
                            // units gives 10.00 net and 12.30 gross.
                            if (CenaNetto != 0 && CenaBrutto == 0)
                            {
                                CenaBrutto = Math.Round(CenaNetto* ((100 + Convert.ToDouble(Ppozycji_stawkaVatLiczba)) / 100), 2, MidpointRounding.AwayFromZero);
                                AktywujCenyNetto = true;
                            }
                            else if (CenaBrutto != 0 && CenaNetto == 0)
                            {
                                CenaNetto = Math.Round(CenaBrutto / ((100 + Convert.ToDouble(Ppozycji_stawkaVatLiczba)) / 100), 2, MidpointRounding.AwayFromZero);
                                AktywujCenyNetto = false;
                            }
                            else if (CenaNetto == 0 && CenaBrutto == 0)
                            {
                                if (WartoscNetto != 0) 
                                {
                                    CenaNetto = Math.Round(WartoscNetto / Ppozycji_ilosc, 2, MidpointRounding.AwayFromZero);
                                    CenaBrutto = Math.Round(CenaNetto * ((100 + Convert.ToDouble(Ppozycji_stawkaVatLiczba)) / 100), 2, MidpointRounding.AwayFromZero);
                                    AktywujCenyNetto = true;
                                }
                                else if (WartoscBrutto != 0) 
                                {
                                    CenaBrutto = Math.Round(WartoscBrutto / Ppozycji_ilosc, 2, MidpointRounding.AwayFromZero);
                                    CenaNetto = Math.Round(CenaBrutto / ((100 + Convert.ToDouble(Ppozycji_stawkaVatLiczba)) / 100), 2, MidpointRounding.AwayFromZero);
                                    AktywujCenyNetto = false;
                                }
                            }

                            // The same completion is applied to the line values; when neither
                            // value is given, both are unit price times quantity, e.g. 10.00 × 3 =
                            // 30.00 net and 12.30 × 3 = 36.90 gross.
                            if (WartoscNetto != 0 && WartoscBrutto == 0) 
                            { 
                                WartoscBrutto = Math.Round(WartoscNetto* ((100 + Convert.ToDouble(Ppozycji_stawkaVatLiczba)) / 100), 2, MidpointRounding.AwayFromZero); 

                            }else if (WartoscNetto == 0 && WartoscBrutto != 0)
                            {
                                WartoscNetto = Math.Round(WartoscBrutto / ((100 + Convert.ToDouble(Ppozycji_stawkaVatLiczba)) / 100), 2, MidpointRounding.AwayFromZero);

                            }else if (WartoscNetto == 0 && WartoscBrutto == 0)
                            {
                                WartoscNetto = Math.Round(CenaNetto *Ppozycji_ilosc, 2, MidpointRounding.AwayFromZero);
                                WartoscBrutto = Math.Round(CenaBrutto * Ppozycji_ilosc, 2, MidpointRounding.AwayFromZero);
                            }

                            //Sprawdzanie czy korygować ceny wg wartości pozycji
                            bool KorygujCeny = false;
                            // Settings row 2013 is read again for every line; only an exact "T"
                            // enables the price correction below, and a failed read leaves it off.
                            try
                            {
                                if (_form1.polaczenie.State != System.Data.ConnectionState.Open)
                                {
                                    _form1.polaczenie.Open();
                                }
                                SqlDataReader ddrUst = new SqlCommand("select us_wartosc1 from nex_wyp_ustawienia where us_id=2013", _form1.polaczenie).ExecuteReader();
                                if (ddrUst != null)
                                {
                                    while (ddrUst.Read())
                                    {
                                        if (ddrUst.GetValue(0).ToString() == "T")
                                        {
                                            KorygujCeny = true;
                                        }
                                    }
                                    ddrUst.Close();
                                }
                            }
                            catch { }

                            // When enabled, a price that differs from its line value divided out
                            // by more than 0.50 is replaced by value / quantity. Example: net
                            // value 100.00, price 9.00, quantity 10 gives a gap of 10.00, so the
                            // price becomes 10.00; a price of 9.99 (gap 0.10) is kept.
                            if (KorygujCeny)
                            {
                                if (Math.Abs(WartoscNetto - CenaNetto * Ppozycji_ilosc) > 0.5)
                                {
                                    CenaNetto = Math.Round(WartoscNetto / Ppozycji_ilosc, 2, MidpointRounding.AwayFromZero);
                                }
                                if (Math.Abs(WartoscBrutto - CenaBrutto * Ppozycji_ilosc) > 0.5)
                                {
                                    CenaBrutto = Math.Round(WartoscBrutto / Ppozycji_ilosc, 2, MidpointRounding.AwayFromZero);
                                }
                            }

                            // The VAT amount comes from P_11Vat when present, otherwise from gross
                            // value minus net value, e.g. 36.90 − 30.00 = 6.90.
                            double P_11Vat = 0;
                            if (Pozycja.Element(ns + "P_11Vat") != null)
                            {
                                P_11Vat = Math.Round(Convert.ToDouble(Pozycja.Element(ns + "P_11Vat").Value.Replace(" ", "").Replace(".", ",")), 2, MidpointRounding.AwayFromZero); 
                            }
                            else
                            {
                                P_11Vat = Math.Round(WartoscBrutto - WartoscNetto, 2, MidpointRounding.AwayFromZero);
                            }

                            int GTU = 0;
                            if (Pozycja.Element(ns + "GTU") != null)
                            {
                                // GTU codes are reduced to their number: "GTU_06" gives 6 and
                                // "GTU_10" gives 10. Text that is still not numeric after this
                                // throws and ends the whole decode through the catch below.
                                GTU = Convert.ToInt32(Pozycja.Element(ns + "GTU").Value.Replace("GTU_0", "").Replace("GTU_", ""));
                            }

                            // The type starts as "T"; a line with a name but no symbol gets an
                            // empty type until a match or a button assigns one.
                            string TypPozycji = "T";
                            if (Ppozycji_Symbol == "" && Ppozycji_Nazwa != "") { TypPozycji = ""; }
                            string tw_ID = "";
                            string OpisZdarzenia = "";
                            string PowiazanySymbol="";
                            string PowiazanaNazwa="";

                            // Matching chain for lines with a symbol or EAN: exact tw_symbol, then
                            // barcode when enabled, then exact active name when enabled, then
                            // alternate codes. The first success stops the chain; when every step
                            // fails the line is labelled "Nowy towar", which makes Confirm insert
                            // it as a new product.
                            if (Ppozycji_Symbol != "" || Ppozycji_EAN != "")
                            {
                                bool NowyTowar = true;

                                if (Ppozycji_Symbol != "")
                                {
                                    if (_form1.polaczenie.State != System.Data.ConnectionState.Open)
                                    {
                                        _form1.polaczenie.Open();
                                    }
                                    SqlCommand cmd = new SqlCommand("", _form1.polaczenie);
                                    DataTable dt2 = new DataTable();
                                    // With several products sharing the symbol, the first row
                                    // returned is taken. This match leaves the linked columns
                                    // empty, so Confirm exports the invoice's own symbol and name
                                    // together with the found tw_id.
                                    cmd.CommandText = "select tw_rodzaj,tw_id,tw_symbol,tw_nazwa from nex_wyp__towary where tw_symbol=@p";
                                    cmd.Parameters.AddWithValue("@p", Ppozycji_Symbol);
                                    SqlDataAdapter dataadatper = new SqlDataAdapter(cmd);
                                    dataadatper.Fill(dt2);
                                    dataadatper.Dispose();
                                    if (dt2 != null)
                                    {
                                        if (dt2.Rows.Count > 0)
                                        {
                                            if (dt2.Rows.Count > 0)
                                            {
                                                //Pozycja znaleziona po numerze artykułu
                                                tw_ID = dt2.Rows[0]["tw_id"].ToString();
                                                // tw_rodzaj 1 maps to "T", 2 to "U", anything else
                                                // to "J"; every match below uses the same mapping.
                                                TypPozycji = dt2.Rows[0]["tw_rodzaj"].ToString() == "1" ? "T" : dt2.Rows[0]["tw_rodzaj"].ToString() == "2" ? "U" : "J";
                                                OpisZdarzenia = "Powiązano z " + dt2.Rows[0]["tw_nazwa"].ToString() + " przez Symbol";
                                                NowyTowar = false;
                                            }
                                        }
                                    }
                                }

                                if (NowyTowar)
                                {
                                    if (Ppozycji_EAN != "")
                                    {
                                        if (WyszukujEAN)
                                        {
                                            if (_form1.polaczenie.State != System.Data.ConnectionState.Open)
                                            {
                                                _form1.polaczenie.Open();
                                            }
                                            SqlCommand cmd = new SqlCommand("", _form1.polaczenie);
                                            DataTable dt2 = new DataTable();
                                            // Barcode, name and alternate-code matches fill
                                            // PowiazanySymbol and PowiazanaNazwa, so Confirm
                                            // exports the stored product's symbol and name instead
                                            // of the invoice's.
                                            cmd.CommandText = "select tw_rodzaj,tw_id,tw_symbol,tw_nazwa from nex_wyp__towary where tw_kodKreskowy1 = @p";
                                            cmd.Parameters.AddWithValue("@p", Ppozycji_EAN);
                                            SqlDataAdapter dataadatper = new SqlDataAdapter(cmd);
                                            dt2.Clear();
                                            dataadatper.Fill(dt2);
                                            dataadatper.Dispose();
                                            if (dt2 != null)
                                            {
                                                if (dt2.Rows.Count > 0)
                                                {
                                                    if (dt2.Rows.Count > 0)
                                                    {
                                                        //Pozycja znaleziona po kodzie kreskowym
                                                        tw_ID = dt2.Rows[0]["tw_id"].ToString();
                                                        TypPozycji = dt2.Rows[0]["tw_rodzaj"].ToString() == "1" ? "T" : dt2.Rows[0]["tw_rodzaj"].ToString() == "2" ? "U" : "J";
                                                        OpisZdarzenia = "Powiązano z " + dt2.Rows[0]["tw_nazwa"].ToString() + " przez EAN";
                                                        PowiazanySymbol = dt2.Rows[0]["tw_symbol"].ToString();
                                                        PowiazanaNazwa = dt2.Rows[0]["tw_nazwa"].ToString();
                                                        NowyTowar = false;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (NowyTowar)
                                    {

                                        if (WyszukujNazwe)
                                        {
                                            if (_form1.polaczenie.State != System.Data.ConnectionState.Open)
                                            {
                                                _form1.polaczenie.Open();
                                            }
                                            SqlCommand cmd = new SqlCommand("", _form1.polaczenie);
                                            DataTable dt2 = new DataTable();
                                            cmd.CommandText = "select tw_rodzaj,tw_id,tw_symbol,tw_nazwa from nex_wyp__towary where tw_nazwa = @p and tw_aktywny=1 and tw_del=0";
                                            cmd.Parameters.AddWithValue("@p", Ppozycji_Nazwa);
                                            SqlDataAdapter dataadatper = new SqlDataAdapter(cmd);
                                            dt2.Clear();
                                            dataadatper.Fill(dt2);
                                            dataadatper.Dispose();
                                            if (dt2 != null)
                                            {
                                                // Exactly one active, non-deleted product must carry
                                                // the name; zero or several hits leave the line
                                                // unmatched and the chain continues.
                                                if (dt2.Rows.Count == 1)
                                                {
                                                    if (dt2.Rows.Count > 0)
                                                    {
                                                        //Pozycja znaleziona po nazwie
                                                        tw_ID = dt2.Rows[0]["tw_id"].ToString();
                                                        TypPozycji = dt2.Rows[0]["tw_rodzaj"].ToString() == "1" ? "T" : dt2.Rows[0]["tw_rodzaj"].ToString() == "2" ? "U" : "J";
                                                        OpisZdarzenia = "Powiązano z " + dt2.Rows[0]["tw_symbol"].ToString() + " / " + dt2.Rows[0]["tw_nazwa"].ToString() + " przez Nazwę";
                                                        PowiazanySymbol = dt2.Rows[0]["tw_symbol"].ToString();
                                                        PowiazanaNazwa = dt2.Rows[0]["tw_nazwa"].ToString();
                                                        NowyTowar = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (NowyTowar)
                                        {
                                        
                                                if (_form1.polaczenie.State != System.Data.ConnectionState.Open)
                                            {
                                                _form1.polaczenie.Open();
                                            }
                                            SqlCommand cmd = new SqlCommand("", _form1.polaczenie);
                                            DataTable dt2 = new DataTable();
                                            // Alternate codes are a semicolon-separated text
                                            // column, so this is a substring match with spaces
                                            // removed on both sides. A short symbol can hit
                                            // several products, which is why only exactly one hit
                                            // is accepted below. An empty symbol (when the line
                                            // only had an EAN) becomes the pattern "%%", so its
                                            // hits are never accepted.
                                            cmd.CommandText = "select tw_rodzaj,tw_id,tw_symbol,tw_nazwa from nex_wyp__towary inner join nex_wyp__towaryParametry on twp_twid=tw_id and twp_kodyInne <> '' where replace(twp_kodyInne,' ','') like @p";
                                            cmd.Parameters.AddWithValue("@p", "%" + Ppozycji_Symbol.Replace(" ", "") + "%");
                                            SqlDataAdapter dataadatper = new SqlDataAdapter(cmd);
                                            dt2.Clear();
                                            dataadatper.Fill(dt2);
                                            dataadatper.Dispose();
                                            if (dt2 != null)
                                            {
                                                if (dt2.Rows.Count == 1 && Ppozycji_Symbol != "")
                                                {
                                                    if (dt2.Rows.Count > 0)
                                                    {
                                                        //Pozycja znaleziona po o powiązanym symbolu
                                                        tw_ID = dt2.Rows[0]["tw_id"].ToString();
                                                        TypPozycji = dt2.Rows[0]["tw_rodzaj"].ToString() == "1" ? "T" : dt2.Rows[0]["tw_rodzaj"].ToString() == "2" ? "U" : "J";
                                                        OpisZdarzenia = "Powiązano z " + dt2.Rows[0]["tw_symbol"].ToString() + " / " + dt2.Rows[0]["tw_nazwa"].ToString() + " przez Kody powiązane";
                                                        PowiazanySymbol = dt2.Rows[0]["tw_symbol"].ToString();
                                                        PowiazanaNazwa = dt2.Rows[0]["tw_nazwa"].ToString();
                                                        NowyTowar = false;
                                                    }
                                                }

                                            }

                                        }

                                        if (NowyTowar) 
                                        {
                                            OpisZdarzenia = "Nowy towar";
                                        }
                                   
                                    }
                                }
                            }
                            else if (Ppozycji_Nazwa != "")
                            {
                                // A line with only a name is looked up by exact name without
                                // consulting WyszukujNazwe. When that fails the operation text
                                // stays empty, so Confirm refuses the whole list until the user
                                // settles the line with a button.
                                if (_form1.polaczenie.State != System.Data.ConnectionState.Open)
                                {
                                    _form1.polaczenie.Open();
                                }
                                SqlCommand cmd = new SqlCommand("", _form1.polaczenie);
                                DataTable dt2 = new DataTable();
                                cmd.CommandText = "select tw_rodzaj,tw_id,tw_symbol,tw_nazwa from nex_wyp__towary where tw_nazwa = @p and tw_aktywny=1 and tw_del=0";
                                cmd.Parameters.AddWithValue("@p", Ppozycji_Nazwa);
                                SqlDataAdapter dataadatper = new SqlDataAdapter(cmd);
                                dt2.Clear();
                                dataadatper.Fill(dt2);
                                dataadatper.Dispose();
                                if (dt2 != null)
                                {
                                    if (dt2.Rows.Count == 1)
                                    {
                                        if (dt2.Rows.Count > 0)
                                        {
                                            //Pozycja znaleziona po nazwie
                                            tw_ID = dt2.Rows[0]["tw_id"].ToString();
                                            TypPozycji = dt2.Rows[0]["tw_rodzaj"].ToString() == "1" ? "T" : dt2.Rows[0]["tw_rodzaj"].ToString() == "2" ? "U" : "J";
                                            OpisZdarzenia = "Powiązano z " + dt2.Rows[0]["tw_symbol"].ToString() + " / " + dt2.Rows[0]["tw_nazwa"].ToString() + " przez Nazwę";
                                                PowiazanySymbol = dt2.Rows[0]["tw_symbol"].ToString();
                                                PowiazanaNazwa = dt2.Rows[0]["tw_nazwa"].ToString();
                                        }
                                    }
                                }
                            }

                            // Numbers are stored as text formatted in the current culture (N3
                            // quantity, N2 money), so they may carry group separators that Confirm
                            // has to strip from the prices. The last column holds the factor (100
                            // + rate) / 100 formatted with N2, e.g. 1.23 at 23%.
                            dt.Rows.Add(
                                OpisZdarzenia,
                                TypPozycji,
                                Ppozycji_Symbol,
                                Ppozycji_Nazwa,
                                Ppozycji_ilosc.ToString("N3"),
                                Ppozycji_jm,
                                CenaNetto.ToString("N2"),
                                CenaBrutto.ToString("N2"),
                                WartoscNetto.ToString("N2"),
                                WartoscBrutto.ToString("N2"),
                                P_11Vat.ToString("N2"),
                                Ppozycji_stawkaVat,
                                Ppozycji_PKWIU,
                                GTU.ToString(),
                                Ppozycji_EAN,
                                tw_ID,
                                Ppozycji_VATid,
                                PowiazanySymbol,
                                PowiazanaNazwa,
                                ((100 + Convert.ToDouble(Ppozycji_stawkaVatLiczba)) / 100).ToString("N2")
                                );

                            //Podejrzenie na liczenie wszystkich wierszy od ceny netto w fakturze
                            PozycjeLiczoneOdNetto = AktywujCenyNetto;
                        }
                        // Binding replaces the grid's columns with the table's; the hidden columns
                        // stay readable by name for Confirm and dodajTowar.
                        dataGridView1.DataSource = dt;
                        dataGridView1.Columns["tw_id"].Visible = false;
                        dataGridView1.Columns["VAT_id"].Visible = false;
                        dataGridView1.Columns["VATliczba"].Visible = false;
                        dataGridView1.Columns["RodzajOperacji"].HeaderText = "Operacja";
                        dataGridView1.Columns["PowiazanySymbol"].HeaderText = "Pozycja powiązana [S]";
                        dataGridView1.Columns["PowiazanaNazwa"].HeaderText = "Pozycja powiązana [N]";

                        // Colours follow the operation text: green for any match, orange for a
                        // product still to be created; unlabelled name-only lines keep the default
                        // colour.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dataGridView1.Rows[i].Cells[0].Value.ToString().StartsWith("Powiązano z"))
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.ForestGreen;
                            }
                            else if (dataGridView1.Rows[i].Cells[0].Value.ToString().StartsWith("Nowy towar"))
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.DarkOrange;
                            }
                        }
                    }
                }
                else 
                {
                    // Invoices of any kind other than VAT skip the grid entirely: OK, no rows, net
                    // pricing.
                    PozycjeLiczoneOdNetto = true;
                    DialogResult = DialogResult.OK;
                    this.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Enables only the per-row actions that fit the current row, with Cells[2] being Symbol by
        /// the table's column order. Without a symbol: one-off service, generated symbol and
        /// one-time replacement; with a symbol: one-off service and both replacements. Permanent
        /// mapping needs a symbol because it stores that symbol as an alternate code of the chosen
        /// product.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.CurrentRow.Cells[2].Value.ToString() == "")
            {
                button1.Enabled = true;
                button2.Enabled = true;
                button8.Enabled = true;
            }
            else
            {
                button1.Enabled = true;
                button8.Enabled = true;
                button9.Enabled = true;
            }

        }

        /// <summary>
        /// Turns the current row into a one-off service: type "J", tw_id "0", coral text. Its
        /// operation text is not "Nowy towar", so Confirm exports it with tw_id 0 and the label as
        /// symbol instead of inserting a product.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            dataGridView1.CurrentRow.Cells["RodzajOperacji"].Value = "Usługa jednorazowa";
            dataGridView1.CurrentRow.Cells["Typ"].Value = "J";
            dataGridView1.CurrentRow.Cells["Symbol"].Value = "Usługa jednorazowa";
            dataGridView1.CurrentRow.Cells["tw_id"].Value = "0";
            dataGridView1.CurrentRow.DefaultCellStyle.ForeColor = Color.Coral;
        }

        /// <summary>
        /// Generates a symbol only for lines with no symbol and no product id. The symbol is
        /// timestamped to the millisecond. In button4's loop the row index is appended, so lines
        /// stamped in the same millisecond still get distinct symbols.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // A row that already has a symbol or a tw_id is left untouched.
            if (dataGridView1.CurrentRow.Cells["Symbol"].Value.ToString() != "" || dataGridView1.CurrentRow.Cells["tw_id"].Value.ToString()!= "")
            {
            }
            else 
            {

                dataGridView1.CurrentRow.Cells["RodzajOperacji"].Value = "Nowy towar";
                dataGridView1.CurrentRow.Cells["Typ"].Value = "T";
                // The symbol is "KSeF_" followed by 17 digits from year to millisecond. The row
                // becomes "Nowy towar", so Confirm inserts it as a product under this symbol.
                dataGridView1.CurrentRow.Cells["Symbol"].Value = "KSeF_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                dataGridView1.CurrentRow.DefaultCellStyle.ForeColor = Color.DarkOrange;
            }
        }

        /// <summary>
        /// Applies the one-off service change to every row, overwriting matched rows and linked
        /// replacements too.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {

                r.Cells["RodzajOperacji"].Value = "Usługa jednorazowa";
                r.Cells["Typ"].Value = "J";
                r.Cells["Symbol"].Value = "Usługa jednorazowa";
                r.Cells["tw_id"].Value = "0";
                r.DefaultCellStyle.ForeColor = Color.Coral;
            }
        }

        /// <summary>
        /// Bulk form of the generated-symbol action, limited to rows that have neither a symbol nor
        /// a tw_id; each such row is then inserted by Confirm.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (r.Cells["Symbol"].Value.ToString() != "" || r.Cells["tw_id"].Value.ToString() != "")
                {
                }
                else
                {
                    r.Cells["RodzajOperacji"].Value = "Nowy towar";
                    r.Cells["Typ"].Value = "T";
                    r.Cells["Symbol"].Value = "KSeF_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + r.Index.ToString();
                    r.DefaultCellStyle.ForeColor = Color.DarkOrange;
                }
            }
        }

        /// <summary>
        /// Bulk form of the one-off service action, limited to rows with neither a symbol nor a
        /// tw_id; matched rows and rows carrying a symbol keep their state.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (r.Cells["Symbol"].Value.ToString() != "" || r.Cells["tw_id"].Value.ToString() != "")
                {
                }
                else
                {
                    r.Cells["RodzajOperacji"].Value = "Usługa jednorazowa";
                    r.Cells["Typ"].Value = "J";
                    r.Cells["Symbol"].Value = "Usługa jednorazowa";
                    r.Cells["tw_id"].Value = "0";
                    r.DefaultCellStyle.ForeColor = Color.Coral;
                }
            }
        }

        /// <summary>
        /// Confirm works in three passes: refuse when any row lacks an operation text; insert each
        /// "Nowy towar" row as a product; then serialize all rows. Products inserted before a stop
        /// remain in the table.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (r.Cells["RodzajOperacji"].Value.ToString() == "")
                {
                    MessageBox.Show("Wszystkie pozycje muszą być wypełnione.");
                    return;
                }
            }
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (r.Cells["RodzajOperacji"].Value.ToString().StartsWith("Nowy towar"))
                {
                    dodajTowar(r);
                    // dodajTowar reports failure only by leaving tw_id empty, so the loop stops at
                    // that row and the dialog stays open.
                    if (r.Cells["tw_id"].Value.ToString() == "") { return; }
                }
            }
            dataGridView1.Refresh();

            // Each record has 12 fields: position, tw_id, type, symbol, name, quantity, unit, net
            // price, gross price, VAT factor, VAT symbol, VAT id.
            string[] array = new string[dataGridView1.RowCount];
            int licznik = 0;

            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                string item="";
                // A row with a linked product exports the linked symbol and name, otherwise the
                // row's own. Apostrophes and semicolons are removed from both, so a name such as
                // "A;B" cannot add a field to the record.
                if (r.Cells["PowiazanySymbol"].Value.ToString()== "" && r.Cells["PowiazanaNazwa"].Value.ToString() == "")
                {
                    // Price cells may hold culture group separators from N2 formatting; every
                    // space kind is removed, so "1 234,50" with a no-break space becomes
                    // "1234,50".
                    item = (licznik + 1).ToString() + ";" +
                    r.Cells["tw_id"].Value.ToString() + ";" +
                    r.Cells["Typ"].Value.ToString() + ";" +
                    r.Cells["Symbol"].Value.ToString().Replace("'", "").Replace(";", "").Trim() + ";" +
                    r.Cells["Nazwa"].Value.ToString().Replace("'", "").Replace(";", "").Trim() + ";" +
                    r.Cells["Ilosc"].Value.ToString() + ";" +
                    r.Cells["JM"].Value.ToString() + ";" +
                    r.Cells["CenaNetto"].Value.ToString().Trim()
                        .Replace("\u00A0", "")    // spacja nierozdzielalna (nbsp)
                        .Replace("\u2002", "")  // spacja en
                        .Replace("\u2003", "")  // spacja em
                        .Replace("\u2009", "")  // spacja tysięczna
                        .Replace(" ", "")  // << spacja rozdzielająca tysiące
                               + ";" +
                      r.Cells["CenaBrutto"].Value.ToString().Trim()
                        .Replace("\u00A0", "")    // spacja nierozdzielalna (nbsp)
                        .Replace("\u2002", "")  // spacja en
                        .Replace("\u2003", "")  // spacja em
                        .Replace("\u2009", "")  // spacja tysięczna
                        .Replace(" ", "") + ";" +    // << spacja rozdzielająca tysiące
                    r.Cells["VATliczba"].Value.ToString() + ";" +
                    r.Cells["StawkaVAT"].Value.ToString() + ";" +
                    r.Cells["VAT_id"].Value.ToString(); //12

                }
                else
                {
                    item = (licznik + 1).ToString() + ";" +
                    r.Cells["tw_id"].Value.ToString() + ";" +
                    r.Cells["Typ"].Value.ToString() + ";" +
                    r.Cells["PowiazanySymbol"].Value.ToString().Replace("'", "").Replace(";", "").Trim() + ";" +
                    r.Cells["PowiazanaNazwa"].Value.ToString().Replace("'", "").Replace(";", "").Trim() + ";" +
                    r.Cells["Ilosc"].Value.ToString() + ";" +
                    r.Cells["JM"].Value.ToString() + ";" +
                    r.Cells["CenaNetto"].Value.ToString().Trim()
                        .Replace("\u00A0", "")    // spacja nierozdzielalna (nbsp)
                        .Replace("\u2002", "")  // spacja en
                        .Replace("\u2003", "")  // spacja em
                        .Replace("\u2009", "")  // spacja tysięczna
                        .Replace(" ", "")  // << spacja rozdzielająca tysiące
                               + ";" +
                      r.Cells["CenaBrutto"].Value.ToString().Trim()
                        .Replace("\u00A0", "")    // spacja nierozdzielalna (nbsp)
                        .Replace("\u2002", "")  // spacja en
                        .Replace("\u2003", "")  // spacja em
                        .Replace("\u2009", "")  // spacja tysięczna
                        .Replace(" ", "") + ";" +    // << spacja rozdzielająca tysiące
                    r.Cells["VATliczba"].Value.ToString() + ";" +
                    r.Cells["StawkaVAT"].Value.ToString() + ";" +
                    r.Cells["VAT_id"].Value.ToString(); //12
                }
                array[licznik] = item;
                licznik++;
            }
            // An empty grid gives a zero-length array and Cancel; otherwise the list is published
            // and OK ends the dialog.
            if (array.Length != 0 && array[0]!="")
            {
                ListaPozycjizDokumentu = array;
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }


        /// <summary>
        /// Inserts one product from a grid row and writes its new tw_id back into that row. Fixed
        /// values (kind 1, group "Podstawowa", active, not deleted, zero list prices) are spliced
        /// into the SQL text, while the symbol, name, PKWiU, unit and EAN go in as parameters. On
        /// any error the message is shown and tw_id keeps its previous value, which Confirm checks
        /// to stop.
        /// </summary>
        private void dodajTowar(DataGridViewRow row)
        {
            string SQLtekst = @"INSERT INTO nex_wyp__towary
                (tw_id
                ,tw_rodzaj
                ,tw_symbol
                ,tw_nazwa
                ,tw_opis
                ,tw_grupa
                ,tw_pkwiu
                ,tw_jm
                ,tw_cenaNetto
                ,tw_cenaBrutto
                ,tw_vatid
                ,tw_cenaNettoEwidencyjna
                ,tw_aktywny
                ,tw_del
                ,tw_pktKlient
                ,tw_pktMechanik
                ,tw_pktHandlowiec
                ,tw_kodKreskowy1
                ,tw_GTU) 
                
                VALUES
                (<tw_id>
                ,<tw_rodzaj>
                ,@tw_symbol
                ,@tw_nazwa
                ,'<tw_opis>'
                ,'<tw_grupa>'
                ,@tw_pkwiu
                ,@tw_jm
                ,<tw_cenaNetto>
                ,<tw_cenaBrutto>
                ,<tw_vatid>
                ,<tw_cenaNettoEwidencyjna>
                ,<tw_aktywny>
                ,<tw_del>
                ,<tw_pktKlient>
                ,<tw_pktMechanik>
                ,<tw_pktHandlowiec>
                ,@tw_kodKreskowy1
                ,<tw_GTU>)";
            // The id is computed inside the INSERT as the highest tw_id plus 1, or 1 for an empty
            // table. The net price becomes the record price as an SQL literal: the comma turns
            // into a dot and spaces are dropped, so "1 234,50" becomes "1234.50". VAT id and GTU
            // are spliced in as the row holds them.
            SQLtekst = SQLtekst.Replace("<tw_id>", "(select isnull(MAX(isnull(tw_id,0)),0)+1 from [nex_wyp__towary])")
                .Replace("<tw_rodzaj>", "1")
                .Replace("<tw_opis>", "")
                .Replace("<tw_grupa>", "Podstawowa")
                .Replace("<tw_vatid>", row.Cells["VAT_id"].Value.ToString())
                .Replace("<tw_cenaNetto>", "0.00")
                .Replace("<tw_cenaBrutto>", "0.00")
                .Replace("<tw_cenaNettoEwidencyjna>", row.Cells["CenaNetto"].Value.ToString().Replace(",", ".").Replace(" ", "").Trim()
                        .Replace("\u00A0", "")    // spacja nierozdzielalna (nbsp)
                        .Replace("\u2002", "")  // spacja en
                        .Replace("\u2003", "")  // spacja em
                        .Replace("\u2009", ""))
                .Replace("<tw_aktywny>", "1")
                .Replace("<tw_del>", "0")
                .Replace("<tw_pktKlient>", "0")
                .Replace("<tw_pktMechanik>", "0")
                .Replace("<tw_pktHandlowiec>", "0")
                .Replace("<tw_GTU>", row.Cells["GTU"].Value.ToString())
                ;

            try
            {
                if (_form1.polaczenie.State != System.Data.ConnectionState.Open)
                {
                    _form1.polaczenie.Open();
                }
                // The symbol is stored without apostrophes and semicolons, and looked up the same way.
                string symbol = row.Cells["Symbol"].Value.ToString().Replace("'", "").Replace(";", "").Trim();
                SqlCommand cmdDodaj = new SqlCommand(SQLtekst, _form1.polaczenie);
                cmdDodaj.Parameters.AddWithValue("@tw_symbol", symbol);
                cmdDodaj.Parameters.AddWithValue("@tw_nazwa", row.Cells["Nazwa"].Value.ToString().Replace("'", "").Replace(";", "").Trim());
                cmdDodaj.Parameters.AddWithValue("@tw_pkwiu", row.Cells["PKWiU"].Value.ToString());
                cmdDodaj.Parameters.AddWithValue("@tw_jm", row.Cells["JM"].Value.ToString().Trim());
                cmdDodaj.Parameters.AddWithValue("@tw_kodKreskowy1", row.Cells["EAN"].Value.ToString());
                cmdDodaj.ExecuteNonQuery();

                // The new id is read back by symbol; if that symbol already existed, several rows
                // come back and the last one read is kept.
                SqlCommand cmdId = new SqlCommand("", _form1.polaczenie) { CommandText = "select tw_id from nex_wyp__towary where tw_symbol=@s" };
                cmdId.Parameters.AddWithValue("@s", symbol);
                SqlDataReader ddr = cmdId.ExecuteReader();
                if (ddr != null)
                {
                    while (ddr.Read())
                    {
                        row.Cells["tw_id"].Value = ddr[0].ToString();
                    }
                    ddr.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Ends a modal dialog with Cancel; FormClosing then leaves that result as it is.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void Form_PozycjeDokumentu_FormClosing(object sender, FormClosingEventArgs e)
        {


            try
            {
                // Geometry is saved on every close, Cancel and OK alike, and a failed save is
                // ignored.
                Properties.Settings.Default.FormPozycje_Size = this.Size;
                Properties.Settings.Default.FormPozycje_Start = this.Location;
                Properties.Settings.Default.Save();
            }
            catch
            {

            }
            // Closing with the window's X counts as cancel. This handler also persists the window
            // size and position that Load restores. A stored (0,0) is treated as "never saved".
            // (Mono reports UserClosing also when a button's DialogResult closes the window.)
            if (e.CloseReason == CloseReason.UserClosing && DialogResult == DialogResult.None)
            {
                DialogResult = DialogResult.Cancel;
            }


        }

        /// <summary>
        /// A click on grid area outside any row (HitTest row index -1) clears the selection and
        /// disables the per-row buttons, so a fresh double-click is needed before they act on
        /// CurrentRow again.
        /// </summary>
        private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            var rowIndex = dataGridView1.HitTest(e.X, e.Y).RowIndex;
            if (rowIndex == -1) // click event bewteen rows
            {
                dataGridView1.ClearSelection();
                button1.Enabled = false;
                button2.Enabled = false;
                button8.Enabled = false;
                button9.Enabled = false;
            }
        }
        /// <summary>
        /// Disables the same four per-row buttons as a click outside the rows; the replacement
        /// actions call it after their picker closes.
        /// </summary>
        private void wylacznikPrzyciskow1()
        {
            button1.Enabled = false;
            button2.Enabled = false;
            button8.Enabled = false;
            button9.Enabled = false;
        }
        /// <summary>
        /// Decodes a correction. Only RodzajFaktury "KOR" is processed; anything else closes with
        /// OK. The corrected document is located in nex_wyp_dokumenty, then KorektaKSeF.Przetworz
        /// turns the Fa element into a table of lines that are priced and matched much like the
        /// invoice path. Unmatched lines become one-off services and the editing buttons are
        /// hidden, so Confirm passes only matched products or one-off services and inserts no
        /// products.
        /// </summary>
        private void DekoderPozycjiXMLkorekty()
        {
            try
            {
                XDocument xmlDoc = XDocument.Parse(adresPliku);

                var ns = xmlDoc.Root.GetDefaultNamespace();
                if (ns != "http://crd.gov.pl/wzor/2025/06/25/13775/")
                {
                    ns = xmlDoc.Root.GetNamespaceOfPrefix("ns2");
                    if (ns != "http://crd.gov.pl/wzor/2025/06/25/13775/")
                    {
                        ns = xmlDoc.Root.GetNamespaceOfPrefix("ns3");
                    }
                }
                if (ns == null)
                {
                    ns = "http://crd.gov.pl/wzor/2025/06/25/13775/";
                }

                var fa = xmlDoc.Descendants(ns + "Fa").First();
                if (fa.Element(ns + "RodzajFaktury").Value.ToUpper() != "KOR")
                {
                    PozycjeLiczoneOdNetto = true;
                    DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }

                // First throws when DaneFaKorygowanej is missing; the catch shows the message, the
                // grid stays empty, and Load then closes the form.
                var daneFaKorygowanej = fa.Elements(ns + "DaneFaKorygowanej").First();

                //Pobranie referencji dokumentu oryginalnego z pliku xml
                string refSysKSeF = daneFaKorygowanej.Element(ns+ "NrKSeFFaKorygowanej")?.Value.Trim() ?? "";
                string refNrOryg = daneFaKorygowanej.Element(ns + "NrFaKorygowanej")?.Value.Trim() ?? "";

                string idSql = "";
                string numSql = "";

                // 1) Próba po numerze KSeF
                if (refSysKSeF != "")
                {
                    // The source is searched among type-1010 documents, first by KSeF number and
                    // then by original number; with several hits, top 1 takes the first row the
                    // server returns. When neither reference finds a document, a message is shown
                    // and the grid stays empty.
                    var findSQL = Zapytanie(
                        "select top 1 dok_id, dok_mnem + ' ' + dok_nrpelny from nex_wyp_dokumenty where dok_typ=1010 and dok_NumerKSeF=@nr",
                        ("@nr", refSysKSeF));

                    if (findSQL.Rows.Count > 0)
                    {
                        idSql = findSQL.Rows[0][0].ToString();
                        numSql = findSQL.Rows[0][1].ToString();
                    }
                }

                // 2) Jeśli KSeF nie ma trafień to po numerze pierwotnym
                if (idSql == "" && refNrOryg != "")
                {
                    var findSQL2 = Zapytanie(
                        "select top 1 dok_id, dok_mnem + ' ' + dok_nrpelny from nex_wyp_dokumenty where dok_typ=1010 and dok_nrOryginalu=@nr",
                        ("@nr", refNrOryg));

                    if (findSQL2.Rows.Count > 0)
                    {
                        idSql = findSQL2.Rows[0][0].ToString();
                        numSql = findSQL2.Rows[0][1].ToString();
                    }
                }

                if (idSql == "")
                {
                    MessageBox.Show("Brak dokumentu źródłowego.");
                    return;
                }

                // Published before the lines are processed, so the caller still sees the source
                // document when a later step throws.
                IdDokumentuSQL = idSql;
                NumerDokumentuSQL = numSql;

                MessageBox.Show("Dokument niezgodny ze schematem wzorcowym.\nZweryfikuj poprawność wczytanych danych.");
                DataTable dt = KorektaKSeF.Przetworz(fa, ns, out string kontrolaKorekty);
                // A non-null control text from Przetworz is shown as a warning; processing
                // continues either way.
                if (kontrolaKorekty != null) { MessageBox.Show(kontrolaKorekty, "Kontrola sum korekty", MessageBoxButtons.OK, MessageBoxIcon.Warning); }

                // Czy w CenaNetto są faktycznie netto?
                bool cenyLiczoneOdNetto = true;

                var dtOut = new DataTable();
                dtOut.Columns.Add("RodzajOperacji");
                dtOut.Columns.Add("Typ");
                dtOut.Columns.Add("Symbol");
                dtOut.Columns.Add("Nazwa");
                dtOut.Columns.Add("Ilosc");
                dtOut.Columns.Add("JM");
                dtOut.Columns.Add("CenaNetto");
                dtOut.Columns.Add("CenaBrutto");
                dtOut.Columns.Add("WartoscNetto");
                dtOut.Columns.Add("WartoscBrutto");
                dtOut.Columns.Add("KwotaVAT");
                dtOut.Columns.Add("StawkaVAT");
                dtOut.Columns.Add("PKWiU");
                dtOut.Columns.Add("GTU");
                dtOut.Columns.Add("EAN");
                dtOut.Columns.Add("tw_id");
                dtOut.Columns.Add("VAT_id");
                dtOut.Columns.Add("PowiazanySymbol");
                dtOut.Columns.Add("PowiazanaNazwa");
                dtOut.Columns.Add("VATliczba");

                foreach (DataRow tw in dt.Rows)
                {
                    string symbol = tw["Symbol"].ToString();
                    string nazwa = tw["Nazwa"].ToString();
                    string pkwiu = tw["PKWiU"].ToString();
                    string ean = tw["EAN"].ToString();
                    string jm = "szt.";
                    if (tw["JM"].ToString() != "") jm = tw["JM"].ToString();

                    // The quantity falls back to 1 when it is missing, unparsable or zero, so the
                    // price-from-value divisions below never divide by zero.
                    double ilosc = Liczba(tw["Ilosc"]) is double q ? q : 1;
                    if (ilosc == 0) ilosc = 1;

                    // Two forms again: stawkaStr is the vat_symbol ("23%", "0%", "ue", "npo",
                    // "zw") and stawkaSQL the numeric text. For "23" stawkaSQL stays "23"; text
                    // that Liczba cannot parse gives a rate of 0 here instead of throwing.
                    string stawkaStr = tw["StawkaVAT"].ToString().Trim();
                    string stawkaSQL = stawkaStr;
                    // As in the VAT path, 0 KR and 0 EX map to "0%" for the vat_symbol lookup.
                    if (stawkaStr == "23" || stawkaStr == "8" || stawkaStr == "5" || stawkaStr == "3") { stawkaStr += "%"; }
                    else if (stawkaStr == "0 KR" || stawkaStr == "0 EX") { stawkaStr = "0%"; stawkaSQL = "0"; }
                    else if (stawkaStr == "0 WDT") { stawkaStr = "ue"; stawkaSQL = "0"; }
                    else if (stawkaStr.StartsWith("np")) { stawkaStr = "npo"; stawkaSQL = "0"; }
                    else if (stawkaStr == "zw") { stawkaStr = "zw"; stawkaSQL = "0"; }

                    double stawkaVat = (Liczba(stawkaSQL.Replace("%", "")) is double p ? p : 0);
                    // The factor drives every gross and net conversion below, e.g. 23 gives 1.23
                    // and 0 gives 1.00.
                    double współczynnikVat = (100.0 + stawkaVat) / 100.0;

                    string VATid = "1000";
                    var vdt = Zapytanie("select vat_id from nex_wyp__sl_vat where vat_symbol=@s", ("@s", stawkaStr));
                    // The last matching row wins; "1000" is kept when no vat_symbol matches.
                    if (vdt.Rows.Count > 0) { VATid = vdt.Rows[vdt.Rows.Count - 1][0].ToString(); }

                    double cenaNetto = 0, cenaBrutto = 0, wartoscNetto = 0, wartoscBrutto = 0;

                    // Parsed prices are used as given, while line values are rounded to 2 places.
                    // Every field present flips cenyLiczoneOdNetto as in the invoice path, with
                    // the net value checked last.
                    if (Liczba(tw["CenaNetto"]) is double cn) { cenaNetto = cn; cenyLiczoneOdNetto = true; }
                    if (Liczba(tw["CenaBrutto"]) is double cb) { cenaBrutto = cb; cenyLiczoneOdNetto = false; }
                    if (Liczba(tw["WartoscBrutto"]) is double wb) { wartoscBrutto = Zaokr(wb); cenyLiczoneOdNetto = false; }
                    if (Liczba(tw["WartoscNetto"]) is double wn) { wartoscNetto = Zaokr(wn); cenyLiczoneOdNetto = true; }

                    // Same completion rules as the invoice path: the missing price from the other,
                    // or both from value over quantity, net value first. Example: gross value
                    // 24.60, quantity 2, rate 23 gives gross price 12.30 and net 10.00.
                    if (cenaNetto != 0 && cenaBrutto == 0)
                    {
                        cenaBrutto = Zaokr(cenaNetto * współczynnikVat);
                        cenyLiczoneOdNetto = true;
                    }
                    else if (cenaBrutto != 0 && cenaNetto == 0)
                    {
                        cenaNetto = Zaokr(cenaBrutto / współczynnikVat);
                        cenyLiczoneOdNetto = false;
                    }
                    else if (cenaNetto == 0 && cenaBrutto == 0)
                    {
                        if (wartoscNetto != 0)
                        {
                            cenaNetto = Zaokr(wartoscNetto / ilosc);
                            cenaBrutto = Zaokr(cenaNetto * współczynnikVat);
                            cenyLiczoneOdNetto = true;
                        }
                        else if (wartoscBrutto != 0)
                        {
                            cenaBrutto = Zaokr(wartoscBrutto / ilosc);
                            cenaNetto = Zaokr(cenaBrutto / współczynnikVat);
                            cenyLiczoneOdNetto = false;
                        }
                    }

                    if (wartoscNetto != 0 && wartoscBrutto == 0)
                    {
                        wartoscBrutto = Zaokr(wartoscNetto * współczynnikVat);
                    }
                    else if (wartoscNetto == 0 && wartoscBrutto != 0)
                    {
                        wartoscNetto = Zaokr(wartoscBrutto / współczynnikVat);
                    }
                    else if (wartoscNetto == 0 && wartoscBrutto == 0)
                    {
                        wartoscNetto = Zaokr(cenaNetto * ilosc);
                        wartoscBrutto = Zaokr(cenaBrutto * ilosc);
                    }

                    // The VAT amount comes from KwotaVAT when parsable, otherwise gross value
                    // minus net value, rounded to 2 places.
                    double p11Vat = Zaokr(Liczba(tw["KwotaVAT"]) is double kv ? kv : (wartoscBrutto - wartoscNetto));

                    int gtu = 0;
                    // TryParse leaves gtu at 0 for non-numeric text instead of aborting the
                    // decode; "GTU_06" gives 6.
                    if (tw["GTU"].ToString() != "") int.TryParse(tw["GTU"].ToString().Replace("GTU_0", "").Replace("GTU_", ""), out gtu);

                    string typPozycji = "T";
                    if (symbol == "" && nazwa != "") typPozycji = "";

                    string tw_ID = "", opisZdarzenia = "", powiazanySymbol = "", powiazanaNazwa = "";

                    // Przypisanie pozycji towarowej, o ile się dało
                    void Przypisz(DataRow r, string opis, bool zPowiazaniem)
                    {
                        // Przypisz copies a match into the loop's locals; zPowiazaniem decides
                        // whether the linked symbol and name are filled, and it is false only for
                        // the exact symbol match.
                        tw_ID = r["tw_id"].ToString();
                        typPozycji = r["tw_rodzaj"].ToString() == "1" ? "T" : r["tw_rodzaj"].ToString() == "2" ? "U" : "J";
                        opisZdarzenia = opis;
                        if (zPowiazaniem)
                        {
                            powiazanySymbol = r["tw_symbol"].ToString();
                            powiazanaNazwa = r["tw_nazwa"].ToString();
                        }
                    }

                    DataTable kand;

                    // Same chain as the invoice path; the alternate-code lookup is skipped
                    // outright when the symbol is empty rather than filtered after querying.
                    if (symbol != "" || ean != "")
                    {
                        bool nowy = true;

                        if (symbol != "")
                        {
                            kand = Zapytanie("select tw_rodzaj, tw_id, tw_symbol, tw_nazwa from nex_wyp__towary where tw_symbol=@p", ("@p", symbol));
                            if (kand.Rows.Count > 0) { Przypisz(kand.Rows[0], "Powiązano z " + kand.Rows[0]["tw_nazwa"] + " przez Symbol", false); nowy = false; }
                        }
                        if (nowy && ean != "" && WyszukujEAN)
                        {
                            kand = Zapytanie("select tw_rodzaj, tw_id, tw_symbol, tw_nazwa from nex_wyp__towary where tw_kodKreskowy1=@p", ("@p", ean));
                            if (kand.Rows.Count > 0) { Przypisz(kand.Rows[0], "Powiązano z " + kand.Rows[0]["tw_nazwa"] + " przez EAN", true); nowy = false; }
                        }
                        if (nowy && WyszukujNazwe)
                        {
                            kand = Zapytanie("select tw_rodzaj, tw_id, tw_symbol, tw_nazwa from nex_wyp__towary where tw_nazwa=@p and tw_aktywny=1 and tw_del=0", ("@p", nazwa));
                            if (kand.Rows.Count == 1) { Przypisz(kand.Rows[0], "Powiązano z " + kand.Rows[0]["tw_symbol"] + " / " + kand.Rows[0]["tw_nazwa"] + " przez Nazwę", true); nowy = false; }
                        }
                        if (nowy && symbol != "")
                        {
                            // Alternate codes are matched as a substring with spaces removed on
                            // both sides, and only a single hit is accepted.
                            kand = Zapytanie("select tw_rodzaj, tw_id, tw_symbol, tw_nazwa from nex_wyp__towary inner join nex_wyp__towaryParametry on twp_twid=tw_id and twp_kodyInne <> '' where replace(twp_kodyInne,' ','') like @p", ("@p", "%" + symbol.Replace(" ", "") + "%"));
                            if (kand.Rows.Count == 1) { Przypisz(kand.Rows[0], "Powiązano z " + kand.Rows[0]["tw_symbol"] + " / " + kand.Rows[0]["tw_nazwa"] + " przez Kody powiązane", true); nowy = false; }
                        }
                        if (nowy) { opisZdarzenia = "Nowy towar"; }
                    }
                    else if (nazwa != "")
                    {
                        // Name-only lines are looked up by name regardless of WyszukujNazwe; a
                        // failed lookup leaves the operation text empty, and the pass after
                        // binding turns such lines into one-off services.
                        kand = Zapytanie("select tw_rodzaj, tw_id, tw_symbol, tw_nazwa from nex_wyp__towary where tw_nazwa=@p and tw_aktywny=1 and tw_del=0", ("@p", nazwa));
                        if (kand.Rows.Count == 1) {
                            Przypisz(kand.Rows[0], "Powiązano z " + kand.Rows[0]["tw_symbol"] + " / " + kand.Rows[0]["tw_nazwa"] + " przez Nazwę", true);
                        }
                    }

                    dtOut.Rows.Add(
                        opisZdarzenia,
                        typPozycji,
                        symbol,
                        nazwa,
                        ilosc.ToString("N3"),
                        jm,
                        cenaNetto.ToString("N2"),
                        cenaBrutto.ToString("N2"),
                        wartoscNetto.ToString("N2"),
                        wartoscBrutto.ToString("N2"),
                        p11Vat.ToString("N2"),
                        stawkaStr,
                        pkwiu,
                        gtu.ToString(),
                        ean,
                        tw_ID,
                        VATid,
                        powiazanySymbol,
                        powiazanaNazwa,
                        współczynnikVat.ToString("N2")
                    );
                // Written once per line, so the last line decides; a correction with no lines
                // keeps the true set in Load.
                PozycjeLiczoneOdNetto = cenyLiczoneOdNetto;
                }

                dataGridView1.DataSource = dtOut;
                dataGridView1.Columns["tw_id"].Visible = false;
                dataGridView1.Columns["VAT_id"].Visible = false;
                dataGridView1.Columns["VATliczba"].Visible = false;
                dataGridView1.Columns["RodzajOperacji"].HeaderText = "Operacja";
                dataGridView1.Columns["PowiazanySymbol"].HeaderText = "Pozycja powiązana [S]";
                dataGridView1.Columns["PowiazanaNazwa"].HeaderText = "Pozycja powiązana [N]";

                // Rows with neither symbol nor tw_id, and every "Nowy towar" row, are forced into
                // one-off services with tw_id "0". The edits go through the bound grid, so they
                // land in dtOut and are what Confirm reads.
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.IsNewRow) { continue; }
                    string operacja = row.Cells["RodzajOperacji"].Value?.ToString() ?? "";
                    string symbolRow = row.Cells["Symbol"].Value?.ToString() ?? "";
                    string idRow = row.Cells["tw_id"].Value?.ToString() ?? "";
                    if ((symbolRow == "" && idRow == "") || operacja == "Nowy towar")
                    {
                        row.Cells["RodzajOperacji"].Value = "Usługa jednorazowa";
                        row.Cells["Typ"].Value = "J";
                        row.Cells["Symbol"].Value = "Usługa jednorazowa";
                        row.Cells["tw_id"].Value = "0";
                        row.DefaultCellStyle.ForeColor = Color.Coral;
                    }
                    else if (operacja.StartsWith("Powiązano z"))
                    {
                        row.DefaultCellStyle.ForeColor = Color.ForestGreen;
                    }
                }
                // Hiding every per-row and bulk editing button leaves only Confirm and Cancel, so
                // no row can be turned back into a product to create.
                button1.Visible = false;
                button2.Visible = false;
                button3.Visible = false;
                button4.Visible = false;
                button5.Visible = false;
                button8.Visible = false;
                button9.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Runs one parameterized query on the shared connection and returns all rows. Null
        /// parameter values are sent as DBNull; the command and adapter are disposed while the
        /// connection stays open.
        /// </summary>
        private DataTable Zapytanie(string sql, params (string name, object value)[] parametry)
        {
            if (_form1.polaczenie.State != ConnectionState.Open)
            {
                _form1.polaczenie.Open();
            }
            var dt = new DataTable();
            using (var cmd = new SqlCommand(sql, _form1.polaczenie))
            {
                foreach (var p in parametry)
                {
                    cmd.Parameters.AddWithValue(p.name, p.value ?? DBNull.Value);
                }
                using (var da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }
        /// <summary>
        /// Parses through KorektaKSeF.Parse and converts the result to double; any result that is
        /// not a decimal gives null, which the callers treat as an absent figure.
        /// </summary>
        private static double? Liczba(object wartosc) => KorektaKSeF.Parse(wartosc != null ? wartosc.ToString() : null) is decimal d ? (double)d : (double?)null;

        /// <summary>
        /// Two-place rounding with halves away from zero: 0.125 gives 0.13 and −0.125 gives −0.13.
        /// </summary>
        private static double Zaokr(double x) => Math.Round(x, 2, MidpointRounding.AwayFromZero);

        /// <summary>
        /// Replaces the current row's product for this document only: the chosen product's symbol
        /// and name go into the linked columns, which Confirm exports, along with its id and type.
        /// The operation text starts "Zmieniono", not "Nowy towar", so nothing is inserted.
        /// Cancelling the picker leaves the row unchanged, and the buttons are disabled in either
        /// case.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            using (var form = new Form_ListaTowarow(_form1.polaczenie.ConnectionString))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    var towar = form.WybranyTowar;
                    if (towar != null)
                    {
                        int twId = towar.TwId;
                        string symbol = towar.Symbol;
                        string nazwa = towar.Nazwa;
                        string kodyInne = towar.KodyInne;
                        string typ = towar.Rodzaj;

                        dataGridView1.CurrentRow.Cells[0].Value = "Zmieniono jednorazowo na " + symbol + " / " + nazwa;
                        dataGridView1.CurrentRow.Cells["PowiazanySymbol"].Value = symbol;
                        dataGridView1.CurrentRow.Cells["PowiazanaNazwa"].Value = nazwa;
                        dataGridView1.CurrentRow.Cells["tw_id"].Value = twId;
                        dataGridView1.CurrentRow.Cells["Typ"].Value = typ;
                    }
                }
                wylacznikPrzyciskow1();
            }
        }
        /// <summary>
        /// Same replacement as the one-time action, plus the row's original invoice symbol is
        /// appended to the chosen product's alternate codes, so later imports find that product
        /// through the alternate-code lookup. A blank symbol makes DopiszKodyInne return without
        /// touching the database, and its result is not checked here.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            using (var form = new Form_ListaTowarow(_form1.polaczenie.ConnectionString))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    var towar = form.WybranyTowar;
                    if (towar != null)
                    {
                        int twId = towar.TwId;
                        string symbol = towar.Symbol;
                        string nazwa = towar.Nazwa;
                        string kodyInne = towar.KodyInne;
                        string typ = towar.Rodzaj;
                        dataGridView1.CurrentRow.Cells[0].Value = "Zmieniono i zmapowano na " + symbol + " / " + nazwa;
                        dataGridView1.CurrentRow.Cells["PowiazanySymbol"].Value = symbol;
                        dataGridView1.CurrentRow.Cells["PowiazanaNazwa"].Value = nazwa;
                        dataGridView1.CurrentRow.Cells["tw_id"].Value = twId;
                        dataGridView1.CurrentRow.Cells["Typ"].Value = typ;


                        Form_PozycjeDokumentu.DopiszKodyInne(_form1.polaczenie.ConnectionString, twId, dataGridView1.CurrentRow.Cells["Symbol"].Value.ToString());
                    }
                }
                wylacznikPrzyciskow1();
            }
        }
            /// <summary>
            /// Outcome of DopiszKodyInne: BezZmian when there was nothing to add, otherwise whether
            /// the existing parameter row was updated or a new one created.
            /// </summary>
            public enum WynikZapisuKodow { Zaktualizowano, Wstawiono, BezZmian }

            /// <summary>
            /// Opens and disposes its own connection from the given string, so it does not depend
            /// on the state of the form's shared connection and can be called without a form
            /// instance.
            /// </summary>
            public static WynikZapisuKodow DopiszKodyInne(string connectionString, int twId, string kodyInne)
            {
                // Trims spaces and semicolons from both ends, so " ;AB12; " becomes "AB12"; inner
                // semicolons stay, so "A;B" adds two codes. The existing list is not checked, so
                // appending the same symbol twice stores it twice.
                string nowe = (kodyInne ?? string.Empty).Trim().Trim(';').Trim();

                if (nowe.Length == 0)
                    return WynikZapisuKodow.BezZmian;
                using (var cn = new SqlConnection(connectionString))
                {
                    cn.Open();

                    using (var cmd = new SqlCommand(SqlDopiszKodyInne, cn))
                    {
                        cmd.CommandTimeout = 60;

                        cmd.Parameters.Add(new SqlParameter("@twid", System.Data.SqlDbType.Decimal) { Precision = 18, Scale = 0, Value = (decimal)twId });     
                        cmd.Parameters.Add("@kody", System.Data.SqlDbType.VarChar, 1111).Value = nowe;   

                        // ExecuteScalar returns the SELECT @wynik value; 1 maps to Wstawiono and
                        // any other value to Zaktualizowano.
                        int wynik = Convert.ToInt32(cmd.ExecuteScalar());
                        return (wynik == 1) ? WynikZapisuKodow.Wstawiono : WynikZapisuKodow.Zaktualizowano;
                    }
                }
            }
    }
}
