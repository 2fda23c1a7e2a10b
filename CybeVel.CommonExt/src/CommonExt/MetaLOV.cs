using System;

namespace CybeVel.CommonExt
{
    /// <summary>
    /// The list of values (LOV) lookup of one column or parameter of a meta command: the LOV query,
    /// the column it fills and, for a chained LOV, the column whose value filters it.
    /// </summary>
    public class MetaLOV
    {
        public MetaLOV()
        {
        }

        public MetaLOV(Guid lovId, bool isChained)
        {
            LOVID = lovId;
            Is_Chained = isChained;
        }

        public Guid LOVID { get; set; }
        public Guid MetaColumRefID { get; set; }
        public Guid ChainingLOVID { get; set; }
        public Guid ParentMetaCommandRefID { get; set; }
        public string MetaColumnNameRef { get; set; }
        public string DefaultValue { get; set; }
        public string ChangingColumnName { get; set; }
        public string ChangingFilter { get; set; }
        public string ChangingLOVName { get; set; }
        /// <summary>Filter applied to the lookup's view, e.g. "Inactive 0".</summary>
        public string InactiveFilter { get; set; }
        /// <summary>The value last validated in the LOV editor.</summary>
        public object EditorValue { get; set; }
        public bool Is_Chained { get; set; }
        public bool ShowFilter { get; set; }
        public MetaCommand LOVMetaQuery { get; set; }
    }
}
