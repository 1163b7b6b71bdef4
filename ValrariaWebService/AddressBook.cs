/*
 * Holds one address book's settings as public fields; each Mx-typed field starts as a new
 * instance, while DisplayName starts null and RequiresWindowsAuthentication starts false.
 */
using System;
using System.Web;

public class AddressBook : MxAbObject
{
    public AddressBook()
    {
    }


    public MxString Name = new MxString();
    public MxString Server = new MxString();
    public MxString Type = new MxString();
    public MxString Path = new MxString();
    public MxString AlternateDisplayName = new MxString();
    public string DisplayName;
    public MxBoolean WindowsAuthentication = new MxBoolean();
    public bool RequiresWindowsAuthentication;
}
