/*
 * Checks share-capital postings in a voucher DataSet before they are saved.
 * voucherShareTranValidate sums VoShareDet debits and credits per account key and keeps only
 * accounts whose parent is the share-capital account. For each such sub-account it compares the
 * projected balance with zero for an account-close transaction, or otherwise with the minimum held
 * in VoucherShareConfig. VoucherShare is a concrete subclass that adds nothing, and
 * VoucherShareConfig only holds that minimum.
 */
using System;
using System.Data;

using DataAccess;
using BusinessRules;
using Common;

namespace Share
{
    public abstract class VoucherShareBase
    {
        public bool voucherShareTranValidate(System.Data.DataSet vShareDS, System.Data.IDbTransaction tran, EntryEnum entry, ErrorData errorData)
        {
            bool isValidated = true;
            Account account = new Account();
            Voucher voucher = new Voucher();
            SubAccount subAccountDb = new SubAccount();
            ConfigMast configMast = new ConfigMast();
            VoucherShareConfig voucherShareConfig = new VoucherShareConfig();
            ShareMast shareMast = new ShareMast();
            DataSetHelper dcHelper = new DataSetHelper();
            Common.Model.Account accountModel;
            System.Data.DataSet subAcproperty;
            string voMastId, strAcmastId, acHeadId, acSubId, acSubAcNo, acSubName, locId, secId, transType = string.Empty;
            decimal cr, drAmt, transBalance, balance, currentVchBalance;
            // BillMast needs a first row with a numeric VoFormType, or int.Parse throws. Form type
            // 1 groups per voucher and reads the transaction type from Vomast; other types group
            // across vouchers and never take the close branch.
            int formType = int.Parse(vShareDS.Tables["BillMast"].Rows[0]["VoFormType"].ToString());
            System.Data.DataRow[] VoMasterBillRCSearchRows;
            var groupby = "AcmastId,AcHeadId,AcSubId";
            var summaries = "SUM(Cr) Cr,SUM(Dr) Dr,AcmastId,AcHeadId,AcSubId,Billmastid,LocId,SecId,R";
            if (formType == 1)
            {
                groupby += ",VoMastId";
                summaries += ",VoMastId";
            }
            // Rows with both amounts zero or with a nonzero R are dropped before grouping. Each
            // summary row is therefore the total of one account key: lines of Cr 100 and Dr 40 on
            // the same sub-account become one row with Cr 100 and Dr 40.
            System.Data.DataTable summaryTable = dcHelper.SelectGroupByInto("VoShareDetSummary", vShareDS.Tables["VoShareDet"], summaries, "(cr <> 0 OR dr <> 0) AND (R IS NULL OR R = 0)", groupby);
            foreach (System.Data.DataRow summaryRow in summaryTable.Rows)
            {

                if (summaryRow.RowState == System.Data.DataRowState.Deleted) continue;
                if (summaryRow["R"].ToString() == "5") continue;
                // Rows whose AcmastId equals their AcSubId, or that have no AcmastId, are skipped
                // and never checked.
                if (summaryRow["AcmastId"].Equals(summaryRow["acSubId"])) continue;
                strAcmastId = (summaryRow["Acmastid"] == System.DBNull.Value ? string.Empty : summaryRow["Acmastid"].ToString());

                if (strAcmastId == string.Empty) continue;
                accountModel = account.getAcProperties(strAcmastId);

                // Only accounts whose parent is #ACMASSHARECAPITAL are checked; summary rows among
                // them without an AcSubId are also passed over.
                if (accountModel.acsuperid == "#ACMASSHARECAPITAL")
                {

                    voMastId = summaryRow["BillmastId"].ToString();
                    acHeadId = (summaryRow["AcHeadId"] == System.DBNull.Value ? string.Empty : summaryRow["AcHeadId"].ToString());
                    acSubId = (summaryRow["AcSubId"] == System.DBNull.Value ? string.Empty : summaryRow["AcSubId"].ToString());
                    locId = (summaryRow["LocId"] == System.DBNull.Value ? string.Empty : summaryRow["LocId"].ToString());
                    secId = (summaryRow["SecId"] == System.DBNull.Value ? string.Empty : summaryRow["SecId"].ToString());

                    cr = (summaryRow["cr"] == System.DBNull.Value ? 0 : decimal.Parse(summaryRow["Cr"].ToString()));
                    drAmt = (summaryRow["Dr"] == System.DBNull.Value ? 0 : decimal.Parse(summaryRow["Dr"].ToString()));

                    if (acSubId != string.Empty)
                    {
                        subAcproperty = subAccountDb.getEntityproperty(acSubId);
                        acSubAcNo = subAcproperty.Tables[0].Rows[0]["Account"].ToString();
                        acSubName = subAcproperty.Tables[0].Rows[0]["Name"].ToString();
                        transType = string.Empty;
                        if (formType == 1)
                        {
                            VoMasterBillRCSearchRows = vShareDS.Tables["Vomast"].Select("VoMastId ='" + summaryRow["VoMastId"] + "'");

                            if (VoMasterBillRCSearchRows.Length > 0)
                            {
                                transType = VoMasterBillRCSearchRows[0]["VoTrTypeId"].ToString();
                            }
                        }
                        // Projected balance = stored total balance + this voucher's credits − its
                        // debits − the amount getCurVoucherBalance returns for the voucher and
                        // account.
                        transBalance = account.getTotAcBalance(strAcmastId, acHeadId, acSubId, locId, secId);
                        currentVchBalance = voucher.getCurVoucherBalance(voMastId, strAcmastId, acHeadId, acSubId);
                        if (transType == "#ACCLOSE")
                        {
                            // Closing must leave exactly zero. A balance of 1000 with Dr 1000 and
                            // no current voucher amount gives 0 and passes. Dr 600 instead leaves
                            // 400 and logs #CM326 with the account number.
                            balance = transBalance + cr - drAmt - currentVchBalance;
                            if (balance != 0)
                            {
                                isValidated &= BusinessRules.BusinessHelper.logerror("#CM326", errorData, true, "A/c No." + acSubAcNo.Trim());
                            }
                        }
                        else
                        {
                            // The config object is newly created and never assigned, so the
                            // minimum is decimal's default 0. Any projected balance below zero is
                            // therefore rejected; for example, a balance of 500 with Dr 700 gives
                            // −200.
                            balance = voucherShareConfig.minimumShrBal;
                            if (balance > (transBalance + cr - drAmt - currentVchBalance))
                            {
                                isValidated &= BusinessRules.BusinessHelper.logerror("", "Transaction Amount Greater than Balance is not valid Share A/c No." + acSubAcNo, errorData);
                            }
                        }
                    }
                }
            }

            // Errors accumulate for every failing account rather than stopping at the first one.
            return isValidated;
        }
    }

    public class VoucherShare : VoucherShareBase
    {
        public VoucherShare()
        {
        }
    }

    public class VoucherShareConfig
    {
        decimal _minimumShrBal;

        public decimal minimumShrBal
        {
            get { return _minimumShrBal; }
            set { _minimumShrBal = value; }
        }
    }
}
