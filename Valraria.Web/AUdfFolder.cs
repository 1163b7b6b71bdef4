/*
 * Holds one folder node with a link to its parent object and that parent's numeric id.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;

public class AUdfFolder
{

    public AUdfFolder parent;
    public int id;
    public int parentid;
    public string name;
    public bool done;
    public int sort;
    public string sortstring;
    public string Key;
}
