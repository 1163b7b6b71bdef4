/*
 * Counts a set of entry keys by kind and renders the counts as one summary built from
 * caller-supplied format strings. ABCounters owns three ABCounter objects, each testing keys with
 * ObjectType.IsForObject against its own type number. Clear rebuilds the counters, which copy the
 * format strings, so it must run after those strings are set, as the constructor does.
 */
using System;
using Valraria.Web.UI;
using Valraria.Web.UI.MaxGrid;
using Valraria.Employee;
using Valraria.Employee.Dialogs.TabbedDialogs;

using Valraria.Administrator;

public class ABCounters
{
    private ABCounter companies;

    private int total
    {
        get { return companies.Count + contacts.Count + individuals.Count; }
    }
    ABCounter contacts;
    ABCounter individuals;
    string formatString = "";
    string formatStringDetailed = "";
    string formatStringCompanies = "";
    string formatStringIndividuals = "";
    string formatStringContacts = "";

    string formatStringCompaniesSingular = "";
    string formatStringIndividualsSingular = "";
    string formatStringContactsSingular = "";


    public ABCounters(string FormatString, string FormatStringDetailed, string FormatStringCompanies, string FormatStringCompaniesSingular, string FormatStringIndividuals, string FormatStringIndividualsSingular, string FormatStringContacts, string FormatStringContactsSingular)
    {
        formatString = FormatString;
        formatStringDetailed = FormatStringDetailed;
        formatStringCompanies = FormatStringCompanies;
        formatStringIndividuals = FormatStringIndividuals;
        formatStringContacts = FormatStringContacts;

        formatStringCompaniesSingular = FormatStringCompaniesSingular;
        formatStringIndividualsSingular = FormatStringIndividualsSingular;
        formatStringContactsSingular = FormatStringContactsSingular;

        Clear();
    }
    public void Clear()
    {
        companies = new ABCounter(formatStringCompanies, formatStringCompaniesSingular, 10);
        contacts = new ABCounter(formatStringContacts, formatStringContactsSingular, 11);
        individuals = new ABCounter(formatStringIndividuals, formatStringIndividualsSingular, 12);
    }
    public void Add(string entryKey)
    {
        // Because && short-circuits, a key counted as a company is never tested as an individual.
        // contacts.Add still tests type 11, so a key of none of the three kinds adds to no count.
        if (!companies.Add(entryKey) && !individuals.Add(entryKey)) //if none of these, it goes to contacts
            contacts.Add(entryKey);

    }
    public override string ToString()
    {
        // With entries, formatStringDetailed gets the total as {0} and the joined parts as {1}, in
        // company, individual, contact order. For example, 2 companies and 1 contact give two
        // parts, with the contact using its singular format. With none, formatString gets only the
        // total 0.
        if (total > 0)
        {
            string seperator = ", ";
            string list = Join(seperator, new string[] { companies.ToString(), individuals.ToString(), contacts.ToString() });
            return string.Format(formatStringDetailed, total, list);
        }
        return string.Format(formatString, total);
    }
    string Join(string separator, string[] strings)
    {
        string joined = "";
        foreach (string s in strings)
        {
            // Counters at zero return empty text and are skipped, so no doubled separator appears;
            // if every part is blank, the result is empty.
            if (s.Trim() != string.Empty)
                joined += s + separator;
        }

        if (joined == string.Empty)
            return string.Empty;
        return joined.Substring(0, joined.Length - separator.Length);
    }
}

class ABCounter
{
    private int m_Count;
    public int Count
    {
        get { return m_Count; }
    }
    int m_Type;

    string formatString;
    string formatStringSingular;

    public ABCounter(string FormatString, string FormatStringSingular, int Type)
    {
        formatString = FormatString;
        formatStringSingular = FormatStringSingular;
        m_Type = Type;
        m_Count = 0;
    }
    public bool Add(string entryKey)
    {
        if (ObjectType.IsForObject(entryKey, m_Type))
        {
            m_Count++;
            return true;
        }
        return false;
    }
    public override string ToString()
    {
        // Zero yields nothing so that Join can drop it; exactly one uses the singular format, and
        // anything else uses the plural.
        if (Count == 0)
            return string.Empty;
        if (Count == 1)
            return string.Format(formatStringSingular, Count);
        return string.Format(formatString, Count);
    }
}
