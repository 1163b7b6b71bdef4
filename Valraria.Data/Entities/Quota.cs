/*
 * Quota holds a yearly quota: name, parent key, fiscal year, the amount in its own currency and in
 * corporate terms, ownership, audit data and twelve monthly weights.
 */
using System.Xml.Serialization;

namespace Valraria.Data
{
	    public partial class Quota : MxAbObject
	    {
	        /// <summary>
	        /// IsModifiable is the only field that defaults to true; every value field is created
	        /// with the instance.
	        /// </summary>
	        public bool IsModifiable = true;
	        public MxString Name=new MxString();
	        public MxString ParentKey=new MxString();
	        public MxInteger FiscalYear=new MxInteger();
	        public MxDouble QuotaValue=new MxDouble();
	        public MxDouble CorporateQuotaValue=new MxDouble();
	        public MxString QuotaCurrencyKey=new MxString();
	        /// <summary>
	        /// Owner and ReadAccess are created with MustBeUserOrGroupKey set, as in the other
	        /// owned entities.
	        /// </summary>
	        public MxString Owner=new MxString() { MustBeUserOrGroupKey = true };
	        public MxString ReadAccess=new MxString() { MustBeUserOrGroupKey = true };
	        public MxString Creator=new MxString();
	        public MxDateTime CreationDate=new MxDateTime();
	        public MxString ModifiedBy=new MxString();
	        public MxDateTime LastModifyDate=new MxDateTime();
	        /// <summary>
	        /// The month weights are twelve separate fields numbered 1 to 12, so code must reach
	        /// each one by name, not by index.
	        /// </summary>
	        public MxDouble QuotaWeightMonth1=new MxDouble();
	        public MxDouble QuotaWeightMonth2=new MxDouble();
	        public MxDouble QuotaWeightMonth3=new MxDouble();
	        public MxDouble QuotaWeightMonth4=new MxDouble();
	        public MxDouble QuotaWeightMonth5=new MxDouble();
	        public MxDouble QuotaWeightMonth6=new MxDouble();
	        public MxDouble QuotaWeightMonth7=new MxDouble();
	        public MxDouble QuotaWeightMonth8=new MxDouble();
	        public MxDouble QuotaWeightMonth9=new MxDouble();
	        public MxDouble QuotaWeightMonth10=new MxDouble();
	        public MxDouble QuotaWeightMonth11=new MxDouble();
	        public MxDouble QuotaWeightMonth12=new MxDouble();
	    }
}
