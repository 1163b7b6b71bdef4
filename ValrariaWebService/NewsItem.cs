/*
 * Holds one news item with headline, user context, link type, importance, release date, keywords,
 * abstract and story text.
 */
using System.Web;

public class NewsItem : MxAbObject
{
    public MxString Headline = new MxString();
    public MxString UserContext = new MxString();
    public MxInteger LinkType = new MxInteger();
    public MxInteger Importance = new MxInteger();
    public MxDateTime ReleaseDate = new MxDateTime();
    public MxString KeyWords = new MxString();
    public MxString Abstract = new MxString();
    public MxString StoryText = new MxString();
}
