/*
 * Keeps a WinForms log window and one shared SqlConnection that each method opens on demand and
 * only FormClosing closes. On load it brings the KSeF tables up to the schema version stored in
 * nex_wyp_ustawienia. The certificate methods read a seller's .pfx and its encrypted password from
 * nex_wyp__sl_handlowcyCertyfikaty, cache the file in the temp folder and leave the path and
 * decrypted password in shared fields. SprawdzenieIstnieniaXML copies one document's
 * nex_wyp_dokumentyKsef row into flag and string fields for later steps. AppendLogError sets an
 * error flag, and closing the form then writes the log to a file and to an error table.
 */
using KSeF.Client;
using KSeF.Client.Api.Builders.Auth;
using KSeF.Client.Api.Builders.ExportInvoices;
using KSeF.Client.Api.Services;
using KSeF.Client.Clients;
using KSeF.Client.Core;
using KSeF.Client.Core.Interfaces;
using KSeF.Client.Core.Interfaces.Clients;
using KSeF.Client.Core.Interfaces.Services;
using KSeF.Client.Core.Models;
using KSeF.Client.Core.Models.Authorization;
using KSeF.Client.Core.Models.Permissions.SearchRequest;
using KSeF.Client.Core.Models.Sessions;
using KSeF.Client.Core.Models.Sessions.OnlineSession;
using KSeF.Client.DI;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using System.Data;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;


