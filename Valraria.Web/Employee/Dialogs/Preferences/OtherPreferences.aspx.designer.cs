/// <summary>
/// Dialogs_Preferences class.
/// </summary>
/// <remarks>
/// Auto-generated class.
/// </remarks>
public partial class Dialogs_Preferences {
    
    /// <summary>
    /// pageTitle control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTitle pageTitle;
    
    /// <summary>
    /// PreferencesScriptManager control.
    /// </summary>
    protected global::System.Web.UI.ScriptManager PreferencesScriptManager;
    
    /// <summary>
    /// panelExpiredSession control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel panelExpiredSession;
    
    /// <summary>
    /// btnSubTabLogging control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnSubTabLogging;
    
    /// <summary>
    /// divSubTabLogging control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSubTabLogging;
    
    /// <summary>
    /// btnSubTabCalendar control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnSubTabCalendar;
    
    /// <summary>
    /// divSubTabCalendar control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSubTabCalendar;
    
    /// <summary>
    /// btnSubTabEmail control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnSubTabEmail;
    
    /// <summary>
    /// divSubTabEmail control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSubTabEmail;
    
    /// <summary>
    /// btnSubTabOverview control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnSubTabOverview;
    
    /// <summary>
    /// divSubTabOverview control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSubTabOverview;
    
    /// <summary>
    /// pnlDefaultSettingTitle control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label pnlDefaultSettingTitle;
    
    /// <summary>
    /// txtAlarmLeadTimeField control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAlarmLeadTimeField;
    
    /// <summary>
    /// ddlAlarmLeadTimeUnit control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlAlarmLeadTimeUnit;
    
    /// <summary>
    /// Label12 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label12;
    
    /// <summary>
    /// ddlDefaultInterval control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlDefaultInterval;
    
    /// <summary>
    /// cbSetAlarmOnWhenAddingAppt control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbSetAlarmOnWhenAddingAppt;
    
    /// <summary>
    /// ddlDefaultView control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlDefaultView;
    
    /// <summary>
    /// ddlFirstDayOfMonthlyView control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlFirstDayOfMonthlyView;
    
    /// <summary>
    /// Label13 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label13;
    
    /// <summary>
    /// ddlWorkingHoursFrom control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlWorkingHoursFrom;
    
    /// <summary>
    /// ddlWorkingHoursTo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlWorkingHoursTo;
    
    /// <summary>
    /// pnlOptionsTitle control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label pnlOptionsTitle;
    
    /// <summary>
    /// cblCalOptions control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList cblCalOptions;
    
    /// <summary>
    /// lblFirstWeekOfYear control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFirstWeekOfYear;
    
    /// <summary>
    /// ddlFirstWeekOfYear control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlFirstWeekOfYear;
    
    /// <summary>
    /// lblEmailNotification control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEmailNotification;
    
    /// <summary>
    /// ddlEmailNotification control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlEmailNotification;
    
    /// <summary>
    /// pnlAccessCalTitle control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label pnlAccessCalTitle;
    
    /// <summary>
    /// ddlCalFullAccess control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlCalFullAccess;
    
    /// <summary>
    /// ddlCalReadAccess control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlCalReadAccess;
    
    /// <summary>
    /// pnlWorkDaysTitle control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label pnlWorkDaysTitle;
    
    /// <summary>
    /// cblWorkDays control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList cblWorkDays;
    
    /// <summary>
    /// pnlAccessHotlistTitle control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label pnlAccessHotlistTitle;
    
    /// <summary>
    /// ddlHotlistFullAccess control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlHotlistFullAccess;
    
    /// <summary>
    /// ddlHotlistReadAccess control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList ddlHotlistReadAccess;
    
    /// <summary>
    /// CalendarView control.
    /// </summary>
    protected global::System.Web.UI.WebControls.View CalendarView;
    
    /// <summary>
    /// Label1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;
    
    /// <summary>
    /// rblDoc control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rblDoc;
    
    /// <summary>
    /// Label2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label2;
    
    /// <summary>
    /// rblOpp control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rblOpp;
    
    /// <summary>
    /// Label3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label3;
    
    /// <summary>
    /// rblLabel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rblLabel;
    
    /// <summary>
    /// Label4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label4;
    
    /// <summary>
    /// rblEnvelope control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rblEnvelope;
    
    /// <summary>
    /// Label5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label5;
    
    /// <summary>
    /// rblTimer control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rblTimer;
    
    /// <summary>
    /// TableCell4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TableCell TableCell4;
    
    /// <summary>
    /// loggingTbl1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Table loggingTbl1;
    
    /// <summary>
    /// Label6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label6;
    
    /// <summary>
    /// rblScheTask control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rblScheTask;
    
    /// <summary>
    /// Label7 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label7;
    
    /// <summary>
    /// rblCompTask control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rblCompTask;
    
    /// <summary>
    /// Panel2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel2;
    
    /// <summary>
    /// Label8 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label8;
    
    /// <summary>
    /// rblCS control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rblCS;
    
