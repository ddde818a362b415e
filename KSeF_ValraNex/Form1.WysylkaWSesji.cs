/*
 * Sends one prepared invoice XML to a KSeF online session and records the outcome in the database.
 * The single method reads {id}.xml from FolderTempKsef and encrypts it with the session's AES-256
 * key and IV. It posts the document with both the plain and encrypted hashes, then polls the
 * invoice status. On status 200 it downloads the UPO to a temp file, then inserts or updates the
 * nex_wyp_dokumentyKsef row depending on IstniejeWpisKSeF, and copies the KSeF number to
 * nex_wyp_dokumenty. It relies on _ksefClient, _encryptionData, _sessionReferenceNumber,
 * _accessToken and the connection polaczenie being set up before it is called.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using KSeF.Client.Core.Models.Sessions;
using Microsoft.Data.SqlClient;

namespace KSeF_ValraNex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns null when the XML file is missing or the send response has no reference number.
        /// Otherwise it returns the last polled status, which is null if every poll threw. Database
        /// and file errors after polling are logged and do not change the return value.
        /// </summary>
        private async Task<SessionInvoice> SendInvoiceWithQrCodeAndFixesAsync(string idDokumentu, CancellationToken ct)
        {
            // Set to true here and not changed below, so the XML bytes are attached as @XmlByt in
            // both the insert and the update.
            bool wystapilXmlByt = true;
            // Becomes true only after the UPO was downloaded and written to disk; it selects the
            // branch that stores the UPO bytes rather than the download link.
            bool sprObsluzenia = false;
            byte[] qrCodeBytePNG = null;
            string opisQRcode = "";

            // 1) XML + encrypt
            var xmlPath = Path.Combine(this.FolderTempKsef, $"{idDokumentu}.xml");
            // A missing file ends the call before any network traffic, and the caller gets null.
            if (!File.Exists(xmlPath))
            {
                AppendLog($"Nie znaleziono pliku: {xmlPath}");
                return null;
            }

            AppendLog($"[{idDokumentu}] Odczyt i szyfrowanie dokumentu");
            var xmlBytes = File.ReadAllBytes(xmlPath);
            // Uses the key and IV held in _encryptionData, the same data the current session was
            // opened with.
            var encryptedBytes = _cryptographyService.EncryptBytesWithAES256(xmlBytes, _encryptionData.CipherKey, _encryptionData.CipherIv);

            // Hash and size are computed for both the plain and the encrypted bytes because the
            // request carries both pairs.
            var invoiceMeta = _cryptographyService.GetMetaData(xmlBytes);
            var encryptedMeta = _cryptographyService.GetMetaData(encryptedBytes);

            // 2) Send
            var body = KSeF.Client.Api.Builders.Online.SendInvoiceOnlineSessionRequestBuilder.Create()
                .WithInvoiceHash(invoiceMeta.HashSHA, invoiceMeta.FileSize)
                .WithEncryptedDocumentHash(encryptedMeta.HashSHA, encryptedMeta.FileSize)
                .WithEncryptedDocumentContent(Convert.ToBase64String(encryptedBytes))
                .Build();
            // Marks the invoice as sent in offline mode; the database rows below store 'True' in
            // dokks_Offline to match.
            body.OfflineMode = true;

            AppendLog($"[{idDokumentu}] Wysyłanie do KSeF");
            // ConfigureAwait(false) means the rest of the method may continue on a thread-pool
            // thread instead of the form's UI thread, including AppendLog and the SQL commands.
            var send = await _ksefClient.SendOnlineSessionInvoiceAsync(body, _sessionReferenceNumber, _accessToken, ct).ConfigureAwait(false);

            string invoiceReferenceNumber = send?.ReferenceNumber;
            if (string.IsNullOrEmpty(invoiceReferenceNumber))
            {
                AppendLog($"[{idDokumentu}] Brak numeru referencyjnego w odpowiedzi");
                return null;
            }

            AppendLog($"[{idDokumentu}] Numer referencyjny: {invoiceReferenceNumber}");

            // 3) Polling statusu
            SessionInvoice status = null;
            // Polls up to 15 times with a 2000 ms wait before each request, so an unfinished
            // invoice is given at least 30 seconds before the method moves on.
            for (int i = 0; i < 15; i++)
            {
                // The delay sits outside the try, so cancelling ct ends the method with an
                // exception here. A failed status request inside the try is only logged, and the
                // loop retries.
                await Task.Delay(2000, ct).ConfigureAwait(false);
                try
                {
                    status = await _ksefClient.GetSessionInvoiceAsync(_sessionReferenceNumber, invoiceReferenceNumber, _accessToken, ct).ConfigureAwait(false);
                    AppendLog($"[{idDokumentu}] Status: {status.Status.Code} {status.Status.Description}");
                    // Codes below 200 are treated as still in progress. Any code of 200 or more
                    // ends polling, whether it means acceptance or rejection.
                    if (status.Status.Code >= 200) 
                        break;
                }
                catch (Exception ex)
                {
                    AppendLog($"[{idDokumentu}] Błąd sprawdzania statusu: {ex.Message}");
                }
            }

            // Only code 200 counts as accepted; the null-conditional checks cover the case where
            // no poll succeeded.
            if (status?.Status?.Code == 200)
            {
                AppendLog($"[{idDokumentu}] Dokument przyjęty. Numer KSeF: {status.KsefNumber}");

                // 4) Pobranie i zapis UPO
                try
                {
                    var upoXml = await _ksefClient.GetSessionInvoiceUpoByReferenceNumberAsync(_sessionReferenceNumber, invoiceReferenceNumber, _accessToken, ct).ConfigureAwait(false);
                    // An empty UPO string leaves sprObsluzenia false, so the row later stores the
                    // download link instead.
                    if (!string.IsNullOrEmpty(upoXml))
                    {
                        // Saved as upo{id}.xml in the temp folder so the database step can read it
                        // back.
                        File.WriteAllText(Path.Combine(this.FolderTempKsef, "upo" + idDokumentu + ".xml"), upoXml);
                        sprObsluzenia = true;
                        AppendLog($"[{idDokumentu}] Pobrano UPO");
                    }
                }
                catch (Exception ex)
                {
                    AppendLog($"[{idDokumentu}] Nie udało się pobrać UPO: {ex.Message}");
                }
            }
            else
            {
                // Any outcome other than 200, 440 or 450 gets the still-processing message,
                // including a null status after failed polls.
                if (status?.Status?.Code == 440)
                {
                    AppendLogError($"[{idDokumentu}] Duplikat faktury KSeF");
                }
                else if (status?.Status?.Code == 450)
                {
                    AppendLogError($"[{idDokumentu}] Błąd merytoryczny danych w XML");
                }
                else
                {
                    AppendLog($"[{idDokumentu}] Dokument w trakcie przetwarzania, sprawdź później");
                }
            }

            try
            {
                // IstniejeWpisKSeF chooses between inserting a new nex_wyp_dokumentyKsef row and
                // updating the existing one; both branches bind the same set of parameters.
                if (status.Status != null && !IstniejeWpisKSeF)
                {
                    SqlCommand zapytanie = new SqlCommand("", polaczenie);

                    string nrKsefString = "";
                    if (sprObsluzenia)
                    {
                        if (status.KsefNumber != null)
                            nrKsefString = status.KsefNumber;
                        // Stores the UPO bytes in dokks_UPO; the link columns are left out of this
                        // insert.
                        zapytanie.CommandText = "insert into nex_wyp_dokumentyKsef(dokks_IdDok,dokks_NrKsef,dokks_NrReferencyjny,dokks_Offline,dokks_Status,dokks_Log,dokks_XML,dokks_UPO,dokks_NrReferencyjnySesji)" +
                       "values(@IdDok,@NrKsef,@NrReferencyjny,'" + "True" + "','" + status.Status.Code + "',@Log,@XmlByt,@UpoByt,@NrReferencyjnySesji)";

                        // The file exists here because sprObsluzenia is set only after it was
                        // written.
                        byte[] bytesUPO = File.ReadAllBytes(this.FolderTempKsef + "\\upo" + idDokumentu + ".xml");
                        SqlParameter prmUPOByt = new SqlParameter("@UpoByt", SqlDbType.VarBinary);
                        prmUPOByt.Direction = ParameterDirection.Input;
                        // Size is set to the exact byte length so the whole UPO goes into the
                        // VarBinary column.
                        prmUPOByt.Size = bytesUPO.Length;
                        prmUPOByt.Value = bytesUPO;
                        zapytanie.Parameters.Add(prmUPOByt);
                    }
                    else
                    {
                        if (status.KsefNumber != null)
                            nrKsefString = status.KsefNumber;

                        string upoDownloadUrl = "";
                        // The default deadline is one day before now, so when KSeF gives no expiry
                        // the stored link already counts as expired.
                        string dataWaznosciLink = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
                        if (status.UpoDownloadUrl != null)
                            upoDownloadUrl = status.UpoDownloadUrl.ToString();

                        if (status.UpoDownloadUrlExpirationDate.HasValue)
                            dataWaznosciLink = status.UpoDownloadUrlExpirationDate.Value.ToString("yyyy-MM-dd HH:mm:ss");

                        // Without a UPO file, the link and its expiry are stored so the UPO can be
                        // fetched later.
                        zapytanie.CommandText = "insert into nex_wyp_dokumentyKsef(dokks_IdDok,dokks_NrKsef,dokks_NrReferencyjny,dokks_Offline,dokks_Status,dokks_Log,dokks_XML,dokks_UPOlink,dokks_UPOlinkTermin,dokks_NrReferencyjnySesji)" +
                        "values(@IdDok,@NrKsef,@NrReferencyjny,'" + "True" + "','" + status.Status.Code + "',@Log,@XmlByt,@UpoLink,@UpoLinkTermin,@NrReferencyjnySesji)";
                        zapytanie.Parameters.AddWithValue("@UpoLink", upoDownloadUrl);
                        zapytanie.Parameters.AddWithValue("@UpoLinkTermin", dataWaznosciLink);
                    }

                    zapytanie.Parameters.AddWithValue("@IdDok", idDokumentu);
                    zapytanie.Parameters.AddWithValue("@NrKsef", nrKsefString);
                    zapytanie.Parameters.AddWithValue("@NrReferencyjny", status.ReferenceNumber ?? "");
                    // The current text from GetLog is stored with the row; null becomes an empty
                    // string.
                    zapytanie.Parameters.AddWithValue("@Log", GetLog() ?? "");
                    zapytanie.Parameters.AddWithValue("@NrReferencyjnySesji", _sessionReferenceNumber ?? "");

                    if (wystapilXmlByt)
                    {
                        byte[] bytesXml = File.ReadAllBytes(this.FolderTempKsef + "\\" + idDokumentu + ".xml");
                        SqlParameter prmXmlByt = new SqlParameter("@XmlByt", SqlDbType.VarBinary);
                        prmXmlByt.Direction = ParameterDirection.Input;
                        prmXmlByt.Size = bytesXml.Length;
                        prmXmlByt.Value = bytesXml;
                        zapytanie.Parameters.Add(prmXmlByt);
                    }
                    else
                    {
                        // Puts a literal SQL null in place of the XML parameter when no XML bytes
                        // are stored.
                        zapytanie.CommandText = zapytanie.CommandText.Replace("@XmlByt", "null");
                    }
                    // The nex_wyp_dokumenty update runs only after this succeeds. A failure jumps
                    // to the catch and leaves both temp files in place.
                    zapytanie.ExecuteNonQuery();

                    SqlCommand zapytanie2 = new SqlCommand("", polaczenie);
                    // Copies the KSeF number onto the source document, or an empty string when
                    // none was returned.
                    zapytanie2.CommandText = "update nex_wyp_dokumenty set dok_NumerKSeF=@NrKsef where dok_id=@IdDok";
                    zapytanie2.Parameters.AddWithValue("@NrKsef", nrKsefString);
                    zapytanie2.Parameters.AddWithValue("@IdDok", idDokumentu);
                    zapytanie2.ExecuteNonQuery();

                    // Temp files are deleted only after both SQL commands succeeded and only while
                    // WystapilKomunikatBledu is false; otherwise they stay on disk.
                    if (File.Exists(this.FolderTempKsef + "\\upo" + idDokumentu + ".xml") && !WystapilKomunikatBledu)
                    {
                        File.Delete(this.FolderTempKsef + "\\upo" + idDokumentu + ".xml");
                    }

                    if (File.Exists(this.FolderTempKsef + "\\" + idDokumentu + ".xml") && !WystapilKomunikatBledu)
                    {
                        File.Delete(this.FolderTempKsef + "\\" + idDokumentu + ".xml");
                    }

                    // Runs only when both a QR description and PNG bytes are set.
                    if (opisQRcode != "" && qrCodeBytePNG != null)
                    {
                        SqlCommand zapytanieQRCODE = new SqlCommand("", polaczenie);
                        // The insert lists no columns, so its five values must match the table's
                        // column order, with the last two left null.
                        zapytanieQRCODE.CommandText = "insert into nex_wyp_dokumentyKsefQRcode values(@IdDok,@pngDok,@OpisQR,null,null)";
                        zapytanieQRCODE.Parameters.AddWithValue("@IdDok", idDokumentu);
                        zapytanieQRCODE.Parameters.AddWithValue("@OpisQR", opisQRcode);
                        SqlParameter prmQRCODEByt = new SqlParameter("@pngDok", SqlDbType.VarBinary);
                        prmQRCODEByt.Direction = ParameterDirection.Input;
                        prmQRCODEByt.Size = qrCodeBytePNG.Length;
                        prmQRCODEByt.Value = qrCodeBytePNG;
                        zapytanieQRCODE.Parameters.Add(prmQRCODEByt);
                        zapytanieQRCODE.ExecuteNonQuery();
                        AppendLog("Dodanow kod QR dokumentu Online");
                    }

                    AppendLog("Dodanow wpis do bazy danych");
                }
                else if (status.Status != null)
                {
                    // The update path binds the same values as the insert, but writes them to the
                    // row matched by dokks_IdDok.
                    SqlCommand zapytanie = new SqlCommand("", polaczenie);
                    string nrKsefString = "";
                    if (sprObsluzenia)
                    {
                        if (status.KsefNumber != null)
                            nrKsefString = status.KsefNumber;

                        // The new log is appended to the existing dokks_Log after a newline, with
                        // isnull treating an empty column as an empty string.
                        zapytanie.CommandText = "update nex_wyp_dokumentyKsef set dokks_NrKsef=@NrKsef, dokks_NrReferencyjny=@NrReferencyjny, dokks_Offline='" + "True" + "',dokks_Status='" + status.Status.Code + "'," +
                            "dokks_Log=isnull(dokks_Log,'')+'\n'+@Log,dokks_XML=@XmlByt,dokks_UPO=@UpoByt,dokks_NrReferencyjnySesji=@NrReferencyjnySesji where dokks_IdDok=@IdDok";

                        byte[] bytesUPO = File.ReadAllBytes(this.FolderTempKsef + "\\upo" + idDokumentu + ".xml");
                        SqlParameter prmUPOByt = new SqlParameter("@UpoByt", SqlDbType.VarBinary);
                        prmUPOByt.Direction = ParameterDirection.Input;
                        prmUPOByt.Size = bytesUPO.Length;
                        prmUPOByt.Value = bytesUPO;
                        zapytanie.Parameters.Add(prmUPOByt);
                    }
                    else
                    {
                        if (status.KsefNumber != null)
                            nrKsefString = status.KsefNumber;

                        string upoDownloadUrl = "";
                        string dataWaznosciLink = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
                        if (status.UpoDownloadUrl != null)
                            upoDownloadUrl = status.UpoDownloadUrl.ToString() ;

                        if (status.UpoDownloadUrlExpirationDate.HasValue)
                            dataWaznosciLink = status.UpoDownloadUrlExpirationDate.Value.ToString("yyyy-MM-dd HH:mm:ss");

                        zapytanie.CommandText = "update nex_wyp_dokumentyKsef set dokks_NrKsef=@NrKsef, dokks_NrReferencyjny=@NrReferencyjny, dokks_Offline='" + "True" + "',dokks_Status='" + status.Status.Code + "'," +
                            "dokks_Log=isnull(dokks_Log,'')+'\n'+@Log,dokks_XML=@XmlByt, dokks_UPOlink=@UpoLink,dokks_UPOlinkTermin=@UpoLinkTermin,dokks_NrReferencyjnySesji=@NrReferencyjnySesji where dokks_IdDok=@IdDok";
                        zapytanie.Parameters.AddWithValue("@UpoLink", upoDownloadUrl);
                        zapytanie.Parameters.AddWithValue("@UpoLinkTermin", dataWaznosciLink);
                    }

                    zapytanie.Parameters.AddWithValue("@IdDok", idDokumentu);
                    zapytanie.Parameters.AddWithValue("@NrKsef", nrKsefString);
                    zapytanie.Parameters.AddWithValue("@NrReferencyjny", status.ReferenceNumber ?? "");
                    zapytanie.Parameters.AddWithValue("@Log", GetLog() ?? "");
                    zapytanie.Parameters.AddWithValue("@NrReferencyjnySesji", _sessionReferenceNumber ?? "");

                    if (wystapilXmlByt)
                    {
                        byte[] bytesXml = File.ReadAllBytes(this.FolderTempKsef + "\\" + idDokumentu + ".xml");
                        SqlParameter prmXmlByt = new SqlParameter("@XmlByt", SqlDbType.VarBinary);
                        prmXmlByt.Direction = ParameterDirection.Input;
                        prmXmlByt.Size = bytesXml.Length;
                        prmXmlByt.Value = bytesXml;
                        zapytanie.Parameters.Add(prmXmlByt);
                    }
                    else
                    {
                        zapytanie.CommandText = zapytanie.CommandText.Replace("@XmlByt", null);
                    }

                    zapytanie.ExecuteNonQuery();

                    SqlCommand zapytanie2 = new SqlCommand("", polaczenie);
                    zapytanie2.CommandText = "update nex_wyp_dokumenty set dok_NumerKSeF=@NrKsef where dok_id=@IdDok";
                    zapytanie2.Parameters.AddWithValue("@NrKsef", nrKsefString);
                    zapytanie2.Parameters.AddWithValue("@IdDok", idDokumentu);
                    zapytanie2.ExecuteNonQuery();

                    if (File.Exists(this.FolderTempKsef + "\\upo" + idDokumentu + ".xml") && !WystapilKomunikatBledu)
                    {
                        File.Delete(this.FolderTempKsef + "\\upo" + idDokumentu + ".xml");
                    }

                    if (File.Exists(this.FolderTempKsef + "\\" + idDokumentu + ".xml") && !WystapilKomunikatBledu)
                    {
                        File.Delete(this.FolderTempKsef + "\\" + idDokumentu + ".xml");
                    }

                    if (opisQRcode != "" && qrCodeBytePNG != null)
                    {
                        SqlCommand zapytanieQRCODE = new SqlCommand("", polaczenie);
                        zapytanieQRCODE.CommandText = "insert into nex_wyp_dokumentyKsefQRcode values(@IdDok,@pngDok,@OpisQR,null,null)";
                        zapytanieQRCODE.Parameters.AddWithValue("@IdDok", idDokumentu);
                        zapytanieQRCODE.Parameters.AddWithValue("@OpisQR", opisQRcode);
                        SqlParameter prmQRCODEByt = new SqlParameter("@pngDok", SqlDbType.VarBinary);
                        prmQRCODEByt.Direction = ParameterDirection.Input;
                        prmQRCODEByt.Size = qrCodeBytePNG.Length;
                        prmQRCODEByt.Value = qrCodeBytePNG;
                        zapytanieQRCODE.Parameters.Add(prmQRCODEByt);
                        zapytanieQRCODE.ExecuteNonQuery();
                        AppendLog("Dodanow kod QR dokumentu Online");
                    }

                    AppendLog("Dodanow wpis do bazy danych");
                }
                else if (status != null)
                {
                    // Reached when a status object came back without a Status part. Only logging
                    // is done here, and nothing is written to the database.
                    AppendLogError("Niokreślony błąd połączenia z KSeF");

                    AppendLogError("Numer referencyjny sesji: "+ _sessionReferenceNumber);

                    if (status.ReferenceNumber != null)
                    {
                        AppendLogError("Numer referencyjny dokumentu: " + status.ReferenceNumber);
                    }
                    else
                    {
                        AppendLogError("Brak numeru referencyjnego dokumentu");
                    }

                    AppendLog("Sprawdź poprawność dokumentu w systemie KSeF lub skontaktuj się z serwisem programu");
                }
            }
            catch (Exception ex)
            {
                AppendLogError(ex.Message);
                // Writes the whole log plus the error message to a blad_ file with a
                // yyyyMMddHHmmssfff stamp, so separate failures get separate files.
                File.WriteAllText(FolderTempKsef + "\\blad_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt", GetLog() + "\n\n" + ex.Message);
            }

            // Returned even when the database step failed, so callers see the KSeF result rather
            // than the storage result.
            return status;
        }
    }
}
