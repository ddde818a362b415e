/*
 * Lets the user add or edit one customer record and, with the form widened, view its visit, sales,
 * order, vehicle and file history. klientAdd_Load reads the integration mode from the settings and
 * shows or hides fields to suit it. When edycja is true it copies the row named by khid into the
 * fields, so both must be set before the form loads. btDodaj_Click checks symbol and name, looks
 * the symbol up in the mode's table and hands over to subiektdodaj, mikrododaj, cdnDodaj or
 * valraNexDodaj. The GUS lookup and the 2D reader only fill fields, and the settings keep window
 * size, column widths and checkbox states between sessions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Diagnostics;


namespace Program
{
    /// <summary>
    /// Besides its fields, the form keeps mode state in its controls. A symbol.MaxLength of 50
    /// marks the standalone mode for the reader and GUS handlers. btDodaj.Text of Dodaj or Popraw
    /// tells add from edit for the duplicate checks and the side buttons. klientAdd_Load may
    /// repoint nazwapelna at textNazwa1, and every later read of nazwapelna follows that switch.
    /// </summary>
    public class klientAdd : Form
    {

        /// <summary>
        /// Set by btCzytnik_Click when it finds Caps Lock on and switches it off, so that fz_KeyUp
        /// can switch it back on after the scanned code has been read.
        /// </summary>
        private bool caps = false;

        /// <summary>
        /// Numeric database version, filled only by klientAdd_Load in the external-database mode.
        /// subiektdodaj compares it with fixed thresholds to pick a template; in any other mode it
        /// stays 0.
        /// </summary>
        private decimal wersjaGT;

        /// <summary>
        /// Win32 keyboard-input call. btCzytnik_Click and fz_KeyUp use it to send one press and one
        /// release of the key whose lock state they test, which toggles Caps Lock.
        /// </summary>
        [DllImport("user32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);



        /// <summary>
        /// False adds a new customer. True makes klientAdd_Load read row khid into the fields and
        /// makes valraNexDodaj issue an UPDATE instead of an INSERT. It is read during Load, so the
        /// caller must set it before the form is shown.
        /// </summary>
        public bool edycja = false;
        /// <summary>
        /// Customer id kept as text and passed to queries as a parameter; -1 means there is no
        /// saved row yet. Several checks compare it with the string 0, and klientAdd_Load parses it
        /// with Convert.ToInt64 to spot negative ids. After synchronising, the enovaBaza path looks
        /// for a row with a negative id.
        /// </summary>
        public string khid = "-1";

        /// <summary>
        /// Connection string copied from the settings when the form is built. Each query below
        /// opens its own SqlConnection on it rather than sharing one.
        /// </summary>
        public string polacz = Properties.Settings.Default.connectString;

        /// <summary>
        /// Restores the last saved window size. That size also decides whether informacje queries
        /// anything on load, because it skips its queries when the form is 500 pixels wide or
        /// narrower.
        /// </summary>
        public klientAdd()
        {
            InitializeComponent();
            this.Size = Properties.Settings.Default.OknoKlient;
        }

        /// <summary>
        /// Returns false when the given permission id appears in the upr_id column of
        /// programUprawnieniaTabela, and true when it does not. Any exception, such as a missing
        /// table or column, also gives false. klientAdd_Load treats false as a reason to disable a
        /// control, so a listed id and a failed lookup both lock the matching control.
        /// </summary>
        private bool uprawnieniaOdczt(string uprawnienie)
        {
            try {
               

                // The comparison is on text, so the stored value must print exactly as the id
                // string passed in.
                foreach (DataRow d in Properties.Settings.Default.programUprawnieniaTabela.Rows)
                {
                    if (d["upr_id"].ToString() == uprawnienie)
                    {
                        return false;
                    }
                }
                return true ;
            }
            catch (Exception){
                return false;
            }
        }


        /// <summary>
        /// The order of steps matters. Saved checkbox states come first, then mode-specific
        /// visibility. In standalone mode only, combo lists, defaults and, in edit mode, the stored
        /// row follow. The title suffix, photo list and permission locks come last and apply in
        /// every mode. Later steps override earlier ones: the optimaMagazynId layout and the
        /// edit-mode locks win over the defaults set before them.
        /// </summary>
        private void klientAdd_Load(object sender, EventArgs e)
        {
            // Restores three checkboxes saved by chUzupelnijSymbol_MouseClick,
            // chUzupelnijNazwe_MouseClick and btDodaj_Click. chInformatory must be set before the
            // edit block below, which reads it to decide whether to call informacje.
            chUzupelnijSymbol.Checked = Properties.Settings.Default.OknoKlientUzupelnijSymbol;
            chUzupelnijNazwe.Checked = Properties.Settings.Default.OknoKlientUzupelnijNazwe;
            chInformatory.Checked = Properties.Settings.Default.OknoKlientInformatory;


            // Puts the caret in the symbol box with its text selected, so typing replaces it; in
            // edit mode focus moves to btZamknij further down.
            symbol.SelectAll();
            symbol.Select();

            // In the device mode the registration-card reader is hidden and the vehicles button is
            // relabelled. informacje and TabelaZleceniaFull make the matching label changes.
            if (Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia")
            {
                liCzytnik.Visible = false;
                btCzytnik.Visible = false;
                fz.Visible = false;
                btPojazdy.Text = "Urządzenia";
            }

            // In the external-database mode handled by subiektdodaj, the e-mail box and its label
            // are hidden. The database version is read once into wersjaGT for template selection.
            if (Properties.Settings.Default.programWspolpraca == "Subiekt GT lub Rewizor GT")
            {
                label9.Visible = false;
                email.Visible = false;

                SqlConnection conn7 = new SqlConnection(polacz);
                string req7 = "SELECT " +
                            "CAST( left(REPLACE( cast (value as varchar(88)),'.',''),5) as numeric) wersja, value " +
                            "FROM fn_listextendedproperty(default, default, default, default, default, default, default) where name='wer'";
                conn7.Open();
                SqlDataAdapter dataadapter7 = new SqlDataAdapter(req7, conn7);
                DataTable dt7 = new DataTable();
                dataadapter7.Fill(dt7);
                conn7.Close();
                // Rows[0] is read without a check, so the property must exist. The decimal result
                // goes into wersjaGT and is also shown in the title.
                wersjaGT = Convert.ToDecimal(dt7.Rows[0][0].ToString());
                this.Text = this.Text+" - wersja Subiekta: " + wersjaGT;
            }

            // Standalone mode. It shows the two extra checkboxes, the country list, both detail
            // panels and the time field, fills the lookup combos and, in edit mode, loads the row.
            // Everything up to the end of this block runs only in this mode.
            if (Properties.Settings.Default.programWspolpraca == "Tryb samodzielny ValraNex")
            {
                chJednostkaSamo.Visible = true;
                chGrupaVat.Visible = true;
            

                //wypełnianie ComboBox danymi
                try {
                    // Country list for cbKraj. If the query fails the combo stays hidden and
                    // unbound; valraNexDodaj later reads it through SelectedValue.
                    SqlDataAdapter dataadapterSKraj = new SqlDataAdapter("" +
                            "select kr_id, kr_nazwa from nex_wyp__kontrahenciKraj " +
                            "order by kr_id ", polacz);
                    DataTable dtSKraj = new DataTable();
                    dataadapterSKraj.Fill(dtSKraj);


                    cbKraj.ValueMember = "kr_id";
                    cbKraj.DisplayMember = "kr_nazwa";
                    cbKraj.DataSource = dtSKraj;
                    cbKraj.Visible = true;
                }
                catch
                {

                }

                

                // Raises the limit from the designer's 20 to 50. The value 50 also serves as the
                // mode marker that btGus_Click and fz_KeyUp test before writing a name into
                // symbol.
                symbol.MaxLength = 50;
                // The standard edition locks the message field and shows the label saying the
                // option needs the PRO edition.
                if (Properties.Settings.Default.programStandard)
                {
                    textKomunikat.Enabled = false;
                    label23.Visible = true;
                }

                panelPodstawowe.Visible = true;
                panelDodatkowe.Visible = true;
                label16.Visible = true;
                nrCzas.Visible = true;

                // filtry binds the three combos to values already used in the table before the
                // defaults below are written into their Text.
                filtry();

                // These combos use the default DropDown style, so Text accepts a value even when
                // no bound item matches. Edit mode overwrites these defaults with the stored
                // values.
                try
                {
                    cbRodzaj.Text = "Podstawowy";
                    cbCecha.Text = "Podstawowa";
                    cbGrupa.Text = "Podstawowa";
                }
                catch
                {

                }
                try
                {
                    // Default payment form for a new record; cbPlatnosc is a DropDownList whose
                    // designer items include this text.
                    cbPlatnosc.Text = "Gotówka";
                }
                catch
                {

                }
                

                // For a new record when optimaMagazynId is set, the multiline name box is replaced
                // by three 50-character lines, and the optional panels and the reader are hidden.
                // cdnDodaj later fills its template from these three lines.
                if (Properties.Settings.Default.optimaMagazynId > 0 && !edycja)
                {
                    chJednostkaSamo.Visible = false;
                    chGrupaVat.Visible = false;
                    cbKraj.Visible = false;
                    nazwapelna.Visible = false;
                    textNazwa1.Visible = true;
                    // Repoints the field itself. The required-name check in btDodaj_Click, the
                    // duplicate-name check and every other read of nazwapelna now use the first
                    // name line.
                    nazwapelna = textNazwa1;
                    textNazwa2.Visible = true;
                    textNazwa3.Visible = true;
                    btCzytnik.Visible = false;
                    liCzytnik.Visible = false;

                    panelPodstawowe.Visible = false;
                    panelDodatkowe.Visible = false;
                    label16.Visible = false;
                    nrCzas.Visible = false;
                }

                // With wfmagPodmiot set, the second e-mail and phone are locked and the country
                // and extra options are hidden. valraNexDodaj then writes to the KONTRAHENT table,
                // provided its SubiektNIP condition also holds.
                if (Properties.Settings.Default.wfmagPodmiot > 0)
                {
                    chJednostkaSamo.Visible = false;
                    chGrupaVat.Visible = false;
                    email2.Enabled = false;
                    textTelefon2.Enabled = false;
                    cbKraj.Visible = false;
                }


                // Edit mode: reads the stored row and copies it field by field, then applies locks
                // for special records and integration modes.
                if (edycja)
                {

                    // Under optimaMagazynId or wfmagPodmiot, a negative khid marks a record
                    // brought in by synchronisation. The user is warned that a later sync will
                    // undo the change, but editing still goes on.
                    if (Properties.Settings.Default.optimaMagazynId > 0 || Properties.Settings.Default.wfmagPodmiot > 0)
                    {
                        if (Convert.ToInt64(khid) < 0)
                        {
                            MessageBox.Show("Kontrahent z programu magazynowego.\r\nPracujesz w trybie synchronizacji danych\r\nZmiana zostanie wycofana po ponownej synchronizacji");
                        }
                    }
                    // Enables the photo toolbar. The designer leaves it disabled, so files can
                    // only be attached once a saved record is loaded.
                    panel1.Enabled = true;
                    // The row is bound to the hidden dataGridView1 and read back through each
                    // cell's FormattedValue, so NULLs arrive as empty text and bit columns as True
                    // or False. khid must name an existing row, because Rows[0] is read without a
                    // check.
                    SqlConnection conn4 = new SqlConnection(polacz);
                    string req4 = "select * from nex_wyp__kontrahenci where kh_id=@khid";
                    conn4.Open();
                    SqlDataAdapter dataadapter4 = new SqlDataAdapter(req4, conn4);
                    dataadapter4.SelectCommand.Parameters.AddWithValue("@khid", khid);
                    DataTable dt4 = new DataTable();
                    dataadapter4.Fill(dt4);
                    conn4.Close();
                    dataGridView1.DataSource = dt4;

                    symbol.Text = dataGridView1.Rows[0].Cells["kh_symbol"].FormattedValue.ToString();
                    nazwapelna.Text = dataGridView1.Rows[0].Cells["kh_nazwapelna"].FormattedValue.ToString();
                    ulica.Text = dataGridView1.Rows[0].Cells["kh_ulica"].FormattedValue.ToString();
                    nrdom.Text = dataGridView1.Rows[0].Cells["kh_nrdomu"].FormattedValue.ToString();
                    nrlok.Text = dataGridView1.Rows[0].Cells["kh_nrlokalu"].FormattedValue.ToString();
                    kod.Text = dataGridView1.Rows[0].Cells["kh_kod"].FormattedValue.ToString();
                    miejscowosc.Text = dataGridView1.Rows[0].Cells["kh_miasto"].FormattedValue.ToString();
                    nip.Text = dataGridView1.Rows[0].Cells["kh_nip"].FormattedValue.ToString();
                    email.Text = dataGridView1.Rows[0].Cells["kh_email"].FormattedValue.ToString();
                    email2.Text = dataGridView1.Rows[0].Cells["kh_email2"].FormattedValue.ToString();
                    textTelefon.Text = dataGridView1.Rows[0].Cells["kh_telefon"].FormattedValue.ToString();
                    textTelefon2.Text = dataGridView1.Rows[0].Cells["kh_telefon2"].FormattedValue.ToString();
                    textBankNazwa.Text = dataGridView1.Rows[0].Cells["kh_banknazwa"].FormattedValue.ToString();
                    textBankNumer.Text = dataGridView1.Rows[0].Cells["kh_banknumer"].FormattedValue.ToString();
                    textUwagi.Text = dataGridView1.Rows[0].Cells["kh_uwagi"].FormattedValue.ToString();
                   
                    // An empty kh_czas makes Convert.ToDecimal throw. Assigning a value above the
                    // control's Maximum of 1000 throws too, e.g. 1200. Both cases fall back to 0.
                    try {
                        nrCzas.Value= Convert.ToDecimal(dataGridView1.Rows[0].Cells["kh_czas"].FormattedValue.ToString());
                       }
                    catch
                    {
                        nrCzas.Value = 0;
                    }


                    // Each optional column sits in its own try, so a column missing from the table
                    // leaves only that field at its default.
                    try
                    {
                        cbGrupa.Text = dataGridView1.Rows[0].Cells["kh_grupa"].FormattedValue.ToString();
                    }
                    catch
                    {

                    }
                    try
                    {
                        cbCecha.Text = dataGridView1.Rows[0].Cells["kh_cecha"].FormattedValue.ToString();
                    }
                    catch
                    {

                    }
                    try
                    {
                        cbRodzaj.Text = dataGridView1.Rows[0].Cells["kh_rodzaj"].FormattedValue.ToString();
                    }
                    catch
                    {

                    }
                    textKomunikat.Text = dataGridView1.Rows[0].Cells["kh_komunikat"].FormattedValue.ToString();

                    // Same fallback as nrCzas: empty or out-of-range values (the control allows 0
                    // to 1000) become 0.
                    try
                    {
                        nrDniSpoznienia.Value = Convert.ToDecimal(dataGridView1.Rows[0].Cells["kh_spoznienie"].FormattedValue.ToString());
                    }
                    catch
                    {
                        nrDniSpoznienia.Value = 0;
                    }
                    try
                    {
                        // A set bit column formats as the text True. Anything else, including
                        // NULL, leaves the box unchecked.
                        if (dataGridView1.Rows[0].Cells["kh_osfiz"].FormattedValue.ToString()== "True")
                        {
                            chOsFiz.Checked = true;
                        }
                    }
                    catch
                    {
                  
                    }

                    try
                    {
                        textKrs.Text = dataGridView1.Rows[0].Cells["kh_krs"].FormattedValue.ToString();
                        textRegon.Text = dataGridView1.Rows[0].Cells["kh_Regon"].FormattedValue.ToString();
                    }
                    catch
                    {

                    }
                   
                    // If kh_formaPlatnosci cannot be read, the payment form falls back to cash.
                    try
                    {
                        cbPlatnosc.Text = dataGridView1.Rows[0].Cells["kh_formaPlatnosci"].FormattedValue.ToString();
                    }
                    catch
                    {
                        cbPlatnosc.Text = "Gotówka";
                    }

                    try
                    {
                        // Uses the raw Value rather than FormattedValue, so the type matches kr_id
                        // in the bound country table.
                        cbKraj.SelectedValue = dataGridView1.Rows[0].Cells["kh_krajId"].Value;
                    }
                    catch
                    {

                    }

                    try
                    {
                        if (dataGridView1.Rows[0].Cells["kh_jednSamoTerytKSef"].FormattedValue.ToString() == "True")
                        {
                            chJednostkaSamo.Checked = true;
                        }
                    }
                    catch
                    {

                    }
                    try
                    {
                        if (dataGridView1.Rows[0].Cells["kh_grupaVatKSef"].FormattedValue.ToString() == "True")
                        {
                            chGrupaVat.Checked = true;
                        }
                    }
                    catch
                    {

                    }

                    try
                    {
                        textBDO.Text = dataGridView1.Rows[0].Cells["kh_BDO"].FormattedValue.ToString();
                    }
                    catch
                    {

                    }

                    // From here on btDodaj.Text reads Popraw. Both duplicate checks then pass
                    // straight through, and the side buttons that refuse to work while it reads
                    // Dodaj become usable.
                    btDodaj.Text = "Popraw";
                    this.Text = "Popraw klienta";

                    // Protects the two fixed symbols and the configured temporary-customer symbol.
                    // The symbol, the generator link, the lookup and the reader are locked, and
                    // payment is fixed to cash.
                    if (symbol.Text == "!KLIENT TYMCZASOWY" || symbol.Text == "!WEWNĘTRZNY" || symbol.Text == Properties.Settings.Default.programKlientTymczasowy)
                    {
                        symbol.Enabled = false;
                        linkLabel1.Enabled = false;
                        btGus.Enabled = false;
                        btCzytnik.Enabled = false;
                        liCzytnik.Enabled = false;
                        cbPlatnosc.Text = "Gotówka";
                        cbPlatnosc.Enabled = false;
                    }

                    // Record id 0 keeps its NIP locked, except when the Demo setting is on.
                    if (khid == "0" && !(Properties.Settings.Default.Demo))
                    { nip.Enabled = false; }

                    // Loads the history panels only when automatic loading is ticked; otherwise
                    // the user presses btOdswiez or btInfo.
                    if (chInformatory.Checked)
                    {
                        informacje();
                    }

                    // When warehouse ids for the external programs are set, every record other
                    // than id 0 is read-only here. The save button is disabled, relabelled as a
                    // preview, and its image removed.
                    if (Properties.Settings.Default.enovaMagazynId>0 || Properties.Settings.Default.optimaMagazynId > 0)
                    {
                        if (khid != "0")
                        {
                            btDodaj.Enabled = false;
                            btDodaj.Text = "Podgląd\r\nEdycja z programu magazynowego";
                            btDodaj.Image = null;
                        
                        }
                    }
                    // With focus on btZamknij, pressing Enter clicks the close button instead of
                    // saving.
                    btZamknij.Select();
                }
            }

            // Runs in every mode. The title gets the subscription date and the customer id, e.g. /
            // -1 for a new record.
            this.Text = this.Text + " - "+Properties.Settings.Default.programAbonamentData;
            this.Text = this.Text + " / " + khid;

            // The photo list loads in add mode too, querying id -1. The toolbar above it stays
            // disabled until edit mode enables panel1.
            TabelaFoto();

            // Each permission check applies only in edit mode: when uprawnieniaOdczt returns
            // false, the control is disabled. Two different ids both lock the overdue-days field,
            // so either one is enough.
            if (!uprawnieniaOdczt("10100002") && edycja)
            {
                btDodaj.Enabled = false;
            }
            if (!uprawnieniaOdczt("91210016") && edycja)
            {
                nrDniSpoznienia.Enabled = false;
            }
            if (!uprawnieniaOdczt("91300263") && edycja)
            {
                nrDniSpoznienia.Enabled = false;
            }
        }

        /// <summary>
        /// Fills cbRodzaj, cbCecha and cbGrupa with the distinct values already stored in the
        /// customer table; e.g. stored kinds A, A and B give the two items A and B. The mode is
        /// checked through AppSettingManager rather than Properties.Settings. Any failure leaves
        /// the combos as they were.
        /// </summary>
        private void filtry()
        {
            try {
                SqlConnection conn2 = new SqlConnection(polacz);
                conn2.Open();


                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Tryb samodzielny ValraNex")
                {
                    SqlDataAdapter dataadapter10 = new SqlDataAdapter("SELECT  1 id " +
                        ", kh_rodzaj nazwa " +
                        "FROM nex_wyp__kontrahenci " +
                        "group by kh_rodzaj " +
                        "order by kh_rodzaj  ", conn2);

                    DataTable dt10 = new DataTable();
                   
                    // SqlDataAdapter.Fill opens a closed connection itself and closes it again, so
                    // each Fill below still runs after this Close.
                    conn2.Close();
                    dataadapter10.Fill(dt10);


                    cbRodzaj.ValueMember = "id";
                    cbRodzaj.DisplayMember = "nazwa";
                    // Every row carries the constant id 1, so the value member cannot tell items
                    // apart. The rest of the form reads and writes these combos only through Text.
                    cbRodzaj.DataSource = dt10;


                    SqlDataAdapter dataadapter11 = new SqlDataAdapter("SELECT  1 id " +
                        ", kh_cecha nazwa " +
                        "FROM nex_wyp__kontrahenci " +
                        "group by kh_cecha " +
                        "order by kh_cecha  ", conn2);

                    DataTable dt11 = new DataTable();

                    conn2.Close();
                    dataadapter11.Fill(dt11);


                    cbCecha.ValueMember = "id";
                    cbCecha.DisplayMember = "nazwa";
                    cbCecha.DataSource = dt11;


                    SqlDataAdapter dataadapter12 = new SqlDataAdapter("SELECT  1 id " +
                        ", kh_grupa nazwa " +
                        "FROM nex_wyp__kontrahenci " +
                        "group by kh_grupa " +
                        "order by kh_grupa  ", conn2);

                    DataTable dt12 = new DataTable();

                    conn2.Close();
                    dataadapter12.Fill(dt12);


                    cbGrupa.ValueMember = "id";
                    cbGrupa.DisplayMember = "nazwa";
                    cbGrupa.DataSource = dt12;
                }
                    
                


            }
            catch (Exception) {



            }
        }

        /// <summary>
        /// Fills the information tab with three short history grids and four summary labels for the
        /// current khid. It shows a busy caption on chInformatory while working and skips the
        /// temporary customer. It only queries when the form is wider than 500 pixels, i.e. after
        /// btInfo has widened it past the 445 minimum. One connection serves all queries, and each
        /// query has its own try, so a failing one leaves only its own grid or label unchanged.
        /// </summary>
        private void informacje()
        {

            chInformatory.Text = "Wczytuję dane";


            // Refresh repaints at once, so the busy caption is visible while the queries below
            // block the UI thread.
            this.Refresh();
            // Compares in lower case, so the special symbols match however they were typed. Their
            // history is not shown, and a note replaces each grid.
            if (symbol.Text.ToLower() == "!KLIENT TYMCZASOWY".ToLower() || symbol.Text.ToLower() == "!WEWNĘTRZNY".ToLower() || symbol.Text.ToLower() == Properties.Settings.Default.programKlientTymczasowy.ToLower())
            {
                
                dgvSprzedazHistoria.DataSource = null;
                dgvWizytyHistoria.DataSource = null;
                dgvZleceniaHistoria.DataSource = null;

                laInformatoryProWiz.Visible = true;
                laInformatoryProSprz.Text= "Nie analizujemy Klienta tymczasowego";
                laInformatoryProZlec.Text = "Nie analizujemy Klienta tymczasowego";
                laInformatoryProWiz.Text = "Nie analizujemy Klienta tymczasowego";

                laInformatoryProSprz.Visible = true;
                laInformatoryProZlec.Visible = true;
                return;
            }

            if (this.Width > 500)
            {
                SqlConnection conn22 = new SqlConnection(polacz);
                DataTable dt22 = new DataTable();


                conn22.Open();

                try { 
               
                    // Visit history, newest first. The start and stop values are treated as text:
                    // the first eight characters convert to a date, and the last four are split
                    // into hours and minutes, so an ending of 1530 shows as 15:30.
                    SqlDataAdapter dataadapter3 = new SqlDataAdapter(" select " +
                        "CONVERT(DATETIME, CONVERT(CHAR(10), left(zlk_start,8)))[Data]" +
                        ",left(right(zlk_start,4),2)+':'+right(zlk_start,2)Od" +
                        ",CONVERT(DATETIME, CONVERT(CHAR(10), left(zlk_stop,8)))[Data]" +
                        ",left(right(zlk_stop,4),2)+':'+right(zlk_stop,2)Od " +
                        ",zlk_zgloszenieKlienta,zlk_opisSerwisu,zlk_typ from nex_wyp_SerKalendarz " +
                        "where zlk_platnikid=@khid order by zlk_start desc", conn22);
                    dataadapter3.SelectCommand.Parameters.AddWithValue("@khid", khid);
                    dt22 = new DataTable();
                    dataadapter3.Fill(dt22);

                    dgvWizytyHistoria.DataSource = dt22;

                    // Widths are set by position, so they depend on the column order of the SELECT
                    // above; columns 4 and 5 get no width here.
                    dgvWizytyHistoria.Columns[0].Width = 67;
                    dgvWizytyHistoria.Columns[1].Width = 35;
                    dgvWizytyHistoria.Columns[2].Width = 67;
                    dgvWizytyHistoria.Columns[3].Width = 35;
                    dgvWizytyHistoria.Columns[6].Width = 30;
                }
                catch
                {

                }

               

                try {
                    // Sale lines for this customer with dok_typ below 2000, newest document first
                    // and ordered by line number within each document.
                    SqlDataAdapter dataadapter4 = new SqlDataAdapter(" select " +
                        " dok_dataWystawienia Data,dokp_Nazwa Nazwa,dokp_ilosc Ilość" +
                        ",dokp_cenaBruttoPo Cena,dokp_rabat Rabat" +
                        " from nex_wyp_dokumenty " +
                        "inner join nex_wyp_dokumentyPozycje on dok_id=dokp_dokid " +
                        " where dok_khid=@khid and dok_typ<2000 " +
                        " order by dok_dataWystawienia desc, dokp_lp", conn22);
                    dataadapter4.SelectCommand.Parameters.AddWithValue("@khid", khid);
                    dt22 = new DataTable();
                    dataadapter4.Fill(dt22);

                    dgvSprzedazHistoria.DataSource = dt22;
                    // n3 shows quantities with three decimals, and C uses the current culture's
                    // currency. In 0\% the escaped percent sign is a literal, so a stored discount
                    // of 5 shows as 5% instead of being multiplied by 100.
                    dgvSprzedazHistoria.Columns[2].DefaultCellStyle.Format = "n3";
                    dgvSprzedazHistoria.Columns[3].DefaultCellStyle.Format = "C";
                    dgvSprzedazHistoria.Columns[4].DefaultCellStyle.Format = "0\\%";
                    dgvSprzedazHistoria.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    dgvSprzedazHistoria.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    dgvSprzedazHistoria.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;

                    dgvSprzedazHistoria.Columns[0].Width = 67;
                    dgvSprzedazHistoria.Columns[1].Width = 240;
                    dgvSprzedazHistoria.Columns[2].Width = 50;
                    dgvSprzedazHistoria.Columns[3].Width = 70;
                    dgvSprzedazHistoria.Columns[4].Width = 30;

                    
                    
                }
                catch
                {

                }



                try
                {
                    // Same layout as the sales grid, but for service order lines and without a
                    // document-type filter.
                    SqlDataAdapter dataadapterZl = new SqlDataAdapter(" select " +
                        " zl_dataOtwarcia Data,zlp_Nazwa Nazwa,zlp_ilosc Ilość" +
                        ",zlp_cenaBruttoPo Cena,zlp_rabat Rabat" +
                        " from nex_wyp_SerZlecenia " +
                        "inner join nex_wyp_SerZleceniaPozycje on zl_id=zlp_zlid " +
                        " where zl_khid=@khid" +
                        " order by zl_dataOtwarcia desc, zlp_lp", conn22);
                    dataadapterZl.SelectCommand.Parameters.AddWithValue("@khid", khid);
                    dt22 = new DataTable();
                    dataadapterZl.Fill(dt22);

                    dgvZleceniaHistoria.DataSource = dt22;
                    dgvZleceniaHistoria.Columns[2].DefaultCellStyle.Format = "n3";
                    dgvZleceniaHistoria.Columns[3].DefaultCellStyle.Format = "C";
                    dgvZleceniaHistoria.Columns[4].DefaultCellStyle.Format = "0\\%";
                    dgvZleceniaHistoria.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    dgvZleceniaHistoria.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    dgvZleceniaHistoria.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;

                    dgvZleceniaHistoria.Columns[0].Width = 67;
                    dgvZleceniaHistoria.Columns[1].Width = 240;
                    dgvZleceniaHistoria.Columns[2].Width = 50;
                    dgvZleceniaHistoria.Columns[3].Width = 70;
                    dgvZleceniaHistoria.Columns[4].Width = 30;



                }
                catch
                {

                }



                // In the standard edition the grids just filled are cleared again and the PRO
                // notices are shown. The summary counts below still run.
                if (Properties.Settings.Default.programStandard)
                {

                    dgvSprzedazHistoria.DataSource = null;
                    dgvWizytyHistoria.DataSource = null;
                    dgvZleceniaHistoria.DataSource = null;

                    laInformatoryProWiz.Visible = true;
                    laInformatoryProSprz.Visible = true;
                    laInformatoryProZlec.Visible = true;
                }


                try {
                    // Counts all visits and the cancelled ones for the customer. The parameter is
                    // copied into a numeric variable first, so the comparisons use numbers.
                    SqlDataAdapter dataadapter3 = new SqlDataAdapter(" " +
                        " DECLARE @khId numeric " +
                        " set @khId=@kh" +
                        " select " +
                        "(select COUNT(zlk_id)" +
                        "  from [nex_wyp_SerKalendarz]" +
                        " where zlk_platnikid=@khId)" +
                        " Wszystkie, " +
                        "(select COUNT(zlk_id) from [nex_wyp_SerKalendarz]" +
                        " where zlk_platnikid=@khId and zlk_typ='Anulowane' )Anulowane"
                        , conn22);
                    dataadapter3.SelectCommand.Parameters.AddWithValue("@kh", khid);
                    dt22 = new DataTable();
                    dataadapter3.Fill(dt22);


                    laWizyty.Text = "Wizyty: Wszystkie: " + dt22.Rows[0]["Wszystkie"].ToString()+", Anulowane: "+dt22.Rows[0]["Anulowane"].ToString();
                }
                catch {
                }

                try
                {
                    // Counts the orders and divides their total gross goods plus services by that
                    // count to get the average order value.
                    SqlDataAdapter dataadapter3 = new SqlDataAdapter(" " +
                        " DECLARE @khId numeric " +
                        " set @khId=@kh" +
                        " select " +
                        "(select COUNT(zl_id)" +
                        "  from nex_wyp_SerZlecenia" +
                        " where zl_khid=@khId) Wszystkie," +

                        "(select sum(zl_wartoscTowaryB+zl_wartoscUslugiB)/"+
	                       "(select COUNT(zl_id)  from nex_wyp_SerZlecenia where zl_khid=@khId)  "+
	                    " from nex_wyp_SerZlecenia where zl_khid=@khId)Srednio "
                        , conn22);
                    dt22 = new DataTable();
                    dataadapter3.SelectCommand.Parameters.AddWithValue("@kh", khid);
                    dataadapter3.Fill(dt22);

                    // The average is printed with its last two characters cut off, e.g. 245.5000
                    // becomes 245.50. A NULL average gives empty text, Substring then throws, and
                    // the label keeps its previous text.
                    laZlecenia.Text = "Zlecenia: " + dt22.Rows[0]["Wszystkie"].ToString() + ", Średnio: " + dt22.Rows[0]["Srednio"].ToString().Substring(0, dt22.Rows[0]["Srednio"].ToString().Length - 2) + " pln";

                }
                catch
                {
                }

                try
                {
                    // Same count and average for documents, but filtered on dok_typ below 1000
                    // while the sales list above uses below 2000.
                    SqlDataAdapter dataadapter3 = new SqlDataAdapter(" " +
                        " DECLARE @khId numeric " +
                        " set @khId=@kh" +
                        " select " +
                        "(select COUNT(dok_id)" +
                        "  from nex_wyp_dokumenty" +
                        " where dok_khid=@khId and dok_typ<1000) Wszystkie," +

                        "(select sum(dok_wartoscBrutto)/" +
                           "(select COUNT(dok_id)  from nex_wyp_dokumenty where dok_khid=@khId and dok_typ<1000)  " +
                        " from nex_wyp_dokumenty where dok_khid=@khId and dok_typ<1000)Srednio "
                        , conn22);
                    dataadapter3.SelectCommand.Parameters.AddWithValue("@kh", khid);
                    dt22 = new DataTable();
                    dataadapter3.Fill(dt22);

                    laSprzedaz.Text = "Sprzedaż: " + dt22.Rows[0]["Wszystkie"].ToString() + ", Średnio: " + dt22.Rows[0]["Srednio"].ToString().Substring(0, dt22.Rows[0]["Srednio"].ToString().Length - 2) + " pln";

                }
                catch
                {
                }


                try {
                    // Counts vehicles; here the parameter is copied into a varchar(20) variable
                    // rather than a numeric one.
                    SqlDataAdapter dataadapter3 = new SqlDataAdapter(" " +
                    " DECLARE @khId varchar(20) " +
                    " set @khId=@kh" +
                    " select (select COUNT(poj_id)  from nex_wyp_pojazdy" +
                    " where poj_khid=@khId ) Wszystkie"
                    , conn22);
                    dataadapter3.SelectCommand.Parameters.AddWithValue("@kh", khid);
                    dt22 = new DataTable();
                    dataadapter3.Fill(dt22);

                    laPojazdy.Text = "Pojazdów: " + dt22.Rows[0]["Wszystkie"].ToString();

                    // In the device mode the same count is labelled as devices.
                    if (Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia")
                    {
                        laPojazdy.Text = "Urządzeń: " + dt22.Rows[0]["Wszystkie"].ToString();
                    }
                }
                catch
                {
                }

                conn22.Close();
            }
            chInformatory.Text = "Wczytuj automatycznie";
        }

        /// <summary>
        /// Writes a new record for the optimaMagazynId case by filling the SQL template kept in the
        /// hidden rCDN1 box. Each #name@ placeholder is replaced with the trimmed field value with
        /// single quotes doubled. The three name lines come from textNazwa1 to textNazwa3, and
        /// phone and description are left empty. On success the form closes with OK; on failure the
        /// error text is shown and the form stays open.
        /// </summary>
        private void cdnDodaj()
        {
            SqlConnection conn = new SqlConnection(polacz);

            string symb = rCDN1.Text;

            symb = symb.ToString()

                     .Replace("#symbol@", symbol.Text.Trim().Replace("'", "''"))


                    .Replace("#nazwa1@", textNazwa1.Text.Trim().Replace("'", "''"))
                    .Replace("#nazwa2@", textNazwa2.Text.Trim().Replace("'", "''"))
                    .Replace("#nazwa3@", textNazwa3.Text.Trim().Replace("'", "''"))
                    .Replace("#ulica@", ulica.Text.Trim().Replace("'", "''"))
                    .Replace("#dom@", nrdom.Text.Trim().Replace("'", "''"))
                    .Replace("#lokal@", nrlok.Text.Trim().Replace("'", "''"))
                    .Replace("#kod@", kod.Text.Trim().Replace("'", "''"))
                    .Replace("#miasto@", miejscowosc.Text.Trim().Replace("'", "''"))
                    .Replace("#nip@", nip.Text.Trim().Replace("'", "''"))
                    .Replace("#email@", email.Text.Trim().Replace("'", "''"))
                    .Replace("#tel@", "")
                    .Replace("#opis@", "");

            try
            {
                SqlCommand comm2 = new SqlCommand(symb, conn);
                conn.Open();
                comm2.ExecuteNonQuery();
                conn.Close();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message);
            }
        }

        /// <summary>
        /// Writes a new record in the external-database mode. One of five templates held in the
        /// hidden r1 to r5 boxes is chosen by wersjaGT and filled the same way as in cdnDodaj, plus
        /// a short name. Success closes with OK; failure shows the error.
        /// </summary>
        private void subiektdodaj()
        {
            // Warns when the version is below the first threshold but does not stop; r1 is then
            // chosen below.
            if (wersjaGT < 12700)
            {
                MessageBox.Show("Dodawanie kontrahentów od wersji SubiektGT: 1.27 \r\nZaktualizuj Subiekta");
            }


            SqlConnection conn = new SqlConnection(polacz);

            // Short name: the full name with quotes removed, cut to 50 characters. Substring
            // throws for shorter names and the catch keeps them whole, so a 30-character name
            // stays as it is and an 80-character one keeps its first 50.
            string zap = nazwapelna.Text.Trim().Replace("'", "");

            try
              {zap = zap.Substring(0, 50);  }
            catch { }
            
            
            // The ranges do not overlap and together cover every value, so exactly one template is
            // picked; e.g. 13001 falls in 13000 to 13199 and selects r3.
            string symb= "";
            if (wersjaGT < 12800){symb = r1.Text;}

            if (wersjaGT >= 12800 && wersjaGT < 13000) { symb = r2.Text; }

            if (wersjaGT >= 13000 && wersjaGT < 13200) { symb = r3.Text; }

            if (wersjaGT >= 13200 && wersjaGT < 13300) { symb = r4.Text; }

            if (wersjaGT >= 13300) symb = r5.Text;

            // Quotes in the field values are doubled before they go into the SQL text. The short
            // name already had its quotes removed, so doubling leaves it unchanged.
            symb = symb.ToString()

                     .Replace("#symbol@", symbol.Text.Trim().Replace("'", "''"))
                      .Replace("#nazwa@", zap.Trim().Replace("'", "''"))
                     .Replace("#nazwapelna@", nazwapelna.Text.Trim().Replace("'", "''"))
                     .Replace("#ulica@", ulica.Text.Trim().Replace("'", "''"))
                     .Replace("#dom@", nrdom.Text.Trim().Replace("'", "''"))
                     .Replace("#lokal@", nrlok.Text.Trim().Replace("'", "''"))
                     .Replace("#kod@", kod.Text.Trim().Replace("'", "''"))
                     .Replace("#miasto@", miejscowosc.Text.Trim().Replace("'", "''"))
                     .Replace("#nip@", nip.Text.Trim().Replace("'", "''"));
               

            try
            {
                SqlCommand comm2 = new SqlCommand(symb, conn);
                conn.Open();
               comm2.ExecuteNonQuery();
                conn.Close();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message);
            }
        }

        /// <summary>
        /// Writes a new record for the mikro mode across three tables: customer, address and
        /// address history. Each new id is the table's current maximum plus one. Group and region
        /// come from the pd__Ewid row. Afterwards the identyfikator counters are set one past the
        /// ids used. Field values go in as parameters; the form closes on success and shows the
        /// error otherwise.
        /// </summary>
        private void mikrododaj()
        {
            SqlConnection conn = new SqlConnection(polacz);

            // The history insert reads adr_Adres back from the address row inserted just before it
            // in the same batch, so the address insert must come first.
            string symb = " declare @khid int " +
                "declare @khgr int " +
                "declare @khwojew varchar (50) " +
                "set @khid = (select max(kh_id)from kh__ewid)+1 " +
                "set @khgr = (SELECT [pd_kh_IdGrupy] FROM [pd__Ewid] ) " +
                "set @khwojew = (SELECT [pd_kh_Wojewodztwo] FROM [pd__Ewid] ) " +
                "insert into kh__ewid " +
                "([kh_Id],[kh_Symbol],[kh_IdGrupy] " +
                " ,[kh_Usuniety]) " +
                "values " +
                "(@khid,@symbol,@khgr,0) " +

                "declare @idadr int " +
                "set @idadr = (select max(adr_id)from adr__Ewid)+1 " +
                "insert into adr__Ewid " +
                " ([adr_Id],[adr_IdObiektu],[adr_TypAdresu] " +
                " ,[adr_Nazwa],[adr_NazwaPelna],[adr_NIP],[adr_Ulica],[adr_NrDomu],[adr_NrLokalu] " +
                ",[adr_Miejscowosc],[adr_Skrytka],[adr_KodPocztowy],[adr_Poczta],[adr_Gmina],[adr_Powiat] " +
                ",[adr_Wojewodztwo],[adr_Panstwo],[adr_Telefony],[adr_Faks],[adr_Regon],[adr_AdresWWW],[adr_AdresEmail]) " +
                "values " +
                "(@idadr,@khid,1,'',@nazwapelna,@nip,@ulica,@nrdom" +
                ",@nrlok,@miasto,'',@kod" +
                ", '','','',@khwojew,'','','','','',@email) " +

                "declare @adres varchar (72) " +
                "set @adres = (select[adr_Adres] from adr__Ewid where [adr_Id]=@idadr) " +
                "declare @idadrh int " +
                " set @idadrh = (select max(adrh_id)from adr_Historia)+1 " +
                " insert into [adr_Historia] " +
                " ( [adrh_Id],[adrh_IdAdresu],[adrh_Nazwa] " +
                " ,[adrh_NazwaPelna],[adrh_NIP],[adrh_Ulica],[adrh_NrDomu],[adrh_NrLokalu] " +
                ",[adrh_Miejscowosc],[adrh_Skrytka],[adrh_KodPocztowy],[adrh_Poczta] " +
                ",[adrh_Gmina],[adrh_Powiat],[adrh_Wojewodztwo],[adrh_Panstwo],[adrh_Telefony] " +
                ",[adrh_Faks],[adrh_Regon],[adrh_AdresWWW],[adrh_AdresEmail],[adrh_Adres]) " +
                "values " +
                "(@idadrh,@idadr,'',@nazwapelna,@nip" +
                ",@ulica,@nrdom,@nrlok,@miasto,''," +
                "@kod,  '','','',@khwojew,'','','','','',@email,@adres) " +

                "update identyfikator set [adr_Historia]=@idadrh+1 where idid=1 " +
                "update identyfikator set [adr__Ewid]=@idadr+1 where idid=1 " +
                "update identyfikator set [kh__Ewid]=@khid+1 where idid=1";

            try
            {
                SqlCommand comm2 = new SqlCommand(symb, conn);
                comm2.Parameters.AddWithValue("@symbol", symbol.Text);
                comm2.Parameters.AddWithValue("@nazwapelna", nazwapelna.Text);
                comm2.Parameters.AddWithValue("@nip", nip.Text);
                comm2.Parameters.AddWithValue("@ulica", ulica.Text);
                comm2.Parameters.AddWithValue("@nrdom", nrdom.Text);
                comm2.Parameters.AddWithValue("@nrlok", nrlok.Text);
                comm2.Parameters.AddWithValue("@miasto", miejscowosc.Text);
                comm2.Parameters.AddWithValue("@kod", kod.Text);
                comm2.Parameters.AddWithValue("@email", email.Text);
                conn.Open();
                comm2.ExecuteNonQuery();
                conn.Close();
                Close();
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message);
            }
        }


        /// <summary>
        /// Save entry point, also reached through Ctrl+Enter or F12 in add mode. It stores the
        /// auto-load checkbox, requires symbol and name, optionally runs the external sync dialog
        /// and checks that the symbol is unused in the mode's table. When no row matches, it calls
        /// the writer for the mode. A taken symbol only shows a message, and nothing is written.
        /// </summary>
        private void btDodaj_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.OknoKlientInformatory = chInformatory.Checked;
            Properties.Settings.Default.Save();

            if (symbol.Text.Trim() == "" || nazwapelna.Text.Trim() == "")
            {
                MessageBox.Show("Wypełnij poprawnie pola: Symbol i Nazwa");
                return;
            }

            // With the enovaBaza setting and a warehouse id, the sync dialog runs before the
            // duplicate check, so the check sees the data the dialog leaves.
            if (Properties.Settings.Default.enovaBaza != "" && Properties.Settings.Default.enovaMagazynId > 0)
            {
                enovaSynchronizacja enS = new enovaSynchronizacja();
                enS.ShowDialog();
            }


            // The query is picked by mode, and later matches override earlier ones. The default
            // table comes first, then the external-database table, then the standalone table, and
            // last the external Kontrahenci table for a new record when optimaMagazynId is set.
            SqlConnection conn = new SqlConnection(polacz);
            string sprSym = @"select kh_symbol from kh__ewid where kh_symbol=@symbol  and kh_usuniety=0 ";

            if (Properties.Settings.Default.programWspolpraca == "Subiekt GT lub Rewizor GT")
            {
                sprSym = @"select kh_symbol from kh__kontrahent where kh_symbol=@symbol ";
            }
            if (Properties.Settings.Default.programWspolpraca == "Tryb samodzielny ValraNex")
            {
                sprSym = @"select kh_symbol from nex_wyp__kontrahenci where kh_symbol=@symbol ";

                if (edycja)
                {
                    // In edit mode the record's own row is excluded, so an unchanged symbol is not
                    // reported as a duplicate.
                    sprSym = @"select kh_symbol from nex_wyp__kontrahenci where kh_symbol=@symbol and kh_id <> @khid";
                }
            }

            if (Properties.Settings.Default.optimaMagazynId > 0 && !edycja)
            {
                sprSym = @"SELECT [Knt_Kod] FROM [CDN].[Kontrahenci] where Knt_Kod=@symbol ";
            }


            conn.Open();
            SqlDataAdapter dataadapter5 = new SqlDataAdapter(sprSym, conn);
            dataadapter5.SelectCommand.Parameters.AddWithValue("@symbol", symbol.Text.Trim());
            // @khid is always added, although only the edit-mode query refers to it. The other
            // queries run unchanged with the extra parameter.
            dataadapter5.SelectCommand.Parameters.AddWithValue("@khid", khid);
            DataSet ds5 = new DataSet();
            dataadapter5.Fill(ds5);
            conn.Close();

            // Zero rows means the symbol is free. The external-database and mikro writers are
            // called without further checks. cdnDodaj (new record under optimaMagazynId) and
            // valraNexDodaj (standalone) run only after sprawdzenieNipCzyDodac and
            // sprawdzenieNazweCzyDodac both return true.
            if (ds5.Tables[0].Rows.Count == 0)
            {

                if (Properties.Settings.Default.programWspolpraca == "Subiekt GT lub Rewizor GT")
                { subiektdodaj(); return; }

                if (Properties.Settings.Default.programWspolpraca == "mikro")
                { mikrododaj(); return; }

                if (Properties.Settings.Default.optimaMagazynId > 0 && !edycja)
                {if (sprawdzenieNipCzyDodac() && sprawdzenieNazweCzyDodac()) { cdnDodaj(); return; } }
                else
                {
                    if (Properties.Settings.Default.programWspolpraca == "Tryb samodzielny ValraNex")
                    {
                        if (sprawdzenieNipCzyDodac() && sprawdzenieNazweCzyDodac())
                        {
                            valraNexDodaj(); return;
                        }
                    }
                    
                }
                
            }
            else
                MessageBox.Show("Istnieje kontrahent o takim Symbolu");
        }

       
        /// <summary>
        /// Warns when another record has the same NIP, ignoring dashes on both sides, so 123-45-67
        /// and 1234567 match. The current record is excluded by khid, and the prompt defaults to
        /// No. In edit mode (btDodaj.Text Popraw), with an empty NIP, or when the query fails, it
        /// returns true and saving goes ahead.
        /// </summary>
        private bool sprawdzenieNipCzyDodac()
        {
            if (btDodaj.Text=="Popraw")
            {
                return true;
            }
            try
            {
               
                SqlConnection conn2= new SqlConnection(polacz);

                conn2.Open();
                SqlDataAdapter dataadapter2 = new SqlDataAdapter("" +
                    "select * from nex_wyp__kontrahenci " +
                    "where replace(kh_nip,'-','')=@nip and kh_id<>@khid", conn2);
                dataadapter2.SelectCommand.Parameters.AddWithValue("@khid", khid);
                dataadapter2.SelectCommand.Parameters.AddWithValue("@nip", nip.Text.Trim().Replace("-", ""));
                DataTable dt2 = new DataTable();
                dataadapter2.Fill(dt2);
                conn2.Close();


                if (dt2.Rows.Count > 0 && nip.Text.Trim() != "")
                {
                    if (MessageBox.Show("Istnieje kontrahent o takim nr NIP, czy dodać ponownie", "Sprawdzenie NIP", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        return false;
                }
                return true;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Used only when NIP is empty. It warns when another record has the same full name and
        /// postcode after spaces and line breaks are removed from both. For example, Ab on one line
        /// and Cd on the next with postcode 12 345 gives AbCd12345. Edit mode and query failures
        /// let the save go ahead.
        /// </summary>
        private bool sprawdzenieNazweCzyDodac()
        {
            if (btDodaj.Text == "Popraw")
            {
                return true;
            }

            if (nip.Text.Trim() != "")
            {
                return true;
            }
           
            try
            {

                SqlConnection conn2 = new SqlConnection(polacz);

                conn2.Open();
                SqlDataAdapter dataadapter2 = new SqlDataAdapter("" +
                    "select * from nex_wyp__kontrahenci " +
                    "where replace(replace(kh_nazwapelna,' ',''),CHAR(13)+CHAR(10), '')+replace(kh_kod,' ','')=@nazwaKod  and kh_id<>@khid", conn2);
                dataadapter2.SelectCommand.Parameters.AddWithValue("@khid", khid);
                dataadapter2.SelectCommand.Parameters.AddWithValue("@nazwaKod", nazwapelna.Text.Trim().Replace(" ","").Replace("\r\n","") + kod.Text.Trim().Replace(" ", ""));
                DataTable dt2 = new DataTable();
                dataadapter2.Fill(dt2);
                conn2.Close();


                if (dt2.Rows.Count > 0)
                {
                    if (MessageBox.Show("Istnieje kontrahent z o takiej nazwie, czy dodać ponownie", "Sprawdzenie nazwy i kodu pocztowego", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        return false;
                }
                return true;
            }
            catch
            {
                return true;
            }
        }





        /// <summary>
        /// Writes the standalone record, or updates it in edit mode. The statement starts as an
        /// INSERT into the standalone table. It may be swapped for an INSERT into KONTRAHENT when
        /// wfmagPodmiot is set, and it is replaced by an UPDATE when edycja is true. All three
        /// share one parameter set, and parameters a statement does not use are ignored. After the
        /// write, the enovaBaza path can replace the local row with its synchronised copy before
        /// the form closes with OK.
        /// </summary>
        private void valraNexDodaj()
        {
            string zap = nazwapelna.Text.Trim().Replace("'", "");

            try
              {zap = zap.Substring(0, 50);  }
            catch { }
            SqlConnection conn = new SqlConnection(polacz);

            // The new id is the largest kh_id plus one. The time, overdue days, country id and
            // three checkboxes are written into the SQL text; the checkboxes become 1 or 0, so a
            // ticked chOsFiz turns from True into 1. All other values go in as parameters.
            string symb = " INSERT INTO [nex_wyp__kontrahenci] " +
           "([kh_id] " +
           ",[kh_symbol] " +
           ",[kh_nazwa] " +
           ",[kh_nazwapelna] " +
           ",[kh_kod] " +
           ",[kh_miasto] " +
           ",[kh_ulica] " +
           ",[kh_nrdomu] " +
           ",[kh_nrlokalu] " +
           ",[kh_nip] " +
           ",[kh_telefon] " +
           ",[kh_email] " +
           ",[kh_uwagi] " +
           ",[kh_opis],kh_bankNazwa,kh_bankNumer " +
           ",[kh_del],[kh_telefon2] " +
           ",[kh_email2],[kh_czas],kh_grupa,kh_cecha,kh_rodzaj,kh_komunikat,kh_spoznienie,kh_osfiz," +
            "kh_regon,kh_krs,kh_formaPlatnosci,kh_krajId,kh_jednSamoTerytKSef,kh_grupaVatKSef,kh_BDO) " +
            " VALUES " +

           "((select MAX(isnull(kh_id,5000))+1 from [nex_wyp__kontrahenci]) " +
           ",@symbol " +
           ",@nazwa " +

            ",@nazwapelna " +
           ",@kod " +
           ",@miasto " +
           ",@ulica " +
           ",@nrdom " +
           ",@nrlok " +
           ",@nip " +
           ",@telefon " +
           ",@email " +
           ",@uwagi " +
           ",'',@bankNazwa,"
           + "@bankNumer " +

           ",0," +
            "@telefon2 " +
           ",@email2," +
            "" + nrCzas.Value.ToString("n0") + "," +
            "@grupa," +
            "@cecha," +
            "@rodzaj," +
            "@komunikat," +
            "" + nrDniSpoznienia.Value.ToString("n0") + "," +
            "" + chOsFiz.Checked.ToString().Replace("True","1").Replace("False","0") + "," +
            "@regon," +
            "@krs," +
            "@formaPlatnosci," +
            "" + cbKraj.SelectedValue.ToString() + "," +
            "" + chJednostkaSamo.Checked.ToString().Replace("True", "1").Replace("False", "0") + "," +
            "" + chGrupaVat.Checked.ToString().Replace("True", "1").Replace("False", "0") + "," +
            "@bdo " +
            ")";


            // Takes the KONTRAHENT branch only when wfmagPodmiot is positive and SubiektNIP
            // differs from the literal in the condition.
            if (Properties.Settings.Default.wfmagPodmiot > 0 && Properties.Settings.Default.SubiektNIP!="1234567890")
            {
                // Copies the highest-id KONTRAHENT row of that firm named Sprzedaż detaliczna and
                // overrides name, full name, NIP, address, e-mail and phone. The new id is the
                // table maximum plus one and also serves as its own payer id. NAZWA takes
                // @nazwaSkrocona, which is the symbol, cut to 50, and NIPL takes the NIP without
                // dashes. If no such source row exists, the INSERT adds nothing.
                symb = ("INSERT INTO [KONTRAHENT]\r\n" +
           "           ([ID_KONTRAHENTA]\r\n" +
           "           ,[ID_GRUPY]\r\n" +
           "           ,[ID_FIRMY]\r\n" +
           "           ,[ID_TABELI_ODSETEK]\r\n" +
           "           ,[ID_RACHUNKU]\r\n" +
           "           ,[ID_KLASYFIKACJI]\r\n" +
           "           ,[NAZWA]\r\n" +
           "           ,[SYM_KRAJU]\r\n" +
           "           ,[ID_PLATNIKA]\r\n" +
           "           ,[WOJEWODZTWO]\r\n" +
           "           ,[NAZWA_PELNA]\r\n" +
           "           ,[ODBIORCA]\r\n" +
           "           ,[DOSTAWCA]\r\n" +
           "           ,[NIP]\r\n" +
           "           ,[REGON]\r\n" +
           "           ,[PLATNIK_VAT]\r\n" +
           "           ,[LIMIT_KUPIECKI]\r\n" +
           "           ,[FORMA_PLATNOSCI]\r\n" +
           "           ,[TERMIN_NALEZNOSCI]\r\n" +
           "           ,[TERMIN_ZOBOWIAZAN]\r\n" +
           "           ,[PRIORYTET]\r\n" +
           "           ,[KOD_KRESKOWY]\r\n" +
           "           ,[DRUKUJ_OSTRZEZENIE]\r\n" +
           "           ,[POKAZUJ_OSTRZEZENIE]\r\n" +
           "           ,[OSTRZEZENIE]\r\n" +
           "           ,[UWAGI]\r\n" +
           "           --,[KOD_KONTRAHENTA]\r\n" +
           "           ,[KOD_POCZTOWY]\r\n" +
           "           ,[MIEJSCOWOSC]\r\n" +
           "           ,[ULICA_LOKAL]\r\n" +
           "           ,[ADRES_WWW]\r\n" +
           "           ,[SEMAFOR]\r\n" +
           "           ,[FLAGA_STANU]\r\n" +
           "           ,[NIPL]\r\n" +
           "           ,[DOS_KOD]\r\n" +
           "           ,[ZGODA_NA_PRZETWARZANIE]\r\n" +
           "           ,[KTO_WPISAL]\r\n" +
           "           ,[KTO_POPRAWIL]\r\n" +
           "           ,[DOMYSLNY_RABAT]\r\n" +
           "           ,[ADRES_EMAIL]\r\n" +
           "           ,[ID_HANDLOWCA]\r\n" +
           "           ,[WYROZNIK]\r\n" +
           "           ,[POLE1]\r\n" +
           "           ,[POLE2]\r\n" +
           "           ,[POLE3]\r\n" +
           "           ,[POLE4]\r\n" +
           "           ,[POLE5]\r\n" +
           "           ,[POLE6]\r\n" +
           "           ,[POLE7]\r\n" +
           "           ,[POLE8]\r\n" +
           "           ,[POLE9]\r\n" +
           "           ,[POLE10]\r\n" +
           "           ,[KontrahentUE]\r\n" +
           "           ,[KLUCZ]\r\n" +
           "           ,[UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM]\r\n" +
           "           --,[ID_KONTRAHENTA_JST]\r\n" +
           "           ,[SYM_KRAJU_KOR]\r\n" +
           "           ,[KOD_POCZTOWY_KOR]\r\n" +
           "           ,[MIEJSCOWOSC_KOR]\r\n" +
           "           ,[ULICA_LOKAL_KOR]\r\n" +
           "           ,[WOJEWODZTWO_KOR]\r\n" +
           "           ,[PESEL]\r\n" +
           "           ,[DOKUMENT_TOZSAMOSCI_NAZWA]\r\n" +
           "           ,[DOKUMENT_TOZSAMOSCI_NUMER]\r\n" +
           "           ,[DOKUMENT_WYDANY_PRZEZ]\r\n" +
           "           ,[DOKUMENT_DATA_WYDANIA]\r\n" +
           "           ,[RAKS_KOD_KONTRAHENTA]\r\n" +
           "           ,[BLOKOWANIE]\r\n" +
           "           ,[KP_ID_Zdarzenia]\r\n" +
           "           ,[Incydentalny]\r\n" +
           "           ,[ZABLOKOWANY]\r\n" +
           "           ,[AUTOFISKALIZACJA]\r\n" +
           "           ,[ZBIORCZE_PLATNOSCI]\r\n" +
           "           ,[LOJAL_PKT]\r\n" +
           "           ,[LOJAL_WARTOSC]\r\n" +
           "           ,[MP]\r\n" +
           "           ,[PODLEGA_PROMOCJI]\r\n" +
           "           ,[WEWNETRZNY]\r\n" +
           "           ,[OPERATOR_PLATNOSCI]\r\n" +
           "           ,[ZGODA_NA_FAKTURY_ELEKTRONICZNE]\r\n" +
           "           ,[ID_FORMY_DOSTAWY_DOM]\r\n" +
           "           ,[ID_MIEJSCA_DOSTAWY_DOM]\r\n" +
           "           ,[ID_ETYKIETY]\r\n" +
           "           ,[NR_AKCYZOWY]\r\n" +
           "           ,[AKCYZA_ZWOLNIONY]\r\n" +
           "           ,[DOM_SYM_WAL]\r\n" +
           "           ,[VAT_CZYNNY]\r\n" +
           "           ,[TELEFON_FIRMOWY]\r\n" +
           "           ,[KTORY_MAIL_DO_RAPORTOW]\r\n" +
           "           ,[DOSTEPNY_W_B2B]\r\n" +
           "           ,[POWIAT]\r\n" +
           "           ,[POWIAT_KOR]\r\n" +
           "           ,[ID_ALLEGRO]\r\n" +
           "           ,[LOGIN_ALLEGRO]\r\n" +
           "           ,[PRG_LOJAL]\r\n" +
           "           ,[PRG_LOJAL_KWOTA]\r\n" +
           "           ,[DNI_PO_TERMINIE])\r\n" +
           "       \r\n" +
           "SELECT \r\n" +
           "(select max(id_kontrahenta)+1 from KONTRAHENT) [ID_KONTRAHENTA]\r\n" +
           "      ,1 [ID_GRUPY] \r\n" +
           "\r\n" +
           "      ,<idFirmy>[ID_FIRMY]-------\r\n" +
           "\r\n" +
           "      ,[ID_TABELI_ODSETEK]\r\n" +
           "      ,[ID_RACHUNKU]\r\n" +
           "      ,[ID_KLASYFIKACJI]\r\n" +
           "      ,left(@nazwaSkrocona,50)[NAZWA]\r\n" +
           "\r\n" +
           "      ,[SYM_KRAJU]\r\n" +
           "      ,(select max(id_kontrahenta)+1 from KONTRAHENT) [ID_PLATNIKA]\r\n" +
           "      ,'' [WOJEWODZTWO]\r\n" +
           "      ,left(@nazwapelna,200)[NAZWA_PELNA]-------------\r\n" +
           "\r\n" +
           "      ,[ODBIORCA]\r\n" +
           "      ,[DOSTAWCA]\r\n" +
           "      ,@nip[NIP]-----------\r\n" +
           "\r\n" +
           "      ,'' [REGON]\r\n" +
           "      ,1 [PLATNIK_VAT]\r\n" +
           "      ,[LIMIT_KUPIECKI]\r\n" +
           "      ,[FORMA_PLATNOSCI]\r\n" +
           "      ,[TERMIN_NALEZNOSCI]\r\n" +
           "      ,[TERMIN_ZOBOWIAZAN]\r\n" +
           "      ,[PRIORYTET]\r\n" +
           "      ,[KOD_KRESKOWY]\r\n" +
           "      ,[DRUKUJ_OSTRZEZENIE]\r\n" +
           "      ,[POKAZUJ_OSTRZEZENIE]\r\n" +
           "      ,[OSTRZEZENIE]\r\n" +
           "      ,[UWAGI]\r\n" +
           "      --,(select max(id_kontrahenta)+1 from KONTRAHENT)  [KOD_KONTRAHENTA]\r\n" +
           "      ,@kod[KOD_POCZTOWY]-----------\r\n" +
           "\r\n" +
           "      , @miasto[MIEJSCOWOSC]---------\r\n" +
           "\r\n" +
           "      ,@ulNumerdomu[ULICA_LOKAL]---------------\r\n" +
           "\r\n" +
           "      ,[ADRES_WWW]\r\n" +
           "      ,[SEMAFOR]\r\n" +
           "      ,[FLAGA_STANU]\r\n" +
           "      ,replace(@nip,'-','') [NIPL]--------------\r\n" +
           "\r\n" +
           "      ,[DOS_KOD]\r\n" +
           "      ,[ZGODA_NA_PRZETWARZANIE]\r\n" +
           "      ,'SerwisGT'[KTO_WPISAL]\r\n" +
           "      ,[KTO_POPRAWIL]\r\n" +
           "      ,[DOMYSLNY_RABAT]\r\n" +
           "      ,@email[ADRES_EMAIL]-------------\r\n" +
           "\r\n" +
           "      ,[ID_HANDLOWCA]\r\n" +
           "      ,''[WYROZNIK]\r\n" +
           "      ,''[POLE1]\r\n" +
           "      ,''[POLE2]\r\n" +
           "      ,''[POLE3]\r\n" +
           "      ,''[POLE4]\r\n" +
           "      ,''[POLE5]\r\n" +
           "      ,''[POLE6]\r\n" +
           "      ,''[POLE7]\r\n" +
           "      ,''[POLE8]\r\n" +
           "      ,''[POLE9]\r\n" +
           "      ,''[POLE10]\r\n" +
           "      ,0 [KontrahentUE]\r\n" +
           "      ,left(@nazwapelna,200) [KLUCZ]-----------\r\n" +
           "\r\n" +
           "      ,[UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM]\r\n" +
           "      --,[ID_KONTRAHENTA_JST]\r\n" +
           "      ,'PL'[SYM_KRAJU_KOR]\r\n" +
           "      ,[KOD_POCZTOWY_KOR]\r\n" +
           "      ,[MIEJSCOWOSC_KOR]\r\n" +
           "      ,[ULICA_LOKAL_KOR]\r\n" +
           "      ,[WOJEWODZTWO_KOR]\r\n" +
           "      ,[PESEL]\r\n" +
           "      ,'Dowód osobisty' [DOKUMENT_TOZSAMOSCI_NAZWA]\r\n" +
           "      ,[DOKUMENT_TOZSAMOSCI_NUMER]\r\n" +
           "      ,[DOKUMENT_WYDANY_PRZEZ]\r\n" +
           "      ,[DOKUMENT_DATA_WYDANIA]\r\n" +
           "      ,'' [RAKS_KOD_KONTRAHENTA]\r\n" +
           "      ,[BLOKOWANIE]\r\n" +
           "      ,[KP_ID_Zdarzenia]\r\n" +
           "      ,[Incydentalny]\r\n" +
           "      ,[ZABLOKOWANY]\r\n" +
           "      ,[AUTOFISKALIZACJA]\r\n" +
           "      ,[ZBIORCZE_PLATNOSCI]\r\n" +
           "      ,0 [LOJAL_PKT]\r\n" +
           "      ,0 [LOJAL_WARTOSC]\r\n" +
           "      ,[MP]\r\n" +
           "      ,[PODLEGA_PROMOCJI]\r\n" +
           "      ,[WEWNETRZNY]\r\n" +
           "      ,[OPERATOR_PLATNOSCI]\r\n" +
           "      ,[ZGODA_NA_FAKTURY_ELEKTRONICZNE]\r\n" +
           "      ,[ID_FORMY_DOSTAWY_DOM]\r\n" +
           "      ,[ID_MIEJSCA_DOSTAWY_DOM]\r\n" +
           "      ,[ID_ETYKIETY]\r\n" +
           "      ,[NR_AKCYZOWY]\r\n" +
           "      ,[AKCYZA_ZWOLNIONY]\r\n" +
           "      ,[DOM_SYM_WAL]\r\n" +
           "      ,0 [VAT_CZYNNY]\r\n" +
           "      ,@telefon[TELEFON_FIRMOWY]----\r\n" +
           "\r\n" +
           "      ,[KTORY_MAIL_DO_RAPORTOW]\r\n" +
           "      ,[DOSTEPNY_W_B2B]\r\n" +
           "      ,'' [POWIAT]\r\n" +
           "      ,[POWIAT_KOR]\r\n" +
           "      ,[ID_ALLEGRO]\r\n" +
           "      ,[LOGIN_ALLEGRO]\r\n" +
           "      ,[PRG_LOJAL]\r\n" +
           "      ,[PRG_LOJAL_KWOTA]\r\n" +
           "      ,[DNI_PO_TERMINIE]\r\n" +
           "  FROM [KONTRAHENT] where ID_FIRMY=<idFirmy> and NAZWA='Sprzedaż detaliczna' and ID_KONTRAHENTA= (select max(id_kontrahenta) from KONTRAHENT where nazwa='Sprzedaż detaliczna' and ID_FIRMY=<idFirmy>)")
            .Replace("<idFirmy>", Properties.Settings.Default.wfmagPodmiot.ToString())
            .Replace("gfdgdfgd","")
            ;
            }



            // In edit mode this UPDATE of the standalone table, keyed by @khid, replaces whatever
            // statement was built above; kh_opis is cleared on every save.
            if(edycja) {

                symb =  " UPDATE [nex_wyp__kontrahenci] " +
               " SET [kh_symbol] =@symbol " +
               "   ,[kh_nazwa] = @nazwa " +
               "   ,[kh_nazwapelna] = @nazwapelna " +
               "   ,[kh_kod] = @kod " +
               "   ,[kh_miasto] =@miasto " +
               "   ,[kh_ulica] = @ulica " +
               "   ,[kh_nrdomu] = @nrdom " +
               "   ,[kh_nrlokalu] = @nrlok " +
               "   ,[kh_nip] = @nip " +
               "   ,[kh_telefon] = @telefon " +
               "   ,[kh_email] =@email " +
               "   ,[kh_uwagi] = @uwagi " +
               "   ,[kh_opis] = '' " +
               "   ,[kh_bankNazwa] =@bankNazwa " +
               "   ,[kh_bankNumer] = @bankNumer" +
               "  ,[kh_telefon2] = @telefon2 " +
               "   ,[kh_email2] =@email2 " +
               " , [kh_czas]=" + nrCzas.Value.ToString("n0") + " " +
               " , kh_grupa=@grupa" +
               ",kh_cecha =@cecha" +
               ",kh_rodzaj=@rodzaj" +
               ", kh_komunikat = @komunikat " +
               ", kh_spoznienie =" + nrDniSpoznienia.Value.ToString("n0") + "" +
               ",kh_osfiz =  " + chOsFiz.Checked.ToString().Replace("True", "1").Replace("False", "0") + "" +
               ",kh_regon =@regon" +
               ", kh_krs = @krs" +
               ",kh_formaPlatnosci=@formaPlatnosci" +

               ", kh_krajId=" + cbKraj.SelectedValue.ToString() + "" +
               ",kh_jednSamoTerytKSef =  " + chJednostkaSamo.Checked.ToString().Replace("True", "1").Replace("False", "0") + "" +
               ",kh_grupaVatKSef =  " + chGrupaVat.Checked.ToString().Replace("True", "1").Replace("False", "0") + " " +
               " , kh_BDO = @bdo" +

               "   WHERE kh_id =@khid";


            }
            

            try
            {
                SqlCommand comm2 = new SqlCommand(symb, conn);
                comm2.Parameters.AddWithValue("@symbol", symbol.Text.Trim());
                comm2.Parameters.AddWithValue("@nazwa", zap.Trim());
                comm2.Parameters.AddWithValue("@nazwapelna", nazwapelna.Text.Trim());
                comm2.Parameters.AddWithValue("@kod", kod.Text.Trim());
                comm2.Parameters.AddWithValue("@miasto", miejscowosc.Text.Trim());
                comm2.Parameters.AddWithValue("@ulica", ulica.Text.Trim());
                comm2.Parameters.AddWithValue("@nrdom", nrdom.Text.Trim());
                comm2.Parameters.AddWithValue("@nrlok", nrlok.Text.Trim());
                comm2.Parameters.AddWithValue("@nip", nip.Text.Trim());
                comm2.Parameters.AddWithValue("@telefon", textTelefon.Text.Trim());
                comm2.Parameters.AddWithValue("@email", email.Text.Trim());
                comm2.Parameters.AddWithValue("@uwagi", textUwagi.Text.Trim());
                comm2.Parameters.AddWithValue("@bankNazwa", textBankNazwa.Text.Trim());
                comm2.Parameters.AddWithValue("@bankNumer", textBankNumer.Text.Trim());
                comm2.Parameters.AddWithValue("@telefon2", textTelefon2.Text.Trim());
                comm2.Parameters.AddWithValue("@email2", email2.Text.Trim());
                comm2.Parameters.AddWithValue("@grupa", cbGrupa.Text.Trim());
                comm2.Parameters.AddWithValue("@cecha", cbCecha.Text.Trim());
                comm2.Parameters.AddWithValue("@rodzaj", cbRodzaj.Text.Trim());
                comm2.Parameters.AddWithValue("@komunikat", textKomunikat.Text.Trim());
                comm2.Parameters.AddWithValue("@regon", textRegon.Text.Trim());
                comm2.Parameters.AddWithValue("@krs", textKrs.Text.Trim());
                comm2.Parameters.AddWithValue("@formaPlatnosci", cbPlatnosc.Text);
                comm2.Parameters.AddWithValue("@bdo", textBDO.Text.Trim());
                // The symbol doubles as the short name for the KONTRAHENT branch.
                comm2.Parameters.AddWithValue("@nazwaSkrocona", symbol.Text.Trim());
                // Joins street, house and flat as street house/flat and drops a trailing slash
                // when there is no flat: Polna, 5 and an empty flat give Polna 5; with flat 2 they
                // give Polna 5/2.
                comm2.Parameters.AddWithValue("@ulNumerdomu", (ulica.Text.Trim() + " " + nrdom.Text.Trim() + "/" + nrlok.Text.Trim()).TrimEnd('/'));
                comm2.Parameters.AddWithValue("@khid", khid);
                conn.Open();
                comm2.ExecuteNonQuery();
                conn.Close();


                // External sync after the local write. Only khid 0 skips it; new records, whose
                // khid is -1, go through it.
                if (Properties.Settings.Default.enovaBaza != "" && Properties.Settings.Default.enovaMagazynId > 0)
                {
                    if (khid != "0")
                    {

                        // An empty operator setting stops here, with the local row already written
                        // and the form left open.
                        if (Properties.Settings.Default.enovaOperator == "")
                        {
                            MessageBox.Show("Wypełnij operatora enova w ustawieniach.");
                            return;
                        }




                        try
                        {
                            // Passes the symbol to enovaLaczenie.wypisz and then runs the sync
                            // dialog. Afterwards exactly one row with this symbol and a negative
                            // id is expected.
                            enovaLaczenie enL = new enovaLaczenie();
                            enL.wypisz(symbol.Text.Trim().Replace("'", "''"), "KH", "KH", "1");


                            enovaSynchronizacja enS = new enovaSynchronizacja();
                            enS.ShowDialog();


                            SqlConnection conn55 = new SqlConnection(polacz);
                            conn55.Open();
                            SqlDataAdapter dataadapter55 = new SqlDataAdapter("select * from [nex_wyp__kontrahenci] where kh_symbol=@symbol and kh_id<0 ", conn55);
                            dataadapter55.SelectCommand.Parameters.AddWithValue("@symbol", symbol.Text.Trim());
                            DataTable dt55 = new DataTable();
                            dataadapter55.Fill(dt55);
                            conn55.Close();

                            // When the synchronised copy is found, every row with this symbol and
                            // a positive id, including the one just inserted, is deleted, so only
                            // the copy remains. Zero or several copies show an error and leave the
                            // form open.
                            if (dt55.Rows.Count == 1)
                            {
                                string symb2 = "delete from nex_wyp__kontrahenci where kh_symbol=@symbol and kh_id>0 ";
                                conn.Open();
                                SqlCommand comm20 = new SqlCommand(symb2, conn);
                                comm20.Parameters.AddWithValue("@symbol", symbol.Text.Trim());
                                comm20.ExecuteNonQuery();
                                conn.Close();
                            }
                            else
                            {
                                MessageBox.Show("Błąd dodania kontrahenta");
                                return;
                            }
                        }
                        catch
                        {
                            // Any exception in the sync block shows this add-on message, and the
                            // code then still reaches the OK close below.
                            MessageBox.Show("Doinstaluj bezpłatny dodatek: Sfera Serwis GT2 dla enova \r\ndostępny na stronie www produktu ");
                        }
                    }
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message);
            }
        }

        /// <summary>
        /// Upper-cases each typed character. Text set by code keeps its case.
        /// </summary>
        private void symbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = char.ToUpper(e.KeyChar);
        }

        /// <summary>
        /// Fills symbol with the current time to the millisecond, 17 digits that fit both the 20
        /// and the 50 limit, then moves focus to the name. fz_KeyUp also calls it, so a scanned
        /// record always gets a symbol.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
          
            symbol.Text = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            nazwapelna.Select();
        }

        private void liCzytnik_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            btCzytnik_Click(null, null);
        }

        /// <summary>
        /// Arms the 2D reader: the counter and fz are cleared, the link shows the ready state,
        /// focus moves to fz so the scanner's keystrokes land there, and a tooltip appears. The
        /// standard edition stops with a message before arming.
        /// </summary>
        private void btCzytnik_Click(object sender, EventArgs e)
        {
            liCzytnik.Visible = true;
            caps = false;
            // Switches Caps Lock off when it is on and records that in caps, so fz_KeyUp can
            // restore it.
            if (Control.IsKeyLocked(Keys.CapsLock))
            {
                try
                {
                    keybd_event(0x14, 0x45, 1, (UIntPtr)0);
                    keybd_event(0x14, 0x45, 3, (UIntPtr)0);
                    caps = true;
                }
                catch (Exception) { } // user32 tylko w Windows: pod Mono CapsLock zostaje bez zmian
            }
            if (Properties.Settings.Default.programStandard)
            {
                MessageBox.Show("Opcja dostępna tylko w wersji PRO.");
                return;
            }
            fz.Text = "";
            liCzytnik.Text = "Czytnik 2D: Stan: Gotowy.";
            liczbaZnakow = 0;
            fz.Select();
            ToolTip toolTip1 = new ToolTip() { ToolTipTitle = "Czytnik 2D - Gotowy", ToolTipIcon = ToolTipIcon.Info };
            toolTip1.Show("Czekam na kod z dowodu rejestracyjnego", btCzytnik, 0, -30, 3000);
        }

        /// <summary>
        /// Number of key releases since the reader was armed; shown as progress in liCzytnik and
        /// reset by btCzytnik_Click.
        /// </summary>
        private int liczbaZnakow = 0;
        private void fz_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Each key release increases the counter; releasing Return ends the scan and decodes fz. A
        /// decoded record is a list separated by |, whose fields 16 and 21 to 26 fill name,
        /// postcode, town, street, house and flat. Afterwards focus moves to btDodaj, fz is
        /// cleared, and Caps Lock is switched back on if it was on before.
        /// </summary>
        private void fz_KeyUp(object sender, KeyEventArgs e)
        {
            liczbaZnakow++;
            liCzytnik.Text = "Przetwarzam: " + liczbaZnakow;
            if (e.KeyData.ToString() == Keys.Return.ToString())
            {
                try
                {
                    linkLabel1_LinkClicked(null, null);

                    string str = "";

                    // Up to 22 attempts. Attempt i drops the last i characters and tries decoding
                    // first without the first character, then with it. The first text that decode
                    // accepts without throwing wins. If every attempt throws, str stays empty.
                    for (int i = 0; i < 22; i++)
                    {
                        dowody.PolishCarRegistrationDecoder p = new dowody.PolishCarRegistrationDecoder();
                        try
                        {

                            str = p.decode(fz.Text.Remove(fz.Text.Length - i, i).Remove(0, 1));
                            break;
                        }
                        catch
                        {
                            try
                            {
                                str = p.decode(fz.Text.Remove(fz.Text.Length - i, i));
                                break;
                            }
                            catch
                            {
                            }
                        }
                        p = null;
                    }


                    // With an empty str, Split yields a single element, so reading field 16 throws
                    // and the catch shows the message instead of filling the fields.
                    string[] coldane = str.Split('|');

                    // Only in the standalone mode (limit 50) does the name replace the timestamp
                    // symbol, cut to 50 characters; other modes keep the generated symbol.
                    if (symbol.MaxLength == 50)
                    {
                        if (coldane[16].Length > 50)
                        {
                            symbol.Text = coldane[16].Substring(0, 50);
                        }
                        else
                        {
                            symbol.Text = coldane[16];
                        }
                    }

                    nazwapelna.Text = coldane[16];
                    kod.Text = coldane[21];
                    miejscowosc.Text = coldane[22];
                    // An empty field 22 falls back to field 23.
                    if (miejscowosc.Text == "") { miejscowosc.Text = coldane[23]; }
                    ulica.Text = coldane[24];

                    nrdom.Text = coldane[25];
                    nrlok.Text = coldane[26];
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                liCzytnik.Text = "Wczytaj dane z czytnika 2D";

                btDodaj.Select();
                fz.Text = "";
                // Restores Caps Lock only if btCzytnik_Click switched it off.
                if (caps)
                {
                    keybd_event(0x14, 0x45, 1, (UIntPtr)0);
                    keybd_event(0x14, 0x45, 3, (UIntPtr)0);
                }
            }
        }

        /// <summary>
        /// Fetches company data by NIP through the GUS dialog and copies it into the fields. When
        /// editing an existing record it asks first, defaulting to No. In the standalone mode an
        /// empty symbol takes the name cut to 50, or the NIP when kontrahentGusNipDoSymbolu is set.
        /// In other modes an empty symbol takes the NIP. Afterwards an expired subscription clears
        /// every field it filled.
        /// </summary>
        private void btGus_Click(object sender, EventArgs e)
        {
            if (edycja)
            {
                if (MessageBox.Show("Edytujesz istniejącego kontrahenta, dane zostaną nadpisane.\r\nCzy kontynuować?", "Edycja kontrahenta", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
            }

            GUS g1 = new GUS();
            g1.textBox2.Text = nip.Text;
            g1.ShowDialog();

            if (g1.DialogResult == DialogResult.OK)
            {
                if (symbol.MaxLength == 50 && symbol.Text=="")
                {
                    if (g1.d_nazwa.Length > 50)
                    {
                        symbol.Text = g1.d_nazwa.Substring(0, 50);
                    }
                    else
                    {
                        symbol.Text = g1.d_nazwa;
                    }

                    if (Properties.Settings.Default.kontrahentGusNipDoSymbolu)
                    {
                        symbol.Text = g1.d_NIP;
                    }
                }
                // Under optimaMagazynId the name is split across three 50-character lines: a
                // 120-character name gives characters 0-49, 50-99 and 100-119. A Substring that
                // runs past the end throws, and the catch takes the rest instead. When even that
                // fails, e.g. a 30-character name at the second line, the outer catch leaves the
                // remaining lines untouched.
                if (Properties.Settings.Default.optimaMagazynId > 0)
                {
              
                    try
                    {
                        try
                        {
                            textNazwa1.Text = g1.d_nazwa.Substring(0, 50).Trim();
                        }
                        catch
                        {
                            textNazwa1.Text = g1.d_nazwa.Substring(0, g1.d_nazwa.Length).Trim();
                        }

                        try
                        {
                            textNazwa2.Text = g1.d_nazwa.Substring(50, 50).Trim();
                        }
                        catch
                        {
                            textNazwa2.Text = g1.d_nazwa.Substring(50, g1.d_nazwa.Length - 50).Trim();
                        }

                        try
                        {
                            textNazwa3.Text = g1.d_nazwa.Substring(100, 50).Trim();
                        }
                        catch
                        {
                            textNazwa3.Text = g1.d_nazwa.Substring(100, g1.d_nazwa.Length - 100).Trim();
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    nazwapelna.Text = g1.d_nazwa;
                }
                ulica.Text = g1.d_adSiedzUlica_Nazwa;
                nrdom.Text = g1.d_adSiedzNumerNieruchomosci;
                nrlok.Text = g1.d_adSiedzNumerLokalu;
                miejscowosc.Text = g1.d_adSiedzMiejscowosc_Nazwa;
                // A five-digit code such as 12345 becomes 12-345. Shorter text makes Substring
                // throw and is copied unchanged.
                try {
                    kod.Text = g1.d_adSiedzKodPocztowy.Substring(0, 2) + "-" + g1.d_adSiedzKodPocztowy.Substring(2, 3); }
                    catch {
                    kod.Text = g1.d_adSiedzKodPocztowy;
                }
                nip.Text = g1.d_NIP;
                if (symbol.Text == "")
                {
                    symbol.Text = g1.d_NIP;
               
                }
                email.Text = g1.d_adresEmail;
                textTelefon.Text = g1.d_numerTelefonu;

                btDodaj.Select();
                // The subscription date is compared with today's date as a yyyyMMdd number. Once
                // it is earlier, the looked-up data is cleared again and focus returns to symbol.
                if (Properties.Settings.Default.programAbonamentData < Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd")))
                {
                    MessageBox.Show("Abonament na ulepszenia wygasł,\r\nopcja dostępna tylko dla posiadaczy aktywnego abonamentu.");
                    symbol.Text = "";
                    nazwapelna.Text = "";
                    ulica.Text = "";
                    nrdom.Text = "";
                    nrlok.Text = "";
                    miejscowosc.Text = "";
                    kod.Text = "";
                    nip.Text = "";
                    symbol.Text = "";
                    email.Text = "";
                    textTelefon.Text = "";
                    symbol.SelectAll();
                    symbol.Select();
                }
            }

        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before its controls. Escape closes; Ctrl+Enter
        /// or F12 saves, but only for a new record.
        /// </summary>
        private void klientAdd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData.ToString() == Keys.Escape.ToString())
            {
                Close();
            }
            // Matches the KeyData text, which for Enter with Ctrl reads Return, Control.
            if (e.KeyData.ToString() == "Return, Control" || e.KeyData.ToString() == "F12")
            {
                if (!edycja)
                {
                    btDodaj_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Opens the discount and price window for this khid once the record is saved. While
        /// btDodaj still reads Dodaj, and whenever opening fails, a tooltip asks the user to save
        /// first.
        /// </summary>
        private void btRabat_Click(object sender, EventArgs e)
        {
            if (btDodaj.Text == "Dodaj")
            {
                ToolTip toolTip1 = new ToolTip() { ToolTipTitle = "Uwaga", ToolTipIcon = ToolTipIcon.Info };
                toolTip1.Show("Najpierw dodaj (zapisz) kontrahenta", btRabat, btRabat.Width, 0, 5000);
                return;
            }

            try
            {
                kontrahenciRabat f1 = new kontrahenciRabat();
                f1.khid = khid;
                f1.ShowDialog();
            }
            catch
            {
                ToolTip toolTip1 = new ToolTip() { ToolTipTitle = "Uwaga", ToolTipIcon = ToolTipIcon.Info };
                toolTip1.Show("Najpierw dodaj (zapisz) kontrahenta", btRabat, btRabat.Width, 0, 5000);
            }
        }

        /// <summary>
        /// Same guard as btRabat_Click. It opens the vehicles window with its saved size and
        /// refreshes informacje when that window closes, so the vehicle count updates.
        /// </summary>
        private void btPojazdy_Click(object sender, EventArgs e)
        {
            if (btDodaj.Text == "Dodaj")
            {
                ToolTip toolTip1 = new ToolTip() { ToolTipTitle = "Uwaga", ToolTipIcon = ToolTipIcon.Info };
                toolTip1.Show("Najpierw dodaj (zapisz) kontrahenta", btPojazdy, btPojazdy.Width, 0, 5000);
                return;
            }

            try
            {
                pojazdy f1 = new pojazdy();
                f1.tryb = "pojazdy";
                f1.Size = Properties.Settings.Default.OknoPojazdy;
                f1.kh_id = khid;
                f1.ShowDialog();
                informacje();
            }
            catch
            {
                ToolTip toolTip1 = new ToolTip() { ToolTipTitle = "Uwaga", ToolTipIcon = ToolTipIcon.Info };
                toolTip1.Show("Najpierw dodaj (zapisz) kontrahenta", btPojazdy, btPojazdy.Width, 0, 5000);
            }
        }

        /// <summary>
        /// Toggles between the designer's minimum and maximum sizes, saves the new size and reloads
        /// informacje, which only queries in the wide state.
        /// </summary>
        private void btInfo_Click(object sender, EventArgs e)
        {
            if (this.Width < this.MaximumSize.Width)
            {
                this.Size = this.MaximumSize;
                this.Refresh();
            }
            else
            {
                this.Size = this.MinimumSize;
            }
            Properties.Settings.Default.OknoKlient = this.Size;
            Properties.Settings.Default.Save();

            informacje();
        }

        /// <summary>
        /// Saves the size on every close, so the constructor reopens the form at the same width and
        /// informacje runs or skips its queries the same way.
        /// </summary>
        private void klientAdd_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.OknoKlient = this.Size;
            Properties.Settings.Default.Save();
        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Attaches a file to this customer through bibliotekaDodaj and reloads the list when that
        /// dialog returns OK.
        /// </summary>
        private void btFotoDodaj_Click(object sender, EventArgs e)
        {
            try
            {
                bibliotekaDodaj f = new bibliotekaDodaj();
                f.idKartoteki = khid;
                f.typKartoteki = "kontrahent";
                f.ShowDialog();
                if (f.DialogResult == DialogResult.OK)
                { TabelaFoto(); }
            }
            catch (Exception ex)
            {
                MessageBox.Show("błąd dodania foto: " + ex.Message);
            }
        }

        /// <summary>
        /// Loads the customer's files and pictures, hides the id column, zooms the image column and
        /// applies the column widths saved by label35_Click. Any failure leaves the grid as it was.
        /// </summary>
        private void TabelaFoto()
        {
            try
            {
                SqlConnection conn = new SqlConnection(polacz);
                conn.Open();
                SqlDataAdapter dataadapter = new SqlDataAdapter("" +
                                "select " +

                                " pojf_id" +
                                " ,pojf_nazwa Nazwa" +
                                " ,pojf_opis Opis " +
                                ",pojf_image Zdjęcie, pojf_plik Plik" +
                                ",pojf_dodano Dodano " +
                                "from nex_wyp_pojazdyFoto where pojf_rodzaj='kontrahent' and pojf_idpoj=@khid order by pojf_nazwa", conn);
                dataadapter.SelectCommand.Parameters.AddWithValue("@khid", khid);

                DataTable dt = new DataTable();
                dataadapter.Fill(dt);


                dgvFoto.DataSource = dt;
                dgvFoto.Refresh();
                conn.Close();

                // Casts the Zdjęcie column to an image column; if the cast throws, the catch skips
                // the rest of the styling.
                DataGridViewImageColumn columnf = (DataGridViewImageColumn)dgvFoto.Columns["Zdjęcie"];
                columnf.ImageLayout = DataGridViewImageCellLayout.Zoom;
                dgvFoto.RowTemplate.Height = 50;

          
                foreach (DataGridViewColumn kolumna in this.dgvFoto.Columns)
                {
                    kolumna.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    kolumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                    if (kolumna.Name == "pojf_id")
                    {
                        kolumna.Visible = false;
                    }

                    if (kolumna.Name == "Netto" || kolumna.Name == "Brutto" || kolumna.Name == "Kaucja")
                    {
                        kolumna.DefaultCellStyle.Format = "n2";
                        kolumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    if (kolumna.Name == "Przeg. Licznik")
                    {
                        kolumna.DefaultCellStyle.Format = "n0";
                        kolumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    if (kolumna.Name == "Stan")
                    {
                        kolumna.DefaultCellStyle.Format = "n3";
                        kolumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }

                // Widths are applied by column index from the semicolon list, e.g. 0;150;200 sets
                // the first three columns. The first missing or non-numeric entry ends the loop,
                // and later columns keep their size.
                String[] szerokosci = Properties.Settings.Default.OknoKlientTabelaFoto.Split(';');
                foreach (DataGridViewColumn kolumna in this.dgvFoto.Columns)
                {
                    try
                    {
                        kolumna.Width = Convert.ToInt16(szerokosci[kolumna.Index]);
                    }
                    catch
                    {
                        break;
                    }
                }



            }
            catch (Exception) { }
        }

        /// <summary>
        /// Loads every service order of this customer for the selected purpose, newest first, with
        /// net and gross totals. In the standard edition the query is swapped for a one-cell
        /// notice.
        /// </summary>
        private void TabelaZleceniaFull()
        {
            try
            {
                SqlConnection conn = new SqlConnection(polacz);
                conn.Open();
                string sql = "select " +
                    " zl_id,zl_dataOtwarcia Data" +
                    ", zl_nrpelny Numer" +
                    ", poj_nrrej+' '+poj_marka+' '+poj_model Pojazd, zl_wartoscTowaryN+zl_wartoscUslugiN Netto,zl_wartoscTowaryB+zl_wartoscUslugiB Brutto " +
                    "from nex_wyp_SerZlecenia " +
                    "left join nex_wyp_pojazdy on zl_pojid=poj_id " +
                    "where zl_przeznaczenie =@przeznaczenie and zl_khid=@khid" +
                    " order by zl_dataOtwarcia desc,Numer desc";

                if (Properties.Settings.Default.programStandard){sql = "select 'Dostępne w wersji PRO' Uwaga"; }


                SqlDataAdapter dataadapter = new SqlDataAdapter(sql, conn);
                dataadapter.SelectCommand.Parameters.AddWithValue("@przeznaczenie", Properties.Settings.Default.programWybranyPrzeznaczenie);
                dataadapter.SelectCommand.Parameters.AddWithValue("@khid", khid);

                DataTable dt = new DataTable();
                dataadapter.Fill(dt);


                dgvZleceniaFull.DataSource = dt;
                conn.Close();


                

                // In the device mode the vehicle column header is renamed. With the notice query
                // that column does not exist, and the exception ends the method before the column
                // styling.
                if (Properties.Settings.Default.programWybranyPrzeznaczenie == "Urządzenia") { dgvZleceniaFull.Columns["pojazd"].HeaderText = "Urządzenie"; }
                foreach (DataGridViewColumn kolumna in this.dgvZleceniaFull.Columns)
                {
                    kolumna.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    kolumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                    if (kolumna.Name == "zl_id")
                    {
                        kolumna.Visible = false;
                    }

                    if (kolumna.Name == "Netto" || kolumna.Name == "Brutto" || kolumna.Name == "Kaucja")
                    {
                        kolumna.DefaultCellStyle.Format = "n2";
                        kolumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    }
                    if (kolumna.Name == "Przeg. Licznik")
                    {
                        kolumna.DefaultCellStyle.Format = "n0";
                        kolumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    }
                    if (kolumna.Name == "Stan")
                    {
                        kolumna.DefaultCellStyle.Format = "n3";
                        kolumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    }
                }



            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same as TabelaZleceniaFull, but for sales documents: each row shows the type mnemonic
        /// with the number, and the net and gross values.
        /// </summary>
        private void TabelaSprzedazFull()
        {
            try
            {
                SqlConnection conn = new SqlConnection(polacz);
                conn.Open();
                string sql = "select " +
                    " dok_id,dok_dataWystawienia Data" +
                    ", dok_mnem+' '+dok_nrpelny Numer" +
                    ", dok_wartoscNetto Netto,dok_wartoscBrutto Brutto " +
                    " from nex_wyp_dokumenty " +
                    "where dok_przeznaczenie =@przeznaczenie and dok_khid=@khid" +
                    " order by dok_dataWystawienia desc,Numer desc";
                if (Properties.Settings.Default.programStandard) { sql = "select 'Dostępne w wersji PRO' Uwaga"; }

                SqlDataAdapter dataadapter = new SqlDataAdapter(sql, conn);
                dataadapter.SelectCommand.Parameters.AddWithValue("@przeznaczenie", Properties.Settings.Default.programWybranyPrzeznaczenie);
                dataadapter.SelectCommand.Parameters.AddWithValue("@khid", khid);

                DataTable dt = new DataTable();
                dataadapter.Fill(dt);


                dgvSprzedazFull.DataSource = dt;
                conn.Close();
                foreach (DataGridViewColumn kolumna in this.dgvSprzedazFull.Columns)
                {
                    kolumna.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    kolumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                    if (kolumna.Name == "dok_id")
                    {
                        kolumna.Visible = false;
                    }

                    if (kolumna.Name == "Netto" || kolumna.Name == "Brutto" || kolumna.Name == "Kaucja")
                    {
                        kolumna.DefaultCellStyle.Format = "n2";
                        kolumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    }
                    if (kolumna.Name == "Przeg. Licznik")
                    {
                        kolumna.DefaultCellStyle.Format = "n0";
                        kolumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    }
                    if (kolumna.Name == "Stan")
                    {
                        kolumna.DefaultCellStyle.Format = "n3";
                        kolumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                    }
                }



            }
            catch (Exception) { }
        }


        /// <summary>
        /// Opens the selected file's record in bibliotekaDodaj, prefilled from the current row.
        /// With no row selected the exception is swallowed and nothing opens.
        /// </summary>
        private void btFotoPopraw_Click(object sender, EventArgs e)
        {
            try
            {
                bibliotekaDodaj f = new bibliotekaDodaj();
                f.idZdjecia = dgvFoto.CurrentRow.Cells["pojf_id"].Value.ToString();
                f.textfotosciezka.Text = dgvFoto.CurrentRow.Cells["Plik"].Value.ToString();
                f.laPlik.Text = dgvFoto.CurrentRow.Cells["Plik"].Value.ToString();
                f.textFotonazwa.Text = dgvFoto.CurrentRow.Cells["Nazwa"].Value.ToString();
                f.textFotoopis.Text = dgvFoto.CurrentRow.Cells["Opis"].Value.ToString();
                
                
                f.ShowDialog();
                if (f.DialogResult == DialogResult.OK)
                { 
                    TabelaFoto(); 
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Saves the current dgvFoto widths as a semicolon list in column order, the hidden id
        /// column included. This is the format TabelaFoto reads back.
        /// </summary>
        private void label35_Click(object sender, EventArgs e)
        {
            if (dgvFoto.Columns.Count >= 1)
            {
                try
                {
                    string szerok = "";
                    foreach (DataGridViewColumn kolumna in this.dgvFoto.Columns)
                    {
                        szerok = szerok + kolumna.Width.ToString() + ";";
                    }
                    szerok = szerok.TrimEnd(';');

                    Properties.Settings.Default.OknoKlientTabelaFoto = szerok;
                    Properties.Settings.Default.Save();

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Loads the sales, orders and files tabs each time they are selected. The information tab
        /// (index 0) is filled only by informacje.
        /// </summary>
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl2.SelectedIndex == 1)
            {
                TabelaSprzedazFull();
            }
            if (tabControl2.SelectedIndex == 2)
            {
                TabelaZleceniaFull();
            }

            if (tabControl2.SelectedIndex == 3)
            {
                TabelaFoto();
            }
        }

        /// <summary>
        /// Header cells report index -1 and are ignored. Other cells open the selected file through
        /// biblioteka.odczytajPlik.
        /// </summary>
        private void dgvFoto_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                biblioteka f1 = new biblioteka();
                f1.odczytajPlik(dgvFoto.CurrentRow.Cells["pojf_id"].Value.ToString());
            }
           
        }

        /// <summary>
        /// Deletes the selected file after a confirmation that defaults to No, then reloads the
        /// list. With no row selected the exception ends the handler quietly.
        /// </summary>
        private void btFotoUsun_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Usunąć zdjęcie : " + dgvFoto.CurrentRow.Cells["Nazwa"].Value.ToString() + "?", "Usuń", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)==DialogResult.Yes)
                {
                    SqlConnection conn = new SqlConnection(polacz);
                    conn.Open();
                    SqlCommand comm2 = new SqlCommand("delete from nex_wyp_pojazdyFoto " +
                        " where pojf_id=@pojfId", conn);
                    comm2.Parameters.AddWithValue("@pojfId", dgvFoto.CurrentRow.Cells["pojf_id"].Value.ToString());
                    comm2.ExecuteNonQuery();
                    conn.Close();
                    TabelaFoto();
                }
               
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens a web map search built from town, street, house number and postcode joined with +,
        /// through the system's default handler for web addresses.
        /// </summary>
        private void btMapa_Click(object sender, EventArgs e)
        {
            Process.Start("https://maps.google.com/maps?q=" + miejscowosc.Text + "+" + ulica.Text + "+" + nrdom.Text + "+" + kod.Text);
           
        }

        /// <summary>
        /// Same guard as btRabat_Click; opens the custom printouts window for this customer.
        /// </summary>
        private void btWydruki_Click(object sender, EventArgs e)
        {
            if (btDodaj.Text == "Dodaj")
            {
                ToolTip toolTip1 = new ToolTip() { ToolTipTitle = "Uwaga", ToolTipIcon = ToolTipIcon.Info };
                toolTip1.Show("Najpierw dodaj (zapisz) kontrahenta", btWydruki, btWydruki.Width, 0, 5000);
                return;
            }

            try
            {
                kontrahenciWydruki f1 = new kontrahenciWydruki();
                f1.khId = khid;
                f1.ShowDialog();
            }
            catch
            {
                ToolTip toolTip1 = new ToolTip() { ToolTipTitle = "Uwaga", ToolTipIcon = ToolTipIcon.Info };
                toolTip1.Show("Najpierw dodaj (zapisz) kontrahenta", btWydruki, btWydruki.Width, 0, 5000);
            }
        }

        private void dgvSprzedazFull_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            edycjeKartotek facik = new edycjeKartotek();
            // edycjeKartotek opens the record behind the clicked row; the grid reloads only when
            // it reports OK.
            facik.edycjaZ_Grida(dgvSprzedazFull, false);
            if (facik.dialogResult == DialogResult.OK) { TabelaSprzedazFull(); }
        }

        private void dgvZleceniaFull_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            edycjeKartotek facik = new edycjeKartotek();
            facik.edycjaZ_Grida(dgvZleceniaFull, false);
            if (facik.dialogResult == DialogResult.OK) { TabelaZleceniaFull(); }
        }

        private void dgvFoto_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Shows a full colour picker that starts from the current swatch, then copies the choice
        /// to both the swatch and label30; label30 is wired to this handler too.
        /// </summary>
        private void panelKolor_MouseClick(object sender, MouseEventArgs e)
        {


            ColorDialog colorDialog1 = new ColorDialog();
            colorDialog1.FullOpen = true;
            colorDialog1.Color = panelKolor.BackColor;

            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                panelKolor.BackColor = colorDialog1.Color;
                label30.BackColor = colorDialog1.Color;
            }
            
          
        }

        /// <summary>
        /// Saves the checkbox at once; klientAdd_Load restores it.
        /// </summary>
        private void chUzupelnijSymbol_MouseClick(object sender, MouseEventArgs e)
        {
            Properties.Settings.Default.OknoKlientUzupelnijSymbol = chUzupelnijSymbol.Checked;
            Properties.Settings.Default.Save();
        }

        private void chUzupelnijNazwe_MouseClick(object sender, MouseEventArgs e)
        {
            Properties.Settings.Default.OknoKlientUzupelnijNazwe = chUzupelnijNazwe.Checked;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Same guard as btRabat_Click; opens the printouts window in its RODO mode.
        /// </summary>
        private void btRodo_Click(object sender, EventArgs e)
        {
            if (btDodaj.Text == "Dodaj")
            {
                ToolTip toolTip1 = new ToolTip() { ToolTipTitle = "Uwaga", ToolTipIcon = ToolTipIcon.Info };
                toolTip1.Show("Najpierw dodaj (zapisz) kontrahenta", btRodo, btRodo.Width, 0, 5000);
                return;
            }

            try
            {
                kontrahenciWydruki f1 = new kontrahenciWydruki();
                f1.trybWyswietlenia = "RODO";
                f1.khId = khid;
                f1.ShowDialog();
            }
            catch
            {
                ToolTip toolTip1 = new ToolTip() { ToolTipTitle = "Uwaga", ToolTipIcon = ToolTipIcon.Info };
                toolTip1.Show("Najpierw dodaj (zapisz) kontrahenta", btRodo, btRodo.Width, 0, 5000);
            }
        }

        /// <summary>
        /// Same guard as btRabat_Click; opens the dictionary window for this customer's staff, with
        /// a caption built from textNazwa1 and nazwapelna.
        /// </summary>
        private void btPracownicy_Click(object sender, EventArgs e)
        {
            if (btDodaj.Text == "Dodaj")
            {
                ToolTip toolTip1 = new ToolTip() { ToolTipTitle = "Uwaga", ToolTipIcon = ToolTipIcon.Info };
                toolTip1.Show("Najpierw dodaj (zapisz) kontrahenta", btPracownicy, btPracownicy.Width, 0, 5000);
                return;
            }

            try
            {
                slownik1 f1 = new slownik1();
                f1.typSlownik = "Pracownicy kontrahenta";
                f1.idGlowny =khid;
                f1.laOpis.Text= "Pracownicy kontrahenta:\r\n" + textNazwa1.Text + nazwapelna.Text;

                f1.ShowDialog();
            }
            catch
            {
                ToolTip toolTip1 = new ToolTip() { ToolTipTitle = "Uwaga", ToolTipIcon = ToolTipIcon.Info };
                toolTip1.Show("Najpierw dodaj (zapisz) kontrahenta", btPracownicy, btPracownicy.Width, 0, 5000);
            }
        }

        /// <summary>
        /// Runs the bundled vatStatus\vat.exe for the NIP with spaces, dashes and double quotes
        /// removed, wrapped in quotes; e.g. 123-45 67 becomes the quoted argument 1234567. It
        /// refuses when the subscription date is before today.
        /// </summary>
        private void btVat_Click(object sender, EventArgs e)
        {
           
            if (Properties.Settings.Default.programAbonamentData< Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd")))
            {
                MessageBox.Show("Abonament na ulepszenia wygasł,\r\nopcja dostępna tylko dla posiadaczy aktywnego abonamentu.");
                return;
            }

            string nip2 = "";
            try
            {
                nip2 = nip.Text.Trim().Replace(" ", "").Replace("-","").Replace("\"", "").Trim();
            }
            catch
            {
            }

            try
            {
                ProcessStartInfo procInfo = new ProcessStartInfo();
                procInfo.FileName = Application.StartupPath + "\\vatStatus\\vat.exe";
                string arguments = "\"" + nip2 + "\"";
                procInfo.Arguments = arguments;

                Process.Start(procInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd sprawdzenia VAT: "+ex.Message);
            }
        }

        private void btOdswiez_Click(object sender, EventArgs e)
        {
            informacje();
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. symbol starts with a limit of 20, which Load raises to 50 as the
        /// standalone marker. nrCzas steps by 15 up to 1000 and is read-only. The 445 and 960
        /// widths are the two sizes btInfo toggles. KeyPreview lets klientAdd_KeyDown see keys
        /// first. panel1 starts disabled. r1 to r5 and rCDN1 are hidden boxes whose text comes from
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(klientAdd));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            this.symbol = new TextBox();
            this.nazwapelna = new TextBox();
            this.ulica = new TextBox();
            this.nrdom = new TextBox();
            this.nrlok = new TextBox();
            this.kod = new TextBox();
            this.miejscowosc = new TextBox();
            this.nip = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.email = new TextBox();
            this.label9 = new Label();
            this.r1 = new RichTextBox();
            this.r2 = new RichTextBox();
            this.r3 = new RichTextBox();
            this.r4 = new RichTextBox();
            this.r5 = new RichTextBox();
            this.linkLabel1 = new LinkLabel();
            this.textNazwa1 = new TextBox();
            this.textNazwa2 = new TextBox();
            this.textNazwa3 = new TextBox();
            this.rCDN1 = new RichTextBox();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.cbKraj = new ComboBox();
            this.btVat = new Button();
            this.chUzupelnijNazwe = new CheckBox();
            this.chUzupelnijSymbol = new CheckBox();
            this.btMapa = new Button();
            this.btInfo = new Button();
            this.panelPodstawowe = new Panel();
            this.btRabat = new Button();
            this.textUwagi = new TextBox();
            this.label15 = new Label();
            this.textTelefon = new TextBox();
            this.label14 = new Label();
            this.label10 = new Label();
            this.label13 = new Label();
            this.email2 = new TextBox();
            this.textTelefon2 = new TextBox();
            this.nrCzas = new NumericUpDown();
            this.btGus = new Button();
            this.btCzytnik = new Button();
            this.liCzytnik = new LinkLabel();
            this.fz = new TextBox();
            this.chOsFiz = new CheckBox();
            this.label16 = new Label();
            this.tabPage2 = new TabPage();
            this.panelDodatkowe = new Panel();
            this.textBDO = new TextBox();
            this.label32 = new Label();
            this.chGrupaVat = new CheckBox();
            this.chJednostkaSamo = new CheckBox();
            this.label31 = new Label();
            this.cbPlatnosc = new ComboBox();
            this.label30 = new Label();
            this.panelKolor = new Panel();
            this.textKrs = new TextBox();
            this.label29 = new Label();
            this.textRegon = new TextBox();
            this.label28 = new Label();
            this.nrDniSpoznienia = new NumericUpDown();
            this.label26 = new Label();
            this.btWydruki = new Button();
            this.label23 = new Label();
            this.textKomunikat = new TextBox();
            this.label22 = new Label();
            this.label21 = new Label();
            this.cbRodzaj = new ComboBox();
            this.label20 = new Label();
            this.cbCecha = new ComboBox();
            this.label19 = new Label();
            this.cbGrupa = new ComboBox();
            this.label11 = new Label();
            this.label12 = new Label();
            this.textBankNumer = new TextBox();
            this.textBankNazwa = new TextBox();
            this.dataGridView1 = new DataGridView();
            this.toolTip1 = new ToolTip(this.components);
            this.btPracownicy = new Button();
            this.btRodo = new Button();
            this.btOdswiez = new Button();
            this.chInformatory = new CheckBox();
            this.tabControl2 = new TabControl();
            this.tabPage3 = new TabPage();
            this.laInformatoryProZlec = new Label();
            this.laInformatoryProSprz = new Label();
            this.laInformatoryProWiz = new Label();
            this.btPojazdy = new Button();
            this.label18 = new Label();
            this.dgvWizytyHistoria = new DataGridView();
            this.label17 = new Label();
            this.dgvZleceniaHistoria = new DataGridView();
            this.laPojazdy = new Label();
            this.laSprzedaz = new Label();
            this.laZlecenia = new Label();
            this.laWizyty = new Label();
            this.laHistoriaZakupy = new Label();
            this.dgvSprzedazHistoria = new DataGridView();
            this.tabPage5 = new TabPage();
            this.dgvSprzedazFull = new DataGridView();
            this.tabPage6 = new TabPage();
            this.dgvZleceniaFull = new DataGridView();
            this.tabPage4 = new TabPage();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.dgvFoto = new DataGridView();
            this.panel1 = new Panel();
            this.label35 = new Label();
            this.button5 = new Button();
            this.btFotoUsun = new Button();
            this.btFotoPopraw = new Button();
            this.btFotoDodaj = new Button();
            this.label24 = new Label();
            this.label25 = new Label();
            this.label27 = new Label();
            this.label34 = new Label();
            this.btZamknij = new Button();
            this.btDodaj = new Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panelPodstawowe.SuspendLayout();
            ((ISupportInitialize)(this.nrCzas)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.panelDodatkowe.SuspendLayout();
            ((ISupportInitialize)(this.nrDniSpoznienia)).BeginInit();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((ISupportInitialize)(this.dgvWizytyHistoria)).BeginInit();
            ((ISupportInitialize)(this.dgvZleceniaHistoria)).BeginInit();
            ((ISupportInitialize)(this.dgvSprzedazHistoria)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((ISupportInitialize)(this.dgvSprzedazFull)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((ISupportInitialize)(this.dgvZleceniaFull)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.dgvFoto)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // symbol
            // 
            this.symbol.BackColor = Color.Azure;
            this.symbol.Location = new Point(75, 9);
            this.symbol.MaxLength = 20;
            this.symbol.Name = "symbol";
            this.symbol.Size = new Size(177, 20);
            this.symbol.TabIndex = 0;
            this.symbol.KeyPress += new KeyPressEventHandler(this.symbol_KeyPress);
            // 
            // nazwapelna
            // 
            this.nazwapelna.BackColor = Color.Azure;
            this.nazwapelna.Location = new Point(75, 65);
            this.nazwapelna.MaxLength = 255;
            this.nazwapelna.Multiline = true;
            this.nazwapelna.Name = "nazwapelna";
            this.nazwapelna.Size = new Size(329, 80);
            this.nazwapelna.TabIndex = 4;
            // 
            // ulica
            // 
            this.ulica.BackColor = Color.Azure;
            this.ulica.Location = new Point(75, 151);
            this.ulica.MaxLength = 60;
            this.ulica.Name = "ulica";
            this.ulica.Size = new Size(141, 20);
            this.ulica.TabIndex = 5;
            // 
            // nrdom
            // 
            this.nrdom.BackColor = Color.Azure;
            this.nrdom.Location = new Point(269, 151);
            this.nrdom.MaxLength = 5;
            this.nrdom.Name = "nrdom";
            this.nrdom.Size = new Size(40, 20);
            this.nrdom.TabIndex = 6;
            // 
            // nrlok
            // 
            this.nrlok.BackColor = Color.Azure;
            this.nrlok.Location = new Point(351, 151);
            this.nrlok.MaxLength = 5;
            this.nrlok.Name = "nrlok";
            this.nrlok.Size = new Size(53, 20);
            this.nrlok.TabIndex = 7;
            // 
            // kod
            // 
            this.kod.BackColor = Color.Azure;
            this.kod.Location = new Point(75, 177);
            this.kod.MaxLength = 8;
            this.kod.Name = "kod";
            this.kod.Size = new Size(66, 20);
            this.kod.TabIndex = 8;
            // 
            // miejscowosc
            // 
            this.miejscowosc.BackColor = Color.Azure;
            this.miejscowosc.Location = new Point(224, 177);
            this.miejscowosc.MaxLength = 40;
            this.miejscowosc.Name = "miejscowosc";
            this.miejscowosc.Size = new Size(180, 20);
            this.miejscowosc.TabIndex = 9;
            // 
            // nip
            // 
            this.nip.BackColor = Color.Azure;
            this.nip.Location = new Point(75, 203);
            this.nip.MaxLength = 20;
            this.nip.Name = "nip";
            this.nip.Size = new Size(113, 20);
            this.nip.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(18, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(44, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Symbol:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 65);
            this.label2.Name = "label2";
            this.label2.Size = new Size(55, 26);
            this.label2.TabIndex = 9;
            this.label2.Text = "    Nazwa \r\nPełna";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 154);
            this.label3.Name = "label3";
            this.label3.Size = new Size(32, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "ulica:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(222, 154);
            this.label4.Name = "label4";
            this.label4.Size = new Size(48, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "nr domu:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(315, 154);
            this.label5.Name = "label5";
            this.label5.Size = new Size(39, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "nr lok.:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 180);
            this.label6.Name = "label6";
            this.label6.Size = new Size(29, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Kod:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(147, 180);
            this.label7.Name = "label7";
            this.label7.Size = new Size(71, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Miejscowość:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(6, 206);
            this.label8.Name = "label8";
            this.label8.Size = new Size(28, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "NIP:";
            // 
            // email
            // 
            this.email.BackColor = Color.Azure;
            this.email.Location = new Point(72, 8);
            this.email.MaxLength = 100;
            this.email.Name = "email";
            this.email.Size = new Size(141, 20);
            this.email.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(3, 12);
            this.label9.Name = "label9";
            this.label9.Size = new Size(37, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "e-mail:";
            // 
            // r1
            // 
            this.r1.Location = new Point(49, 48);
            this.r1.Name = "r1";
            this.r1.Size = new Size(98, 64);
            this.r1.TabIndex = 19;
            this.r1.Text = resources.GetString("r1.Text");
            this.r1.Visible = false;
            // 
            // r2
            // 
            this.r2.Location = new Point(49, 108);
            this.r2.Name = "r2";
            this.r2.Size = new Size(98, 64);
            this.r2.TabIndex = 20;
            this.r2.Text = resources.GetString("r2.Text");
            this.r2.Visible = false;
            // 
            // r3
            // 
            this.r3.Location = new Point(249, 258);
            this.r3.Name = "r3";
            this.r3.Size = new Size(98, 64);
            this.r3.TabIndex = 21;
            this.r3.Text = resources.GetString("r3.Text");
            this.r3.Visible = false;
            // 
            // r4
            // 
            this.r4.Location = new Point(249, 188);
            this.r4.Name = "r4";
            this.r4.Size = new Size(98, 64);
            this.r4.TabIndex = 22;
            this.r4.Text = resources.GetString("r4.Text");
            this.r4.Visible = false;
            // 
            // r5
            // 
            this.r5.Location = new Point(245, 118);
            this.r5.Name = "r5";
            this.r5.Size = new Size(98, 64);
            this.r5.TabIndex = 23;
            this.r5.Text = resources.GetString("r5.Text");
            this.r5.Visible = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(256, 12);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(40, 13);
            this.linkLabel1.TabIndex = 24;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Wstaw";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // textNazwa1
            // 
            this.textNazwa1.BackColor = Color.Azure;
            this.textNazwa1.Location = new Point(75, 65);
            this.textNazwa1.MaxLength = 50;
            this.textNazwa1.Name = "textNazwa1";
            this.textNazwa1.Size = new Size(330, 20);
            this.textNazwa1.TabIndex = 1;
            this.textNazwa1.Visible = false;
            // 
            // textNazwa2
            // 
            this.textNazwa2.BackColor = Color.Azure;
            this.textNazwa2.Location = new Point(75, 89);
            this.textNazwa2.MaxLength = 50;
            this.textNazwa2.Name = "textNazwa2";
            this.textNazwa2.Size = new Size(329, 20);
            this.textNazwa2.TabIndex = 2;
            this.textNazwa2.Visible = false;
            // 
            // textNazwa3
            // 
            this.textNazwa3.BackColor = Color.Azure;
            this.textNazwa3.Location = new Point(75, 113);
            this.textNazwa3.MaxLength = 50;
            this.textNazwa3.Name = "textNazwa3";
            this.textNazwa3.Size = new Size(329, 20);
            this.textNazwa3.TabIndex = 3;
            this.textNazwa3.Visible = false;
            // 
            // rCDN1
            // 
            this.rCDN1.Location = new Point(245, 48);
            this.rCDN1.Name = "rCDN1";
            this.rCDN1.Size = new Size(98, 64);
            this.rCDN1.TabIndex = 28;
            this.rCDN1.Text = resources.GetString("rCDN1.Text");
            this.rCDN1.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(5, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(418, 389);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = Color.White;
            this.tabPage1.Controls.Add(this.cbKraj);
            this.tabPage1.Controls.Add(this.btVat);
            this.tabPage1.Controls.Add(this.chUzupelnijNazwe);
            this.tabPage1.Controls.Add(this.chUzupelnijSymbol);
            this.tabPage1.Controls.Add(this.btMapa);
            this.tabPage1.Controls.Add(this.btInfo);
            this.tabPage1.Controls.Add(this.panelPodstawowe);
            this.tabPage1.Controls.Add(this.nrCzas);
            this.tabPage1.Controls.Add(this.btGus);
            this.tabPage1.Controls.Add(this.btCzytnik);
            this.tabPage1.Controls.Add(this.symbol);
            this.tabPage1.Controls.Add(this.textNazwa3);
            this.tabPage1.Controls.Add(this.textNazwa2);
            this.tabPage1.Controls.Add(this.ulica);
            this.tabPage1.Controls.Add(this.textNazwa1);
            this.tabPage1.Controls.Add(this.nrdom);
            this.tabPage1.Controls.Add(this.linkLabel1);
            this.tabPage1.Controls.Add(this.kod);
            this.tabPage1.Controls.Add(this.miejscowosc);
            this.tabPage1.Controls.Add(this.nip);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.nrlok);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.liCzytnik);
            this.tabPage1.Controls.Add(this.fz);
            this.tabPage1.Controls.Add(this.nazwapelna);
            this.tabPage1.Controls.Add(this.chOsFiz);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(410, 363);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Podstawowe";
            // 
            // cbKraj
            // 
            this.cbKraj.BackColor = Color.Azure;
            this.cbKraj.DisplayMember = "0";
            this.cbKraj.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbKraj.DropDownWidth = 120;
            this.cbKraj.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.cbKraj.ForeColor = Color.Black;
            this.cbKraj.FormattingEnabled = true;
            this.cbKraj.Location = new Point(224, 202);
            this.cbKraj.Name = "cbKraj";
            this.cbKraj.Size = new Size(90, 21);
            this.cbKraj.TabIndex = 180;
            this.toolTip1.SetToolTip(this.cbKraj, "Kraj");
            this.cbKraj.Visible = false;
            // 
            // btVat
            // 
            this.btVat.BackgroundImage = Properties.Resources.vat01;
            this.btVat.BackgroundImageLayout = ImageLayout.Stretch;
            this.btVat.Location = new Point(193, 200);
            this.btVat.Margin = new Padding(0);
            this.btVat.Name = "btVat";
            this.btVat.Size = new Size(25, 25);
            this.btVat.TabIndex = 178;
            this.toolTip1.SetToolTip(this.btVat, "Sprawdzenie podatnika VAT");
            this.btVat.UseVisualStyleBackColor = true;
            this.btVat.Click += new EventHandler(this.btVat_Click);
            // 
            // chUzupelnijNazwe
            // 
            this.chUzupelnijNazwe.FlatStyle = FlatStyle.System;
            this.chUzupelnijNazwe.Location = new Point(9, 67);
            this.chUzupelnijNazwe.Margin = new Padding(0);
            this.chUzupelnijNazwe.Name = "chUzupelnijNazwe";
            this.chUzupelnijNazwe.Size = new Size(9, 11);
            this.chUzupelnijNazwe.TabIndex = 177;
            this.toolTip1.SetToolTip(this.chUzupelnijNazwe, "Uzupełniaj pola szukanym tekstem");
            this.chUzupelnijNazwe.UseVisualStyleBackColor = true;
            this.chUzupelnijNazwe.MouseClick += new MouseEventHandler(this.chUzupelnijNazwe_MouseClick);
            // 
            // chUzupelnijSymbol
            // 
            this.chUzupelnijSymbol.FlatStyle = FlatStyle.System;
            this.chUzupelnijSymbol.Location = new Point(9, 13);
            this.chUzupelnijSymbol.Margin = new Padding(0);
            this.chUzupelnijSymbol.Name = "chUzupelnijSymbol";
            this.chUzupelnijSymbol.Size = new Size(9, 11);
            this.chUzupelnijSymbol.TabIndex = 176;
            this.toolTip1.SetToolTip(this.chUzupelnijSymbol, "Uzupełniaj pola szukanym tekstem");
            this.chUzupelnijSymbol.UseVisualStyleBackColor = true;
            this.chUzupelnijSymbol.MouseClick += new MouseEventHandler(this.chUzupelnijSymbol_MouseClick);
            // 
            // btMapa
            // 
            this.btMapa.BackgroundImage = Properties.Resources.Mapa1;
            this.btMapa.BackgroundImageLayout = ImageLayout.Zoom;
            this.btMapa.FlatStyle = FlatStyle.Flat;
            this.btMapa.Location = new Point(9, 94);
            this.btMapa.Name = "btMapa";
            this.btMapa.Size = new Size(28, 28);
            this.btMapa.TabIndex = 172;
            this.toolTip1.SetToolTip(this.btMapa, "Pokaż na mapie");
            this.btMapa.UseVisualStyleBackColor = true;
            this.btMapa.Click += new EventHandler(this.btMapa_Click);
            // 
            // btInfo
            // 
            this.btInfo.BackgroundImage = Properties.Resources.infor;
            this.btInfo.BackgroundImageLayout = ImageLayout.Stretch;
            this.btInfo.Location = new Point(380, 6);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new Size(25, 25);
            this.btInfo.TabIndex = 171;
            this.toolTip1.SetToolTip(this.btInfo, "Informator");
            this.btInfo.UseVisualStyleBackColor = true;
            this.btInfo.Click += new EventHandler(this.btInfo_Click);
            // 
            // panelPodstawowe
            // 
            this.panelPodstawowe.Controls.Add(this.label9);
            this.panelPodstawowe.Controls.Add(this.btRabat);
            this.panelPodstawowe.Controls.Add(this.textUwagi);
            this.panelPodstawowe.Controls.Add(this.email);
            this.panelPodstawowe.Controls.Add(this.label15);
            this.panelPodstawowe.Controls.Add(this.textTelefon);
            this.panelPodstawowe.Controls.Add(this.label14);
            this.panelPodstawowe.Controls.Add(this.label10);
            this.panelPodstawowe.Controls.Add(this.label13);
            this.panelPodstawowe.Controls.Add(this.email2);
            this.panelPodstawowe.Controls.Add(this.textTelefon2);
            this.panelPodstawowe.Location = new Point(3, 224);
            this.panelPodstawowe.Name = "panelPodstawowe";
            this.panelPodstawowe.Size = new Size(403, 133);
            this.panelPodstawowe.TabIndex = 11;
            this.panelPodstawowe.Visible = false;
            // 
            // btRabat
            // 
            this.btRabat.BackColor = Color.FromArgb(194, 217, 240);
            this.btRabat.FlatStyle = FlatStyle.Flat;
            this.btRabat.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.btRabat.Location = new Point(0, 94);
            this.btRabat.Name = "btRabat";
            this.btRabat.Size = new Size(69, 36);
            this.btRabat.TabIndex = 32;
            this.btRabat.Text = "Rabaty, ceny";
            this.toolTip1.SetToolTip(this.btRabat, "Rabat i ceny indywidualne");
            this.btRabat.UseVisualStyleBackColor = false;
            this.btRabat.Click += new EventHandler(this.btRabat_Click);
            // 
            // textUwagi
            // 
            this.textUwagi.BackColor = Color.Azure;
            this.textUwagi.Location = new Point(72, 60);
            this.textUwagi.MaxLength = 255;
            this.textUwagi.Multiline = true;
            this.textUwagi.Name = "textUwagi";
            this.textUwagi.ScrollBars = ScrollBars.Both;
            this.textUwagi.Size = new Size(329, 70);
            this.textUwagi.TabIndex = 4;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(3, 60);
            this.label15.Name = "label15";
            this.label15.Size = new Size(40, 13);
            this.label15.TabIndex = 166;
            this.label15.Text = "Uwagi:";
            // 
            // textTelefon
            // 
            this.textTelefon.BackColor = Color.Azure;
            this.textTelefon.Location = new Point(72, 34);
            this.textTelefon.MaxLength = 100;
            this.textTelefon.Name = "textTelefon";
            this.textTelefon.Size = new Size(141, 20);
            this.textTelefon.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(219, 37);
            this.label14.Name = "label14";
            this.label14.Size = new Size(46, 13);
            this.label14.TabIndex = 165;
            this.label14.Text = "Telefon:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(3, 37);
            this.label10.Name = "label10";
            this.label10.Size = new Size(46, 13);
            this.label10.TabIndex = 29;
            this.label10.Text = "Telefon:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(219, 11);
            this.label13.Name = "label13";
            this.label13.Size = new Size(37, 13);
            this.label13.TabIndex = 164;
            this.label13.Text = "e-mail:";
            // 
            // email2
            // 
            this.email2.BackColor = Color.Azure;
            this.email2.Location = new Point(271, 8);
            this.email2.MaxLength = 100;
            this.email2.Name = "email2";
            this.email2.Size = new Size(130, 20);
            this.email2.TabIndex = 1;
            // 
            // textTelefon2
            // 
            this.textTelefon2.BackColor = Color.Azure;
            this.textTelefon2.Location = new Point(271, 34);
            this.textTelefon2.MaxLength = 100;
            this.textTelefon2.Name = "textTelefon2";
            this.textTelefon2.Size = new Size(130, 20);
            this.textTelefon2.TabIndex = 3;
            // 
            // nrCzas
            // 
            this.nrCzas.Increment = new decimal(new int[] { 15, 0, 0, 0 });
            this.nrCzas.Location = new Point(351, 203);
            this.nrCzas.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nrCzas.Name = "nrCzas";
            this.nrCzas.ReadOnly = true;
            this.nrCzas.Size = new Size(53, 20);
            this.nrCzas.TabIndex = 170;
            this.nrCzas.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.nrCzas, "Czas: (min)");
            this.nrCzas.Visible = false;
            // 
            // btGus
            // 
            this.btGus.BackgroundImageLayout = ImageLayout.Stretch;
            this.btGus.Location = new Point(304, 6);
            this.btGus.Name = "btGus";
            this.btGus.Size = new Size(39, 25);
            this.btGus.TabIndex = 160;
            this.btGus.Text = "GUS";
            this.toolTip1.SetToolTip(this.btGus, "Wczytaj dane klienta z GUS");
            this.btGus.UseVisualStyleBackColor = true;
            this.btGus.Click += new EventHandler(this.btGus_Click);
            // 
            // btCzytnik
            // 
            this.btCzytnik.BackgroundImage = Properties.Resources.czytnik;
            this.btCzytnik.BackgroundImageLayout = ImageLayout.Stretch;
            this.btCzytnik.Location = new Point(349, 6);
            this.btCzytnik.Name = "btCzytnik";
            this.btCzytnik.Size = new Size(25, 25);
            this.btCzytnik.TabIndex = 157;
            this.toolTip1.SetToolTip(this.btCzytnik, "Wczytaj dane klienta z dowodu rejestracyjnego");
            this.btCzytnik.UseVisualStyleBackColor = true;
            this.btCzytnik.Click += new EventHandler(this.btCzytnik_Click);
            // 
            // liCzytnik
            // 
            this.liCzytnik.AutoSize = true;
            this.liCzytnik.Location = new Point(256, 34);
            this.liCzytnik.Name = "liCzytnik";
            this.liCzytnik.Size = new Size(139, 13);
            this.liCzytnik.TabIndex = 158;
            this.liCzytnik.TabStop = true;
            this.liCzytnik.Text = "Wczytaj dane z czytnika 2D";
            this.liCzytnik.Visible = false;
            this.liCzytnik.LinkClicked += new LinkLabelLinkClickedEventHandler(this.liCzytnik_LinkClicked);
            // 
            // fz
            // 
            this.fz.Location = new Point(162, 9);
            this.fz.Multiline = true;
            this.fz.Name = "fz";
            this.fz.Size = new Size(84, 20);
            this.fz.TabIndex = 159;
            this.fz.KeyPress += new KeyPressEventHandler(this.fz_KeyPress);
            this.fz.KeyUp += new KeyEventHandler(this.fz_KeyUp);
            // 
            // chOsFiz
            // 
            this.chOsFiz.AutoSize = true;
            this.chOsFiz.Location = new Point(75, 48);
            this.chOsFiz.Name = "chOsFiz";
            this.chOsFiz.Size = new Size(98, 17);
            this.chOsFiz.TabIndex = 173;
            this.chOsFiz.Text = "Osoba fizyczna";
            this.chOsFiz.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(320, 206);
            this.label16.Name = "label16";
            this.label16.Size = new Size(33, 13);
            this.label16.TabIndex = 169;
            this.label16.Text = "Czas:";
            this.toolTip1.SetToolTip(this.label16, "Czas: (min)");
            this.label16.Visible = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panelDodatkowe);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(410, 363);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Dodatkowe";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panelDodatkowe
            // 
            this.panelDodatkowe.Controls.Add(this.textBDO);
            this.panelDodatkowe.Controls.Add(this.label32);
            this.panelDodatkowe.Controls.Add(this.chGrupaVat);
            this.panelDodatkowe.Controls.Add(this.chJednostkaSamo);
            this.panelDodatkowe.Controls.Add(this.label31);
            this.panelDodatkowe.Controls.Add(this.cbPlatnosc);
            this.panelDodatkowe.Controls.Add(this.label30);
            this.panelDodatkowe.Controls.Add(this.panelKolor);
            this.panelDodatkowe.Controls.Add(this.textKrs);
            this.panelDodatkowe.Controls.Add(this.label29);
            this.panelDodatkowe.Controls.Add(this.textRegon);
            this.panelDodatkowe.Controls.Add(this.label28);
            this.panelDodatkowe.Controls.Add(this.nrDniSpoznienia);
            this.panelDodatkowe.Controls.Add(this.label26);
            this.panelDodatkowe.Controls.Add(this.btWydruki);
            this.panelDodatkowe.Controls.Add(this.label23);
            this.panelDodatkowe.Controls.Add(this.textKomunikat);
            this.panelDodatkowe.Controls.Add(this.label22);
            this.panelDodatkowe.Controls.Add(this.label21);
            this.panelDodatkowe.Controls.Add(this.cbRodzaj);
            this.panelDodatkowe.Controls.Add(this.label20);
            this.panelDodatkowe.Controls.Add(this.cbCecha);
            this.panelDodatkowe.Controls.Add(this.label19);
            this.panelDodatkowe.Controls.Add(this.cbGrupa);
            this.panelDodatkowe.Controls.Add(this.label11);
            this.panelDodatkowe.Controls.Add(this.label12);
            this.panelDodatkowe.Controls.Add(this.textBankNumer);
            this.panelDodatkowe.Controls.Add(this.textBankNazwa);
            this.panelDodatkowe.Location = new Point(3, 6);
            this.panelDodatkowe.Name = "panelDodatkowe";
            this.panelDodatkowe.Size = new Size(449, 337);
            this.panelDodatkowe.TabIndex = 171;
            this.panelDodatkowe.Visible = false;
            // 
            // textBDO
            // 
            this.textBDO.BackColor = Color.Azure;
            this.textBDO.Location = new Point(72, 87);
            this.textBDO.MaxLength = 30;
            this.textBDO.Name = "textBDO";
            this.textBDO.Size = new Size(134, 20);
            this.textBDO.TabIndex = 184;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = Color.Navy;
            this.label32.Location = new Point(3, 90);
            this.label32.Name = "label32";
            this.label32.Size = new Size(47, 13);
            this.label32.TabIndex = 183;
            this.label32.Text = "Nr BDO:";
            // 
            // chGrupaVat
            // 
            this.chGrupaVat.AutoSize = true;
            this.chGrupaVat.Location = new Point(207, 285);
            this.chGrupaVat.Name = "chGrupaVat";
            this.chGrupaVat.Size = new Size(79, 17);
            this.chGrupaVat.TabIndex = 182;
            this.chGrupaVat.Text = "Grupa VAT";
            this.chGrupaVat.UseVisualStyleBackColor = true;
            this.chGrupaVat.Visible = false;
            // 
            // chJednostkaSamo
            // 
            this.chJednostkaSamo.AutoSize = true;
            this.chJednostkaSamo.Location = new Point(6, 285);
            this.chJednostkaSamo.Name = "chJednostkaSamo";
            this.chJednostkaSamo.Size = new Size(195, 17);
            this.chJednostkaSamo.TabIndex = 181;
            this.chJednostkaSamo.Text = "Jednostka samorządu terytorialnego";
            this.chJednostkaSamo.UseVisualStyleBackColor = true;
            this.chJednostkaSamo.Visible = false;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = Color.Navy;
            this.label31.Location = new Point(3, 263);
            this.label31.Name = "label31";
            this.label31.Size = new Size(192, 13);
            this.label31.TabIndex = 180;
            this.label31.Text = "Domyślna forma płatności kontrahenta:";
            // 
            // cbPlatnosc
            // 
            this.cbPlatnosc.DisplayMember = "0";
            this.cbPlatnosc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPlatnosc.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.cbPlatnosc.ForeColor = Color.Black;
            this.cbPlatnosc.FormattingEnabled = true;
            this.cbPlatnosc.Items.AddRange(new object[] {
            "Gotówka",
            "Przelew   7 dni",
            "Przelew 14 dni",
            "Przelew 21 dni",
            "Przelew 30 dni",
            "Przelew",
            "Karta płatnicza",
            "Wiele form płatności"});
            this.cbPlatnosc.Location = new Point(253, 261);
            this.cbPlatnosc.Name = "cbPlatnosc";
            this.cbPlatnosc.Size = new Size(148, 21);
            this.cbPlatnosc.TabIndex = 179;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Cursor = Cursors.Hand;
            this.label30.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.label30.ForeColor = Color.Navy;
            this.label30.Location = new Point(289, 144);
            this.label30.Name = "label30";
            this.label30.Size = new Size(89, 13);
            this.label30.TabIndex = 178;
            this.label30.Text = "Kolor wyróżnienia";
            this.label30.MouseClick += new MouseEventHandler(this.panelKolor_MouseClick);
            // 
            // panelKolor
            // 
            this.panelKolor.BackColor = Color.White;
            this.panelKolor.BorderStyle = BorderStyle.FixedSingle;
            this.panelKolor.Cursor = Cursors.Hand;
            this.panelKolor.Location = new Point(267, 140);
            this.panelKolor.Name = "panelKolor";
            this.panelKolor.Size = new Size(132, 20);
            this.panelKolor.TabIndex = 177;
            this.panelKolor.MouseClick += new MouseEventHandler(this.panelKolor_MouseClick);
            // 
            // textKrs
            // 
            this.textKrs.BackColor = Color.Azure;
            this.textKrs.Location = new Point(267, 61);
            this.textKrs.MaxLength = 100;
            this.textKrs.Name = "textKrs";
            this.textKrs.Size = new Size(134, 20);
            this.textKrs.TabIndex = 176;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = Color.Navy;
            this.label29.Location = new Point(220, 64);
            this.label29.Name = "label29";
            this.label29.Size = new Size(32, 13);
            this.label29.TabIndex = 175;
            this.label29.Text = "KRS:";
            // 
            // textRegon
            // 
            this.textRegon.BackColor = Color.Azure;
            this.textRegon.Location = new Point(72, 61);
            this.textRegon.MaxLength = 100;
            this.textRegon.Name = "textRegon";
            this.textRegon.Size = new Size(134, 20);
            this.textRegon.TabIndex = 174;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = Color.Navy;
            this.label28.Location = new Point(3, 64);
            this.label28.Name = "label28";
            this.label28.Size = new Size(42, 13);
            this.label28.TabIndex = 173;
            this.label28.Text = "Regon:";
            // 
            // nrDniSpoznienia
            // 
            this.nrDniSpoznienia.Location = new Point(341, 235);
            this.nrDniSpoznienia.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nrDniSpoznienia.Name = "nrDniSpoznienia";
            this.nrDniSpoznienia.Size = new Size(60, 20);
            this.nrDniSpoznienia.TabIndex = 172;
            this.nrDniSpoznienia.TextAlign = HorizontalAlignment.Right;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = Color.Navy;
            this.label26.Location = new Point(3, 237);
            this.label26.Name = "label26";
            this.label26.Size = new Size(216, 13);
            this.label26.TabIndex = 171;
            this.label26.Text = "Maksymalna liczba dni spóźnienia płatności:";
            // 
            // btWydruki
            // 
            this.btWydruki.BackColor = Color.FromArgb(194, 217, 240);
            this.btWydruki.FlatStyle = FlatStyle.Flat;
            this.btWydruki.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.btWydruki.Location = new Point(6, 311);
            this.btWydruki.Name = "btWydruki";
            this.btWydruki.Size = new Size(129, 23);
            this.btWydruki.TabIndex = 167;
            this.btWydruki.Text = "Wydruki indywidualne";
            this.toolTip1.SetToolTip(this.btWydruki, "Wydruki indywidualne");
            this.btWydruki.UseVisualStyleBackColor = false;
            this.btWydruki.Click += new EventHandler(this.btWydruki_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = Color.Azure;
            this.label23.ForeColor = Color.Red;
            this.label23.Location = new Point(298, 210);
            this.label23.Name = "label23";
            this.label23.Size = new Size(101, 13);
            this.label23.TabIndex = 170;
            this.label23.Text = "Opcja w wersji PRO";
            this.label23.Visible = false;
            // 
            // textKomunikat
            // 
            this.textKomunikat.BackColor = Color.Azure;
            this.textKomunikat.Location = new Point(72, 167);
            this.textKomunikat.MaxLength = 555;
            this.textKomunikat.Multiline = true;
            this.textKomunikat.Name = "textKomunikat";
            this.textKomunikat.ScrollBars = ScrollBars.Both;
            this.textKomunikat.Size = new Size(329, 61);
            this.textKomunikat.TabIndex = 169;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = Color.Navy;
            this.label22.Location = new Point(3, 167);
            this.label22.Name = "label22";
            this.label22.Size = new Size(60, 13);
            this.label22.TabIndex = 168;
            this.label22.Text = "Komunikat:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = Color.Navy;
            this.label21.Location = new Point(3, 143);
            this.label21.Name = "label21";
            this.label21.Size = new Size(43, 13);
            this.label21.TabIndex = 39;
            this.label21.Text = "Rodzaj:";
            // 
            // cbRodzaj
            // 
            this.cbRodzaj.BackColor = Color.Azure;
            this.cbRodzaj.FormattingEnabled = true;
            this.cbRodzaj.Location = new Point(72, 140);
            this.cbRodzaj.Name = "cbRodzaj";
            this.cbRodzaj.Size = new Size(134, 21);
            this.cbRodzaj.TabIndex = 38;
            this.cbRodzaj.Text = "Podstawowy";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = Color.Navy;
            this.label20.Location = new Point(220, 116);
            this.label20.Name = "label20";
            this.label20.Size = new Size(41, 13);
            this.label20.TabIndex = 37;
            this.label20.Text = "Cecha:";
            // 
            // cbCecha
            // 
            this.cbCecha.BackColor = Color.Azure;
            this.cbCecha.FormattingEnabled = true;
            this.cbCecha.Location = new Point(267, 113);
            this.cbCecha.Name = "cbCecha";
            this.cbCecha.Size = new Size(134, 21);
            this.cbCecha.TabIndex = 36;
            this.cbCecha.Text = "Podstawowa";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = Color.Navy;
            this.label19.Location = new Point(3, 116);
            this.label19.Name = "label19";
            this.label19.Size = new Size(39, 13);
            this.label19.TabIndex = 35;
            this.label19.Text = "Grupa:";
            // 
            // cbGrupa
            // 
            this.cbGrupa.BackColor = Color.Azure;
            this.cbGrupa.FormattingEnabled = true;
            this.cbGrupa.Location = new Point(72, 113);
            this.cbGrupa.Name = "cbGrupa";
            this.cbGrupa.Size = new Size(134, 21);
            this.cbGrupa.TabIndex = 34;
            this.cbGrupa.Text = "Podstawowa";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = Color.Navy;
            this.label11.Location = new Point(3, 12);
            this.label11.Name = "label11";
            this.label11.Size = new Size(69, 13);
            this.label11.TabIndex = 31;
            this.label11.Text = "Bank nazwa:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = Color.Navy;
            this.label12.Location = new Point(3, 38);
            this.label12.Name = "label12";
            this.label12.Size = new Size(65, 13);
            this.label12.TabIndex = 33;
            this.label12.Text = "Bank konto:";
            // 
            // textBankNumer
            // 
            this.textBankNumer.BackColor = Color.Azure;
            this.textBankNumer.Location = new Point(72, 35);
            this.textBankNumer.MaxLength = 100;
            this.textBankNumer.Name = "textBankNumer";
            this.textBankNumer.Size = new Size(329, 20);
            this.textBankNumer.TabIndex = 32;
            // 
            // textBankNazwa
            // 
            this.textBankNazwa.BackColor = Color.Azure;
            this.textBankNazwa.Location = new Point(72, 9);
            this.textBankNazwa.MaxLength = 100;
            this.textBankNazwa.Name = "textBankNazwa";
            this.textBankNazwa.Size = new Size(329, 20);
            this.textBankNazwa.TabIndex = 30;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(12, 216);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(364, 36);
            this.dataGridView1.TabIndex = 30;
            this.dataGridView1.Visible = false;
            // 
            // btPracownicy
            // 
            this.btPracownicy.BackColor = Color.FromArgb(194, 217, 240);
            this.btPracownicy.FlatStyle = FlatStyle.Flat;
            this.btPracownicy.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.btPracownicy.ImageAlign = ContentAlignment.MiddleRight;
            this.btPracownicy.Location = new Point(99, 402);
            this.btPracownicy.Name = "btPracownicy";
            this.btPracownicy.Size = new Size(84, 51);
            this.btPracownicy.TabIndex = 168;
            this.btPracownicy.Text = "Pracownicy";
            this.btPracownicy.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.btPracownicy, "Pracownicy");
            this.btPracownicy.UseVisualStyleBackColor = false;
            this.btPracownicy.Click += new EventHandler(this.btPracownicy_Click);
            // 
            // btRodo
            // 
            this.btRodo.BackColor = Color.FromArgb(194, 217, 240);
            this.btRodo.FlatStyle = FlatStyle.Flat;
            this.btRodo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.btRodo.Image = Properties.Resources.drukujA;
            this.btRodo.ImageAlign = ContentAlignment.MiddleRight;
            this.btRodo.Location = new Point(9, 402);
            this.btRodo.Name = "btRodo";
            this.btRodo.Size = new Size(84, 51);
            this.btRodo.TabIndex = 167;
            this.btRodo.Text = "RODO\r\nZgody";
            this.btRodo.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.btRodo, "RODO: zgody i wydruki");
            this.btRodo.UseVisualStyleBackColor = false;
            this.btRodo.Click += new EventHandler(this.btRodo_Click);
            // 
            // btOdswiez
            // 
            this.btOdswiez.BackgroundImage = Properties.Resources.odswiez1;
            this.btOdswiez.BackgroundImageLayout = ImageLayout.Stretch;
            this.btOdswiez.Location = new Point(474, 10);
            this.btOdswiez.Name = "btOdswiez";
            this.btOdswiez.Size = new Size(25, 25);
            this.btOdswiez.TabIndex = 181;
            this.toolTip1.SetToolTip(this.btOdswiez, "Odśwież Informator");
            this.btOdswiez.UseVisualStyleBackColor = true;
            this.btOdswiez.Click += new EventHandler(this.btOdswiez_Click);
            // 
            // chInformatory
            // 
            this.chInformatory.AutoSize = true;
            this.chInformatory.Location = new Point(333, 15);
            this.chInformatory.Name = "chInformatory";
            this.chInformatory.Size = new Size(135, 17);
            this.chInformatory.TabIndex = 181;
            this.chInformatory.Text = "Wczytuj automatycznie";
            this.toolTip1.SetToolTip(this.chInformatory, "Wczytuj Informatory automatycznie");
            this.chInformatory.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Location = new Point(429, 3);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new Size(515, 458);
            this.tabControl2.TabIndex = 31;
            this.tabControl2.SelectedIndexChanged += new EventHandler(this.tabControl2_SelectedIndexChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.chInformatory);
            this.tabPage3.Controls.Add(this.btOdswiez);
            this.tabPage3.Controls.Add(this.laInformatoryProZlec);
            this.tabPage3.Controls.Add(this.laInformatoryProSprz);
            this.tabPage3.Controls.Add(this.laInformatoryProWiz);
            this.tabPage3.Controls.Add(this.btPojazdy);
            this.tabPage3.Controls.Add(this.label18);
            this.tabPage3.Controls.Add(this.dgvWizytyHistoria);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.dgvZleceniaHistoria);
            this.tabPage3.Controls.Add(this.laPojazdy);
            this.tabPage3.Controls.Add(this.laSprzedaz);
            this.tabPage3.Controls.Add(this.laZlecenia);
            this.tabPage3.Controls.Add(this.laWizyty);
            this.tabPage3.Controls.Add(this.laHistoriaZakupy);
            this.tabPage3.Controls.Add(this.dgvSprzedazHistoria);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(507, 432);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "Informacje";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // laInformatoryProZlec
            // 
            this.laInformatoryProZlec.AutoSize = true;
            this.laInformatoryProZlec.BackColor = Color.FromArgb(192, 255, 192);
            this.laInformatoryProZlec.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.laInformatoryProZlec.ForeColor = Color.Red;
            this.laInformatoryProZlec.Location = new Point(211, 404);
            this.laInformatoryProZlec.Name = "laInformatoryProZlec";
            this.laInformatoryProZlec.Size = new Size(257, 20);
            this.laInformatoryProZlec.TabIndex = 218;
            this.laInformatoryProZlec.Text = "Informatory dostępne w wersji PRO";
            this.laInformatoryProZlec.Visible = false;
            // 
            // laInformatoryProSprz
            // 
            this.laInformatoryProSprz.AutoSize = true;
            this.laInformatoryProSprz.BackColor = Color.FromArgb(255, 255, 192);
            this.laInformatoryProSprz.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.laInformatoryProSprz.ForeColor = Color.Red;
            this.laInformatoryProSprz.Location = new Point(211, 265);
            this.laInformatoryProSprz.Name = "laInformatoryProSprz";
            this.laInformatoryProSprz.Size = new Size(257, 20);
            this.laInformatoryProSprz.TabIndex = 217;
            this.laInformatoryProSprz.Text = "Informatory dostępne w wersji PRO";
            this.laInformatoryProSprz.Visible = false;
            // 
            // laInformatoryProWiz
            // 
            this.laInformatoryProWiz.AutoSize = true;
            this.laInformatoryProWiz.BackColor = Color.FromArgb(255, 224, 192);
            this.laInformatoryProWiz.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.laInformatoryProWiz.ForeColor = Color.Red;
            this.laInformatoryProWiz.Location = new Point(211, 124);
            this.laInformatoryProWiz.Name = "laInformatoryProWiz";
            this.laInformatoryProWiz.Size = new Size(257, 20);
            this.laInformatoryProWiz.TabIndex = 216;
            this.laInformatoryProWiz.Text = "Informatory dostępne w wersji PRO";
            this.laInformatoryProWiz.Visible = false;
            // 
            // btPojazdy
            // 
            this.btPojazdy.BackColor = Color.FromArgb(194, 217, 240);
            this.btPojazdy.FlatStyle = FlatStyle.Flat;
            this.btPojazdy.Location = new Point(309, 297);
            this.btPojazdy.Name = "btPojazdy";
            this.btPojazdy.Size = new Size(94, 23);
            this.btPojazdy.TabIndex = 33;
            this.btPojazdy.Text = "Pojazdy";
            this.btPojazdy.UseVisualStyleBackColor = false;
            this.btPojazdy.Click += new EventHandler(this.btPojazdy_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Cursor = Cursors.Hand;
            this.label18.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.label18.ForeColor = Color.Navy;
            this.label18.Location = new Point(3, 28);
            this.label18.Name = "label18";
            this.label18.Size = new Size(82, 13);
            this.label18.TabIndex = 215;
            this.label18.Text = "Historia wizyt";
            // 
            // dgvWizytyHistoria
            // 
            this.dgvWizytyHistoria.AllowUserToAddRows = false;
            this.dgvWizytyHistoria.AllowUserToDeleteRows = false;
            this.dgvWizytyHistoria.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvWizytyHistoria.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvWizytyHistoria.BackgroundColor = Color.FromArgb(255, 224, 192);
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvWizytyHistoria.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvWizytyHistoria.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWizytyHistoria.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvWizytyHistoria.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvWizytyHistoria.Location = new Point(3, 43);
            this.dgvWizytyHistoria.Name = "dgvWizytyHistoria";
            this.dgvWizytyHistoria.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvWizytyHistoria.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvWizytyHistoria.RowHeadersVisible = false;
            this.dgvWizytyHistoria.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvWizytyHistoria.Size = new Size(498, 104);
            this.dgvWizytyHistoria.TabIndex = 214;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Cursor = Cursors.Hand;
            this.label17.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.label17.ForeColor = Color.Navy;
            this.label17.Location = new Point(3, 307);
            this.label17.Name = "label17";
            this.label17.Size = new Size(95, 13);
            this.label17.TabIndex = 213;
            this.label17.Text = "Historia zleceń:";
            // 
            // dgvZleceniaHistoria
            // 
            this.dgvZleceniaHistoria.AllowUserToAddRows = false;
            this.dgvZleceniaHistoria.AllowUserToDeleteRows = false;
            this.dgvZleceniaHistoria.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvZleceniaHistoria.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvZleceniaHistoria.BackgroundColor = Color.FromArgb(192, 255, 192);
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dgvZleceniaHistoria.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvZleceniaHistoria.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvZleceniaHistoria.ColumnHeadersVisible = false;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Window;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.dgvZleceniaHistoria.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvZleceniaHistoria.Location = new Point(3, 323);
            this.dgvZleceniaHistoria.Name = "dgvZleceniaHistoria";
            this.dgvZleceniaHistoria.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.dgvZleceniaHistoria.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvZleceniaHistoria.RowHeadersVisible = false;
            this.dgvZleceniaHistoria.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvZleceniaHistoria.Size = new Size(498, 104);
            this.dgvZleceniaHistoria.TabIndex = 212;
            // 
            // laPojazdy
            // 
            this.laPojazdy.AutoSize = true;
            this.laPojazdy.Cursor = Cursors.Arrow;
            this.laPojazdy.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.laPojazdy.ForeColor = Color.Navy;
            this.laPojazdy.Location = new Point(409, 304);
            this.laPojazdy.Name = "laPojazdy";
            this.laPojazdy.Size = new Size(69, 16);
            this.laPojazdy.TabIndex = 211;
            this.laPojazdy.Text = "Pojazdów:";
            // 
            // laSprzedaz
            // 
            this.laSprzedaz.AutoSize = true;
            this.laSprzedaz.Cursor = Cursors.Arrow;
            this.laSprzedaz.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.laSprzedaz.ForeColor = Color.Navy;
            this.laSprzedaz.Location = new Point(3, 150);
            this.laSprzedaz.Name = "laSprzedaz";
            this.laSprzedaz.Size = new Size(67, 16);
            this.laSprzedaz.TabIndex = 210;
            this.laSprzedaz.Text = "Sprzedaż:";
            // 
            // laZlecenia
            // 
            this.laZlecenia.AutoSize = true;
            this.laZlecenia.Cursor = Cursors.Arrow;
            this.laZlecenia.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.laZlecenia.ForeColor = Color.Navy;
            this.laZlecenia.Location = new Point(3, 291);
            this.laZlecenia.Name = "laZlecenia";
            this.laZlecenia.Size = new Size(128, 16);
            this.laZlecenia.TabIndex = 209;
            this.laZlecenia.Text = "Zlecenia serwisowe:";
            // 
            // laWizyty
            // 
            this.laWizyty.AutoSize = true;
            this.laWizyty.Cursor = Cursors.Arrow;
            this.laWizyty.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.laWizyty.ForeColor = Color.Navy;
            this.laWizyty.Location = new Point(3, 10);
            this.laWizyty.Name = "laWizyty";
            this.laWizyty.Size = new Size(49, 16);
            this.laWizyty.TabIndex = 208;
            this.laWizyty.Text = "Wizyty:";
            // 
            // laHistoriaZakupy
            // 
            this.laHistoriaZakupy.AutoSize = true;
            this.laHistoriaZakupy.Cursor = Cursors.Hand;
            this.laHistoriaZakupy.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.laHistoriaZakupy.ForeColor = Color.Navy;
            this.laHistoriaZakupy.Location = new Point(3, 168);
            this.laHistoriaZakupy.Name = "laHistoriaZakupy";
            this.laHistoriaZakupy.Size = new Size(110, 13);
            this.laHistoriaZakupy.TabIndex = 207;
            this.laHistoriaZakupy.Text = "Historia sprzedaży";
            // 
            // dgvSprzedazHistoria
            // 
            this.dgvSprzedazHistoria.AllowUserToAddRows = false;
            this.dgvSprzedazHistoria.AllowUserToDeleteRows = false;
            this.dgvSprzedazHistoria.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSprzedazHistoria.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSprzedazHistoria.BackgroundColor = Color.FromArgb(255, 255, 192);
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = SystemColors.Control;
            dataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            this.dgvSprzedazHistoria.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvSprzedazHistoria.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSprzedazHistoria.ColumnHeadersVisible = false;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = SystemColors.Window;
            dataGridViewCellStyle8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle8.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            this.dgvSprzedazHistoria.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvSprzedazHistoria.Location = new Point(3, 184);
            this.dgvSprzedazHistoria.Name = "dgvSprzedazHistoria";
            this.dgvSprzedazHistoria.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = SystemColors.Control;
            dataGridViewCellStyle9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle9.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            this.dgvSprzedazHistoria.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvSprzedazHistoria.RowHeadersVisible = false;
            this.dgvSprzedazHistoria.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSprzedazHistoria.Size = new Size(498, 104);
            this.dgvSprzedazHistoria.TabIndex = 206;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.dgvSprzedazFull);
            this.tabPage5.Location = new Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new Padding(3);
            this.tabPage5.Size = new Size(507, 432);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "Sprzedaż";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // dgvSprzedazFull
            // 
            this.dgvSprzedazFull.AllowUserToAddRows = false;
            this.dgvSprzedazFull.AllowUserToDeleteRows = false;
            this.dgvSprzedazFull.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSprzedazFull.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSprzedazFull.BackgroundColor = Color.FromArgb(255, 255, 192);
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = SystemColors.Control;
            dataGridViewCellStyle10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle10.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
            this.dgvSprzedazFull.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvSprzedazFull.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = SystemColors.Window;
            dataGridViewCellStyle11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle11.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = DataGridViewTriState.False;
            this.dgvSprzedazFull.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvSprzedazFull.Dock = DockStyle.Fill;
            this.dgvSprzedazFull.Location = new Point(3, 3);
            this.dgvSprzedazFull.Name = "dgvSprzedazFull";
            this.dgvSprzedazFull.ReadOnly = true;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = SystemColors.Control;
            dataGridViewCellStyle12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle12.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = DataGridViewTriState.True;
            this.dgvSprzedazFull.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvSprzedazFull.RowHeadersVisible = false;
            this.dgvSprzedazFull.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSprzedazFull.Size = new Size(501, 426);
            this.dgvSprzedazFull.TabIndex = 207;
            this.dgvSprzedazFull.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvSprzedazFull_CellDoubleClick);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.dgvZleceniaFull);
            this.tabPage6.Location = new Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new Padding(3);
            this.tabPage6.Size = new Size(507, 432);
            this.tabPage6.TabIndex = 3;
            this.tabPage6.Text = "Zlecenia";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // dgvZleceniaFull
            // 
            this.dgvZleceniaFull.AllowUserToAddRows = false;
            this.dgvZleceniaFull.AllowUserToDeleteRows = false;
            this.dgvZleceniaFull.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvZleceniaFull.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvZleceniaFull.BackgroundColor = Color.FromArgb(192, 255, 192);
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = SystemColors.Control;
            dataGridViewCellStyle13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle13.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = DataGridViewTriState.True;
            this.dgvZleceniaFull.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvZleceniaFull.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = SystemColors.Window;
            dataGridViewCellStyle14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle14.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = DataGridViewTriState.False;
            this.dgvZleceniaFull.DefaultCellStyle = dataGridViewCellStyle14;
            this.dgvZleceniaFull.Dock = DockStyle.Fill;
            this.dgvZleceniaFull.Location = new Point(3, 3);
            this.dgvZleceniaFull.Name = "dgvZleceniaFull";
            this.dgvZleceniaFull.ReadOnly = true;
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = SystemColors.Control;
            dataGridViewCellStyle15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle15.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = DataGridViewTriState.True;
            this.dgvZleceniaFull.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvZleceniaFull.RowHeadersVisible = false;
            this.dgvZleceniaFull.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvZleceniaFull.Size = new Size(501, 426);
            this.dgvZleceniaFull.TabIndex = 213;
            this.dgvZleceniaFull.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvZleceniaFull_CellDoubleClick);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tableLayoutPanel1);
            this.tabPage4.Location = new Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(507, 432);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "Pliki i zdjęcia";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dgvFoto, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 3);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(501, 426);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // dgvFoto
            // 
            this.dgvFoto.AllowUserToAddRows = false;
            this.dgvFoto.AllowUserToDeleteRows = false;
            this.dgvFoto.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvFoto.BackgroundColor = Color.FromArgb(217, 231, 247);
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = SystemColors.Control;
            dataGridViewCellStyle16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle16.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle16.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = DataGridViewTriState.True;
            this.dgvFoto.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
            this.dgvFoto.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = SystemColors.Window;
            dataGridViewCellStyle17.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle17.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle17.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = DataGridViewTriState.False;
            this.dgvFoto.DefaultCellStyle = dataGridViewCellStyle17;
            this.dgvFoto.Dock = DockStyle.Fill;
            this.dgvFoto.Location = new Point(3, 53);
            this.dgvFoto.Name = "dgvFoto";
            this.dgvFoto.ReadOnly = true;
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = SystemColors.Control;
            dataGridViewCellStyle18.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle18.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle18.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = DataGridViewTriState.True;
            this.dgvFoto.RowHeadersDefaultCellStyle = dataGridViewCellStyle18;
            this.dgvFoto.RowHeadersVisible = false;
            this.dgvFoto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvFoto.Size = new Size(495, 370);
            this.dgvFoto.TabIndex = 122;
            this.dgvFoto.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvFoto_CellMouseDoubleClick);
            this.dgvFoto.DataError += new DataGridViewDataErrorEventHandler(this.dgvFoto_DataError);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label35);
            this.panel1.Controls.Add(this.button5);
            this.panel1.Controls.Add(this.btFotoUsun);
            this.panel1.Controls.Add(this.btFotoPopraw);
            this.panel1.Controls.Add(this.btFotoDodaj);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.label27);
            this.panel1.Controls.Add(this.label34);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Enabled = false;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(501, 50);
            this.panel1.TabIndex = 0;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Cursor = Cursors.Hand;
            this.label35.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.label35.ForeColor = Color.Navy;
            this.label35.Location = new Point(394, 38);
            this.label35.Name = "label35";
            this.label35.Size = new Size(104, 12);
            this.label35.TabIndex = 160;
            this.label35.Text = "Zapisz ustawienia tabeli";
            this.label35.Click += new EventHandler(this.label35_Click);
            // 
            // button5
            // 
            this.button5.BackgroundImage = Properties.Resources.drukujA;
            this.button5.BackgroundImageLayout = ImageLayout.Stretch;
            this.button5.Location = new Point(110, 3);
            this.button5.Name = "button5";
            this.button5.Size = new Size(30, 30);
            this.button5.TabIndex = 158;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Visible = false;
            // 
            // btFotoUsun
            // 
            this.btFotoUsun.BackgroundImage = Properties.Resources.image015;
            this.btFotoUsun.BackgroundImageLayout = ImageLayout.Stretch;
            this.btFotoUsun.Location = new Point(75, 3);
            this.btFotoUsun.Name = "btFotoUsun";
            this.btFotoUsun.Size = new Size(30, 30);
            this.btFotoUsun.TabIndex = 154;
            this.btFotoUsun.UseVisualStyleBackColor = true;
            this.btFotoUsun.Click += new EventHandler(this.btFotoUsun_Click);
            // 
            // btFotoPopraw
            // 
            this.btFotoPopraw.BackgroundImage = Properties.Resources.image014;
            this.btFotoPopraw.BackgroundImageLayout = ImageLayout.Stretch;
            this.btFotoPopraw.Location = new Point(39, 3);
            this.btFotoPopraw.Name = "btFotoPopraw";
            this.btFotoPopraw.Size = new Size(30, 30);
            this.btFotoPopraw.TabIndex = 153;
            this.btFotoPopraw.UseVisualStyleBackColor = true;
            this.btFotoPopraw.Click += new EventHandler(this.btFotoPopraw_Click);
            // 
            // btFotoDodaj
            // 
            this.btFotoDodaj.BackgroundImage = Properties.Resources.image013;
            this.btFotoDodaj.BackgroundImageLayout = ImageLayout.Stretch;
            this.btFotoDodaj.Location = new Point(3, 3);
            this.btFotoDodaj.Name = "btFotoDodaj";
            this.btFotoDodaj.Size = new Size(30, 30);
            this.btFotoDodaj.TabIndex = 152;
            this.btFotoDodaj.UseVisualStyleBackColor = true;
            this.btFotoDodaj.Click += new EventHandler(this.btFotoDodaj_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.label24.ForeColor = Color.Navy;
            this.label24.Location = new Point(109, 30);
            this.label24.Name = "label24";
            this.label24.Size = new Size(32, 12);
            this.label24.TabIndex = 159;
            this.label24.Text = "Drukuj";
            this.label24.Visible = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.label25.ForeColor = Color.Navy;
            this.label25.Location = new Point(76, 30);
            this.label25.Name = "label25";
            this.label25.Size = new Size(27, 12);
            this.label25.TabIndex = 157;
            this.label25.Text = "Usuń";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.label27.ForeColor = Color.Navy;
            this.label27.Location = new Point(36, 30);
            this.label27.Name = "label27";
            this.label27.Size = new Size(37, 12);
            this.label27.TabIndex = 156;
            this.label27.Text = "Popraw";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.label34.ForeColor = Color.Navy;
            this.label34.Location = new Point(3, 30);
            this.label34.Name = "label34";
            this.label34.Size = new Size(29, 12);
            this.label34.TabIndex = 155;
            this.label34.Text = "Dodaj";
            // 
            // btZamknij
            // 
            this.btZamknij.BackColor = Color.FromArgb(194, 217, 240);
            this.btZamknij.FlatStyle = FlatStyle.Flat;
            this.btZamknij.Location = new Point(215, 402);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new Size(90, 51);
            this.btZamknij.TabIndex = 2;
            this.btZamknij.Text = "Anuluj";
            this.btZamknij.UseVisualStyleBackColor = false;
            this.btZamknij.Click += new EventHandler(this.btZamknij_Click);
            // 
            // btDodaj
            // 
            this.btDodaj.BackColor = Color.FromArgb(192, 255, 192);
            this.btDodaj.FlatStyle = FlatStyle.Flat;
            this.btDodaj.Image = Properties.Resources.ok32_32;
            this.btDodaj.ImageAlign = ContentAlignment.TopRight;
            this.btDodaj.Location = new Point(313, 402);
            this.btDodaj.Name = "btDodaj";
            this.btDodaj.Size = new Size(110, 51);
            this.btDodaj.TabIndex = 1;
            this.btDodaj.Text = "Dodaj";
            this.btDodaj.UseVisualStyleBackColor = false;
            this.btDodaj.Click += new EventHandler(this.btDodaj_Click);
            // 
            // klientAdd
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(217, 231, 247);
            this.ClientSize = new Size(944, 462);
            this.Controls.Add(this.btPracownicy);
            this.Controls.Add(this.btRodo);
            this.Controls.Add(this.btZamknij);
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.rCDN1);
            this.Controls.Add(this.r2);
            this.Controls.Add(this.r5);
            this.Controls.Add(this.r3);
            this.Controls.Add(this.r4);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.r1);
            this.Controls.Add(this.btDodaj);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(960, 501);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(445, 501);
            this.Name = "klientAdd";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dodaj Klienta";
            this.FormClosing += new FormClosingEventHandler(this.klientAdd_FormClosing);
            this.Load += new EventHandler(this.klientAdd_Load);
            this.KeyDown += new KeyEventHandler(this.klientAdd_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panelPodstawowe.ResumeLayout(false);
            this.panelPodstawowe.PerformLayout();
            ((ISupportInitialize)(this.nrCzas)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.panelDodatkowe.ResumeLayout(false);
            this.panelDodatkowe.PerformLayout();
            ((ISupportInitialize)(this.nrDniSpoznienia)).EndInit();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((ISupportInitialize)(this.dgvWizytyHistoria)).EndInit();
            ((ISupportInitialize)(this.dgvZleceniaHistoria)).EndInit();
            ((ISupportInitialize)(this.dgvSprzedazHistoria)).EndInit();
            this.tabPage5.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvSprzedazFull)).EndInit();
            this.tabPage6.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvZleceniaFull)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvFoto)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        /// <summary>
        /// Its Text doubles as a mode flag: Dodaj for a new record, Popraw after an edit load. The
        /// duplicate checks and the side buttons test it.
        /// </summary>
        private Button btDodaj;
        private Label label9;
        /// <summary>
        /// r1 to r5 hold the resource templates that subiektdodaj picks by wersjaGT; they are never
        /// shown.
        /// </summary>
        private RichTextBox r1;
        private RichTextBox r2;
        private RichTextBox r3;
        private RichTextBox r4;
        private RichTextBox r5;
        private LinkLabel linkLabel1;
        private TextBox textNazwa2;
        private TextBox textNazwa3;
        /// <summary>
        /// Template for cdnDodaj, loaded from resources and kept hidden.
        /// </summary>
        private RichTextBox rCDN1;
        /// <summary>
        /// Public; its MaxLength (20 from the designer, 50 in the standalone mode) is tested
        /// elsewhere as a mode marker.
        /// </summary>
        public TextBox symbol;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Label label10;
        private Label label12;
        private TextBox textBankNumer;
        private Label label11;
        private TextBox textBankNazwa;
        /// <summary>
        /// Hidden grid that only holds the edit-mode row while klientAdd_Load copies its cells.
        /// </summary>
        private DataGridView dataGridView1;
        private Button btCzytnik;
        private LinkLabel liCzytnik;
        /// <summary>
        /// Scanner input box; fz_KeyUp decodes its text when Return is released.
        /// </summary>
        private TextBox fz;
        private ToolTip toolTip1;
        private Button btGus;
        /// <summary>
        /// klientAdd_Load can repoint it at textNazwa1, after which both fields refer to the same
        /// box.
        /// </summary>
        public TextBox nazwapelna;
        public TextBox kod;
        public TextBox miejscowosc;
        public TextBox ulica;
        public TextBox nrdom;
        public TextBox nrlok;
        public TextBox email;
        public TextBox textTelefon;
        public TextBox nip;
        private Label label14;
        private Label label13;
        public TextBox textTelefon2;
        public TextBox email2;
        public TextBox textUwagi;
        private Label label15;
        private TabPage tabPage2;
        private NumericUpDown nrCzas;
        private Label label16;
        private Panel panelPodstawowe;
        private Panel panelDodatkowe;
        private TabControl tabControl2;
        private TabPage tabPage3;
        private Label laHistoriaZakupy;
        private DataGridView dgvSprzedazHistoria;
        private Label laSprzedaz;
        private Label laZlecenia;
        private Label laWizyty;
        private Label laPojazdy;
        private Label label17;
        private DataGridView dgvZleceniaHistoria;
        private Label label18;
        private DataGridView dgvWizytyHistoria;
        private Button btRabat;
        private Button btPojazdy;
        private Button btInfo;
        private Label laInformatoryProWiz;
        private Label laInformatoryProZlec;
        private Label laInformatoryProSprz;
        private Button btZamknij;
        private Label label21;
        public ComboBox cbRodzaj;
        private Label label20;
        public ComboBox cbCecha;
        private Label label19;
        public ComboBox cbGrupa;
        public TextBox textKomunikat;
        private Label label22;
        private Label label23;
        private TabPage tabPage4;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        public DataGridView dgvFoto;
        private Button button5;
        private Button btFotoUsun;
        private Button btFotoPopraw;
        private Button btFotoDodaj;
        private Label label24;
        private Label label25;
        private Label label27;
        private Label label34;
        private Label label35;
        private Button btMapa;
        private Button btWydruki;
        private TabPage tabPage5;
        private DataGridView dgvSprzedazFull;
        private TabPage tabPage6;
        private DataGridView dgvZleceniaFull;
        private NumericUpDown nrDniSpoznienia;
        private Label label26;
        private CheckBox chOsFiz;
        private TextBox textKrs;
        private Label label29;
        private TextBox textRegon;
        private Label label28;
        private Label label30;
        private Panel panelKolor;
        private CheckBox chUzupelnijSymbol;
        private CheckBox chUzupelnijNazwe;
        public TextBox textNazwa1;
        private Button btRodo;
        private Label label31;
        private ComboBox cbPlatnosc;
        private Button btPracownicy;
        private Button btVat;
        private ComboBox cbKraj;
        private CheckBox chGrupaVat;
        private CheckBox chJednostkaSamo;
        private TextBox textBDO;
        private Label label32;
        private CheckBox chInformatory;
        private Button btOdswiez;
    }
}
