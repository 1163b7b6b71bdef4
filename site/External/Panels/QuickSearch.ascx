<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Panels.QuickSearch" %>
<select name="searchByCombo"><option value="CompanyName">Company</option><option value="LastName">Last name</option><option value="Phones">Phone</option></select>
<select name="searchForCombo"><option value="All">All</option><option value="Company">Companies</option><option value="Individual">Individuals</option><option value="Contact">Contacts</option></select>
<input type="text" name="searchText" />
<input type="submit" name="Command" value="Search" />
