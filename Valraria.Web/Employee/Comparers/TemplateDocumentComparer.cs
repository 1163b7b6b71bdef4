/*
 * Sorts TemplateDocument objects by Description.Value with the culture-invariant comparer; the
 * object overload casts each argument and forwards to the typed overload.
 */
using System.Collections;
using Valraria.Data;

namespace Valraria.Employee.Comparers
{
	public class TemplateDocumentComparer: IComparer
	{
		public int Compare(object x, object y)
		{
			return this.Compare( (TemplateDocument) x, (TemplateDocument) y  );
		}

		public int Compare(TemplateDocument x, TemplateDocument y)
		{
			return System.Collections.Comparer.DefaultInvariant.Compare(x.Description.Value,y.Description.Value);
		}
	}
}
