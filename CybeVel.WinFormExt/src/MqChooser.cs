namespace CybeVel.WinFormExt
{
    /// <summary>
    /// What MqChooser lists: the reports stored in the database ("ReportInDB", the choice is
    /// ReportName/ReportID/QueryID) or the meta commands ("ReportQuery", the choice is
    /// QueryName/QueryID).
    /// </summary>
    public enum ChooserMode
    {
        ReportQuery,
        MetaCommand
    }
}
