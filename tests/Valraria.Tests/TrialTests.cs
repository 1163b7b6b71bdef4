/*
 * Checks a fresh trial: it counts zero days of 30, and no licence is installed.
 */
using System;
using Valraria.License;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class TrialTests : IDisposable
	{
		/// <summary>
		/// Each test gets a new data folder, which Dispose releases.
		/// </summary>
		private readonly DataFolder folder = new DataFolder();
		public void Dispose() { folder.Dispose(); }

		[Fact]
		public void TrialCountsFromTheFirstRunAndNoLicenceIsInstalled()
		{
			TrialFullControl trial = new TrialFullControl(ProductType.CAMEmail);
			Assert.True(trial.IsTrialVersion());
			Assert.Equal(0, trial.GetDaysPassed());
			Assert.Equal(30, trial.GetTrialDays());
			Assert.Empty(new LicenseControl().GetLicenseList());
		}
	}
}
