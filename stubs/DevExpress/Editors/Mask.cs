// Stand-in for DevExpress XtraEditors.Mask (not served here): mask settings kept as plain properties.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    /// <summary>
    /// No text is checked or formatted against EditMask here, while the library's masked editors
    /// enforce the mask on input.
    /// </summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool ShowPlaceHolders { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool BeepOnError { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }
        public void Assign(MaskProperties m)
        {
            MaskType = m.MaskType; EditMask = m.EditMask; UseMaskAsDisplayFormat = m.UseMaskAsDisplayFormat; ShowPlaceHolders = m.ShowPlaceHolders;
            SaveLiteral = m.SaveLiteral; PlaceHolder = m.PlaceHolder; IgnoreMaskBlank = m.IgnoreMaskBlank; BeepOnError = m.BeepOnError; AutoComplete = m.AutoComplete; Culture = m.Culture;
        }
    }
}
