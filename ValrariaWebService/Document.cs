/*
 * Holds one document or note record: owner, descriptions, timestamp, creator, size in
 * DocumentBytes, category and type as both number and name.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Document : MxAbObject
{
    public MxInteger RecordId = new MxInteger();
    public MxString Owner = new MxString();
    public MxString Description = new MxString();
    public MxDateTime DateTime = new MxDateTime();
    public MxString Creator = new MxString();
    /// <summary>
    /// IsANote is an MxInteger rather than a Boolean, and NoteText holds the note body alongside
    /// the document fields.
    /// </summary>
    public MxInteger IsANote = new MxInteger();
    public MxString NoteText = new MxString();
    public MxString LongDescription = new MxString();
    public MxInteger DocumentBytes = new MxInteger();
    public MxString Category = new MxString();
    public MxInteger Type = new MxInteger();
    public MxString TypeName = new MxString();
}
