/*
 * Holds one application option row, filled field by field from the same-named columns of the
 * MetaApplicationOptions query; OptionName serves as its key in the owning application's option
 * dictionary.
 */
using System;

namespace CybeVel.CommonExt
{
    //
    // Метаинформация для справочника возможных опций приложений
    //
    public class MetaApplicationOption
    {
        public Guid AppOptionId { get; set; }

        public Guid ApplicationID_FK { get; set; }

        public string OptionName { get; set; }

        public string OptionDescr { get; set; }

        public string DfltOptionValue { get; set; }

        public string Notes { get; set; }

        public bool Overwritable { get; set; }

        public bool Readonly { get; set; }

        public bool SystemRecord { get; set; } 
    }
}
