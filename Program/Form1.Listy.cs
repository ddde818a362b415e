/*
 * Loads the main window's lists from SQL Server, one DataTable per parameterized query: service
 * orders with an optional client-side RowFilter, reservations shown both in a grid and on a
 * timeline calendar grouped by vehicle, and sales documents of five type codes. Form1_Load sets
 * the date pickers and shows the order grid that matches the selected program, and Form1_Shown
 * then clears the loading flag and fills the order list and the sales list. The menu handlers take
 * the current order id from zaznaczoneZlecenie and show a warning tooltip when there is none. They
 * then open the editor, client, working-time, filter or print windows, and after edits they reload
 * the order list with the touched order made current.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.Schedule.Model;
using Program.Properties;

namespace Program
{
    /// <summary>
    /// The main window's lists (service orders, reservations, sales documents) on the nex_wyp_ tables, and the
    /// openers of the screens: order editor, working time, filter, print.
    /// </summary>
    public partial class Form1
    {
        // While set, changing the order range only sets the dates (cbZlecZakresDat_SelectedIndexChanged).
        private bool wczytuje = true;
        /// <summary>
        /// Shared by the new, edit and duplicate handlers; after zleceniePopraw returns, its zl_id
        /// is read as the order to make current in the reloaded list.
        /// </summary>
        private classZlecenieEdytuj zlecenieClass = new classZlecenieEdytuj();
        // The filter built by autoFiltrNex, applied to the order list as a DataView RowFilter.
        private string filtrZlecen = "";

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            wczytuje = true;
            // The caption combines the selected program and the user's name, both read from the
            // application settings.
            Text = "ValraNex - " + Settings.Default.programWybrany + " - " + Settings.Default.programUzytkownikNazwiskoImie;
            // aktywnaTabelaZlecen returns exactly one of the two grids, so exactly one is visible:
            // dgvSerwisGt for "SerwisGT", and dgvOptyk for every other program value.
            dgvSerwisGt.Visible = aktywnaTabelaZlecen() == dgvSerwisGt;
            dgvOptyk.Visible = aktywnaTabelaZlecen() == dgvOptyk;
            // wczytuje is still true here, so per the field's comment this only sets the order
            // dates; the order list itself is loaded in Form1_Shown.
            cbZlecZakresDat.Text = "Bieżący miesiąc";
            // The end picker is set here too: cbRezZakres sets it only while it is visible.
            dtRezOd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // Adding one month to the 1st and subtracting one day gives the month's last day; for
            // example, the 1st of a 30-day month gives the 30th.
            dtRezDo.Value = dtRezOd.Value.AddMonths(1).AddDays(-1.0);
            // The sales range defaults to the whole current calendar year, from 1 January to 31
            // December.
            dtSprzedazOd.Value = new DateTime(DateTime.Now.Year, 1, 1);
            dtSprzedazDo.Value = new DateTime(DateTime.Now.Year, 12, 31);
        }

        // The lists are loaded once the window is on the screen.
        private void Form1_Shown(object sender, EventArgs e)
        {
            cbRezZakres.Text = "Bieżący miesiąc";
            wczytuje = false;
            TabelaSerwisZlecenia("0");
            // The handler reads neither sender nor the event args, so nulls are passed.
            // Reservations are not loaded here; they load through btSzukaj_Click.
            btSprzedazSzukaj_Click(null, null);
        }

        /// <summary>
        /// The same rule as in Drukuj and Umowy: allowed unless the user's table of denied permissions lists it.
        /// </summary>
        private bool uprawnieniaOdczt(string uprawnienie)
        {
            try
            {
                bool wynik = true;
                // Each row is a denial, so a match anywhere returns false and duplicate rows
                // change nothing; an empty table grants everything.
                foreach (DataRow dataRow in Settings.Default.programUprawnieniaTabela.Rows)
                {
                    if (dataRow["upr_id"].ToString() == uprawnienie)
                    {
                        wynik = false;
                    }
                }
                return wynik;
            }
            catch (Exception)
            {
                // Any exception, for example a null table or a table without the upr_id column,
                // denies the permission.
                return false;
            }
        }

        /// <summary>
        /// Runs one query on a new connection built from the connect string and returns all its
        /// rows. Fill opens and closes the connection itself, and the using disposes it even when
        /// Fill throws. The exception reaches the caller, and each list loader shows it in a
        /// MessageBox.
        /// </summary>
        private DataTable wczytajTabele(string zapytanie, params SqlParameter[] parametry)
        {
            using (SqlConnection polaczenie = new SqlConnection(Settings.Default.connectString))
            {
                SqlDataAdapter adapter = new SqlDataAdapter(zapytanie, polaczenie);
                adapter.SelectCommand.Parameters.AddRange(parametry);
                DataTable tabela = new DataTable();
                adapter.Fill(tabela);
                return tabela;
            }
        }

        /// <summary>
        /// Form1_Load uses the same test to choose the visible grid, so the grid returned here is
        /// always the one on screen.
        /// </summary>
        private DataGridView aktywnaTabelaZlecen()
        {
            if (Settings.Default.programWybrany == "SerwisGT")
            {
                return dgvSerwisGt;
            }
            return dgvOptyk;
        }

        /// <summary>
        /// Returns the current row's zl_id as text, or "0" when no row is current; every order menu
        /// handler treats "0" as "nothing selected".
        /// </summary>
        private string zaznaczoneZlecenie()
        {
            DataGridView aktywnaTabela = aktywnaTabelaZlecen();
            if (aktywnaTabela.CurrentRow == null)
            {
                return "0";
            }
            return aktywnaTabela.CurrentRow.Cells["zl_id"].Value.ToString();
        }

        /// <summary>
        /// Service orders opened between dtZlecOd and dtZlecDo (whole days), with the order filter; then the order
        /// zlId is made current ("0" leaves the first row).
        /// </summary>
        private void TabelaSerwisZlecenia(string zlId)
        {
            DataGridView aktywnaTabela = aktywnaTabelaZlecen();
            try
            {
                // @do is the day after dtZlecDo's date, and the upper bound is exclusive, so
                // orders opened at any time on the last day are included; with both pickers on one
                // day the range runs from that day's 00:00 up to the next day's 00:00.
                DataTable zlecenia = wczytajTabele(
                    "select zl_id, zl_nrpelny Numer, zl_dataOtwarcia [Data otwarcia], zl_dataZamkniecia [Data zamknięcia], kh_nazwa Klient, " +
                    "poj_nrrej + ' ' + poj_marka + ' ' + poj_model Pojazd, zl_wartoscNetto [Razem netto], zl_wartoscBrutto [Razem brutto] " +
                    "from nex_wyp_SerZlecenia left join nex_wyp__kontrahenci on kh_Id = zl_khid left join nex_wyp_pojazdy on poj_id = zl_pojid " +
                    "where zl_dataOtwarcia >= @od and zl_dataOtwarcia < @do order by zl_dataOtwarcia, zl_id",
                    new SqlParameter("@od", dtZlecOd.Value.Date), new SqlParameter("@do", dtZlecDo.Value.Date.AddDays(1)));
                // The filter is applied on the client after the query returns, so it narrows only
                // rows already within the date range; an empty string shows them all.
                zlecenia.DefaultView.RowFilter = filtrZlecen;
                aktywnaTabela.DataSource = zlecenia.DefaultView;
                // Every row is checked; with no match the grid keeps the current cell it got when
                // it was bound.
                foreach (DataGridViewRow r in aktywnaTabela.Rows)
                {
                    if (r.Cells["zl_id"].Value.ToString() == zlId)
                    {
                        // The Numer cell is used because DataBindingComplete hides zl_id, and
                        // WinForms refuses to make a cell in a hidden column current.
                        aktywnaTabela.CurrentCell = r.Cells["Numer"];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Zlecenia");
            }
        }

        /// <summary>
        /// The lists' columns once bound (a grid on a hidden tab binds when it is first shown): the key columns
        /// hidden, amounts with two decimals.
        /// </summary>
        private void tabela_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Names are compared in lower case, so the entries must be lower case; rez_nr is
            // hidden but is still read by the reservation print handler.
            List<string> ukryte = new List<string> { "zl_id", "rez_id", "rez_nr", "dok_id", "dok_typ", "dok_rodzaj" };
            foreach (DataGridViewColumn c in ((DataGridView)sender).Columns)
            {
                // Every column not in the list is made visible, including any that were hidden
                // before.
                c.Visible = !ukryte.Contains(c.Name.ToLower());
                // Decimal columns come from the SQL amount fields through the DataTable; "n2" uses
                // the current culture's separators, so 1234.5 shows as 1,234.50 under an English
                // culture.
                if (c.ValueType == typeof(decimal))
                {
                    c.DefaultCellStyle.Format = "n2";
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
        }

        private void btZlecSzukaj_Click(object sender, EventArgs e)
        {
            // Reloads with the current dates and filter and keeps the same order current when it
            // is still in the list.
            TabelaSerwisZlecenia(zaznaczoneZlecenie());
        }

        /// <summary>
        /// Reservations overlapping dtRezOd..dtRezDo (rez_start/rez_stop hold yyyyMMddHHmm), in the list and on
        /// the calendar, one row per vehicle.
        /// </summary>
        private void btSzukaj_Click(object sender, EventArgs e)
        {
            try
            {
                // A reservation is selected when it overlaps the range, starting on or before the
                // range end and stopping on or after its start. The fixed-width yyyyMMddHHmm text
                // compares in time order, and the "0000" and "2359" suffixes cover whole first and
                // last days.
                DataTable rezerwacje = wczytajTabele(
                    "select rez_id, rez_nr, rez_nrpelny Numer, rez_start Od, rez_stop Do, kh_nazwa Klient, " +
                    "poj_nrrej + ' ' + poj_marka + ' ' + poj_model Pojazd, rez_dozaplaty [Do zapłaty] " +
                    "from nex_wyp__rezerwacje left join nex_wyp_pojazdy on poj_id = rez_pojazd left join nex_wyp__kontrahenci on kh_Id = rez_platnikid " +
                    "where rez_start <= @do and rez_stop >= @od order by rez_start, rez_id",
                    new SqlParameter("@od", dtRezOd.Value.ToString("yyyyMMdd") + "0000"), new SqlParameter("@do", dtRezDo.Value.ToString("yyyyMMdd") + "2359"));
                dgvZleceniaLista.DataSource = rezerwacje;

                // A fresh model on each search replaces every appointment from the previous
                // search.
                CalendarModel model = new CalendarModel();
                // Owners are re-added in row order, which is sorted by start, so the vehicle of
                // the earliest reservation is the first calendar row.
                calendarView1.DisplayedOwners.Clear();
                foreach (DataRow r in rezerwacje.Rows)
                {
                    string pojazd = r["Pojazd"].ToString();
                    if (!calendarView1.DisplayedOwners.Contains(pojazd))
                    {
                        calendarView1.DisplayedOwners.Add(pojazd);
                    }
                    // ParseExact throws on any value that is not exactly twelve digits in this
                    // pattern, which ends the whole load in the message box. Tag keeps rez_id so
                    // an appointment can be traced back to its row.
                    model.Appointments.Add(new Appointment
                    {
                        StartTime = DateTime.ParseExact(r["Od"].ToString(), "yyyyMMddHHmm", CultureInfo.InvariantCulture),
                        EndTime = DateTime.ParseExact(r["Do"].ToString(), "yyyyMMddHHmm", CultureInfo.InvariantCulture),
                        Subject = r["Numer"] + " " + r["Klient"],
                        OwnerKey = pojazd,
                        Tag = r["rez_id"]
                    });
                }
                calendarView1.TimeLineViewEndDate = dtRezDo.Value.Date;
                calendarView1.TimeLineViewStartDate = dtRezOd.Value.Date;
                calendarView1.CalendarModel = model;
                // Selects the first vehicle row, or -1 when the search found no reservations.
                calendarView1.SelectedOwnerIndex = calendarView1.DisplayedOwners.Count > 0 ? 0 : -1;
                // Three vehicle rows make one page of the scroll bar.
                scrollBarCalendarz(3, "btSzukaj_Click");
                szczegolyRezerwacja();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Rezerwacje");
            }
        }

        /// <summary>
        /// Shows the items of the current reservation under the list while the rental tab is open.
        /// </summary>
        private void szczegolyRezerwacja()
        {
            // Off the rental tab no query runs, and the items grid keeps what it last showed.
            if (tabZlecenia.SelectedTab != tabPageWypozyczalnia)
            {
                return;
            }
            // With no current reservation the items query still runs, using "0".
            string rezId = "0";
            if (dgvZleceniaLista.CurrentRow != null)
            {
                rezId = dgvZleceniaLista.CurrentRow.Cells["rez_id"].Value.ToString();
            }
            dgvRezerwacjaPozycje.DataSource = wczytajTabele(
                "select rezp_lp Lp, rezp_Nazwa Nazwa, rezp_ilosc Ilość, rezp_czas Czas, rezp_cenaBruttoPo [Cena brutto] " +
                "from nex_wyp__rezerwacjePozycje where rezp_rezid = @rezId order by rezp_lp",
                new SqlParameter("@rezId", rezId));
        }

        /// <summary>
        /// Turns the cells picked with the mouse into whole selected rows and shows how many rows are selected.
        /// </summary>
        private void multiselectRow(DataGridView tabela)
        {
            // Every row that contains at least one selected cell becomes a selected row.
            foreach (DataGridViewCell c in tabela.SelectedCells)
            {
                tabela.Rows[c.RowIndex].Selected = true;
            }
            laZaznaczone.Text = "Zaznaczone: " + tabela.SelectedRows.Count;
            // Any exception from reloading the items is swallowed, so the row selection and the
            // count stay updated even if that query fails.
            try
            {
                szczegolyRezerwacja();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the scroll bar beside the calendar in step with the calendar's vehicle rows: one step per row,
        /// wierszy rows per page, the thumb at the selected row. zrodlo names the caller.
        /// </summary>
        private void scrollBarCalendarz(int wierszy, string zrodlo)
        {
            // Index of the last vehicle row, or 0 when there are no vehicles.
            int ostatni = Math.Max(0, calendarView1.DisplayedOwners.Count - 1);
            // A scroll bar's highest reachable value is Maximum − LargeChange + 1, so this lets
            // the thumb reach the last row. For 10 vehicles and 3 rows: ostatni 9, Maximum 11, and
            // the top value is 11 − 3 + 1 = 9.
            vsbKalendarz.Maximum = ostatni + wierszy - 1;
            vsbKalendarz.LargeChange = wierszy;
            // Clamped to 0..ostatni, so a SelectedOwnerIndex of -1 puts the thumb at 0.
            vsbKalendarz.Value = Math.Min(ostatni, Math.Max(0, calendarView1.SelectedOwnerIndex));
        }

        private void vsbKalendarz_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps the index within the vehicle rows; with no vehicles this gives -1.
            calendarView1.SelectedOwnerIndex = Math.Min(e.NewValue, calendarView1.DisplayedOwners.Count - 1);
        }

        /// <summary>
        /// Sales documents (invoices, margin invoices, receipts, other sales, invoices to receipts) issued between
        /// dtSprzedazOd and dtSprzedazDo.
        /// </summary>
        private void btSprzedazSzukaj_Click(object sender, EventArgs e)
        {
            try
            {
                // The five type codes are the sales kinds listed in the print handler. The same
                // exclusive next-day upper bound as the order list covers all of the last day.
                DataTable dokumenty = wczytajTabele(
                    "select dok_id, dok_typ, dok_rodzaj, dok_mnem Typ, dok_nrpelny Numer, dok_dataWystawienia [Data wystawienia], kh_nazwa Klient, " +
                    "dok_wartoscNetto [Razem netto], dok_wartoscBrutto [Razem brutto], dok_NumerKSeF [Numer KSeF] " +
                    "from nex_wyp_dokumenty left join nex_wyp__kontrahenci on kh_Id = dok_khid " +
                    "where dok_typ in (10, 14, 15, 19, 2015) and dok_dataWystawienia >= @od and dok_dataWystawienia < @do order by dok_dataWystawienia, dok_id",
                    new SqlParameter("@od", dtSprzedazOd.Value.Date), new SqlParameter("@do", dtSprzedazDo.Value.Date.AddDays(1)));
                dgvSprzedazFV.DataSource = dokumenty;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Sprzedaż");
            }
        }

        private void noweZlecenieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The editor gets id "0". The list reloads only when the editor returns OK, and the
            // order then named by zl_id becomes current.
            if (zlecenieClass.zleceniePopraw("0", true, false, false, false) == DialogResult.OK)
            {
                TabelaSerwisZlecenia(zlecenieClass.zl_id);
            }
        }

        private void poprawZlecenieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (zaznaczoneZlecenie() == "0")
            {
                pokazZaznaczZlecenie();
                return;
            }
            // The dialog result is ignored, so the list reloads after any close of the editor.
            zlecenieClass.zleceniePopraw(zaznaczoneZlecenie(), false, false, false, false);
            TabelaSerwisZlecenia(zlecenieClass.zl_id);
        }

        private void powielZlecenieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (zaznaczoneZlecenie() == "0")
            {
                pokazZaznaczZlecenie();
                return;
            }
            // Same order id as editing but with other flags; the list reloads only on OK, making
            // zl_id's order current.
            if (zlecenieClass.zleceniePopraw(zaznaczoneZlecenie(), true, false, false, true) == DialogResult.OK)
            {
                TabelaSerwisZlecenia(zlecenieClass.zl_id);
            }
        }

        private void czasPracyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (zaznaczoneZlecenie() == "0")
            {
                pokazZaznaczZlecenie();
                return;
            }
            // Modal working-time window for the selected order; the order list is not reloaded
            // afterwards.
            new zlecenieCzasPracy { id = zaznaczoneZlecenie() }.ShowDialog();
        }

        // The contracts list in edit mode: a double click opens the contract's reservation.
        private void umowyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Umowy { tryb = "umowy", Size = Settings.Default.OknoUmowy }.Show();
        }

        // The product and service list; its options window opens for the selected product.
        private void towaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Towary().Show();
        }

        // A new client, and the client of the selected order edited, in the client window.
        private void nowyKlientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new klientAdd().ShowDialog();
        }

        private void poprawKlientaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (zaznaczoneZlecenie() == "0")
            {
                pokazZaznaczZlecenie();
                return;
            }
            // The selected order's client id is read from the order table, and its first row,
            // first column is passed on as khid.
            DataTable klient = wczytajTabele("select zl_khid from nex_wyp_SerZlecenia where zl_id=@id", new SqlParameter("@id", zaznaczoneZlecenie()));
            new klientAdd { edycja = true, khid = klient.Rows[0][0].ToString() }.ShowDialog();
            // Reloads the list so client changes show, keeping the same order current.
            TabelaSerwisZlecenia(zaznaczoneZlecenie());
        }

        private void filtrZlecenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The filter window receives the active grid.
            autoFiltrNex filtr = new autoFiltrNex { zDgv = aktywnaTabelaZlecen() };
            if (filtr.ShowDialog() == DialogResult.OK)
            {
                // The where text is kept and applied as the RowFilter on every later reload until
                // another filter replaces it; cancelling keeps the old filter.
                filtrZlecen = filtr.where;
                TabelaSerwisZlecenia(zaznaczoneZlecenie());
            }
        }

        private void pokazZaznaczZlecenie()
        {
            toolTip11.ToolTipTitle = "Zaznacz zlecenie";
            toolTip11.ToolTipIcon = ToolTipIcon.Warning;
            // The warning appears 50 pixels right of and below label11 and hides after 3000 ms.
            toolTip11.Show("\r\nProszę zaznaczyć zlecenie", label11, 50, 50, 3000);
        }

        private void drukujZlecenieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (zaznaczoneZlecenie() == "0")
            {
                pokazZaznaczZlecenie();
                return;
            }
            Drukuj wydruk = new Drukuj();
            // The service layout is the default; Optyk and Produkcja replace it, and any other
            // program keeps it.
            wydruk.rodzajWydruku = "Zlecenie serwisowe - klient";
            if (Settings.Default.programWybrany == "Optyk")
            {
                wydruk.rodzajWydruku = "Zlecenie optyk - klient";
            }
            if (Settings.Default.programWybrany == "Produkcja")
            {
                wydruk.rodzajWydruku = "Zlecenie produkcja - klient";
            }
            wydruk.id = zaznaczoneZlecenie();
            wydruk.ShowDialog();
        }

        private void drukujRezerwacjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvZleceniaLista.CurrentRow == null)
            {
                toolTip11.ToolTipTitle = "Zaznacz rezerwację";
                toolTip11.ToolTipIcon = ToolTipIcon.Warning;
                toolTip11.Show("\r\nProszę zaznaczyć rezerwację", label1, 50, 50, 3000);
                return;
            }
            // The print window reads the reservation's header by rez_nr.
            Drukuj wydruk = new Drukuj();
            wydruk.rodzajWydruku = "Rezerwacja";
            wydruk.id = dgvZleceniaLista.CurrentRow.Cells["rez_nr"].Value.ToString();
            wydruk.ShowDialog();
        }

        private void drukujDokumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvSprzedazFV.CurrentRow == null)
            {
                toolTip11.ToolTipTitle = "Zaznacz dokument";
                toolTip11.ToolTipIcon = ToolTipIcon.Warning;
                toolTip11.Show("\r\nProszę zaznaczyć dokument", label28, 50, 50, 3000);
                return;
            }
            // dok_typ: 10 invoice, 14 margin invoice, 15 receipt, 19 other sale, 2015 invoice to a receipt;
            // dok_rodzaj -1 is a correction.
            Dictionary<string, string> rodzaje = new Dictionary<string, string>
            {
                { "10", "Sprzedaż - Faktura VAT" }, { "10-1", "Sprzedaż - Korekta Faktura VAT" },
                { "14", "Sprzedaż - Faktura VAT Marża" }, { "14-1", "Sprzedaż - Faktura VAT Marża" },
                { "15", "Sprzedaż - Paragon" }, { "15-1", "Sprzedaż - Korekta Paragon" },
                { "19", "Sprzedaż - Sprzedaż inna" }, { "19-1", "Sprzedaż - Korekta Sprzedaż inna" },
                { "2015", "Sprzedaż - Faktura VAT do paragonu" }, { "2015-1", "Sprzedaż - Korekta Faktura VAT do paragonu" }
            };
            // The key is dok_typ plus "-1" for a correction; for example, type 15 with dok_rodzaj
            // -1 gives "15-1", the correction receipt.
            string typ = dgvSprzedazFV.CurrentRow.Cells["dok_typ"].Value.ToString();
            if (dgvSprzedazFV.CurrentRow.Cells["dok_rodzaj"].Value.ToString() == "-1")
            {
                typ += "-1";
            }
            Drukuj wydruk = new Drukuj();
            // The indexer throws for any type outside the ten keys; the sales query returns only
            // the five listed types.
            wydruk.rodzajWydruku = rodzaje[typ];
            wydruk.id = dgvSprzedazFV.CurrentRow.Cells["dok_id"].Value.ToString();
            wydruk.ShowDialog();
        }

        private void dokumentZakupuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new purchase invoice (dok_typ 1010, FZ): lines are read from a supplier's file or a KSeF e-invoice.
            fv dokument = new fv { polacz = Settings.Default.connectString, dok_id = "0", dok_rodzaj = "1", typMnemonik = "FZ" };
            // Modal, and the sales list is not reloaded when the window closes.
            dokument.ShowDialog();
        }
    }
}
