

/*
 * Defines a campaign template with a name, a description and an integer template type.
 */
namespace Valraria.Data
{
	public class AutoCampaignTemplate : MxAbObject
	{
	    public MxString Name = new MxString();
	    public MxString Description = new MxString();

	    public int TemplateType;
	}
}
