/*
 * Keeps a DataTable together with the SqlDataAdapter that loads it, so the rows can later be
 * written back through the same adapter. Constructors either fill at once from a given adapter and
 * query text, wrap a fresh command from Connection.Command() without filling, or only set the
 * table name. BuildCUDCommands swaps a MetaCommand's SQL into the select command just long enough
 * for SqlCommandBuilder to derive delete, insert and update commands, then puts the original
 * select text and type back.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using Microsoft.Data.SqlClient;
using CybeVel.CommonExt.Base;

namespace CybeVel.CommonExt
{
    [Serializable]
    public class ExtendedDataTable : DataTable
    {
        private string _commandName;
        /// <summary>
        /// A bare adapter has no SelectCommand, so tables made with the name-only constructors need
        /// an adapter assigned before BuildCUDCommands can run.
        /// </summary>
        private SqlDataAdapter _adapter = new SqlDataAdapter();

        internal MetaCommand metaQuery;

        /// <summary>
        /// Reuses the adapter's current select text, so adapter and its SelectCommand must be
        /// non-null here.
        /// </summary>
        public ExtendedDataTable(SqlDataAdapter adapter) : this(adapter, adapter.SelectCommand.CommandText)
        {
        }

        public ExtendedDataTable()
        {
            SqlCommand cmdCommand = Connection.Command();
            this.Adapter = new SqlDataAdapter(cmdCommand);
        }

        public ExtendedDataTable(SqlDataAdapter adapter, String command)
        {
            this.CommandName = command;
            this.Adapter = adapter;
            this.Adapter.SelectCommand.CommandText = this.CommandName;
            this.Adapter.AcceptChangesDuringUpdate = true;
            // Filling happens inside the constructor, so this overload queries the database
            // immediately.
            this.Adapter.Fill(this);
        }

        public ExtendedDataTable(string tableName) : base(tableName)
        {
        }

        public ExtendedDataTable(string tableName, string tableNamespace) : base(tableName, tableNamespace)
        {
        }

        protected ExtendedDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public void BuildCUDCommands(MetaCommand metaQuery)
        {
            string originalCommandText = this.Adapter.SelectCommand.CommandText;
            CommandType commandType = this.Adapter.SelectCommand.CommandType;

            this.metaQuery = metaQuery;
            this.Adapter.SelectCommand.CommandType = CommandType.Text;
            this.Adapter.SelectCommand.CommandText = metaQuery.SQLStatement;

            SqlCommandBuilder builder = new SqlCommandBuilder(this.Adapter);
            // Generated update and delete commands check concurrency through the row version
            // rather than comparing every column.
            builder.ConflictOption = ConflictOption.CompareRowVersion;

            try
            {
                // Passing true names the generated parameters after the source columns.
                this.Adapter.DeleteCommand = builder.GetDeleteCommand(true);
                this.Adapter.DeleteCommand.CommandType = CommandType.Text;

                this.Adapter.InsertCommand = builder.GetInsertCommand(true);
                this.Adapter.InsertCommand.CommandType = CommandType.Text;

                this.Adapter.UpdateCommand = builder.GetUpdateCommand(true);
                this.Adapter.UpdateCommand.CommandType = CommandType.Text;
            }
            catch (System.Exception error)
            {
                // Only the query name and the message are kept; the caught exception is not
                // attached as an inner exception.
                throw new Exception(string.Format("Error in BuildCUDCommands MetaCommand: {0} \n error message {1}", metaQuery.QueryName, error.Message));
            }
            finally
            {
                // The generated commands stay on the adapter, while the select command returns to
                // the query the table was filled with, whether or not building succeeded.
                this.Adapter.SelectCommand.CommandType = commandType;  // restore
                this.Adapter.SelectCommand.CommandText = originalCommandText;
            }
        }

        public SqlDataAdapter Adapter
        {
            get
            {
                return _adapter;
            }

            set
            {
                _adapter = value;
            }
        }

        public string CommandName
        {
            get
            {
                return _commandName;
            }

            set
            {
                _commandName = value;
            }
        }
    }
}
