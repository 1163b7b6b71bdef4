/*
 * Holds the text resources that can be customized for each application module. CustomizationStr
 * carries one resource's id, default value and type, and CustomizationStrCol is a typed list of
 * them that can be looked up by position or by id. CustomizationModule pairs a
 * CustomizationModuleType with its own empty CustomizationStrCol, which callers fill through Add.
 * It converts a module type to a fixed name string and back, so the module can be built from
 * either form.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using Valraria.Data;
using System.Globalization;
using System.Resources;

namespace Valraria.Administrator
{
    public class CustomizationStr
    {
        public string ResourceId
        {
            get
            {
                return m_ResourceName;
            }

            set
            {
                m_ResourceName = value;
            }
        }

        public string DefaultValue
        {
            get
            {
                return m_DefaultValue;
            }

            set
            {
                m_DefaultValue = value;
            }
        }

        /// <summary>
        /// Write-only: the stored type is read back only as text, through ResourceTypeString.
        /// </summary>
        public CustomizationResType ResourceType
        {
            set
            {
                m_ResourceType = value;
            }
        }

        /// <summary>
        /// Translated on every read, so if ResourceType was never set the enum's default value is
        /// what gets translated.
        /// </summary>
        public string ResourceTypeString
        {
            get
            {
                return Customization.TranslateResourceType(m_ResourceType);
            }
        }

        private string m_ResourceName;
        private string m_DefaultValue;
        private CustomizationResType m_ResourceType;
    }

    public class CustomizationStrCol : System.Collections.CollectionBase
    {
        public CustomizationStr this[int index]
        {
            get
            {
                return (CustomizationStr)this.List[index];
            }
        }

        /// <summary>
        /// Linear scan with case-sensitive string equality; on duplicate ids the first added wins,
        /// and null is returned when nothing matches or the list is empty.
        /// </summary>
        public CustomizationStr this[string strResId]
        {
            get
            {
                foreach (CustomizationStr str in this.List)
                {
                    if (str.ResourceId == strResId)
                    {
                        return str;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the zero-based position the item was stored at, which can then be used with the
        /// int indexer.
        /// </summary>
        public int Add(CustomizationStr custStr)
        {
            return this.List.Add(custStr);
        }

        /// <summary>
        /// CustomizationStr does not override Equals, so this matches by reference; CollectionBase
        /// throws ArgumentException when the item is not in the list.
        /// </summary>
        public void Remove(CustomizationStr custStr)
        {
            this.List.Remove(custStr);
        }     
    }

    public class CustomizationModule
    {
        public CustomizationModuleType Module
        {
            get
            {
                return m_ModuleType;
            }

            set
            {
                m_ModuleType = value;
            }
        }

        /// <summary>
        /// Created by both constructors, so it is never null; there is no setter, so callers change
        /// its contents rather than replace it.
        /// </summary>
        public CustomizationStrCol CustomizationStrs
        {
            get
            {
                return m_customizationStrs;
            }
        }

        public string ModuleName
        {
            get
            {
                return GetModuleName(m_ModuleType);
            }
        }

        /// <summary>
        /// Any value not listed falls back to the shared module name, so a new enum member added
        /// without a case here silently maps to MA_SHARED.
        /// </summary>
        public static string GetModuleName(CustomizationModuleType moduleType)
        {
            switch (moduleType)
            {
                case CustomizationModuleType.Customer:
                    return ModuleName_Customer;
                case CustomizationModuleType.Employee:
                    return ModuleName_Employee;
                case CustomizationModuleType.EmployeeAdministrator:
                    return ModuleName_EmployeeAdmin;
                case CustomizationModuleType.Partner:
                    return ModuleName_Partner;
                case CustomizationModuleType.Shared:
                    return ModuleName_Shared;
                case CustomizationModuleType.Wireless:
                    return ModuleName_Wireless;
                case CustomizationModuleType.Calendar:
                    return ModuleName_Calendar;
                default:
                    return ModuleName_Shared;
            }
        }

        public const string ModuleName_Employee = "MA_EMPLOYEE";
        public const string ModuleName_Partner = "MA_PARTNER";
        public const string ModuleName_Customer = "MA_CUSTOMER";
        public const string ModuleName_Wireless = "MA_WIRELESS";
        public const string ModuleName_EmployeeAdmin = "MA_EMPADMIN";
        public const string ModuleName_Shared = "MA_SHARED";
        /// <summary>
        /// Unlike the others this name has no MA_ prefix; the name constructor still matches it
        /// case-insensitively, e.g. "calendar" gives Calendar.
        /// </summary>
        public const string ModuleName_Calendar = "Calendar";

        public CustomizationModule( CustomizationModuleType moduleType )
        {
            m_ModuleType = moduleType;
            m_customizationStrs = new CustomizationStrCol();
        }

        /// <summary>
        /// Both sides are upper-cased, so the match ignores case: "ma_partner" gives Partner. A
        /// null name fails at the first ToUpper call, and an unknown name throws before the
        /// collection is created.
        /// </summary>
        public CustomizationModule( string moduleName )
        {
            if ( moduleName.ToUpper() == ModuleName_Customer.ToUpper() )
            {
                m_ModuleType = CustomizationModuleType.Customer;
            }
            else if ( moduleName.ToUpper() == ModuleName_Partner.ToUpper() )
            {
                m_ModuleType = CustomizationModuleType.Partner;
            }
            else if ( moduleName.ToUpper() == ModuleName_Employee.ToUpper() )
            {
                m_ModuleType = CustomizationModuleType.Employee;
            }
            else if ( moduleName.ToUpper() == ModuleName_EmployeeAdmin.ToUpper() )
            {
                m_ModuleType = CustomizationModuleType.EmployeeAdministrator;
            }
            else if ( moduleName.ToUpper() == ModuleName_Wireless.ToUpper() )
            {
                m_ModuleType = CustomizationModuleType.Wireless;
            }
            else if ( moduleName.ToUpper() == ModuleName_Shared.ToUpper() )
            {
                m_ModuleType = CustomizationModuleType.Shared;
            }
            else if ( moduleName.ToUpper() == ModuleName_Calendar.ToUpper() )
            {
                m_ModuleType = CustomizationModuleType.Calendar;
            }
            else
            {
                throw( new Exception( "Unsupported module!" ) );
            }

            // Reached only once a type has been chosen, so a constructed module always has both a
            // known type and an empty collection.
            m_customizationStrs = new CustomizationStrCol();
        }

        private CustomizationModuleType m_ModuleType;
        private CustomizationStrCol m_customizationStrs;        
    }
}
