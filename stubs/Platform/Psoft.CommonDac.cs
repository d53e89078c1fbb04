// Stand-in for the platform's Psoft common data access (Psoft.CommonDac).
using System;
using System.Data;
using System.IO;
using NG.Data.DB;

namespace Psoft.CommonDac
{
    public class ReadDataWriteFile
    {
        private readonly string connString;

        public ReadDataWriteFile(string connString)
        {
            this.connString = connString;
        }

        /// <summary>Writes the first row's first column (a BLOB) to fileName, its length to size.</summary>
        public bool GetDBFile(string sql, string fileName, ref long size)
        {
            try
            {
                DataTable table = DbHelper.GetDataTable(connString, sql);
                if (table.Rows.Count == 0 || !(table.Rows[0][0] is byte[]))
                {
                    return false;
                }
                byte[] data = (byte[])table.Rows[0][0];
                File.WriteAllBytes(fileName, data);
                size = data.Length;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
