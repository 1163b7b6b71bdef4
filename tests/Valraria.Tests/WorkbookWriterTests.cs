/*
 * Builds a small workbook through Writer, saves it to a temporary file, then reopens the package
 * to check the sheet XML; the second test expects a writer with no cells to write nothing.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Xml;
using ElneRen;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The workbook writer: cells, sums and row colours in a spreadsheet package.</summary>
	public class WorkbookWriterTests
	{
		[Fact]
		public void WritesCellsSumsAndColouredRowsToAWorkbook()
		{
			// A fresh GUID name keeps test runs from sharing a file, and the finally block deletes
			// it even when an assertion fails.
			string file = Path.Combine(Path.GetTempPath(), "valraria-" + Guid.NewGuid().ToString("N") + ".xlsx");
			Writer writer = new Writer(true);
			writer.SetValueStr(0, 0, "Quota");
			writer.SetValueInt(0, 1, 5);
			writer.SetValueSum(1, 1, "5");
			writer.SetColor(0, 0xFF0000, 0xFFFF00);
			try
			{
				Assert.True(writer.Write(file));
				using (Package package = Package.Open(file, FileMode.Open, FileAccess.Read))
				{
					XmlDocument sheet = new XmlDocument();
					sheet.Load(package.GetPart(new Uri("/xl/worksheets/sheet1.xml", UriKind.Relative)).GetStream());
					// The expected range A1:B2 follows from the cells set at (0,0) through (1,1).
					Assert.Equal("A1:B2", sheet.GetElementsByTagName("dimension")[0].Attributes["ref"].Value);
					Assert.Equal("SUM(B1:B1)", sheet.GetElementsByTagName("f")[0].InnerText);
					// Row 0 was coloured, so its first cell is expected to carry style index 1.
					Assert.Equal("1", ((XmlElement)sheet.GetElementsByTagName("c")[0]).GetAttribute("s"));
					Assert.True(package.PartExists(new Uri("/xl/sharedStrings.xml", UriKind.Relative)));
				}
			}
			finally { File.Delete(file); }
		}

		[Fact]
		public void EmptyWorkbookIsNotWritten()
		{
			Assert.False(new Writer().Write(Path.Combine(Path.GetTempPath(), "valraria-empty.xlsx")));
		}
	}
}
