// Stand-in for the strategy library program, which keeps the opportunity strategies of an address book outside the
// portals (the portals and the data web service only read the library). A console command: it logs into the address
// book (by its name) as a user, as the portals do, and with the user's rights StrategyLibraryInsert, -Modify and
// -Delete adds, replaces or deletes a library strategy (a name; steps, each with activities; roles; success factors)
// in the address book's store, or lists the strategies. Each role and success factor gets no standing: the portals'
// strategy pages add them.
//
//   StrategyLibrary <address book> <user ID> <password> list
//   StrategyLibrary <address book> <user ID> <password> add <name> [step=<name>[:<activity>,<activity>...]]...
//                   [role=<name>[:<weight>]]... [factor=<name>[:<weight>]]...
//   StrategyLibrary <address book> <user ID> <password> delete <name>
//
// "add" of a name the library holds replaces that strategy. It exits with 0, or prints why and exits with 1 (a refused
// "add" changes nothing: the strategy and its parts are stored once all the arguments are read).
using System;
using System.Collections;
using System.IO;
using Valraria.Data;

class StrategyLibrary
{
	static int Main(string[] args)
	{
		if (args.Length < 4 || (args[3] != "list" && args.Length < 5))
		{
			Console.Error.WriteLine("usage: StrategyLibrary <address book> <user ID> <password> list | add <name> [step=<name>[:<activity>,...]]... [role=<name>[:<weight>]]... [factor=<name>[:<weight>]]... | delete <name>");
			return 1;
		}
		try
		{
			AddressBook book = null;
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList())
				if (string.Equals(ab.Name.Value, args[0], StringComparison.OrdinalIgnoreCase)) book = ab;
			if (book == null) throw new MxException("No address book " + args[0] + ".");
			AddressBookMaster master = new AddressBookMaster(book.Key);
			string login = master.Login(args[1], args[2]);
			User user = master.CreateUserAccess(login).GetLoggedInUser(login);
			AbStore store = new AbStore(Path.Combine(AddressBookMaster.DataFolder, book.Path.Value));
			OpportunityStrategy found = null;
			foreach (OpportunityStrategy s in store.ReadAll<OpportunityStrategy>())
			{
				if (!s.OpportunityKey.IsEmpty) continue;
				if (args[3] == "list") Console.WriteLine(s.Name.Value);
				else if (s.Name.Value == args[4]) found = s;
			}
			if (args[3] == "list") return 0;
			if (args[3] != "add" && args[3] != "delete") throw new MxException("Unknown command " + args[3] + ".");
			if (args[3] == "delete" && found == null) throw new MxException("No strategy " + args[4] + " in the library.");
			if (!(args[3] == "delete" ? user.Rights.StrategyLibraryDelete : found != null ? user.Rights.StrategyLibraryModify : user.Rights.StrategyLibraryInsert).Value)
				throw new MxException(user.UserId.Value + " may not " + (found == null ? "add to" : args[3] == "add" ? "modify" : "delete from") + " the strategy library.");
			if (args[3] == "delete") { Delete(store, found.Key); return 0; }
			OpportunityStrategy strategy = new OpportunityStrategy();
			strategy.Key += AbStore.NewKey();
			strategy.Name.Value = args[4];
			ArrayList parts = new ArrayList();
			parts.Add(strategy);
			for (int i = 5; i < args.Length; i++)
			{
				int eq = args[i].IndexOf('=');
				string kind = eq < 0 ? "" : args[i].Substring(0, eq);
				string[] value = args[i].Substring(eq + 1).Split(new char[] { ':' }, 2);
				if (kind == "step")
				{
					OpportunityStep step = new OpportunityStep();
					step.Name.Value = value[0];
					step.Order.Value = i;
					step.Key += AbStore.NewKey();
					step.StrategyKey = strategy.Key;
					parts.Add(step);
					string[] activities = value.Length > 1 ? value[1].Split(',') : new string[0];
					for (int a = 0; a < activities.Length; a++)
					{
						OpportunityActivity activity = new OpportunityActivity();
						activity.Name.Value = activities[a];
						activity.Order.Value = a + 1;
						activity.StepKey = step.Key;
						parts.Add(activity);
					}
				}
				else if (kind == "role")
				{
					OpportunityRole role = new OpportunityRole();
					role.Name.Value = value[0];
					role.Weight.Value = value.Length > 1 ? int.Parse(value[1]) : 0;
					role.StrategyKey = strategy.Key;
					parts.Add(role);
				}
				else if (kind == "factor")
				{
					OpportunitySuccessFactor factor = new OpportunitySuccessFactor();
					factor.Name.Value = value[0];
					factor.Weight.Value = value.Length > 1 ? int.Parse(value[1]) : 0;
					factor.StrategyKey = strategy.Key;
					parts.Add(factor);
				}
				else throw new MxException("Not a step, role or factor: " + args[i] + ".");
			}
			if (found != null) Delete(store, found.Key);
			foreach (MxObject part in parts) store.Save(part);
			return 0;
		}
		catch (Exception e)
		{
			Console.Error.WriteLine(e is MxException ? ((MxException)e).ErrorMessage : e.Message);
			return 1;
		}
	}

	/// <summary>Deletes the library strategy and its parts.</summary>
	static void Delete(AbStore store, string strategyKey)
	{
		foreach (OpportunityRole r in store.ReadAll<OpportunityRole>())
			if (r.StrategyKey == strategyKey) store.Delete(typeof(OpportunityRole), r.Key);
		foreach (OpportunitySuccessFactor f in store.ReadAll<OpportunitySuccessFactor>())
			if (f.StrategyKey == strategyKey) store.Delete(typeof(OpportunitySuccessFactor), f.Key);
		foreach (OpportunityStep s in store.ReadAll<OpportunityStep>())
		{
			if (s.StrategyKey != strategyKey) continue;
			foreach (OpportunityActivity a in store.ReadAll<OpportunityActivity>())
				if (a.StepKey == s.Key) store.Delete(typeof(OpportunityActivity), a.Key);
			store.Delete(typeof(OpportunityStep), s.Key);
		}
		store.Delete(typeof(OpportunityStrategy), strategyKey);
	}
}
