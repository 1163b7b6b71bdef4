/*
 * Keeps an address book in one SQLite file. On first use the constructor creates the folder and
 * file, and it always ensures the tables exist. Every call opens its own connection and disposes
 * it before returning. Objects are flattened by reflection into field-path/value pairs,
 * URL-escaped into an "a=b&" string and stored in MxObjects by type name and key. Deserialize and
 * Assign read them back, walking the dotted paths and creating nested objects as needed. SQL
 * arguments are bound by position as @p0, @p1 and so on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Mono.Data.Sqlite;

namespace Valraria.Data
{
	/// <summary>
	/// The storage of one address book: a SQLite file holding each object as its field values, by type
	/// and key, and the address book's own tables (logins, passwords).
	/// </summary>
	public class AbStore
	{
		private readonly string path;

		public AbStore(string path)
		{
			this.path = path;
			bool created = !File.Exists(path);
			if (created) { Directory.CreateDirectory(Path.GetDirectoryName(path)); SqliteConnection.CreateFile(path); }
			// IF NOT EXISTS makes opening an existing file harmless. The key is (Type, Key), so
			// the same key may be stored under several types.
			Execute("CREATE TABLE IF NOT EXISTS MxObjects (Type TEXT NOT NULL, Key TEXT NOT NULL, Data TEXT NOT NULL, PRIMARY KEY (Type, Key))");
			Execute("CREATE TABLE IF NOT EXISTS Logins (LoginString TEXT PRIMARY KEY, UserKey TEXT NOT NULL, Created TEXT NOT NULL)");
			Execute("CREATE TABLE IF NOT EXISTS Passwords (UserKey TEXT PRIMARY KEY, Hash TEXT NOT NULL, MustChange INTEGER NOT NULL)");
			Execute("CREATE TABLE IF NOT EXISTS UserLicenses (UserKey TEXT NOT NULL, LicenseType TEXT NOT NULL, Prefix TEXT NOT NULL, PRIMARY KEY (UserKey, LicenseType, Prefix))");
		}

		public string FilePath { get { return path; } }

		public SqliteConnection Open()
		{
			SqliteConnection con = new SqliteConnection("Data Source=" + path + ";Version=3;");
			con.Open();
			return con;
		}

		/// <summary>
		/// Returns the affected row count; Save relies on 0 meaning no row matched.
		/// </summary>
		public int Execute(string sql, params object[] args)
		{
			using (SqliteConnection con = Open())
			using (SqliteCommand cmd = Command(con, sql, args))
				return cmd.ExecuteNonQuery();
		}

		public object Scalar(string sql, params object[] args)
		{
			using (SqliteConnection con = Open())
			using (SqliteCommand cmd = Command(con, sql, args))
			{
				object o = cmd.ExecuteScalar();
				// SQL NULL becomes null, as does a query with no row, so callers can test the
				// result with "as string".
				return o == DBNull.Value ? null : o;
			}
		}

		private static SqliteCommand Command(SqliteConnection con, string sql, object[] args)
		{
			SqliteCommand cmd = new SqliteCommand(sql, con);
			// Argument i is bound as @p{i}, so the SQL must name the parameters in the order of
			// args. A null argument becomes SQL NULL.
			for (int i = 0; i < args.Length; i++)
				cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
			return cmd;
		}

		public static string NewKey()
		{
			// The "N" format gives 32 hex digits; the first 20 are kept and upper-cased.
			return Guid.NewGuid().ToString("N").Substring(0, 20).ToUpperInvariant();
		}

		/// <summary>Stores the object under its key, giving it a new key when it has none (or only its kind's, as a new object has).</summary>
		public void Save(MxObject obj)
		{
			// A key that is empty or ends in "-" is replaced. A User with a UserId gets a key
			// derived from that id; any other object gets MxKey.Make with a new key. Updating
			// before inserting keeps an existing row's rowid, which ReadAll orders by. INSERT OR
			// REPLACE on its own would delete the row and add it again with a new rowid.
			if (string.IsNullOrEmpty(obj.Key) || obj.Key.EndsWith("-")) obj.Key = obj is User && !((User)obj).UserId.IsEmpty ? User.GetUserKeyFromId(((User)obj).UserId.Value) : MxKey.Make(obj.GetType(), NewKey());
			// A stored object keeps its row, whose number is its sequence number.
			if (Execute("UPDATE MxObjects SET Data = @p2 WHERE Type = @p0 AND Key = @p1", obj.GetType().Name, obj.Key, Serialize(obj)) == 0)
				Execute("INSERT OR REPLACE INTO MxObjects (Type, Key, Data) VALUES (@p0, @p1, @p2)", obj.GetType().Name, obj.Key, Serialize(obj));
		}

		public bool Delete(Type type, string key)
		{
			// True only when a row was removed.
			return Execute("DELETE FROM MxObjects WHERE Type = @p0 AND Key = @p1", type.Name, key) > 0;
		}

		/// <summary>Whether an object of the type is stored under the key.</summary>
		public bool Read(Type type, string key)
		{
			// Only checks that the row exists; nothing is loaded.
			return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM MxObjects WHERE Type = @p0 AND Key = @p1", type.Name, key)) > 0;
		}

		/// <summary>The type name of the object stored under the key; null when none.</summary>
		public string TypeOfKey(string key)
		{
			// The type is not filtered, so for a key stored under several types this returns
			// whichever row SQLite finds first.
			return Scalar("SELECT Type FROM MxObjects WHERE Key = @p0", key) as string;
		}

		public T Read<T>(string key) where T : MxObject, new()
		{
			string data = Scalar("SELECT Data FROM MxObjects WHERE Type = @p0 AND Key = @p1", typeof(T).Name, key) as string;
			if (data == null) return null;
			T obj = new T();
			Deserialize(obj, data);
			// The key is set from the argument because Serialize never stores it.
			obj.Key = key;
			return obj;
		}

		public List<T> ReadAll<T>() where T : MxObject, new()
		{
			List<T> result = new List<T>();
			using (SqliteConnection con = Open())
			using (SqliteCommand cmd = Command(con, "SELECT Key, Data FROM MxObjects WHERE Type = @p0 ORDER BY rowid", new object[] { typeof(T).Name }))
			using (SqliteDataReader r = cmd.ExecuteReader())
			{
				while (r.Read())
				{
					T obj = new T();
					// Column 1 holds the serialized data and column 0 holds the key.
					Deserialize(obj, r.GetString(1));
					obj.Key = r.GetString(0);
					result.Add(obj);
				}
			}
			return result;
		}

		/// <summary>The object's values by field path ("Rights.DashboardRead"), as stored.</summary>
		public static Dictionary<string, string> Values(object obj)
		{
			// Names are compared ignoring case, so two fields whose names differ only in case keep
			// one entry, the later one.
			Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			Collect(obj, "", values, 0);
			return values;
		}

		private static void Collect(object obj, string prefix, Dictionary<string, string> values, int depth)
		{
			// Depth 0 is the object itself, so at most five levels are walked; this also ends a
			// cycle of references.
			if (obj == null || depth > 4) return;
			foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object v = f.GetValue(obj);
				string name = prefix + f.Name;
				// Null MxFields and null values are left out, and fields named Tag are skipped.
				// DateTime is stored in the round-trip "o" format, and primitives and enums use
				// the invariant culture. A nested class from MxObject's namespace that is not
				// enumerable is walked with a dotted prefix. Other values, such as lists, are not
				// stored. For example, an int field Count of 3 becomes "Count" = "3".
				if (v is MxField)
				{
					MxField field = (MxField)v;
					if (!field.IsNull) values[name] = field.Text;
				}
				else if (v == null || f.Name == "Tag") continue;
				else if (v is string) values[name] = (string)v;
				else if (v is DateTime) values[name] = ((DateTime)v).ToString("o", CultureInfo.InvariantCulture);
				else if (v.GetType().IsPrimitive || v.GetType().IsEnum) values[name] = Convert.ToString(v, CultureInfo.InvariantCulture);
				else if (v.GetType().IsClass && !(v is System.Collections.IEnumerable) && v.GetType().Namespace == typeof(MxObject).Namespace)
					Collect(v, name + ".", values, depth + 1);
			}
		}

		/// <summary>Gives the object to the stored values of the object from (its key excepted).</summary>
		public static void Copy(object from, object to) { Deserialize(to, Serialize(from)); }

		/// <summary>
		/// The key is skipped, so the stored text never carries it.
		/// </summary>
		private static string Serialize(object obj)
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in Values(obj))
			{
				if (kv.Key == "Key") continue;
				// Escaping turns '&' and '=' inside names and values into %26 and %3D, so the
				// separators stay unambiguous. The trailing '&' is dropped on reading by
				// RemoveEmptyEntries.
				sb.Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value)).Append('&');
			}
			return sb.ToString();
		}

		private static void Deserialize(object obj, string data)
		{
			foreach (string pair in data.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				string name = Uri.UnescapeDataString(pair.Substring(0, eq));
				string value = Uri.UnescapeDataString(pair.Substring(eq + 1));
				// "Rights.DashboardRead" becomes the path {"Rights", "DashboardRead"}, which
				// Assign follows one field at a time.
				Assign(obj, name.Split('.'), 0, value);
			}
		}

		private static void Assign(object obj, string[] path, int i, string value)
		{
			FieldInfo f = obj.GetType().GetField(path[i], BindingFlags.Public | BindingFlags.Instance);
			// Names without a matching public field are ignored.
			if (f == null) return;
			object v = f.GetValue(obj);
			if (i < path.Length - 1)
			{
				// A null intermediate object is created with Activator.CreateInstance, which needs
				// a parameterless constructor.
				if (v == null) { v = Activator.CreateInstance(f.FieldType); f.SetValue(obj, v); }
				Assign(v, path, i + 1, value);
				return;
			}
			// An MxField is filled in place through Text, so only an existing instance takes a
			// value. A DateTime is parsed with RoundtripKind so that its Kind, written by "o", is
			// kept.
			if (v is MxField) ((MxField)v).Text = value;
			else if (f.FieldType == typeof(string)) f.SetValue(obj, value);
			else if (f.FieldType == typeof(DateTime)) f.SetValue(obj, DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
			else if (f.FieldType.IsEnum) f.SetValue(obj, Enum.Parse(f.FieldType, value));
			else if (f.FieldType.IsPrimitive) f.SetValue(obj, Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
		}
	}
}
