/*
 * Runs the member-balance query: active AcMem rows joined to AcSubAll, each with a closing balance
 * from the configured SubAcClBal database function, ordered by member number parts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using DataAccess;
using Share.DS;
namespace Share.DAL
{
	internal class AcMemDB
	{

	
	public DataSet getAcMemBalList(string filterCondiString,string toDate, string yrStartDt)
	{
		// The caller's filter is appended as raw SQL after the fixed conditions, while the two
		// dates go in as parameters; a missing balance shows as 0.
		string strSql = "SELECT AcMem.AcMemId, AcSubAll.Account,AcSubAll.Name,AcMem.ShareRate, AcSubAll.AcParentName, AcSubAll.AcParentNameK, AcSubAll.AcPfix , AcSubAll.PartyNo,  AcSubAll.MemAcPfix, AcSubAll.MemberNo, ISNULL("+
			Common.Settings.dbFuncPfix + "SubAcClBal(AcSubAll.AcmastId,AcSubAll.AcParentId,@toDate,@yrStartDt,'#ALL','#ALL'),0) AS BAL,  AcSubAll.AcSuperId,AcSubAll.AcmastId,AcSubAll.AcParentId " +
			" FROM AcMem " + Common.Settings.dbNoLockString + 
			" INNER JOIN  AcSubAll " + Common.Settings.dbNoLockString + 
			" ON AcMem.AcmastId = AcSubAll.AcMastId " +
			" WHERE AcMem.R = 0 AND AcMem.T = 0 AND " + filterCondiString + 
			" ORDER BY AcSubAll.MemNoPfix, AcSubAll.MemNoVcno,AcSubAll.MemNoSfix";

		return DataBase.query(strSql, "@toDate", toDate, "@yrStartDt", yrStartDt ?? String.Empty);
	}

}
}
