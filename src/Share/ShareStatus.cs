/*
 * Read-only entry point for share reports and balances. Each method creates a ShareStatusDB or
 * SubAccountDB and forwards its arguments, sometimes after appending a fixed clause to the
 * caller's filter. The caller builds the filter, balance, order and date strings, and they reach
 * the data layer unchanged apart from those appended clauses. Three methods narrow results by
 * adding a share-capital parent account or dividend-activity condition. The element status report
 * first builds an element ID list from Element.getShareElements.
 */
using System.Data;

using Share.DAL;
using Common;
using Common.Model;
using DataAccess;
using BusinessRules;

namespace Share
{
    public class ShareStatus
    {

        public DataSet getSharePrincipleSummerisedTransactions(string paraCondition)
        {
            ShareStatusDB shareStatusDB = new ShareStatusDB();
            return shareStatusDB.getSharePrincipleTransactions(paraCondition);
        }

        public DataSet getShareDividendTransactions(string paraCondition)
        {
            // Appends a clause that starts with AND, so paraCondition must already hold at least
            // one condition: a condition C becomes "C AND Account.AcActID = '#DIVIDEND'". The
            // result then goes to getShareOtherTransactions rather than the principle query.
            paraCondition += " AND Account.AcActID = '#DIVIDEND'";
            ShareStatusDB shareStatusDB = new ShareStatusDB();
            return shareStatusDB.getShareOtherTransactions(paraCondition);
        }

        public DataSet getShareAddQueryByCondi(string condition, string balCondition, string dtCondiString, string orderString, string addCatergory)
        {
            ShareStatusDB shareStatusDB = new ShareStatusDB();
            return shareStatusDB.getShareAddQueryByCondi(condition, balCondition, dtCondiString, orderString, addCatergory);
        }

        public DataSet getShareAddQueryWithGBAttandanceByCondi(string condiString, string strFromDt ,string strToDt)
        {
            ShareStatusDB shareStatusDB = new ShareStatusDB();
            return shareStatusDB.getShareAddQueryWithGBAttandanceByCondi(condiString, strFromDt, strToDt);
        }

        public DataSet getShareMastStatusByCondi(string filterCondiString, string balCondiString, string statusDate, string orderString,  string yrStartDt)
        {
            ShareStatusDB shareStatusDB = new ShareStatusDB();
            // This overload has no nominee flag and passes false for isWithNominee to the same
            // ShareStatusDB method the other overload uses.
            return shareStatusDB.getShareMastStatusByCondi(filterCondiString, balCondiString, statusDate, orderString, false , yrStartDt);
        }

        public DataSet getShareMastStatusByCondi(string filterCondiString, string balCondiString, string statusDate, string orderString, bool isWithNominee, string yrStartDt)
        {
            ShareStatusDB shareStatusDB = new ShareStatusDB();
            return shareStatusDB.getShareMastStatusByCondi(filterCondiString, balCondiString, statusDate, orderString, isWithNominee, yrStartDt);
        }

        public DataSet getShareMastStatusWithConDepositByCondi(string filterCondiString, string balCondiString, string statusDate, string orderString, string yrStartDt)
        {
            ShareStatusDB shareStatusDB = new ShareStatusDB();
            return shareStatusDB.getShareMastStatusWithConDepositByCondi(filterCondiString, balCondiString, statusDate, orderString, yrStartDt);
        }

        public DataSet getShareBalanceStatus(string paraCondi, string paraClBalDate, string paraBalCondi, string paraOrderString)
        {
            //used Share balance status
            paraCondi = paraCondi + " AND AcSubALL.AcSuperID ='#ACMASSHARECAPITAL'";
            // Reuses the generic sub-account balance query and limits it to sub-accounts under the
            // share-capital parent through the appended AcSubALL.AcSuperID clause; paraCondi must
            // be non-empty for the leading AND to join.
            SubAccountDB shareStatusDB = new SubAccountDB();
            return shareStatusDB.getSubAcBalStatus(paraCondi, paraClBalDate, paraBalCondi, paraOrderString);
        }

