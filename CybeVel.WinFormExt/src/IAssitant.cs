namespace CybeVel.WinFormExt
{
    /// <summary>Marks the wizard controls of the library.</summary>
    public interface IAssitant
    {
    }
}
