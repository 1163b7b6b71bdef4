/*
 * Carries an error's Message and Detail text as two plain strings for XML exchange.
 */
using System.Web;
using System.Xml.Serialization;
 
public class ErrorMessage
{
    public string Detail;
    public string Message;

    public ErrorMessage()
	{
	}

}
