/*
 * Holds one record of the BPNRTBM table as plain get/set properties. Each property carries an
 * attribute naming that table and its column, so code working through the EntityObject base can
 * match columns to properties. Every property reads and writes only its own private backing field,
 * with no checks, conversion or shared state, so values can be set in any order. Fields start at
 * non-null defaults: empty strings, zero numbers and DateTime.MinValue.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// Adds only column properties on top of EntityObject. The TableName literal is repeated on
	/// every attribute, so renaming the table means changing each one.
	/// </summary>
	public class BPNRTBMEntity : EntityObject
    {
        /// <summary>
        /// Starts as an empty string rather than null, so a fresh instance returns "" here until
        /// assigned; the setter stores whatever it is given, null included.
        /// </summary>
        private string	_BPN_CODE = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="BPN_CODE")]
        public string BPN_CODE
        {
            get { return _BPN_CODE; }
            set { _BPN_CODE = value; }
        }

        private string	_ABBR_NAME = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ABBR_NAME")]
        public string ABBR_NAME
        {
            get { return _ABBR_NAME; }
            set { _ABBR_NAME = value; }
        }

        private string	_ALIAS_NAME = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ALIAS_NAME")]
        public string ALIAS_NAME
        {
            get { return _ALIAS_NAME; }
            set { _ALIAS_NAME = value; }
        }

        private string	_BPN_NAME01 = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="BPN_NAME01")]
        public string BPN_NAME01
        {
            get { return _BPN_NAME01; }
            set { _BPN_NAME01 = value; }
        }

        private string	_BPN_TERM = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="BPN_TERM")]
        public string BPN_TERM
        {
            get { return _BPN_TERM; }
            set { _BPN_TERM = value; }
        }

        private string	_SVIA_CODE = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="SVIA_CODE")]
        public string SVIA_CODE
        {
            get { return _SVIA_CODE; }
            set { _SVIA_CODE = value; }
        }

        private string	_CCY_CODE = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="CCY_CODE")]
        public string CCY_CODE
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }

        /// <summary>
        /// Defaults to 0 because decimal is a value type; the setter keeps any decimal, including
        /// zero or negative, unchanged.
        /// </summary>
        private decimal	_XCHG_RATE = 0;
		[AttributeMapping(TableName="BPNRTBM", ColumnName="XCHG_RATE")]
        public decimal XCHG_RATE
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }

        /// <summary>
        /// Has the same property and column name as the only property of FORWTBMEntity, but this
        /// attribute still names BPNRTBM as its table.
        /// </summary>
        private string	_FORW_CODE = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="FORW_CODE")]
        public string FORW_CODE
        {
            get { return _FORW_CODE; }
            set { _FORW_CODE = value; }
        }

        /// <summary>
        /// Starts at DateTime.MinValue, as ZCHG_DATE does. A DateTime cannot be null, so a check
        /// for whether this was set has to compare against that value.
        /// </summary>
        private DateTime	_ZADD_DATE = DateTime.MinValue;
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ZADD_DATE")]
        public DateTime ZADD_DATE
        {
            get { return _ZADD_DATE; }
            set { _ZADD_DATE = value; }
        }

        private string	_ZADD_USER = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ZADD_USER")]
        public string ZADD_USER
        {
            get { return _ZADD_USER; }
            set { _ZADD_USER = value; }
        }

        private DateTime	_ZCHG_DATE = DateTime.MinValue;
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ZCHG_DATE")]
        public DateTime ZCHG_DATE
        {
            get { return _ZCHG_DATE; }
            set { _ZCHG_DATE = value; }
        }

        private string	_ZCHG_USER = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ZCHG_USER")]
        public string ZCHG_USER
        {
            get { return _ZCHG_USER; }
            set { _ZCHG_USER = value; }
        }

        /// <summary>
        /// The six ZSECURITY_CODE properties all follow this pattern with empty-string defaults,
        /// and each maps to the column of its own numbered name.
        /// </summary>
        private string	_ZSECURITY_CODE1 = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1
        {
            get { return _ZSECURITY_CODE1; }
            set { _ZSECURITY_CODE1 = value; }
        }

        private string	_ZSECURITY_CODE2 = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2
        {
            get { return _ZSECURITY_CODE2; }
            set { _ZSECURITY_CODE2 = value; }
        }

        private string	_ZSECURITY_CODE3 = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3
        {
            get { return _ZSECURITY_CODE3; }
            set { _ZSECURITY_CODE3 = value; }
        }

        private string	_ZSECURITY_CODE4 = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4
        {
            get { return _ZSECURITY_CODE4; }
            set { _ZSECURITY_CODE4 = value; }
        }

        private string	_ZSECURITY_CODE5 = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5
        {
            get { return _ZSECURITY_CODE5; }
            set { _ZSECURITY_CODE5 = value; }
        }

        private string	_ZSECURITY_CODE6 = "";
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6
        {
            get { return _ZSECURITY_CODE6; }
            set { _ZSECURITY_CODE6 = value; }
        }

        /// <summary>
        /// An int defaulting to 0, so an unassigned value and an explicit 0 cannot be told apart.
        /// </summary>
        private int	_ZSECURITY_RIGHT = 0;
		[AttributeMapping(TableName="BPNRTBM", ColumnName="ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT
        {
            get { return _ZSECURITY_RIGHT; }
            set { _ZSECURITY_RIGHT = value; }
        }
    }
}
