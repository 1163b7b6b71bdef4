/*
 * Fills a dialog's title, text and up to three buttons from request values; clicking a button
 * returns its lowercase label to the opener.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Dialogs_MsgBox_MsgBox : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string buttons = Request["Buttons"];
        string message = Request["Message"];
        string title = Request["Title"];

        // Buttons must be present, and each comma-separated label fills the next option in order.
        string[] buttonList = buttons.Split(',');
        var fields = new[] {Option1, Option2, Option3};

        int cnt = 0;
        foreach (var button in buttonList)
        {
            fields[cnt].Text = button;
            fields[cnt].Visible = true;
            // Returning false stops the postback, so window.returnValue alone carries the answer.
            fields[cnt].Attributes["onclick"] = "window.returnValue=\"" + HttpUtility.JavaScriptStringEncode(button.ToLowerInvariant()) + "\";window.close();return false;";
            cnt++;
            // Stops after three, so "Yes,No,Cancel,Help" drops Help.
            if (cnt > 2)
                break;
        }
        pageTitle.Text = HttpUtility.HtmlEncode(title);
        MessageText.Text = HttpUtility.HtmlEncode(message);
    }
}
