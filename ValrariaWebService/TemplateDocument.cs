/*
 * Holds a template document with the same record and note fields as Document, plus template type
 * and template text.
 */
using System;
using System.Web;

public class TemplateDocument : MxAbObject
{
    /// <summary>
    /// Text is a plain string that starts null, kept apart from the MxString TemplateText.
    /// </summary>
    public string Text;

    public MxInteger RecordId = new MxInteger();
    public MxString Owner = new MxString();
    public MxString Description = new MxString();
    public MxDateTime DateTime = new MxDateTime();
    public MxString Creator = new MxString();

    public MxInteger IsANote = new MxInteger();
    public MxString NoteText = new MxString();
    public MxString LongDescription = new MxString();
    public MxInteger DocumentBytes = new MxInteger();

    public MxString Category = new MxString();
    public MxString TemplateType = new MxString();
    public MxString TemplateText = new MxString();
}
