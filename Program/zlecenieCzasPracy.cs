/*
 * This form edits one work-time card: up to five mechanics, six dates, hours per mechanic for each
 * of those six days, and an hourly rate per mechanic. On Load, filtry first fills each mechanic
 * list from the database. The saved row, keyed by the selected program and by id, is then read
 * into the controls. The shared value-changed handler keeps the hour sums, the values (hours ×
 * rate) and the grand totals in step with the inputs. Saving sends one batch that deletes the old
 * row and runs an insert template taken from rDodaj, and Wstaw turns each <column> marker in that
 * template into a parameter.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Program
{
    public partial class zlecenieCzasPracy : Form
    {
        public zlecenieCzasPracy()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must be set before the form loads, because Load and save both key the record on it.
        /// </summary>
        public string id = "";
        /// <summary>
        /// The connection string is read once, when the form object is created, and every query in
        /// the form reuses it.
        /// </summary>
        string polacz = Properties.Settings.Default.connectString;
        private void zlecenieCzasPracy_Load(object sender, EventArgs e)
        {
            // Lists are bound first so that setting Text below can match an item.
            filtry();
            // At most one row is expected; only Rows[0] is read, so any further matching rows are
            // ignored.
            string sql = "SELECT * FROM [nex_wyp__czasPracy] where cz_program=@program and cz_idDok=@idDok";
            // Open and Fill sit outside the try below, so a connection or query error is not
            // swallowed there and leaves Load.
            SqlConnection cn = new SqlConnection(polacz); cn.Open();
            SqlDataAdapter da = new SqlDataAdapter(sql, cn);
            da.SelectCommand.Parameters.AddWithValue("@program", Properties.Settings.Default.programWybrany);
            da.SelectCommand.Parameters.AddWithValue("@idDok", id);
            DataTable dt = new DataTable();
            da.Fill(dt);
            cn.Close();
            // With no saved record, Rows[0] throws and every control keeps its default. A value
            // that fails to convert, or falls outside a control's Minimum or Maximum, stops
            // filling at that field.
            try
            {
                // Mechanics are stored and restored by their display text, not by the bound id. A
                // saved name that is no longer in the list does not select any item.
                cbmechanik1.Text = dt.Rows[0]["cz_wykonuje1"].ToString();
                cbmechanik2.Text = dt.Rows[0]["cz_wykonuje2"].ToString();
                cbmechanik3.Text = dt.Rows[0]["cz_wykonuje3"].ToString();
                cbmechanik4.Text = dt.Rows[0]["cz_wykonuje4"].ToString();
                cbmechanik5.Text = dt.Rows[0]["cz_wykonuje5"].ToString();
                // The six dates are stored as text (see the save), and Convert.ToDateTime parses
                // them with the current culture.
                dtMech1_1.Value = Convert.ToDateTime(dt.Rows[0]["cz_data1_1"].ToString());
                dtMech1_2.Value = Convert.ToDateTime(dt.Rows[0]["cz_data1_2"].ToString());
                dtMech1_3.Value = Convert.ToDateTime(dt.Rows[0]["cz_data1_3"].ToString());
                dtMech1_4.Value = Convert.ToDateTime(dt.Rows[0]["cz_data1_4"].ToString());
                dtMech1_5.Value = Convert.ToDateTime(dt.Rows[0]["cz_data1_5"].ToString());
                dtMech1_6.Value = Convert.ToDateTime(dt.Rows[0]["cz_data1_6"].ToString());
                // Each of these assignments raises ValueChanged, so the totals are recomputed
                // after every field and match whatever was loaded, even if filling stops partway.
                nrMech1_1GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas1_1"].ToString());
                nrMech1_2GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas1_2"].ToString());
                nrMech1_3GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas1_3"].ToString());
                nrMech1_4GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas1_4"].ToString());
                nrMech1_5GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas1_5"].ToString());
                nrMech1_6GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas1_6"].ToString());
                nrMech2_1GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas2_1"].ToString());
                nrMech2_2GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas2_2"].ToString());
                nrMech2_3GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas2_3"].ToString());
                nrMech2_4GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas2_4"].ToString());
                nrMech2_5GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas2_5"].ToString());
                nrMech2_6GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas2_6"].ToString());
                nrMech3_1GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas3_1"].ToString());
                nrMech3_2GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas3_2"].ToString());
                nrMech3_3GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas3_3"].ToString());
                nrMech3_4GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas3_4"].ToString());
                nrMech3_5GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas3_5"].ToString());
                nrMech3_6GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas3_6"].ToString());
                nrMech4_1GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas4_1"].ToString());
                nrMech4_2GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas4_2"].ToString());
                nrMech4_3GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas4_3"].ToString());
                nrMech4_4GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas4_4"].ToString());
                nrMech4_5GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas4_5"].ToString());
                nrMech4_6GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas4_6"].ToString());
                nrMech5_1GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas5_1"].ToString());
                nrMech5_2GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas5_2"].ToString());
                nrMech5_3GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas5_3"].ToString());
                nrMech5_4GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas5_4"].ToString());
                nrMech5_5GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas5_5"].ToString());
                nrMech5_6GP.Value = Convert.ToDecimal(dt.Rows[0]["cz_czas5_6"].ToString());
                // Rates come last, so a bad hours value also leaves every rate at its default.
                nrMech1Stawka.Value = Convert.ToDecimal(dt.Rows[0]["cz_stawka1"].ToString());
                nrMech2Stawka.Value = Convert.ToDecimal(dt.Rows[0]["cz_stawka2"].ToString());
                nrMech3Stawka.Value = Convert.ToDecimal(dt.Rows[0]["cz_stawka3"].ToString());
                nrMech4Stawka.Value = Convert.ToDecimal(dt.Rows[0]["cz_stawka4"].ToString());
                nrMech5Stawka.Value = Convert.ToDecimal(dt.Rows[0]["cz_stawka5"].ToString());
            }
            catch { }
        }
        /// <summary>
        /// This is called from Load before the saved record is read. It runs one command through
        /// five adapters and leaves the connection open until all five lists are filled.
        /// </summary>
        private void filtry()
        {
            // Returns the mechanics of this branch plus the row with the dotted name, whatever its
            // branch.
            string sql = "select rezm_id id,LTRIM( rezm_nazwisko)+' '+LTRIM( rezm_imie) nazwa from nex_wyp__sl_mechnik " +
                "where rezm_nazwisko+' '+rezm_imie =' ..........  ..........' or " +
                "rezm_oddzial=@oddzial  order by rezm_nazwisko+' '+rezm_imie ";
            // The command keeps this open connection, and Fill leaves an already open connection
            // open. That is why it is closed only once, at the end.
            SqlConnection cn = new SqlConnection(polacz); cn.Open();
            SqlCommand cmd = new SqlCommand(sql, cn);
            cmd.Parameters.AddWithValue("@oddzial", Properties.Settings.Default.ProgramSymbolZlec);
            //***1
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataTable dt1 = new DataTable();
            da.Fill(dt1);
            // Each box gets its own DataTable. Boxes bound to one table on the same form share a
            // CurrencyManager, so picking a mechanic in one would change the others.
            cbmechanik1.ValueMember = "id";
            cbmechanik1.DisplayMember = "nazwa";
            cbmechanik1.DataSource = dt1;
            //***2
            SqlDataAdapter da2 = new SqlDataAdapter(cmd);
            DataTable dt2 = new DataTable();
            da2.Fill(dt2);
            cbmechanik2.ValueMember = "id";
            cbmechanik2.DisplayMember = "nazwa";
            cbmechanik2.DataSource = dt2;
            //***3
            SqlDataAdapter da3 = new SqlDataAdapter(cmd);
            DataTable dt3 = new DataTable();
            da3.Fill(dt3);
            cbmechanik3.ValueMember = "id";
            cbmechanik3.DisplayMember = "nazwa";
            cbmechanik3.DataSource = dt3;
            //***4
            SqlDataAdapter da4 = new SqlDataAdapter(cmd);
            DataTable dt4 = new DataTable();
            da4.Fill(dt4);
            cbmechanik4.ValueMember = "id";
            cbmechanik4.DisplayMember = "nazwa";
            cbmechanik4.DataSource = dt4;
            //***5
            SqlDataAdapter da5 = new SqlDataAdapter(cmd);
            DataTable dt5 = new DataTable();
            da5.Fill(dt5);
            cbmechanik5.ValueMember = "id";
            cbmechanik5.DisplayMember = "nazwa";
            cbmechanik5.DataSource = dt5;

            // The DataTables stay bound after the connection is closed, because Fill copied the
            // rows into memory.
            cn.Close();
        }

        /// <summary>
        /// All 30 hour boxes and 5 rate boxes call this handler, and it recomputes every total.
        /// </summary>
        private void nrMech1_1GP_ValueChanged(object sender, EventArgs e)
        {
            // Example: hours 8, 8, 8, 8, 8 and 0 give a sum of 40 for mechanic 1.
            nrMech1_sumGP.Value = nrMech1_1GP.Value+ nrMech1_2GP.Value+ nrMech1_3GP.Value+ nrMech1_4GP.Value+ nrMech1_5GP.Value+ nrMech1_6GP.Value;
            nrMech2_sumGP.Value = nrMech2_1GP.Value + nrMech2_2GP.Value + nrMech2_3GP.Value + nrMech2_4GP.Value + nrMech2_5GP.Value + nrMech2_6GP.Value;
            nrMech3_sumGP.Value = nrMech3_1GP.Value + nrMech3_2GP.Value + nrMech3_3GP.Value + nrMech3_4GP.Value + nrMech3_5GP.Value + nrMech3_6GP.Value;
            nrMech4_sumGP.Value = nrMech4_1GP.Value + nrMech4_2GP.Value + nrMech4_3GP.Value + nrMech4_4GP.Value + nrMech4_5GP.Value + nrMech4_6GP.Value;
            nrMech5_sumGP.Value = nrMech5_1GP.Value + nrMech5_2GP.Value + nrMech5_3GP.Value + nrMech5_4GP.Value + nrMech5_5GP.Value + nrMech5_6GP.Value;
            // The grand total reads the per-mechanic sums, so it must come after they are set.
            nrMechSum_sumGP.Value =
                nrMech1_sumGP.Value + nrMech2_sumGP.Value + nrMech3_sumGP.Value + nrMech4_sumGP.Value + nrMech5_sumGP.Value;

            // Example: 6 days × 8.00 h = 48.00 h at a rate of 50.00 gives 2400.00. A product above
            // the 999999.99 maximum makes the Value setter throw.
            nrMech1_wartGP.Value = nrMech1_sumGP.Value * nrMech1Stawka.Value; nrMech2_wartGP.Value = nrMech2_sumGP.Value * nrMech2Stawka.Value;
            nrMech3_wartGP.Value = nrMech3_sumGP.Value * nrMech3Stawka.Value; nrMech4_wartGP.Value = nrMech4_sumGP.Value * nrMech4Stawka.Value;
            nrMech5_wartGP.Value = nrMech5_sumGP.Value * nrMech5Stawka.Value;
            // The grand value adds the five per-mechanic values, so it must come after all of them
            // are set. Example: 2400.00 + 1600.00 gives 4000.00.
            nrMechSum_wartGP.Value = nrMech1_wartGP.Value + nrMech2_wartGP.Value + nrMech3_wartGP.Value + nrMech4_wartGP.Value + nrMech5_wartGP.Value;
        }

        /// <summary>
        /// Closes without saving, so any edits are dropped.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // The Standard edition stops here, before any database work.
            if (Properties.Settings.Default.programStandard == true)
            {
                MessageBox.Show("To jest wersja Standard programu,\r\nOpcja karty czasu pracy dostępna w wersji PRO.\r\n", "Karta czasu pracy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // Delete and insert run as one T-SQL batch inside a server-side transaction, so
                // the old record is replaced only if the new insert succeeds.
                string strzap = "begin transaction begin try ";
                // A failure to open the connection is caught below and shown in the same error
                // message as a failed save.
                SqlConnection cn = new SqlConnection(polacz); cn.Open();
                SqlCommand cmdzap = new SqlCommand();
                cmdzap.Connection = cn;
                ///******usuwam poprzedni
                strzap += " delete from [nex_wyp__czasPracy] where cz_program=@delProgram and cz_idDok=@delIdDok";
                //**************** dodaję
                string dodaj = rDodaj.Text;
                // The key values are added through Wstaw as well, so the template's <cz_idDok> and
                // <cz_program> markers become @cz_idDok and @cz_program.
                dodaj = Wstaw(dodaj, cmdzap, "cz_idDok", id);
                dodaj = Wstaw(dodaj, cmdzap, "cz_program", Properties.Settings.Default.programWybrany);
                // The loop index is shifted by one so the names match the columns: i = 0 gives
                // cz_wykonuje1 and the marker <cz_wykonuje1>.
                ComboBox[] mechanicy = { cbmechanik1, cbmechanik2, cbmechanik3, cbmechanik4, cbmechanik5 };
                for (int i = 0; i < mechanicy.Length; i++)
                    dodaj = Wstaw(dodaj, cmdzap, "cz_wykonuje" + (i + 1), mechanicy[i].Text);
                DateTimePicker[] daty = { dtMech1_1, dtMech1_2, dtMech1_3, dtMech1_4, dtMech1_5, dtMech1_6 };
                // Dates are sent as short-date strings formatted in the current culture, not as
                // DateTime values.
                for (int i = 0; i < daty.Length; i++)
                    dodaj = Wstaw(dodaj, cmdzap, "cz_data1_" + (i + 1), daty[i].Value.ToShortDateString());
                NumericUpDown[][] czasy =
                {
                    new[] { nrMech1_1GP, nrMech1_2GP, nrMech1_3GP, nrMech1_4GP, nrMech1_5GP, nrMech1_6GP },
                    new[] { nrMech2_1GP, nrMech2_2GP, nrMech2_3GP, nrMech2_4GP, nrMech2_5GP, nrMech2_6GP },
                    new[] { nrMech3_1GP, nrMech3_2GP, nrMech3_3GP, nrMech3_4GP, nrMech3_5GP, nrMech3_6GP },
                    new[] { nrMech4_1GP, nrMech4_2GP, nrMech4_3GP, nrMech4_4GP, nrMech4_5GP, nrMech4_6GP },
                    new[] { nrMech5_1GP, nrMech5_2GP, nrMech5_3GP, nrMech5_4GP, nrMech5_5GP, nrMech5_6GP }
                };
                // The name is built from the mechanic and day numbers. For example, m = 2 and d =
                // 4 give cz_czas3_5, which matches the column that Load reads into nrMech3_5GP.
                for (int m = 0; m < czasy.Length; m++)
                    for (int d = 0; d < czasy[m].Length; d++)
                        dodaj = Wstaw(dodaj, cmdzap, "cz_czas" + (m + 1) + "_" + (d + 1), czasy[m][d].Value);
                // In total Wstaw adds 48 parameters: 2 keys, 5 mechanics, 6 dates, 30 hours and 5
                // rates.
                NumericUpDown[] stawki = { nrMech1Stawka, nrMech2Stawka, nrMech3Stawka, nrMech4Stawka, nrMech5Stawka };
                for (int i = 0; i < stawki.Length; i++)
                    dodaj = Wstaw(dodaj, cmdzap, "cz_stawka" + (i + 1), stawki[i].Value);
                strzap += dodaj;
                // An error inside the batch is rolled back and raised again in the T-SQL catch,
                // so ExecuteNonQuery throws and the form stays open.
                strzap += " end try     begin catch     rollback transaction    declare @blad nvarchar(2048)    select @blad = ERROR_MESSAGE()    raiserror('%s', 16, 1, @blad)    return     end catch  commit transaction ";
                // In the T-SQL catch, the message is passed as an argument to '%s', so a percent
                // sign inside it is not read as a format code. The return there ends the batch
                // before the commit.
                cmdzap.CommandText = strzap;
                // These use their own names so they don't clash with @cz_program and @cz_idDok,
                // which Wstaw has already added for the insert.
                cmdzap.Parameters.AddWithValue("@delProgram", Properties.Settings.Default.programWybrany);
                cmdzap.Parameters.AddWithValue("@delIdDok", id);
                // The whole delete and insert runs in this single round trip, and a RAISERROR from
                // the batch surfaces here as a SqlException.
                cmdzap.ExecuteNonQuery();
                cn.Close();
                // The form closes only after ExecuteNonQuery returns; on an exception the form
                // stays open with the user's entries.
                Close();
            }
            catch (Exception ex)
            { MessageBox.Show("Błąd zapisu \r\n" + ex.Message); }
        }

        /// <summary>
        /// This adds one parameter named after the column to cmd and returns the SQL with that
        /// column's marker replaced by the parameter name.
        /// </summary>
        private static string Wstaw(string sql, SqlCommand cmd, string pole, object wartosc)
        {
            // Parameter names are derived from the column names, so two calls with the same column
            // would add a duplicate parameter name.
            string nazwa = "@" + pole;
            string znacznik = "<" + pole + ">";
            cmd.Parameters.AddWithValue(nazwa, wartosc);
            // The order matters. N'<x>' is replaced first so no stray N is left, then the quoted
            // '<x>', then a bare <x>. Example: VALUES (N'<cz_program>', <cz_czas1_1>) becomes
            // VALUES (@cz_program, @cz_czas1_1).
            return sql.Replace("N'" + znacznik + "'", nazwa).Replace("'" + znacznik + "'", nazwa).Replace(znacznik, nazwa);
        }
    }
}
