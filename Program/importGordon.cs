namespace Program
{
    /// <summary>Import faktury Gordon z pliku EDI++ (.epp): ten sam układ pliku co eksport Subiekta GT.</summary>
    public class importGordon : importEpp
    {
    }
}
