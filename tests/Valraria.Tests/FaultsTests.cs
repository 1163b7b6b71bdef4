using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class FaultsTests : SalesAddressBook
	{
		[Fact]
		public void ATaskIsStoredWithTheDateAndTimeTheDialogSetInItsParts()
		{
			Task task = new Task();
			task.Text.Value = "Call the harbour master";
			task.DateTime.DateValue = "2026-12-14";
			task.DateTime.TimeValue = "2026-12-13 10:30:00.000";
			TaskAccess access = master.CreateTaskAccess(login);
			access.Insert(task);

			Task stored = access.ReadList("")[0];
			Assert.Equal("2026-12-14", stored.DateTime.DateValue);
			Assert.Equal("10:30:00", stored.DateTime.TimeValue);
		}

		[Fact]
		public void AnOpportunityNotYetStoredIsNotScheduled()
		{
			Assert.False(master.CreateOpportunityAccess(login).ReadIsOpportunityScheduled(new Opportunity().Key));
		}
	}
}
