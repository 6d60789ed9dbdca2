using System;
using System.Data;

namespace Common
{
    /// <summary>
    /// Reads the columns of a DataRow, a NULL value as the type's empty value.
    /// </summary>
    public class DataRowReader
    {
        private DataRow _row;

        public DataRowReader(DataRow row)
        {
            _row = row;
        }

        public string GetString(string column)
        {
            return _row.IsNull(column) ? string.Empty : Convert.ToString(_row[column]);
        }

        public int GetInt(string column)
        {
            return _row.IsNull(column) ? 0 : Convert.ToInt32(_row[column]);
        }

        public decimal GetDecimal(string column)
        {
            return _row.IsNull(column) ? 0 : Convert.ToDecimal(_row[column]);
        }
    }
}
