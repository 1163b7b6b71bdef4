/*
 * Carries one article record as public fields on an MxAbObject subclass, covering its identity,
 * authorship, dates, status flags, naming and stored Data; every field is built with a new Mx
 * instance, so none is null right after construction.
 */
using System.Web;

public class Article : MxAbObject
{
    public  MxInteger RecordId = new MxInteger();
    public MxString Creator = new MxString();
    public MxDateTime CreationDate = new MxDateTime();
    public MxDateTime LastModifyDate = new MxDateTime();
    public MxString Owner = new MxString();
    public MxInteger Flag = new MxInteger();
    public MxInteger Status = new MxInteger();
    public MxString Name = new MxString();
    public MxString Extension = new MxString();
    public MxString Description = new MxString();
    public MxString KeyWords = new MxString();
    public MxString ArticleNumber = new MxString();
    public MxString Data = new MxString();
}
