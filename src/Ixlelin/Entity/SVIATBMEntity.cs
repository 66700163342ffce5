/*
 * An entity for table SVIATBM with one mapped column, SVIA_CODE, a string that starts empty.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	public class SVIATBMEntity : EntityObject
    {
        private string	_SVIA_CODE = "";
		[AttributeMapping(TableName="SVIATBM", ColumnName="SVIA_CODE")]
        public string SVIA_CODE
        {
            get { return _SVIA_CODE; }
            set { _SVIA_CODE = value; }
        }
    }
}
