/*
 * Tests call the web methods for notes, documents, tasks, appointments, cases and opportunity
 * stages, then check the result in the store or through the data layer. xUnit builds a new
 * instance for each test, so the constructor gives every test its own company and its own store
 * opened on the logged-in database server. Records are set up either directly through that store
 * or through the data layer's access objects, and error messages are compared as exact texts.
 */
extern alias webservice;
using System;
using System.Collections;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;
using WebDefaultNote = webservice::DefaultNote;
using WebDocument = webservice::Document;
using WebOpportunityStage = webservice::OpportunityStage;
using WebTask = webservice::Task;

namespace Valraria.Tests
{
	/// <summary>The web methods of the address book's other records: notes, documents, tasks, appointments, cases, opportunity stages.</summary>
	[Collection("data folder")]
	public class WebServiceRecordsTests : SalesAddressBook
	{
		/// <summary>
		/// Opened on the database server of the logged-in session, so records saved here are seen
		/// by the web methods, and what they change can be read back without going through the
		/// service.
		/// </summary>
		private readonly AbStore store;
		/// <summary>
		/// The constructor inserts this company, so every test has one entry to attach records to.
		/// </summary>
		private readonly Company acme = new Company();
		private ErrorMessage error;

		public WebServiceRecordsTests()
		{
			store = new AbStore(master.CreateNoteAccess(login).GetLoggedInDbServer());
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
		}

		private static bool InRequest(Func<bool> call) { return WebServiceTests.InRequest(call); }

		/// <summary>
		/// Saves a stage with the given percent range and returns it, so that WebStage can copy the
		/// key it was saved under.
		/// </summary>
		private OpportunityStage Stage(string name, int from, int to)
		{
			OpportunityStage stage = new OpportunityStage();
			stage.Name.Value = name;
			stage.From.Value = from;
			stage.To.Value = to;
			store.Save(stage);
			return stage;
		}

		/// <summary>
		/// Copies only the key, name and range into the web type; every other field stays at the
		/// web type's default.
		/// </summary>
		private static WebOpportunityStage WebStage(OpportunityStage stage)
		{
			WebOpportunityStage web = new WebOpportunityStage();
			web.Key = stage.Key;
			web.Name.Value = stage.Name.Value;
			web.From.Value = stage.From.Value;
			web.To.Value = stage.To.Value;
			return web;
		}

		[Fact]
		public void OpportunityStageIsRenamedAndItsRangeKept()
		{
			WebOpportunityStage web = WebStage(Stage("Lead", 0, 20));
			web.Name.Value = "Prospect";
			// Only the name differs from the stored stage, so after the update the stored range
			// must still end at 20.
			Assert.True(InRequest(() => new Service().OpportunityAccessUpdateOpportunityStage(login, ref web, out error)));
			OpportunityStage stored = store.Read<OpportunityStage>(web.Key);
			Assert.Equal("Prospect", stored.Name.Value);
			Assert.Equal(20, stored.To.Value);

			// From is set to 50 while To stays 20, and the service refuses the update with this
			// range message.
			web.From.Value = 50;
			Assert.False(InRequest(() => new Service().OpportunityAccessUpdateOpportunityStage(login, ref web, out error)));
			Assert.Equal("The stage's range must lie within 0 to 100 percent.", error.Message);
		}

		[Fact]
		public void StagesThatOverlapOrLeaveAGapAreFound()
		{
			// The ranges 0–40 and 30–60 share 30–40, so both are marked overlapping; 70–100
			// touches neither, and nothing covers 60–70, so the set is reported incomplete.
			WebOpportunityStage[] stages = { WebStage(Stage("Lead", 0, 40)), WebStage(Stage("Proposal", 30, 60)), WebStage(Stage("Won", 70, 100)) };
			bool incomplete = false;
			Assert.True(InRequest(() => new Service().OpportunityAccessValidateOpportunityStages(login, ref stages, ref incomplete, out error)));
			Assert.True(stages[0].IsOverlapping && stages[1].IsOverlapping && !stages[2].IsOverlapping);
			Assert.True(incomplete);
		}

		[Fact]
		public void LoggingTimeZoneOffsetSetForTasksIsTheAppointmentsToo()
		{
			// The offset is set through the task methods and read through the appointment methods,
			// so both must use one shared value.
			Assert.True(InRequest(() => new Service().TaskAccessSetLoggingTimeZoneOffset(login, -5.5, out error)));
			double offset = 0;
			Assert.True(InRequest(() => new Service().AppointmentAccessGetLoggingTimeZoneOffset(login, ref offset, out error)));
			Assert.Equal(-5.5, offset);
		}

		[Fact]
		public void DeletingARecurringAppointmentForAllDeletesItsSetOnly()
		{
			// The first two appointments share one text and a weekly recurrence; the third has the
			// same recurrence settings but a different text.
			Appointment[] set = new Appointment[3];
			for (int i = 0; i < 3; i++)
			{
				set[i] = new Appointment();
				set[i].Text.Value = i < 2 ? "Weekly review" : "Dentist";
				set[i].IsRecurring.Value = 1;
				set[i].RecurringFrequency.Value = 7;
				set[i].RecurringStartDate.Value = "2026-01-05";
				// For i = 0, 1 and 2 the day becomes 05, 12 and 19, one week apart.
				set[i].DateTime.Value = "2026-01-" + (5 + 7 * i).ToString("00") + " 09:00:00";
				store.Save(set[i]);
			}
			// Deleting the first appointment must also remove the second one with the same text,
			// while the third appointment is kept.
			Assert.True(InRequest(() => new Service().AppointmentAccessDelete(login, set[0].Key, false, true, out error)));
			Assert.Null(store.Read<Appointment>(set[1].Key));
			Assert.NotNull(store.Read<Appointment>(set[2].Key));
		}

