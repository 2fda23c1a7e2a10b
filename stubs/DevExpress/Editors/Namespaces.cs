// Stand-in for DevExpress (not served here): namespaces the project's files import without calling
// anything in them; each holds one marker type so the using directives resolve.
namespace DevExpress.Utils.Extensions { /// <summary>Marker type.</summary>
    public static class ExtensionsNamespace { } }
namespace DevExpress.Utils.Text { /// <summary>Marker type.</summary>
    public static class TextNamespace { } }
namespace DevExpress.Utils.Text.Internal { /// <summary>Marker type.</summary>
    public static class TextInternalNamespace { } }
namespace DevExpress.XtraExport { /// <summary>Marker type.</summary>
    public static class XtraExportNamespace { } }
namespace DevExpress.Printing.ExportHelpers { /// <summary>Marker type.</summary>
    public static class ExportHelpersNamespace { } }
namespace DevExpress.XtraLayout { /// <summary>Marker type.</summary>
    public static class XtraLayoutNamespace { } }
namespace DevExpress.XtraEditors.Container { /// <summary>Marker type.</summary>
    public static class ContainerNamespace { } }
