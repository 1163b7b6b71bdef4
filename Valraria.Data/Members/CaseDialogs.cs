using System;

namespace Valraria.Data
{
	public partial class CSCaseAccess
	{
		/// <summary>Resolves the case as the customer portal's dialog asks: no article text in the mails.</summary>
		public void Resolve(CSCase record, int status, string resolvedBy, int feeType, double fee, double billingRate, double billableTime, string articleNumber, string details, bool createDraftArticle, bool notifyAssignee, bool notifyOwner, bool notifyCustomer)
		{
			Resolve(record, status, resolvedBy, feeType, fee, billingRate, billableTime, articleNumber, details, createDraftArticle, notifyAssignee, notifyOwner, notifyCustomer, false, false);
		}

		/// <summary>Keeps the text as the case's solution note: the note it has, else a new one.</summary>
		public void SetSolutionNote(CSCase record, string text)
		{
			Note solution = record.SolutionId.IsEmpty ? null : Store.Read<Note>(record.SolutionId.Value);
			if (solution != null)
			{
				solution.Text.Value = text ?? "";
				new NoteAccess(LoginString).Update(solution);
				return;
			}
			solution = AddNote(record, text);
			if (solution == null) return;
			record.SolutionId.Value = solution.Key;
			Update(record);
		}
	}
}
