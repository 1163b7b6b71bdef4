/*
 * Reads the field definitions and current values for one address book entry once, in the
 * constructor. It then answers per-field questions and writes new values for four fixed type ids:
 * Email1, Website, Email2 and Email3. Each private helper walks the loaded list and acts on the
 * first definition whose TypeId matches. When nothing matches, the helpers fall back to defaults
 * (false, 0, empty string, or no write). The public methods differ only in which type id they pass
 * to the shared helper.
 */
using System;

using Valraria.Data;

namespace Valraria.Wireless.DetailsOutput.AddressBook
{
	public class AddressBookEntrySDFs
	{
		/// <summary>
		/// These ids pick which definition each public accessor reads or writes; the accessors use
		/// no other ids.
		/// </summary>
		private const int c_iTypeIdEmail1 = 58850;
		private const int c_iTypeIdWebsite = 58851;
		private const int c_iTypeIdEmail2 = 58852;
		private const int c_iTypeIdEmail3 = 58853;
		/// <summary>
		/// Filled by the constructor; every lookup below scans it from the start.
		/// </summary>
		private UdfDefinitionList m_oUdfDefinitionList = null;
		private UdfAccess m_oDetAccess = null;
		private String m_sAbEntryKey = null;
		public AddressBookEntrySDFs(UdfAccess oDetAccess, String sAbEntryKey)
		{
			this.m_oDetAccess = oDetAccess;
			this.m_sAbEntryKey = sAbEntryKey;
			// The data read happens here, so constructing the object costs a query and later
			// lookups scan this list instead.
			this.m_oUdfDefinitionList = oDetAccess.ReadUdfDefinitionAndUdfList(m_sAbEntryKey, true);
		}
		/// <summary>
		/// Returns the Mandatory flag of the first definition with a matching TypeId, or false when
		/// none matches.
		/// </summary>
		private bool IsMandatory(int iTypeId)
		{
			bool MandatoryValue = false;
			foreach (UdfDefinition oUdfDefinition in m_oUdfDefinitionList)
			{
				if (oUdfDefinition.TypeId == iTypeId)
				{
					MandatoryValue = oUdfDefinition.Mandatory;
					break;
				}
			}
			return MandatoryValue;
		}
		/// <summary>
		/// Returns 0 when no definition has this TypeId.
		/// </summary>
		private int GetMaxChars(int iTypeId)
		{
			int MaxChars = 0;
			foreach (UdfDefinition oUdfDefinition in m_oUdfDefinitionList)
			{
				if (oUdfDefinition.TypeId == iTypeId)
				{
					MaxChars = oUdfDefinition.MaximumCharacters;
					break;
				}
			}
			return MaxChars;
		}
			
		/// <summary>
		/// Yields the empty string both when no definition matches and when the matching definition
		/// has no field value yet.
		/// </summary>
		private string GetStringValue(int iTypeId)
		{
			String StringValue = "";
			foreach (UdfDefinition oUdfDefinition in m_oUdfDefinitionList)
			{
				if (oUdfDefinition.TypeId == iTypeId)
				{
					if (null == oUdfDefinition.Field)
						return StringValue;
                    StringValue = oUdfDefinition.Field.ToString();
					break;
				}
			}
			return StringValue;
		}
		/// <summary>
		/// Writes against m_sAbEntryKey. If no definition matches the id, nothing is written and no
		/// error is raised.
		/// </summary>
		private void SetStringValue(int iTypeId, String sValue)
		{
			foreach (UdfDefinition oUdfDefinition in m_oUdfDefinitionList)
			{
				if (oUdfDefinition.TypeId == iTypeId)
				{
					// The cast throws InvalidCastException if the stored field is not an MxString.
					if (null != oUdfDefinition.Field) // Update existing record
					{
						MxString oMxString = (MxString)oUdfDefinition.Field;
						oMxString.Value = sValue;
						m_oDetAccess.Update(oMxString, m_sAbEntryKey);
						break;
					}
					else // Create a new record 
					{
						// No field exists yet, so an empty field is built from the definition and
						// inserted, not updated.
						MxField oField = oUdfDefinition.NewEmptyField(true);
						MxString oMxString = (MxString)oField;
						oMxString.Value = sValue;
						m_oDetAccess.Insert(oMxString, m_sAbEntryKey);
						break;
					}
				}
			}
		}

		public bool IsMandatoryWebsite()
		{
			return IsMandatory(c_iTypeIdWebsite);
		}
		public int GetMaxCharsWebsite()
		{
			return GetMaxChars(c_iTypeIdWebsite);
		}
		public String GetStringValueWebsite()
		{
			return GetStringValue(c_iTypeIdWebsite);
		}
		public void SetStringValueWebsite(string sValue)
		{
			SetStringValue(c_iTypeIdWebsite, sValue);
		}

		public bool IsMandatoryEmail1()
		{
			return IsMandatory(c_iTypeIdEmail1);
		}
		public int GetMaxCharsEmail1()
		{
			return GetMaxChars(c_iTypeIdEmail1);
		}
		public String GetStringValueEmail1()
		{
			return GetStringValue(c_iTypeIdEmail1);
		}
		public void SetStringValueEmail1(string sValue)
		{
			SetStringValue(c_iTypeIdEmail1, sValue);
		}

		public bool IsMandatoryEmail2()
		{
			return IsMandatory(c_iTypeIdEmail2);
		}
		public int GetMaxCharsEmail2()
		{
			return GetMaxChars(c_iTypeIdEmail2);
		}
		public String GetStringValueEmail2()
		{
			return GetStringValue(c_iTypeIdEmail2);
		}
		public void SetStringValueEmail2(string sValue)
		{
			SetStringValue(c_iTypeIdEmail2, sValue);
		}

		public bool IsMandatoryEmail3()
		{
			return IsMandatory(c_iTypeIdEmail3);
		}
		public int GetMaxCharsEmail3()
		{
			return GetMaxChars(c_iTypeIdEmail3);
		}
		public String GetStringValueEmail3()
		{
			return GetStringValue(c_iTypeIdEmail3);
		}
		public void SetStringValueEmail3(string sValue)
		{
			SetStringValue(c_iTypeIdEmail3, sValue);
		}
	}
}
