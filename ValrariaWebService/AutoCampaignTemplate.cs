/*
 * Holds an automated campaign template's name and description, plus an int TemplateType that is 0
 * until set.
 */
using System.Web;

public class AutoCampaignTemplate : MxAbObject
{
    public MxString Name = new MxString();
    public MxString Description = new MxString();

    public int TemplateType;
}