    /// <summary>
    /// Panel3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel3;
    
    /// <summary>
    /// Label9 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label9;
    
    /// <summary>
    /// rblCamp control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rblCamp;
    
    /// <summary>
    /// Panel4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel4;
    
    /// <summary>
    /// loggingTbl2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Table loggingTbl2;
    
    /// <summary>
    /// Label10 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label10;
    
    /// <summary>
    /// rblPhoneCall control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rblPhoneCall;
    
    /// <summary>
    /// cbViewResultTbl control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbViewResultTbl;
    
    /// <summary>
    /// Panel1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel1;
    
    /// <summary>
    /// Label11 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label11;
    
    /// <summary>
    /// rblEmail control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList rblEmail;
    
    /// <summary>
    /// Panel5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel5;
    
    /// <summary>
    /// Table2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Table Table2;
    
    /// <summary>
    /// LoggingView control.
    /// </summary>
    protected global::System.Web.UI.WebControls.View LoggingView;
    
    /// <summary>
    /// lblOptionsHeader control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblOptionsHeader;
    
    /// <summary>
    /// cblOptions control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList cblOptions;
    
    /// <summary>
    /// cbAutoSaveTime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cbAutoSaveTime;
    
    /// <summary>
    /// lblMinutesIndicator control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMinutesIndicator;
    
    /// <summary>
    /// Table1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Table Table1;
    
    /// <summary>
    /// lblEmailFolderHeader control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEmailFolderHeader;
    
    /// <summary>
    /// lblWidth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblWidth;
    
    /// <summary>
    /// txtWidth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtWidth;
    
    /// <summary>
    /// lblUnit control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblUnit;
    
    /// <summary>
    /// EmailFolderSetting control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Table EmailFolderSetting;
    
    /// <summary>
    /// IMAPHeader control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label IMAPHeader;
    
    /// <summary>
    /// IMAPUserIDLabel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label IMAPUserIDLabel;
    
    /// <summary>
    /// IMAPUserID control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox IMAPUserID;
    
    /// <summary>
    /// IMAPPasswordLabel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label IMAPPasswordLabel;
    
    /// <summary>
    /// IMAPPassword control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox IMAPPassword;
    
    /// <summary>
    /// btnChangeIMAPPassword control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnChangeIMAPPassword;
    
    /// <summary>
    /// IMAPTable control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Table IMAPTable;
    
    /// <summary>
    /// SMTPHeader control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label SMTPHeader;
    
    /// <summary>
    /// SMTPUserIDLabel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label SMTPUserIDLabel;
    
    /// <summary>
    /// SMTPUserID control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox SMTPUserID;
    
    /// <summary>
    /// SMTPPasswordLabel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label SMTPPasswordLabel;
    
    /// <summary>
    /// SMTPPassword control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox SMTPPassword;
    
    /// <summary>
    /// btnChangeSMTPPassword control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnChangeSMTPPassword;
    
    /// <summary>
    /// SMTPTable control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Table SMTPTable;
    
    /// <summary>
    /// btnAutoSignature control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnAutoSignature;
    
    /// <summary>
    /// EmailView control.
    /// </summary>
    protected global::System.Web.UI.WebControls.View EmailView;
    
    /// <summary>
    /// StartUpHeaderLabel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label StartUpHeaderLabel;
    
    /// <summary>
    /// StartUpMyWorkPage control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox StartUpMyWorkPage;
    
    /// <summary>
    /// startUpOverPageOptions control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList startUpOverPageOptions;
    
    /// <summary>
    /// StartUpTable control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Table StartUpTable;
    
    /// <summary>
    /// Panel6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel6;
    
    /// <summary>
    /// MyWorkDayOptionsLabel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label MyWorkDayOptionsLabel;
    
    /// <summary>
    /// ShowDashboards control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ShowDashboards;
    
    /// <summary>
    /// ShowActivities control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ShowActivities;
    
    /// <summary>
    /// ShowAnnouncements control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ShowAnnouncements;
    
    /// <summary>
    /// MyWorkDayOptionsTable control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Table MyWorkDayOptionsTable;
    
    /// <summary>
    /// Panel7 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel7;
    
    /// <summary>
    /// OverviewView control.
    /// </summary>
    protected global::System.Web.UI.WebControls.View OverviewView;
    
    /// <summary>
    /// SubTabMultiView control.
    /// </summary>
    protected global::System.Web.UI.WebControls.MultiView SubTabMultiView;
    
    /// <summary>
    /// ContentPanel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel ContentPanel;
    
    /// <summary>
    /// btnOk control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnOk;
    
    /// <summary>
    /// btnCancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnCancel;
    
    /// <summary>
    /// ButtonPanel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel ButtonPanel;
    
    /// <summary>
    /// PreferencesUpdatePanel control.
    /// </summary>
    protected global::System.Web.UI.UpdatePanel PreferencesUpdatePanel;
    
    /// <summary>
    /// form1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
