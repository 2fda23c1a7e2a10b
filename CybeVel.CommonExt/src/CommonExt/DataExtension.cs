/*
 * Turns DataTable and DataSet objects into gzip-compressed XML byte arrays that carry their own
 * schema, and turns such arrays back into objects. It also reports whether a DataRow column
 * differs between its row versions. The Push and Serialize writers of a kind give the same format;
 * Pull fills the instance it is called on, while DeSerialize returns a new one. Each conversion
 * catches any exception and returns null, so callers must check the result.
 */
using System;
using System.IO;
using System.Data;
using System.IO.Compression;

namespace CybeVel.CommonExt
{
    public static class DataExtension
    {

        /// <summary>
        /// On success the result is gzip-compressed XML with an inline schema; if writing throws,
        /// the method returns null.
        /// </summary>
        public static byte[] PushDataTable(this DataTable dt)
        {
            byte[] dataArray = null;
            try
            {
                MemoryStream inputStream = new MemoryStream();
                using (var outputStream = new GZipStream(inputStream, CompressionMode.Compress))
                {
                    dt.WriteXml(outputStream, XmlWriteMode.WriteSchema);
                    // Closing the gzip stream writes its final compressed block, so this must
                    // happen before ToArray or the bytes would be cut short.
                    outputStream.Close();
                }
                // MemoryStream.ToArray still works after the gzip stream has closed the
                // MemoryStream beneath it.
                dataArray = inputStream.ToArray();
                inputStream.Close();
            }
            catch
            {
                dataArray = null;
            }
            return dataArray;
        }

        /// <summary>
        /// Reads rows into the table it is called on and returns that same instance. A null or
        /// corrupt array throws inside the try, so the method returns null and the caller's table
        /// may be partly filled.
        /// </summary>
        public static DataTable PullDataTable(this DataTable dt, byte[] data)
        {
            try
            {
                MemoryStream inputStream = new MemoryStream(data);
                using (var outputStream = new GZipStream(inputStream, CompressionMode.Decompress))
                {
                    dt.ReadXml(outputStream);
                    outputStream.Close();
                    inputStream.Close();
                }
                inputStream.Dispose();
            }
            catch (Exception)
            {
                dt = null;
            }
            return dt;
        }


        public static byte[] PushDataSet(this DataSet dset)
        {
            byte[] dataArray = null;
            try
            {
                MemoryStream inputStream = new MemoryStream();
                using (var outputStream = new GZipStream(inputStream, CompressionMode.Compress))
                {
                    dset.WriteXml(outputStream, XmlWriteMode.WriteSchema);
                    outputStream.Close();
                }
                dataArray = inputStream.ToArray();
                inputStream.Close();


            }
            catch
            {

                dataArray = null;
            }
            return dataArray;
        }

        /// <summary>
        /// ReadSchema applies the schema stored in the bytes, so the set it is called on gets that
        /// schema's tables before the data is loaded. Any failure returns null.
        /// </summary>
        public static DataSet PullDataSet(this DataSet ds, byte[] data)
        {
            try
            {
                using (MemoryStream inputStream = new MemoryStream(data))
                {
                    GZipStream outputStream = new GZipStream(inputStream, CompressionMode.Decompress);
                    ds.ReadXml(outputStream, XmlReadMode.ReadSchema);
                    outputStream.Close();
                    inputStream.Close();
                }


            }
            catch (Exception)
            {
                ds = null;
            }

            return ds;

        }

        public static byte[] SerializeDataTable(this DataTable dt)
        {
            byte[] dataArray = null;
            try
            {
                // The bytes still come from WriteXml, so they use the same gzip XML format as
                // PushDataTable and can be read by either DataTable reader.
                dt.RemotingFormat = System.Data.SerializationFormat.Binary;

                MemoryStream inputStream = new MemoryStream();
                using (var outputStream = new GZipStream(inputStream, CompressionMode.Compress))
                {
                    dt.WriteXml(outputStream, XmlWriteMode.WriteSchema);
                    outputStream.Close();
                }
                dataArray = inputStream.ToArray();
                inputStream.Close();


            }
            catch (Exception)
            {

                dataArray = null;
            }
            return dataArray;
        }

