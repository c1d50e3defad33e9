// Stand-in for the DevExpress WinForms suite: namespaces the project imports but takes no type from, written from the project's callers.
// Each holds one internal placeholder type so that its using directive compiles.
namespace DevExpress.Data.Filtering { internal static class NamespacePlaceholder { } }
namespace DevExpress.Data.PivotGrid { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Localization { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Registrator { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Views.Layout { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraPivotGrid.Data { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraPrintingLinks { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraReports.UI { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraTab.Drawing { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraTab.ViewInfo { internal static class NamespacePlaceholder { } }
