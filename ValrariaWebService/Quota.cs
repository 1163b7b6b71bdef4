/*
 * Holds a quota for one fiscal year: name, parent key, owner, read access and audit fields, the
 * quota amount with its currency key, a corporate value, and twelve monthly weights. Each Mx field
 * is created with the object, so none is null on a new Quota, and IsModifiable is a plain bool
 * starting false.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

    public class Quota : MxAbObject
    {
        public bool IsModifiable;
        public MxString Name=new MxString();
        public MxString ParentKey=new MxString();
        public MxInteger FiscalYear=new MxInteger();
        public MxDouble QuotaValue=new MxDouble();
        public MxDouble CorporateQuotaValue=new MxDouble();
        public MxString QuotaCurrencyKey=new MxString();
        public MxString Owner=new MxString();
        public MxString ReadAccess=new MxString();
        public MxString Creator=new MxString();
        public MxDateTime CreationDate=new MxDateTime();
        public MxString ModifiedBy=new MxString();
        public MxDateTime LastModifyDate=new MxDateTime();
        /// <summary>
        /// The twelve weights are separate fields, not an array, so code that walks them must name
        /// each one in turn, Month1 through Month12.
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
