using System;
using System.Xml.Serialization;

namespace Valraria.Data
{
	/// <summary>A file of the library that e-mails and campaigns use (attachments, message bodies); the dashboards keep theirs as LibraryItem.</summary>
	[Serializable]
	public class Library : MxAbObject
	{
	    public MxString Name = new MxString();
	    public MxString Extension = new MxString();
	    public MxString Description = new MxString();
	    public MxString Owner = new MxString();
	    public MxInteger Status = new MxInteger();
	    public MxInteger Size = new MxInteger();

	    public LibraryItemType ItemType;
	}
	public class EmailAttachment : Library
	{
	}
	[Serializable]
	public class MessageBodyTemplate : Library
	{
	}
	public class MessageBodyItem : MessageBodyTemplate
	{
	}
	public partial class AutoCampaignEmailAttachment : Library
	{
	    public bool IsEmbedded;
	    public string ContentId;
	    public MxString PathName = new MxString();
	    public MxString EmailStatus = new MxString();
	    public MxString FileName = new MxString();
	}
}