        public DataSet getShareAcTransaction(string paraAcmastId, string paraAcSubId, string fromDate, string toDate, string extraFilterString)
        {
            //Used Share A/c trans
            SubAccountDB shareAcTranDB = new SubAccountDB();
            return shareAcTranDB.getSubAcTransaction(paraAcmastId, paraAcSubId, fromDate, toDate, extraFilterString);
        }

        public DataSet getShare16OrMonthEndTotDrCrMonthWise(string acmastID, string acSubID, string fromDate, string toDate)
        {
            ShareStatusDB shareStatusDB = new ShareStatusDB();
            return shareStatusDB.getShare16OrMonthEndTotDrCrMonthWise(acmastID, acSubID, fromDate, toDate);
        }

        public DataSet getShareAcStatusForDividend(string paraCondi, string paraClBalDate, string paraBalCondi, string paraOrderString, string yrStartDt)
        {
            //used to calulate dividend
            paraCondi = paraCondi + " AND AcSub.AcSuperID ='#ACMASSHARECAPITAL'";
            // Applies the same share-capital restriction, but on the AcSub alias that
            // getShareAcStatusForDividend uses.
            ShareStatusDB shareStatusDataAccess = new ShareStatusDB();
            return shareStatusDataAccess.getShareAcStatusForDividend(paraCondi, paraClBalDate, paraBalCondi, paraOrderString, yrStartDt);
        }

        public DataSet getShareReceivedRegister(string filterCondiString, string strFromDt, string strToDt, string orderString)
        {
            ShareStatusDB shareStatusDB = new ShareStatusDB();
            return shareStatusDB.getShareReceivedRegister(filterCondiString, strFromDt, strToDt, orderString);
        }
        
        public DataSet getShareElementStatusByCondi(string strFilterCondiString, string balCondiString, string orderString, string statusDt, string yrStartDt)
        {
            // Builds an ELEMENTID IN(...) clause from every share element except #PRINCIPLE and
            // passes it separately from the caller's filter. The data-layer argument order differs
            // from this method's: statusDt goes before orderString there.
            Element element = new Element();
            DataSet dataSet = element.getShareElements();
            // DataTable.Select filters in memory, so the exclusion applies only to the rows
            // getShareElements already returned.
            DataRow[] rowColl = dataSet.Tables[0].Select("ElementId NOT IN('#PRINCIPLE')");
            string strBuildNames = BusinessHelper.getInListString(rowColl , "ElementID");
            strBuildNames = "ELEMENTID IN(" + strBuildNames + ")";
            ShareStatusDB shareStatusDB = new ShareStatusDB();
            return shareStatusDB.getShareElementStatusByCondi(strFilterCondiString, strBuildNames, balCondiString, statusDt, orderString , yrStartDt);
        }

        public DataSet getShareRegister(string paraCondition)
        {
            // used show share register
            ShareStatusDB shareStatusDB = new ShareStatusDB();
            return shareStatusDB.getShareRegister(paraCondition);
        }

        public DataSet getShareMultiAcSubLedger(string fromDate, string toDate, string strLocId, string strSecId, string condiString, string yrStartDt)
        {
            ShareStatusDB shareStatusDB = new ShareStatusDB();
            return shareStatusDB.getShareMultiAcSubLedger(fromDate, toDate, strLocId, strSecId, condiString, yrStartDt);
        }

        public decimal getVoShareCr(string filterCondiString)
        {

            ShareStatusDB shareStatusDB = new ShareStatusDB();
            return shareStatusDB.getVoShareCr(filterCondiString);
        }

       public DataSet getActiveMembersList(string mastfilterstring, string balCondi, string balDate, string yrStartDt, string orderString)
       {
           ShareStatusDB shareStatusDB = new ShareStatusDB();
           // Active and non-active lists share one ShareStatusDB query; the final true or false
           // picks which set comes back.
           return shareStatusDB.getActiveNonActiveMembersList(mastfilterstring, balCondi, balDate, yrStartDt, orderString, true);
       }

       public DataSet getNonActiveMembersList(string mastfilterstring, string balCondi, string balDate, string yrStartDt, string orderString)
       {
           ShareStatusDB shareStatusDB = new ShareStatusDB();
           return shareStatusDB.getActiveNonActiveMembersList(mastfilterstring, balCondi, balDate, yrStartDt, orderString, false);
       }
    }
}
