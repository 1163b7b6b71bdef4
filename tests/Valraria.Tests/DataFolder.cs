using System;
using System.IO;

namespace Valraria.Tests
{
	/// <summary>Points the engine at a new, empty data folder for one test class.</summary>
	public class DataFolder : IDisposable
	{
		public readonly string Path;

		public DataFolder()
		{
			Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "valraria-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path);
			Environment.SetEnvironmentVariable("VALRARIA_DATA", Path);
		}

		public void Dispose()
		{
			try { Directory.Delete(Path, true); } catch (IOException) { }
		}
	}
}
