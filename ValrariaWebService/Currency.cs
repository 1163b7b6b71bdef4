/*
 * Holds a currency's short and full names, prefix, audit fields and current rate with its
 * effective date; IsCorporateCurrency is a plain bool, while the other fields are Mx wrappers
 * created with the object.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

    public class Currency : MxAbObject
    {
        public MxString ShortName = new MxString();
        public MxString Name = new MxString();

        public bool IsCorporateCurrency;
        public MxString Prefix = new MxString();
        public MxDateTime CreationDate = new MxDateTime();
        public MxDateTime LastModifyDate = new MxDateTime();
        public MxString Creator = new MxString();
        public MxString ModifiedBy = new MxString();
        /// <summary>
        /// As an MxDouble, the rate carries its DecimalPlaces and bounds along with the value.
        /// </summary>
        public MxDouble CurrentRate = new MxDouble();
        public MxDateTime CurrentRateEffectiveDate = new MxDateTime();
        public MxString Requestor=new MxString();
    }
