/*
 * Lists and downloads purchase invoices over the KSeF session of the Form1 passed in, using its
 * token, client, temp folder, settings query and log throughout. Pobierz starts the session on
 * first use, then fills both the grid and _faktury from one query. Zapisz walks the selected rows
 * and maps each back to _faktury by its index. It writes the invoice XML and, when the form was
 * opened for PDF, renders a PDF from that file. Closing the form ends the interactive session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using KSeF.Client.Api.Services;
using KSeF.Client.Core.Models.Invoices;
using KSeF.Client.DI;

namespace KSeF_ValraNex
{
    /// <summary>
    /// Purchase invoices that KSeF holds for the company (it is their buyer), for a range of issue dates: the chosen
    /// invoices' XML is saved in the helper's temp folder as &lt;KSeF number&gt;.xml, and with pdf also their PDF.
    /// ZapiszLog keeps the helper's window open and has its log saved.
    /// </summary>
    public class Form_Zakupy : Form
    {
        /// <summary>
        /// Read by the caller once the form has closed; it is copied from the checkbox while the
        /// form is closing.
        /// </summary>
        public bool ZapiszLog;
        private readonly Form1 _form1;
        private readonly bool _pdf;
        private readonly DateTimePicker dtOd = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(40, 12), Width = 110 };
        private readonly DateTimePicker dtDo = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(190, 12), Width = 110 };
        private readonly DataGridView dgvFaktury = new DataGridView
        {
            Location = new Point(12, 44), Size = new Size(776, 360), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
            AllowUserToAddRows = false, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private readonly CheckBox chZapiszLog = new CheckBox { Text = "Zapisz log", Location = new Point(12, 416), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
        /// <summary>
        /// In the same order as the grid rows, which lets Zapisz find an invoice by row index;
        /// empty until Pobierz succeeds, so Zapisz has nothing to save before that.
        /// </summary>
        private List<InvoiceMetadata> _faktury = new List<InvoiceMetadata>();

        public Form_Zakupy(Form1 form1, bool pdf = false)
        {
            _form1 = form1;
            _pdf = pdf;
            Text = pdf ? "Faktury zakupowe KSeF - XML i PDF" : "Faktury zakupowe KSeF - XML";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(800, 450);
            // The range opens on the first of the current month, e.g. on the 17th it runs from the
            // 1st to today, which is dtDo's default.
            dtOd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            Button btPobierz = new Button { Text = "Pobierz listę", Location = new Point(315, 11), Width = 110 };
            Button btZapisz = new Button { Text = pdf ? "Zapisz XML i PDF" : "Zapisz XML", Location = new Point(558, 412), Width = 130, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button btZamknij = new Button { Text = "Zamknij", Location = new Point(698, 412), Width = 90, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            btPobierz.Click += async (s, e) => await Pobierz();
            btZapisz.Click += async (s, e) => await Zapisz();
            // ZapiszLog is assigned before the first await, so it is already set when the dialog
            // returns; ending the session may finish after the form is gone.
            FormClosing += async (s, e) => { ZapiszLog = chZapiszLog.Checked; await _form1.ZamknijSesjeInteraktywnaAsync(); };
            Controls.AddRange(new Control[] { new Label { Text = "Od:", Location = new Point(12, 15), AutoSize = true }, dtOd,
                new Label { Text = "Do:", Location = new Point(160, 15), AutoSize = true }, dtDo, btPobierz, dgvFaktury, chZapiszLog, btZapisz, btZamknij });
            CancelButton = btZamknij;
        }

        /// <summary>Logs in with the salesperson's certificate (once) and lists the invoices received in the date range.</summary>
        private async Task Pobierz()
        {
            try
            {
                if (_form1._accessToken == null) await _form1.RozpocznijSesjeInteraktywnaAsync();
                // A second check is needed because a failed login leaves the token null; in that
                // case no query is sent.
                if (_form1._accessToken == null) { _form1.AppendLogError("Brak dostępu do KSeF."); return; }
                // Only the dates are sent, with the times stripped; the list is whatever this one
                // response holds.
                PagedInvoiceResponse odpowiedz = await _form1._ksefClient.QueryInvoiceMetadataAsync(new InvoiceQueryFilters { DateFrom = dtOd.Value.Date, DateTo = dtDo.Value.Date }, _form1._accessToken);
                _faktury = odpowiedz.Invoices;
                // An anonymous projection kept in _faktury's order, one grid row for each invoice.
                dgvFaktury.DataSource = _faktury.Select(f => new { NumerKSeF = f.KsefNumber, Numer = f.InvoiceNumber, Data = f.IssueDate.ToShortDateString(), NIP = f.SellerNip, Sprzedawca = f.SellerName, Brutto = f.GrossAmount }).ToList();
                _form1.AppendLog("Pobrano listę faktur zakupowych: " + _faktury.Count);
            }
            catch (Exception ex)
            {
                _form1.AppendLogError("Błąd pobierania listy faktur: " + ex.Message);
            }
        }

        private async Task Zapisz()
        {
            foreach (DataGridViewRow wiersz in dgvFaktury.SelectedRows)
            {
                // Row index equals list index because the grid shows _faktury's projection in the
                // same order.
                InvoiceMetadata faktura = _faktury[wiersz.Index];
                // Each invoice has its own try, so a failed download is logged and the next
                // selected invoice is still saved.
                try
                {
                    // Saving an invoice again overwrites the file with the same KSeF number.
                    string sciezka = _form1.FolderTempKsef + "\\" + faktura.KsefNumber + ".xml";
                    File.WriteAllText(sciezka, await _form1._ksefClient.GetInvoiceAsync(faktura.KsefNumber, _form1._accessToken));
                    _form1.AppendLog("Zapisano plik XML: " + sciezka);
                    if (_pdf)
                    {
                        // Read again for each selected invoice.
                        string srodowisko = _form1.PobierzUstawienieBazy("select us_wartosc1 from nex_wyp_ustawienia where us_id=2000");
                        // TEST and DEMO each choose their own QR host; any other value, empty
                        // included, chooses production.
                        string baseQrUrl = srodowisko == "TEST" ? "https://qr-test.ksef.mf.gov.pl" : srodowisko == "DEMO" ? "https://qr-demo.ksef.mf.gov.pl" : "https://qr.ksef.mf.gov.pl";
                        // Built from the seller's NIP, the issue date and the invoice hash held in
                        // the list metadata, not from the downloaded XML.
                        string link = new VerificationLinkService(new KSeFClientOptions { BaseQRUrl = baseQrUrl }).BuildInvoiceVerificationUrl(faktura.SellerNip, faktura.IssueDate, faktura.InvoiceHash);
                        using (KsefPdf.KsefPdfGenerator generator = new KsefPdf.KsefPdfGenerator())
                        {
                            // The generator reads the XML just written, so this step must come
                            // after File.WriteAllText; the acquisition date is passed as
                            // year-month-day with a 24-hour time.
                            byte[] pdf = await generator.GenerateInvoiceFromFileAsync(sciezka, new KsefPdf.KsefInvoiceData(link, faktura.KsefNumber, faktura.AcquisitionDate.ToString("yyyy-MM-dd HH:mm:ss")));
                            File.WriteAllBytes(_form1.FolderTempKsef + "\\" + faktura.KsefNumber + ".pdf", pdf);
                        }
                        _form1.AppendLog("Zapisano plik PDF: " + _form1.FolderTempKsef + "\\" + faktura.KsefNumber + ".pdf");
                    }
                }
                catch (Exception ex)
                {
                    // A failure in the PDF step also lands here, after the XML has already been
                    // saved and logged.
                    _form1.AppendLogError("Błąd zapisu faktury " + faktura.KsefNumber + ": " + ex.Message);
                }
            }
        }
    }
}
