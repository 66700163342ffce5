/*
 * Holds one record of the FORWTBM table as a single FORW_CODE string, mapped by attribute and
 * starting empty.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	public class FORWTBMEntity : EntityObject
    {
        private string	_FORW_CODE = "";
		[AttributeMapping(TableName="FORWTBM", ColumnName="FORW_CODE")]
        public string FORW_CODE
        {
            get { return _FORW_CODE; }
            set { _FORW_CODE = value; }
        }
    }
}
