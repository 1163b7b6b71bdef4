/*
 * Describes one collapsible menu block and renders its header as a tree of DivTag, HtmlTag and
 * ImageTag objects. The constructors set the name and visibility, and BlockDiv turns that state
 * plus a caller-given numeric id into markup whose client ids and script calls all derive from
 * that id. The expand/collapse span gets the id "ml" plus id, and both its onclick handler and the
 * hide script pass that same pair to client-side functions, so two blocks rendered with one id
 * would share an element id.
 */
using System;
using System.Web;
using System.Collections;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace Valraria.Employee
{
	public class MenuBlock
	{
		public string Name;
		public bool Visible;
		public string IFrameSource;
		public bool CaptionIsMenu;
		public ArrayList Items;

		/// <summary>
		/// Visible starts true here, so BlockDiv emits no hide script for blocks built this way.
		/// </summary>
		public MenuBlock (string name)
		{
			Name = name;			
			Items = new ArrayList();
			Visible = true;
			CaptionIsMenu = false;
		}
		public MenuBlock (string name, string iFrameSrc)
		{
			Name = name;			
			Items = new ArrayList();
			Visible = true;
			IFrameSource = iFrameSrc;
			CaptionIsMenu = false;
		}
		/// <summary>
		/// The only constructor that lets a block start hidden; BlockDiv then appends the
		/// showhide_icon call.
		/// </summary>
		public MenuBlock (string name, bool visible)
		{
			Name = name;			
			Items = new ArrayList();
			Visible = visible;
			CaptionIsMenu = false;
		}


		public DivTag BlockDiv (int id, bool DoDisplayHeaderText)
		{
			DivTag result = new DivTag ("", "menublock");

			// add the title
			DivTag title = new DivTag ("", "menublocktitle");
			string strIFrameSrc = "";
			// For id 4 this yields "return sh(4, 'ml4');", which points the handler at the span
			// built just below.
			string onClick = String.Format ("return sh({0}, 'ml{0}');", id);
	
			bool addIcon = true;

			// data img tag
			HtmlTag sizecontrol = new HtmlTag ("span");
			sizecontrol.AddAttribute ("id", "ml" + id);
			sizecontrol.AddAttribute ("class", "sectionexpcol");
			sizecontrol.AddAttribute ("onclick", onClick);
			if (addIcon)
			{
				ImageTag icon = new ImageTag ("..\\images\\AbGrid\\collapse.gif");
				sizecontrol.InsertTag(icon);
			}
			else
				sizecontrol.SetText("4");

			// add the name
			DivTag headerName = new DivTag ("sectionname" + id, "sectionname");

			// With DoDisplayHeaderText false, the name div is still emitted but left empty, so its
			// "sectionname" id stays in the markup.
			if (DoDisplayHeaderText)
				headerName.SetText (Name);

			title.InsertTag (sizecontrol);

			// The dropdown head's click opens the element 'ddmenulist_s' plus id, which BlockDiv
			// itself does not create.
			if (CaptionIsMenu)
			{
				DivTag DMitem = new DivTag ("", "ddmenuhead_s");
				DMitem.AddAttribute ("onclick", String.Format ("openddmenu(this, 'ddmenulist_s{0}')", id));
				DMitem.AddAttribute ("onmouseover", "ddmh(this,'over')");
				DMitem.AddAttribute ("onmouseout", "ddmh(this,'out')");

				ImageTag imgArrow = new ImageTag ("../images/ddm_downarrow.gif");
				imgArrow.AddAttribute ("align", "absmiddle");
				imgArrow.AddAttribute ("hspace", "1");
				imgArrow.AddAttribute ("class", "ddmenuimg");

				DMitem.InsertTag (headerName);
				DMitem.InsertTag (imgArrow);

				title.InsertTag (DMitem);
			}
			else
			{
				headerName.AddAttribute ("onclick", strIFrameSrc);
				title.InsertTag (headerName);
			}

			result.InsertTag (title);


			// check if it should be visible
			if (!Visible )
			{
				// The script follows the title in the result, so when it runs the "ml" span it
				// targets is already in the page.
				HtmlTag showhide_js = new HtmlTag ("script");
				showhide_js.AddAttribute ("language", "javascript");
				showhide_js.SetText (String.Format ("showhide_icon ( {0}, false, 'ml{0}');", id));
				result.InsertTag (showhide_js);
			}
				
			return result;
		}

	}
}
