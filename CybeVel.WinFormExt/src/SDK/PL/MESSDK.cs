using System;
using System.Data;

namespace SystemBOXSDK.PL.MESSDK
{
    /// <summary>PL of specifications (SecurityListControl's detail grids).</summary>
    public class Specification_PL : PLBase
    {
        public Specification_PL(string queryName) : base(queryName) { }
    }

    /// <summary>PL of one part of a specification: new rows belong to the specification or revision shown.</summary>
    public abstract class SpecificationPart_PL : PLBase
    {
        readonly string parentColumn;

        protected SpecificationPart_PL(string queryName, string parentColumn) : base(queryName)
        {
            this.parentColumn = parentColumn;
        }

        /// <summary>The specification or revision shown, written into the parent column of new rows.</summary>
        public Guid ParentID { get; set; }

        public override void NewRecord(DataRow row)
        {
            base.NewRecord(row);
            row[parentColumn] = ParentID;
        }
    }

    public class SpecificationRevision_PL : SpecificationPart_PL
    {
        public SpecificationRevision_PL(string queryName) : base(queryName, "SpecificationId_FK") { }
    }

    public class SpecificationValue_PL : SpecificationPart_PL
    {
        public SpecificationValue_PL(string queryName) : base(queryName, "SpecID_FK") { }
    }

    public class SpecificationAttribute_PL : SpecificationPart_PL
    {
        public SpecificationAttribute_PL(string queryName) : base(queryName, "SpecificationRevId_FK") { }
    }

    public class SpecificationTestRevision_PL : SpecificationPart_PL
    {
        public SpecificationTestRevision_PL(string queryName) : base(queryName, "SpecificationRevId_FK") { }
    }
}
