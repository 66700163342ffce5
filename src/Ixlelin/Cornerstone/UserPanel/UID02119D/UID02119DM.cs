/*
 * Business logic for maintaining BPNRTBM rows keyed by BPN_CODE. It checks access rights,
 * validates and fills related codes, and then reads, pages through, inserts, updates or deletes a
 * row through the shared Trans. Initialize must run first, because it copies Trans, ZZLiveBlock
 * and ZZLOGON_ID from the base class onto the helper objects the other methods use. Each public
 * operation takes a UID02119DE, records problems in its Exceptions list instead of throwing, and
 * returns that same object. Related-table lookups reuse the objRetrieveEntity, objCondition and
 * objEntityContainer fields, and set _DataPermission.TABLE_NAME before filtering, so that helper's
 * table changes from call to call.
 */
using System;
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework ;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Derives from BLogic, whose Trans, ZZLiveBlock and ZZLOGON_ID members are read throughout but
    /// never assigned in this class.
    /// </summary>
    public class UID02119DM : BLogic
    {
        /// <summary>
        /// Tag passed as the first argument of every ZZTrace.Debug call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02119DM";
        private const string IXLELIN_EDITION = "MIN";
        
        /// <summary>
        /// Scratch query shared by the related-table lookups, Update and Delete; each use builds a
        /// new CriteriaRetrieve over the previous one, so nothing in it is meant to outlive one
        /// lookup.
        /// </summary>
        private Dot.StreamObject.CriteriaRetrieve objRetrieveEntity;
        /// <summary>
        /// Result of the latest objRetrieveEntity query; only element 0 is ever read, and only
        /// after a Count check.
        /// </summary>
        private List<EntityObject> objEntityContainer;
        /// <summary>
        /// Condition of whichever query is being built; in Retrieves it first holds the BPNRTBM
        /// filter and is then replaced by the currency filter, which is harmless only because the
        /// main read has already run.
        /// </summary>
        private Condition objCondition;

        /// <summary>
        /// Per-field default source used by Default; configured in the constructor and in
        /// Initialize.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        
        /// <summary>
        /// Adds row-level access filters to query conditions and, after DataAccessRight, exposes
        /// ACCESS_AUTH values copied onto new rows; its TABLE_NAME must name the table being
        /// queried, so each lookup sets it first.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Answers whether ZZLOGON_ID holds the ACCESS, ADDNEW, UPDATE or DELETE right on
        /// UID02119D; every public operation except Verify, Default and UserDefine checks it before
        /// doing anything else.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Read only in Retrieves, for the ZZOrderByAsc paging direction.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting();
        /// <summary>
        /// Turns the row's ZADD_DATE and ZCHG_DATE into the UZADD_DATE and UZCHG_DATE strings
        /// returned to the caller.
        /// </summary>
        private XConvert _Convert = new XConvert();

        public UID02119DM()
        {
            // Given to objDefault at construction, before Initialize fills in the rest of its
            // state.
            objDefault.UID_CODE = "UID02119D";
        }
        /// <summary>
        /// Wires the base-class transaction, live block and logon id into the helpers; call it
        /// after those base members are set and before any other method. DataAccessRight runs here
        /// for BPNRTBM, and AddNew runs it again because later lookups move TABLE_NAME to other
        /// tables.
        /// </summary>
        public void Initialize()
        {
          
            objDefault.ZZLiveBlock = ZZLiveBlock;
            objDefault.Trans = Trans;
            objDefault.ZZLOGON_ID = ZZLOGON_ID;
            
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;
            
            _DataPermission.ZZLiveBlock = ZZLiveBlock;
            _DataPermission.Trans = Trans;
            // Main table of this panel; Verify, Default and the currency refreshes overwrite this
            // value later.
            _DataPermission.TABLE_NAME = "BPNRTBM";
            _DataPermission.ZZLOGON_ID = ZZLOGON_ID;
            _DataPermission.DataAccessRight();
            
            _DocsPermission.ZZLiveBlock = ZZLiveBlock;
            _DocsPermission.Trans = Trans;
            
            _Setting.ZZLOGON_ID = ZZLOGON_ID;
            _Setting.Trans = Trans;
            
        }
        /// <summary>
        /// Checks each non-empty related code (BPN_TERM, SVIA_CODE, CCY_CODE, FORW_CODE) against
        /// its own table, with one Top-1 query per code filtered by the user's data access on that
        /// table. A missing or unverified row adds a DataNotFd exception that names the field; a
        /// match writes the stored code back. Empty codes are skipped, so all four are optional
        /// here.
        /// </summary>
        public UID02119DE Verify(UID02119DE _Entity)
        {
            // Trimmed before anything else so that AddNew's existence probe and Update's key match
            // both use the trimmed code, e.g. " B01 " becomes "B01".
            _Entity.BPN_CODE = _Entity.BPN_CODE.Trim();
            if (!Util.IsNullOrEmpty(_Entity.BPN_TERM))
            {
                // The four blocks follow the same steps: new query, equality on the code, access
                // filter, read, then a check of the first row.
                objRetrieveEntity = new CriteriaRetrieve(typeof(PMTCDTMEntity));
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("PMT_CODE", _Entity.BPN_TERM);
                
                // Switched before AccessCondition so the filter targets PMTCDTM; the value stays
                // PMTCDTM until the next block changes it.
                _DataPermission.TABLE_NAME = "PMTCDTM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                
                // No row and an unverified row both report DataNotFd with the submitted value, so
                // the caller sees the same error for either case.
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("BPN_TERM", "DataNotFd", _Entity.BPN_TERM));
                }
                else
                {
                    PMTCDTMEntity entity = (PMTCDTMEntity)objEntityContainer[0];
                    // Only a row whose Verified flag is set counts as a match; only then is its
                    // PMT_CODE copied onto BPN_TERM.
                    if (entity.Verified)
                    {
                        _Entity.BPN_TERM = entity.PMT_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("BPN_TERM", "DataNotFd", _Entity.BPN_TERM));
                    }
                }
            }
            if (!Util.IsNullOrEmpty(_Entity.SVIA_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(SVIATBMEntity));
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("SVIA_CODE", _Entity.SVIA_CODE);
                
                _DataPermission.TABLE_NAME = "SVIATBM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataNotFd", _Entity.SVIA_CODE));
                }
                else
                {
                    SVIATBMEntity entity = (SVIATBMEntity)objEntityContainer[0];
                    if (entity.Verified)
                    {
                        _Entity.SVIA_CODE = entity.SVIA_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataNotFd", _Entity.SVIA_CODE));
                    }
                }
            }
            if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
                
                _DataPermission.TABLE_NAME = "CCYRTBM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                }
                else
                {
                    CCYRTBMEntity entity = (CCYRTBMEntity)objEntityContainer[0];
                    if (entity.Verified)
                    {
                        _Entity.CCY_CODE = entity.CCY_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                    }
                }
            }
            if (!Util.IsNullOrEmpty(_Entity.FORW_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(FORWTBMEntity));
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("FORW_CODE", _Entity.FORW_CODE);
                
                _DataPermission.TABLE_NAME = "FORWTBM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataNotFd", _Entity.FORW_CODE));
                }
                else
                {
                    FORWTBMEntity entity = (FORWTBMEntity)objEntityContainer[0];
                    if (entity.Verified)
                    {
                        _Entity.FORW_CODE = entity.FORW_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataNotFd", _Entity.FORW_CODE));
                    }
                }
            }
            return _Entity;
        }
        /// <summary>
        /// Runs Verify on each element in order. Since Verify returns the instance it was given,
        /// the new list holds the same objects, changed in place; an empty input gives an empty
        /// list.
        /// </summary>
        public List<UID02119DE> Verify(List<UID02119DE> _Entitys)
        {
            List<UID02119DE> container = new List<UID02119DE>();
            
            foreach (UID02119DE _Entity in _Entitys)
            {
                container.Add(this.Verify(_Entity));
            }
            
            return container;
        }
        /// <summary>
        /// Replaces each listed field with objDefault.getDefault(name, current value). Then, if a
        /// currency code results, looks it up in CCYRTBM and takes that row's rate. Unlike Verify,
        /// a missing or unverified currency adds no exception and simply keeps the defaulted rate.
        /// </summary>
        public UID02119DE Default(UID02119DE _Entity)
        {
            _Entity.ABBR_NAME = objDefault.getDefault("ABBR_NAME", _Entity.ABBR_NAME);
            _Entity.ALIAS_NAME = objDefault.getDefault("ALIAS_NAME", _Entity.ALIAS_NAME);
            _Entity.BPN_NAME01 = objDefault.getDefault("BPN_NAME01", _Entity.BPN_NAME01);
            _Entity.BPN_TERM = objDefault.getDefault("BPN_TERM", _Entity.BPN_TERM);
            _Entity.SVIA_CODE = objDefault.getDefault("SVIA_CODE", _Entity.SVIA_CODE);
            _Entity.CCY_CODE = objDefault.getDefault("CCY_CODE", _Entity.CCY_CODE);
            // May be overwritten by the currency lookup below, so a verified CCYRTBM rate takes
            // precedence over the configured default rate.
            _Entity.XCHG_RATE = objDefault.getDefault("XCHG_RATE", _Entity.XCHG_RATE);
            _Entity.FORW_CODE = objDefault.getDefault("FORW_CODE", _Entity.FORW_CODE);
            ZZTrace.Debug(ZFILE_NAME,$"_Entity.CCY_CODE={_Entity.CCY_CODE}");
            if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);

                _DataPermission.TABLE_NAME="CCYRTBM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,$"CCYRTBM{objEntityContainer.Count}");

                // Count > 0 with no else branch: defaulting never reports a failure.
                if (objEntityContainer.Count > 0)
                {
                    CCYRTBMEntity entity = (CCYRTBMEntity)objEntityContainer[0];
                    if (entity.Verified)
                    {
                        _Entity.CCY_CODE = entity.CCY_CODE;
                        _Entity.XCHG_RATE = entity.XCHG_RATE;
                    }
                }
            }
            return _Entity;
        }
        /// <summary>
        /// Same pattern as the list overload of Verify: each element is defaulted in place and
        /// collected in the original order.
        /// </summary>
        public List<UID02119DE> Default(List<UID02119DE> _Entitys)
        {
            List<UID02119DE> container = new List<UID02119DE>();
            
            foreach (UID02119DE _Entity in _Entitys)
            {
                container.Add(this.Default(_Entity));
            }
            
            return container;
        }

        /// <summary>
        /// Runs the stored query QID02119D with up to three caller clauses (T1/V1, T2/V2, T3/V3
        /// from objEventArgs.Data) and returns the rows as a Wxf on the entity. Each row also gets
        /// PK_DATA, a key string built from the values of the primary-key columns among its
        /// attributes.
        /// </summary>
        public UID02119DE Search(XEventArgs objEventArgs, UID02119DE _Entity)
        {
            // A denied right returns before any query runs, and Wxf keeps whatever value it had.
            if (!_DocsPermission.AccessRight("UID02119D", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02119D", "NotAccessRight", ""));
                return _Entity;
            }

            ZZSQLStatement _Statement = new ZZSQLStatement();

            _Statement.Trans = Trans;
            _Statement.UID_CODE = "UID02119D";
            _Statement.ZZLiveBlock = ZZLiveBlock;
            _Statement.Restrict = objEventArgs.Top + 1;
            _Statement.Process("QID02119D");
            
            ZZQLite _Query = _Statement.oZZQLite;
            _Query.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            _Query.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            _Query.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            _Query.Make();

            QueryRows oQuery = new QueryRows(Trans);
            oQuery.CommandText = _Query.SQLStatement;
            oQuery.Top = 10;
            oQuery.Open();
            
            //Create the Wxf that holds the QueryRows result
            Wxf wxf = new Wxf();
            
            // Columns are declared from AttributeMappings in the same order the row loop later
            // walks it, so oQuery[ordinal] and attribute.Name stay paired.
            wxf.XDeclareStart();
            foreach (AttributeMapping attribute in _Query.AttributeMappings)
            {
                wxf.XDeclare(attribute);
            }
            wxf.XDeclareFinal();

            ZZCOLUMN objColumn = new ZZCOLUMN();
            objColumn.Trans = Trans;
            string sqlPK = "";
                
            // The for header's iterator runs after each row body: it stores that row's sqlPK in
            // PK_DATA, commits the row with Update and advances; an empty result skips the body
            // and leaves only the declared columns.
            for ( ; !oQuery.EOF ; wxf.PK_DATA = sqlPK, wxf.Update(), oQuery.MoveNext())
            {
                // Reset per row so one row's key never leaks into the next.
                sqlPK = "";

                wxf.AddNew();
                int ordinal = 0;
                foreach (AttributeMapping attribute in _Query.AttributeMappings)
                {
                    object value = oQuery[ordinal];
                    wxf[attribute.Name] = value;
                    
                    // objColumn is reloaded for each attribute's table and column, and its
                    // PK_COLUMN_BIT is read right after.
                    objColumn.getDefault(attribute.TableName, attribute.ColumnName);
                    if (objColumn.PK_COLUMN_BIT)
                    {
                        if (sqlPK != "") sqlPK = sqlPK + "|";
                        // Each key part is Base64 of "COLUMN=value", joined by '|'. For example,
                        // key columns A=1 and B=2 give Base64("A=1") + "|" + Base64("B=2");
                        // non-key columns add nothing.
                        sqlPK = sqlPK + ZZGeneral.Base64Encoder(attribute.ColumnName + "=" + value);
                    }
                    ordinal = ordinal + 1;
                }
            }
            oQuery.Close();
            _Entity.Wxf = wxf;
            
            return _Entity;
        }
        /// <summary>
        /// Reads one BPNRTBM row chosen by objEventArgs.UDEF_CODE (first, last, next, previous,
        /// lookup, reload or exact key) and copies it onto the entity. Empty results map to
        /// DataEOF, DataBOF or DataBlank exceptions for the paging codes. A found row's currency
        /// rate is then refreshed from CCYRTBM.
        /// </summary>
        public UID02119DE Retrieves(XEventArgs objEventArgs, UID02119DE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02119D", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02119D", "NotAccessRight", ""));
                return _Entity;
            }

            List<UID02119DE> container = new List<UID02119DE>();
            
            CriteriaRetrieve objRetrieve = new CriteriaRetrieve(typeof(BPNRTBMEntity));
            // The caller's Top limits the query, but only entitys[0] is used below.
            objRetrieve.Top = objEventArgs.Top;

            objCondition = objRetrieve.NewCondition();
            
            // ZZOrderByAsc, defaulting to YES, sets the base direction; every branch orders by
            // BPN_CODE and flips that direction where needed.
            bool zz_Order_By_Asc = _Setting.getBoolean("ZZOrderByAsc", "YES");
            switch (objEventArgs.UDEF_CODE)
            {
                case "FIRST" :
                    objRetrieve.OrderBy("BPN_CODE", zz_Order_By_Asc);
                    break;
                    
                // Reversed order puts the last key first, so taking row 0 gives the final record.
                case "LAST" :
                    objRetrieve.OrderBy("BPN_CODE", !zz_Order_By_Asc);
                    break;
                    
                // Strictly beyond the cursor in the paging direction. With ascending order and
                // cursor "B200", the query is BPN_CODE > "B200" sorted ascending, so row 0 is the
                // next key.
                case "NEXT" :
                    if (_Entity.P_DATA == "")
                    {
                        if (zz_Order_By_Asc)
                            objCondition.GreaterThan("BPN_CODE", _Entity.BPN_CODE);
                        else
                            objCondition.LessThan("BPN_CODE", _Entity.BPN_CODE);
                    }
                    else
                    {
                        // P_DATA replaces BPN_CODE as the cursor whenever it is non-empty.
                        if (zz_Order_By_Asc)
                            objCondition.GreaterThan("BPN_CODE", _Entity.P_DATA);
                        else
                            objCondition.LessThan("BPN_CODE", _Entity.P_DATA);
                    }
                    
                    objRetrieve.OrderBy("BPN_CODE", zz_Order_By_Asc);
                    break;
                    
                // Opposite comparison plus reversed order, so row 0 is the nearest key before the
                // cursor; with ascending order and "B200", it is BPN_CODE < "B200" sorted
                // descending.
                case "PREV" :
                    if (zz_Order_By_Asc)
                        objCondition.LessThan("BPN_CODE", _Entity.BPN_CODE);
                    else
                        objCondition.GreaterThan("BPN_CODE", _Entity.BPN_CODE);
                    
                    objRetrieve.OrderBy("BPN_CODE", !zz_Order_By_Asc);
                    break;
                    
                case "CANCEL":
                    objRetrieve.OrderBy("BPN_CODE", zz_Order_By_Asc);
                    break;
                
                // Matches LOOKUP_DATA against each column named in LOOKUP_COLUMN_NAME, which is a
                // ';'-separated list.
                case "LOOKUP" :
                    ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);

                    string LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];

                    // Splitting on ';' after this append gives each name plus one empty final
                    // entry.
                    LOOKUP_COLUMN_NAME += ";";
                    foreach (var zz_Column_Name in LOOKUP_COLUMN_NAME.Split(';'))
                    {
                        // With more than one entry in Data, each column gets its own
                        // sub-condition; otherwise the expressions go directly on objCondition.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition objSubCondition = objCondition.NewCondition();
                            objSubCondition.Expression(zz_Column_Name, LOOKUP_DATA);
                        }
                        else
                        {
                            objCondition.Expression(zz_Column_Name, LOOKUP_DATA);
                        }
                    }
                    
                    objRetrieve.OrderBy("BPN_CODE", zz_Order_By_Asc);
                    break;
                case "ACTIVETAB" :
                    objRetrieve.OrderBy("BPN_CODE", zz_Order_By_Asc);
                    break;
                // Unknown codes become an exact key read when BPN_CODE is set, otherwise a
                // first-in-order read.
                default :
                    if (_Entity.BPN_CODE != "")
                        objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);

                    objRetrieve.OrderBy("BPN_CODE", zz_Order_By_Asc);
                    break;
            }
            
            // Applied after the switch so the access filter joins whatever the branch added.
            _DataPermission.AccessCondition(objCondition);
            
            // Added for every UDEF_CODE whenever BPN_CODE is non-empty, on top of the branch's own
            // conditions.
            if (!Util.IsNullOrEmpty(_Entity.BPN_CODE))
            {
                objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
            }

            List<BPNRTBMEntity> entitys = Trans.RetrieveEntitys<BPNRTBMEntity>(objRetrieve);
            ZZTrace.Debug(ZFILE_NAME,$"...123456...[{entitys.Count}");
            // Paging misses are reported and return at once: NEXT gives DataEOF, PREV gives
            // DataBOF, FIRST or LAST give DataBlank.
            if (entitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (entitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataBOF", "DataBOF"));
                return _Entity;
            }
            if (entitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataBlank", "DataBlank"));
                return _Entity;
            }
            
            // An empty LOOKUP or ACTIVETAB result returns the entity unchanged, with no exception.
            if (entitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
            {
            }
            else if (entitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {
            }
            else if (entitys.Count == 0)
            {
                // For other codes with no row, only CANCEL marks the entity Verified; the rest
                // return it as it is.
                if (objEventArgs.UDEF_CODE == "CANCEL")
                {
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
            }
            else
            {
                // Copies the first row's fields, audit data and six security codes onto the
                // entity.
                BPNRTBMEntity objEntity = entitys[0];

                _Entity.BPN_CODE = objEntity.BPN_CODE;
                _Entity.ABBR_NAME = objEntity.ABBR_NAME;
                _Entity.ALIAS_NAME = objEntity.ALIAS_NAME;
                _Entity.BPN_NAME01 = objEntity.BPN_NAME01;
                _Entity.BPN_TERM = objEntity.BPN_TERM;
                _Entity.SVIA_CODE = objEntity.SVIA_CODE;
                _Entity.CCY_CODE = objEntity.CCY_CODE;
                _Entity.XCHG_RATE = objEntity.XCHG_RATE;
                _Entity.FORW_CODE = objEntity.FORW_CODE;
                // Dates are stored as DateTime and returned as strings through _Convert.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                
                _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
                
                ZZTrace.Debug(ZFILE_NAME,$"_Entity.CCY_CODE={_Entity.CCY_CODE}");
                // Same refresh as in Default: a verified CCYRTBM row replaces the stored XCHG_RATE
                // with that currency's current rate.
                if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                    objRetrieveEntity.Top = 1;

                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);

                    _DataPermission.TABLE_NAME = "CCYRTBM";
                    _DataPermission.AccessCondition(objCondition);

                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME,$"CCYRTBM{objEntityContainer.Count}");

                    if (objEntityContainer.Count > 0)
                    {
                        CCYRTBMEntity entity = (CCYRTBMEntity)objEntityContainer[0];
                        if (entity.Verified)
                        {
                            _Entity.CCY_CODE = entity.CCY_CODE;
                            _Entity.XCHG_RATE = entity.XCHG_RATE;
                        }
                    }
                }

                // Set only when a row was found and copied.
                _Entity.DATA_STATUS_CODE = "Verified";
            }
            return _Entity;
        }
        /// <summary>
        /// Inserts a new BPNRTBM row after the ADDNEW right check, Verify and a duplicate-key
        /// probe. It stamps the row with the creator, the time and the security codes from the
        /// user's access rights.
        /// </summary>
        public UID02119DE AddNew(UID02119DE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02119D", ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02119D", "NotAddnewRight", ""));
                return _Entity;
            }
            
            _Entity.ATVT_CODE = "ADDNEW";
            // Any exception from Verify stops the method before the database is touched.
            _Entity = Verify(_Entity);
            
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            BPNRTBMEntity objEntity = new BPNRTBMEntity();
            ZZHDKeyLib objConst = new ZZHDKeyLib();
            
            objConst.Trans = Trans;
            
            // After RetrieveEntity, a set Verified flag on objEntity is treated as an existing
            // row, and the insert is refused with DataExist.
            objEntity.BPN_CODE = _Entity.BPN_CODE;
            Trans.RetrieveEntity(objEntity);
            if (objEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataExist", _Entity.BPN_CODE));
                return _Entity;
            }
            
            objEntity.ZADD_DATE = DateTime.Now;
            objEntity.ZADD_USER = ZZLOGON_ID;

            // Reset to BPNRTBM because Verify may have left it on a lookup table; DataAccessRight
            // then refreshes ACCESS_AUTH for the main table before its values are read.
            _DataPermission.TABLE_NAME = "BPNRTBM";
            _DataPermission.DataAccessRight();
            
            // Security codes and SECURITY_RIGHT come from ACCESS_AUTH, not from the caller's
            // entity.
            objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            
            // Echoes the audit and security values just set on the row back to the caller.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
            _Entity.UZADD_USER = objEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objEntity.ZCHG_USER;
            
            _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
            // BPN_TERM, SVIA_CODE, CCY_CODE, XCHG_RATE and FORW_CODE are the entity fields copied
            // onto the new row before it is saved.
            objEntity.BPN_TERM = _Entity.BPN_TERM;
            objEntity.SVIA_CODE = _Entity.SVIA_CODE;
            objEntity.CCY_CODE = _Entity.CCY_CODE;
            objEntity.XCHG_RATE = _Entity.XCHG_RATE;
            objEntity.FORW_CODE = _Entity.FORW_CODE;
            Trans.SaveChanges(objEntity);

            ZZTrace.Debug(ZFILE_NAME,$"_Entity.CCY_CODE={_Entity.CCY_CODE}");
            // Runs after SaveChanges, so a rate picked up here changes only the returned entity,
            // not the saved row.
            if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                objRetrieveEntity.Top = 1;

                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);

                _DataPermission.TABLE_NAME="CCYRTBM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,$"CCYRTBM{objEntityContainer.Count}");

                if (objEntityContainer.Count > 0)
                {
                    CCYRTBMEntity entity = (CCYRTBMEntity)objEntityContainer[0];
                    if (entity.Verified)
                    {
                        
                        _Entity.CCY_CODE = entity.CCY_CODE;
                        _Entity.XCHG_RATE = entity.XCHG_RATE;
                    }
                }
            }
            _Entity.DATA_STATUS_CODE = "Verified";
            
            return _Entity;
        }
        /// <summary>
        /// Saves changes to an existing BPNRTBM row after the UPDATE right check and Verify. The
        /// row is read through the user's update filter, so a row the user may not change is
        /// reported as DataNotFd.
        /// </summary>
        public UID02119DE Update(UID02119DE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02119D", ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02119D", "NotUpdateRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "UPDATE";
            
            // No return here: the DataMiss exception stays in Exceptions, Verify still adds any
            // field errors, and the Count check below stops the save, so the caller sees all
            // problems together.
            if (_Entity.BPN_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataMiss", ""));
            }

            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }
            
            objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));

            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
            
            _DataPermission.TABLE_NAME = "BPNRTBM";
            // Restricts the key read to rows the user may update.
            _DataPermission.UpdateCondition(objCondition);

            // A null result and an unverified row both lead to DataNotFd below.
            EntityObject entity = Trans.RetrieveEntity(objRetrieveEntity);
            if (entity != null)
            {
                BPNRTBMEntity objEntity = (BPNRTBMEntity)entity;
                if (objEntity.Verified)
                {
                    // Stamps the change time and user, then overwrites the same five fields that
                    // AddNew copies from the entity.
                    objEntity.ZCHG_DATE = DateTime.Now;
                    objEntity.ZCHG_USER = ZZLOGON_ID;
                    objEntity.BPN_TERM = _Entity.BPN_TERM;
                    objEntity.SVIA_CODE = _Entity.SVIA_CODE;
                    objEntity.CCY_CODE = _Entity.CCY_CODE;
                    objEntity.XCHG_RATE = _Entity.XCHG_RATE;
                    objEntity.FORW_CODE = _Entity.FORW_CODE;
                    Trans.SaveChanges(objEntity);

                    ZZTrace.Debug(ZFILE_NAME,$"_Entity.CCY_CODE={_Entity.CCY_CODE}");
                    // As in AddNew, this runs after the save and only affects the values returned
                    // to the caller.
                    if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                        objRetrieveEntity.Top = 1;

                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);

                        _DataPermission.TABLE_NAME="CCYRTBM";
                        _DataPermission.AccessCondition(objCondition);

                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME,$"CCYRTBM{objEntityContainer.Count}");

                        if (objEntityContainer.Count > 0)
                        {
                            CCYRTBMEntity ccyEntity = (CCYRTBMEntity)objEntityContainer[0];
                            if (ccyEntity.Verified)
                            {
                                
                                _Entity.CCY_CODE = ccyEntity.CCY_CODE;
                                _Entity.XCHG_RATE = ccyEntity.XCHG_RATE;
                            }
                        }
                    }

                    // Returns both the original add stamp and the new change stamp from the row.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                    _Entity.UZADD_USER = objEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                    
                    _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataNotFd", ""));
            }
            
            return _Entity;
        }
        /// <summary>
        /// Deletes the BPNRTBM row with the given key after the DELETE right check, reading it
        /// through the user's delete filter first.
        /// </summary>
        public UID02119DE Delete(UID02119DE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02119D", ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02119D", "NotDeleteRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "DELETE";
            // Unlike Update, an empty key returns at once without further checks.
            if (_Entity.BPN_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataMiss", ""));
                return _Entity;
            }
            
            objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));

            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);

            // Limits the key read to rows the user may delete, so a row outside that filter is
            // reported as DataNotFd.
            _DataPermission.DeleteCondition(objCondition);

            EntityObject entity = Trans.RetrieveEntity(objRetrieveEntity);
            if (entity != null)
            {
                if (entity.Verified)
                {
                    // Only a row with Verified set is deleted; the entity itself is returned
                    // unchanged apart from ATVT_CODE.
                    Trans.DeleteEntity(entity);
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataNotFd", ""));
            }
            return _Entity;
        }
        /// <summary>
        /// Hook for custom events; it returns the entity untouched.
        /// </summary>
        public UID02119DE UserDefine(XEventArgs objEventArgs, UID02119DE _Entity)
        {
            return _Entity;
        }
    }
}
