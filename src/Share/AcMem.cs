/*
 * Looks up member accounts and their closing balances for one party, building the party filter and
 * leaving out closed accounts unless the caller asks for them.
 */
using System;
using System.Data;
using BusinessRules;
using Share.DAL;
namespace Share
{
	public class AcMem
	{
		public DataSet getAcMemBalList(string partyMastID, string toDate, string yrStartDt)
		{
			return getAcMemBalList(partyMastID, toDate, yrStartDt, false);
		}

		public DataSet getAcMemBalList(string partyMastID, string toDate, string yrStartDt, bool isWithClosedAc)
		{
			DAL.AcMemDB dl = new DAL.AcMemDB();
			// Quotes in the id are doubled so it stays one SQL literal.
			string filStr = "AcMem.PartyMastId ='" + (partyMastID ?? String.Empty).Replace("'", "''") + "'";
			if (!isWithClosedAc)
				filStr += " AND AcSubAll.IsClosed = 0" ;

			return dl.getAcMemBalList(filStr ,Common.Utility.CleanDate(toDate), yrStartDt);
		}
	}
}
