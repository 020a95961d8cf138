/*
 * DataTable named ResultDetails with seven string columns and exactly one row, created in the
 * constructor, that records the outcome of an operation. Its properties read and write that single
 * row's cells directly, so setting STATE or WHO changes the table's content without adding rows.
 */
using System;
using System.Data;

namespace SHARE.Utility
{
    public class ResultDetailsDataTable:DataTable
    {
        /// <summary>
        /// The only row of the table, created in init and read or written by every property.
        /// </summary>
        DataRow ResultDataRowDR = null;

        private String ColumnsSTATE = "STATE";
        private String ColumnsWHAT = "WHAT";
        private String ColumnsWHEN = "WHEN";
        private String ColumnsWHERE = "WHERE";
        private String ColumnsWHY = "WHY";
        private String ColumnsWHO = "WHO";
        private String ColumnsHOW = "HOW";
        //===========================================
        //Common Define
        //===========================================

        public ResultDetailsDataTable() { init(); }
        
        private void init()
        {
            this.TableName = "ResultDetails";
            this.Columns.Add(ColumnsSTATE);
            this.Columns.Add(ColumnsWHAT);
            this.Columns.Add(ColumnsWHEN);
            this.Columns.Add(ColumnsWHERE);
            this.Columns.Add(ColumnsWHY);
            this.Columns.Add(ColumnsWHO);
            this.Columns.Add(ColumnsHOW);
            // Every cell starts as an empty string, not DBNull, so the STATE getter's cast to
            // string works before anything has been set.
            ResultDataRowDR = this.NewRow();
            ResultDataRowDR[ColumnsSTATE] = String.Empty;
            ResultDataRowDR[ColumnsWHAT] = String.Empty;
            ResultDataRowDR[ColumnsWHEN] = String.Empty;
            ResultDataRowDR[ColumnsWHERE] = String.Empty;
            ResultDataRowDR[ColumnsWHY] = String.Empty;
            ResultDataRowDR[ColumnsWHO] = String.Empty;
            ResultDataRowDR[ColumnsHOW] = String.Empty;
            this.Rows.Add(ResultDataRowDR);

        }

        /// <summary>
        /// Static copy of the table name assigned in init, usable without an instance.
        /// </summary>
        public static string ResultDetailsTableName
        {
            get { return "ResultDetails"; }
        }

        public string STATE
        {
            get { return (string)ResultDataRowDR[ColumnsSTATE]; }
            set {  ResultDataRowDR[ColumnsSTATE] = value; }
        }

        /// <summary>
        /// WHAT, WHEN, WHERE, WHY and WHO are write-only; their values can be read through the
        /// table's row.
        /// </summary>
        public string WHAT
        {
            set { ResultDataRowDR[ColumnsWHAT] = value; }
        }

        public string WHEN
        {
            set { ResultDataRowDR[ColumnsWHEN] = value; }
        }

        public string WHERE
        {
            set { ResultDataRowDR[ColumnsWHERE] = value; }
        }

        public string WHY
        {
            set { ResultDataRowDR[ColumnsWHY] = value; }
        }

        public string WHO
        {
            set { ResultDataRowDR[ColumnsWHO] = value; }
        }

        public string HOW
        {
            // HOW reads the cell through ToString rather than a cast.
            get { return ResultDataRowDR[ColumnsHOW].ToString(); }
            set { ResultDataRowDR[ColumnsHOW] = value; }
        }
    }
}
