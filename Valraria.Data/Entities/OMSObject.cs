/*
 * A named object with its creator and creation date; CampaignReason adds a numeric id and a reason
 * type.
 */
using System;
using System.Xml.Serialization;

namespace Valraria.Data
{
	[Serializable]
	public class OMSObject : MxAbObject
	{
	    public MxString Name = new MxString();
	    public MxString Creator = new MxString();
	    public MxDateTime CreationDate = new MxDateTime();
	}

	public class CampaignReason : OMSObject
	{
	    public int ReasonId;
	    public CampaignReasonType Type;
	}
}
