/*
 * Plain record of one user defined field's definition: table, type, code and style ids, ownership
 * and read access, description and int flags that start at 0.
 */
using System.Web;

public class NativeUdfDefsRecord
{
    public int tableId;
    public int typeId;
    public int codeId;
    public int styleId;
    public int hotlist;
    public int clientType;
    public int priv;
    public string ownerId;
    public int readPriv;
    public string readAccessId;
    public int mandatory;
    public string requestorId;
    public string description;
    public int customSort;
    public int inactive;
}
