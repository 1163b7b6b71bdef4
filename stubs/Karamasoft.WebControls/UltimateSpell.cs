// Stand-in for the third-party Karamasoft UltimateSpell spell-checker control: a plain web control
// with the members that the portals call. It renders a span that the page's script addresses by id,
// and its spell-check button.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Karamasoft.WebControls.UltimateSpell
{
	public class UltimateSpell : WebControl
	{
		private readonly Button spellButton = new ImageButtonOfSpell();

		/// <summary>The spell-check button drawn with its picture first, which the pages' scripts set (childNodes[0].src).</summary>
		private class ImageButtonOfSpell : Button
		{
			protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Button; } }

			protected override void RenderContents(HtmlTextWriter writer)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
				writer.WriteEncodedText(Text);
			}
		}

		public UltimateSpell() : base(HtmlTextWriterTag.Span)
		{
			spellButton.Text = "Spell Check";
			spellButton.UseSubmitBehavior = false;
		}

		/// <summary>The button that starts the spell check.</summary>
		public Button SpellButton { get { return spellButton; } }

		/// <summary>The client ids of the controls whose text is checked (comma-separated).</summary>
		public string ControlIdsToCheck { get; set; }

		protected override void CreateChildControls()
		{
			spellButton.ID = "SpellButton";
			Controls.Add(spellButton);
		}
	}
}

namespace Karamasoft.WebControls.UltimateSpell
{
	/// <summary>The spell checker as a toolbar button: its button, and whether OK posts the page back.</summary>
	public class UltimateSpellButton : UltimateSpell
	{
		public bool PostBackOnOK;
	}
}

namespace Karamasoft.WebControls.UltimateEditor
{
	/// <summary>Stand-in for the third-party HTML editor: a text area holding the HTML (EditorHtml).</summary>
	public class UltimateEditor : System.Web.UI.WebControls.TextBox
	{
		public UltimateEditor() { TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine; }

		public string EditorHtml { get { return Text; } set { Text = value; } }

		/// <summary>The text of the HTML (tags dropped, entities decoded).</summary>
		public string GetEditorText()
		{
			string s = System.Text.RegularExpressions.Regex.Replace(Text ?? "", @"<(br|/p|/div)[^>]*>", "\r\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			return System.Web.HttpUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(s, "<[^>]*>", ""));
		}

		/// <summary>The client id of the text area that holds the HTML.</summary>
		public string TextBoxID { get { return ClientID; } }

		/// <summary>The most characters the editor takes (0: no limit).</summary>
		public int MaxCharCount { get { return MaxLength; } set { MaxLength = value; } }

		/// <summary>The most characters of HTML the editor takes (0: no limit).</summary>
		public int MaxHtmlCount { get { return MaxLength; } set { MaxLength = value; } }

		/// <summary>Whether the toolbars and the preview tab show; this editor renders neither.</summary>
		public bool ToolbarsVisible = true, PreviewTabVisible = true;

		/// <summary>The toolbar file (XML, in the application's folder) that LoadToolbarsFromXml reads.</summary>
		public string EditorSource = "";

		/// <summary>The folders (comma-separated, under the editor's folder) where the file browser may create, delete, overwrite, upload and view files.</summary>
		public string CreateFolderSubDirs = "", DeleteSubDirs = "", FileOverwriteSubDirs = "", UploadSubDirs = "", ViewSubDirs = "";

		public readonly ToolbarCollection Toolbars = new ToolbarCollection();

		/// <summary>Reads the toolbars of EditorSource: &lt;Toolbar ID="..."&gt; elements with &lt;ToolbarItem ID="..."/&gt; items.</summary>
		public void LoadToolbarsFromXml()
		{
			Toolbars.Clear();
			string path = System.Web.HttpContext.Current == null || EditorSource.Length == 0 ? null : System.Web.HttpContext.Current.Server.MapPath(EditorSource);
			if (path == null || !System.IO.File.Exists(path)) return;
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.Load(path);
			foreach (System.Xml.XmlElement t in doc.GetElementsByTagName("Toolbar"))
				foreach (System.Xml.XmlElement i in t.GetElementsByTagName("ToolbarItem"))
					Toolbars[t.GetAttribute("ID")][i.GetAttribute("ID")].ID = i.GetAttribute("ID");
		}

		/// <summary>Raised for each toolbar item rendered; this editor renders no toolbar.</summary>
		public event ToolbarItemRenderEventHandler ToolbarItemRender;
	}

	public class ToolbarItem
	{
		public string ID;
		public string OnAfterClick;
		public bool Enabled = true;
	}

	/// <summary>The items of a toolbar by id; an item named for the first time is added.</summary>
	public class Toolbar : System.Collections.Generic.Dictionary<string, ToolbarItem>
	{
		public new ToolbarItem this[string id]
		{
			get { ToolbarItem i; if (!TryGetValue(id, out i)) { i = new ToolbarItem(); i.ID = id; Add(id, i); } return i; }
		}
	}

	/// <summary>The toolbars by id; a toolbar named for the first time is added.</summary>
	public class ToolbarCollection : System.Collections.Generic.Dictionary<string, Toolbar>
	{
		public new Toolbar this[string id]
		{
			get { Toolbar t; if (!TryGetValue(id, out t)) { t = new Toolbar(); Add(id, t); } return t; }
		}
	}

	public class ToolbarItemRenderEventArgs : System.EventArgs
	{
		public ToolbarItem ToolbarItem;
	}

	public delegate void ToolbarItemRenderEventHandler(object sender, ToolbarItemRenderEventArgs e);
}
