/// <summary>
/// Builds a menu as a tree of JSON objects. A MenuBar array holds MenuButton objects, and each
/// button carries an id, a title and an "items" array. That array can hold plain items, custom
/// items with window settings, separators, or nested buttons that act as popups. Every object is
/// assembled by adding attributes in its constructor.
/// </summary>
public class MenuBar:jsonArray
{
    public MenuBar()
    {
    }
    
    public void Add(MenuButton menu)
    {
        this.AddObject(menu);
    }
}
public class MenuButton:jsonObject
{
    /// <summary>
    /// Every Add and AddSeparator overload appends to this array, which the constructor also
    /// registers as the "items" attribute.
    /// </summary>
    private jsonArray Items;
    public MenuButton(string id, string title)
    {
        this.Items = new jsonArray("items");
        this.AddAttribute(new jsonAttribute("id", id));
        this.AddAttribute(new jsonAttribute("title", title));
        this.AddAttribute(this.Items);
    }
    
    public void Add(string id, string title)
    {
        Items.AddObject(new MenuItem(id, title));
    }
    
    public void Add(MenuItem mItem)
    {
        Items.AddObject(mItem);
        
    }
    
    /// <summary>
    /// Adding a MenuButton here nests a submenu that has its own items array.
    /// </summary>
    public void Add(MenuButton mPopup)
    {
        Items.AddObject(mPopup);
    }
    
    public void AddSeparator()
    {
        Items.AddObject(new MenuSeparator());
    }
    
    public void AddSeparator(string id)
    {
        Items.AddObject(new MenuSeparator(id));
    }
}

    public class MenuItem:jsonObject
{
    public MenuItem(string id, string text)
    {
        this.AddAttribute(new jsonAttribute("id",id));
        this.AddAttribute(new jsonAttribute("title",text));
    }
    
    public MenuItem(string id, string text, bool isCustom)
    {
        this.AddAttribute(new jsonAttribute("id", id));
        this.AddAttribute(new jsonAttribute("title", text));
        // bool.ToString gives "True" or "False", so lower-casing stores the text "true" or
        // "false".
        this.AddAttribute(new jsonAttribute("isCustom", (isCustom.ToString().ToLower())));
    }
}

public class MenuCustomItem : MenuItem
{
    /// <summary>
    /// Passes isCustom as true, so every custom item is flagged. All window settings arrive as
    /// strings and are stored unchanged.
    /// </summary>
    public MenuCustomItem(string id, string text, string sUrl, string sWidth, string sHeight, string sResizable, string sScrollable, string sShowLocation, string sDisabledIfNoRecords)
        :base(id,text,true)
    {
        this.AddAttribute(new jsonAttribute("url", sUrl));
        this.AddAttribute(new jsonAttribute("width", sWidth));
        this.AddAttribute(new jsonAttribute("height", sHeight));
        this.AddAttribute(new jsonAttribute("resizable", sResizable));
        this.AddAttribute(new jsonAttribute("scrollable", sScrollable));
        this.AddAttribute(new jsonAttribute("showLocation", sShowLocation));
        // The value of sDisabledIfNoRecords is stored under the key "disableIfGridEmpty".
        this.AddAttribute(new jsonAttribute("disableIfGridEmpty", sDisabledIfNoRecords));
    }
}

public class MenuSeparator : MenuItem
{
    /// <summary>
    /// The parameterless separator gets an empty id and the title "SEPARATOR". The isSeparator
    /// attribute is what marks it.
    /// </summary>
    public MenuSeparator() : base("","SEPARATOR")
    {
        this.AddAttribute(new jsonAttribute("isSeparator", "true"));
    }
    public MenuSeparator(string id)
        :base(id,"SEPARATOR")
    {
        this.AddAttribute(new jsonAttribute("isSeparator", "true"));
    }
}
