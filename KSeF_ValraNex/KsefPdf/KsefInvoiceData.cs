namespace KsefPdf;

/// <summary>
/// What the PDF shows beside the invoice XML: the verification link of the invoice (QR code I), its KSeF number and
/// acquisition date when it has them, and the certificate link (QR code II) of an invoice issued offline.
/// </summary>
public sealed class KsefInvoiceData
{
    public KsefInvoiceData(string QrCode, string? NrKSeF = null, string? AcquisitionDate = null, string? Certyfikat = null)
    {
        this.QrCode = QrCode;
        this.NrKSeF = NrKSeF;
        this.AcquisitionDate = AcquisitionDate;
        Qr2Code = Certyfikat;
    }

    public string QrCode { get; }
    public string? NrKSeF { get; }
    public string? AcquisitionDate { get; }
    public string? Qr2Code { get; }
}

public sealed class KsefPdfException : Exception
{
    public KsefPdfException(string message, Exception inner) : base(message, inner) { }
}
