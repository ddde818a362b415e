/*
 * Loads active, non-deleted items from the database on a background task when the dialog opens,
 * then shows them in a virtual-mode grid that reads cell values on demand. Typing restarts a 300
 * ms timer, and its tick rebuilds the visible list from the full list. Clicking a column header
 * sorts the full list and refilters it, so the visible rows keep that order. Double-click or Enter
 * stores the chosen item in WybranyTowar, sets DialogResult to OK and closes the form; closing
 * cancels a load still in progress through the shared token source.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using SortOrder = System.Windows.Forms.SortOrder;

namespace KSeF_ValraNex;

public partial class Form_ListaTowarow : Form
{
    /// <summary>
    /// The result columns must stay in this order, because WczytajTowary reads them by position 0
    /// to 6. tw_rodzaj 1 becomes 'T', 2 becomes 'U' and any other value becomes empty. The left
    /// join keeps items with no parameter row, and isnull turns their missing codes into an empty
    /// string.
    /// </summary>
    private const string ZapytanieTowary =
        @"
select tw_id,
CASE
  WHEN tw_rodzaj=1 then 'T'
  when tw_rodzaj=2 then 'U'
  else ''
  end as 'Rodzaj',
tw_symbol 'Symbol',tw_nazwa 'Nazwa',
tw_opis 'Opis',tw_kodKreskowy1 'Kod kreskowy',isnull(twp_kodyInne,'') 'Kody powiązane' from nex_wyp__towary
left join nex_wyp__towaryParametry on tw_id = twp_twid
where tw_aktywny=1 and tw_del=0";

    private readonly string _connectionString;
    /// <summary>
    /// Shared by the background load and FormClosing; cancelling it stops the SQL command and makes
    /// the load handler return silently.
    /// </summary>
    private readonly CancellationTokenSource _cts = new();

    /// <summary>Funkcje zwracające wartości komórek w kolejności indeksów kolumn.</summary>
    private readonly Func<TowarItem, object?>[] _wartosciKolumn;

    /// <summary>
    /// Holds every loaded item in the current sort order; _widoczne is the filtered subset in the
    /// same order, and its indexes are the grid's row indexes.
    /// </summary>
    private List<TowarItem> _wszystkie = new();
    private List<TowarItem> _widoczne = new();

    /// <summary>
    /// -1 means no header has been clicked yet, so PosortujDane leaves the load order unchanged.
    /// </summary>
    private int _kolumnaSortowania = -1;
    private SortOrder _kierunekSortowania = SortOrder.None;

    /// <summary>Towar wybrany przez użytkownika (null, gdy anulowano).</summary>
    public TowarItem? WybranyTowar { get; private set; }

    /// <summary>tw_id wybranego towaru (null, gdy anulowano).</summary>
    public int? WybranyTwId => WybranyTowar?.TwId;

    public string WybranySymbol => WybranyTowar?.Symbol ?? string.Empty;

    public string WybranaNazwa => WybranyTowar?.Nazwa ?? string.Empty;

    public string WybraneKodyInne => WybranyTowar?.KodyInne ?? string.Empty;

    public string WybranyRodzaj => WybranyTowar?.Rodzaj ?? string.Empty;

    public Form_ListaTowarow(string connectionString)
    {
        if (string.IsNullOrWhiteSpace(connectionString))
            throw new ArgumentException("Connection string nie może być pusty.", nameof(connectionString));
        _connectionString = connectionString;

        InitializeComponent();

        DoubleBuffered = true;
        WlaczDoubleBuffering(dgvTowary);

        // Each selector is stored at its column's Index, so a grid ColumnIndex picks its selector
        // directly; every grid column needs an entry here or CellValueNeeded will call a null
        // delegate.
        _wartosciKolumn = new Func<TowarItem, object?>[dgvTowary.Columns.Count];
        _wartosciKolumn[colTwId.Index] = t => t.TwId;
        _wartosciKolumn[colRodzaj.Index] = t => t.Rodzaj;
        _wartosciKolumn[colSymbol.Index] = t => t.Symbol;
        _wartosciKolumn[colNazwa.Index] = t => t.Nazwa;
        _wartosciKolumn[colOpis.Index] = t => t.Opis;
        _wartosciKolumn[colKodKreskowy.Index] = t => t.KodKreskowy;
        _wartosciKolumn[colKodyInne.Index] = t => t.KodyInne;
    }

    private async void Form_ListaTowarow_Load(object? sender, EventArgs e)
    {
        ActiveControl = txtSzukaj;

        UstawStanWczytywania(true);

        try
        {
            // The query runs off the UI thread; after the await the code resumes on the UI thread,
            // where the grid can be updated.
            List<TowarItem> wczytane = await Task.Run(
                () => WczytajTowary(_cts.Token), _cts.Token);

            // The form may have been closed while the query was running.
            if (IsDisposed || _cts.IsCancellationRequested) return;

            _wszystkie = wczytane;
            // Sorting comes before filtering so that a header clicked during loading is already
            // applied to the first view.
            PosortujDane();
            ZastosujFiltr();
        }
        catch (Exception) when (_cts.IsCancellationRequested)
        {
            // Closing the form cancels the token, and whatever exception that causes is ignored
            // instead of being shown as an error.
            return;
        }
        catch (Exception ex)
        {
            if (IsDisposed) return;

            MessageBox.Show(
                this,
                "Nie udało się wczytać listy towarów:" + Environment.NewLine + Environment.NewLine + ex.Message,
                "Błąd",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
        finally
        {
            if (!IsDisposed)
                UstawStanWczytywania(false);
        }
    }

    /// <summary>
    /// Wczytuje towary wprost przez SqlDataReader (bez pośrednictwa DataTable) –
    /// dzięki temu wynik trafia do listy od razu, w jednym przejściu.
    /// </summary>
    private List<TowarItem> WczytajTowary(CancellationToken ct)
    {
        // The large starting capacity cuts down on list regrowth for big item tables.
        List<TowarItem> wynik = new(16384);

        using SqlConnection conn = new(_connectionString);
        conn.Open();

        using SqlCommand cmd = new(ZapytanieTowary, conn) { CommandTimeout = 120 };

        // Anulowanie przerywa zapytanie na serwerze.
        using CancellationTokenRegistration rejestracja = ct.Register(() =>
        {
            // Cancelling the token calls cmd.Cancel, which stops a long-running query on the
            // server instead of waiting up to the 120-second timeout.
            try { cmd.Cancel(); }
            catch { /* połączenie mogło już zostać zamknięte */ }
        });

        using SqlDataReader reader = cmd.ExecuteReader();
        while (reader.Read())
        {
            // Checked once per row, so cancelling also stops a long read loop.
            ct.ThrowIfCancellationRequested();

            wynik.Add(new TowarItem(
                Convert.ToInt32(reader.GetValue(0), CultureInfo.InvariantCulture),
                PobierzTekst(reader, 1),
                PobierzTekst(reader, 2),
                PobierzTekst(reader, 3),
                PobierzTekst(reader, 4).Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' '),
                PobierzTekst(reader, 5),
                PobierzTekst(reader, 6)));
        }

        return wynik;
    }

    private static string PobierzTekst(SqlDataReader reader, int kolumna)
    {
        if (reader.IsDBNull(kolumna))
            return string.Empty;

        // Any non-null value is converted to text and trimmed; NULL gives an empty string, so
        // items never hold null texts.
        string wartosc = Convert.ToString(reader.GetValue(kolumna), CultureInfo.InvariantCulture) ?? string.Empty;
        return wartosc.Trim();
    }

    private void UstawStanWczytywania(bool wczytywanie)
    {
        UseWaitCursor = wczytywanie;
        lblNaglowek.Text = wczytywanie
            ? "Lista towarów – wczytywanie danych..."
            : "Lista towarów";

        // The counter is cleared while loading and filled in again by OdswiezSiatke.
        if (wczytywanie)
            lblLicznik.Text = string.Empty;
    }

    // --- Wyszukiwanie (debounce 300 ms) ---

    private void txtSzukaj_TextChanged(object? sender, EventArgs e)
    {
        timerSzukaj.Stop();
        // Stopping and then starting restarts the interval, so the filter runs only 300 ms after
        // the last keystroke.
        timerSzukaj.Start();
    }

    private void timerSzukaj_Tick(object? sender, EventArgs e)
    {
        // The timer is stopped so that each burst of typing filters only once.
        timerSzukaj.Stop();
        ZastosujFiltr();
    }

    private void ZastosujFiltr()
    {
        // The selected item is read before _widoczne is replaced, because its row index stops
        // being valid once the list changes.
        TowarItem? zaznaczony = PobierzZaznaczony();

        string[] tokeny = txtSzukaj.Text.Split(
            new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

        if (tokeny.Length == 0)
        {
            _widoczne = new List<TowarItem>(_wszystkie);
        }
        else
        {
            List<TowarItem> nowe = new();
            foreach (TowarItem t in _wszystkie)
            {
                bool pasuje = true;
                foreach (string tok in tokeny)
                {
                    // Every token must appear somewhere in the search key, ignoring case, in any
                    // order; for example "abc 12" matches a key containing both "ABC" and "12".
                    if (!t.KluczWyszukiwania.Contains(tok, StringComparison.OrdinalIgnoreCase))
                    {
                        pasuje = false;
                        break;
                    }
                }

                if (pasuje) nowe.Add(t);
            }

            _widoczne = nowe;
        }

        OdswiezSiatke(zaznaczony);
    }

    private void OdswiezSiatke(TowarItem? zaznaczony)
    {
        // DataGridView w trybie VirtualMode sam pyta o wartości tylko dla widocznych komórek.
        dgvTowary.SuspendLayout();
        // Setting RowCount and invalidating makes the grid request values again through
        // CellValueNeeded for the new list.
        dgvTowary.RowCount = _widoczne.Count;
        dgvTowary.Invalidate();

        if (_widoczne.Count > 0)
        {
            // The earlier selection stays selected if it is still visible; otherwise the first row
            // becomes current.
            int indeks = zaznaczony == null ? -1 : _widoczne.IndexOf(zaznaczony);
            if (indeks < 0) indeks = 0;
            // The current cell is placed in the Symbol column because colTwId is hidden, and a
            // hidden cell cannot be made current.
            dgvTowary.CurrentCell = dgvTowary[colSymbol.Index, indeks];
        }

        dgvTowary.ResumeLayout();
        // Shows just the total when nothing is filtered out, otherwise "visible z total", with N0
        // group separators from the current culture.
        lblLicznik.Text = _widoczne.Count == _wszystkie.Count
            ? $"Pozycji: {_wszystkie.Count:N0}"
            : $"Pozycji: {_widoczne.Count:N0} z {_wszystkie.Count:N0}";
    }

    // --- Sortowanie kliknięciem w nagłówek (tylko lewy przycisk myszy) ---

    private void dgvTowary_ColumnHeaderMouseClick(object? sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left)
            return;

        // Clicking the same column again switches between ascending and descending; clicking a
        // different column clears the old glyph and starts ascending.
        if (_kolumnaSortowania == e.ColumnIndex)
        {
            _kierunekSortowania = _kierunekSortowania == SortOrder.Ascending
                ? SortOrder.Descending
                : SortOrder.Ascending;
        }
        else
        {
            if (_kolumnaSortowania >= 0)
                dgvTowary.Columns[_kolumnaSortowania].HeaderCell.SortGlyphDirection = SortOrder.None;

            _kolumnaSortowania = e.ColumnIndex;
            _kierunekSortowania = SortOrder.Ascending;
        }

        dgvTowary.Columns[_kolumnaSortowania].HeaderCell.SortGlyphDirection = _kierunekSortowania;

        PosortujDane();
        ZastosujFiltr();
    }

    private void PosortujDane()
    {
        if (_kolumnaSortowania < 0 || _kierunekSortowania == SortOrder.None)
            return;

        Func<TowarItem, object?> selektor = _wartosciKolumn[_kolumnaSortowania];
        // Texts are compared with the current culture, ignoring case; znak reverses the result for
        // a descending sort.
        StringComparer porownanie = StringComparer.Create(CultureInfo.CurrentCulture, ignoreCase: true);
        int znak = _kierunekSortowania == SortOrder.Ascending ? 1 : -1;

        _wszystkie.Sort((a, b) =>
            znak * porownanie.Compare(selektor(a) as string ?? string.Empty,
                                      selektor(b) as string ?? string.Empty));
    }

    // --- Dostarczanie wartości komórek (VirtualMode) ---

    private void dgvTowary_CellValueNeeded(object? sender, DataGridViewCellValueEventArgs e)
    {
        // Ignores requests for rows outside the current visible list.
        if (e.RowIndex < 0 || e.RowIndex >= _widoczne.Count)
            return;

        e.Value = _wartosciKolumn[e.ColumnIndex](_widoczne[e.RowIndex]);
    }

    // --- Wybór towaru ---

    private void dgvTowary_CellDoubleClick(object? sender, DataGridViewCellEventArgs e)
    {
        // Double-clicking a header sends RowIndex -1, which is ignored here.
        if (e.RowIndex >= 0)
            Wybierz(e.RowIndex);
    }

    private void dgvTowary_KeyDown(object? sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter && dgvTowary.CurrentCell != null)
        {
            e.Handled = true;
            // Without suppression the grid would use Enter to move to the next row before the
            // selection is made.
            e.SuppressKeyPress = true;
            Wybierz(dgvTowary.CurrentCell.RowIndex);
        }
    }

    private void txtSzukaj_KeyDown(object? sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.Enter:
                e.SuppressKeyPress = true;
                // The pending timer is stopped and the filter is applied at once, so Enter works
                // on the text as typed; a single match is chosen directly, and several matches
                // move focus to the grid.
                timerSzukaj.Stop();
                ZastosujFiltr();
                if (_widoczne.Count == 1)
                    Wybierz(0);
                else if (_widoczne.Count > 1)
                    dgvTowary.Focus();
                break;

            case Keys.Down:
            case Keys.PageDown:
                // Focus moves to the grid only when there are rows to move through.
                if (_widoczne.Count > 0)
                {
                    e.Handled = true;
                    dgvTowary.Focus();
                }
                break;
        }
    }

    private TowarItem? PobierzZaznaczony()
    {
        int indeks = dgvTowary.CurrentCell?.RowIndex ?? -1;
        if (indeks < 0 || indeks >= _widoczne.Count)
            return null;
        return _widoczne[indeks];
    }

    private void Wybierz(int wiersz)
    {
        if (wiersz < 0 || wiersz >= _widoczne.Count)
            return;

        WybranyTowar = _widoczne[wiersz];
        // DialogResult is set before Close, so the caller receives OK together with WybranyTowar.
        DialogResult = DialogResult.OK;
        Close();
    }

    // --- Zamykanie ---

    private void Form_ListaTowarow_FormClosing(object? sender, FormClosingEventArgs e)
    {
        // Stopping the timer keeps a pending tick from filtering while the form closes; cancelling
        // the token stops a load still in progress.
        timerSzukaj.Stop();
        _cts.Cancel();
    }

    /// <summary>Właściwość DoubleBuffered jest chroniona – ustawiamy ją refleksją (technika znana z DataGridView).</summary>
    private static void WlaczDoubleBuffering(Control control)
    {
        // If the property cannot be found, the null-conditional call skips setting it.
        typeof(Control)
            .GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance)
            ?.SetValue(control, true, null);
    }
}