		[Fact]
		public void SolutionNoteOfACaseIsItsNotesText()
		{
			Note note = new Note();
			note.Text.Value = "Replaced the fuse.";
			master.CreateNoteAccess(login).Insert(note);
			CSCase record = new CSCase();
			record.Subject.Value = "No power";
			// The case points to the note through its solution id, and the web method returns that
			// note's text.
			record.SolutionId.Value = note.Key;
			store.Save(record);
			string text = null;
			Assert.True(InRequest(() => new Service().CSCaseAccessGetSolutionNote(login, record.Key, ref text, out error)));
			Assert.Equal("Replaced the fuse.", text);
		}

		[Fact]
		public void DefaultNoteOfAnUnknownUserIsNotFound()
		{
			WebDefaultNote note = null;
			// For an unknown user key the call fails with this message, and the ref note stays
			// null.
			Assert.False(InRequest(() => new Service().NoteAccessReadDefaultCSCaseNote(login, "User/NOBODY", ref note, out error)));
			Assert.Equal("The user was not found.", error.Message);
			Assert.Null(note);
		}

		[Fact]
		public void DocumentsAreReadUpToTheMaximum()
		{
			// Two documents with one-byte contents are attached to the company, so a maximum of 1
			// must cut the list.
			foreach (string name in new[] { "offer", "contract" })
			{
				Document document = new Document();
				document.ParentKey = acme.Key;
				document.Description.Value = name;
				master.CreateDocumentAccess(login).Insert(document, name + ".txt", new byte[] { 1 });
			}
			WebDocument[] found = null;
			Assert.True(InRequest(() => new Service().DocumentAccessReadList(login, "", 1, ref found, out error)));
			Assert.Single(found);
		}

		[Fact]
		public void MostRecentLoggedNoteIsTheUsersLatest()
		{
			NoteAccess notes = master.CreateNoteAccess(login);
			// The later-dated note is inserted first, so the expected result shows that the latest
			// date wins and not the insertion order.
			foreach (string[] n in new[] { new[] { "2026-03-01 09:00:00", "Called back" }, new[] { "2026-01-05 10:00:00", "First call" } })
			{
				Note note = new Note();
				note.ParentKey.Value = acme.Key;
				note.DateTime.Value = n[0];
				note.Text.Value = n[1];
				notes.Insert(note);
			}
			string text = null;
			Assert.True(InRequest(() => new Service().AppointmentAccessGetMostRecentLoggedNote(login, ref text, out error)));
			Assert.Equal("Called back", text);
		}

		[Fact]
		public void CompetitorsAndAPartnerAddedByKeyAreLinkedWithTheirDescriptions()
		{
			OpportunityAccess access = master.CreateOpportunityAccess(login);
			Opportunity deal = new Opportunity(acme.Key);
			deal.Objective.Value = "Sell 10 licences";
			access.Insert(deal);
			string[] keys = new string[3];
			for (int i = 0; i < 3; i++)
			{
				Company c = new Company();
				c.CompanyName.Value = "Firm " + i;
				master.CreateAbEntryAccess(login).Insert(c);
				keys[i] = c.Key;
			}
			// Two competitors and one partner are linked, each with its own description text.
			Assert.True(InRequest(() => new Service().OpportunityAccessAddCompetitorLink(login, deal.Key, keys[0], false, "cheaper", out error)));
			Assert.True(InRequest(() => new Service().OpportunityAccessAddCompetitorLink(login, deal.Key, keys[1], false, "faster", out error)));
			Assert.True(InRequest(() => new Service().OpportunityAccessAddPartnerLink(login, deal.Key, keys[2], false, "reseller", out error)));
			Hashtable descriptions = null;
			// The read fills the hashtable with descriptions keyed by the linked entry's key; a
			// count of 2 shows that the partner is not listed as a competitor.
			Assert.Equal(2, access.ReadCompetitorList(deal, ref descriptions).Count);
			Assert.Equal("faster", descriptions[keys[1]]);
			// The table is reset so that the partner read fills a fresh one.
			descriptions = null;
			Assert.Equal(keys[2], access.ReadPartnerList(deal, ref descriptions)[0].Key);
			Assert.Equal("reseller", descriptions[keys[2]]);
		}

		[Fact]
		public void TaskWithABadDateIsRefusedAndTheTasksStillRead()
		{
			WebTask task = new WebTask();
			task.Text.Value = "Call";
			// Month 13 and day 45 make the value no date, so the insert is refused with a message
			// quoting the input.
			task.DateTime.Value = "2026-13-45T10:00:00";
			Assert.False(InRequest(() => new Service().TaskAccessInsert(login, ref task, acme.Key, "", out error)));
			Assert.Equal("\"2026-13-45T10:00:00\" is not a date.", error.Message);
			task.DateTime.Value = "2026-12-20T10:00:00";
			// The task is passed by ref, so the service can write into it, and the update below
			// reuses the same object.
			Assert.True(InRequest(() => new Service().TaskAccessInsert(login, ref task, acme.Key, "", out error)));
			task.DateTime.Value = "2026-13-45T10:00:00";
			// Date and time parts are cleared so that only the invalid combined value remains for
			// the update to parse.
			task.DateTime.DateValue = task.DateTime.TimeValue = "";
			Assert.False(InRequest(() => new Service().TaskAccessUpdate(login, ref task, out error)));
			WebTask[] tasks = null;
			Assert.True(InRequest(() => new Service().TaskAccessReadList(login, "", null, 0, ref tasks, out error)));
			// The failed update left the task unchanged, so the stored task still has the earlier
			// valid date.
			Assert.Equal("2026-12-20", Assert.Single(tasks).DateTime.DateValue);
		}
	}
}
