/*
 * Builds JavaScript object-literal text by hand. Keys go in single quotes and plain values in
 * double quotes with embedded double quotes backslash-escaped; booleans are written unquoted in
 * lower case, and array attributes insert the value's own text between brackets. jsonObject and
 * jsonArray hold children and join their ToString results with commas, so one call on the root
 * produces the whole nested string. An empty id renders a bare object or array instead of a keyed
 * member.
 */
using System;
using System.Collections;
using System.Web;

public class jsonAttribute
{
    public string jsonId;
    public Object jsonValue;

    public jsonAttribute()
    {
        this.jsonId = "";
        this.jsonValue = "";
    }

    public jsonAttribute(string id)
    {
        this.jsonId = id;
        this.jsonValue = "";
    }

    public jsonAttribute(string id, Object value)
    {
        this.jsonId = id;
        this.jsonValue = value;
    }

    /// <summary>
    /// A null value still yields an empty quoted string. For example, id name with value say "hi"
    /// gives 'name':"say \"hi\"".
    /// </summary>
    public override string ToString()
    {
        if (this.jsonValue != null)
            return string.Format("'{0}':\"{1}\"", jsonId, jsonValue.ToString().Replace("\"", "\\\""));

        return string.Format("'{0}':\"\"", jsonId);
       
    }
}

public class jsonArrayAttribute : jsonAttribute
{
    public jsonArrayAttribute(string id, Object value)
        : base(id, value)
    {

    }

    /// <summary>
    /// The value is inserted unquoted and unescaped, so it must already be list text; a value of
    /// 1,2,3 gives 'ids':[1,2,3].
    /// </summary>
    public override string ToString()
    {
        if (this.jsonValue != null)
            return string.Format("'{0}':[{1}]", jsonId, jsonValue.ToString());

        return string.Format("'{0}':[]", jsonId);
    }
}

public class jsonBooleanAttribute : jsonAttribute
{
    private bool boolValue;

    public jsonBooleanAttribute(string id, bool value)
        : base(id, value)
    {
        this.boolValue = value;
    }

    public override string ToString()
    {
        return string.Format("'{0}':{1}", jsonId, this.boolValue.ToString().ToLower());
    }
}

public class jsonArray : jsonAttribute
{
    private ArrayList objects;

    public jsonArray()
	{
        objects = new ArrayList();
	}

    public jsonArray(string id)
        : base(id)
    {
        objects = new ArrayList();
    }

    public void AddObject(jsonObject obj)
    {
        objects.Add(obj);
    }

    public override string ToString()
    {
        string strrep = this.jsonId.Trim().Length == 0 ? "[" : string.Format("'{0}':[", jsonId);

        // Elements are joined with commas, with none after the last.
        for (int i = 0; i < objects.Count; i++)
        {
            jsonObject o = (jsonObject)objects[i];

            strrep += o.ToString();

            if (i < objects.Count - 1)
                strrep += ",";
        }

        strrep += "]";

        return strrep;
    }
}

public class jsonObject : jsonAttribute
{
    private ArrayList attributes;

    public jsonObject(string id) : base(id, "")
    {
        attributes = new ArrayList();
    }

    public jsonObject() : base("", "") 
    {
        attributes = new ArrayList();
    }

    public void AddAttribute(jsonAttribute attr)
    {
        attributes.Add(attr);
    }

    public void AddAttribute(string id, Object val)
    {
        bool temp = true;
        // Values whose runtime type name matches bool become unquoted booleans, and all others are
        // quoted. val must not be null, because its type is read.
        if (val.GetType().Name == temp.GetType().Name)
        {
            attributes.Add(new jsonBooleanAttribute(id, (bool)val));
        }
        else
        {
            attributes.Add(new jsonAttribute(id, val));
        }
    }

    public void AddArrayAttribute(string id, Object val)
    {
        attributes.Add(new jsonArrayAttribute(id, val));
    }

    public override string ToString()
    {
        // A null or blank id gives a bare object, so the root renders as {...} and keyed children
        // as 'id':{...}. For example, AddAttribute("a", true) and AddAttribute("b", "x") give
        // {'a':true,'b':"x"}.
        string strrep = this.jsonId == null || this.jsonId.Trim().Length == 0 ? "{" : string.Format("'{0}':{{", jsonId);

        for (int i = 0; i < attributes.Count; i++)
        {
            // Every branch ends in the same virtual ToString, so any jsonAttribute subtype,
            // including jsonArray, renders in its own form.
            if (attributes[i].GetType().Name == "jsonObject")
            {
                strrep += ((jsonObject)attributes[i]).ToString();
            }
            else if (attributes[i].GetType().Name == "jsonBooleanAttribute")
            {
                strrep += ((jsonBooleanAttribute)attributes[i]).ToString();
            }
            else
            {
                strrep += ((jsonAttribute)attributes[i]).ToString();
            }

            if (i < attributes.Count - 1)
                strrep += ",";
        }

        strrep += "}";

        return strrep;
    }
}
