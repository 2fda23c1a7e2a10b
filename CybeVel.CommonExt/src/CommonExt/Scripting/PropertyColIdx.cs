namespace CybeVel.CommonExt.Scripting
{
    /// <summary>
    /// Values of AppOption.DescriptionColumnIndex: which description column of a list of values
    /// is shown, the principal (_PRM) or the alternative (_ALT) one.
    /// </summary>
    public static class PropertyColIdx
    {
        public const int PRM = 2;
        public const int ALT = 3;
    }
}
