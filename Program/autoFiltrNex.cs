/*
 * Lets the user set up to five column conditions against the grid in zDgv and, when the dialog
 * closes with OK, joins them into one filter expression stored in the public where field. The
 * caller must assign zDgv before the form loads, because Load fills the five column lists from its
 * headers and the column-change handler reads its rows for autocomplete suggestions. The Search
 * button sets DialogResult to OK and closes the form, and FormClosing then builds the text from
 * the row controls, so where is ready only after the dialog has closed. The window position is
 * kept in application settings between openings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
namespace Program
{
    public partial class autoFiltrNex : Form
    {
        /// <summary>
        /// Result of the dialog, e.g. " [Nazwa] like '%ab%'  and [Kwota] &gt; '100'". It is rebuilt
        /// only when the dialog closes with OK, so after a cancel it still holds what it held
        /// before.
        /// </summary>
        public string where;
        /// <summary>
        /// Grid the conditions refer to. It supplies header texts for the column lists and cell
        /// values for suggestions, and its matching columns are turned red when a filter is built.
        /// </summary>
        public DataGridView zDgv;
        public DataView dv;
        /// <summary>
        /// where starts empty, so a caller reading it after a first, cancelled opening gets an
        /// empty string and not null.
        /// </summary>
        public autoFiltrNex()
        {
            InitializeComponent();
            where = "";
        }

        /// <summary>
        /// Restores the saved window position, then fills the column lists. The Items.Count check
        /// fills them once per form instance, so reopening the same instance adds no duplicate
        /// entries.
        /// </summary>
        private void autoFiltrNex_Load(object sender, EventArgs e)
        {
            this.Location = Properties.Settings.Default.autoFiltrNexLokalizacja;
            if (cbColumna1.Items.Count == 0)
            {
                // All five lists get the same entries in grid column order, so a given index means
                // the same column in every list.
                foreach (DataGridViewColumn d in zDgv.Columns)
                {

                    // Only the first line of a header is listed. For "Kwota" followed by
                    // Environment.NewLine and "PLN", IndexOf gives 5 and the entry is "Kwota". A
                    // header with no line break gives IndexOf -1, Substring throws, and the catch
                    // adds the whole header instead.
                    try
                    {
                        this.cbColumna1.Items.Add(d.HeaderText.Substring(0, d.HeaderText.IndexOf(Environment.NewLine)));
                    }
                    catch
                    {
                        this.cbColumna1.Items.Add(d.HeaderText);
                    }
                    // The same first-line-or-whole-header rule fills the lists of rows 2 to 5.
                    try
                    {
                        this.cbColumna2.Items.Add(d.HeaderText.Substring(0, d.HeaderText.IndexOf(Environment.NewLine)));
                    }
                    catch
                    {
                        this.cbColumna2.Items.Add(d.HeaderText);
                    }
                    try
                    {
                        this.cbColumna3.Items.Add(d.HeaderText.Substring(0, d.HeaderText.IndexOf(Environment.NewLine)));
                    }
                    catch
                    {
                        this.cbColumna3.Items.Add(d.HeaderText);
                    }
                    try
                    {
                        this.cbColumna4.Items.Add(d.HeaderText.Substring(0, d.HeaderText.IndexOf(Environment.NewLine)));
                    }
                    catch
                    {
                        this.cbColumna4.Items.Add(d.HeaderText);
                    }
                    try
                    {
                        this.cbColumna5.Items.Add(d.HeaderText.Substring(0, d.HeaderText.IndexOf(Environment.NewLine)));
                    }
                    catch
                    {
                        this.cbColumna5.Items.Add(d.HeaderText);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the position and sets the result to OK before closing. Setting DialogResult first
        /// is what makes FormClosing build the filter.
        /// </summary>
        private void btSzukaj_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.autoFiltrNexLokalizacja = this.Location;
            Properties.Settings.Default.Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without setting OK, so FormClosing only saves the position and leaves where as it
        /// was.
        /// </summary>
        private void btAnuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on every close path, including the title-bar button, so the position is saved even
        /// on cancel. Only an OK result rebuilds where, and it starts from an empty string.
        /// </summary>
        private void autoFiltrNex_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.autoFiltrNexLokalizacja = this.Location;
            Properties.Settings.Default.Save();
            if (this.DialogResult == DialogResult.OK)
            {
                // Per-row scratch values: left and right hold an optional % wildcard and znak
                // holds the operator text. Each row resets them before use, so nothing carries
                // over from one row to the next.
                string left = "";
                string right = "";
                string znak = "";

                //warunek 1
                where = "";
                // The first row needs only a column and an operator. An empty value still yields
                // [col] = ''. Rows 2–5 also need a joiner and, unless the operator is "puste" or
                // "niepuste", a non-empty value, or they are skipped.
                if (cbColumna1.Text != "" && cbZnak1.Text != "")
                {
                    left = "";
                    right = "";
                    znak = "";
                    // The wildcards come from where % sits in the operator label: "% " marks a
                    // leading one and " %" a trailing one. "% zawiera %" gives both ('%ab%'),
                    // "zaczyna się %" only the trailing one ('ab%'), "% kończy się" only the
                    // leading one ('%ab'). Labels without % add none.
                    if (cbZnak1.Text.Contains("% "))
                    {
                        left = "%";
                    }
                    if (cbZnak1.Text.Contains(" %"))
                    {
                        right = "%";
                    }
                    // Each of the fourteen list entries maps to exactly one branch of this chain,
                    // so changing a label in the designer means changing the string compared here
                    // as well.
                    if (cbZnak1.Text == "równe =")
                    {
                        znak = "=";
                    }
                    else if (cbZnak1.Text == "mniejsze <")
                    {
                        znak = "<";
                    }
                    else if (cbZnak1.Text == "większe >")
                    {
                        znak = ">";
                    }
                    else if (cbZnak1.Text == "równe i większe =>")
                    {
                        znak = ">=";
                    }
                    else if (cbZnak1.Text == "mniejsze i równe <=")
                    {
                        znak = "<=";
                    }
                    else if (cbZnak1.Text == "różne <>")
                    {
                        znak = "<>";
                    }
                    else if (cbZnak1.Text == "puste")
                    {
                        // An empty test is a comparison with an empty string. The value box is
                        // cleared, so the condition reads [col] = '' whatever the user typed.
                        znak = "=";
                        txtWarunek1.Text = "";
                    }
                    else if (cbZnak1.Text == "niepuste")
                    {
                        // The not-empty test likewise becomes [col] <> '' with the value box
                        // cleared.
                        znak = "<>";
                        txtWarunek1.Text = "";
                    }
                    else if (cbZnak1.Text == "% zawiera %" || cbZnak1.Text == "zaczyna się %" || cbZnak1.Text == "% kończy się")
                    {
                        // The three positive pattern labels share like and differ only in the
                        // wildcards set above.
                        znak = "like";
                    }
                    else if (cbZnak1.Text == "% nie zawiera %" || cbZnak1.Text == "nie zaczyna się %" || cbZnak1.Text == "% nie kończy się")
                    {
                        // The negated pattern labels share not like, with the same wildcard rules
                        // as their positive forms.
                        znak = "not like";
                    }

                    // The indexer finds columns by Name, while the list shows header text. When no
                    // column has that name, the lookup gives null and the exception is swallowed,
                    // so the red colour is only a visual mark and never stops the filter. The
                    // condition appended next puts the value in quotes with each ' doubled, so
                    // O'Brien becomes 'O''Brien'.
                    try
                    {
                        zDgv.Columns[cbColumna1.Text].DefaultCellStyle.ForeColor = Color.Red;
                    } catch {
                    }
                    where += " [" + cbColumna1.Text + "] " + znak + " '" + left + txtWarunek1.Text.Replace("'", "''") + right + "' ";

                }
                //warunek 2
                if (cbAnd2.Text != "" && cbColumna2.Text != "" && cbZnak2.Text != "" && (txtWarunek2.Text != "" || cbZnak2.Text == "puste" || cbZnak2.Text == "niepuste"))
                {
                    // Same steps as the first row. The joiner is translated by plain replacement,
                    // "I" to and and "Lub" to or, and put in front of the condition, e.g. " and
                    // [Kwota] > '100'". Unlike the first row, no space is added after the closing
                    // quote.
                    left = "";
                    right = "";
                    znak = "";
                    if (cbZnak2.Text.Contains("% "))
                    {
                        left = "%";
                    }
                    if (cbZnak2.Text.Contains(" %"))
                    {
                        right = "%";
                    }
                    if (cbZnak2.Text == "równe =")
                    {
                        znak = "=";
                    }
                    else if (cbZnak2.Text == "mniejsze <")
                    {
                        znak = "<";
                    }
                    else if (cbZnak2.Text == "większe >")
                    {
                        znak = ">";
                    }
                    else if (cbZnak2.Text == "równe i większe =>")
                    {
                        znak = ">=";
                    }
                    else if (cbZnak2.Text == "mniejsze i równe <=")
                    {
                        znak = "<=";
                    }
                    else if (cbZnak2.Text == "różne <>")
                    {
                        znak = "<>";
                    }
                    else if (cbZnak2.Text == "puste")
                    {
                        znak = "=";
                        // As in the first row, clearing the box makes the test compare with ''.
                        txtWarunek2.Text = "";
                    }
                    else if (cbZnak2.Text == "niepuste")
                    {
                        znak = "<>";
                        txtWarunek2.Text = "";
                    }
                    else if (cbZnak2.Text == "% zawiera %" || cbZnak2.Text == "zaczyna się %" || cbZnak2.Text == "% kończy się")
                    {
                        znak = "like";
                    }
                    else if (cbZnak2.Text == "% nie zawiera %" || cbZnak2.Text == "nie zaczyna się %" || cbZnak2.Text == "% nie kończy się")
                    {
                        znak = "not like";
                    }
                    // A failed column lookup is ignored here too, and the condition is appended
                    // anyway.
                    try
                    {
                        zDgv.Columns[cbColumna2.Text].DefaultCellStyle.ForeColor = Color.Red;
                    } catch {
                    }

                    where += " " + cbAnd2.Text.Replace("I", "and").Replace("Lub", "or") + " [" + cbColumna2.Text + "] " + znak + " '" + left + txtWarunek2.Text.Replace("'", "''") + right + "'";

                }
                //warunek3
                if (cbAnd3.Text != "" && cbColumna3.Text != "" && cbZnak3.Text != "" && (txtWarunek3.Text != "" || cbZnak3.Text == "puste" || cbZnak3.Text == "niepuste"))
                {
                    // Row 3 repeats row 2 with its own controls. Any change to the operator
                    // mapping or quoting has to be made in all five blocks to keep them alike.
                    left = "";
                    right = "";
                    znak = "";
                    if (cbZnak3.Text.Contains("% "))
                    {
                        left = "%";
                    }
                    if (cbZnak3.Text.Contains(" %"))
                    {
                        right = "%";
                    }
                    if (cbZnak3.Text == "równe =")
                    {
                        znak = "=";
                    }
                    else if (cbZnak3.Text == "mniejsze <")
                    {
                        znak = "<";
                    }
                    else if (cbZnak3.Text == "większe >")
                    {
                        znak = ">";
                    }
                    else if (cbZnak3.Text == "równe i większe =>")
                    {
                        znak = ">=";
                    }
                    else if (cbZnak3.Text == "mniejsze i równe <=")
                    {
                        znak = "<=";
                    }
                    else if (cbZnak3.Text == "różne <>")
                    {
                        znak = "<>";
                    }
                    else if (cbZnak3.Text == "puste")
                    {
                        znak = "=";
                        txtWarunek3.Text = "";
                    }
                    else if (cbZnak3.Text == "niepuste")
                    {
                        znak = "<>";
                        txtWarunek3.Text = "";
                    }
                    else if (cbZnak3.Text == "% zawiera %" || cbZnak3.Text == "zaczyna się %" || cbZnak3.Text == "% kończy się")
                    {
                        znak = "like";
                    }
                    else if (cbZnak3.Text == "% nie zawiera %" || cbZnak3.Text == "nie zaczyna się %" || cbZnak3.Text == "% nie kończy się")
                    {
                        znak = "not like";
                    }
                    try
                    {
                        zDgv.Columns[cbColumna3.Text].DefaultCellStyle.ForeColor = Color.Red;
                    } catch {
                    }

                    where += " " + cbAnd3.Text.Replace("I", "and").Replace("Lub", "or") + " [" + cbColumna3.Text + "] " + znak + " '" + left + txtWarunek3.Text.Replace("'", "''") + right + "'";

                }
                //warunek4
                if (cbAnd4.Text != "" && cbColumna4.Text != "" && cbZnak4.Text != "" && (txtWarunek4.Text != "" || cbZnak4.Text == "puste" || cbZnak4.Text == "niepuste"))
                {
                    // Row 4 follows the same steps as row 2. It is skipped, and adds nothing to
                    // where, if its joiner, column or operator is blank or if its value is blank
                    // for a non-empty test.
                    left = "";
                    right = "";
                    znak = "";
                    if (cbZnak4.Text.Contains("% "))
                    {
                        left = "%";
                    }
                    if (cbZnak4.Text.Contains(" %"))
                    {
                        right = "%";
                    }
                    if (cbZnak4.Text == "równe =")
                    {
                        znak = "=";
                    }
                    else if (cbZnak4.Text == "mniejsze <")
                    {
                        znak = "<";
                    }
                    else if (cbZnak4.Text == "większe >")
                    {
                        znak = ">";
                    }
                    else if (cbZnak4.Text == "równe i większe =>")
                    {
                        znak = ">=";
                    }
                    else if (cbZnak4.Text == "mniejsze i równe <=")
                    {
                        znak = "<=";
                    }
                    else if (cbZnak4.Text == "różne <>")
                    {
                        znak = "<>";
                    }
                    else if (cbZnak4.Text == "puste")
                    {
                        znak = "=";
                        txtWarunek4.Text = "";
                    }
                    else if (cbZnak4.Text == "niepuste")
                    {
                        znak = "<>";
                        txtWarunek4.Text = "";
                    }
                    else if (cbZnak4.Text == "% zawiera %" || cbZnak4.Text == "zaczyna się %" || cbZnak4.Text == "% kończy się")
                    {
                        znak = "like";
                    }
                    else if (cbZnak4.Text == "% nie zawiera %" || cbZnak4.Text == "nie zaczyna się %" || cbZnak4.Text == "% nie kończy się")
                    {
                        znak = "not like";
                    }
                    try
                    {
                        zDgv.Columns[cbColumna4.Text].DefaultCellStyle.ForeColor = Color.Red;
                    } catch {
                    }

                    where += " " + cbAnd4.Text.Replace("I", "and").Replace("Lub", "or") + " [" + cbColumna4.Text + "] " + znak + " '" + left + txtWarunek4.Text.Replace("'", "''") + right + "'";

                }
                //warunek5
                if (cbAnd5.Text != "" && cbColumna5.Text != "" && cbZnak5.Text != "" && (txtWarunek5.Text != "" || cbZnak5.Text == "puste" || cbZnak5.Text == "niepuste"))
                {
                    // Row 5 follows the same steps. Its condition is the last one appended, so the
                    // finished where ends with its closing quote.
                    left = "";
                    right = "";
                    znak = "";
                    if (cbZnak5.Text.Contains("% "))
                    {
                        left = "%";
                    }
                    if (cbZnak5.Text.Contains(" %"))
                    {
                        right = "%";
                    }
                    if (cbZnak5.Text == "równe =")
                    {
                        znak = "=";
                    }
                    else if (cbZnak5.Text == "mniejsze <")
                    {
                        znak = "<";
                    }
                    else if (cbZnak5.Text == "większe >")
                    {
                        znak = ">";
                    }
                    else if (cbZnak5.Text == "równe i większe =>")
                    {
                        znak = ">=";
                    }
                    else if (cbZnak5.Text == "mniejsze i równe <=")
                    {
                        znak = "<=";
                    }
                    else if (cbZnak5.Text == "różne <>")
                    {
                        znak = "<>";
                    }
                    else if (cbZnak5.Text == "puste")
                    {
                        znak = "=";
                        txtWarunek5.Text = "";
                    }
                    else if (cbZnak5.Text == "niepuste")
                    {
                        znak = "<>";
                        txtWarunek5.Text = "";
                    }
                    else if (cbZnak5.Text == "% zawiera %" || cbZnak5.Text == "zaczyna się %" || cbZnak5.Text == "% kończy się")
                    {
                        znak = "like";
                    }
                    else if (cbZnak5.Text == "% nie zawiera %" || cbZnak5.Text == "nie zaczyna się %" || cbZnak5.Text == "% nie kończy się")
                    {
                        znak = "not like";
                    }
                    try
                    {
                        zDgv.Columns[cbColumna5.Text].DefaultCellStyle.ForeColor = Color.Red;
                    } catch {
                    }

                    where += " " + cbAnd5.Text.Replace("I", "and").Replace("Lub", "or") + " [" + cbColumna5.Text + "] " + znak + " '" + left + txtWarunek5.Text.Replace("'", "''") + right + "'";

                }

            }


        }

        /// <summary>
        /// One handler serves all five column lists. It finds the changed row by keyboard focus. If
        /// no list has focus, as when Text is set in code, ct and cb stay the new controls that
        /// belong to no form, cb.Name is empty, and none of the row branches below runs.
        /// </summary>
        private void cbColumna1_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextBox ct = new TextBox();
            ComboBox cb = new ComboBox();
            if (cbColumna1.Focused == true)
            {
                ct = txtWarunek1;
                cb = cbColumna1;
            }
            if (cbColumna2.Focused == true)
            {
                ct = txtWarunek2;
                cb = cbColumna2;
            }
            if (cbColumna3.Focused == true)
            {
                ct = txtWarunek3;
                cb = cbColumna3;
            }
            if (cbColumna4.Focused == true)
            {
                ct = txtWarunek4;
                cb = cbColumna4;
            }
            if (cbColumna5.Focused == true)
            {
                ct = txtWarunek5;
                cb = cbColumna5;
            }
            // Suggestions are rebuilt from nothing on each column change, so values from the
            // previous column do not remain.
            ct.AutoCompleteCustomSource.Clear();
            // A grid with 1000 rows or more gives the box no suggestions at all, so this loop
            // reads at most 999 rows.
            if (this.zDgv.RowCount < 1000)
            {
                foreach (DataGridViewColumn d in this.zDgv.Columns)
                {
                    // Compares the full HeaderText with the selected text. Each row's formatted
                    // cell value, as shown in the grid, becomes one suggestion; repeated values
                    // are added once per row.
                    if (d.HeaderText == cb.Text)
                    {
                        foreach (DataGridViewRow dr in this.zDgv.Rows)
                        {
                            ct.AutoCompleteCustomSource.Add(dr.Cells[d.Index].FormattedValue.ToString());
                        }
                    }
                }
            }
            // SuggestAppend both shows matching entries and completes the typed text inline from
            // the custom source.
            ct.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            ct.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // ct is already this row's own box, so the assignment leaves the field on the same
            // control. A blank operator list is opened to lead the user to the next choice.
            if (cb.Name == "cbColumna1")
            {
                this.txtWarunek1 = ct;
                if (cbZnak1.Text == "")
                {
                    cbZnak1.DroppedDown = true;
                }
            }

            // Rows 2 to 5 also set a blank joiner to "I", which selects that list item and meets
            // the joiner requirement that FormClosing checks.
            if (cb.Name == "cbColumna2")
            {
                this.txtWarunek2 = ct;
                if (cbAnd2.Text == "")
                {
                    cbAnd2.Text = "I";
                }
                if (cbZnak2.Text == "")
                {
                    cbZnak2.DroppedDown = true;
                }
            }
            // Same defaults for row 3: joiner "I" if blank, and the operator list opened if no
            // operator is chosen.
            if (cb.Name == "cbColumna3")
            {
                this.txtWarunek3 = ct;
                if (cbAnd3.Text == "")
                {
                    cbAnd3.Text = "I";
                }
                if (cbZnak3.Text == "")
                {
                    cbZnak3.DroppedDown = true;
                }
            }
            // Same defaults for row 4.
            if (cb.Name == "cbColumna4")
            {
                this.txtWarunek4 = ct;
                if (cbAnd4.Text == "")
                {
                    cbAnd4.Text = "I";
                }
                if (cbZnak4.Text == "")
                {
                    cbZnak4.DroppedDown = true;
                }
            }
            // Same defaults for row 5, the last row the dialog offers.
            if (cb.Name == "cbColumna5")
            {
                this.txtWarunek5 = ct;
                if (cbAnd5.Text == "")
                {
                    cbAnd5.Text = "I";
                }
                if (cbZnak5.Text == "")
                {
                    cbZnak5.DroppedDown = true;
                }
            }
        }
    }
}
