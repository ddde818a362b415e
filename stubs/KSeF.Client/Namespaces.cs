// Stand-in for the KSeF.Client library of this project (the Ministry of Finance's KSeF client is not served by NuGet).
// Namespaces that KSeF_ValraNex names in `using` lines but takes nothing from: each holds one small type, so the
// `using` lines compile. Nothing else is written here.

namespace KSeF.Client.Api.Builders.Auth
{
    /// <summary>Placeholder: nothing of this namespace is used by the program yet.</summary>
    public static class AuthBuildersPlaceholder { }
}

namespace KSeF.Client.Api.Builders.ExportInvoices
{
    /// <summary>Placeholder: export (purchase-invoice) builders are not written yet.</summary>
    public static class ExportInvoicesPlaceholder { }
}

namespace KSeF.Client.Core.Interfaces
{
    /// <summary>Placeholder: nothing of this namespace is used by the program yet.</summary>
    public static class CoreInterfacesPlaceholder { }
}


namespace KSeF.Client.Core.Models.Permissions
{
    /// <summary>Placeholder: permission models are not used by the program.</summary>
    public static class PermissionsPlaceholder { }
}

namespace KSeF.Client.Core.Models.Permissions.PersonPermission
{
    /// <summary>Placeholder: permission models are not used by the program.</summary>
    public static class PersonPermissionPlaceholder { }
}

namespace KSeF.Client.Core.Models.Permissions.SearchRequest
{
    /// <summary>Placeholder: permission models are not used by the program.</summary>
    public static class SearchRequestPlaceholder { }
}

namespace KSeF.Client.Core.Models.TestData
{
    /// <summary>Placeholder: test-data models are not used by the program.</summary>
    public static class TestDataPlaceholder { }
}
