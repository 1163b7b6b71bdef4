/*
 * Defines a currency with short and full names, a prefix, a current rate with its effective date,
 * and creation and change details.
 */
using System.Xml.Serialization;

namespace Valraria.Data
{
	    public class Currency : MxAbObject
	    {
	        public MxString ShortName = new MxString();
	        public MxString Name = new MxString();

	        /// <summary>
	        /// A plain bool, not an Mx value like the other fields.
	        /// </summary>
	        public bool IsCorporateCurrency;
	        public MxString Prefix = new MxString();
	        public MxDateTime CreationDate = new MxDateTime();
	        public MxDateTime LastModifyDate = new MxDateTime();
	        public MxString Creator = new MxString();
	        public MxString ModifiedBy = new MxString();
	        /// <summary>
	        /// CurrentRate is a double and has its own effective date below.
	        /// </summary>
	        public MxDouble CurrentRate = new MxDouble();
	        public MxDateTime CurrentRateEffectiveDate = new MxDateTime();
	        public MxString Requestor=new MxString();
	    }
}
