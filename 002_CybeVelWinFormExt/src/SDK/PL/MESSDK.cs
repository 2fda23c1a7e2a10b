using System;
using System.Data;

namespace SystemBOXSDK.PL.MESSDK
{
    /// <summary>PL of specifications (SecurityListControl's detail grids).</summary>
    public class Specification_PL : PLBase
    {
        public Specification_PL(string queryName) : base(queryName) { }
    }

    public class SpecificationRevision_PL : PLBase
    {
        public SpecificationRevision_PL(string queryName) : base(queryName) { }

        /// <summary>The specification shown; new revisions belong to it.</summary>
        public Guid SpecificationId_FK { get; set; }

        public override void NewRecord(DataRow row)
        {
            base.NewRecord(row);
            row["SpecificationId_FK"] = SpecificationId_FK;
        }
    }

    public class SpecificationValue_PL : PLBase
    {
        public SpecificationValue_PL(string queryName) : base(queryName) { }

        /// <summary>The specification shown; new values belong to it.</summary>
        public Guid SpecID_FK { get; set; }

        public override void NewRecord(DataRow row)
        {
            base.NewRecord(row);
            row["SpecID_FK"] = SpecID_FK;
        }
    }

    public class SpecificationAttribute_PL : PLBase
    {
        public SpecificationAttribute_PL(string queryName) : base(queryName) { }

        /// <summary>The revision shown; new attributes belong to it.</summary>
        public Guid SpecificationRevId_FK { get; set; }

        public override void NewRecord(DataRow row)
        {
            base.NewRecord(row);
            row["SpecificationRevId_FK"] = SpecificationRevId_FK;
        }
    }

    public class SpecificationTestRevision_PL : PLBase
    {
        public SpecificationTestRevision_PL(string queryName) : base(queryName) { }

        /// <summary>The revision shown; new tests belong to it.</summary>
        public Guid SpecificationRevId_FK { get; set; }

        public override void NewRecord(DataRow row)
        {
            base.NewRecord(row);
            row["SpecificationRevId_FK"] = SpecificationRevId_FK;
        }
    }
}
