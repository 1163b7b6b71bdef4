/*
 * Describes an item in a library, giving its name, extension, description, owner, status, size and
 * item type. Subclasses mark attachments, message body templates and items, and campaign email
 * attachments. The XmlInclude attributes let XmlSerializer handle each subclass when it is
 * declared as its base.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using Valraria.Data;

/// <summary>
/// Lists the three direct subclasses; MessageBodyItem is reached through MessageBodyTemplate's own
/// attribute instead.
/// </summary>
[Serializable]
[XmlIncludeAttribute(typeof(EmailAttachment))]
[XmlIncludeAttribute(typeof(MessageBodyTemplate))]
[XmlIncludeAttribute(typeof(AutoCampaignEmailAttachment))]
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
/// <summary>
/// Adds no fields; the type alone sets it apart from a plain Library item.
/// </summary>
public class EmailAttachment : Library
{
}
/// <summary>
/// Needs its own XmlInclude so XmlSerializer accepts a MessageBodyItem where a MessageBodyTemplate
/// is declared.
/// </summary>
[Serializable]
[XmlIncludeAttribute(typeof(MessageBodyItem))]
public class MessageBodyTemplate : Library
{
}
public class MessageBodyItem : MessageBodyTemplate
{
}
/// <summary>
/// Adds embedding data: IsEmbedded starts false and ContentId starts null, plus path, file name and
/// email status.
/// </summary>
public class AutoCampaignEmailAttachment : Library
{
    public bool IsEmbedded;
    public string ContentId;
    public MxString PathName = new MxString();
    public MxString EmailStatus = new MxString();
    public MxString FileName = new MxString();
}
