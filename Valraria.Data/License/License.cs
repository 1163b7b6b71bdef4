using System;
using System.Collections.Generic;
using System.Globalization;

namespace Valraria.License
{
	public enum ProductType { Valraria, STANDARD, Portal, PartnerOnline, MP, MAXMAA, CAMEmail, WIRELESS }

	public enum LicenseType { NamedUser, PORTALUSER, WEB_ACCESS_USER, License_AddressBook, TRIALWARE, Service, MAND, ADDON, EVALUATION }

	/// <summary>A licence installed in the master configuration.</summary>
	public partial class LicenseDef
	{
		public LicenseType LicenseType;
		public string Prefix = "";
		public int Count;
	}

	/// <summary>
	/// The trial of a product: it counts from the first run, kept in the master configuration; the
	/// product is a trial while no licence is installed.
	/// </summary>
	public class TrialFullControl
	{
		public const int TrialDays = 30;
		private readonly ProductType product;

		public TrialFullControl(ProductType product) { this.product = product; }

		public bool IsTrialVersion() { return new LicenseControl().GetLicenseList().Count == 0; }

		public long GetTrialDays() { return TrialDays; }

		/// <summary>Whole days since the first run of the product.</summary>
		public long GetDaysPassed()
		{
			Valraria.Data.GlobalAccess ga = new Valraria.Data.GlobalAccess();
			string key = "TRIAL_START_" + product.ToString().ToUpperInvariant();
			string start = ga.GetMaConfigString("LICENSE", "", key);
			if (start.Length == 0)
			{
				start = DateTime.UtcNow.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				ga.SetMaConfigString("LICENSE", "", key, start);
			}
			return (long)(DateTime.UtcNow.Date - DateTime.ParseExact(start, "yyyy-MM-dd", CultureInfo.InvariantCulture)).TotalDays;
		}
	}

	/// <summary>Reads the licences installed in the master configuration (LICENSE settings).</summary>
	public partial class LicenseControl
	{
		public LicenseDefList GetLicenseList()
		{
			LicenseDefList list = new LicenseDefList();
			foreach (Valraria.Data.ConfigSetting s in Valraria.Data.AddressBookMaster.ReadMasterSettings("LICENSE_KEY"))
			{
				string[] parts = s.StringValue.Value.Split('|');
				LicenseDef def = new LicenseDef();
				int count;
				if (parts.Length < 3 || !Enum.IsDefined(typeof(LicenseType), parts[0]) || !int.TryParse(parts[2], out count)) continue;
				def.LicenseType = (LicenseType)Enum.Parse(typeof(LicenseType), parts[0]);
				def.Prefix = parts[1];
				def.Count = count;
				list.Add(def);
			}
			return list;
		}

		public int GetInstalledLicenseCount(string loginString, LicenseType type, string prefix)
		{
			int total = 0;
			foreach (LicenseDef def in GetLicenseList())
				if (def.LicenseType == type && (string.IsNullOrEmpty(prefix) || def.Prefix == prefix)) total += def.Count;
			return total;
		}

		/// <summary>How many users of the login's address book hold a licence of the type.</summary>
		public int GetEnabledLicenseCount(string loginString, LicenseType type, string prefix)
		{
			return Valraria.Data.AddressBookMaster.CountUsersWithLicense(loginString, type.ToString());
		}
	}
}
