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
		private readonly Button spellButton = new Button();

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
	}
}
