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
    }

    public class SpecificationValue_PL : PLBase
    {
        public SpecificationValue_PL(string queryName) : base(queryName) { }
    }

    public class SpecificationAttribute_PL : PLBase
    {
        public SpecificationAttribute_PL(string queryName) : base(queryName) { }
    }

    public class SpecificationTestRevision_PL : PLBase
    {
        public SpecificationTestRevision_PL(string queryName) : base(queryName) { }
    }
}
