/*
 * Maps a key string to an integer type code by parsing it as an MxKey and testing it against
 * object names in a fixed order. It returns the code of the first match, or Unknown when parsing
 * fails or nothing matches. IsForObject and IsForAbEntryOrCompanyOrContactOrIndividual are thin
 * comparisons on that code, and SpecialUDFTypeID holds three UDF type IDs.
 */
using System;

using Valraria.Data;

namespace Valraria.Dashboard
{
    public partial class ObjectType
    {
        /// <summary>
        /// GetObjectType returns Unknown for unparseable or unrecognized keys and never returns
        /// UnknownAbEntry.
        /// </summary>
        public const int Unknown = -1;
		public const int UnknownAbEntry = -2;

        /// <summary>
        /// Codes 1 through 21 are each used once, so any returned positive code identifies exactly
        /// one object name.
        /// </summary>
        public const int AbEntry = 1;
        public const int Company = 10;
        public const int Contact = 11;
        public const int Individual = 12;
		public const int Article = 13;
		public const int OpportunitySuccessFactor = 14;
		public const int OpportunityRole = 15;
		public const int OpportunityStep = 16;
		public const int OpportunityActivity = 17;

		public const int ActionPlan = 18;
		public const int ActionPlanAppointment = 19;
		public const int ActionPlanTask = 20;
		public const int ActionPlanTemplate = 21;

        public const int CsCase = 2;
        public const int Opportunity = 3;
        public const int Campaign = 4;
        public const int User = 5;
        public const int Group = 6;

    	public const int Note = 7;

        public const int Appointment = 8;

        public const int Task = 9;


        #region Obtain given Key Object type

        /// <summary>
        /// Get Object type by passed Key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetObjectType(String key)
        {

            MxKey mxKey = null;
            try
            {
                mxKey = new MxKey(key);
            }
            catch
            {
                // Any exception from parsing, whatever its cause, becomes Unknown instead of
                // reaching the caller.
                return Unknown;
            }

            // Tests run top to bottom and the first match wins, so if a key satisfied more than
            // one name, the earlier test decides the code.
            if (mxKey.IsForObject("AbEntry"))
            {
                return AbEntry;
            }
            if (mxKey.IsForObject("Company"))                     //Contacts
            {
                return Company;
            }
            if (mxKey.IsForObject("Contact"))                     //Contacts
            {
                return Contact;
            }
            if (mxKey.IsForObject("Individual"))                  //Contacts
            {
                return Individual;
            }
            if (mxKey.IsForObject("CSCase"))                      //Case
            {
                return CsCase;
            }
            if (mxKey.IsForObject("Opportunity"))                 //Opportunity    
            {
                return Opportunity;
            }
            if (mxKey.IsForObject("Campaign"))                    //Campaign
            {
                return Campaign;
            }
            if (mxKey.IsForObject("User"))                        //User
            {
                return User;
            }
            if (mxKey.IsForObject("Group"))                       //Group
            {
                return Group;
            }
            if (mxKey.IsForObject("Note"))                        //Note
            {
                return Note;
            }
            if (mxKey.IsForObject("Appointment"))                 //Appointment
            {
                return Appointment;
            }
            if (mxKey.IsForObject("Task"))                       //Task
            {
                return Task;
            }
            if (mxKey.IsForObject("Article"))                     //Article
            {
                return Article;
            }
            if (mxKey.IsForObject("OpportunitySuccessFactor"))    //OpportunitySuccessFactor
            {
                return OpportunitySuccessFactor;
            }
            if (mxKey.IsForObject("OpportunityRole"))			  //OpportunityRole
            {
                return OpportunityRole;
            }
            if (mxKey.IsForObject("OpportunityStep"))			  //OpportunityStep
            {
                return OpportunityStep;
            }
            if (mxKey.IsForObject("OpportunityActivity"))		//OpportunityActivity
            {
                return OpportunityActivity;
            }
            if (mxKey.IsForObject("ActionPlan"))				 //ActionPlan
            {
                return ActionPlan;
            }
            // The template appointment and template task names map to ActionPlanAppointment and
            // ActionPlanTask, codes 19 and 20.
            if (mxKey.IsForObject("ActionPlanTemplateAppointment")) //ActionPlanTemplateAppointment
            {
                return ActionPlanAppointment;
            }
            if (mxKey.IsForObject("ActionPlanTemplateTask"))       //ActionPlanTemplateTask
            {
                return ActionPlanTask;
            }
            if (mxKey.IsForObject("ActionPlanTemplate"))          //ActionPlanTemplate
            {
                return ActionPlanTemplate;
            }
			
            //Default value if result of returning is UNKNOWN
            return Unknown;
        }


        /// <summary>
        /// Is a key for the passed object type
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public static bool IsForObject(string Key, int Type)
        {
            // Passing Unknown makes this true for any key that fails to parse or matches no name,
            // such as a malformed string.
            return Type == GetObjectType(Key);
        }

        public static bool IsForAbEntryOrCompanyOrContactOrIndividual(string Key)
        {
            int type = GetObjectType(Key);
            // True only for codes 1, 10, 11 and 12. An unparseable key gives Unknown and so
            // returns false.
            return (
                type == ObjectType.AbEntry ||
                type == ObjectType.Company ||
                type == ObjectType.Contact ||
                type == ObjectType.Individual 
                );
        }

        #endregion

    }

	/// <summary>
	/// All three IDs lie above 59999, so UdfManager.IsUdfPredefined returns false for each of them,
	/// for example 60025.
	/// </summary>
	public class SpecialUDFTypeID
	{
		public const int Category = 60025;
		public const int Product = 60028;		
		public const int ConfidenceRating = 60045;
	}
}