namespace KSeF_ValraNex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Subfolder of the user's temp path; Form1_Load creates it, the certificate methods cache
        /// &lt;certificate id&gt;.pfx files in it and FormClosing writes blad_*.txt logs there.
        /// </summary>
        public string FolderTempKsef;
        /// <summary>
        /// Null when the parameterless constructor is used; element 2 is used as the
        /// rezhc_IdHandlowca key, so the certificate methods need at least three arguments.
        /// </summary>
        public string[] ArgumentyProgramu;
        /// <summary>
        /// Shared by every method; it is opened lazily wherever it is not Open and is left open
        /// between calls.
        /// </summary>
        public SqlConnection polaczenie;
        /// <summary>
        /// Set from the decrypted rezhc_HasloOnline or rezhc_HasloOffline; left unchanged when the
        /// stored password is empty.
        /// </summary>
        public string HasloCertyfikatu;
        /// <summary>
        /// Full path of the cached .pfx, set only when the certificate methods find or write the
        /// file.
        /// </summary>
        public string SciezkaCertyfikatu;
        /// <summary>
        /// These three flags are reset and then set by SprawdzenieIstnieniaXML from the document's
        /// nex_wyp_dokumentyKsef row.
        /// </summary>
        bool IstniejeWpisKSeF;
        bool IstniejeXML;
        bool IstniejeUPO;
        /// <summary>
        /// These strings hold the values read from the document's row; only NumerKSeFzBazy is
        /// cleared at the start of each lookup.
        /// </summary>
        string NumerKSeFzBazy;
        string DokumentStatusKSeF;
        string NumerReferencyjnyzBazy;
        string NumerReferencyjnySesjizBazy;
        string StatusDokumentuzBazy;
        bool XMLgotowy;
        /// <summary>
        /// Starts true and is set to false when the schema migration in Aktualizacja fails.
        /// </summary>
        bool WarunekAktualizacji;
        /// <summary>
        /// Set by AppendLogError; FormClosing reads it to decide whether to save and store the log.
        /// </summary>
        bool WystapilKomunikatBledu;

        internal IKSeFClient? _ksefClient;
        private ICryptographyService? _cryptographyService;
        private EncryptionData? _encryptionData;
        internal string? _accessToken;
        private string? _sessionReferenceNumber;
        private System.ComponentModel.IContainer components;
        private RichTextBox richTextBox1;
        /// <summary>
        /// Starts true and is cleared by every AppendLogError call.
        /// </summary>
        private bool _kontynuujWysylke = true;

        /// <summary>
        /// Unlike the argument constructor, this one leaves ArgumentyProgramu and the certificate
        /// and state strings null.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            plikUstawien p = new plikUstawien();
            // The settings object's pobierzCS result is used as the connection string; the
            // connection is not opened here.
            polaczenie = new SqlConnection(p.pobierzCS());
            FolderTempKsef = Path.Combine(Path.GetTempPath(), "KSeF_ValraNex");
            WarunekAktualizacji = true;
            this.WystapilKomunikatBledu = false;
        }


        /// <summary>
        /// Sets every string field to "" so later comparisons and concatenations do not start from
        /// null.
        /// </summary>
        public Form1(string[] argumenty)
        {
            InitializeComponent();
            plikUstawien p = new plikUstawien();
            polaczenie = new SqlConnection(p.pobierzCS());
            ArgumentyProgramu = argumenty;
            FolderTempKsef = Path.Combine(Path.GetTempPath(), "KSeF_ValraNex");
            WarunekAktualizacji = true;
            HasloCertyfikatu = "";
            SciezkaCertyfikatu = "";
            IstniejeWpisKSeF = false;
            IstniejeXML = false;
            IstniejeUPO = false;
            NumerKSeFzBazy = "";
            DokumentStatusKSeF = "";
            NumerReferencyjnyzBazy = "";
            NumerReferencyjnySesjizBazy = "";
            StatusDokumentuzBazy = "";
            this.WystapilKomunikatBledu = false;
        }

        /// <summary>
        /// The version is logged before it is appended to the title, so the log line uses the
        /// original title. The temp folder is created before the migration runs.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.AppendLog(this.Text + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString());
            this.Text = this.Text + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Forces a repaint so the new title and first log line show before the synchronous
            // migration runs on the UI thread.
            this.Refresh();
            SprawdzFolderTemp();

            this.Aktualizacja();
        }

        /// <summary>
        /// The report and the connection close sit in separate try blocks, so a failed file write
        /// or insert still lets the connection close. Within the first block, a failure stops the
        /// remaining steps.
        /// </summary>
        private void Form1_FormClosing(object? sender, FormClosingEventArgs e)
        {
            try
            {
                if (WystapilKomunikatBledu == true)
                {
                    //wyswietlenie komunikatu
                    MessageBox.Show("Wystąpił błąd komunikacji, sprawdź poprawność dokumentu w systemie KSeF lub skontaktuj się z serwisem programu");
                    //wygenerowanie pliku LOG
                    string sciezka = FolderTempKsef + "\\blad_" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt";
                    // The timestamp runs to milliseconds (yyyyMMddHHmmssfff), so two reports a
                    // second apart or more get different file names.
                    System.IO.File.WriteAllText(sciezka, this.GetLog());
                    MessageBox.Show("Plik LOG zapisano w: " + sciezka);
                    if (polaczenie.State != ConnectionState.Open)
                    {
                        polaczenie.Open();
                    }
                    // nex_wyp_dokumentyKsefBledy is created by the version 4 step of Aktualizacja;
                    // before that the insert fails and the empty catch hides it.
                    SqlCommand zapytanie = new SqlCommand("", polaczenie);
                    zapytanie.CommandText = "insert into nex_wyp_dokumentyKsefBledy(ksbd_data,ksbd_czas,ksbd_stanowisko,ksbd_log) values(@data,@czas,@stanowisko,@log)";
                    // Date and time are sent as strings in yyyy-MM-dd and HH:mm:ss form, which SQL
                    // Server converts into the date and time columns.
                    zapytanie.Parameters.AddWithValue("@data", DateTime.Now.ToString("yyyy-MM-dd"));
                    zapytanie.Parameters.AddWithValue("@czas", DateTime.Now.ToString("HH:mm:ss"));
                    // The Windows account name of the current process is stored as the workstation
                    // value.
                    zapytanie.Parameters.AddWithValue("@stanowisko", System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToString());
                    zapytanie.Parameters.AddWithValue("@log", this.GetLog());
                    zapytanie.ExecuteNonQuery();
                }
            }
            catch
            {
                //nic nie rób, tylko chroń się przed komunikatami z CATCH
            }
            try
            {
                if (polaczenie != null)
                {
                    // Only an Open connection is closed; other states such as Broken are left as
                    // they are.
                    if (polaczenie.State == ConnectionState.Open) // może być też Broken itp.
                    {
                        polaczenie.Close();
                    }
                }
            }
            catch
            {
                //nic nie rób, tylko chroń się przed komunikatami z CATCH
            }
        }

        /// <summary>
        /// Runs each upgrade step whose starting versions include the stored one, so the steps
        /// cascade. For example, stored "2" skips the version 2 tables, adds
        /// dokks_NrReferencyjnySesji (sets 3) and creates the error table (sets 4). All steps share
        /// one transaction, so any failure rolls back both the DDL and the version number.
        /// </summary>
        private void Aktualizacja()
        {
            try
            {
                if (polaczenie.State != ConnectionState.Open)
                {
                    polaczenie.Open();
                }
                SqlTransaction transakcja = polaczenie.BeginTransaction();
                try
                {
                    // Stays "0" when no settings row exists, which logs the outdated-version
                    // message. A NULL value reads as "" and matches no branch, so nothing is
                    // changed.
                    string VersionSQL = "0";
                    SqlCommand zapytanie = new SqlCommand("", polaczenie, transakcja);
                    zapytanie.CommandText = "select us_wartosc4 from nex_wyp_ustawienia where us_id=2000";
                    // The reader must be closed before the next command runs on this connection,
                    // which is why Close comes before any DDL.
                    SqlDataReader czytnik = zapytanie.ExecuteReader();
                    if (czytnik != null)
                    {
                        // If several rows match, the value from the last one read is used.
                        while (czytnik.Read())
                        {
                            VersionSQL = czytnik[0].ToString();
                        }
                        czytnik.Close();
                    }
                    if (VersionSQL == "0")
                    {
                        AppendLog("Niepoprawna wersja programu Sprzedaż. Wykonaj aktualizację.");
                    }
                    if (VersionSQL == "1")
                    {
                        SqlCommand tworzeniedek = new SqlCommand("", polaczenie, transakcja);
                        // Stored version "1" is the only case that creates the base certificate,
                        // document and QR tables.
                        tworzeniedek.CommandText = "create table nex_wyp__sl_handlowcyCertyfikaty\r\n(\r\nrezhc_IdHandlowca int primary key,\r\nrezhc_CertOnline varbinary(max),\r\nrezhc_HasloOnline nvarchar(500),\r\nrezhc_idCertOnline nvarchar(500),\r\nrezhc_CertOffline varbinary(max),\r\nrezhc_HasloOffline nvarchar(500),\r\nrezhc_idCertOffline nvarchar(500)\r\n)";
                        tworzeniedek.ExecuteNonQuery();
                        SqlCommand dodaniedek = new SqlCommand("", polaczenie, transakcja);
                        dodaniedek.CommandText = "create table nex_wyp_dokumentyKsef\r\n(\r\ndokks_IdDok numeric(18,0) not null primary key,\r\ndokks_NrKsef nvarchar(50),\r\ndokks_NrReferencyjny nvarchar(50),\r\ndokks_Offline bit,\r\ndokks_Status nvarchar(20),\r\ndokks_Log nvarchar(max),\r\ndokks_XML varbinary(max),\r\ndokks_UPO varbinary(max),\r\ndokks_UPOlink nvarchar(2000),\r\ndokks_UPOlinkTermin datetime\r\n)";
                        dodaniedek.ExecuteNonQuery();
                        SqlCommand tworzeniedek2 = new SqlCommand("", polaczenie, transakcja);
                        tworzeniedek2.CommandText = "create table nex_wyp_dokumentyKsefQRcode\r\n(\r\ndokqr_IdDok numeric(18,0) not null primary key,\r\ndokqr_QRdokumentu varbinary(max),\r\ndokqr_LinkDokumentu nvarchar(1000),\r\ndokqr_QRcertyfikatu varbinary(max),\r\ndokqr_LinkCertyfikatu nvarchar(1000)\r\n)";
                        tworzeniedek2.ExecuteNonQuery();
                        SqlCommand aktualizacja = new SqlCommand("", polaczenie, transakcja);
                        aktualizacja.CommandText = "update nex_wyp_ustawienia set us_wartosc4='2' where us_id=2000";
                        aktualizacja.ExecuteNonQuery();
                        AppendLog("Aktualizacja tabel KSeF do wersji 2");
                    }
                    if (VersionSQL == "1" || VersionSQL == "2")
                    {
                        SqlCommand tworzeniekas = new SqlCommand("", polaczenie, transakcja);
                        tworzeniekas.CommandText = "alter table nex_wyp_dokumentyKsef add dokks_NrReferencyjnySesji nvarchar(50)";
                        tworzeniekas.ExecuteNonQuery();
                        SqlCommand aktualizacja = new SqlCommand("", polaczenie, transakcja);
                        aktualizacja.CommandText = "update nex_wyp_ustawienia set us_wartosc4='3' where us_id=2000";
                        aktualizacja.ExecuteNonQuery();
                        AppendLog("Aktualizacja tabel KSeF do wersji 3");
                    }
                    if (VersionSQL == "1" || VersionSQL == "2" || VersionSQL == "3")
                    {
                        SqlCommand tworzeniedek3 = new SqlCommand("", polaczenie, transakcja);
                        tworzeniedek3.CommandText = "create table nex_wyp_dokumentyKsefBledy\r\n(\r\nksbd_Id int IDENTITY(1,1) PRIMARY KEY,\r\nksbd_data date,\r\nksbd_czas time,\r\nksbd_stanowisko varchar(100),\r\nksbd_log varchar(max)\r\n)";
                        tworzeniedek3.ExecuteNonQuery();

                        SqlCommand aktualizacja = new SqlCommand("", polaczenie, transakcja);
                        aktualizacja.CommandText = "update nex_wyp_ustawienia set us_wartosc4='4' where us_id=2000";
                        aktualizacja.ExecuteNonQuery();
                        AppendLog("Aktualizacja tabel KSeF do wersji 4");
                    }
                    // The commit is reached only if every executed step succeeded; for "4" or
                    // unknown values it commits an empty transaction.
                    transakcja.Commit();
                }
                catch (Exception ex)
                {
                    AppendLog(ex.Message);
                    // After a rollback the stored version keeps its old value, so the same steps
                    // are attempted again on the next start.
                    transakcja.Rollback();
                    WarunekAktualizacji = false;
                }
            }
            catch (Exception ex)
            {
                // Catches failures to open the connection or begin the transaction, where there is
                // nothing to roll back.
                AppendLog(ex.Message);
                WarunekAktualizacji = false;
            }
        }

        /// <summary>
        /// Runs three diagnostics that only write pass or fail lines to the log and return nothing.
        /// An exception in one test skips the tests after it.
        /// </summary>
        private void TestKSeF(string IdHandlowca)
        {
            try
            {
                AppendLog("Pozycja 1/3");
                if (polaczenie.State != ConnectionState.Open)
                {
                    polaczenie.Open();
                }
                // test 1
                SqlDataAdapter sqlDataAdapter1 = new SqlDataAdapter(new SqlCommand("select * from INFORMATION_SCHEMA.TABLES where TABLE_NAME in ('nex_wyp__sl_handlowcyCertyfikaty','nex_wyp_dokumentyKsef','nex_wyp_dokumentyKsefQRcode')", polaczenie));
                DataTable dsuser1 = new DataTable();
                sqlDataAdapter1.Fill(dsuser1);
                sqlDataAdapter1.Dispose();
                // Passes only when exactly three names match; the error table from version 4 is
                // not part of this check.
                if ((dsuser1.Rows != null) && (dsuser1.Rows.Count == 3)) { AppendLog("Table SQL poprawne. Test 1 zaliczony"); } else { AppendLog("Niepoprawne tabele SQL. Test 1 niezaliczony"); }
                //test 2
                AppendLog("Pozycja 2/3");
                SqlDataAdapter sqlDataAdapter2 = new SqlDataAdapter(new SqlCommand("select * from nex_wyp_ustawienia where us_id=2000", polaczenie));
                dsuser1 = null;
                dsuser1 = new DataTable();
                sqlDataAdapter2.Fill(dsuser1);
                sqlDataAdapter2.Dispose();
                if ((dsuser1.Rows != null) && (dsuser1.Rows.Count > 0))
                {
                    // Reads column index 3 by position from select *, and the match with TEST,
                    // DEMO or PRODUKCJA is case-sensitive.
                    if ((dsuser1.Rows[0][3].ToString() == "TEST") || (dsuser1.Rows[0][3].ToString() == "DEMO") || (dsuser1.Rows[0][3].ToString() == "PRODUKCJA")) { AppendLog("Środowisko KSeF prawidłowe. Test 2 zaliczony"); } else { AppendLog("Błędne środowisko KSeF. Test 2 niezaliczony"); }
                }
                else { AppendLog("Błędne środowisko KSeF. Test 2 niezaliczony"); }
                //test 3
                AppendLog("Pozycja 3/3");
                SqlCommand zapytanie3 = new SqlCommand("select * from nex_wyp__sl_handlowcyCertyfikaty where rezhc_IdHandlowca=@IdHandlowca", polaczenie);
                zapytanie3.Parameters.AddWithValue("@IdHandlowca", IdHandlowca);
                SqlDataAdapter sqlDataAdapter3 = new SqlDataAdapter(zapytanie3);
                dsuser1 = null;
                dsuser1 = new DataTable();
                sqlDataAdapter3.Fill(dsuser1);
                sqlDataAdapter3.Dispose();
                if ((dsuser1.Rows != null) && (dsuser1.Rows.Count > 0))
                {
                    // By position in the create statement, index 3 is rezhc_idCertOnline and index
                    // 6 is rezhc_idCertOffline, so both certificate ids must be non-empty.
                    if ((dsuser1.Rows[0][3].ToString() != "") && (dsuser1.Rows[0][6].ToString() != "")) { AppendLog("Certyfikaty wczytane. Test 3 zaliczony"); } else { AppendLog("Brak certyfikatów. Test 3 niezaliczony"); }
                }
                else { AppendLog("Brak certyfikatów. Test 3 niezaliczony"); }
            }
            catch (Exception ex)
            {
                AppendLog(ex.Message);
            }
        }

        /// <summary>
        /// Called from Form1_Load before anything writes into the folder.
        /// </summary>
        private void SprawdzFolderTemp()
        {
            if (Directory.Exists(this.FolderTempKsef) == false)
            {
                Directory.CreateDirectory(FolderTempKsef);
            }
        }

        /// <summary>
        /// Returns true once a .pfx for the seller exists at SciezkaCertyfikatu. The first query
        /// gets the certificate id and password; the blob is read only when &lt;id&gt;.pfx is not
        /// already cached, so an existing cached file is used without checking the database copy.
        /// If decryption then throws, the catch logs it but the method still returns true with the
        /// old password.
        /// </summary>
        private bool SprawdzenieCertyfikatuOnline(string? idPracownika = null)
        {
            string IdPracownika = "";
            // An explicit id takes precedence over program argument 2. That argument is read
            // outside the try, so a missing array or element throws to the caller.
            if (idPracownika != null) { IdPracownika = idPracownika; }
            else { IdPracownika = this.ArgumentyProgramu[2]; }
            bool cert_dostepny = false;
            try
            {
                byte[]? fileContent = null;
                if (polaczenie.State != ConnectionState.Open)
                {
                    polaczenie.Open();
                }
                SqlCommand zapytanieDane = new SqlCommand("", polaczenie) { CommandText = "select rezhc_IdHandlowca,rezhc_idCertOnline,rezhc_HasloOnline from nex_wyp__sl_handlowcyCertyfikaty where rezhc_IdHandlowca=@IdHandlowca" };
                zapytanieDane.Parameters.AddWithValue("@IdHandlowca", IdPracownika);
                SqlDataAdapter sqlDataAdapter1 = new SqlDataAdapter(zapytanieDane);
                DataTable dsuser1 = new DataTable();
                sqlDataAdapter1.Fill(dsuser1);
                sqlDataAdapter1.Dispose();
                if (dsuser1 != null && dsuser1.Rows.Count > 0)
                {
                    // A NULL id reads as "" through DBNull.ToString, so the method returns false
                    // without logging anything.
                    if (dsuser1.Rows[0]["rezhc_idCertOnline"].ToString() != "")
                    {
                        if (System.IO.File.Exists(this.FolderTempKsef + "\\" + dsuser1.Rows[0]["rezhc_idCertOnline"].ToString() + ".pfx") == false)
                        {
                            //pobranie certyfikatu uzytkownika z bazy
                            if (polaczenie.State != ConnectionState.Open)
                            {
                                polaczenie.Open();
                            }
                            SqlCommand zapytanie = new SqlCommand("", polaczenie);
                            zapytanie.CommandText = "select rezhc_CertOnline from nex_wyp__sl_handlowcyCertyfikaty where rezhc_IdHandlowca=@IdHandlowca";
                            zapytanie.Parameters.AddWithValue("@IdHandlowca", IdPracownika);
                            SqlDataReader czytnik = zapytanie.ExecuteReader();
                            if (czytnik != null)
                            {
                                while (czytnik.Read())
                                {
                                    // A NULL blob gives null, which leaves cert_dostepny false
                                    // below.
                                    fileContent = czytnik.IsDBNull(0) ? null : (byte[])czytnik["rezhc_CertOnline"];
                                }
                                czytnik.Close();
                            }
                            if (fileContent != null && fileContent.Length > 0)
                            {
                                File.WriteAllBytes(this.FolderTempKsef + "\\" + dsuser1.Rows[0]["rezhc_idCertOnline"].ToString() + ".pfx", fileContent);
                                this.SciezkaCertyfikatu = this.FolderTempKsef + "\\" + dsuser1.Rows[0]["rezhc_idCertOnline"].ToString() + ".pfx";
                                cert_dostepny = true;
                            }
                        }
                        else { this.SciezkaCertyfikatu = this.FolderTempKsef + "\\" + dsuser1.Rows[0]["rezhc_idCertOnline"].ToString() + ".pfx"; cert_dostepny = true; }
                        // The certificate id is the passphrase for the stored password, so the id
                        // and password must have been encrypted as a pair.
                        if (dsuser1.Rows[0]["rezhc_HasloOnline"].ToString() != "") { this.HasloCertyfikatu = this.DecryptString(dsuser1.Rows[0]["rezhc_HasloOnline"].ToString(), dsuser1.Rows[0]["rezhc_idCertOnline"].ToString()); }
                    }
                }
                else
                {
                    // Reached only when the seller has no row at all.
                    this.AppendLog("Brak certyfikatu online wybranego użytkownika");
                    return cert_dostepny;

                }
            }
            catch (Exception ex)
            {
                this.AppendLog(ex.Message);
            }
            return cert_dostepny;
        }

        /// <summary>
        /// Follows SprawdzenieCertyfikatuOnline with the offline columns and always uses program
        /// argument 2. Here that argument is read inside the try, so a missing argument is logged
        /// and false is returned.
        /// </summary>
        private bool SprawdzenieCertyfikatuOffline()
        {
            bool cert_dostepny = false;
            try
            {
                byte[]? fileContent = null;
                if (polaczenie.State != ConnectionState.Open)
                {
                    polaczenie.Open();
                }
                SqlCommand zapytanieDane = new SqlCommand("", polaczenie) { CommandText = "select rezhc_IdHandlowca,rezhc_idCertOffline,rezhc_HasloOffline from nex_wyp__sl_handlowcyCertyfikaty where rezhc_IdHandlowca=@IdHandlowca" };
                zapytanieDane.Parameters.AddWithValue("@IdHandlowca", this.ArgumentyProgramu[2]);
                SqlDataAdapter sqlDataAdapter1 = new SqlDataAdapter(zapytanieDane);
                DataTable dsuser1 = new DataTable();
                sqlDataAdapter1.Fill(dsuser1);
                sqlDataAdapter1.Dispose();
                if (dsuser1 != null && dsuser1.Rows.Count > 0)
                {
                    if (dsuser1.Rows[0]["rezhc_idCertOffline"].ToString() != "")
                    {
                        if (System.IO.File.Exists(this.FolderTempKsef + "\\" + dsuser1.Rows[0]["rezhc_idCertOffline"].ToString() + ".pfx") == false)
                        {
                            //pobranie certyfikatu uzytkownika z bazy
                            if (polaczenie.State != ConnectionState.Open)
                            {
                                polaczenie.Open();
                            }
                            SqlCommand zapytanie = new SqlCommand("", polaczenie);
                            zapytanie.CommandText = "select rezhc_CertOffline from nex_wyp__sl_handlowcyCertyfikaty where rezhc_IdHandlowca=@IdHandlowca";
                            zapytanie.Parameters.AddWithValue("@IdHandlowca", this.ArgumentyProgramu[2]);
                            SqlDataReader czytnik = zapytanie.ExecuteReader();
                            if (czytnik != null)
                            {
                                while (czytnik.Read())
                                {
                                    fileContent = czytnik.IsDBNull(0) ? null : (byte[])czytnik["rezhc_CertOffline"];
                                }
                                czytnik.Close();
                            }
                            if (fileContent != null && fileContent.Length > 0)
                            {
                                File.WriteAllBytes(this.FolderTempKsef + "\\" + dsuser1.Rows[0]["rezhc_idCertOffline"].ToString() + ".pfx", fileContent);
                                this.SciezkaCertyfikatu = this.FolderTempKsef + "\\" + dsuser1.Rows[0]["rezhc_idCertOffline"].ToString() + ".pfx";
                                cert_dostepny = true;
                            }
                        }
                        else { this.SciezkaCertyfikatu = this.FolderTempKsef + "\\" + dsuser1.Rows[0]["rezhc_idCertOffline"].ToString() + ".pfx"; cert_dostepny = true; }
                        // As in the online variant, an empty stored password leaves
                        // HasloCertyfikatu at its previous value.
                        if (dsuser1.Rows[0]["rezhc_HasloOffline"].ToString() != "") { this.HasloCertyfikatu = this.DecryptString(dsuser1.Rows[0]["rezhc_HasloOffline"].ToString(), dsuser1.Rows[0]["rezhc_idCertOffline"].ToString()); }
                    }
                }
                else
                {
                    this.AppendLog("Brak certyfikatu online wybranego użytkownika");
                    return cert_dostepny;

                }
            }
            catch (Exception ex)
            {
                this.AppendLog(ex.Message);
            }
            return cert_dostepny;
        }

        /// <summary>
        /// Calls from other threads are re-run on the UI thread through Invoke, and the early
        /// return stops the line from being appended twice. Each line has the form
        /// [yyyy-MM-dd][HH:mm:ss] text.
        /// </summary>
        public void AppendLog(string text)
        {
            if (InvokeRequired)
            {
                Invoke(() => AppendLog(text));
                return;
            }
            try
            {
                this.richTextBox1.AppendText($"[{DateTime.Now:yyyy-MM-dd}][{DateTime.Now:HH:mm:ss}] {text}{Environment.NewLine}");
                this.richTextBox1.ScrollToCaret();
            }
            catch
            {
                //nic nie rób - chroni przed problemem przy błędzie "InvalidAsynchronousStateException"
            }
        }

        /// <summary>
        /// The flags are set before the thread check, so they take effect on the calling thread
        /// even before the UI-thread call colours the line.
        /// </summary>
        public void AppendLogError(string text)
        {
            this.WystapilKomunikatBledu = true;
            this._kontynuujWysylke = false;
            if (InvokeRequired)
            {
                Invoke(() => AppendLogError(text));
                return;
            }

            // The start offset is taken before appending so the selection below covers just the
            // new line.
            int kolorowanieStart = this.richTextBox1.TextLength;
            string linia = $"[{DateTime.Now:yyyy-MM-dd}][{DateTime.Now:HH:mm:ss}] {text}{Environment.NewLine}";

            this.richTextBox1.AppendText(linia);

            // Kolorowanie tylko tej wklejonej linii
            this.richTextBox1.Select(kolorowanieStart, linia.Length);
            this.richTextBox1.SelectionColor = Color.Red;

            // Reset koloru
            this.richTextBox1.Select(this.richTextBox1.TextLength, 0);
            this.richTextBox1.SelectionColor = this.richTextBox1.ForeColor;


            // Re-enables the window's close box so the user can close the form, which triggers the
            // error report in FormClosing.
            this.ControlBox = true;
        }

        /// <summary>
        /// Invoke is synchronous, so wynik is already assigned when it is returned to the other
        /// thread.
        /// </summary>
        public string GetLog()
        {
            if (InvokeRequired)
            {
                string wynik = "";
                Invoke(() => wynik = this.richTextBox1.Text);
                return wynik;
            }
            return this.richTextBox1.Text;
        }

        /// <summary>
        /// Base64-decodes the input, derives a 32-byte key from the passphrase with
        /// PasswordDeriveBytes and no salt, then decrypts with Rijndael in CBC mode with PKCS7
        /// padding and a fixed IV, and reads the result as UTF-8. The encrypting side must use the
        /// same derivation, IV and encoding. Bad Base64 or a wrong passphrase throws, and the
        /// calling methods catch it.
        /// </summary>
        private string DecryptString(string cipherText, string passPhrase)
        {
            // With the default 128-bit block size the IV must be exactly 16 bytes.
            byte[] iv = Encoding.UTF8.GetBytes("IV_PLACEHOLDER16");
            byte[] cipherBytes = Convert.FromBase64String(cipherText);

            using (PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null))
            {
                // 256 / 8 = 32 bytes, which selects a 256-bit key.
                byte[] keyBytes = password.GetBytes(256 / 8);

                using (RijndaelManaged symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;

                    using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, iv))
                    {
                        using (MemoryStream memoryStream = new MemoryStream(cipherBytes))
                        {
                            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                using (StreamReader reader = new StreamReader(cryptoStream, Encoding.UTF8))
                                {
                                    return reader.ReadToEnd();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears only the three flags and NumerKSeFzBazy, so the reference, session and status
        /// strings keep values from an earlier document when this row is missing or has no XML. No
        /// try surrounds it, so database errors reach the caller.
        /// </summary>
        private void SprawdzenieIstnieniaXML(string IdDokumentu)
        {
            IstniejeWpisKSeF = false;
            IstniejeXML = false;
            IstniejeUPO = false;
            NumerKSeFzBazy = "";
            if (polaczenie.State != ConnectionState.Open)
            {
                polaczenie.Open();
            }
            SqlCommand zapytanie = new SqlCommand("select * from nex_wyp_dokumentyKsef where dokks_IdDok=@IdDokumentu", polaczenie);
            zapytanie.Parameters.AddWithValue("@IdDokumentu", IdDokumentu);
            SqlDataAdapter sqlDataAdapter1 = new SqlDataAdapter(zapytanie);
            DataTable dsuser1 = new DataTable();
            sqlDataAdapter1.Fill(dsuser1);
            sqlDataAdapter1.Dispose();
            if (dsuser1.Rows.Count > 0)
            {
                IstniejeWpisKSeF = true;
                // DokumentStatusKSeF is set whenever a row exists, while StatusDokumentuzBazy
                // below is set only when XML is present.
                DokumentStatusKSeF = dsuser1.Rows[0]["dokks_Status"].ToString();
                // A stored varbinary converts to the text "System.Byte[]" and NULL converts to "",
                // so this checks only that the column is not NULL.
                if (dsuser1.Rows[0]["dokks_XML"].ToString() != "")
                {
                    IstniejeXML = true;
                    // The DataRow indexer returns DBNull rather than null, so these checks always
                    // pass and NULL columns end up as "".
                    if (dsuser1.Rows[0]["dokks_NrKsef"] != null)
                    {
                        try
                        {
                            NumerKSeFzBazy = dsuser1.Rows[0]["dokks_NrKsef"].ToString();
                        }
                        catch
                        {
                            //nie rób nic
                        }
                    }
                    if (dsuser1.Rows[0]["dokks_NrReferencyjny"] != null)
                    {
                        try
                        {
                            NumerReferencyjnyzBazy = dsuser1.Rows[0]["dokks_NrReferencyjny"].ToString();
                        }
                        catch
                        {
                            //nie rób nic
                        }
                    }
                    // dokks_NrReferencyjnySesji is added by the version 3 migration step.
                    if (dsuser1.Rows[0]["dokks_NrReferencyjnySesji"] != null)
                    {
                        try
                        {
                            NumerReferencyjnySesjizBazy = dsuser1.Rows[0]["dokks_NrReferencyjnySesji"].ToString();
                        }
                        catch
                        {
                            //nie rób nic
                        }
                    }
                    if (dsuser1.Rows[0]["dokks_Status"] != null)
                    {
                        try
                        {
                            StatusDokumentuzBazy = dsuser1.Rows[0]["dokks_Status"].ToString();
                        }
                        catch
                        {
                            //nie rób nic
                        }
                    }
                }
                // The UPO check is independent of the XML check, so IstniejeUPO can be true while
                // IstniejeXML is false.
                if (dsuser1.Rows[0]["dokks_UPO"].ToString() != "")
                {
                    IstniejeUPO = true;
                }
            }
        }
    }
}
