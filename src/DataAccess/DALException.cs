using System;
using System.Data;

namespace DataAccess
{
    /// <summary>A save that failed in the database, with the DataSet that was being saved.</summary>
    public class DALException : Exception
    {
        public readonly DataSet dataSet;

        public DALException(string message, Exception innerException, DataSet ds)
            : base(message, innerException)
        {
            dataSet = ds;
        }
    }
}
