using System;

namespace Valraria.Wireless.Content.ABook
{
    /// <summary>
    /// Class used to hold information regarding a Find Matching set...
    /// </summary>
    public class FindMatchingSet
    {
        // instance variables regarding what the user wants to search template for.
        public bool				fmCompany					=true; 
        public bool				fmIndividual				=true; 
        public bool				fmContact					=true; 
        
        /// <summary>
        /// return a search string of the types of entries to be searched
        /// </summary>
        /// <returns></returns>
        public string SearchString()
        {   
            String searchtypes = "";
            // add the signs to the query if the check boxes are checked
            if(fmCompany)
                searchtypes = orIt(Search.EQ("AbEntryType","Company"), searchtypes);
            if(fmIndividual)
                searchtypes = orIt(Search.EQ("AbEntryType","Individual"), searchtypes);
            if(fmContact)
                searchtypes = orIt(Search.EQ("AbEntryType","Contact"), searchtypes);
            
            return searchtypes;
        }
        
        private string orIt(String orit, String with)
        {
            // The first term is returned on its own, so no OR is built with an empty operand.
            if(with.CompareTo(String.Empty) == 0)
                return orit;
            else
            {
                return Search.OR(orit, with);
            }
        }
    }
}
