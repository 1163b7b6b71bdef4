using System;
using System.Web;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using System.Text;

internal class Question
{
    private string QuestionText;
    private StrResourceMgr m_StrResMgr;


    /// <summary>
    /// Question constructor
    /// </summary>
    /// <param name="qText">question text</param>
    /// <param name="qType">question choice type</param>
    /// <param name="strManager">string resource manager used for button captions</param>
    public Question(string qText, QuestionType qType, StrResourceMgr strManager)
    {
        QuestionText = qText;
        Type = qType;
        // Empty means no warning before the progress panel; ShowQuestion compares against
        // String.Empty, so a null value would still add the alert.
        AlertMessageIfAnswer1 = String.Empty;
        m_StrResMgr = strManager;
    }

    /// <summary>
    /// Ask the user a question, and depending on the type of the question, show
    /// different options that the user can answer with.
    /// </summary>
    /// <param name="QLabel">label where question text will be printed</param>
    /// <param name="Answer1">button to be shown for answer 1</param>
    /// <param name="Answer2">button to be shown for answer 2</param>
    /// <param name="Answer3">button to be shown for answer 3</param>
    public void ShowQuestion(Label QLabel,
                             Button Answer1,
                             Button Answer2,
                             Button Answer3)
    {

        // All three buttons are made visible first because each type below hides only what it does
        // not use; a button hidden on an earlier call would otherwise stay hidden.
        Answer1.Visible = true;
        Answer2.Visible = true;
        Answer3.Visible = true;

        if (Type == QuestionType.Recurring) // Y/N questions
        {
            Answer1.Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_YES");
            Answer2.Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_NO");
            Answer3.Visible = false;
        }

        if (Type == QuestionType.Group) // "just this user" / "all users" / cancel
        {
            Answer1.Text = m_StrResMgr.GetString(-1, "GEN_UPDATE_APPT_JUST_USER");
            Answer2.Text = m_StrResMgr.GetString(-1, "GEN_UPDATE_APPT_ALL_USERS");
            Answer3.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }
    
        // These types answer yes or no with Answer1 and Answer3, leaving Answer2 hidden.
        if(Type == QuestionType.Conflict 
        || Type == QuestionType.Orphaning
        || Type == QuestionType.NonWorkday
        )
        {
            Answer1.Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_YES");
            Answer2.Visible = false;
            Answer3.Text = m_StrResMgr.GetString(-1, "GEN_GLOBAL_NO");
        }

        if (AlertMessageIfAnswer1 != String.Empty)
        {
            // OnClientClick is cleared here and set in the else branch, so a button reused across
            // postbacks carries only one of the two handlers.
            Answer1.OnClientClick = "";
            // JavaScriptStringEncode escapes quotes and backslashes so the message cannot end the
            // single-quoted alert argument early; the click still returns showProgressPanel()'s
            // result.
            Answer1.Attributes["onclick"] = "alert ('" + HttpUtility.JavaScriptStringEncode(AlertMessageIfAnswer1) + "');" + "return showProgressPanel();";
        }
        else
        {
            Answer1.OnClientClick = "return showProgressPanel();";
            Answer1.Attributes["onclick"] = String.Empty;
        }
        
        QLabel.Text = QuestionText;
    }



    public QuestionType Type;
    public bool Answer;
    public String AlertMessageIfAnswer1;
     
}

enum QuestionType
{
    Group,
    Recurring,
    Conflict,
    Orphaning,
    NonWorkday
}
