/*
 * Saves, reads and merges party master records through the DataAccess.DataBase helper. post and
 * postEntryMode save the single party held in a typed PartyMastDS, all inside one ReadCommitted
 * transaction: they assign a party number for new entries, reject duplicate identity numbers,
 * write the rows, mirror them to the head office and, for post only, copy the party's names onto
 * linked account and pay organisation rows. The getters build SQL text around caller-supplied ids
 * or condition fragments and return DataSets or single values. updatePartyRefancefromOldtoNew
 * merges an old party into a new one in a single transaction. No method shares state with another;
 * each opens its own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Common;
using Common.Model;
using DataAccess;

namespace Share.DAL
{
    /// <summary>
    /// Has no fields, so every call is independent and methods may be called in any order; only
    /// replanceNewNo and validateDuplicateParty take a caller's transaction and DataBase, so that
    /// their reads and number generation run inside a save already in progress.
    /// </summary>
    public class PartyMastDB
    {
        public PartyMastDB()
        {
        }

        /// <summary>
        /// Saves the party in row 0 of the PartyMast table, together with row 0 of PartyExtra and
        /// PartyMastK. The order is: number a new party, check for duplicates, fill links, track,
        /// write, mirror to the head office, then push the name fields onto AcMast, PayOrgMast and
        /// their K tables. It returns true only after the commit; any failure is rethrown and the
        /// transaction is disposed without a commit, so no partial save remains.
        /// </summary>
        public bool post(Share.DS.PartyMastDS partyMastDS, EntryEnum entry)
        {
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            System.Data.IDbTransaction tran=null;
            try
            {
            	// BeginTransaction is called on this connection straight away, so GetConnection
            	// must hand it back already open.
            	using(System.Data.IDbConnection DbConnection = dataBase.GetConnection())
        			
            	{
            		// Every later write and lookup is given tran, so the number assignment, the
            		// dataset write and the name propagation commit or roll back as one unit.
            		tran = DbConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                DataAccess.LocDB locDB = new DataAccess.LocDB();

                // Only the first row is saved; a dataset with no PartyMast row throws here before
                // anything is written.
                System.Data.DataRow partyMastRow = partyMastDS.Tables["PartyMast"].Rows[0];
                // Numbering happens only for a new entry; a modified party keeps the PartyNo it
                // already has.
                if(entry==Common.EntryEnum.New)
                {
                    DataAccess.NomastDB nomastDB = new DataAccess.NomastDB();
                    string codeFix = partyMastRow["NoMastId"].ToString();
                    // When isfromCenter is "1", the number parts Pfix, Vcno and Sfix arrive
                    // already filled in and are only combined with the branch prefixes; any other
                    // value hands the choice between automatic and manual numbering to
                    // replanceNewNo.
                    if (partyMastDS.Tables["PartyMast"].Rows[0]["isfromCenter"].ToString() == "1")
                    {
                        // Both the LOCID and the SECID values are turned into prefixes through the
                        // same getBrPfix lookup.
                        string locBrPfix = locDB.getBrPfix(partyMastRow["LOCID"].ToString());
                        string secBrPfix = locDB.getBrPfix(partyMastRow["SECID"].ToString());
                        // A DBNull Pfix becomes an empty string, so the number can still be built
                        // without a prefix.
                        string Pfix = (partyMastRow["Pfix"] == DBNull.Value)? string.Empty : partyMastRow["Pfix"].ToString();

                        string shgdistrictcode = string.Empty;
                        string shgtalukcode = string.Empty;
                        // Only the "#PG" number code needs the district and taluk codes, which are
                        // read from row 0 of PartyExtra; for every other code both stay empty
                        // strings.
                        if (codeFix == "#PG")
                        {
                            SHGDistrictDB districtDB = new SHGDistrictDB();
                            shgdistrictcode = districtDB.getShgDistrictCode(partyMastDS.Tables["PartyExtra"].Rows[0]["ShgDistrictId"].ToString());
                            SHGTalukDB talukDB = new SHGTalukDB();
                            shgtalukcode = talukDB.getSHGTalukCode(partyMastDS.Tables["PartyExtra"].Rows[0]["ShgTalukId"].ToString());
                        }

                        // A DBNull Vcno counts as 0; any other value must parse as an int, or a
                        // FormatException stops the save before any number is generated.
                        int Vcno = (partyMastRow["Vcno"] == DBNull.Value) ? 0 : int.Parse(partyMastRow["Vcno"].ToString());
                        string Sfix = (partyMastRow["Sfix"] == DBNull.Value) ? string.Empty : partyMastRow["Sfix"].ToString();
                        
                        // tran and dataBase are passed in, so whatever database work the number
                        // generator does joins this save's transaction and is undone with it on
                        // failure.
                        Number number = nomastDB.newPartyNoByMannual(codeFix,
                            locBrPfix, secBrPfix, Pfix, Vcno, Sfix,
                            shgdistrictcode, shgtalukcode, tran, dataBase);
                        // Only Pzero and PartyNo are written back; the Pfix, Vcno and Sfix the
                        // caller entered stay as they are.
                        partyMastRow["Pzero"] = number.pZero;
                        partyMastRow["PartyNo"] = number.no;
                    }
                    else
                    {
                        replanceNewNo(partyMastDS, tran, dataBase);
                    }
                }

                // Runs after numbering for both new and modified entries; a false result throws
                // before any row is written, so the rollback leaves nothing behind.
                if (validateDuplicateParty(partyMastRow, partyMastDS.Tables["PartyExtra"].Rows[0], entry, tran, dataBase) == false)
                {
                    throw (new Exception("DUPLICATE [PAN NO/VOTER ID NO/AADHAR NO], VERIFY"));
                }

                // Receives the entry date from GetEntrydt, and must run before
                // prepareDsForUpdation and the write so that the rows carry what it fills in.
                Common.Utility.FillLink(partyMastDS, "Partymast", "PartyMastId", dataBase.GetEntrydt());
                dataBase.prepareDsForUpdation(partyMastDS, "PartyMast", entry);
                
                // Tracking runs before UpdateDataset, while the dataset still holds the pending
                // changes; postEntryMode skips this step.
                dataBase.TrackUpdate(partyMastDS, entry, tran, "PartyMast", "PartyMastId");

                dataBase.UpdateDataset(partyMastDS, entry, tran, "PartyMast", "PartyMastId");
                
                DataAccess.CompanyDB companyDB = new DataAccess.CompanyDB();
                // The head office mirror runs only when the active PHID is a head office according
                // to isHeadOffice.
                if(locDB.isHeadOffice(Common.Settings.companyInfo.ActivePHID) == true)
                {
                    dataBase.UpdateDataForHO(partyMastDS, entry, tran, "PartyMast", "PartyMastId");
                }
                
                // Row 0 is read again after the write, so the PartyMastId used below is the one
                // actually saved.
                System.Data.DataRow pmRow=partyMastDS.Tables["PartyMast"].Rows[0];
                object partyMastID = pmRow["PartyMastId"];

                // Without a key there is nothing to match on AcMast and PayOrgMast, so the name
                // propagation is skipped.
                if(partyMastID!=null && partyMastID!=DBNull.Value)
                {
                    // One cleaned Edt value is stamped on all four propagated updates, so they
                    // share the party's edit time.
                    string edt=Common.Utility.CleanDateTime(pmRow["Edt"].ToString());
                    // Only AcMast rows with QuickAdd = 0 get the party's salute, name, relation
                    // and parent name; quick-add accounts keep their own names.
                    string cmdText="UPDATE AcMast SET salute = @salute, Name = @name, Prelation = @prelation, Pname = @pname, EDT = @edt WHERE Acmast.QuickAdd = 0 and Acmast.PartymastId = @id";
                    dataBase.ExecuteNonQuery(tran,cmdText,"@salute",pmRow["salute"].ToString(),"@name",pmRow["Name"].ToString(),
                        "@prelation",pmRow["Prelation"].ToString(),"@pname",pmRow["Pname"].ToString(),"@edt",edt,"@id",partyMastID);
                    
                    // PayOrgMast takes only the salute and name, matched on the same PartyMastId.
                    cmdText="UPDATE PayOrgMast SET salute = @salute, Name = @name, EDT = @edt WHERE PayOrgMast.PartymastId = @id";
                    dataBase.ExecuteNonQuery(tran,cmdText,"@salute",pmRow["salute"].ToString(),"@name",pmRow["Name"].ToString(),"@edt",edt,"@id",partyMastID);
                    
                    // The K-table values come from row 0 of PartyMastK, so that table must hold a
                    // row whenever the key is present.
                    pmRow= partyMastDS.Tables["PartyMastK"].Rows[0];
                    // Unlike the AcMast update, this one joins AcMast so that both QuickAdd 0 and
                    // QuickAdd 1 accounts receive the NameK, SaluteK and PNameK values.
                    cmdText="UPDATE AcMastK SET NameK = @nameK, SaluteK = @saluteK, PNameK = @pnameK, EDT = @edt"
                        +" FROM Acmast INNER JOIN AcmastK ON Acmast.AcmastId = Acmastk.AcmastId " 
                        +" WHERE (AcMast.QuickAdd = 0 OR AcMast.QuickAdd = 1) AND AcMastK.PartymastId = @id";
                    dataBase.ExecuteNonQuery(tran,cmdText,"@nameK",pmRow["NameK"].ToString(),"@saluteK",pmRow["SaluteK"].ToString(),
                        "@pnameK",pmRow["PnameK"].ToString(),"@edt",edt,"@id",partyMastID);

                    cmdText="UPDATE PayOrgMastK SET NameK = @nameK, SaluteK = @saluteK, EDT = @edt WHERE PayOrgMastK.PartymastId = @id";
                    dataBase.ExecuteNonQuery(tran,cmdText,"@nameK",pmRow["NameK"].ToString(),"@saluteK",pmRow["SaluteK"].ToString(),"@edt",edt,"@id",partyMastID);
                }

                // Reached only when every step above succeeded.
                tran.Commit();
                return true;
                }
            }
            catch (System.Exception ex)
            {
                // The exception is rethrown unchanged; the finally block then disposes the
                // uncommitted transaction, which for SqlClient rolls it back.
                throw ex;
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
                
            }
        }

        #region postEntryMode
        /// <summary>
        /// Follows the same numbering, duplicate check, write and head office steps as post, but
        /// also stamps entry-mode flags from billTypeSecurity, skips TrackUpdate and does not
        /// propagate names to AcMast or PayOrgMast.
        /// </summary>
        public bool postEntryMode(Share.DS.PartyMastDS partyMastDS, EntryEnum entry, int billTypeSecurity)
        {
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            System.Data.IDbTransaction tran=null;
            try
            {
                using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
                {

                    // As in post, the connection must already be open, and all following work
                    // shares this transaction.
                    tran = DbConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                    DataAccess.LocDB locDB = new DataAccess.LocDB();

                    System.Data.DataRow partyMastRow = partyMastDS.Tables["PartyMast"].Rows[0];
                    if (entry == Common.EntryEnum.New)
                    {
                        DataAccess.NomastDB nomastDB = new DataAccess.NomastDB();
                        string codeFix = partyMastRow["NoMastId"].ToString();
                        // The same isfromCenter rule as post: "1" means the caller-entered Pfix,
                        // Vcno and Sfix are used as they are.
                        if (partyMastDS.Tables["PartyMast"].Rows[0]["isfromCenter"].ToString() == "1")
                        {
                            string locBrPfix = locDB.getBrPfix(partyMastRow["LOCID"].ToString());
                            string secBrPfix = locDB.getBrPfix(partyMastRow["SECID"].ToString());
                            string Pfix = (partyMastRow["Pfix"] == DBNull.Value) ? string.Empty : partyMastRow["Pfix"].ToString();

                            string shgdistrictcode = string.Empty;
                            string shgtalukcode = string.Empty;
                            // District and taluk codes are looked up only for the "#PG" code.
                            if (codeFix == "#PG")
                            {
                                SHGDistrictDB districtDB = new SHGDistrictDB();
                                shgdistrictcode = districtDB.getShgDistrictCode(partyMastDS.Tables["PartyExtra"].Rows[0]["ShgDistrictId"].ToString());
                                SHGTalukDB talukDB = new SHGTalukDB();
                                shgtalukcode = talukDB.getSHGTalukCode(partyMastDS.Tables["PartyExtra"].Rows[0]["ShgTalukId"].ToString());
                            }
                            
                            // DBNull Vcno counts as 0; any other text must parse as an int.
                            int Vcno = (partyMastRow["Vcno"] == DBNull.Value) ? 0 : int.Parse(partyMastRow["Vcno"].ToString());
                            string Sfix = (partyMastRow["Sfix"] == DBNull.Value) ? string.Empty : partyMastRow["Sfix"].ToString();

                            // Joins the transaction through tran and dataBase, then only Pzero and
                            // PartyNo are copied back.
                            Number number = nomastDB.newPartyNoByMannual(codeFix,
                                locBrPfix, secBrPfix, Pfix, Vcno, Sfix,
                                shgdistrictcode, shgtalukcode, tran, dataBase); 
                            partyMastRow["Pzero"] = number.pZero;
                            partyMastRow["PartyNo"] = number.no;
                        }
                        else
                        {
                            // Automatic or manual numbering is decided inside replanceNewNo from
                            // NoEntryType.
                            replanceNewNo(partyMastDS, tran, dataBase);
                        }
                    }

                    // The duplicate rule is the same as in post and throws the same message before
                    // anything is written.
                    if (validateDuplicateParty(partyMastRow, partyMastDS.Tables["PartyExtra"].Rows[0], entry, tran, dataBase) == false)
                    {
                        throw (new Exception("DUPLICATE [PAN NO/VOTER ID NO/AADHAR NO], VERIFY"));
                    }

                    Common.Utility.FillLink(partyMastDS, "Partymast", "PartyMastId", dataBase.GetEntrydt());
                    // The flags are set after FillLink and before prepareDsForUpdation, so they
                    // are part of the rows that UpdateDataset writes.
                    Common.Utility.fillEntryModeFlag(partyMastDS, billTypeSecurity);

                    dataBase.prepareDsForUpdation(partyMastDS, "PartyMast", entry);

                    dataBase.UpdateDataset(partyMastDS, entry, tran, "PartyMast", "PartyMastId");

                    if (locDB.isHeadOffice(Common.Settings.companyInfo.ActivePHID) == true)
                    {
                        // The head office copy is made only when the active PHID is a head office.
                        dataBase.UpdateDataForHO(partyMastDS, entry, tran, "PartyMast", "PartyMastId");
                    }

                    // Commits only after every step has succeeded; the finally block disposes the
                    // transaction either way.
                    tran.Commit();
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();

            }
        }
        #endregion postEntryMode

        /// <summary>
        /// Fills the caller's dataset in place by PartyMastId over a plain connection with no
        /// transaction.
        /// </summary>
        public void fillByID(Share.DS.PartyMastDS partyMastDS, string partyMastID)
        {
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            
            using(System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                // The key column name and value are handed to FillDatasetByID, which decides which
                // tables of the typed dataset are loaded.
                dataBase.FillDatasetByID(partyMastDS,DbConnection,"PartyMastId",partyMastID);
            }
        }

        #region "Dataset update functions"
        /// <summary>
        /// Gives a new party its number inside the caller's transaction, writes the parts into row
        /// 0 of PartyMast and returns the Number. NoEntryType "0" asks the generator for every
        /// part; any other value builds the number from the Pfix, Vcno and Sfix already entered.
        /// </summary>
        private Number replanceNewNo(Share.DS.PartyMastDS partyMastDS, IDbTransaction tran, DataBase database)
        {
            System.Data.DataRow partyMastRow = partyMastDS.Tables["PartyMast"].Rows[0];
            DataAccess.LocDB locDB = new DataAccess.LocDB();
            // Branch prefixes come from the LOCID and SECID values, as in post.
            string locBrPfix = locDB.getBrPfix(partyMastRow["LOCID"].ToString());
            string secBrPfix = locDB.getBrPfix(partyMastRow["SECID"].ToString());
            string codeFix = partyMastRow["NoMastId"].ToString();

            Common.Model.Number number;
            DataAccess.NomastDB nomastDB = new DataAccess.NomastDB();
            string shgdistrictcode = string.Empty;
            string shgtalukcode = string.Empty;
            // These stay null unless the code is "#PG", and are passed as null to newPartyNo in
            // that case.
            string districtid = null;
            string talukid = null;
            // For "#PG" both the ids and the codes looked up from them are kept, because
            // newPartyNo takes both while the manual path takes only the codes.
            if (codeFix == "#PG")
            {
                districtid = partyMastDS.Tables["PartyExtra"].Rows[0]["ShgDistrictId"].ToString();
                SHGDistrictDB districtDB = new SHGDistrictDB();
                shgdistrictcode = districtDB.getShgDistrictCode(districtid);
                talukid = partyMastDS.Tables["PartyExtra"].Rows[0]["ShgTalukId"].ToString();
                SHGTalukDB talukDB = new SHGTalukDB();
                shgtalukcode = talukDB.getSHGTalukCode(talukid);
            }

            // Compares the text of NoEntryType, so a value of 0 or "0" chooses automatic
            // numbering.
            if (partyMastRow["NoEntryType"].ToString() == "0")
            {
                // This AllmastDB instance is not called again in the steps that follow.
                DataAccess.AllmastDB allmastDB = new DataAccess.AllmastDB();
                string LocId = partyMastRow["LOCID"].ToString();
                string SecId = partyMastRow["SECID"].ToString();
                // The automatic path also receives the raw LocId and SecId values along with their
                // prefixes.
                number = nomastDB.newPartyNo(codeFix, LocId, SecId, districtid, talukid, locBrPfix, secBrPfix, shgdistrictcode, shgtalukcode, tran, database);
                // All five parts come from the generator and overwrite whatever the row held, so
                // the caller's Pfix, Vcno and Sfix do not survive this path.
                partyMastRow["PartyNo"] = number.no;
                partyMastRow["Pfix"] = number.pPfix;
                partyMastRow["Pzero"] = number.pZero;
                partyMastRow["Vcno"] = number.vcNo;
                partyMastRow["Sfix"] = number.sPfix;
            }
            else
            {
                // Pfix and Sfix are trimmed before use, and Vcno is parsed directly, so on this
                // path the row must hold a numeric Vcno.
                number = nomastDB.newPartyNoByMannual(codeFix,
                    locBrPfix, secBrPfix, partyMastRow["Pfix"].ToString().Trim(), int.Parse(partyMastRow["Vcno"].ToString()), partyMastRow["Sfix"].ToString().Trim(),
                    shgdistrictcode, shgtalukcode, tran, database);
                // Only Pzero and PartyNo are written back; the entered parts are kept.
                partyMastRow["Pzero"] = number.pZero;
                partyMastRow["PartyNo"] = number.no;
            }
            return number;
        }

        /// <summary>
        /// Writes the caller's PartyExtra changes as a Modify in one transaction, then mirrors them
        /// to the head office under the PartyExtra table and PartyExtraID key. Unlike post, the
        /// mirror is not limited to head office logins. Failures are rethrown as a new exception
        /// whose message is "Updataion failure " plus the inner message.
        /// </summary>
        public bool updateMinorToMajor(System.Data.DataSet partyExtraDS)
        {
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            System.Data.IDbTransaction tran=null;
            try
            {
                using(System.Data.IDbConnection DbConnection = dataBase.GetConnection())
                {
                    tran = DbConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                    // updateDataSetDirect takes no table name, so it writes whatever tables and
                    // changed rows the dataset carries.
                    dataBase.updateDataSetDirect(partyExtraDS, Common.EntryEnum.Modify, tran);
                    dataBase.UpdateDataForHO(partyExtraDS, Common.EntryEnum.Modify, tran, "PartyExtra", "PartyExtraID");
            
                    tran.Commit();
                    return true;
                }
            }
            catch(System.Exception ex)
            {
                // Only the inner message is kept in the new exception; the original exception
                // object is not attached.
                throw (new System.Exception("Updataion failure " + ex.Message));
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
            }
            
        }

        /// <summary>
        /// Runs one caller-built SQL statement as text inside its own transaction and returns true
        /// after the commit. The text is executed exactly as given, so the caller is responsible
        /// for its content.
        /// </summary>
        public bool updateAnyUpdateString(string cmdUpdateString)
        {
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            System.Data.IDbTransaction tran=null;
            try
            {
            	using(System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            	{
                tran=DbConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                // A statement that fails throws before the commit, and the finally block disposes
                // the uncommitted transaction.
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, cmdUpdateString);

                tran.Commit();
                return true;
            	}
            }
            catch(System.Exception ex)
            {
                // Wrapped the same way as in updateMinorToMajor, with only the inner message kept.
                throw (new System.Exception("Updataion failure " + ex.Message));
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
            }
            
        }

        /// <summary>
        /// Same steps as updateMinorToMajor: a direct Modify write of the caller's dataset followed
        /// by a PartyExtra head office mirror, in one transaction.
        /// </summary>
        public bool updateAgeOnOpDt(System.Data.DataSet ds)
        {
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            System.Data.IDbTransaction tran=null;
            try
            {
                using(System.Data.IDbConnection DbConnection = dataBase.GetConnection())
                {
                    tran = DbConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                    // The dataset is written first, so the mirror runs on the same transaction
                    // after the local change.
                    dataBase.updateDataSetDirect(ds, Common.EntryEnum.Modify, tran);
                    dataBase.UpdateDataForHO(ds, Common.EntryEnum.Modify, tran, "PartyExtra", "PartyExtraID");

                    tran.Commit();
                    return true;
                }
            }
            catch(System.Exception ex)
            {
                throw (new System.Exception("Updataion failure " + ex.Message));
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
            }
        }

        /// <summary>
        /// Same pattern again, but the head office mirror is keyed on the PartyMast table and
        /// PartyMastId, so the dataset is expected to hold PartyMast rows.
        /// </summary>
        public bool updateDOB(System.Data.DataSet ds)
        {
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            System.Data.IDbTransaction tran=null;
            try
            {
                using(System.Data.IDbConnection DbConnection = dataBase.GetConnection())
                {
                    tran = DbConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                    dataBase.updateDataSetDirect(ds, Common.EntryEnum.Modify, tran);
                    // Local write first, then the mirror; both commit together.
                    dataBase.UpdateDataForHO(ds, Common.EntryEnum.Modify, tran, "PartyMast", "PartyMastId");

                    tran.Commit();
                    return true;
                }
            }
            catch(System.Exception ex)
            {
                throw (new System.Exception("Updataion failure " + ex.Message));
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
            }
        }
        #endregion

        #region "For Validation"
        /// <summary>
        /// Returns false when a non-empty PAN, voter id or Aadhar number on the party already
        /// belongs to another party row with R = 0. Example: on Modify, if the PAN lookup returns
        /// this party's own PartyMastId the result stays true, but on New any match at all makes it
        /// false. The lookups use tran, so rows written earlier in the same save are seen.
        /// </summary>
        public bool validateDuplicateParty(System.Data.DataRow partyMastRow, System.Data.DataRow partyExtraRow, Common.EntryEnum entry, IDbTransaction tran, DataBase dataBase)
        {
            bool result = true;
            string partyMastID = null;

            // DBNull.ToString() gives an empty string, so both a null and a blank PAN skip the
            // lookup; DataRow column names are not case-sensitive, which is why "panno" and
            // "PanNo" reach the same column.
            if (partyMastRow["panno"].ToString() != string.Empty)
            {
                partyMastID = getPartymastIDByValue("PartyMast.PanNo", partyMastRow["PanNo"], tran);
                // An empty or null result means no other active party holds this PAN.
                if ((partyMastID != null) && (partyMastID != string.Empty))
                {
                    // A new party cannot share a number with any existing row, so one match is
                    // enough to fail.
                    if (entry == EntryEnum.New)
                    {
                        result = false;
                    }
                    else
                    {
                        // On Modify the match is allowed only when it is this same record; the ids
                        // are compared as strings.
                        if (partyMastID != partyMastRow["PartyMastId"].ToString())
                        {
                            result = false;
                        }
                    }
                }
            }

            // Each later check runs only while result is still true, so the first duplicate found
            // skips the remaining queries.
            if (result && (partyExtraRow["Voteridno"].ToString() != string.Empty))
            {
                // The voter id is searched through the PartyExtra column of the joined query.
                partyMastID = getPartymastIDByValue("PartyExtra.VoterIdNo", partyExtraRow["VoterIdNo"], tran);
                if ((partyMastID != null) && (partyMastID != string.Empty))
                {
                    if (entry == EntryEnum.New)
                    {
                        result = false;
                    }
                    else
                    {
                        if (partyMastID != partyMastRow["PartyMastId"].ToString())
                        {
                            result = false;
                        }
                    }
                }
            }

            // The Aadhar check follows the same New and Modify rule as the two before it.
            if (result && (partyExtraRow["AadharIdNo"].ToString() != string.Empty))
            {
                partyMastID = getPartymastIDByValue("PartyExtra.AadharIdNo", partyExtraRow["AadharIdNo"], tran);
                if ((partyMastID != null) && (partyMastID != string.Empty))
                {
                    if (entry == EntryEnum.New)
                    {
                        result = false;
                    }
                    else
                    {
                        if (partyMastID != partyMastRow["PartyMastId"].ToString())
                        {
                            result = false;
                        }
                    }
                }
            }

            // True means none of the three numbers clashes with another party.
            return result;
        }

        /// <summary>
        /// Returns the first PartyMastId from PartyMast joined to PartyExtra with PARTYMAST.R = 0
        /// that matches a complete filter expression supplied by the caller, or null when none
        /// matches.
        /// </summary>
        private string getPartymastID(string filterExpr, IDbTransaction tran, DataBase dataBase)
        {
            string cmdString = "SELECT PartyMast.PartyMastId FROM PartyMast " + Common.Settings.dbNoLockString + " INNER JOIN " 
                + " PartyExtra " + Common.Settings.dbNoLockString + " ON PartyMast.PartyMastId = PartyExtra.PartyMastId "
                + " WHERE PARTYMAST.R = 0 AND " + filterExpr;

            // The cast needs PartyMastId to come back as a string; a missing row gives null.
            return (string)dataBase.ExecuteScalar(tran, System.Data.CommandType.Text, cmdString);
        }

        private string getPartymastIDByValue(string columnExpr, object value, IDbTransaction tran)
        {
            string cmdString = "SELECT PartyMast.PartyMastId FROM PartyMast " + Common.Settings.dbNoLockString + " INNER JOIN " 
                + " PartyExtra " + Common.Settings.dbNoLockString + " ON PartyMast.PartyMastId = PartyExtra.PartyMastId "
                + " WHERE PARTYMAST.R = 0 AND " + columnExpr + " = @Value";

            // The command is created on the transaction's own connection, since the method
            // receives no connection of its own.
            using (System.Data.IDbCommand cmd = tran.Connection.CreateCommand())
            {
                // Assigning the transaction is required: SqlClient refuses to run a command on a
                // connection with a pending transaction unless that transaction is set on the
                // command.
                cmd.Transaction = tran;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = cmdString;
                System.Data.IDbDataParameter param = cmd.CreateParameter();
                param.ParameterName = "@Value";
                // The value keeps the type it had in the DataRow, so the comparison is made by the
                // server against the typed parameter.
                param.Value = value;
                cmd.Parameters.Add(param);
                // Returns the first matching PartyMastId, or null when no row matches.
                return (string)cmd.ExecuteScalar();
            }
        }
        #endregion

        #region "For List"
        /// <summary>
        /// Returns party list rows from PartyAll filtered and sorted by raw SQL fragments.
        /// condistring and orderString are placed directly after WHERE and order by, so both must
        /// be valid, non-empty SQL; an empty condition leaves "WHERE  order by" and the query
        /// fails.
        /// </summary>
        public System.Data.DataSet partyListByCondi(string condistring, string orderString)
        {
            // The text of Common.Settings.dbNoLockString is placed after the source name, so
            // whatever hint it holds applies to this read.
            string cmdString = @"SELECT PartyMastId, PartyNo,Dt,salute,Name,Prelation,Pname,DoorNo, Add1, Add2, Add3, post,PinCode, 
 AreaName,VillageName,talukname,DistrictName,StateName,CountryName,ResPhoneCode,ResPhoneNo,
 OfficePhoneCode,OfficePhoneNo,MobileCode,MobileNo,Email,MemberNo,MemShortAc,sex,BirthDt,OccupationName,DesignationName,
 PanNo, FaxNo, RationCrdNo, VoterIdNo, IdNtMark1, IdNtMark2, 
 LocId,SecId,Vcno,T,IsExpired,ParentID ,UN, 
 MobileNo,PinMastID ,BirthDt,RefNo,AadharIdNo FROM PartyAll " + Common.Settings.dbNoLockString + " WHERE " + condistring +
                " order by " + orderString;
            System.Data.DataSet tempDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            // The connection is released by using as soon as the DataSet has been filled; the
            // result is a disconnected copy.
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                tempDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return tempDS;
        }
       
        /// <summary>
        /// Loads a short party list into the caller's dataset under the table name PartyDupliList,
        /// ordered by pfix, vcno and then sfix, so parties sort by their number parts rather than
        /// by the combined PartyNo text.
        /// </summary>
        public void fillPartyList(System.Data.DataSet tempds, string filterCondiSTring)
        {
            string cmdString="SELECT PartyMastId, PartyNo,Name,Prelation,Pname,DoorNo, Add1, Add2, Add3,BirthDt,PanNo, VillageName "
                           + "  FROM PartyAll "+Common.Settings.dbNoLockString+" WHERE " +filterCondiSTring + " Order By pfix,vcno,sfix" ;

            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                    // Passing the table name means the rows land in an existing or newly created
                    // PartyDupliList table of tempds rather than in a new DataSet.
                    dataBase.FillDataset(DbConnection, System.Data.CommandType.Text, cmdString, tempds, new string[] { "PartyDupliList" });
            }

        }

        /// <summary>
        /// Returns every PartyAdd column for the rows matching a raw WHERE fragment; the caller
        /// must supply a non-empty condition.
        /// </summary>
        public System.Data.DataSet getPartyMastListByCondi(string condistring)
        {
            string cmdString = @"SELECT PartyAdd.* FROM PartyAdd "
                + Common.Settings.dbNoLockString + " WHERE " + condistring;

            System.Data.DataSet tempDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                tempDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return tempDS;
        }
        #endregion "For List"

        #region "For Combo"
        /// <summary>
        /// Returns the village id and place name of one party by joining PartyMast to Village; the
        /// id is quoted into the text as a string literal.
        /// </summary>
        public System.Data.DataSet getPlaceByPartyMastId(string partyMastID)
        {
            string cmdString = @" SELECT PartyMast.VillageId,Village.PlaceName
            FROM PartyMast " + Common.Settings.dbNoLockString +
                " INNER JOIN  Village " + Common.Settings.dbNoLockString + " ON PartyMast.VillageId = Village.VillageId "
                + " WHERE Partymast.R = 0 AND PartyMast.PartymastId = '" + partyMastID + "'";

            System.Data.DataSet mastDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();

            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                mastDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return mastDS;
        }

        /// <summary>
        /// Like getPlaceByPartyMastId, but it reads the Address rows with R = 0 of the party, so
        /// one row comes back per address that has a village.
        /// </summary>
        public System.Data.DataSet getAddressPlaceByPartyMastId(string partyMastID)
        {
            string cmdString = @" SELECT Address.VillageId,Village.PlaceName
            FROM Address " + Common.Settings.dbNoLockString +
                " INNER JOIN  Village " + Common.Settings.dbNoLockString + " ON Address.VillageId = Village.VillageId "
                + " WHERE Address.R = 0 AND Address.PartymastId = '" + partyMastID + "'";

            System.Data.DataSet mastDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();

            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                mastDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return mastDS;
        }

        /// <summary>
        /// Lists the members linked to a parent party: PartyMem rows whose PartyMastId is the
        /// parent are joined to PartyList on PartyChildId, and each child's number, member number
        /// and names are returned.
        /// </summary>
        public System.Data.DataSet getPartyNoAndNameValuelistByPartyMastID(string partyMastID)
        {
            string cmdString = "SELECT PartyList.PartyMastId,PartyList.PartyNo,PartyList.MemberNo, PartyList.Name, PartyList.Pname,PartyMem.PartyChildId "
                           + " FROM PartyList " + Common.Settings.dbNoLockString + " INNER JOIN "
                           + " PartyMem " + Common.Settings.dbNoLockString + " ON PartyList.PartyMastId = PartyMem.PartyChildId AND PartyMem.R = 0 " 
                           + " WHERE PartyMem.PartyMastId ='" + partyMastID + "'";
            System.Data.DataSet temppartyDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                temppartyDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return temppartyDS;
        }

        /// <summary>
        /// Reads ids, names and numbers for several parties at once. The list is placed inside
        /// IN('...'), so several ids must arrive already joined with "','"; for example the input
        /// A','B gives IN('A','B').
        /// </summary>
        public System.Data.DataSet getPartyNoList(string partyMastIDList)
        {
            string cmdString = "SELECT PartyMastId, Name, PartyNo FROM PartyList " + Common.Settings.dbNoLockString + " WHERE PartyMastId IN('" + partyMastIDList + "')";
            System.Data.DataSet temppartyDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                temppartyDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return temppartyDS;
        }

        /// <summary>
        /// Returns the PartyMastId of the most recently edited PartyMast row with r = 0 and type =
        /// 3 for the active PHID, or an empty string when there is none.
        /// </summary>
        public string getLastPartyMastID()
        {
            DataAccess.CompanyDB companyDB = new DataAccess.CompanyDB();
            // Ordering by edt descending with top 1 picks the latest edit; rows with the same edt
            // have no tie-breaker.
            string cmdString = "select top 1 partymastid from partymast where r = 0 and type = 3 and  phid  = '" + Common.Settings.companyInfo.ActivePHID + "' order by edt desc";
            object val;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                 val = dataBase.ExecuteScalar(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            // A missing row gives an empty string rather than null.
            return val == null ? string.Empty : val.ToString();
        }

        #endregion

        #region "For Forms"


        /// <summary>
        /// Returns the MemberNo of one party, with both a missing row and a NULL column mapped to
        /// an empty string.
        /// </summary>
        public string getMemberNo(string partyMastID)
        {
            string cmdString = "SELECT MemberNo FROM PartyMast " + Common.Settings.dbNoLockString + " WHERE PartyMastId = '" + partyMastID + "'";
            object val;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                val = dataBase.ExecuteScalar(DbConnection, System.Data.CommandType.Text, cmdString);
                
            }
            return ((val == null) || (val == DBNull.Value)) ? string.Empty : val.ToString();
        }
        /// <summary>
        /// Same as getMemberNo but for the MemId column.
        /// </summary>
        public string getMemId(string partyMastID)
        {
            string cmdString = "SELECT MemId FROM PartyMast " + Common.Settings.dbNoLockString + " WHERE PartyMastId = '" + partyMastID + "'";
            object val;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                val = dataBase.ExecuteScalar(DbConnection, System.Data.CommandType.Text, cmdString);
                
            }
            return ((val == null) || (val == DBNull.Value)) ? string.Empty : val.ToString();
        }

        /// <summary>
        /// Returns PartyLandALL rows with T = 0 that also match a caller-supplied condition, which
        /// is appended after AND and so must be a valid, non-empty SQL fragment.
        /// </summary>
        public System.Data.DataSet getPartyLandList(string filterCondiString)
        {
            string cmdString = "SELECT PartyLandALL.* FROM PartyLandALL " + Common.Settings.dbNoLockString + " WHERE PartyLandALL.T = 0  AND " + filterCondiString;

            System.Data.DataSet partyLandDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                partyLandDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return partyLandDS;
        }

        /// <summary>
        /// Returns the PartyLandID and SarveNo of each land row of one party with R = 0 and T = 0,
        /// the short form used to fill a picker.
        /// </summary>
        public System.Data.DataSet getPartyLand(string partyMastID)
        {
            string cmdString = "SELECT PartyLandID, SarveNo FROM PartyLand " + Common.Settings.dbNoLockString + " WHERE R = 0 AND T = 0  AND PartyMastId ='" + partyMastID + "'";
            System.Data.DataSet partyLandDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                partyLandDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return partyLandDS;
        }

        /// <summary>
        /// Returns the full detail columns of one land row, selected by PartyLandId with the same R
        /// and T filters.
        /// </summary>
        public System.Data.DataSet getPartyLandListByPartyLandId(string partyLandId)
        {
            string cmdString = "SELECT PartyLandID, SarveNo, Theerve, Remark, Extent, LandTypeId, VillageId, Amount,LndOwner,East,West,North,South,HouseNO,LandAmount,BldgAmount FROM PartyLand "
                + Common.Settings.dbNoLockString +
                  " WHERE R = 0 AND T = 0 AND PartyLandId ='" + partyLandId + "'";
            System.Data.DataSet partyLandDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                partyLandDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return partyLandDS;
        }
        
        /// <summary>
        /// Returns PartyMachineALL rows with T = 0 plus the caller's condition, appended after AND.
        /// </summary>
        public System.Data.DataSet getPartyMachine(string filterCondiString)
        {
            string cmdString = "SELECT PartyMachineALL.* FROM PartyMachineALL " + Common.Settings.dbNoLockString + " WHERE T = 0 AND " + filterCondiString;

            System.Data.DataSet partyMachineDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                partyMachineDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return partyMachineDS;
        }

        /// <summary>
        /// Returns PartyHouse rows with R = 0 and T = 0 plus the caller's condition.
        /// </summary>
        public System.Data.DataSet getPartyHouse(string filterCondiString)
        {
            string cmdString = "SELECT PartyHouse.* FROM PartyHouse " + Common.Settings.dbNoLockString + " WHERE R = 0 AND T = 0 AND " + filterCondiString;

            System.Data.DataSet partyHouseDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                partyHouseDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return partyHouseDS;
        }
        #endregion
        #region "For Bank"

        /// <summary>
        /// Returns OrgMast rows with R = 0 and t = 0 sorted by OrgName.
        /// </summary>
        public System.Data.DataSet getBankList()
        {
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            string cmdString = @"SELECT OrgMastId,OrgName,OrgCode FROM OrgMast " + Common.Settings.dbNoLockString 
                + " WHERE (R = 0)   and (t =0 ) order by Orgname";

            System.Data.DataSet partyBankDS;
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                partyBankDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return partyBankDS;
        }

        /// <summary>
        /// Returns the id, name and code of OrgbrMast rows with R = 0 and T = 0 matching the
        /// caller's condition, sorted by BrName; the caller usually narrows to one bank through the
        /// condition.
        /// </summary>
        public System.Data.DataSet getBankBranchListByCondi(string filterCondiString)
        {
            string cmdString = "SELECT OrgBrMastId,BrName,BrCode FROM OrgbrMast " + Common.Settings.dbNoLockString +
                               " WHERE OrgbrMast.R=0 AND OrgbrMast.T=0  AND " + filterCondiString + " ORDER BY BrName";

            System.Data.DataSet partyBankBranchDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                partyBankBranchDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return partyBankBranchDS;
        }
        #endregion
        #region "For Minor/Major"

        /// <summary>
        /// Returns the Minor value from PartyExtra for one party with R = 0 and T = 0, or 0 when no
        /// row matches or the value is NULL; any other value must parse as an int.
        /// </summary>
        public int isMinor(string partyMastID)
        {
            string cmdString = "SELECT Minor FROM PartyExtra " + Common.Settings.dbNoLockString + " WHERE PartyMastId = '" + partyMastID +
                               "' AND R = 0 AND T = 0 ";
            object objMinor;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                objMinor = dataBase.ExecuteScalar(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return (objMinor == null || objMinor == DBNull.Value) ? 0 : int.Parse(objMinor.ToString());

        }

        /// <summary>
        /// Returns the GnPartyMastId of one party from PartyExtra, or an empty string when no row
        /// matches or the column is NULL.
        /// </summary>
        public string getGuardianPartyMastId(string partyMastID)
        {
            string cmdString = "SELECT GnPartyMastId FROM PartyExtra " + Common.Settings.dbNoLockString + " WHERE PartyMastId = '" + partyMastID +
                               "' AND R = 0 AND T = 0 ";
            object val;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                val = dataBase.ExecuteScalar(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return ((val == null) || (val == DBNull.Value)) ? string.Empty : val.ToString();
        }

        /// <summary>
        /// Lists parties with their whole-year age at statusDt and their branch prefix and name
        /// from LocSec. The age is datediff in days divided by 365 with integer division: born
        /// 2000-01-01, statusDt 2018-01-01 gives 6575 days and 6575 / 365 = 18.
        /// </summary>
        public System.Data.DataSet getMinorPartyList(string filterCondi, string statusDt, string ordertString)
        {
            // statusDt is quoted into the text, so it must be a date string the server can read.
            string cmdString = "SELECT PartyAll.PartyMastId, PartyAll.PartyNo, PartyAll.Name,PartyAll.LocId, PartyAll.BirthDt,PartyAll.Minor , datediff(day,PartyAll.BIRTHDT ,'" + statusDt + "')/365  AS Age "
                + " ,  LocSec.brpfix,LocSec.Name AS BrName FROM PartyAll " + Common.Settings.dbNoLockString + " INNER JOIN LocSec " 
                + Common.Settings.dbNoLockString + " ON PartyAll.LocId = LocSec.LocSecId AND LocSec.R = 0 " 
                + " WHERE " + filterCondi + " ORDER BY " + ordertString;

            System.Data.DataSet partyDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                 partyDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return partyDS;
        }
        
        #endregion

        /// <summary>
        /// Returns the PartyMastID and PartyNo of parties matching a raw condition, ordered by
        /// PartyMast.Edt with the oldest edit first.
        /// </summary>
        public System.Data.DataSet getPartyByCondi(string strCondi)
        {
            string cmdString = "SELECT PartyMast.PartyMastID,PartyMast.PartyNo  from PartyMast " + Common.Settings.dbNoLockString
                + " INNER JOIN PartyExtra " + Common.Settings.dbNoLockString + " ON PartyMast.PartyMastID = PartyExtra.PartyMastID AND PartyMast.R=0 "
                + " WHERE " + strCondi + " Order By PartyMast.Edt ";

            System.Data.DataSet partyDS;

            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                partyDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return partyDS;
        }

        /// <summary>
        /// Returns one party's Name, or an empty string when there is no row; a NULL name also
        /// becomes empty, because DBNull.ToString() is empty.
        /// </summary>
        public string getPartyNameByPartyMastID(string partyMastID)
        {
            string selCmd = "SELECT Name FROM PartyMast " + Common.Settings.dbNoLockString +
                            " WHERE PartyMastId ='" + partyMastID + "'";
            object val;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                val = dataBase.ExecuteScalar(DbConnection, System.Data.CommandType.Text, selCmd);
            }

            return val == null ? string.Empty : val.ToString();
        }

        /// <summary>
        /// Lists parties with R = 0, T = 0, ExtPhoto = 0 and a non-empty ExtCode, oldest CDT first;
        /// once updateExtPhoto sets ExtPhoto to 1 for a party, that party no longer appears here.
        /// </summary>
        internal System.Data.DataSet getPartyMastListByExtPhoto()
        {
            string cmdText = "SELECT PartyMastId, ExtCode, LocID, MID, SecID, TNO, PartyNo, Name from PartyMast WHERE R=0 and T=0 and ExtPhoto=0 and ExtCode<>'' order by CDT";
            System.Data.DataSet ds;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                ds = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdText);
            }
            return ds;
        }

        /// <summary>
        /// Returns the DOBProofType of one party from PartyExtra rows with R = 0, defaulting to 0
        /// for no row or NULL.
        /// </summary>
        public int getDOBProofType(string partyMastID)
        {
            string cmdString = "SELECT DOBProofType FROM PartyExtra " + Common.Settings.dbNoLockString + " WHERE R=0 AND PartyMastId ='" + partyMastID + "'";
            object val;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                val = dataBase.ExecuteScalar(DbConnection, System.Data.CommandType.Text, cmdString);
            }

            return ((val == null) || (val == DBNull.Value)) ? 0 : int.Parse(val.ToString());
        }

        /// <summary>
        /// Returns the raw scalar without conversion: null when no row matches, DBNull.Value when
        /// BirthDt is NULL, otherwise the stored value, so the caller has to handle all three
        /// cases.
        /// </summary>
        public object getBirthDt(string partyMastID)
        {
            
            string cmdText = "SELECT BirthDt FROM PartyMast " + Common.Settings.dbNoLockString + " WHERE PartyMastId ='" + partyMastID + "'";
            object val;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                val = dataBase.ExecuteScalar(DbConnection, System.Data.CommandType.Text, cmdText);
            }

            return val;
        }

        /// <summary>
        /// Sets ExtPhoto to 1 on a party by reloading its whole PartyMast row, changing the row in
        /// memory and writing it back as a Modify with a head office mirror, all in one
        /// transaction.
        /// </summary>
        internal void updateExtPhoto(object partyMastID)
        {
            DataAccess.DataBase dataBase = new DataAccess.DataBase();

            // The row is loaded over a separate connection before the transaction starts, so the
            // write is based on the values as they were at that moment.
            System.Data.DataSet tempds = getPartyMastByPartyMastId(partyMastID.ToString());
             // The first table is renamed to PartyMast so the loop below and the head office
             // mirror can refer to it by that name.
             tempds.Tables[0].TableName = "PartyMast";
            // Every loaded row is marked, and the flag change is what makes the row count as
            // modified for the write.
            foreach (System.Data.DataRow partyMastRow in tempds.Tables["PartyMast"].Rows)
            {
                partyMastRow["ExtPhoto"] = 1;
            }

            System.Data.IDbTransaction tran = null;
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                tran = DbConnection.BeginTransaction(IsolationLevel.ReadCommitted);

                // Only the changed rows are written by updateDataSetDirect, and the mirror follows
                // on the same transaction.
                dataBase.updateDataSetDirect(tempds, EntryEnum.Modify, tran);
                dataBase.UpdateDataForHO(tempds, EntryEnum.Modify, tran, "PartyMast", "PartyMastID");

                tran.Commit();
            }
        }

        /// <summary>
        /// Returns one party's OrgTypeId as text; the scalar is converted without a null test, so
        /// the party must exist.
        /// </summary>
        public string getOrgTypeId(string partyMastID)
        {
            string cmdString = "SELECT OrgTypeId FROM PartyMast " + Common.Settings.dbNoLockString + " WHERE PartyMastId ='" + partyMastID + "'";
            object val;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                val = dataBase.ExecuteScalar(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            return val.ToString();
        }

        /// <summary>
        /// Returns the FORMTYPE of a TDSDocM row for a party, or 0 when none matches. Because AND
        /// binds tighter than OR, the test is (year dates match and formtype in 1 or 2) OR formtype
        /// = 3: a type 3 row matches whatever its year, while types 1 and 2 must have exactly these
        /// FYSdt and FYEdt.
        /// </summary>
        public int getCurFinFormType(string partymastid, string fysdt, string fyedt)
        {
            // Both dates are passed through CleanDate before being quoted into the text.
            fysdt = Common.Utility.CleanDate(fysdt);
            fyedt = Common.Utility.CleanDate(fyedt);

            string cmdString = "SELECT TOP 1 FORMTYPE FROM TDSDocM WHERE PARTYMASTID ='" + partymastid + "' AND R = 0 AND T = 0 AND ( (FYSdt ='" + fysdt + "' AND FYEdt = '" + fyedt + "' and formtype in(1,2) OR (FORMTYPE = 3)))";
            object val;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                val = dataBase.ExecuteScalar(DbConnection, System.Data.CommandType.Text, cmdString);
            }
            // Only a missing row maps to 0; any returned value is parsed as an int.
            return val == null ? 0 : int.Parse(val.ToString());
        }
        #region getPartyAddressListByCondi
        /// <param name="addCatergory">(#PA, #CA, All)</param>
        public System.Data.DataSet getPartyAddressListByCondi(string condiString, string orderString, string addCatergory)
        {
            string cmdString = Common.Settings.dbNoLockString;

            // "#PA" adds a filter on AddcategoryId to the caller's condition; "#CA" adds a join
            // condition instead; any other value, such as "All", adds neither, so every address
            // row of the party is returned.
            if (addCatergory == "#PA")
            {
                condiString += " AND AddressAll. AddcategoryId ='" + addCatergory + "'";
            }

            // The whole statement is assigned here, so the value given to cmdString before is
            // overwritten.
            cmdString=" SELECT PartyAll.Pfix , PartyAll.Vcno , PartyAll.Sfix , PartyAll.PartyNo,  PartyAll.sex, PartyAll.BirthDt, PartyAll.AreaName, PartyAll.Dt, PartyAll.AreaNameK, "
                + " PartyAll.VillageName,PartyAll.PlaceNameK,PartyAll.Talukname, PartyAll.TaluknameK,PartyAll.VillageName AS Placename, "
                + " PartyAll.DistrictName,PartyAll.DistrictNameK,PartyAll.StateName,PartyAll.StateNameK, PartyAll.CountryName, PartyAll.CountryNameK,PartyAll.MemberNo, PartyAll.MemId,PartyAll.R, "
                + " partyall.MobileNo,partyall.AadharIdNo,partyall.PanNo, AddressAll.Name, AddressAll.Pname,AddressAll.DoorNo, AddressAll.Add1, AddressAll.Add2, AddressAll.Add3,AddressAll.post, AddressAll.PinCode, "
                + " AddressAll.Prelation, AddressAll.salute, AddressAll.OrgSaluteId,AddressAll.OrgSaluteName,AddressAll.OrgSaluteNameK, "
                + " AddressK.saluteK, AddressK.NameK,AddressK.PnameK, AddressK.DoorNoK, AddressK.Add1K,  AddressK.Add3K, AddressK.PostK, AddressK.Add2K, "
                + " LTRIM(AddressK.saluteK)+LTRIM(AddressK.NameK) AS SALUTENAMEK "
                + " FROM PartyAll " + Common.Settings.dbNoLockString
                + " INNER JOIN  AddressAll " + Common.Settings.dbNoLockString + " ON PartyAll.PartyMastId = AddressAll.PartyMastId ";

            if (addCatergory == "#CA")
            {
                // Appended before the LEFT OUTER JOIN, this extends the inner join's ON clause,
                // keeping only the address whose category equals the party's ComAddressId.
                cmdString += " AND PartyAll.ComAddressId = AddressAll.AddCategoryId ";
            }

            // The left join keeps parties that have no AddressK row with R = 0 in the configured
            // language; for them every K column, including SALUTENAMEK, comes back NULL.
            cmdString += " LEFT OUTER JOIN AddressK " + Common.Settings.dbNoLockString
                + " ON AddressAll.AddressId = AddressK.AddressId AND "
                + " AddressK.R = 0 AND AddressK.Lang ='" + Common.Settings.generalSetting.lang.Trim() + "'"
                + " WHERE " + condiString + " ORDER BY " + orderString;

            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            // The connection is opened outside a using block and disposed in the finally below,
            // which releases it even when the query throws.
            System.Data.IDbConnection sqlConnection = dataBase.GetConnection();
            System.Data.DataSet tempDS;
            try
            {
                 tempDS = dataBase.ExecuteDataset(sqlConnection, System.Data.CommandType.Text, cmdString);
            }
            finally
            {
                if (sqlConnection != null)
                    sqlConnection.Dispose();
            }
            return tempDS; 
        }
        #endregion
        /// <summary>
        /// Returns every PartyMast column of one party by id; updateExtPhoto and
        /// updatePartyRefancefromOldtoNew use it as a source row.
        /// </summary>
        public System.Data.DataSet getPartyMastByPartyMastId(string strPartyMastId)
        {
            string selCmd=" SELECT PartyMast.* FROM PartyMast "+ Common.Settings.dbNoLockString+" WHERE PartyMastID = '"+ strPartyMastId+"'";
            System.Data.DataSet returnDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using(System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                returnDS= dataBase.ExecuteDataset(DbConnection,System.Data.CommandType.Text , selCmd);
            }

            return returnDS;
        }

        /// <summary>
        /// Returns every PartyExtra column of one party by id.
        /// </summary>
        public System.Data.DataSet getPartyExtraByPartyMastId(string strPartyMastId)
        {
            string selCmd=" SELECT PartyExtra.* FROM PartyExtra "+ Common.Settings.dbNoLockString +" WHERE PartyMastID = '"+ strPartyMastId+"'";
            System.Data.DataSet returnDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using(System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                returnDS= dataBase.ExecuteDataset(DbConnection,System.Data.CommandType.Text , selCmd);
            }

            return returnDS;
        }

        /// <summary>
        /// Returns PartyExtra rows still flagged MINOR = 1 whose age at statusDate, in whole
        /// 365-day years, is at least int_majorAge. With int_majorAge 18, birth 2000-01-01 and
        /// statusDate 2018-01-01, 6575 / 365 = 18, so the row is included.
        /// </summary>
        public System.Data.DataSet getPartyExtraMinorToMejorRowsByDt(string statusDate, int int_majorAge, string locID)
        {
            string selCmd="Select PARTYEXTRA.* FROM PARTYMAST " 
                +" INNER JOIN PARTYEXTRA ON PARTYMAST.PARTYMASTID = PARTYEXTRA.PARTYMASTID "
                +" WHERE datediff(day,PartyMast.BIRTHDT ,'" + statusDate +"')/365 > = " + int_majorAge + " AND PARTYEXTRA.MINOR = 1";

            // A null, empty or "#ALL" locID leaves the query covering every location; any other
            // value limits it to that PARTYMAST.LOCID.
            if (!string.IsNullOrEmpty(locID) && locID!="#ALL")
            {
                selCmd = selCmd + " AND PARTYMAST.LOCID = '" + locID + "'";
            }

            System.Data.DataSet returnDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using(System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                returnDS= dataBase.ExecuteDataset(DbConnection,System.Data.CommandType.Text , selCmd);
            }

            return returnDS;
        }

        //update party refarence from old to new
        public bool updatePartyRefancefromOldtoNew(string stroldPartyMastID, string strNewPartyMastId, bool isupdteTDSParty, bool isUPdateForm15GH)
        {
            // Merges an old party into a new one in a single transaction. It copies the new
            // party's names onto account rows still pointing at the old id, repoints references in
            // many tables from old to new, fills columns that are blank on the new party with the
            // old party's values, sets t = 1 on the old party and moves photos the new party
            // lacks. It returns true after the commit; there is no catch, so any failure
            // propagates before the commit.
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            // Each statement in this group rewrites PartyMastID from the old id to the new one in
            // its own table and stamps edt with getdate().
            string strAcMast1 = @"Update AcMast  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strAcMastK = @"Update AcmastK  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strAcMem = @"Update AcMem  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strYashMem = @"Update YashMem  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strAppUser = @"Update AppUser  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strNcpDet = @"Update NcpDet  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strSalAllowAc = @"Update SalAllowAc  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strSalDeductAc = @"Update SalDeductAc  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strInsuMem = @"Update InsuMem  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strNominee = @"Update Nominee  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strSurity = @"Update Surity  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strLnVerifyMast = @"Update LnVerifyMast  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strPayOrgEmp = @"Update PayOrgEmp  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strPayOrgMast = @"Update PayOrgMast  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strPayOrgMastK = @"Update PayOrgMastK  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strVoAssetExtra = @"Update VoAssetExtra  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strVoSalDet = @"Update VoSalDet  Set PartyMastID ='" + strNewPartyMastId + "',edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            // These two also carry references held under other column names: guardians in
            // PartyExtra.GnPartyMastId and linked parties in PartyMast.PriPartyMastId.
            string strPartyExtra = @"Update PartyExtra set GnPartyMastId ='" + strNewPartyMastId + "',edt= getdate() WHERE GnPartyMastId= '" + stroldPartyMastID + "'";
            string strPartyMast = @"Update PartyMast set PriPartyMastId ='" + strNewPartyMastId + "',edt= getdate() WHERE PriPartyMastId= '" + stroldPartyMastID + "'";
            // Sets t = 1 on the old PartyMast row; it runs once after the reference updates and
            // again near the end.
            string strPartyMast2 = "Update PartyMast  Set t = 1,edt= getdate() WHERE PartyMastID= '" + stroldPartyMastID + "'";
            string strVotDsDet = null;
            string strVoucher = null;
            // The TDS statements are built only when isupdteTDSParty is true, and are run under
            // the same test, so null text is never executed.
            if (isupdteTDSParty)
            {
                // Only votdsdet rows whose Billmast has r = 0 and T = 0 and a date within the
                // current location year from yearStartDt to yearEndDt are moved to the new party.
                strVotDsDet = @"Update votdsdet  set votdsdet.partymastid ='" + strNewPartyMastId + "',edt = getdate()  FROM Billmast INNER JOIN votdsdet  ON BILLMAST.BILLMASTID = VOTDSDET.BILLMASTID  where billmast.r =0 AND BILLMAST.T=0 AND VOTDSDET.PARTYMASTID ='" + stroldPartyMastID + "' AND Billmast.Dt >='" + Common.Settings.locationInfo.yearStartDt + "' AND Billmast.Dt <='" + Common.Settings.locationInfo.yearEndDt + "'";
                // Voucher rows move only when AcmastId is '#TD', R = 0 and the date lies within
                // the same year range; here the party id is held in MandimastId.
                strVoucher = @"Update Voucher set mandimastid ='" + strNewPartyMastId + "',edt = getdate()  WHERE AcmastId ='#TD' AND Voucher.R = 0 AND MandimastId ='" + stroldPartyMastID + "' AND Dt >='" + Common.Settings.locationInfo.yearStartDt + "' AND Dt <='" + Common.Settings.locationInfo.yearEndDt + "'";
            }

            string strForm15GH = null;
            if (isUPdateForm15GH)
            {
                // Only TDSDOCM rows with r = 0 and T = 0 whose fiscal period lies wholly within
                // the current year range are moved.
                strForm15GH = @"Update TDSDOCM  set TDSDOCM.partymastid ='" + strNewPartyMastId + "',edt = getdate()  where TDSDOCM.r =0 AND TDSDOCM.T=0 AND TDSDOCM.PARTYMASTID ='" + stroldPartyMastID + "' AND TDSDOCM.fysDt >='" + Common.Settings.locationInfo.yearStartDt + "' AND TDSDOCM.fyeDt <='" + Common.Settings.locationInfo.yearEndDt + "'";
            }

            DataAccess.PartyDB partyDB = new DataAccess.PartyDB();
            // The new party's shared fields supply the names copied onto accounts; the row is
            // indexed directly, so the new party must return at least one row.
            System.Data.DataSet partyds = partyDB.getPartySharedFieldList(strNewPartyMastId);
            System.Data.DataRow partyRow = partyds.Tables[0].Rows[0];
            // Both name updates match on the old id, so they must run before strAcMast1 and
            // strAcMastK repoint those rows; after the repoint, WHERE PartyMastID = @old would
            // match nothing.
            string strUpdateAcMast = @"Update Acmast  Set salute = @salute,edt= getdate(),name = @name,prelation = @prelation,Pname = @pname WHERE PartyMastID= @old";
            string strUpdateAcMastK = @"Update Acmastk  Set SaluteK = @saluteK,edt= getdate(),NameK = @nameK,PNameK = @pnameK WHERE PartyMastID= @old";

            PartyMastDB partyMast = new PartyMastDB();
            // The old party's row is read before the transaction starts and is the source for
            // every blank-filling update below.
            System.Data.DataSet partyMastDS1 = partyMast.getPartyMastByPartyMastId(stroldPartyMastID);
            System.Data.DataRow partyMastRow1 = partyMastDS1.Tables[0].Rows[0];


            System.Data.DataSet partyMastDS2 = partyMast.getPartyMastByPartyMastId(strNewPartyMastId);
            // The new party's PartyNo and cleaned Name are stamped on any photo rows that get
            // moved.
            string partyNo = partyMastDS2.Tables[0].Rows[0]["PartyNo"].ToString();
            string name = Common.Utility.CleanString(partyMastDS2.Tables[0].Rows[0]["Name"].ToString());

            string str = null;
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                // Every statement below runs on this transaction and is committed together at the
                // end.
                System.Data.IDbTransaction tran = DbConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                // The old-id accounts take the new party's salute, name, relation and parent name
                // before they are repointed.
                dataBase.ExecuteNonQuery(tran, strUpdateAcMast, "@salute", partyRow["salute"].ToString(), "@name", partyRow["name"].ToString(),
                    "@prelation", partyRow["prelation"].ToString(), "@pname", partyRow["pname"].ToString(), "@old", stroldPartyMastID);
                dataBase.ExecuteNonQuery(tran, strUpdateAcMastK, "@saluteK", partyRow["SaluteK"].ToString(), "@nameK", partyRow["NameK"].ToString(),
                    "@pnameK", partyRow["PNameK"].ToString(), "@old", stroldPartyMastID);

                // From here the old id is replaced in each table; afterwards the old id remains
                // only on its own PartyMast and PartyExtra rows.
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strAcMast1);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strAcMastK);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strAcMem);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strYashMem);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strAppUser);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strNcpDet);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strSalAllowAc);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strSalDeductAc);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strInsuMem);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strNominee);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strSurity);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strLnVerifyMast);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strPayOrgEmp);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strPayOrgMast);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strPayOrgMastK);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strVoAssetExtra);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strVoSalDet);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strPartyExtra);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strPartyMast);
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strPartyMast2);

                // Runs only the two TDS statements built above under the same flag.
                if (isupdteTDSParty)
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strVotDsDet);
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strVoucher);

                    
                }

                if (isUPdateForm15GH)
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strForm15GH);

                }

                // Each of these updates copies an old value only where the new party has none, so
                // values already on the new party always win. CasteId, CategoryId and BirthDt test
                // only for NULL.
                if (!partyMastRow1.IsNull("CasteId"))
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET CasteId ='" + partyMastRow1["CasteId"] + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND CasteId IS NULL");
                }

                if (!partyMastRow1.IsNull("CategoryId"))
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET CategoryId ='" + partyMastRow1["CategoryId"] + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND CategoryId IS NULL");
                }
                if (!partyMastRow1.IsNull("BirthDt"))
                {
                    // The date is passed through CleanDate before being quoted, and the new
                    // BirthDt is set only when it is NULL.
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET BirthDt ='" + Common.Utility.CleanDate(partyMastRow1["BirthDt"].ToString()) + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND BirthDt IS NULL");
                }
                // Text columns need a non-null, non-empty old value and fill the new column when
                // it is NULL or ''. For example, a new DoorNo of '' takes the old '12', while a
                // new '7' stays '7'. These go through parameters; Pname, Add1, Add2, Add3 and post
                // are quoted after CleanString instead.
                if (!partyMastRow1.IsNull("MobileNo") && partyMastRow1["MobileNo"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYMAST SET MobileNo = @value WHERE PARTYMASTID = @new AND (MobileNo IS NULL or MobileNo ='')", "@value", partyMastRow1["MobileNo"].ToString(), "@new", strNewPartyMastId);
                }
                if (!partyMastRow1.IsNull("Email") && partyMastRow1["Email"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYMAST SET Email = @value WHERE PARTYMASTID = @new AND (Email IS NULL or Email ='')", "@value", partyMastRow1["Email"].ToString(), "@new", strNewPartyMastId);
                }
                if (!partyMastRow1.IsNull("ResPhoneCode") && partyMastRow1["ResPhoneCode"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYMAST SET ResPhoneCode = @value WHERE PARTYMASTID = @new AND (ResPhoneCode IS NULL or ResPhoneCode ='')", "@value", partyMastRow1["ResPhoneCode"].ToString(), "@new", strNewPartyMastId);
                }
                if (!partyMastRow1.IsNull("ResPhoneNo") && partyMastRow1["ResPhoneNo"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYMAST SET ResPhoneNo = @value WHERE PARTYMASTID = @new AND (ResPhoneNo IS NULL or ResPhoneNo ='')", "@value", partyMastRow1["ResPhoneNo"].ToString(), "@new", strNewPartyMastId);
                }
                if (!partyMastRow1.IsNull("OfficePhoneCode") && partyMastRow1["OfficePhoneCode"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYMAST SET OfficePhoneCode = @value WHERE PARTYMASTID = @new AND (OfficePhoneCode IS NULL or OfficePhoneCode ='')", "@value", partyMastRow1["OfficePhoneCode"].ToString(), "@new", strNewPartyMastId);
                }
                if (!partyMastRow1.IsNull("OfficePhoneNo") && partyMastRow1["OfficePhoneNo"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYMAST SET OfficePhoneNo = @value WHERE PARTYMASTID = @new AND (OfficePhoneNo IS NULL or OfficePhoneNo ='')", "@value", partyMastRow1["OfficePhoneNo"].ToString(), "@new", strNewPartyMastId);
                }
                if (!partyMastRow1.IsNull("Pname") && partyMastRow1["Pname"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET Pname ='" + Common.Utility.CleanString(partyMastRow1["Pname"].ToString()) + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND (Pname IS NULL or Pname ='')");
                }
                if (!partyMastRow1.IsNull("DoorNo") && partyMastRow1["DoorNo"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYMAST SET DoorNo = @value WHERE PARTYMASTID = @new AND (DoorNo IS NULL or DoorNo ='')", "@value", partyMastRow1["DoorNo"].ToString(), "@new", strNewPartyMastId);
                }
                if (!partyMastRow1.IsNull("Add1") && partyMastRow1["Add1"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET Add1 ='" + Common.Utility.CleanString(partyMastRow1["Add1"].ToString()) + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND (Add1 IS NULL or Add1 ='')");
                }
                if (!partyMastRow1.IsNull("Add2") && partyMastRow1["Add2"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET Add2 ='" + Common.Utility.CleanString(partyMastRow1["Add2"].ToString()) + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND (Add2 IS NULL or Add2 ='')");
                }
                if (!partyMastRow1.IsNull("Add3") && partyMastRow1["Add3"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET Add3 ='" + Common.Utility.CleanString(partyMastRow1["Add3"].ToString()) + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND (Add3 IS NULL or Add3 ='')");
                }
                if (!partyMastRow1.IsNull("post") && partyMastRow1["post"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET post ='" + Common.Utility.CleanString(partyMastRow1["post"].ToString()) + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND (post IS NULL or post ='')");
                }
                if (!partyMastRow1.IsNull("PinCode") && partyMastRow1["PinCode"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYMAST SET PinCode = @value WHERE PARTYMASTID = @new AND (PinCode IS NULL or PinCode ='')", "@value", partyMastRow1["PinCode"].ToString(), "@new", strNewPartyMastId);
                }
                // Id columns are tested only for NULL on the old row, but the new row is filled
                // when its value is NULL or ''.
                if (!partyMastRow1.IsNull("VillageId"))
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET VillageId ='" + partyMastRow1["VillageId"] + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND (VillageId IS NULL or VillageId ='')");
                }
                if (!partyMastRow1.IsNull("AreaId"))
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET AreaId ='" + partyMastRow1["AreaId"] + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND (AreaId IS NULL or AreaId ='')");
                }
                if (!partyMastRow1.IsNull("OccupationId"))
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET OccupationId ='" + partyMastRow1["OccupationId"] + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND (OccupationId IS NULL or OccupationId ='')");
                }
                if (!partyMastRow1.IsNull("DesignationId"))
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET DesignationId ='" + partyMastRow1["DesignationId"] + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND (DesignationId IS NULL or DesignationId ='')");
                }
                if (!partyMastRow1.IsNull("Prelation") && partyMastRow1["Prelation"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYMAST SET Prelation = @value WHERE PARTYMASTID = @new AND (Prelation IS NULL or Prelation ='')", "@value", partyMastRow1["Prelation"].ToString(), "@new", strNewPartyMastId);
                }
                if (!partyMastRow1.IsNull("salute") && partyMastRow1["salute"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYMAST SET salute = @value WHERE PARTYMASTID = @new AND (salute IS NULL or salute ='')", "@value", partyMastRow1["salute"].ToString(), "@new", strNewPartyMastId);
                }
                if (!partyMastRow1.IsNull("sex") && partyMastRow1["sex"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYMAST SET sex = @value WHERE PARTYMASTID = @new AND (sex IS NULL or sex ='')", "@value", partyMastRow1["sex"].ToString(), "@new", strNewPartyMastId);
                }
                if (!partyMastRow1.IsNull("FaxNo") && partyMastRow1["FaxNo"].ToString() != "")
                {
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYMAST SET FaxNo = @value WHERE PARTYMASTID = @new AND (FaxNo IS NULL or FaxNo ='')", "@value", partyMastRow1["FaxNo"].ToString(), "@new", strNewPartyMastId);
                }
                if (!partyMastRow1.IsNull("PinMastId"))
                {
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYMAST SET PinMastId ='" + partyMastRow1["PinMastId"] + "' WHERE PARTYMASTID ='" + strNewPartyMastId + "' AND (PinMastId IS NULL or PinMastId ='')");
                }

                //PARTYMAST PANNO
                string strPartyMastCond1 = "SELECT PANNO FROM PARTYMAST " + Common.Settings.dbNoLockString + " WHERE PartyMastId ='" + stroldPartyMastID + "'";
                // Read inside the transaction from the old row; an old PANNO that is NULL or ''
                // becomes an empty string.
                System.Data.DataSet ds = dataBase.ExecuteDataset(tran, System.Data.CommandType.Text, strPartyMastCond1);
                string strPartyMastval = (ds.Tables[0].Rows[0].IsNull("PanNO") || ds.Tables[0].Rows[0]["PANNO"].ToString() == string.Empty) ? string.Empty : ds.Tables[0].Rows[0]["PanNo"].ToString();
                // When the old PAN is empty this still runs, so a NULL PANNO on the new party
                // becomes '' while a PAN already present is kept.
                dataBase.ExecuteNonQuery(tran, "UPDATE PartyMast SET PANNO = @value WHERE (Partymast.PANNO IS NULL OR Partymast.PANNO ='') AND PARTYMAST.PARTYMASTID = @new", "@value", strPartyMastval, "@new", strNewPartyMastId);



                // The five PartyExtra text columns get the same read-then-fill treatment as PANNO,
                // one column per pass.
                string[] partyExtraCols = new string[] {"RATIONCRDNO","VoterIdNo","PassportNo","DLNO","AadharIdNo"};
                string strPartyExtracolvalue;

                for (int i = 0; i < 5; i++)
                {
                    // The switch maps pass i to partyExtraCols[i], so adding a column means
                    // lengthening the array and extending both the loop bound and the cases.
                    switch (i)
                    {
                        case 0:
                            str = partyExtraCols[0];
                            break;
                        case 1:
                            str = partyExtraCols[1];
                            break;
                        case 2:
                            str = partyExtraCols[2];
                            break;
                        case 3:
                            str = partyExtraCols[3];
                            break;
                        case 4:
                            str = partyExtraCols[4];
                            break;
                        default:
                            break;
                    }

                    string strPartyExtraCond = "SELECT " + str + " FROM PARTYEXTRA " + Common.Settings.dbNoLockString + " WHERE PartyMastId ='" + stroldPartyMastID + "'";
                    // Rows[0] is read directly, so the old party must have a PartyExtra row or the
                    // merge throws before the commit.
                    ds = dataBase.ExecuteDataset(tran, System.Data.CommandType.Text, strPartyExtraCond);
                    strPartyExtracolvalue = (ds.Tables[0].Rows[0].IsNull(str) || ds.Tables[0].Rows[0][str].ToString() == string.Empty) ? string.Empty : ds.Tables[0].Rows[0][str].ToString();
                    // An empty old value is written as '' and only over a new column that is NULL
                    // or ''.
                    dataBase.ExecuteNonQuery(tran, "UPDATE PARTYEXTRA SET " + str + " = @value WHERE (PARTYEXTRA." + str + " IS NULL OR PARTYEXTRA." + str + " ='') AND PARTYEXTRA.PARTYMASTID = @new", "@value", strPartyExtracolvalue, "@new", strNewPartyMastId);
                }
                int intVal1 = 0;
                // The two numeric columns treat 0 as empty: the old value, or 0 when NULL, is
                // written only where the new column is NULL or 0. For example, an old addprooftype
                // of 2 replaces a new 0, but a new 3 is kept.
                for (int i = 0; i < 2; i++)
                {
                    switch (i)
                    {
                        case 0:
                            str = "addprooftype";
                            break;
                        case 1:
                            str = "RationCrdType";
                            break;
                        default:
                            break;
                    }

                    string strPartyExtraCond = "SELECT " + str + " FROM PARTYEXTRA " + Common.Settings.dbNoLockString + " WHERE PartyMastId ='" + stroldPartyMastID + "'";
                    ds = dataBase.ExecuteDataset(tran, System.Data.CommandType.Text, strPartyExtraCond);
                    // A non-null old value must parse as an int.
                    intVal1 = (!ds.Tables[0].Rows[0].IsNull(str)) ? int.Parse(ds.Tables[0].Rows[0][str].ToString()) : 0;
                    dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, "UPDATE PARTYEXTRA SET " + str + " =" + intVal1 + " WHERE (PARTYEXTRA." + str + " IS NULL OR PARTYEXTRA." + str + " =0) AND PARTYEXTRA.PARTYMASTID ='" + strNewPartyMastId + "'");
                }

                // Runs the t = 1 update on the old party a second time, after all the copying is
                // done.
                dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, strPartyMast2);

                //update document table
                PhotoMastDB photoDB = new PhotoMastDB();
                // A photo with image code "P" moves from old to new only when the new party has
                // none with that code; if it already has one, the old photo stays where it is.
                string photoMastId = photoDB.getPhotoMastID(strNewPartyMastId, "P");
                string str1 = null;
                string str2 = null;
                if (photoMastId == null || photoMastId == string.Empty)
                {
                    str1 = "UPDATE PHOTOMAST SET PartymastId = '" + strNewPartyMastId + "', PartyNO ='" + partyNo + "',Name ='" + name + "' WHERE PartyMastId ='" + stroldPartyMastID + "' AND ImageCode ='P'";
                }


                // The same test for image code "S".
                photoMastId = photoDB.getPhotoMastID(strNewPartyMastId, "S");
                if (photoMastId == null || photoMastId == string.Empty)
                {
                    str2 = "UPDATE PHOTOMAST SET PartymastId = '" + strNewPartyMastId + "', PartyNO ='" + partyNo + "',Name ='" + name + "' WHERE PartyMastId ='" + stroldPartyMastID + "' AND ImageCode ='S'";
                }
                if (str1 != null || str2 != null)
                {
                    // When IsPDataInSameDB is 0 the photos live in a separate database named after
                    // the current one with "_P" appended, so the connection is switched there
                    // first. This comes after every other statement because later commands run in
                    // the switched database.
                    if (Common.Settings.softwareInfo.IsPDataInSameDB == 0)
                    {
                        DbConnection.ChangeDatabase(DbConnection.Database + "_P");
                    }
                    if (str1 !=null)
                    {
                        dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, str1);
                    }
                    if (str2 !=null)
                    {
                        dataBase.ExecuteNonQuery(tran, System.Data.CommandType.Text, str2);
                    }
                }
                // The single commit covers every update above, including the photo moves.
                tran.Commit();
            }

            return true;
        }

        /// <summary>
        /// Returns the PartyMast fields used for TDS handling (number, name, org type, PAN, primary
        /// party id and birth date) for one party.
        /// </summary>
        public System.Data.DataSet getPartyTDSProperty(string partymastid)
        {
            string cmdstr="select PartyNo,Name, OrgTypeId,PanNo,pripartymastid,BirthDt from PartyMast "+Common.Settings.dbNoLockString+ " WHERE Partymastid ='" + partymastid + "'";
            System.Data.DataSet returnDS;
            DataAccess.DataBase dataBase=new DataAccess.DataBase();
            using(System.Data.IDbConnection Dbconnection=dataBase.GetConnection())
            {
                 returnDS=dataBase.ExecuteDataset(Dbconnection,System.Data.CommandType.Text,cmdstr);
            }
            return returnDS;
        }

        

        /// <summary>
        /// Returns AgeOnOpDt from PartyExtra for one party, defaulting to 0 for no row or NULL.
        /// </summary>
        public int getAgeOnOpDt(string partymastid)
        {
            string cmdstr="select AgeOnOpDt from PartyExtra "+Common.Settings.dbNoLockString+ " WHERE Partymastid ='"+partymastid+"'";
            object ob;
            DataAccess.DataBase dataBase=new DataAccess.DataBase();
            using(System.Data.IDbConnection Dbconnection=dataBase.GetConnection())
            {
                ob=dataBase.ExecuteScalar(Dbconnection,System.Data.CommandType.Text,cmdstr);
            }
            return (ob==null || ob==DBNull.Value) ? 0 : int.Parse(ob.ToString());
        }


        /// <summary>
        /// Lists active account holders with incomplete records: distinct PARTYALL rows that match
        /// the caller's condition, own at least one ACMAST row with IsClosed = 0 under one of the
        /// listed ACPARENTID values, and have either AddProofType = 0 or no photo image. When photo
        /// data sits in a separate database, every table is qualified with its database name.
        /// </summary>
        public System.Data.DataSet getKYCpartyListByCondi(string condistring, string orderString)
        {
            DataAccess.DataBase dataBase = new DataAccess.DataBase();

            string partyTab = "PARTYALL";
            string photoTab = "PHOTOMAST";
            string acmastTab = "ACMAST";

            // Any non-zero IsPDataInSameDB means the photo table is in the same database, so the
            // plain table names are used.
            bool isSameDB = (Common.Settings.softwareInfo.IsPDataInSameDB != 0);
            if (!isSameDB)
            {
                string DBName = dataBase.getDataBaseName();
                // For example, with database name Main and dbFuncPfix "dbo." the names become
                // Main.dbo.PARTYALL, Main_P.dbo.PHOTOMAST and Main.dbo.ACMAST.
                partyTab = DBName + "." + Common.Settings.dbFuncPfix + "PARTYALL";
                photoTab = DBName + "_P." + Common.Settings.dbFuncPfix + "PHOTOMAST";
                acmastTab = DBName + "." + Common.Settings.dbFuncPfix + "ACMAST";

                // String.Replace is case-sensitive, so only references written in upper case as
                // PARTYALL in the caller's condition and order are qualified.
                condistring = condistring.Replace("PARTYALL", partyTab);
                orderString = orderString.Replace("PARTYALL", partyTab);
            }

            // The left join returns a NULL ImageData for parties without a photo row, which is how
            // "no photo" is detected; DISTINCT folds the extra rows produced when a party has
            // several photo rows.
            string cmdString = @"SELECT DISTINCT " + partyTab + ".* FROM " + partyTab + " LEFT OUTER JOIN "
                                + photoTab + " ON " + partyTab + ".Partymastid = " + photoTab + ".Partymastid "
                                + " WHERE " + condistring + " AND " + partyTab + ".Partymastid in("
                                + "SELECT " + acmastTab + ".Partymastid FROM " + acmastTab + " WHERE " + acmastTab + ".IsClosed = 0 AND "
                                + acmastTab + ".ACPARENTID IN('45','6','49')) AND  ("
                                + partyTab + ".AddProofType = 0 OR " + photoTab + ".ImageData IS NULL) ORDER BY " + orderString;

            System.Data.DataSet partyDS;

            using(System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                partyDS = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }

            return partyDS;
        }

        /// <summary>
        /// Returns every Address column of one party's rows with r = 0 and t = 0.
        /// </summary>
        public System.Data.DataSet getAddressListByPartyMastID(string partymastid)
        {
            string cmdString = "select * from Address " + Common.Settings.dbNoLockString + " WHERE  r =0 and t = 0 and Partymastid ='" + partymastid + "'";
            System.Data.DataSet ds;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                ds = dataBase.ExecuteDataset(DbConnection, System.Data.CommandType.Text, cmdString);
            }

            return ds;
        }

        /// <summary>
        /// Returns the VcNo of one party from PartyAll rows with R = 0, or an empty string when
        /// there is no row.
        /// </summary>
        public string getPartyVcNoByPartyMastID(string partyMastId)
        {
            string cmdstr = "select VcNo from PartyAll where R = 0 and PartyMastId='" + partyMastId + "'";
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            object val;
            using (System.Data.IDbConnection DbConnection = dataBase.GetConnection())
            {
                 val = dataBase.ExecuteScalar(DbConnection, System.Data.CommandType.Text, cmdstr);
            }

            return val == null ? string.Empty : val.ToString();
        }

        /// <summary>
        /// Runs a complete query supplied by the caller and returns its result; no text is added to
        /// or checked in the command.
        /// </summary>
        public System.Data.DataSet getKYCCheckDataList(string cmdString)
        {
            System.Data.DataSet tempDS;
            DataAccess.DataBase dataBase = new DataAccess.DataBase();
            // The connection is released as soon as the DataSet has been filled.
            using (System.Data.IDbConnection sqlConnection = dataBase.GetConnection())
            {
                tempDS = dataBase.ExecuteDataset(sqlConnection, System.Data.CommandType.Text, cmdString);
            }
            return tempDS;
        }
         
    }
}
