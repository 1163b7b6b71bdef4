/*
 * Holds a resource's name and a ResourceType value from Valraria.Data.
 */
using System;
using System.Web;
using Valraria.Data;

public class Resource : MxAbObject
{
    public MxString Name = new MxString();

    public ResourceType Type;
}
