using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

/// <summary>
/// DatePickerHelper - Class for adding jQuery ui.datepicker elements to a TextBox
/// </summary>
public class DatePicker
{
	public DatePicker()
	{
	}

	/// <summary>
	/// Apply calendar to date picker control
	/// </summary>
	/// <param name="page">Page that is being rendered</param>
	/// <param name="textControl">TextBox server control</param>
	public static void ApplyDatePicker(Page page, TextBox textControl)
	{
		// Each script include is registered once per page type, so calling this for several text
		// boxes on one page adds jQuery, the datepicker plugin and calendar.js only once.
		if (! page.ClientScript.IsClientScriptIncludeRegistered(page.GetType(), "jQuery"))
		{
			page.ClientScript.RegisterClientScriptInclude(page.GetType(), "jQuery", page.ResolveClientUrl("~/ClientScript/jQuery/jQuery.js"));
		}
		if (! page.ClientScript.IsClientScriptIncludeRegistered(page.GetType(), "ui.datepicker"))
		{
			page.ClientScript.RegisterClientScriptInclude(page.GetType(), "ui.datepicker", page.ResolveClientUrl("~/ClientScript/jQuery/ui.datepicker.js"));
		}
		if (! page.ClientScript.IsClientScriptIncludeRegistered(page.GetType(), "calendarScript"))
		{
			page.ClientScript.RegisterClientScriptInclude(page.GetType(), "calendarScript", page.ResolveClientUrl("~/ClientScript/calendar.js"));
		}

		//Convert the current culture calendar date format to jQuery datepicker format
		string dateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.Replace("yyyy", "yy").ToLowerInvariant();
		//Build the JavaScript for the page
		string jsDatepicker = @"
				$(function () {{			
					$('#{0}').datepicker( {{
						dateFormat: '{2}',
						buttonImage: '{1}',
						buttonImageOnly: true,
						showOn: 'button'
					}} ).css('verticalAlign', 'middle');
				}} );
			";
		// The doubled braces in the template are format escapes; placeholder 0 is the client ID, 1
		// the button image URL, 2 the date format.
		jsDatepicker = String.Format(jsDatepicker, textControl.ClientID, page.ResolveClientUrl("~/images/CalendarControl/btn_Calendar.gif"), dateFormat);
		//Apply the JS scriipt to the page
		page.ClientScript.RegisterClientScriptBlock(page.GetType(), "datepicker_for_" + textControl.ClientID, jsDatepicker, true);
	}

}
