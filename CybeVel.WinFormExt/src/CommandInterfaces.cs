namespace CybeVel.WinFormExt
{
    /// <summary>
    /// A control that the hosting form can tell to reload its data (toolbar "Reload", after a save
    /// in another panel). CtrlName is the control code its rights and layouts are read under.
    /// </summary>
    public interface IReloadCommand
    {
        string CtrlName { get; set; }

        void ReloadCommand();
    }

    /// <summary>
    /// A control that the hosting form can tell to save its pending changes; false when nothing
    /// was written (rows with errors, save refused).
    /// </summary>
    public interface ISaveCommand
    {
        bool SaveCommand();
    }

    /// <summary>
    /// A control that the hosting form can tell to start a new record.
    /// </summary>
    public interface INewCommand
    {
        void NewCommand();
    }
}
