/*
 * Reads party member records through PartyMemDB and checks whether any member matches a filter.
 */
using System.Data;

using DataAccess;
using Common;
using Share.DAL;
using Share.DS;

namespace Share
{
	/// <summary>
    /// Summary description for PartyMem.
	/// </summary>
	public class PartyMem
	{		

		/// <param name="paratyMastID"></param>
		/// <returns></returns>
		public DataSet getPartyMemByPartyMastID(string paratyMastID)
		{
			PartyMemDB partyMemDB = new PartyMemDB();
			return partyMemDB.getPartyMemByPartyMastID(paratyMastID);
		}

		/// <param name="strPartyMemID"></param>
		/// <returns></returns>
		public DataSet getByID(string strPartyMemID)
		{
			PartyMemDB partyMemDB = new PartyMemDB();
			return partyMemDB.getByID(strPartyMemID);
		}


		/// <param name="filterString"></param>
		/// <param name="partyNo"></param>
		/// <returns></returns>
		public bool isSHGPartyMem(string filterString, ref string partyNo)
		{
			PartyMemDB partyMemDB = new PartyMemDB();
			DataSet partyMemIDList = partyMemDB.getPartyMemIDList(filterString);

			// On a match, partyNo gets the PartyNo of the first returned row. With a null result
			// or no rows, false is returned and the caller's value is left unchanged.
			if ((partyMemIDList != null) && (partyMemIDList.Tables[0].Rows.Count > 0))
			{				
				partyNo = partyMemIDList.Tables[0].Rows[0]["PartyNo"].ToString();
				return true;
			}

			return false;
		}
	}
}
