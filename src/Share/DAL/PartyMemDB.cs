/*
 * Read-only lookups on party member (PartyMem) rows. Each method opens its own connection, runs
 * one SQL text query and returns the DataSet. Single IDs are quoted through EscapeSql, while
 * getPartyMemIDList appends the caller's filter as it is after its fixed conditions.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DataAccess;
using DS = Share.DS;
using Common;

namespace Share.DAL 
{
	/// <summary>
	/// Every function tends to communicate with database with separate database connection.
	/// </summary>
	 	 	
	internal class PartyMemDB
	{					
        /// <summary>
        /// get partymem list based on the partymastid given
        /// </summary>
        public DataSet getPartyMemByPartyMastID(string paratyMastID)
        {
            // The OR brings in the row whose id is '#ALL' for every party, so that entry is listed
            // with each party's members as long as its R is 0.
            string spString = "SELECT PartyMemId, CODE, name FROM PartyMem "
                              + Settings.dbNoLockString
                              + " WHERE R = 0 AND (PartyMastId ='" + EscapeSql(paratyMastID) + "' OR PartyMemId = '#ALL')";

            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                return db.ExecuteDataset(conn, CommandType.Text, spString);
            }
        }
		
        /// <summary>
        /// get party mem by primary key
        /// </summary>
        public DataSet getByID(string strPartyMemID)
        {
            // Only rows with R = 0 are returned, so a member with a nonzero R gives an empty
            // table.
            string spString = "SELECT * FROM PartyMem "
                              + Settings.dbNoLockString
                              + " WHERE R = 0 AND PartyMemID ='" + EscapeSql(strPartyMemID) + "'";

            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                return db.ExecuteDataset(conn, CommandType.Text, spString);
            }
        }

        public DataSet getPartyMemIDList(string filterString)
        {
            // filterString follows AND directly, so it must be a full SQL condition and may refer
            // to either PartyMast or PartyMem columns.
            string strSp = "SELECT PartyMast.PartyNo, PartyMem.PartyMemId FROM Partymast "
                            + Settings.dbNoLockString
                            + " INNER JOIN PartyMem "
                            + Settings.dbNoLockString
                            + " ON PartyMast.PartymastID = Partymem.PartyMastId " 
                            + " WHERE PartyMast.R = 0 AND PartyMem.R = 0 AND "
                            + filterString;
            DataBase db = new DataBase();
            using (IDbConnection conn = db.GetConnection())
            {
                return db.ExecuteDataset(conn, CommandType.Text, strSp);
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted literal; null stays null and then
        /// concatenates as an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
	}
}
