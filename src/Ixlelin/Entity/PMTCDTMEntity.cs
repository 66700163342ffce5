/*
 * An entity for table PMTCDTM with one mapped column, PMT_CODE, a string that starts empty.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	public class PMTCDTMEntity : EntityObject
    {
        private string	_PMT_CODE = "";
		[AttributeMapping(TableName="PMTCDTM", ColumnName="PMT_CODE")]
        public string PMT_CODE
        {
            get { return _PMT_CODE; }
            set { _PMT_CODE = value; }
        }
    }
}
