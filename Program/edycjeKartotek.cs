/*
 * Picks what to open from the grid's column names. zl_id is checked first, so a grid with both
 * zl_id and dok_id opens the order. For dok_id it reads the document's type and kind from the
 * database and builds a lookup key. That key is mapped to a print title for the Drukuj window. Any
 * case that opens no window returns early.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Otwarcie kartoteki z zaznaczonego wiersza tabeli: wiersz z kolumną zl_id otwiera zlecenie
    /// (classZlecenieEdytuj.zleceniePopraw, podglad = tylko podgląd), wiersz z kolumną dok_id otwiera dokument
    /// sprzedaży w oknie wydruku. dialogResult to wynik okna (OK = zapisano).
    /// </summary>
    class edycjeKartotek
    {
        /// <summary>
        /// Changed only when a window is actually shown; every early return keeps the earlier
        /// value, which is Cancel on a new instance.
        /// </summary>
        public DialogResult dialogResult = DialogResult.Cancel;

        public void edycjaZ_Grida(DataGridView grid, bool podglad)
        {
            if (grid.CurrentRow == null)
            {
                return;
            }

            if (grid.Columns.Contains("zl_id"))
            {
                classZlecenieEdytuj zlecenieClass = new classZlecenieEdytuj();
                // Only podglad comes from the caller; the other flags are passed as fixed values.
                dialogResult = zlecenieClass.zleceniePopraw(grid.CurrentRow.Cells["zl_id"].Value.ToString(), false, podglad, false, false);
                return;
            }

            if (grid.Columns.Contains("dok_id"))
            {
                string dokId = grid.CurrentRow.Cells["dok_id"].Value.ToString();
                SqlDataAdapter da = new SqlDataAdapter("select dok_typ, dok_rodzaj from nex_wyp_dokumenty where dok_id=@dokId", Properties.Settings.Default.connectString);
                da.SelectCommand.Parameters.AddWithValue("@dokId", dokId);
                DataTable dt = new DataTable();
                da.Fill(dt);
                // An id with no document row opens nothing.
                if (dt.Rows.Count == 0)
                {
                    return;
                }
                // dok_typ: 10 faktura, 14 faktura marża, 15 paragon, 19 sprzedaż inna, 2015 faktura do paragonu; dok_rodzaj -1 korekta.
                Dictionary<string, string> rodzaje = new Dictionary<string, string>
                {
                    { "10", "Sprzedaż - Faktura VAT" }, { "10-1", "Sprzedaż - Korekta Faktura VAT" },
                    { "14", "Sprzedaż - Faktura VAT Marża" }, { "14-1", "Sprzedaż - Faktura VAT Marża" },
                    { "15", "Sprzedaż - Paragon" }, { "15-1", "Sprzedaż - Korekta Paragon" },
                    { "19", "Sprzedaż - Sprzedaż inna" }, { "19-1", "Sprzedaż - Korekta Sprzedaż inna" },
                    { "2015", "Sprzedaż - Faktura VAT do paragonu" }, { "2015-1", "Sprzedaż - Korekta Faktura VAT do paragonu" }
                };
                // The key is dok_typ, with "-1" added when dok_rodzaj is -1. For example, type 15
                // with kind -1 gives "15-1", the receipt correction title; any other kind uses the
                // plain type.
                string typ = dt.Rows[0]["dok_typ"].ToString();
                if (dt.Rows[0]["dok_rodzaj"].ToString() == "-1")
                {
                    typ += "-1";
                }
                // A type missing from the dictionary opens no window.
                if (!rodzaje.ContainsKey(typ))
                {
                    return;
                }
                Drukuj wydruk = new Drukuj();
                wydruk.rodzajWydruku = rodzaje[typ];
                wydruk.id = dokId;
                // Drukuj receives the title and the document id, and its ShowDialog result becomes
                // dialogResult.
                dialogResult = wydruk.ShowDialog();
            }
        }
    }
}
