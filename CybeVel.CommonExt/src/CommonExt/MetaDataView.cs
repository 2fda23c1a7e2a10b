using System.Data;

namespace CybeVel.CommonExt
{
    /// <summary>
    /// A read-only view of a meta query's result: GetMetaCommand loads the definition (whose
    /// SQLStatement the caller may still change), FillView runs it into View.
    /// </summary>
    public class MetaDataView
    {
        private readonly string _queryName;

        public MetaDataView(string queryName)
        {
            _queryName = queryName;
        }

        public MetaCommand MetaCommand { get; private set; }

        public DataTable View { get; private set; }

        public void GetMetaCommand()
        {
            MetaCommand = MetaCommand.GetMetaQueryByName(_queryName);
        }

        public void FillView()
        {
            if (MetaCommand == null)
            {
                GetMetaCommand();
            }
            MetaCommand.FillResultQuery(CommandBehavior.CloseConnection);
            View = MetaCommand.ResultQuery;
        }
    }
}
