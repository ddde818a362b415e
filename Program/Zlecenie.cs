/*
 * Edits one service order and its line items against SQL Server, as a form built entirely in code.
 * Load fills the lookup combos, then either starts a blank order, reads an existing one for
 * editing (placing a lock row first), or reads one and turns it into an unsaved copy, and finally
 * binds the items table to the grid. Cell edits recompute each item's prices and the order totals,
 * which live in shared fields until save. Saving inserts or updates the header with those totals,
 * then deletes and reinserts every item row. Closing stores the window size and removes the lock
 * only if this form placed it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Zlecenie serwisowe: dodawanie, poprawianie i powielanie wiersza nex_wyp_SerZlecenia razem z
    /// pozycjami nex_wyp_SerZleceniaPozycje. Otwiera je classZlecenieEdytuj.zleceniePopraw, które ustawia
    /// dodawanie, powiel i zl_id, a po zamknięciu czyta zl_id i DialogResult (OK = zapisano).
    /// </summary>
    public class Zlecenie : Form
    {
        /// <summary>
        /// Mode flags set by the caller before showing: dodawanie without powiel starts a blank
        /// order, powiel copies the order in zl_id into a new one, and neither means editing zl_id
        /// in place.
        /// </summary>
        public bool dodawanie;
        public bool powiel;
        /// <summary>
        /// Kept as a string and converted with Convert.ToInt64 wherever it becomes a SQL parameter;
        /// "0" marks an order not yet saved, which pcAddKalendarz_Click refuses.
        /// </summary>
        public string zl_id = "0";
        public Button btZapisz;
        public GroupBox gbMenadzer;
        public PictureBox pcAddKalendarz;

        /// <summary>
        /// Every query in the form opens its own connection from this string.
        /// </summary>
        string polacz = Properties.Settings.Default.connectString;
        classZlecenieEdytuj zlecenieClass = new classZlecenieEdytuj();
        /// <summary>
        /// Machine name plus user name with apostrophes stripped; Zlecenie_FormClosed uses it to
        /// match the lock row to delete.
        /// </summary>
        string nazwakomputera = (SystemInformation.ComputerName + SystemInformation.UserName).Replace("'", "");
        /// <summary>
        /// Set only after czyEdytowanyDokumentZlecenie reports no conflict in Load, so the unlock
        /// in Zlecenie_FormClosed runs only for a lock this form took.
        /// </summary>
        bool zablokowane = false;
        /// <summary>
        /// Item rows bound to dgvPozycje; null until Load reaches the items query, which is why the
        /// add-item handler checks it.
        /// </summary>
        DataTable pozycje;

        TextBox textNumer, textTelefon, textEmail, textZgloszenie, textOpisSerwisu, textUwagi, textHandlowiec, textUwagiUkryte;
        DateTimePicker dtOtwarcia, dtZamkniecia;
        ComboBox cbKlient, cbPojazd, cbStatus, cbRodzaj, cbOdebral, cbMechanik;
        DataGridView dgvPozycje;
        Label lbRazem;
        Button btAnuluj, btDodajPozycje, btUsunPozycje;

        public Zlecenie()
        {
            Text = "Zlecenie serwisowe";
            StartPosition = FormStartPosition.CenterParent;
            MinimumSize = new Size(1000, 640);
            ClientSize = new Size(984, 601);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            BackColor = Color.FromArgb(217, 231, 247);

            // dtZamkniecia starts unchecked so that an unset closing date is saved as NULL;
            // wczytaj checks it only when the stored date is present.
            textNumer = new TextBox { ReadOnly = true };
            dtOtwarcia = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" };
            dtZamkniecia = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", ShowCheckBox = true, Checked = false };
            cbKlient = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cbPojazd = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cbStatus = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cbRodzaj = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            // Unlike the other combos this one is editable, so a name not in the client's employee
            // list can still be typed and saved.
            cbOdebral = new ComboBox();
            textTelefon = new TextBox();
            textEmail = new TextBox();
            textZgloszenie = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
            textOpisSerwisu = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
            textUwagi = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };

            // Each row of fields sits 28 px below the last; tracing the additions, y reaches 188
            // before the notes box, the manager group sits at 184, and y ends at 290 where the
            // grid starts.
            int y = 12;
            dodajPole("Numer:", textNumer, 12, y, 290); dodajPole("Otwarcie:", dtOtwarcia, 410, y, 160); dodajPole("Zamknięcie:", dtZamkniecia, 680, y, 190);
            y += 28;
            dodajPole("Klient:", cbKlient, 12, y, 290); dodajPole("Telefon:", textTelefon, 410, y, 160); dodajPole("E-mail:", textEmail, 680, y, 190);
            y += 28;
            // The vehicle caption changes with the programWybranyPrzeznaczenie setting; the combo
            // and the saved column stay the same.
            dodajPole(Properties.Settings.Default.programWybranyPrzeznaczenie == "Samochody" ? "Pojazd:" : "Urządzenie:", cbPojazd, 12, y, 290); dodajPole("Status:", cbStatus, 410, y, 160); dodajPole("Rodzaj:", cbRodzaj, 680, y, 190);
            y += 28;
            dodajPole("Odebrał:", cbOdebral, 12, y, 290);
            y += 30;
            dodajPole("Zgłoszenie:", textZgloszenie, 12, y, 290, 56); dodajPole("Opis serwisu:", textOpisSerwisu, 410, y, 460, 56);
            y += 62;
            dodajPole("Uwagi:", textUwagi, 12, y, 290, 92);

            gbMenadzer = new GroupBox { Text = "Menadżer", Location = new Point(410, y - 4), Size = new Size(555, 100) };
            cbMechanik = new ComboBox { Location = new Point(95, 18), Width = 450 };
            textHandlowiec = new TextBox { Location = new Point(95, 44), Width = 450 };
            textUwagiUkryte = new TextBox { Location = new Point(95, 70), Width = 450 };
            gbMenadzer.Controls.Add(new Label { Text = "Mechanik:", Location = new Point(6, 21), AutoSize = true });
            gbMenadzer.Controls.Add(new Label { Text = "Handlowiec:", Location = new Point(6, 47), AutoSize = true });
            gbMenadzer.Controls.Add(new Label { Text = "Uwagi ukryte:", Location = new Point(6, 73), AutoSize = true });
            gbMenadzer.Controls.AddRange(new Control[] { cbMechanik, textHandlowiec, textUwagiUkryte });
            Controls.Add(gbMenadzer);
            y += 102;

            // Height 601 - 290 - 48 = 263 px fills the space down to the button row; the four-way
            // anchor then lets it grow with the form.
            dgvPozycje = new DataGridView
            {
                Location = new Point(12, y),
                Size = new Size(960, 601 - y - 48),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = true,
                BackgroundColor = Color.White
            };
            // Przeliczenie po zatwierdzeniu komórki (BeginInvoke: wiersz jest już zapisany w pozycje).
            dgvPozycje.CellEndEdit += (s, e) => BeginInvoke((MethodInvoker)przeliczWszystko);
            // Removing a row does not change other rows' values, so only the sums are recomputed,
            // and they skip deleted rows.
            dgvPozycje.UserDeletedRow += (s, e) => przeliczSumy();
            // Invalid input (for example text in a numeric column) is rejected without an
            // exception or the grid's default error dialog.
            dgvPozycje.DataError += (s, e) => { e.ThrowException = false; };
            Controls.Add(dgvPozycje);

            // All bottom controls are placed from the 601 px client height and anchored to the
            // bottom so they follow resizing.
            lbRazem = new Label { Location = new Point(12, 601 - 36), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold) };
            pcAddKalendarz = new PictureBox { Location = new Point(700, 601 - 40), Size = new Size(32, 32), BorderStyle = BorderStyle.FixedSingle, Image = new Bitmap(32, 32), Cursor = Cursors.Hand, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            new ToolTip().SetToolTip(pcAddKalendarz, "Dodaj zlecenie do kalendarza");
            pcAddKalendarz.Click += pcAddKalendarz_Click;
            btZapisz = new Button { Text = "Zapisz", Location = new Point(750, 601 - 40), Size = new Size(110, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btZapisz.Click += btZapisz_Click;
            btAnuluj = new Button { Text = "Anuluj", Location = new Point(870, 601 - 40), Size = new Size(100, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            btDodajPozycje = new Button { Text = "Dodaj pozycję", Location = new Point(480, 601 - 40), Size = new Size(100, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // NewRow applies the column defaults set in Load (kind "J", quantity 1, VAT 1.23,
            // discount 0); focus then moves to the name cell because rows with a blank name are
            // dropped on save.
            btDodajPozycje.Click += (s, e) => { if (pozycje != null) { pozycje.Rows.Add(pozycje.NewRow()); dgvPozycje.CurrentCell = dgvPozycje.Rows[dgvPozycje.Rows.Count - 1].Cells["zlp_nazwa"]; } };
            btUsunPozycje = new Button { Text = "Usuń pozycję", Location = new Point(590, 601 - 40), Size = new Size(100, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // Removing a row from the bound grid either marks its DataRow Deleted or detaches it;
            // all loops over pozycje skip such rows.
            btUsunPozycje.Click += (s, e) => { if (dgvPozycje.CurrentRow != null) { dgvPozycje.Rows.Remove(dgvPozycje.CurrentRow); przeliczSumy(); } };
            Controls.AddRange(new Control[] { lbRazem, btDodajPozycje, btUsunPozycje, pcAddKalendarz, btZapisz, btAnuluj });
            CancelButton = btAnuluj;

            cbKlient.SelectionChangeCommitted += cbKlient_SelectionChangeCommitted;
            Load += Zlecenie_Load;
            FormClosing += Zlecenie_FormClosing;
            FormClosed += Zlecenie_FormClosed;
        }

        /// <summary>
        /// Places a caption at (x, y+3) and the field 95 px to its right, so all captions share a
        /// fixed column; a height of 0 keeps the control's default height.
        /// </summary>
        private void dodajPole(string opis, Control pole, int x, int y, int szerokosc, int wysokosc = 0)
        {
            Controls.Add(new Label { Text = opis, Location = new Point(x, y + 3), AutoSize = true });
            pole.Location = new Point(x + 95, y);
            pole.Width = szerokosc;
            if (wysokosc > 0) { pole.Height = wysokosc; }
            Controls.Add(pole);
        }

        /// <summary>
        /// Runs one SELECT with at most one parameter and returns the filled table; a null value is
        /// sent as DBNull, and the adapter opens and closes the connection itself.
        /// </summary>
        private DataTable tabela(string sql, string parametr = null, object wartosc = null)
        {
            SqlDataAdapter da = new SqlDataAdapter(sql, polacz);
            if (parametr != null) { da.SelectCommand.Parameters.AddWithValue(parametr, wartosc ?? DBNull.Value); }
            DataTable dt = new DataTable();
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Binds a combo to a lookup table; every table passed here aliases its key as id and its
        /// caption as nazwa.
        /// </summary>
        private void wypelnij(ComboBox cb, DataTable dt)
        {
            cb.DisplayMember = "nazwa";
            cb.ValueMember = "id";
            cb.DataSource = dt;
        }

        /// <summary>
        /// Selects the item whose id equals the given id by comparing both as decimals, so an int
        /// key and a long key with value 5 still match; a DBNull id or no match leaves the
        /// selection unchanged.
        /// </summary>
        private void ustaw(ComboBox cb, object id)
        {
            foreach (DataRowView w in cb.Items)
            {
                if (w["id"] != DBNull.Value && id != DBNull.Value && liczba(w["id"]) == liczba(id))
                {
                    cb.SelectedItem = w;
                    return;
                }
            }
        }

        /// <summary>
        /// Fills the lookups used by the form; a failure here is reported by Zlecenie_Load, which
        /// continues with whatever combos were filled.
        /// </summary>
        private void filtry()
        {
            string klienci = "select kh_id id, kh_nazwa nazwa, kh_telefon telefon, kh_email email from nex_wyp__kontrahenci order by kh_nazwa";
            // Outside the standalone mode clients come from kh__kontrahent with their type 1
            // address, and that source supplies no e-mail, so an empty one is selected.
            if (Properties.Settings.Default.programWspolpraca != "Tryb samodzielny ValraNex")
            {
                klienci = "select kh_id id, adr_Nazwa nazwa, adr_Telefon telefon, '' email from kh__kontrahent inner join adr__Ewid on adr_IdObiektu=kh_id where adr_TypAdresu=1 order by adr_Nazwa";
            }
            wypelnij(cbKlient, tabela(klienci));
            // Leaves no client chosen, so btZapisz_Click refuses to save until the user picks one.
            cbKlient.SelectedIndex = -1;
            // The leading row with id 0 and an empty caption gives a "no vehicle" choice, and 0 is
            // what gets saved for it.
            wypelnij(cbPojazd, tabela("select 0 id, '' nazwa union all select poj_id, isnull(poj_nrrej,'')+' '+isnull(poj_marka,'')+' '+isnull(poj_model,'') from nex_wyp_pojazdy order by nazwa"));
            wypelnij(cbStatus, tabela("select zlecs_id id, zlecs_symbol nazwa from nex_wyp__sl_zlecStatus order by zlecs_id"));
            wypelnij(cbRodzaj, tabela("select zlecr_id id, zlecr_symbol nazwa from nex_wyp__sl_zlecRodzaj order by zlecr_id"));
            // Mechanics are limited to the branch given by ProgramSymbolZlec and are added as
            // plain strings, so cbMechanik stores and saves free text, not an id.
            DataTable mechanicy = tabela("select rezm_id id, LTRIM(rezm_nazwisko)+' '+LTRIM(rezm_imie) nazwa from nex_wyp__sl_mechnik where rezm_oddzial=@oddzial order by nazwa", "@oddzial", Properties.Settings.Default.ProgramSymbolZlec);
            foreach (DataRow r in mechanicy.Rows) { cbMechanik.Items.Add(r["nazwa"].ToString()); }
        }

        private void Zlecenie_Load(object sender, EventArgs e)
        {
            try
            {
                filtry();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd wczytywania słowników\r\n" + ex.Message);
            }

            // Powielanie (powiel, z dodawaniem lub bez) wczytuje zlecenie zl_id i zapisuje je jako nowe.
            if (dodawanie && !powiel)
            {
                zl_id = "0";
                textNumer.Text = "(nowe)";
                textHandlowiec.Text = Properties.Settings.Default.programUzytkownikNazwiskoImie;
            }
            else
            {
                // Poprawianie blokuje zlecenie w nex_wyp_zdok (drugi użytkownik dostaje komunikat); podgląd i powielanie nie.
                if (!powiel && btZapisz.Enabled)
                {
                    if (zlecenieClass.czyEdytowanyDokumentZlecenie(zl_id, Properties.Settings.Default.programWybrany, true))
                    {
                        // BeginInvoke defers setting DialogResult until Load has finished, which
                        // closes the form with Cancel; the return skips reading the order and
                        // building the grid.
                        BeginInvoke((MethodInvoker)delegate { DialogResult = DialogResult.Cancel; });
                        return;
                    }
                    zablokowane = true;
                }
                // Both editing and copying read the stored header; in copy mode the number and
                // dates are overwritten below.
                wczytaj();
            }

            // In blank-order mode the query asks for items of order 0, which still gives the
            // DataTable the full column set of select * for new rows.
            pozycje = tabela("select * from nex_wyp_SerZleceniaPozycje where zlp_zlid=@zl_id order by zlp_lp", "@zl_id", dodawanie && !powiel ? "0" : zl_id);
            if (powiel)
            {
                // Clearing the ids makes the save treat copied items as new, giving them fresh ids
                // instead of the source order's ones.
                foreach (DataRow r in pozycje.Rows) { r["zlp_id"] = DBNull.Value; }
                zl_id = "0";
                textNumer.Text = "(kopia)";
                dtOtwarcia.Value = DateTime.Now;
                dtZamkniecia.Checked = false;
            }
            pozycje.Columns["zlp_rodzaj"].DefaultValue = "J";
            pozycje.Columns["zlp_ilosc"].DefaultValue = 1;
            pozycje.Columns["zlp_vat"].DefaultValue = 1.23m;
            pozycje.Columns["zlp_rabat"].DefaultValue = 0;
            dgvPozycje.AutoGenerateColumns = false;
            // Each entry is column name, header, width and display format; a width of "0" makes
            // that column fill the remaining space with a 150 px minimum, and columns not listed
            // stay in the table but are not shown.
            string[,] widoczne = { { "zlp_lp", "Lp", "40", "" }, { "zlp_nazwa", "Nazwa", "0", "" }, { "zlp_ilosc", "Ilość", "60", "0.###" }, { "zlp_cenaBrutto", "Cena brutto", "80", "n2" }, { "zlp_rabat", "Rabat %", "60", "n2" }, { "zlp_vat", "VAT (np. 1,23)", "70", "0.00" }, { "zlp_cenaBruttoPo", "Cena po rabacie", "80", "n2" }, { "zlp_wartoscNetto", "Wartość netto", "80", "n2" }, { "zlp_wartoscBrutto", "Wartość brutto", "80", "n2" }, { "zlp_mechanik", "Mechanik", "100", "" }, { "zlp_opis", "Opis", "120", "" } };
            for (int i = 0; i < widoczne.GetLength(0); i++)
            {
                DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn { DataPropertyName = widoczne[i, 0], Name = widoczne[i, 0], HeaderText = widoczne[i, 1] };
                if (widoczne[i, 2] == "0") { c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; c.MinimumWidth = 150; } else { c.Width = Convert.ToInt32(widoczne[i, 2]); }
                c.DefaultCellStyle.Format = widoczne[i, 3];
                // These three are computed by przeliczPozycje, so the user cannot type into them.
                c.ReadOnly = widoczne[i, 0] == "zlp_cenaBruttoPo" || widoczne[i, 0] == "zlp_wartoscNetto" || widoczne[i, 0] == "zlp_wartoscBrutto";
                dgvPozycje.Columns.Add(c);
            }
            dgvPozycje.DataSource = pozycje;
            // Shows the totals of the loaded items without recomputing the stored per-item values.
            przeliczSumy();
        }

        /// <summary>
        /// Copies the header columns of order zl_id into the controls; if no row exists the
        /// controls keep their defaults.
        /// </summary>
        private void wczytaj()
        {
            DataTable dt = tabela("select * from nex_wyp_SerZlecenia where zl_id=@zl_id", "@zl_id", zl_id);
            if (dt.Rows.Count == 0)
            {
                return;
            }
            DataRow r = dt.Rows[0];
            textNumer.Text = r["zl_nrpelny"].ToString();
            if (r["zl_dataOtwarcia"] != DBNull.Value) { dtOtwarcia.Value = Convert.ToDateTime(r["zl_dataOtwarcia"]); }
            // The checkbox state mirrors whether a closing date is stored, and the value is only
            // set when one is.
            dtZamkniecia.Checked = r["zl_dataZamkniecia"] != DBNull.Value;
            if (dtZamkniecia.Checked) { dtZamkniecia.Value = Convert.ToDateTime(r["zl_dataZamkniecia"]); }
            ustaw(cbKlient, r["zl_khid"]);
            ustaw(cbPojazd, r["zl_pojid"]);
            ustaw(cbStatus, r["zl_status"]);
            ustaw(cbRodzaj, r["zl_rodzaj"]);
            // The list of the client's employees for cbOdebral is loaded before its text is set,
            // and the stored text is shown even when it is not on that list.
            if (zlecenieClass.wczytajPracownicyTabela(r["zl_khid"].ToString(), false))
            {
                foreach (DataRow p in zlecenieClass.pracownicyTabela.Rows) { cbOdebral.Items.Add(p["nazwa"].ToString()); }
            }
            cbOdebral.Text = r["zl_odebral"].ToString();
            textTelefon.Text = r["zl_telefon"].ToString();
            textEmail.Text = r["zl_email"].ToString();
            textZgloszenie.Text = r["zl_zgloszenieklienta"].ToString();
            textOpisSerwisu.Text = r["zl_opisserwisu"].ToString();
            textUwagi.Text = r["zl_uwagi"].ToString();
            cbMechanik.Text = r["zl_mechanik"].ToString();
            textHandlowiec.Text = r["zl_handlowiec"].ToString();
            textUwagiUkryte.Text = r["zl_uwagiukryte"].ToString();
        }

        /// <summary>
        /// SelectionChangeCommitted is raised only by a user's choice, not by ustaw in wczytaj, so
        /// loading an order keeps its saved phone and e-mail while a new pick overwrites them from
        /// the client row.
        /// </summary>
        private void cbKlient_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DataRowView kh = cbKlient.SelectedItem as DataRowView;
            if (kh == null)
            {
                return;
            }
            textTelefon.Text = kh["telefon"].ToString();
            textEmail.Text = kh["email"].ToString();
            // The employee list is cleared first so names from a previously chosen client do not
            // remain.
            cbOdebral.Items.Clear();
            if (zlecenieClass.wczytajPracownicyTabela(kh["id"].ToString(), false))
            {
                foreach (DataRow p in zlecenieClass.pracownicyTabela.Rows) { cbOdebral.Items.Add(p["nazwa"].ToString()); }
            }
            zlecenieClass.rodoKomunikat(kh["id"].ToString());
        }

        /// <summary>
        /// Turns any cell value into a decimal, returning 0 for null, DBNull, an empty string or
        /// anything not convertible, so the price arithmetic never throws on blank cells.
        /// </summary>
        private static decimal liczba(object wartosc)
        {
            try
            {
                return Convert.ToDecimal(wartosc);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Deleted rows are skipped because reading their fields throws.
        /// </summary>
        private void przeliczWszystko()
        {
            foreach (DataRow r in pozycje.Rows) { if (r.RowState != DataRowState.Deleted) { przeliczPozycje(r); } }
            przeliczSumy();
        }

        /// <summary>
        /// VAT is a multiplier, not a percent: with gross price 123, discount 10, quantity 2 and
        /// VAT 1.23 this gives net price 100.00, discounted gross 110.70, discounted net 90.00,
        /// gross value 221.40 and net value 180.00.
        /// </summary>
        private void przeliczPozycje(DataRow r)
        {
            decimal vat = liczba(r["zlp_vat"]);
            // A VAT of zero, negative or unparseable falls back to 1, so net equals gross instead
            // of dividing by zero.
            if (vat <= 0) { vat = 1; }
            decimal brutto = liczba(r["zlp_cenaBrutto"]);
            decimal bruttoPo = Math.Round(brutto * (100 - liczba(r["zlp_rabat"])) / 100, 2);
            r["zlp_cenaNetto"] = Math.Round(brutto / vat, 2);
            r["zlp_cenaBruttoPo"] = bruttoPo;
            r["zlp_cenaNettoPo"] = Math.Round(bruttoPo / vat, 2);
            r["zlp_wartoscBrutto"] = Math.Round(bruttoPo * liczba(r["zlp_ilosc"]), 2);
            // Net value is derived from the already rounded gross value, not from quantity times
            // net price.
            r["zlp_wartoscNetto"] = Math.Round(liczba(r["zlp_wartoscBrutto"]) / vat, 2);
        }

        /// <summary>
        /// Totals written by przeliczSumy and read by btZapisz_Click, so the save relies on
        /// przeliczWszystko having run just before.
        /// </summary>
        decimal uslugiN, uslugiB, towaryN, towaryB, kosztN;

        private void przeliczSumy()
        {
            uslugiN = uslugiB = towaryN = towaryB = kosztN = 0;
            foreach (DataRow r in pozycje.Rows)
            {
                if (r.RowState == DataRowState.Deleted) { continue; }
                // Kinds J and U count as services and every other kind as goods; new rows default
                // to J. Cost is summed for all kinds.
                if (r["zlp_rodzaj"].ToString() == "J" || r["zlp_rodzaj"].ToString() == "U")
                {
                    uslugiN += liczba(r["zlp_wartoscNetto"]); uslugiB += liczba(r["zlp_wartoscBrutto"]);
                }
                else
                {
                    towaryN += liczba(r["zlp_wartoscNetto"]); towaryB += liczba(r["zlp_wartoscBrutto"]);
                }
                kosztN += liczba(r["zlp_kosztNetto"]);
            }
            // The label shows gross for services and goods separately, then overall net and gross.
            lbRazem.Text = "Usługi: " + uslugiB.ToString("n2") + "   Towary: " + towaryB.ToString("n2") + "   Razem netto: " + (uslugiN + towaryN).ToString("n2") + "   Razem brutto: " + (uslugiB + towaryB).ToString("n2");
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            if (cbKlient.SelectedValue == null)
            {
                MessageBox.Show("Wybierz klienta.", "Zlecenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Commits the cell being edited and the bound row into pozycje, so the recalculation
            // and the save see the latest typed value.
            dgvPozycje.EndEdit();
            BindingContext[pozycje].EndCurrentEdit();
            przeliczWszystko();

            SqlConnection cn = new SqlConnection(polacz);
            try
            {
                cn.Open();
                // A copy is saved exactly like a new order, with a new id and number.
                bool nowe = dodawanie || powiel;
                SqlCommand cmd = new SqlCommand("", cn);
                if (nowe)
                {
                    // The new id is the highest existing zl_id plus one; the order number restarts
                    // each year as the highest number among orders opened in the same year plus
                    // one.
                    cmd.CommandText = "select isnull(max(zl_id),0)+1 from nex_wyp_SerZlecenia";
                    zl_id = cmd.ExecuteScalar().ToString();
                    cmd.CommandText = "select isnull(max(zl_nr),0)+1 from nex_wyp_SerZlecenia where year(zl_dataOtwarcia)=@rok";
                    cmd.Parameters.AddWithValue("@rok", dtOtwarcia.Value.Year);
                    string nr = cmd.ExecuteScalar().ToString();
                    // For number 5 the full number becomes "ZL 5/" plus the opening year, with "/"
                    // and the ProgramSymbolZlec setting appended when that setting is not empty.
                    textNumer.Text = "ZL " + nr + "/" + dtOtwarcia.Value.Year + (Properties.Settings.Default.ProgramSymbolZlec != "" ? "/" + Properties.Settings.Default.ProgramSymbolZlec : "");
                    // Drops @rok so the shared command carries only the insert's parameters.
                    cmd.Parameters.Clear();
                    cmd.CommandText = @"insert into nex_wyp_SerZlecenia (zl_id, zl_nr, zl_nrpelny, zl_przeznaczenie, zl_doknrpelny, zl_dokid, zl_Rezerwacja, zl_dataOtwarcia, zl_dataZamkniecia, zl_khid, zl_pojid, zl_status, zl_rodzaj, zl_odebral, zl_telefon, zl_email, zl_zgloszenieklienta, zl_opisserwisu, zl_uwagi, zl_mechanik, zl_handlowiec, zl_uwagiukryte, zl_wartoscUslugiN, zl_wartoscUslugiB, zl_wartoscTowaryN, zl_wartoscTowaryB, zl_wartoscNetto, zl_wartoscBrutto, zl_wartoscKosztN)
values (@zl_id, @zl_nr, @zl_nrpelny, @zl_przeznaczenie, '', '', '', @zl_dataOtwarcia, @zl_dataZamkniecia, @zl_khid, @zl_pojid, @zl_status, @zl_rodzaj, @zl_odebral, @zl_telefon, @zl_email, @zl_zgloszenieklienta, @zl_opisserwisu, @zl_uwagi, @zl_mechanik, @zl_handlowiec, @zl_uwagiukryte, @zl_wartoscUslugiN, @zl_wartoscUslugiB, @zl_wartoscTowaryN, @zl_wartoscTowaryB, @zl_wartoscNetto, @zl_wartoscBrutto, @zl_wartoscKosztN)";
                    cmd.Parameters.AddWithValue("@zl_nr", Convert.ToInt32(nr));
                    cmd.Parameters.AddWithValue("@zl_nrpelny", textNumer.Text);
                    cmd.Parameters.AddWithValue("@zl_przeznaczenie", Properties.Settings.Default.programWybranyPrzeznaczenie ?? "");
                }
                else
                {
                    // An update leaves the id, number and full number untouched; only editable
                    // fields and totals change.
                    cmd.CommandText = @"update nex_wyp_SerZlecenia set zl_dataOtwarcia=@zl_dataOtwarcia, zl_dataZamkniecia=@zl_dataZamkniecia, zl_khid=@zl_khid, zl_pojid=@zl_pojid, zl_status=@zl_status, zl_rodzaj=@zl_rodzaj, zl_odebral=@zl_odebral, zl_telefon=@zl_telefon, zl_email=@zl_email, zl_zgloszenieklienta=@zl_zgloszenieklienta, zl_opisserwisu=@zl_opisserwisu, zl_uwagi=@zl_uwagi, zl_mechanik=@zl_mechanik, zl_handlowiec=@zl_handlowiec, zl_uwagiukryte=@zl_uwagiukryte,
 zl_wartoscUslugiN=@zl_wartoscUslugiN, zl_wartoscUslugiB=@zl_wartoscUslugiB, zl_wartoscTowaryN=@zl_wartoscTowaryN, zl_wartoscTowaryB=@zl_wartoscTowaryB, zl_wartoscNetto=@zl_wartoscNetto, zl_wartoscBrutto=@zl_wartoscBrutto, zl_wartoscKosztN=@zl_wartoscKosztN where zl_id=@zl_id";
                }
                // These parameters serve both the insert and the update, so they are added after
                // the branch.
                cmd.Parameters.AddWithValue("@zl_id", Convert.ToInt64(zl_id));
                cmd.Parameters.AddWithValue("@zl_dataOtwarcia", dtOtwarcia.Value);
                cmd.Parameters.AddWithValue("@zl_dataZamkniecia", dtZamkniecia.Checked ? (object)dtZamkniecia.Value : DBNull.Value);
                cmd.Parameters.AddWithValue("@zl_khid", Convert.ToInt64(cbKlient.SelectedValue));
                cmd.Parameters.AddWithValue("@zl_pojid", Convert.ToInt64(cbPojazd.SelectedValue ?? 0));
                cmd.Parameters.AddWithValue("@zl_status", Convert.ToInt64(cbStatus.SelectedValue ?? 0));
                cmd.Parameters.AddWithValue("@zl_rodzaj", Convert.ToInt64(cbRodzaj.SelectedValue ?? 0));
                cmd.Parameters.AddWithValue("@zl_odebral", cbOdebral.Text);
                cmd.Parameters.AddWithValue("@zl_telefon", textTelefon.Text);
                cmd.Parameters.AddWithValue("@zl_email", textEmail.Text);
                cmd.Parameters.AddWithValue("@zl_zgloszenieklienta", textZgloszenie.Text);
                cmd.Parameters.AddWithValue("@zl_opisserwisu", textOpisSerwisu.Text);
                cmd.Parameters.AddWithValue("@zl_uwagi", textUwagi.Text);
                cmd.Parameters.AddWithValue("@zl_mechanik", cbMechanik.Text);
                cmd.Parameters.AddWithValue("@zl_handlowiec", textHandlowiec.Text);
                cmd.Parameters.AddWithValue("@zl_uwagiukryte", textUwagiUkryte.Text);
                cmd.Parameters.AddWithValue("@zl_wartoscUslugiN", uslugiN);
                cmd.Parameters.AddWithValue("@zl_wartoscUslugiB", uslugiB);
                cmd.Parameters.AddWithValue("@zl_wartoscTowaryN", towaryN);
                cmd.Parameters.AddWithValue("@zl_wartoscTowaryB", towaryB);
                cmd.Parameters.AddWithValue("@zl_wartoscNetto", uslugiN + towaryN);
                cmd.Parameters.AddWithValue("@zl_wartoscBrutto", uslugiB + towaryB);
                cmd.Parameters.AddWithValue("@zl_wartoscKosztN", kosztN);
                cmd.ExecuteNonQuery();

                // Pozycje: usunięte i zmienione są zapisywane od nowa; zachowane zlp_id trzymają czasy akordowe (nex_wyp_MenCzasAkord).
                SqlCommand ostatnie = new SqlCommand("select isnull(max(zlp_id),0) from nex_wyp_SerZleceniaPozycje", cn);
                decimal noweId = liczba(ostatnie.ExecuteScalar());
                // All items of the order are removed and the current grid rows written back, so
                // removed rows disappear and edited rows are replaced.
                SqlCommand usun = new SqlCommand("delete from nex_wyp_SerZleceniaPozycje where zlp_zlid=@zl_id", cn);
                usun.Parameters.AddWithValue("@zl_id", Convert.ToInt64(zl_id));
                usun.ExecuteNonQuery();
                string wstawPozycje = @"insert into nex_wyp_SerZleceniaPozycje (zlp_id, zlp_zlid, zlp_twid, zlp_rodzaj, zlp_nazwa, zlp_opis, zlp_ilosc, zlp_cenaNetto, zlp_vat, zlp_cenaBrutto, zlp_rabat, zlp_cenaNettoPo, zlp_cenaBruttoPo, zlp_mechanik, zlp_opisNasz, zlp_opisUkryty, zlp_wartoscNetto, zlp_wartoscBrutto, zlp_kosztNetto, zlp_lp)
values (@zlp_id, @zlp_zlid, @zlp_twid, @zlp_rodzaj, @zlp_nazwa, @zlp_opis, @zlp_ilosc, @zlp_cenaNetto, @zlp_vat, @zlp_cenaBrutto, @zlp_rabat, @zlp_cenaNettoPo, @zlp_cenaBruttoPo, @zlp_mechanik, @zlp_opisNasz, @zlp_opisUkryty, @zlp_wartoscNetto, @zlp_wartoscBrutto, @zlp_kosztNetto, @zlp_lp)";
                int lp = 0;
                foreach (DataRow r in pozycje.Rows)
                {
                    // Deleted rows and rows with a blank name are not written, and lp counts only
                    // the written ones, so positions are renumbered from 1 without gaps.
                    if (r.RowState == DataRowState.Deleted || r["zlp_nazwa"].ToString().Trim() == "")
                    {
                        continue;
                    }
                    lp++;
                    SqlCommand poz = new SqlCommand(wstawPozycje, cn);
                    // Rows loaded from the database keep their id; new and copied rows take the
                    // next id after noweId, and the id is written back into the row.
                    if (r["zlp_id"] == DBNull.Value)
                    {
                        r["zlp_id"] = ++noweId;
                    }
                    poz.Parameters.AddWithValue("@zlp_id", liczba(r["zlp_id"]));
                    poz.Parameters.AddWithValue("@zlp_zlid", Convert.ToInt64(zl_id));
                    poz.Parameters.AddWithValue("@zlp_twid", liczba(r["zlp_twid"]));
                    // A missing kind is saved as J, the same default new rows receive.
                    poz.Parameters.AddWithValue("@zlp_rodzaj", r["zlp_rodzaj"] == DBNull.Value ? "J" : r["zlp_rodzaj"].ToString());
                    poz.Parameters.AddWithValue("@zlp_nazwa", r["zlp_nazwa"].ToString());
                    poz.Parameters.AddWithValue("@zlp_opis", r["zlp_opis"].ToString());
                    poz.Parameters.AddWithValue("@zlp_ilosc", liczba(r["zlp_ilosc"]));
                    poz.Parameters.AddWithValue("@zlp_cenaNetto", liczba(r["zlp_cenaNetto"]));
                    poz.Parameters.AddWithValue("@zlp_vat", liczba(r["zlp_vat"]));
                    poz.Parameters.AddWithValue("@zlp_cenaBrutto", liczba(r["zlp_cenaBrutto"]));
                    poz.Parameters.AddWithValue("@zlp_rabat", liczba(r["zlp_rabat"]));
                    poz.Parameters.AddWithValue("@zlp_cenaNettoPo", liczba(r["zlp_cenaNettoPo"]));
                    poz.Parameters.AddWithValue("@zlp_cenaBruttoPo", liczba(r["zlp_cenaBruttoPo"]));
                    poz.Parameters.AddWithValue("@zlp_mechanik", r["zlp_mechanik"].ToString());
                    poz.Parameters.AddWithValue("@zlp_opisNasz", r["zlp_opisNasz"].ToString());
                    poz.Parameters.AddWithValue("@zlp_opisUkryty", r["zlp_opisUkryty"].ToString());
                    poz.Parameters.AddWithValue("@zlp_wartoscNetto", liczba(r["zlp_wartoscNetto"]));
                    poz.Parameters.AddWithValue("@zlp_wartoscBrutto", liczba(r["zlp_wartoscBrutto"]));
                    poz.Parameters.AddWithValue("@zlp_kosztNetto", liczba(r["zlp_kosztNetto"]));
                    poz.Parameters.AddWithValue("@zlp_lp", lp);
                    poz.ExecuteNonQuery();
                }
                cn.Close();
                // OK tells the caller the order was saved; on failure the form stays open with the
                // message shown.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                cn.Close();
                MessageBox.Show("Błąd zapisu zlecenia\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Adds a one-hour calendar entry starting at the order's opening time for an order that
        /// already exists in the database.
        /// </summary>
        private void pcAddKalendarz_Click(object sender, EventArgs e)
        {
            // New and copied orders close the form when saved, so only an order opened for editing
            // can be added here.
            if (dodawanie || powiel || zl_id == "0")
            {
                MessageBox.Show("Najpierw zapisz zlecenie.", "Kalendarz", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                SqlConnection cn = new SqlConnection(polacz);
                // The calendar id is computed inside the insert as the highest existing zlk_id
                // plus one.
                SqlCommand cmd = new SqlCommand(@"insert into nex_wyp_SerKalendarz (zlk_id, zlk_zlid, zlk_pojazd, zlk_platnikid, zlk_start, zlk_stop, zlk_zgloszenieKlienta, zlk_opisSerwisu, zlk_typ)
values ((select isnull(max(zlk_id),0)+1 from nex_wyp_SerKalendarz), @zlk_zlid, @zlk_pojazd, @zlk_platnikid, @zlk_start, @zlk_stop, @zlk_zgloszenieKlienta, @zlk_opisSerwisu, '')", cn);
                cmd.Parameters.AddWithValue("@zlk_zlid", Convert.ToInt64(zl_id));
                cmd.Parameters.AddWithValue("@zlk_pojazd", Convert.ToInt64(cbPojazd.SelectedValue ?? 0));
                cmd.Parameters.AddWithValue("@zlk_platnikid", Convert.ToInt64(cbKlient.SelectedValue ?? 0));
                // Start and stop are sent as yyyyMMddHHmm strings, the stop one hour after the
                // start (an opening at 14:30 ends at 15:30).
                cmd.Parameters.AddWithValue("@zlk_start", dtOtwarcia.Value.ToString("yyyyMMddHHmm"));
                cmd.Parameters.AddWithValue("@zlk_stop", dtOtwarcia.Value.AddHours(1).ToString("yyyyMMddHHmm"));
                cmd.Parameters.AddWithValue("@zlk_zgloszenieKlienta", textZgloszenie.Text);
                cmd.Parameters.AddWithValue("@zlk_opisSerwisu", textOpisSerwisu.Text);
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();
                MessageBox.Show("Dodano zlecenie do kalendarza na " + dtOtwarcia.Value.ToString("yyyy-MM-dd HH:mm") + ".", "Kalendarz", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The size is stored on every close, including cancel and error paths.
        /// </summary>
        private void Zlecenie_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.OknoZlecenieSerwis = this.Size;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Deletes the nex_wyp_zdok row that matches the program, this order's id and the
        /// machine-and-user string, only when Load set zablokowane; any error is ignored so closing
        /// is never blocked.
        /// </summary>
        private void Zlecenie_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!zablokowane)
            {
                return;
            }
            try
            {
                SqlConnection cn = new SqlConnection(polacz);
                SqlCommand cmd = new SqlCommand("delete from [nex_wyp_zdok] where zd_program=@program and zd_dokid=@zlecenieId and zd_komp=@komputer", cn);
                cmd.Parameters.AddWithValue("@program", (object)Properties.Settings.Default.programWybrany ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@zlecenieId", zl_id);
                cmd.Parameters.AddWithValue("@komputer", nazwakomputera);
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();
            }
            catch
            {
            }
        }
    }
}
