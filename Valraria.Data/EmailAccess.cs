using System;

namespace Valraria.Data
{
	/// <summary>A file attached to an email: its name, content id (for embedded images) and content.</summary>
	[Serializable]
	public class Attachment : MxAbObject
	{
		public MxString Filename = new MxString();
		public MxString CID = new MxString();
		[NonSerialized]
		public System.IO.MemoryStream Data = new System.IO.MemoryStream();
	}

	[Serializable]
	public class AttachmentList : MxList<Attachment> { }

	public partial class EmailAccess : MxAccess
	{
		public EmailAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public EmailAccess CreateEmailAccess(string loginString) { return new EmailAccess(loginString); }
	}
}
