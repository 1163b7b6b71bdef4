/*
 * Email carries a message's addresses, subject, body and reference fields as value objects, with
 * integer codes for priority and body type.
 */
using System;

namespace Valraria.Data
{
	public partial class Email : MxAbObject
	{
	    public MxString From = new MxString();
	    public MxString To = new MxString();
	    public MxString Cc = new MxString();
	    public MxString Bcc = new MxString();
	    public MxString Subject = new MxString();
	    public MxString Body = new MxString();
	    public MxInteger Priority = new MxInteger();
	    /// <summary>
	    /// Priority codes are 1 for high, 3 for medium and 5 for low; the body type codes below are
	    /// 0 for text and 1 for HTML.
	    /// </summary>
	    public const int PriorityHigh = 1;
	    public const int PriorityMedium = 3;
	    public const int PriorityLow = 5;
	    public MxInteger ReferenceType = new MxInteger();
	    public MxString ReferenceId = new MxString();
	    public MxInteger ReferenceNumber = new MxInteger();
	    public const int TypeText = 0;
	    public const int TypeHtml = 1;
	    public MxInteger Type = new MxInteger();
	}
}
