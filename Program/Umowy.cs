/*
 * Lists contracts with their reservations and invoice data in a grid, filtered by type, invoicing
 * mode, customer name, two date ranges and an "uninvoiced only" flag, and lets the user edit the
 * linked service order, delete a contract or print it. Load sets month-long default date ranges,
 * hides or relabels toolbar buttons according to the integration settings, fills both filter
 * combos from the database, then runs the same refresh that every filter change calls. The refresh
 * picks one of several SQL templates held in rich text boxes, chosen by the sqlProgram setting,
 * and splices a parameterised WHERE fragment into it. It then binds the result, hides and formats
 * columns, applies the saved sort and widths, and puts the cursor back on the previous
 * reservation. When rezerwacjaId is set, the form shows a single reservation: the filters are
 * hidden, the window size is not saved, and a double-click closes it with OK unless tryb is
 * "umowy".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Program
{
    public partial class Umowy : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbFakturowanie;
        private System.Windows.Forms.TextBox symbol;
        /// <summary>
        /// rUmowyGT, rUmowyNEXO, rUmowyValraNex and rUmowyWfMag hold SQL query templates as text;
        /// each must contain the literal " &lt;where&gt;" (with its leading space), which the
        /// refresh replaces with the built filter fragment.
        /// </summary>
        private System.Windows.Forms.RichTextBox rUmowyGT;
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.DataGridView dgvUmowy;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbRodzaj;
        private System.Windows.Forms.CheckBox chAktywny;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RichTextBox rUmowyNEXO;
        private System.Windows.Forms.RichTextBox rUmowyValraNex;
        private System.Windows.Forms.DataGridView dgvNaglowekWyposazenie;
        private System.Windows.Forms.Panel panelMenu;
        private System.Windows.Forms.ToolStrip tMenu;
        private System.Windows.Forms.ToolStripButton tBtPopraw;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tBtUsun;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tBtDrukuj;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        public System.Windows.Forms.DataGridView dgvFaktury;
        private System.Windows.Forms.DateTimePicker dtFakturyDo;
        private System.Windows.Forms.DateTimePicker dtFakturyOd;
        private System.Windows.Forms.DateTimePicker dtUmowyDo;
        private System.Windows.Forms.DateTimePicker dtUmowyOd;
        private System.Windows.Forms.CheckBox chFakturowanie;
        private System.Windows.Forms.CheckBox chUmowy;
        private System.Windows.Forms.ToolStripButton tbtWypiszFV;
        private System.Windows.Forms.ToolStripButton tbtWypiszPA;
        private System.Windows.Forms.ToolStripButton tbtWypiszSI;
        private System.Windows.Forms.ToolStripButton tbtWypiszWzv;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Panel panelBok;
        private System.Windows.Forms.Label laLicznik;
        private System.Windows.Forms.Button btTabelaCzysc;
        private System.Windows.Forms.Button btTabelaZapisz;
        private System.Windows.Forms.Button btTabelaCzcionka;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.ToolStripButton tbtWypiszZk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.RichTextBox rUmowyWfMag;

        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        /// <summary>
        /// Set to OK only by a grid double-click outside "umowy" mode; FormClosing copies it into
        /// DialogResult when it is not None, so callers see OK only after a row was picked.
        /// </summary>
        DialogResult dialogRez;
        const int SW_SHOWMAXIMIZED = 1;
        /// <summary>
        /// Connection string read once, when the form is constructed; every query in this form
        /// opens a new connection with it.
        /// </summary>
        string polacz = Properties.Settings.Default.connectString;
        /// <summary>
        /// When "umowy", a grid double-click opens the order editor; any other value makes a
        /// double-click select the row and close the form.
        /// </summary>
        public string tryb = "";
        public string rezerwacjaId = "0";
        /// <summary>
        /// Computer name followed by user name, each with apostrophes stripped.
        /// </summary>
        string nazwakomputera = SystemInformation.ComputerName.Replace("'", "") +
             SystemInformation.UserName.Replace("'", "");
        /// <summary>
        /// Shared helper used for the "invoice already issued" checks and for opening the
        /// service-order editor.
        /// </summary>
        classZlecenieEdytuj zlecenieClass = new classZlecenieEdytuj();

        public Umowy()
        {
            InitializeComponent();
            AppSettingManager.InitAppSettingManager();            
        }

        private void Umowy_Load(object sender, EventArgs e)
        {
            // Keeps panelBok pinned to the bottom-right corner of panel1; Towary_ResizeEnd repeats
            // this after each resize.
            panelBok.Location = new Point(panel1.Width - panelBok.Width, panel1.Height - panelBok.Height);

            dtUmowyOd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // First day of next month minus one day gives the last day of the current month, so
            // for a 30-day month the range runs from day 1 to day 30.
            dtUmowyDo.Value = dtUmowyOd.Value.AddMonths(1).AddDays(-1);
            dtFakturyOd.Value= new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dtFakturyDo.Value = dtFakturyOd.Value.AddMonths(1).AddDays(-1);
            // These blocks run in order and are not exclusive, so a later match can override an
            // earlier one. For example, when both the enova and wfmag conditions hold, tbtWypiszSI
            // ends up labelled "Zam." rather than "ZO".
            if (Properties.Settings.Default.programWspolpraca == "Subiekt NEXO lub Rewizor NEXO")
            {
                tbtWypiszSI.Visible = false;
                toolStripSeparator2.Visible = false;
                tbtWypiszZk.Visible = false;
                toolStripSeparator8.Visible = false;
            }
            if (Properties.Settings.Default.programWspolpraca == "Subiekt GT lub Rewizor GT")
            {
                tbtWypiszSI.Visible = false;
                toolStripSeparator2.Visible = false;
            }
            // Convert.ToInt16 throws on a non-numeric or out-of-range optimaMagazynId, and that
            // exception would stop Load before the combos are filled.
            if(Convert.ToInt16(Properties.Settings.Default.optimaMagazynId)>0 && Properties.Settings.Default.optimaMagazynSymbol.Trim() != "")
            {
                tbtWypiszSI.Visible = false;
                toolStripSeparator2.Visible = false;
                tbtWypiszWzv.Visible = false;
                toolStripSeparator5.Visible = false;
                tbtWypiszZk.Visible = false;
                toolStripSeparator8.Visible = false;
            }
            if (Convert.ToInt16(Properties.Settings.Default.enovaMagazynId) > 0 && Properties.Settings.Default.enovaBaza.Trim() != "")
            {
                tbtWypiszSI.Text = "ZO";
                tbtWypiszWzv.Visible = false;
                toolStripSeparator5.Visible = false;
                tbtWypiszZk.Visible = false;
                toolStripSeparator8.Visible = false;
            }
            // The same wfmagPodmiot/SubiektNIP test reappears in the refresh; both places must
            // agree on which template and filter apply.
            if (Properties.Settings.Default.wfmagPodmiot > 0 && Properties.Settings.Default.SubiektNIP!= "8441836803")
            {
                tbtWypiszSI.Text = "Zam.";
                tbtWypiszSI.ToolTipText = "Wypisz zamówienie";
                tbtWypiszWzv.Visible = false;
                toolStripSeparator5.Visible = false;
                tbtWypiszZk.Visible = false;
                toolStripSeparator8.Visible = false;
                tbtWypiszFV.Enabled = false;
                tbtWypiszPA.Enabled = false;
            }

            // The menu panel is sized two pixels smaller than the toolstrip in each dimension.
            panelMenu.Width = tMenu.Width-2;
            panelMenu.Height = tMenu.Height-2;

            SqlConnection conn = new SqlConnection(polacz);
            conn.Open();
            // Each query puts a ' Wszystkie' row in front of the real values. The ORDER BY applies
            // to the whole UNION, and the leading space sorts that row ahead of names that start
            // with a letter. The refresh compares combo text against exactly " Wszystkie", space
            // included, to decide that no filter applies.
            string zapytCB1 = "select ' Wszystkie' rezr_nazwa union all select rezr_nazwa from nex_wyp__sl_rezrodzaj where rezr_przeznaczenie =@przeznaczenie  group by rezr_nazwa  order by rezr_nazwa ";
            string zapytCB2 = "select ' Wszystkie' rezr_fakturowanie union all select rezr_fakturowanie from nex_wyp__sl_rezrodzaj where rezr_przeznaczenie =@przeznaczenie  group by rezr_fakturowanie  order by rezr_fakturowanie ";

            SqlDataAdapter adapterCB = new SqlDataAdapter(zapytCB1, conn);
            // A null programWybranyPrzeznaczenie is sent as an empty string, so the lookup then
            // matches only rows whose rezr_przeznaczenie is empty.
            adapterCB.SelectCommand.Parameters.AddWithValue("@przeznaczenie", Properties.Settings.Default.programWybranyPrzeznaczenie ?? "");
            DataTable TabelaCB = new DataTable();
            adapterCB.Fill(TabelaCB);
            cbRodzaj.ValueMember = "rezr_nazwa";
            cbRodzaj.DisplayMember = "rezr_nazwa";
            cbRodzaj.DataSource = TabelaCB;

            SqlDataAdapter adapterCB2 = new SqlDataAdapter(zapytCB2, conn);
            adapterCB2.SelectCommand.Parameters.AddWithValue("@przeznaczenie", Properties.Settings.Default.programWybranyPrzeznaczenie ?? "");
            DataTable TabelaCB2 = new DataTable();
            adapterCB2.Fill(TabelaCB2);
            cbFakturowanie.ValueMember = "rezr_fakturowanie";
            cbFakturowanie.DisplayMember = "rezr_fakturowanie";
            cbFakturowanie.DataSource = TabelaCB2;

            conn.Close();

            // Runs the first load only after both combos are bound, because the refresh reads
            // their Text to build its filter.
            button3_Click(null, null);
        }

        /// <summary>
        /// Rebuilds the grid from the database. It records the current reservation id, appends one
        /// " and ..." clause per active filter with a matching SqlParameter, chooses the template
        /// for the active sqlProgram mode, and fills and formats the grid. It then reselects the
        /// recorded row. Every filter handler, the edit and delete actions, and Load all call it
        /// with null arguments.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            #region zapytanie

            try
            {
                // A missing or invalid saved font is ignored, and the grid keeps its current font.
                dgvUmowy.ColumnHeadersDefaultCellStyle.Font = Properties.Settings.Default.TabelaUmowy1Czczonka;
                dgvUmowy.DefaultCellStyle.Font = Properties.Settings.Default.TabelaUmowy1Czczonka;
            }
            catch { }
            // Captured before the DataSource is replaced, so the cursor can return to the same
            // reservation after the reload; "0" is kept when there is no current row.
            string id = "0";
            try
            {
                id = dgvUmowy.CurrentRow.Cells["rez_id"].Value.ToString();
            }
            catch
            {

            }

            // Every clause starts with " and ", so the templates must already have a WHERE with at
            // least one condition in front of " <where>".
            string dodatkowy = "";
            List<SqlParameter> parametry = new List<SqlParameter>();
            if (cbRodzaj.Text != " Wszystkie")
            {
                dodatkowy = dodatkowy + " and rezr_nazwa=@rodzaj ";
                parametry.Add(new SqlParameter("@rodzaj", cbRodzaj.Text));
            }
            if (cbFakturowanie.Text != " Wszystkie")
            {
                dodatkowy = dodatkowy + " and rezr_fakturowanie=@fakturowanie ";
                parametry.Add(new SqlParameter("@fakturowanie", cbFakturowanie.Text));
            }
            if (symbol.Text.Trim() != "")
            {
                // Spaces in the search text become wildcards, so typing "ab cd" searches for
                // "%ab%cd%" and matches both words in that order with anything between them.
                parametry.Add(new SqlParameter("@symbol", "%" + symbol.Text.Trim().Replace(" ", "%") + "%"));
                // The customer-name column differs by mode. When sqlProgram matches none of the
                // three strings, @symbol is still sent but no clause uses it.
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Subiekt GT lub Rewizor GT")
                {
                    dodatkowy = dodatkowy + " and adr_Nazwa like @symbol ";
                }
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Subiekt NEXO lub Rewizor NEXO")
                {
                    dodatkowy = dodatkowy + " and NazwaSkrocona like @symbol ";
                }
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Tryb samodzielny ValraNex")
                {
                    dodatkowy = dodatkowy + " and kh_Nazwapelna like @symbol ";
                }

            }

            // "Active" means not yet invoiced, and the column that shows this depends on the mode
            // and, in standalone mode, on which external settings are filled in.
            if (chAktywny.Checked == true)
            {
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Subiekt GT lub Rewizor GT")
                {
                    dodatkowy = dodatkowy + " and dok_NrPelny is null ";
                }
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Subiekt NEXO lub Rewizor NEXO")
                {
                    dodatkowy = dodatkowy + " and NumerWewnetrzny_PelnaSygnatura is null ";
                }
                if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Tryb samodzielny ValraNex")
                {
                    if(Properties.Settings.Default.enovaBaza.Trim()!="" || Properties.Settings.Default.optimaPodmiot != "")
                    {
                        dodatkowy = dodatkowy + " and (umof_idfv ='0' or umof_idfv is null) ";
                    }
                    else
                    if (Properties.Settings.Default.wfmagPodmiot > 0 && Properties.Settings.Default.SubiektNIP != "8441836803")
                    {
                        dodatkowy += " and ZAMOWIENIE.NUMER is null ";
                    }
                    else
                    {
                        dodatkowy = dodatkowy + " and dok_NrPelny is null ";
                    }
                }
            }
            
            if (chUmowy.Checked == true)
            {
                dodatkowy = dodatkowy + " and umo_dataUmowy between @umowyOd and @umowyDo";
                // The picker's display text is sent with its dashes removed, so the value compared
                // with umo_dataUmowy depends on the picker's display format.
                parametry.Add(new SqlParameter("@umowyOd", dtUmowyOd.Text.Replace("-", "")));
                parametry.Add(new SqlParameter("@umowyDo", dtUmowyDo.Text.Replace("-", "")));
            }
            if (chFakturowanie.Checked == true)
            {
                dodatkowy = dodatkowy + " and umof_FVdata between @fakturyOd and @fakturyDo";
                parametry.Add(new SqlParameter("@fakturyOd", dtFakturyOd.Text.Replace("-", "")));
                parametry.Add(new SqlParameter("@fakturyDo", dtFakturyDo.Text.Replace("-", "")));
            }
            // Always added, so every template must expose rez_przeznaczenie.
            dodatkowy = dodatkowy + " and rez_przeznaczenie =@przeznaczenie";
            parametry.Add(new SqlParameter("@przeznaczenie", Properties.Settings.Default.programWybranyPrzeznaczenie ?? ""));

            // Re-run on every refresh; hiding controls that are already hidden has no effect.
            if (rezerwacjaId != "0")
            {
                chFakturowanie.Visible = false;
                chUmowy.Visible = false;
                dtFakturyDo.Visible = false;
                dtFakturyOd.Visible = false;
                dtUmowyDo.Visible = false;
                dtUmowyOd.Visible = false;
                symbol.Enabled = false;
                button1.Visible = false;
                button3.Visible = false;
                dodatkowy = dodatkowy + " and rez_id=@rezerwacjaId";
                parametry.Add(new SqlParameter("@rezerwacjaId", rezerwacjaId ?? ""));
            }



            SqlConnection conn = new SqlConnection(polacz);
            conn.Open();
            // The GT template is the default and is also used when sqlProgram matches neither of
            // the other two modes.
            string text = rUmowyGT.Text.Replace(" <where>", dodatkowy);
            if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Subiekt NEXO lub Rewizor NEXO")
            {
                text = rUmowyNEXO.Text.Replace(" <where>", dodatkowy);
            }
            if (AppSettingManager.GetApplicationSettingActual("sqlProgram") == "Tryb samodzielny ValraNex")
            {
                text = rUmowyValraNex.Text.Replace(" <where>", dodatkowy);
                // The WF-Mag template replaces the ValraNex one, and the same
                // wfmagPodmiot/SubiektNIP test decides the "uninvoiced" filter on ZAMOWIENIE.NUMER
                // above, so the two checks must stay in step or that column will not exist in the
                // query.
                if (Properties.Settings.Default.wfmagPodmiot > 0 && Properties.Settings.Default.SubiektNIP != "8441836803")
                {
                    text = rUmowyWfMag.Text.Replace(" <where>", dodatkowy);
                }
                // Applied after the WF-Mag swap, so it also rewrites that template when both
                // settings are present. The invoice number then comes from umof_FVNumerPelny,
                // without the document-type prefix.
                if (Properties.Settings.Default.enovaBaza.Trim() != "" || Properties.Settings.Default.optimaPodmiot != "")
                {
                    text = text.Replace("dok_mnem+' '+", "").Replace("dok_NrPelny", "umof_FVNumerPelny");
                }
            }
            SqlDataAdapter adapter = new SqlDataAdapter(text, conn);
            adapter.SelectCommand.Parameters.AddRange(parametry.ToArray());
            #endregion
            

            DataTable Tabela = new DataTable();
            adapter.Fill(Tabela);
            // Binding a new DataTable regenerates the columns, so the hiding, formatting, sort and
            // widths below must be applied again after every refresh.
            dgvUmowy.RowHeadersVisible = false;

            dgvUmowy.DataSource = Tabela;

            foreach (DataGridViewColumn col in dgvUmowy.Columns)
            {
                // Ids, raw prices and meter readings come back for other uses but are kept out of
                // view; names absent from the current template are ignored.
                if (col.Name == "umo_id" || col.Name == "rez_id" ||
                    col.Name == "umo_nr" ||  col.Name == "rez_nr" || 
                    col.Name == "Przeg. Tech." || col.Name == "Przeg. Okres." || 
                    col.Name == "Ostatni przebieg" || col.Name == "umof_id" ||
                    col.Name == "Jednostka" || col.Name == "rez_wyposazenieDolicz" ||
                    col.Name == "umof_idumo" || col.Name == "umo_idKh" ||
                    col.Name == "umo_nrpelny" || col.Name == "rez_cenanetto" || col.Name == "rez_cenabrutto" ||
                    col.Name == "rez_dni" || col.Name == "rez_rabat" || col.Name == "pojazd" || col.Name == "umo_nrroz" || 
                    col.Name == "limit" || col.Name == "licznikRoznica" || col.Name == "nadLimit" || col.Name == "rez_licznikStop" ||
                    col.Name == "rez_licznikStart" || col.Name == "rez_limitcenabrutto" || col.Name == "rez_paliwoZuzyte" || col.Name == "rez_paliwoCena")
                {
                    col.Visible = false;
                }
                if (col.Name == "Netto" || col.Name == "Brutto" || col.Name == "rez_cenanetto" || col.Name == "rez_rabat" ||
                    col.Name == "rez_dni")
                {
                    // "n2" shows two decimals with group separators, right-aligned like the other
                    // numeric columns.
                    col.DefaultCellStyle.Format = "n2"; col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                if (col.Name == "Przeg. Licznik")
                {
                    col.DefaultCellStyle.Format = "n0"; col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                if (col.Name == "Stan")
                {
                    col.DefaultCellStyle.Format = "n3"; col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
            #region sort

            try
            {
                // Sorts by the saved column name and direction. If that column does not exist in
                // this template's result, the exception is swallowed and the rows stay in query
                // order.
                dgvUmowy.Sort(dgvUmowy.Columns[Properties.Settings.Default.TabelaUmowy1KolumnaSort],
                    Properties.Settings.Default.TabelaUmowy1KolumnaSortKierunek);
            }
            catch
            {
            }

            #endregion

            // Counted after sorting, from the grid's Rows collection.
            laLicznik.Text = "Ilość: " + dgvUmowy.Rows.Count.ToString();
            //konfiguracja tabeli
            string[] widthTabs = Properties.Settings.Default.TabelaUmowy1.Split(';');
            foreach (DataGridViewColumn c in dgvUmowy.Columns)
            {
                try
                {
                    // Widths are taken by column position from the semicolon list; with the saved
                    // value "80;120", column 0 becomes 80 and column 1 120. Column 2 then throws
                    // IndexOutOfRange, the loop breaks, and the remaining columns keep their
                    // default widths.
                    c.Width = Convert.ToInt16(widthTabs[c.Index]);
                }
                catch
                {
                    break;
                }
            }


            conn.Close();

            #region ustawnienie kursora

            if (id != "0")
            {
                foreach (DataGridViewRow r in dgvUmowy.Rows)
                {
                    // Compares ids as strings; the first matching row gets the cursor.
                    if (r.Cells["rez_id"].Value.ToString() == id)
                    {
                        try
                        {
                            // Focuses the "Nr rezerwacji" cell; if that column is missing or
                            // hidden the assignment throws and the search simply stops.
                            dgvUmowy.CurrentCell = r.Cells["Nr rezerwacji"];
                            break;
                        }
                        catch
                        {
                            break;
                        }
                    }
                }
            }
            #endregion

            // In picker mode, once a selection has been confirmed and the reload returns no rows,
            // the stored OK is handed to DialogResult. For a form shown modally, this closes it.
            if (this.Text.Contains("do rezerwacji:") && dialogRez == DialogResult.OK && dgvUmowy.Rows.Count == 0)
            {
                this.DialogResult = dialogRez;
            }
        }

        /// <summary>
        /// Resets the text and combo filters only; the active, date-range and invoicing checkboxes
        /// keep their state.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            symbol.Text = "";
            cbFakturowanie.Text = " Wszystkie";
            cbRodzaj.Text = " Wszystkie";
            button3_Click(null, null);
        }

        private void Towary_ResizeEnd(object sender, EventArgs e)
        {
            panelBok.Location = new Point(panel1.Width - panelBok.Width, panel1.Height - panelBok.Height);

            // The window size is saved only in full-list mode, so a single-reservation view does
            // not change the stored size of the main list.
            if (rezerwacjaId == "0")
            {
                Properties.Settings.Default.OknoUmowy = this.Size;
                Properties.Settings.Default.Save();
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void dgvKH_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (tryb == "umowy")
            {
                // In "umowy" mode a double-click acts like the edit button.
                tBtPopraw_Click(null, null);
            }
            else
            {
                // Otherwise the double-click confirms the current row; FormClosing then copies
                // dialogRez into DialogResult.
                dialogRez = DialogResult.OK;
                this.Close();
            }
        }

        private void pojazdy_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (rezerwacjaId == "0")
            {
                Properties.Settings.Default.OknoUmowy = this.Size;
                Properties.Settings.Default.Save();
            }

            // Closing by any other route leaves dialogRez at None, so DialogResult is not
            // overwritten.
            if (dialogRez != DialogResult.None)
            {
                this.DialogResult = dialogRez;
            }
        }

        private void symbol_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void symbol_TextChanged(object sender, EventArgs e)
        {
            // Re-queries the database on every change to the text, one round-trip per keystroke.
            button3_Click(null, null);
        }

        private void cbRodzaj_SelectedIndexChanged(object sender, EventArgs e)
        {
            button3_Click(null, null);
        }

        private void cbgrupa_SelectedIndexChanged(object sender, EventArgs e)
        {
            button3_Click(null, null);
        }

        private void cbPaliwo_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void chAktywny_CheckedChanged(object sender, EventArgs e)
        {
            button3_Click(null, null);
        }

        private void HarmonogramFakturowania()
        {
        }

        private void dgvUmowy_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        /// <summary>
        /// Looks through the permission table for a row whose upr_id equals the given id. It
        /// returns false on the first match and true when none match, and also true when the table
        /// is missing or reading it throws.
        /// </summary>
        private bool uprawnieniaOdczt(string uprawnienie)
        {
            try
            {
                foreach (DataRow u in Properties.Settings.Default.programUprawnieniaTabela.Rows)
                {
                    if (u["upr_id"].ToString() == uprawnienie)
                    {
                        return false;

                    }
                }
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }
        private bool czyFV()
        {
            bool czyWniosek = false;
            // When the helper reports an existing invoice for this contract, the method returns
            // true at once.
            if(zlecenieClass.czyFvDoUmowy(dgvUmowy.CurrentRow.Cells["umo_id"].Value.ToString(), "Wypisz sprzedaż"))
            {
                czyWniosek = true;
                return true;
            }

            // Otherwise a non-empty "nr fv" cell decides the result. The message and the true
            // result appear only when both enovaBaza and wfmagMagazyn are blank; with either one
            // set, an existing invoice number returns false.
            if (dgvUmowy.CurrentRow.Cells["nr fv"].Value.ToString() != "" && !czyWniosek)
            {
                if(Properties.Settings.Default.enovaBaza.Trim() == "" && Properties.Settings.Default.wfmagMagazyn.Trim() == "")
                {
                    MessageBox.Show("Wystawiono już fv nr: " +
                        dgvUmowy.CurrentRow.Cells["nr fv"].Value.ToString());
                    return true;
                }
                
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the service order of the contract's reservation (rez_zlId) in the order editor, then reloads the
        /// list on the same row.
        /// </summary>
        private void tBtPopraw_Click(object sender, EventArgs e)
        {
            if (dgvUmowy.CurrentRow == null)
            {
                return;
            }
            SqlConnection conn = new SqlConnection(polacz);
            conn.Open();
            // The contract row does not carry the order id, so it is looked up through the
            // reservation.
            SqlCommand komenda = new SqlCommand("select rez_zlId from nex_wyp__rezerwacje where rez_id=@rezerwacjaId", conn);
            komenda.Parameters.AddWithValue("@rezerwacjaId", dgvUmowy.CurrentRow.Cells["rez_id"].Value);
            object zlId = komenda.ExecuteScalar();
            conn.Close();
            // A missing reservation, a NULL rez_zlId and "0" are all treated as "no order".
            if (zlId == null || zlId == DBNull.Value || zlId.ToString() == "0")
            {
                MessageBox.Show("Rezerwacja nr " + dgvUmowy.CurrentRow.Cells["Nr rezerwacji"].Value.ToString() + " nie ma zlecenia.");
                return;
            }
            zlecenieClass.zleceniePopraw(zlId.ToString(), false, false, false, false);
            // Reloads after the editor returns; the refresh puts the cursor back on the same
            // reservation using the id it captured.
            button3_Click(null, null);
        }

        /// <summary>
        /// Deletes the current contract with its invoice links, unless an invoice was already issued for it.
        /// </summary>
        private void tBtUsun_Click(object sender, EventArgs e)
        {
            if (dgvUmowy.CurrentRow == null)
            {
                return;
            }
            string umowaId = dgvUmowy.CurrentRow.Cells["umo_id"].Value.ToString();
            // When the helper reports an invoice for this contract, the delete stops here with no
            // further prompt.
            if (zlecenieClass.czyFvDoUmowy(umowaId, "Usuń umowę"))
            {
                return;
            }
            // Button2 ("No") is the default, so pressing Enter on the prompt cancels the delete.
            if (MessageBox.Show("Usunąć umowę nr " + dgvUmowy.CurrentRow.Cells["Nr umowy"].Value.ToString() + "?", "Umowy",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            SqlConnection conn = new SqlConnection(polacz);
            conn.Open();
            // Invoice link rows are removed before the contract itself, both in one batch that
            // uses the same @umowaId parameter.
            SqlCommand komenda = new SqlCommand("delete from nex_wyp_umowyFv where umof_idumo=@umowaId; delete from nex_wyp_umowy where umo_id=@umowaId", conn);
            komenda.Parameters.AddWithValue("@umowaId", umowaId);
            komenda.ExecuteNonQuery();
            conn.Close();
            button3_Click(null, null);
        }

        private void tBtDrukuj_Click(object sender, EventArgs e)
        {
            if (dgvUmowy.CurrentRow == null)
            {
                return;
            }
            // The print window reads the reservation's header, with its contract, by rez_nr.
            Drukuj wydruk = new Drukuj();
            wydruk.rodzajWydruku = "Umowa najmu";
            wydruk.id = dgvUmowy.CurrentRow.Cells["rez_nr"].Value.ToString();
            // Modal; the list is not refreshed afterwards because printing changes no data here.
            wydruk.ShowDialog();
        }
    }
}
