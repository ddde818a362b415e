/*
 * Provides helper checks and data access around orders and documents stored in SQL Server: loading
 * a contractor's staff, deciding whether a document may be edited (sent to KSeF, inside a locked
 * period, or held by another workstation's edit lock), checking issued invoices, contracts and
 * unreturned replacement reservations, opening the order form, publishing orders, and writing
 * notifications and consent alerts. Each method that touches the database opens its own connection
 * from the connection string in application settings, so the checks can be called in any order.
 * Several methods show a MessageBox themselves and return a bool the caller acts on. The public
 * zl_id field is shared state: several checks overwrite it with the id they were given, and
 * zleceniePopraw sets it from the closed form. czyZablokowanyOkres fills the dataBlokady fields as
 * a side effect, and czyEdytowanyDokumentZlecenie can insert an edit-lock row that this class
 * removes only when a user confirms unlocking.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
using DevComponents.DotNetBar.Controls;

namespace Program
{
    class classZlecenieEdytuj
    {

        /// <summary>
        /// Machine name joined directly with the Windows user name, with apostrophes stripped; this
        /// is the workstation value stored in the edit-lock row.
        /// </summary>
        private string nazwakomputera = (SystemInformation.ComputerName + SystemInformation.UserName).Replace("'", "");
        public String id { get; set; }

        /// <summary>
        /// Returns the plain product of the two arguments, e.g. 3 and 4 give 12; integer overflow
        /// is not checked.
        /// </summary>
        public int wylicz(int x, int y)
        {
            return x * y;
        }

        /// <summary>
        /// Shows a fixed message box and returns true only when the argument is exactly "1"; any
        /// other value, including null, returns false silently.
        /// </summary>
        public bool ddd(string x)
        {
            if (x == "1")
            {
                MessageBox.Show("dupa");
                return true;
            }
            return false;
        }


        //do pracownikow z  kontrahenta
        public DataTable pracownicyTabela;
        /// <summary>
        /// Filled by wczytajPracownika from one row of the contractor staff table; every field is
        /// reset to empty first, so a failed load leaves empty strings.
        /// </summary>
        public string pracownikNazwisko = "";
        public string pracownikTelefon = "";
        public string pracownikEmail = "";
        public string pracownikDowod = "";
        public string pracownikPesel = "";
        public string pracownikUprawnienia = "";
        public string pracownikAdres = "";
        //do pracownikow z  kontrahenta, koniec

        public DateTime dataBlokadyWypożyczalnia;
        /// <summary>
        /// Cutoff dates per program module, filled by czyZablokowanyOkres; when a value is missing
        /// or unparsable, a fixed fallback date is stored.
        /// </summary>
        public DateTime dataBlokadySerwisGT;
        public DateTime dataBlokadyOptyk;
        public DateTime dataBlokadyTimeNEX;
        public DateTime dataBlokadyRestoNEX;
        public DateTime dataBlokadyProdukcja;
        public DateTime dataBlokadySprzedaż;
        public DateTime dataBlokadyMenadżer;
        /// <summary>
        /// Starts at "0" and is overwritten by several checks with the id they were given, and by
        /// zleceniePopraw with the id the form ends with.
        /// </summary>
        public string zl_id = "0";

        /// <summary>
        /// Scans the permission table held in application settings for a row whose upr_id equals
        /// the given code.
        /// </summary>
        private bool uprawnieniaOdczt(string uprawnienie)
        {
            try
            {
                foreach (DataRow row in Properties.Settings.Default.programUprawnieniaTabela.Rows)
                {
                    if (row["upr_id"].ToString() == uprawnienie)
                    {
                        // A matching code ends the scan with false.
                        return false;
                    }
                }

                // No row matched, so the result is true; the lock dialog below offers unlocking
                // only in this case.
                return true;
            }
            catch (Exception)
            {
                // Any failure while reading the table, such as a missing table or column, yields
                // false.
                return false;
            }

        }



        /// <summary>
        /// Rebuilds pracownicyTabela from scratch for one contractor and returns true once Fill
        /// succeeds; any exception returns false, and the table may then be empty or partly filled.
        /// </summary>
        public bool wczytajPracownicyTabela(string kontrahentId, bool pozycjaWybierz)
        {
            try
            {
                pracownicyTabela = new DataTable();
                SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
                // A synthetic row with id -1 is unioned in as the first choice. Its leading space
                // makes it sort ahead of real surnames under ORDER BY nazwa.
                SqlDataAdapter daSql = new SqlDataAdapter("select -1 id, ' Wybierz' nazwa " + @"
union all 
select khp_id,khp_nazwisko from nex_wyp__kontrahenciPracownicy where khp_khId= @kontrahentId  order by nazwa", doSql);

                // Without the placeholder label the same -1 row is still added, but with an empty
                // name, so a bound list still starts with a neutral entry.
                if (!pozycjaWybierz)
                {
                    daSql.SelectCommand.CommandText = "select -1 id, '' nazwa " + @"
union all 
select khp_id,khp_nazwisko from nex_wyp__kontrahenciPracownicy where khp_khId= @kontrahentId  order by nazwa";
                }
                // A null contractor id becomes DBNull, which matches no row, so only the -1 row
                // comes back.
                daSql.SelectCommand.Parameters.AddWithValue("@kontrahentId", (object)kontrahentId ?? DBNull.Value);

                daSql.Fill(pracownicyTabela);
                doSql.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Loads one staff member by khp_Id into the pracownik fields; returns true only when a row
        /// exists, and false when no row is found or an error occurs.
        /// </summary>
        public bool wczytajPracownika(string pracownikId)
        {
            try
            {
                // Clearing happens before the query so that stale values from an earlier call
                // never survive a miss or an exception.
                pracownikNazwisko = "";
                pracownikTelefon = "";
                pracownikEmail = "";
                pracownikDowod = "";
                pracownikPesel = "";
                pracownikUprawnienia = "";
                pracownikAdres = "";

                SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
                SqlDataAdapter daSql = new SqlDataAdapter(" select * from nex_wyp__kontrahenciPracownicy where khp_Id=@pracownikId", doSql);
                daSql.SelectCommand.Parameters.AddWithValue("@pracownikId", (object)pracownikId ?? DBNull.Value);
                DataTable dtSql = new DataTable();
                daSql.Fill(dtSql);
                doSql.Close();
                // Only the first row is used; ToString turns DB nulls into empty strings.
                if (dtSql.Rows.Count > 0)
                {
                    pracownikNazwisko = dtSql.Rows[0]["khp_nazwisko"].ToString();
                    pracownikTelefon = dtSql.Rows[0]["khp_telefon"].ToString();
                    pracownikEmail = dtSql.Rows[0]["khp_email"].ToString();
                    pracownikDowod = dtSql.Rows[0]["khp_dowod"].ToString();
                    pracownikPesel = dtSql.Rows[0]["khp_pesel"].ToString();
                    pracownikUprawnienia = dtSql.Rows[0]["khp_uprawnienia"].ToString();
                    pracownikAdres = dtSql.Rows[0]["khp_adres"].ToString();
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Returns true and shows an error when the document has already gone to KSeF. There is no
        /// try/catch, so a database error reaches the caller.
        /// </summary>
        public bool czyWyslanyDoKsef(string dokumentId)
        {
            SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
            // Only invoices with the four listed mnemonics count, and they count only when the
            // KSeF number is longer than 5 characters or the offline flag is 1. Any other document
            // returns false.
            SqlDataAdapter daSql = new SqlDataAdapter(" select   dok_NumerKSeF, dok_OfflineKSeF from nex_wyp_dokumenty where dok_id = @dokumentId and dok_mnem in ('FV','FVkr','FVp','FVM') and  (len(dok_NumerKSeF)>5 or dok_OfflineKSeF=1) ", doSql);
            daSql.SelectCommand.Parameters.AddWithValue("@dokumentId", (object)dokumentId ?? DBNull.Value);
            DataTable dtSql = new DataTable();
            daSql.Fill(dtSql);
            // zl_id is set whether or not the document turns out to be blocked.
            zl_id = dokumentId;
            if (dtSql.Rows.Count > 0)
            {
                MessageBox.Show("Dokument wysłany do KSeF. " + "\r\n" + "Edycja i usuwanie zablokowane.", "Dokument wysłany do KSeF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Loads all module cutoff dates into the fields, then for "Sprzedaż" checks whether the
        /// document's issue date is on or before that module's cutoff. Returns true and shows an
        /// error when it is.
        /// </summary>
        public bool czyZablokowanyOkres(string dokumentId, string programWybrany)
        {


            SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
            doSql.Open();
            try
            {
                // Rows come back ordered by us_id, and each field below reads column 2
                // (us_wartosc4) from a fixed row position. The mapping therefore depends on the
                // row count and order of these settings.
                SqlDataAdapter daSql1 = new SqlDataAdapter("select us_id, us_1opis, us_wartosc4   from nex_wyp_ustawienia   where us_1opis in ('Licencja Wypożyczalnia','Licencja SerwisGT','Licencja Optyk','Licencja TimeNEX','Licencja RestoNEX','Licencja Produkcja','Licencja Sprzedaż','Licencja Menadżer') order by us_id ", doSql);
                DataTable dtSql1 = new DataTable();
                daSql1.Fill(dtSql1);
                try
                {
                    // Each read has its own try/catch, so a missing row or a non-date value only
                    // replaces this one field with the fallback date instead of skipping the rest.
                    dataBlokadyWypożyczalnia = Convert.ToDateTime(dtSql1.Rows[0][2].ToString());
                }
                catch
                {
                    // The same fallback date is used by every field below when the read fails.
                    dataBlokadyWypożyczalnia = new DateTime(1990, 12, 13);
                }

                try
                {
                    dataBlokadySerwisGT = Convert.ToDateTime(dtSql1.Rows[2][2].ToString());
                }
                catch
                {
                    dataBlokadySerwisGT = new DateTime(1990, 12, 13);
                }
                try
                {
                    dataBlokadyOptyk = Convert.ToDateTime(dtSql1.Rows[4][2].ToString());
                }
                catch
                {
                    dataBlokadyOptyk = new DateTime(1990, 12, 13);
                }
                try
                {
                    dataBlokadyTimeNEX = Convert.ToDateTime(dtSql1.Rows[5][2].ToString());
                }
                catch
                {
                    dataBlokadyTimeNEX = new DateTime(1990, 12, 13);
                }
                try
                {
                    dataBlokadyRestoNEX = Convert.ToDateTime(dtSql1.Rows[6][2].ToString());
                }
                catch
                {
                    dataBlokadyRestoNEX = new DateTime(1990, 12, 13);
                }
                try
                {
                    dataBlokadyProdukcja = Convert.ToDateTime(dtSql1.Rows[7][2].ToString());
                }
                catch
                {
                    dataBlokadyProdukcja = new DateTime(1990, 12, 13);
                }
                try
                {
                    dataBlokadySprzedaż = Convert.ToDateTime(dtSql1.Rows[8][2].ToString());
                }
                catch
                {
                    dataBlokadySprzedaż = new DateTime(1990, 12, 13);
                }
                try
                {
                    dataBlokadyMenadżer = Convert.ToDateTime(dtSql1.Rows[9][2].ToString());
                }
                catch
                {
                    dataBlokadyMenadżer = new DateTime(1990, 12, 13);
                }

            }
            catch
            {

            }
            // Fill calls on the adapters below open and close the connection themselves, so
            // closing it here does not stop the later query.
            doSql.Close();


            // A new, unsaved document ("0") is never blocked, but the dates above are still loaded
            // for callers that read the fields.
            if (dokumentId == "0")
            {
                return false;
            }


            // Starts with empty command text; for any program other than "Sprzedaż", no query runs
            // and dtSql stays empty, so the method returns false.
            SqlDataAdapter daSql = new SqlDataAdapter("", doSql);
            string dataBlokady = "";
            if (programWybrany == "Sprzedaż")
            {
                daSql = new SqlDataAdapter(" select   dok_id from nex_wyp_dokumenty where dok_id = @dokumentId and dok_dataWystawienia <= @dataBlokady", doSql);
                daSql.SelectCommand.Parameters.AddWithValue("@dokumentId", (object)dokumentId ?? DBNull.Value);
                daSql.SelectCommand.Parameters.AddWithValue("@dataBlokady", dataBlokadySprzedaż);
                // Kept only to show the cutoff in the dialog title as yyyy-MM-dd; it stays empty
                // for other programs.
                dataBlokady = dataBlokadySprzedaż.ToString("yyyy-MM-dd");
            }





            DataTable dtSql = new DataTable();
            // Guard against filling with the empty command text left by the default adapter.
            if (daSql.SelectCommand.CommandText != "")
                daSql.Fill(dtSql);
            zl_id = dokumentId;

            // Any returned row means the document falls inside the locked period.
            if (dtSql.Rows.Count > 0)
            {
                MessageBox.Show("Dokument z zablokowanego okresu." + "\r\n" + "Edycja i usuwanie zablokowane.", "Okres zablokowany do " + dataBlokady, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks the edit-lock table for this program and document. When a lock exists, it reports
        /// who holds it, optionally lets a permitted user delete it, and returns true. When no lock
        /// exists and blokuj is set, it takes the lock and returns false.
        /// </summary>
        public bool czyEdytowanyDokumentZlecenie(string zlecenieId, string programWybrany, bool blokuj)
        {
            SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
            // Columns are read by index below: 0 is the user, 1 is the workstation, 4 is the time
            // the lock was taken.
            SqlDataAdapter daSql = new SqlDataAdapter(" select [zd_uzytkownik],[zd_komp],[zd_program],[zd_dokid],[zd_czas] from [nex_wyp_zdok] " +
                                                      " where zd_program =@programWybrany and zd_dokid=@zlecenieId", doSql);
            daSql.SelectCommand.Parameters.AddWithValue("@programWybrany", (object)programWybrany ?? DBNull.Value);
            daSql.SelectCommand.Parameters.AddWithValue("@zlecenieId", (object)zlecenieId ?? DBNull.Value);
            DataTable dtSql = new DataTable();
            daSql.Fill(dtSql);
            zl_id = zlecenieId;
            // Only the first lock row is reported, even if duplicates exist.
            if (dtSql.Rows.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show("Dokument zablokowany przez" + "\r\n" + "\r\n" + "Użytkownik: " + dtSql.Rows[0][0] + "\r\n" + "Komputer: " + dtSql.Rows[0][1] + "\r\n" + "Czas wejścia: " + dtSql.Rows[0][4], "Dokument edytowany przez innego użytkownika", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Unlocking is offered only when uprawnieniaOdczt returns true for this permission
                // code. The confirm dialog defaults to No.
                if(uprawnieniaOdczt("10000102"))
                {
                    DialogResult usun = System.Windows.Forms.MessageBox.Show("Posiadasz uprawnienia do odblokowania dokumentu." + "\r\n" + "\r\n" + "Czy wykonać odblokowanie?" + "\r\n" + "Pamiętaj: NIE zalecamy takiej czynności.", "Usuń blokadę", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    if (usun == DialogResult.Yes)
                    {
                        SqlCommand sqlKomendaInsert;
                        // Removes every lock row for this document and program, so the next call
                        // finds no lock.
                        sqlKomendaInsert = new SqlCommand("delete from  [nex_wyp_zdok] where zd_dokid=@zlecenieId and zd_program = @programWybrany ", doSql);
                        sqlKomendaInsert.Parameters.AddWithValue("@zlecenieId", (object)zlecenieId ?? DBNull.Value);
                        sqlKomendaInsert.Parameters.AddWithValue("@programWybrany", (object)programWybrany ?? DBNull.Value);
                        doSql.Open();
                        sqlKomendaInsert.ExecuteNonQuery();
                        doSql.Close();

                    }
                    else
                    {

                    }
                }


                // True is returned even after a successful unlock, so the caller still treats this
                // open attempt as blocked.
                return true;
            }
            else
            {
                // With blokuj false the method only tests and writes nothing, which lets callers
                // check without taking a lock.
                if (blokuj)
                {
                    SqlCommand sqlKomendaInsert;
                    sqlKomendaInsert = new SqlCommand("insert into [nex_wyp_zdok]" +
                        "([zd_komp], [zd_uzytkownik],[zd_program],[zd_dokid],[zd_czas]) values " +
                        "(@komputer,@uzytkownik,@program,@zlecenieId,GETDATE()) ", doSql);
                    // Workstation and user are stored so that the message above can name the lock
                    // holder on another machine.
                    sqlKomendaInsert.Parameters.AddWithValue("@komputer", nazwakomputera.ToString());
                    sqlKomendaInsert.Parameters.AddWithValue("@uzytkownik", Properties.Settings.Default.programUzytkownikNazwiskoImie.Replace("'", ""));
                    // The program written here comes from application settings, not from the
                    // programWybrany argument used by the lookup.
                    sqlKomendaInsert.Parameters.AddWithValue("@program", (object)Properties.Settings.Default.programWybrany ?? DBNull.Value);
                    sqlKomendaInsert.Parameters.AddWithValue("@zlecenieId", (object)zlecenieId ?? DBNull.Value);
                    doSql.Open();
                    sqlKomendaInsert.ExecuteNonQuery();
                    doSql.Close();
                }

            }

            return false;
        }

        /// <summary>
        /// Checks whether a sales document is already linked to the given contract. When one is, it
        /// shows komunikat followed by the first document number and returns true.
        /// </summary>
        public bool czyFvDoUmowy(string umowaId, string komunikat)
        {
            string zapytanie = " select dok_nrpelny from dok__dokument where dok_id in (select umof_idfv from nex_wyp_umowy inner join nex_wyp_umowyFv on umo_id=umof_idumo where umo_id=@umowaId) ";
            // The query depends on the cooperation mode in settings; any mode not handled below
            // keeps the default query on dok__dokument.
            if (Properties.Settings.Default.programWspolpraca== "Tryb samodzielny ValraNex")
            {
                zapytanie= "select dok_mnem+' '+ dok_nrpelny FV from nex_wyp_dokumenty where dok_id in (select umof_idfv from nex_wyp_umowy inner join nex_wyp_umowyFv on umo_id=umof_idumo where umo_id=@umowaId)";
                // In standalone mode, a positive wfmagPodmiot together with a NIP different from
                // the fixed value switches to an order lookup. That lookup matches
                // NR_ZAMOWIENIA_KLIENTA to "Rezerwacja: " followed by the reservation id of the
                // contract.
                if (Properties.Settings.Default.wfmagPodmiot > 0 && Properties.Settings.Default.SubiektNIP != "8441836803")
                {
                    zapytanie = "select numer, * from nex_wyp__rezerwacje inner join nex_wyp_umowy on rez_id=umo_idRez inner join ZAMOWIENIE on  'Rezerwacja: '+ cast(rez_id as varchar(25))= NR_ZAMOWIENIA_KLIENTA where umo_id=@umowaId";
                }
            }
            else if(Properties.Settings.Default.programWspolpraca == "Subiekt NEXO lub Rewizor NEXO")
            {
                // In this mode, linked invoice ids from nex_wyp_umowyFv are resolved against
                // ModelDanychContainer.Dokumenty.
                zapytanie = " select NumerWewnetrzny_PelnaSygnatura from ModelDanychContainer.Dokumenty where id in (select umof_idfv from nex_wyp_umowy inner join nex_wyp_umowyFv on umo_id=umof_idumo where umo_id=@umowaId) ";
            }
            SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
            doSql.Open();
            SqlDataAdapter daSql = new SqlDataAdapter(zapytanie, doSql);
            daSql.SelectCommand.Parameters.AddWithValue("@umowaId", (object)umowaId ?? DBNull.Value);
            DataTable dtSql = new DataTable();
            daSql.Fill(dtSql);
            doSql.Close();
            // Only column 0 of the first row goes into the message, which is why each query
            // variant puts the number first.
            if (dtSql.Rows.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show(komunikat + "\r\n" + "Wystawiono już dokument nr: " + dtSql.Rows[0][0].ToString());
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when at least one contract references the reservation through umo_idRez; no message
        /// is shown.
        /// </summary>
        public bool czyUmowaDoRezerwacji(string rezerwacjaId)
        {
            string zapytanie = " select * from nex_wyp_umowy where umo_idRez=@rezerwacjaId";

            SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
            doSql.Open();
            SqlDataAdapter daSql = new SqlDataAdapter(zapytanie, doSql);
            daSql.SelectCommand.Parameters.AddWithValue("@rezerwacjaId", (object)rezerwacjaId ?? DBNull.Value);
            DataTable dtSql = new DataTable();
            daSql.Fill(dtSql);
            doSql.Close();
            if (dtSql.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }



        /// <summary>
        /// Returns true when the document may be issued. That happens either when no linked
        /// replacement reservation is still out, or when the user answers Yes to the warning.
        /// </summary>
        public bool czyZastepczeOddano(string zlecenieId)
        {
            SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
            doSql.Open();
            // A reservation counts as still out when the main status of its status is anything
            // other than "Zwrócony". Column 1 is the reservation number shown to the user.
            SqlDataAdapter daSql = new SqlDataAdapter("select rezs_statusGlowny,rez_nrpelny from nex_wyp__rezerwacje inner join nex_wyp__sl_rezstatus on rez_status=rezs_id where rezs_statusGlowny != 'Zwrócony' and rez_zlId=@zlecenieId", doSql);
            daSql.SelectCommand.Parameters.AddWithValue("@zlecenieId", (object)zlecenieId ?? DBNull.Value);
            DataTable dtSql = new DataTable();
            daSql.Fill(dtSql);
            doSql.Close();
            zl_id = zlecenieId;
            // Only the first open reservation is named in the warning.
            if (dtSql.Rows.Count > 0)
            {
                // The wording switches between vehicles and equipment; both dialogs default to No,
                // which returns false.
                if (Properties.Settings.Default.programWybranyPrzeznaczenie == "Samochody")
                {
                    if (DialogResult.No == MessageBox.Show("Nie zwrócono pojazdu zastępczego." + "\r\n" + " Zmień status pojazdu zastępczego w zleceniu" + "\r\n" + " Rezerwacja nr: " + dtSql.Rows[0][1].ToString() + "\r\n" + "Czy wystawić dokument?", "Pojazd zastępczy", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                { //Sprzęt
                    if (DialogResult.No == MessageBox.Show("Nie zwrócono urządzenia zastępczego." + "\r\n" + " Zmień status urządzenia zastępczego w zleceniu" + "\r\n" + " Rezerwacja nr: " + dtSql.Rows[0][1].ToString() + "\r\n" + "Czy wystawić dokument?", "Urządzenie zastępcze", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            // No open reservations means nothing blocks issuing.
            return true;
        }

        /// <summary>
        /// True when the order already has a linked document in the source that matches the
        /// cooperation mode. For one configuration, it also shows the found document number.
        /// </summary>
        public bool czyWystawionoFV(string zlecenieId)
        {
            // zl_dokid is text: null becomes '0' and '' becomes 0 before the numeric cast, e.g.
            // null gives 0 and '123' gives 123. Only the default query then also requires dok_id >
            // 0.
            string zapytanie = "select  zl_id from nex_wyp_SerZlecenia inner join dok__Dokument  on dok_id= CAST(case when isnull(zl_dokid,'0')='' then 0 else CAST(zl_dokid AS numeric) end AS numeric) where dok_id>0 and zl_id=@zlecenieId";

            if (Properties.Settings.Default.programWspolpraca== "Tryb samodzielny ValraNex")
            {
                zapytanie = "select zl_id from nex_wyp_SerZlecenia inner join nex_wyp_dokumenty  on dok_id= CAST(case when isnull(zl_dokid,'0')='' then 0 else CAST(zl_dokid AS numeric) end AS numeric) where zl_id=@zlecenieId";
                // With a set Optima company and a positive warehouse id, the lookup searches
                // TraNag rows whose TrN_NrListuPrzewozowego equals the order id.
                if (Properties.Settings.Default.optimaPodmiot != "" && Properties.Settings.Default.optimaMagazynId > 0)
                {
                    zapytanie = "select TrN_NumerPelny, * from [CDN].[TraNag] where TrN_NrListuPrzewozowego=@zlecenieId";
                }
            }
            else if (Properties.Settings.Default.programWspolpraca == "Subiekt NEXO lub Rewizor NEXO")
            {
                zapytanie = "select  zl_id from nex_wyp_SerZlecenia inner join  [ModelDanychContainer].[Dokumenty] fv on fv.id= CAST(case when isnull(zl_dokid,'0')='' then 0 else CAST(zl_dokid AS numeric) end AS numeric) where zl_id=@zlecenieId";
            }

            SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
            doSql.Open();
            SqlDataAdapter daSql = new SqlDataAdapter(zapytanie, doSql);
            daSql.SelectCommand.Parameters.AddWithValue("@zlecenieId", (object)zlecenieId ?? DBNull.Value);
            DataTable dtSql = new DataTable();
            daSql.Fill(dtSql);
            doSql.Close();
            zl_id = zlecenieId;
            if (dtSql.Rows.Count > 0)
            {
                // Same condition as the query choice above, so the number is shown only when
                // TrN_NumerPelny is column 0.
                if (Properties.Settings.Default.optimaPodmiot != "" && Properties.Settings.Default.optimaMagazynId > 0)
                {
                    MessageBox.Show("Wystawiono dokument nr: " + dtSql.Rows[0][0].ToString());
                }
                return true;
            }

            return false;
        }




        /// <summary>
        /// True only when the order's zl_Rezerwacja value is exactly "R". A missing order or any
        /// other value gives false.
        /// </summary>
        public bool czyRezerwacja(string zlecenieId)
        {
            string zapytanie = "select  zl_Rezerwacja from nex_wyp_SerZlecenia where zl_id=@zlecenieId";

            SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
            doSql.Open();
            SqlDataAdapter daSql = new SqlDataAdapter(zapytanie, doSql);
            daSql.SelectCommand.Parameters.AddWithValue("@zlecenieId", (object)zlecenieId ?? DBNull.Value);
            DataTable dtSql = new DataTable();
            daSql.Fill(dtSql);
            doSql.Close();
            zl_id = zlecenieId;
            if (dtSql.Rows.Count > 0 && dtSql.Rows[0][0].ToString() == "R")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Opens the order form modally with the given mode flags and copies its final zl_id back
        /// to this object. It then optionally publishes the order and removes piecework time rows
        /// for positions the order no longer has. The form's dialog result is returned.
        /// </summary>
        public DialogResult zleceniePopraw(string zlecenieId, bool dodawanie, bool podglad, bool zKalendarza, bool powiel)
        {
            Zlecenie Program = new Zlecenie();
            Program.Size = Properties.Settings.Default.OknoZlecenieSerwis;
            Program.dodawanie = dodawanie;
            // Preview mode disables saving and the manager group box but still opens the full
            // form.
            if (podglad)
            {
                Program.btZapisz.Enabled = false;
                Program.btZapisz.Text = "Podgląd";
                Program.gbMenadzer.Enabled = false;
            }
            if (zKalendarza)
            {
                Program.pcAddKalendarz.Visible = false;
            }
            Program.zl_id = zlecenieId;
            Program.powiel = powiel;
            Program.ShowDialog();
            // When adding, the form may assign a new id, so the cleanup and publishing below use
            // this value, not the zlecenieId argument.
            zl_id = Program.zl_id;

            //==============================plugin publikacji www===============

            if (Program.DialogResult == DialogResult.OK && Properties.Settings.Default.oknoZlecenieSerwisZlecenieWwwFtp && czyJestInternet())
            {
                publikujNaFTP(zl_id, true, false);
            }

            //==============================plugin publikacji www, koniec===============

            //usuwanie czasow akordowych pozycji, ktorych juz nie ma w zleceniu
            SqlConnection doSql1 = new SqlConnection(Properties.Settings.Default.connectString);
            // Runs after every close, including Cancel. It deletes piecework rows of document type
            // 1 and position type 1 whose ak_dokPozId is no longer among this order's positions.
            SqlCommand sqlKomenda1 = new SqlCommand("delete from [nex_wyp_MenCzasAkord] where ak_dokTyp=1 and ak_dokPozTyp=1 and ak_dokId=@zl_id and ak_dokPozId not in (\r\n" + " select zlp_id from nex_wyp_SerZleceniaPozycje where zlp_zlid=@zl_id)", doSql1);
            sqlKomenda1.Parameters.AddWithValue("@zl_id", (object)zl_id ?? DBNull.Value);

            doSql1.Open();
            sqlKomenda1.ExecuteNonQuery();
            doSql1.Close();

            return Program.DialogResult;
        }

        /// <summary>
        /// Opens the print form in web-publishing mode for an order, unless the subscription date
        /// has passed. In that case it switches the publish setting off and saves it.
        /// </summary>
        public void publikujNaFTP(string zlecenieId, bool automatAdd, bool klawiszWyslij)
        {
            // Today is formatted as a yyyyMMdd number, so plain numeric comparison follows
            // calendar order; a stored date before today means expired.
            if (Properties.Settings.Default.programAbonamentData < Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd")))
            {
                System.Windows.Forms.MessageBox.Show("Abonament na ulepszenia wygasł,\r\nopcja publikacji zleceń dostępna tylko dla posiadaczy aktywnego abonamentu.");
                Properties.Settings.Default.oknoZlecenieSerwisZlecenieWwwFtp = false;
                Properties.Settings.Default.Save();
                return;
            }

            // The print kind is chosen from the selected program; any other program leaves the
            // form's default.
            Drukuj Program = new Drukuj();
            if (Properties.Settings.Default.programWybrany == "SerwisGT")
            {
                Program.rodzajWydruku = "Zlecenie serwisowe - publikacja www";
            }

            if (Properties.Settings.Default.programWybrany == "Optyk" || Properties.Settings.Default.programWybrany == "Produkcja")
            {
                Program.rodzajWydruku = "Zlecenie optyk - publikacja www";
                if (Properties.Settings.Default.programWybrany == "Produkcja")
                {
                    Program.rodzajWydruku = "Zlecenie produkcja - publikacja www";
                }
            }

            Program.id = zlecenieId;
            // automatAdd is passed to the form's ftp flag, and klawiszWyslij only controls whether
            // the manual publish button is visible.
            Program.ftp = automatAdd;
            Program.btPublikacja.Visible = klawiszWyslij;
            Program.ShowDialog();
        }

        /// <summary>
        /// Reports whether the internet is reachable. It first tries an HTTP request to a public
        /// endpoint, then falls back to a ping.
        /// </summary>
        private bool czyJestInternet()
        {
            try
            {
                // Opening the response stream is enough; any exception, such as DNS, timeout or
                // HTTP error, moves to the ping fallback.
                using (WebClient client = new WebClient())
                using (client.OpenRead("http://google.com/generate_204"))
                    return true;
            }
            catch
            {
                try
                {
                    //powtorka na wypadek problemow w w/w
                    Ping myPing = new Ping();  //test czy jest polaczenie z siecia
                    // The ping waits up to 5500 ms for a reply.
                    PingReply reply = myPing.Send("1.1.1.1", 5500);
                    // Only a round trip strictly between 0 and 5000 ms counts as success, so a
                    // reply of 0 ms or a slower reply is treated as offline.
                    if (reply.RoundtripTime > 0 && reply.RoundtripTime < 5000)
                    {
                        return true;
                    }
                    else
                    {
                        // In demo mode, an offline result also disables order publishing in saved
                        // settings, so later saves stop trying.
                        if (Properties.Settings.Default.Demo)
                        {
                            Properties.Settings.Default.oknoZlecenieSerwisZlecenieWwwFtp = false;
                            Properties.Settings.Default.Save();
                        }
                        return false;
                    }
                }
                catch (Exception)
                {
                    if (Properties.Settings.Default.Demo)
                    {
                        Properties.Settings.Default.oknoZlecenieSerwisZlecenieWwwFtp = false;
                        Properties.Settings.Default.Save();
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Inserts one notification row and returns true. Any exception, including a null in one of
        /// the trimmed string arguments, is shown in a message box and returns false.
        /// </summary>
        public bool powiadomienieDodaj(string data, string oddzial, string uzytkownikId, string dokTyp, string dokId, string przeznaczenie, string wiadomosc, string dodalId, string dodalNazwisko, string link, string wiadomoscMoja)
        {
            try
            {
                SqlCommand sqlKomenda;

                SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
                // pow_id is computed inside the INSERT as the current maximum plus 1, or 1 on an
                // empty table (e.g. max 41 gives 42). The data argument is placed into the command
                // text as is, so it must already be a valid SQL value expression.
                sqlKomenda = new SqlCommand(@"INSERT INTO [nex_wyp_powiadomienia]
           ([pow_id]
           ,[pow_data]
           ,[pow_oddzial]
           ,[pow_uzytkownikId]
           ,[pow_doktyp]
           ,[pow_dokId]
           ,[pow_przeznaczenie]
           ,[pow_wiadomosc]
           ,[pow_dodalId]
           ,[pow_dodalNazwisko]
           ,[pow_link]
           ,[pow_wiadomoscMoja])
     VALUES
           ({pow_id}
           , {pow_data}
           ,@pow_oddzial
           , @pow_uzytkownikId
           ,@pow_doktyp
           , @pow_dokId
           ,@pow_przeznaczenie
           ,@pow_wiadomosc
           , @pow_dodalId
           ,@pow_dodalNazwisko
           ,@pow_link
           ,@pow_wiadomoscMoja)".Replace("{pow_id}", " (select isnull(max ( pow_id )+1,1) from nex_wyp_powiadomienia )"
                          ).Replace("{pow_data}", data), doSql);
                // These arguments are trimmed and so must not be null; the others map null to
                // DBNull.
                sqlKomenda.Parameters.AddWithValue("@pow_oddzial", oddzial.Trim());
                sqlKomenda.Parameters.AddWithValue("@pow_uzytkownikId", (object)uzytkownikId ?? DBNull.Value);
                sqlKomenda.Parameters.AddWithValue("@pow_doktyp", (object)dokTyp ?? DBNull.Value);
                sqlKomenda.Parameters.AddWithValue("@pow_dokId", (object)dokId ?? DBNull.Value);
                sqlKomenda.Parameters.AddWithValue("@pow_przeznaczenie", (object)przeznaczenie ?? DBNull.Value);
                sqlKomenda.Parameters.AddWithValue("@pow_wiadomosc", wiadomosc.Trim());
                sqlKomenda.Parameters.AddWithValue("@pow_dodalId", (object)dodalId ?? DBNull.Value);
                sqlKomenda.Parameters.AddWithValue("@pow_dodalNazwisko", dodalNazwisko.Trim());
                sqlKomenda.Parameters.AddWithValue("@pow_link", link.Trim());
                sqlKomenda.Parameters.AddWithValue("@pow_wiadomoscMoja", wiadomoscMoja.Trim());

                doSql.Open();
                sqlKomenda.ExecuteNonQuery();
                doSql.Close();
                return true;
            }
            catch (Exception wyjatek)
            {
                MessageBox.Show(wyjatek.Message);
                return false;
            }
        }//koniec powiadomienieDodaj

        /// <summary>
        /// Updates a notification and, in the same batch, deletes the read marker for this
        /// notification and dodalId. When odczytane is "1", it then inserts a fresh read marker
        /// stamped with the current time.
        /// </summary>
        public bool powiadomieniePopraw(string idPow, string data, string oddzial, string uzytkownikId, string dokTyp, string dokId, string przeznaczenie, string wiadomosc, string dodalId, string dodalNazwisko, string odczytane, string link, string wiadomoscMoja)
        {
            try
            {

                SqlCommand sqlKomenda;
                SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
                // As in powiadomienieDodaj, data is placed into the text as is and must be a valid
                // SQL expression. pow_dodalId is used only by the DELETE, not in the SET list.
                sqlKomenda = new SqlCommand(@" UPDATE [nex_wyp_powiadomienia]
   SET [pow_data] = {pow_data}
      ,[pow_oddzial] = @pow_oddzial
      ,[pow_uzytkownikId] = @pow_uzytkownikId 
      ,[pow_doktyp] = @pow_doktyp
      ,[pow_dokId] = @pow_dokId
      ,[pow_przeznaczenie] =@pow_przeznaczenie 
      ,[pow_wiadomosc] = @pow_wiadomosc 
      ,[pow_link] = @pow_link
      ,[pow_wiadomoscMoja] = @pow_wiadomoscMoja
 WHERE pow_id=@pow_id 

delete from nex_wyp_powiadomieniaOdczytane where [powo_powId]=@pow_id and [powo_powUzytkownikId] =@pow_dodalId".Replace("{pow_data}", data
                                                                                                                                                                                ), doSql);
                sqlKomenda.Parameters.AddWithValue("@pow_id", (object)idPow ?? DBNull.Value);
                sqlKomenda.Parameters.AddWithValue("@pow_oddzial", oddzial.Trim());
                sqlKomenda.Parameters.AddWithValue("@pow_uzytkownikId", (object)uzytkownikId ?? DBNull.Value);
                sqlKomenda.Parameters.AddWithValue("@pow_doktyp", (object)dokTyp ?? DBNull.Value);
                sqlKomenda.Parameters.AddWithValue("@pow_dokId", (object)dokId ?? DBNull.Value);
                sqlKomenda.Parameters.AddWithValue("@pow_przeznaczenie", (object)przeznaczenie ?? DBNull.Value);
                sqlKomenda.Parameters.AddWithValue("@pow_wiadomosc", wiadomosc.Trim());
                sqlKomenda.Parameters.AddWithValue("@pow_dodalId", (object)dodalId ?? DBNull.Value);
                sqlKomenda.Parameters.AddWithValue("@pow_link", link.Trim());
                sqlKomenda.Parameters.AddWithValue("@pow_wiadomoscMoja", wiadomoscMoja.Trim());

                doSql.Open();
                sqlKomenda.ExecuteNonQuery();

                // The connection is still open from the update, so the marker insert follows the
                // delete, leaving at most this one new marker for the pair.
                if (odczytane == "1")
                {
                    SqlCommand sqlKomenda2 = new SqlCommand("Insert into [nex_wyp_powiadomieniaOdczytane] ([powo_powId],[powo_powUzytkownikId],powo_odczytane) VALUES (@idPow,@dodalId,GETDATE() )", doSql);
                    sqlKomenda2.Parameters.AddWithValue("@idPow", (object)idPow ?? DBNull.Value);
                    sqlKomenda2.Parameters.AddWithValue("@dodalId", (object)dodalId ?? DBNull.Value);
                    sqlKomenda2.ExecuteNonQuery();
                }


                doSql.Close();
                return true;
            }
            catch (Exception wyjatek)
            {
                MessageBox.Show(wyjatek.Message);
                return false;
            }
        }//koniec powiadomieniePopraw


        /// <summary>
        /// Builds a list of the contractor's consent prints with expiry dates, shows it as a
        /// desktop alert, and returns the text. An empty string is returned, and no alert shown, in
        /// standard mode or for the excluded ids.
        /// </summary>
        public string rodoKomunikat(string khId)
        {
            if (Properties.Settings.Default.programStandard)
            {
                return "";
            }

            // These ids skip the lookup and alert altogether.
            if (khId == "0" || khId == "4900" || khId == "5000")
            {
                return "";
            }

            // Each row becomes "print name do: expiry date", ordered by when the print was added.
            string zapytanie = "SELECT rezw_nazwa+' do: '+ ["+ "khw_wygasa]" + " RODO FROM [nex_wyp__KantrahenciWydruki] inner join nex_wyp__sl_wzorceWydrukow on khw_wydrukid=rezw_id where khw_khid=@khId and rezw_rodzaj like'Rodo - %' order by khw_dodano";

            SqlConnection doSql = new SqlConnection(Properties.Settings.Default.connectString);
            doSql.Open();

            SqlDataAdapter daSql = new SqlDataAdapter(zapytanie, doSql);
            daSql.SelectCommand.Parameters.AddWithValue("@khId", (object)khId ?? DBNull.Value);
            DataTable dtSql = new DataTable();
            daSql.Fill(dtSql);

            doSql.Close();

            // Default text kept when no consent row exists; that case uses the dark red alert
            // style.
            string rodo = "Brak zgód na przetwarzanie danych. RODO.";
            if (dtSql.Rows.Count > 0)
            {
                rodo = "";

                foreach (DataRow dtRow in dtSql.Rows)
                {
                    // Rows are joined one per line, each ending with a line break.
                    rodo = rodo + dtRow[0] + "\r\n";
                }

                // khId is converted to Int64 as the alert id, so a non-numeric id throws here.
                // AlertClicked later receives that id back.
                DesktopAlert.Show("Zgody RODO:\r\n" + rodo, "\uF017", DevComponents.DotNetBar.eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Default, DevComponents.DotNetBar.Controls.eAlertPosition.TopLeft, 9, Convert.ToInt64(khId), AlertClicked);

            }
            else
            {
                DesktopAlert.Show("Zgody RODO:\r\n" + rodo, "\uF017", DevComponents.DotNetBar.eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.DarkRed, DevComponents.DotNetBar.Controls.eAlertPosition.TopLeft, 9, Convert.ToInt64(khId), AlertClicked);
            }

            return rodo;
        }

        /// <summary>
        /// Opens the contractor prints form in RODO mode for the contractor whose id was carried as
        /// the alert id; the form is shown non-modally.
        /// </summary>
        private void AlertClicked(Int64 alertId)
        {
            kontrahenciWydruki Program = new kontrahenciWydruki();
            Program.trybWyswietlenia = "RODO";
            Program.khId = alertId.ToString();
            Program.Show();
        }
    }
}
