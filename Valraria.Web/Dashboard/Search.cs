/*
 * Builds search expressions as text in a prefix function form, such as EQ("Firstname","Eric") or
 * AND(x,y), by string concatenation. Each public helper picks an operator name and whether its
 * arguments get quoted, then hands off to an Operation overload that writes OPER(a), OPER(a,b) or
 * OPER(a,b,c). Quote strips embedded double quotes before wrapping a value. OptimizeLIST rewrites
 * a short LIST(...) into an OR of KEY terms.
 */
using System;
using System.Collections;

namespace Valraria.Dashboard
{
	/// <summary>
	/// Summary description for Search.
	/// </summary>
	public class Search
	{
		public Search()
		{
		}

// AND(exp1,exp2)

public static string AND(string a, string b)
{
	// An empty operand adds no condition, so the other side comes back unwrapped: AND("", x)
	// returns x.
	if(a.Length==0) return b;
    if(b.Length==0) return a;
	return Operation("AND",a,b,false);
}

// OR(exp1,exp2)

public static string OR(string a, string b)
{
	if(a.Length==0) return b;
	if(b.Length==0) return a;
	return Operation("OR",a,b,false);
}


// EQ("Firstname","Eric")

public static string EQ(string a, string b)
{
   return Operation("EQ",a,b,true);
}


// NEQ("Firstname","Eric")

public static string NEQ(string a, string b)
{
   return Operation("NEQ",a,b,true);
}

// LIKE(Firstname,"Mc*") --Starts with

public static string LIKE(string a, object b)
{
   // Operation quotes b again, and that second Quote strips the quotes added here, so "Mc*" still
   // ends up wrapped once.
   b=Quote(b);

   return Operation("LIKE",a,b,true);
}


// KEY(key)

public static string KEY(string a)
{
   return Operation("KEY",a,true);
}

// RANGE("fieldname","A","B") --is same as WHERE field >= A  AND field <= B

public static string RANGE(string field, string from, string to)
{
  return Operation("RANGE",field,from,to,true);
} 


// LIST("listOfKeys")

public static string LIST(string listOfKeys)
{
   return Operation("LIST",listOfKeys,false);
}


public static string LIST(ArrayList listOfKeys)
{
	string sKeys=string.Empty;
  // Joins the keys with commas: ["1","2"] gives "1,2", and an empty list gives LIST().
  foreach(string key in listOfKeys)
  {
     if(sKeys.Length>0)
		 sKeys = sKeys + ",";
	 sKeys = sKeys + key;
  }
  
  return LIST(sKeys);
}

private static string Operation(string oper, string a, object oB, bool CanQuote)
{
	if(oB==null)
       oB="";

	string b=oB.ToString();

	if(CanQuote) //For string Arguments
	{
		a=Quote(a);
		b=Quote(b);
	}

	return oper.ToUpper() + "(" + a + "," + b + ")";
}


private static string Operation(string oper, string a, object oB, object oC, bool CanQuote)
{
	if(oB==null)
		oB="";

	if(oC==null)
		oC="";

	string b=oB.ToString();
	string c=oC.ToString();

	if(CanQuote) //For string Arguments
	{
		a=Quote(a);
		b=Quote(b);
		c=Quote(c);
	}

	return oper.ToUpper() + "(" + a + "," + b + "," + c + ")";
}

private static string Operation(string oper, object oA, bool CanQuote)
{
  if(oA==null)
     oA="";

  string a=oA.ToString();

  if(CanQuote) //For string Arguments
  {
	  a=Quote(a);
  }
 
  return oper.ToUpper() + "(" + a + ")";
}



private static string Quote(object oA)
{
  if(oA==null)
      oA="";

  // Removing embedded double quotes stops a value from ending its own quoted argument: a"b becomes
  // "ab".
  string a=oA.ToString().Replace("\"","");

  return DoubleQuote(a);
}


public static string DoubleQuote(string TargetString)
{
    return "\"" + TargetString + "\"";
}		

public static string OptimizeLIST(string OriginalString)
{
    if (!(OriginalString.ToUpper().StartsWith("LIST(")))
        return OriginalString;
    

    // Drops the five-character prefix and the final character, so "LIST(1,2)" leaves "1,2".
    string a = OriginalString.Substring(5, OriginalString.Length-5-1);

    try
    {      
        string[] arr = a.Split(',');              
        if (arr.Length > 0)
        {
            // Only lists under 21 keys are rewritten, so "LIST(1,2)" becomes
            // OR(KEY("1"),KEY("2")); longer lists are returned unchanged.
            if (arr.Length < 21)
            {
                OriginalString = "OR(";
                string subStr = "";
                foreach(string k in arr)
                {
                    subStr = subStr + "," + KEY(k.Trim());
                }

                // Substring(1) drops the comma placed before the first KEY term.
                OriginalString = OriginalString + subStr.Substring(1) + ")";
            }
        }
    }
    catch
    {
        //Any Parsing Issues - just return the origianl list
    }

    return OriginalString;
}    
	}
}