        /// <summary>
        /// Whatever the table it is called on holds is ignored: the result is a new table built
        /// only from the bytes, or null if the bytes cannot be decompressed or parsed.
        /// </summary>
        public static DataTable DeSerializeDataTable(this DataTable dt, byte[] data)
        {
            try
            {
                MemoryStream inputStream = new MemoryStream(data);

                using (var outputStream = new GZipStream(inputStream, CompressionMode.Decompress))
                {

                    DataTable table = new DataTable();
                    table.ReadXml(outputStream);
                    dt = table;

                    outputStream.Close();
                    inputStream.Close();
                }

                inputStream.Dispose();
            }
            catch (Exception)
            {
                dt = null;
            }

            return dt;
        }

        public static byte[] SerializeDataSet(this DataSet ds)
        {
            byte[] dataArray = null;
            try
            {
                ds.RemotingFormat = System.Data.SerializationFormat.Binary;

                MemoryStream inputStream = new MemoryStream();
                using (var outputStream = new GZipStream(inputStream, CompressionMode.Compress))
                {
                    ds.WriteXml(outputStream, XmlWriteMode.WriteSchema);
                    outputStream.Close();
                }
                dataArray = inputStream.ToArray();
                inputStream.Close();


            }
            catch (Exception)
            {

                dataArray = null;
            }

            return dataArray;
        }

        /// <summary>
        /// Returns a new DataSet built from the embedded schema and data, leaving the instance it
        /// is called on untouched; on failure it returns null.
        /// </summary>
        public static DataSet DeSerializeDataSet(this DataSet ds, byte[] data)
        {
            try
            {
                using (MemoryStream inputStream = new MemoryStream(data))
                {
                    GZipStream outputStream = new GZipStream(inputStream, CompressionMode.Decompress);

                    DataSet set = new DataSet();
                    set.ReadXml(outputStream, XmlReadMode.ReadSchema);
                    ds = set;

                    outputStream.Close();
                    inputStream.Close();
                }
            }
            catch (Exception)
            {

                ds = null;
            }

            return ds;

        }


        /// <summary>
        /// Returns true and fills the ref outputs when the column looks changed. originalValue is
        /// always reset to null first, but currentValue is only written on a true result, so it
        /// keeps the caller's value otherwise. A missing column name throws, since there is no
        /// catch here.
        /// </summary>
        public static bool IsColumnChanged(this DataRow datarow, string columnName, ref object currentValue, ref object originalValue)
        {
            bool isChanged = false;
            originalValue = null;
            // Unchanged and Modified rows have both versions. For example, Original 5 and Current
            // 7 gives true, with originalValue 5 and currentValue 7. Equal values, including
            // DBNull on both sides, give false.
            if (datarow.HasVersion(DataRowVersion.Current) && datarow.HasVersion(DataRowVersion.Original))
            {
                //Checking added,Moified and unchanged
                if (!datarow[columnName, DataRowVersion.Current].Equals(datarow[columnName, DataRowVersion.Original]))
                {
                    isChanged = true;
                    originalValue = datarow[columnName, DataRowVersion.Original];
                    currentValue = datarow[columnName, DataRowVersion.Current];
                }

            }
            else if (datarow.HasVersion(DataRowVersion.Current) && !datarow.HasVersion(DataRowVersion.Original))
            {
                //Checking for new 
                if (datarow[columnName, DataRowVersion.Current] != DBNull.Value)
                {
                    isChanged = true;
                    currentValue = datarow[columnName, DataRowVersion.Current];
                }

            }
            else if (datarow.HasVersion(DataRowVersion.Current) && !datarow.HasVersion(DataRowVersion.Proposed))
            {
                //When committing
                if (datarow[columnName, DataRowVersion.Current] != DBNull.Value)
                {
                    isChanged = true;
                    currentValue = datarow[columnName, DataRowVersion.Current];
                }

            }


            return isChanged;
        }
    }
}
