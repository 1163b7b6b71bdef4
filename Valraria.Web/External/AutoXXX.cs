/*
 * Builds an in-memory tree from an XML element shaped as forms, then form, then column, then one
 * AutoBlock per column child. Each class's Load sets NodeName, rejects an element with any other
 * name, and then creates and loads one child object per child node. Arrays are sized from
 * ChildNodes.Count, so every child node the document keeps, including comments or text, must carry
 * the expected element name or Load throws. The SetAttribute helpers copy a lowercase-named
 * attribute into a field and leave the field unchanged when the attribute is absent.
 */
using System;

namespace Valraria.External
{
	public class AutoBase 
	{
		/// <summary>
		/// Empty until a subclass's Load assigns it, and that assignment must come before
		/// NodeCheck.
		/// </summary>
		protected string NodeName = "";
		protected void NodeCheck(System.Xml.XmlNode node) 
		{
			// Both sides are lowercased, so an element named "Form" passes where "form" is
			// expected.
			if (node.Name.ToLower() != NodeName.ToLower()) 
			{
				throw new Exception(string.Format("AutoXXX::Load: '{0}' node expected.", NodeName));
			}
		}

		/// <summary>
		/// A missing attribute, or a node such as text whose Attributes is null, raises
		/// NullReferenceException, which is caught, so the ref field keeps the value it already
		/// had.
		/// </summary>
		protected void SetAttribute(ref string Attribute, System.Xml.XmlNode node, string AttributeKey) 
		{
			try 
			{
				Attribute = _setAttribute(node, AttributeKey);
			} 
			catch (NullReferenceException) 
			{
			}
		}

		protected void SetAttribute(ref int Attribute, System.Xml.XmlNode node, string AttributeKey) 
		{
			try 
			{
				// int.Parse is not guarded: a present but non-numeric value throws FormatException
				// out of Load.
				Attribute = int.Parse(_setAttribute(node, AttributeKey));
			} 
			catch (NullReferenceException) 
			{
			}
		}

		protected void SetAttribute(ref bool Attribute, System.Xml.XmlNode node, string AttributeKey) 
		{
			try 
			{
				// Convert.ToBoolean accepts only "true" or "false" in any letter case; a value
				// such as "1" throws FormatException.
				Attribute = Convert.ToBoolean(_setAttribute(node, AttributeKey));
			} 
			catch (NullReferenceException) 
			{
			}
		}
		
		/// <summary>
		/// Returns the value of the attribute with the specified (lower-cased) key in the
		/// specified node. Throws a NullReferenceException if the attribute is missing.
		/// </summary>
		/// <param name="node"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		private string _setAttribute(System.Xml.XmlNode node, string key) 
		{
			// The XmlAttributeCollection indexer is case-sensitive, so an attribute written as
			// "Title" in the XML is not found for the key "title".
			if (node.Attributes[key.ToLower()] == null) 
			{
				throw new NullReferenceException();
			}

			return node.Attributes[key.ToLower()].Value;		
		}
	}

	public class AutoForms : AutoBase 
	{
		public AutoForm[] Forms;
		
		public void Load(System.Xml.XmlNode node) 
		{
			NodeName = "forms";
			NodeCheck(node);
			Forms = new AutoForm[node.ChildNodes.Count];
			int i = 0;
			foreach(System.Xml.XmlNode curNode in node.ChildNodes) 
			{
				Forms[i] = new AutoForm();
				Forms[i++].Load(curNode);
			}
		}
	}

	public class AutoForm : AutoBase 
	{
		public string Title;
		public string ObjectType;
		public string[] Parameters;
		public AutoColumn[] Columns;
	
		public void Load(System.Xml.XmlNode node) 
		{
			NodeName = "form";
			NodeCheck(node);
			SetAttribute(ref Title, node, "title");
			SetAttribute(ref ObjectType, node, "objecttype");
			// One slot is made for each child that is not a "parameters" element.
			int columnCount = 0;
			// Counting first makes Columns hold exactly the non-parameters children, with no empty
			// slots.
			foreach(System.Xml.XmlNode countNode in node.ChildNodes) 
			{
				if (countNode.Name.ToLower() != "parameters") 
				{
					columnCount++;
				}
			}
			Columns = new AutoColumn[columnCount];
			int i = 0;
			foreach(System.Xml.XmlNode curNode in node.ChildNodes) 
			{
				if (curNode.Name.ToLower() == "parameters") 
				{
					// A second parameters element replaces the array built from the first; with
					// none, Parameters stays null.
					Parameters = new string[curNode.ChildNodes.Count];
					int j = 0;
					foreach(System.Xml.XmlNode paramNode in curNode.ChildNodes) 
					{
						// InnerText is the text of a text node and the contained text of an
						// element node.
						Parameters[j++] = paramNode.InnerText;
					}
					continue;
				}

				Columns[i] = new AutoColumn();
				Columns[i++].Load(curNode);
			}
		}
	}

	public class AutoColumn : AutoBase 
	{
		public AutoBlock[] Blocks;

		public void Load(System.Xml.XmlNode node) 
		{
			NodeName = "column";
			NodeCheck(node);
			Blocks = new AutoBlock[node.ChildNodes.Count];
			int i = 0;
			foreach(System.Xml.XmlNode curNode in node.ChildNodes) 
			{
				Blocks[i] = new AutoBlock();
				Blocks[i++].Load(curNode);
			}
		}
	}
}
