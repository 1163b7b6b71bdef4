/*
 * Describes one email message with addresses, subject, body, priority, content type and a
 * reference to a related record by type, id and number.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class Email : MxAbObject
{
    public MxString From = new MxString();
    public MxString To = new MxString();
    public MxString Cc = new MxString();
    public MxString Bcc = new MxString();
    public MxString Subject = new MxString();
    public MxString Body = new MxString();
    public MxInteger Priority = new MxInteger();
    /// <summary>
    /// PriorityHigh, PriorityMedium, PriorityLow, TypeText and TypeHtml are plain ints with no
    /// initializer, so each is 0 unless assigned.
    /// </summary>
    public int PriorityHigh;
    public int PriorityMedium;
    public int PriorityLow;
    public MxInteger ReferenceType = new MxInteger();
    public MxString ReferenceId = new MxString();
    public MxInteger ReferenceNumber = new MxInteger();
    public int TypeText;
    public int TypeHtml;
    public MxInteger Type = new MxInteger();
}
