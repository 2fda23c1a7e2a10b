// Stand-in for DevExpress Data (not served here): the data enums and the namespaces the project's
// files name, written from its callers.
using System;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>Marker: the project imports this namespace and calls nothing from it.</summary>
    public static class FilteringNamespace { }
}

namespace DevExpress.Data.Helpers
{
    /// <summary>Marker: the project imports this namespace and calls nothing from it.</summary>
    public static class DataHelpersNamespace { }
}
