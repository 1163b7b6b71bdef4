/*
 * Serializable base holding a name, creator and creation date, with CampaignReason as its one
 * subclass here, registered through XmlInclude.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using Valraria.Data;

[Serializable]
[XmlIncludeAttribute(typeof(CampaignReason))]
public class OMSObject : MxAbObject
{
    public MxString Name = new MxString();
    public MxString Creator = new MxString();
    public MxDateTime CreationDate = new MxDateTime();
}

/// <summary>
/// Adds an integer ReasonId that starts at 0 and a CampaignReasonType value.
/// </summary>
public class CampaignReason : OMSObject
{
    public int ReasonId;
    public CampaignReasonType Type;
}
