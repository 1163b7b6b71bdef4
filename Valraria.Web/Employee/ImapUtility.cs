/*
 * Manages a web session's mail settings and connections for an employee e-mail client, and
 * converts message content for display, reply and storage. Server names, ports, security modes,
 * user ids and passwords live in ASP.NET session state. The getter and setter pairs read and write
 * those keys, and the connection helpers cache Imap and Smtp objects in the same session so later
 * requests reuse them. Per-user IMAP/SMTP credentials and login defaults are stored as
 * configuration settings keyed by application code, the logged-in user's id and a key code, and
 * are copied between database and session. The remaining helpers locate mailboxes and messages,
 * derive received dates, extract display or plain text from MIME parts, save embedded images to a
 * per-session temp folder with rewritten cid: references, and write or parse a small XML snapshot
 * of a message.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using Dart.PowerTCP.Mail;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee.Encryption;
using Valraria.Portal.Shared;

namespace Valraria.Employee
{
    /// <summary>
    /// Static helpers only; all state they share lives in page.Session, so every call assumes a
    /// live session for the current request.
    /// </summary>
    public class ImapUtility
    {
        /// <summary>
        /// Each session getter returns ToString() of the stored value, so reading a key that was
        /// never set throws NullReferenceException rather than returning an empty string.
        /// </summary>
        public static string GetImapServer(Page page)
        {
            return page.Session["ImapServer"].ToString();
        }

        public static string GetImapUserId(Page page)
        {
            return page.Session["ImapUserId"].ToString();
        }

        public static string GetImapPassword(Page page)
        {
            return page.Session["ImapPassword"].ToString();
        }

        public static string GetSmtpServer(Page page)
        {
            return page.Session["SmtpServer"].ToString();
        }

        public static string GetSmtpUserId(Page page)
        {
            return page.Session["SmtpUserId"].ToString();
        }

        public static string GetSmtpPassword(Page page)
        {
            return page.Session["SmtpPassword"].ToString();
        }

        public static string GetAuthenticationRequired(Page page)
        {
            return page.Session["AuthenticationRequired"].ToString();
        }

        /// <summary>
        /// Any stored value other than the exact string "0" counts as true: "1" or "yes" give true,
        /// and "0" gives false.
        /// </summary>
        public static bool GetImapSmtpCredentialsTheSame(Page page)
        {
            return 0 != page.Session["ImapSmtpCredentialsTheSame"].ToString().CompareTo("0");
        }

        /// <summary>
        /// Uses the same rule as the flag above, where only "0" means false.
        /// </summary>
        public static bool GetValidateRecipientAddresses(Page page)
        {
            return 0 != page.Session["ValidateRecipientAddresses"].ToString().CompareTo("0");
        }

        public static string GetImapServerPort(Page page)
        {
            return page.Session["ImapServerPort"].ToString();
        }

        /// <summary>
        /// Reads the ImapSecurityString key, not ImapSecurity; GetImapConnection acts only on the
        /// values NONE, IMPLICIT and EXPLICIT.
        /// </summary>
        public static string GetImapSecurity(Page page)
        {
            return page.Session["ImapSecurityString"].ToString();
        }

        public static string GetSmtpSecurity(Page page)
        {
            return page.Session["SmtpSecurityString"].ToString();
        }

        public static string GetSmtpServerPort(Page page)
        {
            return page.Session["SmtpServerPort"].ToString();
        }

        /// <summary>
        /// The sent-items and deleted-items names are compared with mailbox FullName, ignoring
        /// case, in IsFolderForSentItems, GetMailboxImageTag and DeleteMessageAfterSave.
        /// </summary>
        public static string GetImapSentItemsFolder(Page page)
        {
            return page.Session["ImapSentItemsFolder"].ToString();
        }

        public static string GetImapDeletedItemsFolder(Page page)
        {
            return page.Session["ImapDeletedItemsFolder"].ToString();
        }

        /// <summary>
        /// The setters store values unchecked; a null stored here makes the matching getter throw
        /// on its next read.
        /// </summary>
        public static void SetImapServer(Page page, string server)
        {
            page.Session["ImapServer"] = server;
        }

        public static void SetImapUserId(Page page, string userId)
        {
            page.Session["ImapUserId"] = userId;
        }

        public static void SetImapPassword(Page page, string password)
        {
            page.Session["ImapPassword"] = password;
        }

        public static void SetSmtpServer(Page page, string server)
        {
            page.Session["SmtpServer"] = server;
        }

        public static void SetSmtpUserId(Page page, string userId)
        {
            page.Session["SmtpUserId"] = userId;
        }

        public static void SetSmtpPassword(Page page, string password)
        {
            page.Session["SmtpPassword"] = password;
        }

        /// <summary>
        /// Returns the Imap cached in session whether or not it is connected. When none is cached,
        /// a fresh unconnected instance is returned but not stored, so callers must check Connected
        /// before using it.
        /// </summary>
        public static Dart.PowerTCP.Mail.Imap GetExistingImapConnection(Page page)
        {
            Dart.PowerTCP.Mail.Imap imap = null;
            if (page.Session["ImapConnection"] != null)
            {
                imap = (Dart.PowerTCP.Mail.Imap)page.Session["ImapConnection"];
            }
            else
            {
                imap = new Dart.PowerTCP.Mail.Imap();
                imap.UseMemoryStreams = true;
            }

            return imap;
        }

        /// <summary>
        /// True when the current mailbox's full name equals, ignoring case, either the configured
        /// sent-items folder or the literal "Outbox". A mailbox must already be current on imap.
        /// </summary>
        public static bool IsFolderForSentItems(Page page, Dart.PowerTCP.Mail.Imap imap)
        {
            bool isFolderForSentItems = false;

            string fullName = imap.CurrentMailbox.FullName;

            if (String.Compare(fullName, GetImapSentItemsFolder(page), true) == 0
                || String.Compare(fullName, "Outbox", true) == 0) isFolderForSentItems = true;

            return isFolderForSentItems;
        }

        /// <summary>
        /// Returns the selected mailbox name from session. When the key is missing, ToString on
        /// null throws, and the catch supplies "INBOX" and stores it so later calls see the same
        /// value.
        /// </summary>
        public static string GetCurrentFolderName(Page page)
        {
            string s = "";
            try
            {
                // A stored null is handled the same way as an absent key, because both make
                // ToString throw.
                s = page.Session["emailSelectedMailbox"].ToString();
            }
            catch (Exception)
            {
                s = "INBOX";
                page.Session["emailSelectedMailbox"] = s;
            }

            return s;
        }

        /// <summary>
        /// Encrypts a credential string with the TripleDES helper, using the key and vector below.
        /// Any exception yields an empty string, which the readers treat as no stored credential.
        /// </summary>
        internal static string Ecred(string s)
        {
            string d = null;
            // placeholder key
            byte[] a =
                                       {
                                           0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                           0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                           0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
                                       };
            // placeholder initialization vector
            byte[] b = { 0x00, 0x00, 0x00,
          0x00, 0x00, 0x00, 0x00, 0x00 };

            try
            {
                TripleDES c = new TripleDES(a, b);
                d = c.Encrypt(s);
            }
            catch (Exception)
            {
                d = "";
            }

            return d;
        }

        /// <summary>
        /// Reverses Ecred with the same key and vector. A value that fails to decrypt returns
        /// empty, so ReadEmailCredentialsFromDatabaseToSession falls back to blank credentials
        /// instead of throwing.
        /// </summary>
        internal static string Dcred(string s)
        {
            string d = null;
            // placeholder key
            byte[] a =
                                       {
                                           0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                           0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                           0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
                                       };
            // placeholder initialization vector
            byte[] b = { 0x00, 0x00, 0x00,
          0x00, 0x00, 0x00, 0x00, 0x00 };

            try
            {
                TripleDES c = new TripleDES(a, b);
                d = c.Decrypt(s);
            }
            catch (Exception)
            {
                d = "";
            }

            return d;
        }

        /// <summary>
        /// Loads the logged-in user's stored IMAP and/or SMTP credentials into session. Each
        /// decrypted value is a tab-separated record of database name, task code, protocol tag,
        /// user id and password. A record that fails any check leaves empty strings, and those are
        /// still written to session, so every read overwrites the previous session values for the
        /// requested protocol.
        /// </summary>
        public static void ReadEmailCredentialsFromDatabaseToSession(Page page, bool readImap, bool readSmtp)
        {
            // When nothing is requested, neither session nor database is touched.
            if (!readImap && !readSmtp) return;
            string i = "";
            string s = "";
            // maxAb, loginString and loggedInUser must all be in session; the same three lookups
            // open every database-backed method in this class.
            AddressBookMaster maxAb = (AddressBookMaster)page.Session["maxAb"];
            string loginString = page.Session["loginString"].ToString();
            // The user's id serves as the TaskCode column for these settings;
            // WriteEmailCredentialsFromSessionToDatabase and the login-default methods use the
            // same value.
            string taskCode = ((User)page.Session["loggedInUser"]).UserId.ToString();
            ConfigSettingAccess csa = maxAb.CreateConfigSettingAccess(loginString);
            // One query returns the rows for both key codes, filtered to application MA_EMPLOYEE
            // and this user.
            ConfigSettingList csl = csa.ReadList(
                                        MxSearchString.MakeAND(
                                            MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
                                            MxSearchString.MakeEQ("TaskCode", taskCode),
                                            MxSearchString.MakeOR(
                                                MxSearchString.MakeEQ("KeyCode", "ImapCredential"),
                                                MxSearchString.MakeEQ("KeyCode", "SmtpCredential")
                                             )
                                         )
                                   );
            // Key codes are compared ignoring case; if several rows carry the same key, the last
            // one in list order wins.
            foreach (ConfigSetting cs in csl)
            {
                if (String.Compare(cs.KeyCode.Value, "ImapCredential", true) == 0)
                {
                    if (readImap) i = Dcred(cs.StringValue.Value);
                }
                else if (String.Compare(cs.KeyCode.Value, "SmtpCredential", true) == 0)
                {
                    if (readSmtp) s = Dcred(cs.StringValue.Value);
                }
            }

            if (readImap)
            {
                string imapUserId = "";
                string imapPassword = "";
                bool imapDbNameMatches = false;
                bool taskCodeMatches = false;
                bool imapStringProtocolMatches = false;

                if (0 < i.Length)
                {
                    // split by tab delimited
                    string[] imapSplitCred = i.Split("\t".ToCharArray());
                    // IMAP accepts four fields (no password) or five. For example
                    // "db\t42\tIC\tu\tp" splits into five and yields user u and password p, while
                    // a password containing a tab makes six fields and is ignored.
                    if (5 == imapSplitCred.Length || 4 == imapSplitCred.Length)
                    {
                        // first tab value is the database name
                        imapDbNameMatches = 0 == String.Compare(imapSplitCred[0], maxAb.GetCurrentSqlDatabaseName(), true);
                        // second tab token is the taskCode or userId
                        taskCodeMatches = 0 == String.Compare(imapSplitCred[1], taskCode, true);
                        // third tab token needs to be 'IC'
                        imapStringProtocolMatches = 0 == String.Compare(imapSplitCred[2], "IC", true);
                        // All three checks must pass, so a credential written for another database
                        // or user, or tagged SC, is rejected and blanks are used.
                        if (imapDbNameMatches && taskCodeMatches && imapStringProtocolMatches)
                        {
                            // fourth tab value is the userId
                            imapUserId = imapSplitCred[3];
                            if (5 == imapSplitCred.Length)
                            {
                                // fifth tab value is the password, if not null
                                imapPassword = imapSplitCred[4];
                            }
                        }
                    }
                }

                // The password is kept under CurrentIMAPPassword as well as under ImapPassword.
                page.Session["CurrentIMAPPassword"] = imapPassword;

                SetImapUserId(page, imapUserId);
                SetImapPassword(page, imapPassword);
            }
            if (readSmtp)
            {
                string smtpUserId = "";
                string smtpPassword = "";
                bool smtpDbNameMatches = false;
                bool taskCodeMatches = false;
                bool smtpStringProtocolMatches = false;

                if (0 < s.Length)
                {
                    // split by tab delimited
                    string[] smtpSplitCred = s.Split("\t".ToCharArray());
                    // SMTP requires exactly five fields. The writer always emits five, because an
                    // empty password still leaves a trailing empty field after the last tab.
                    if (5 == smtpSplitCred.Length)
                    {
                        // first tab value is the database name
                        smtpDbNameMatches = 0 == String.Compare(smtpSplitCred[0], maxAb.GetCurrentSqlDatabaseName(), true);
                        // second tab token is the taskCode or userId
                        taskCodeMatches = 0 == String.Compare(smtpSplitCred[1], taskCode, true);
                        // third tab token needs to be 'SC'
                        smtpStringProtocolMatches = 0 == String.Compare(smtpSplitCred[2], "SC", true);
                        if (smtpDbNameMatches && taskCodeMatches && smtpStringProtocolMatches)
                        {
                            // fourth tab value is the userId
                            smtpUserId = smtpSplitCred[3];
                            // fifth tab value is the password
                            smtpPassword = smtpSplitCred[4];
                        }
                    }
                }

                page.Session["CurrentSMTPPassword"] = smtpPassword;

                SetSmtpUserId(page, smtpUserId);
                SetSmtpPassword(page, smtpPassword);
            }
        }

        /// <summary>
        /// Persists the session's IMAP and/or SMTP credentials for the logged-in user. Each record
        /// is database name, task code, IC or SC, user id and password joined by tabs and passed
        /// through Ecred, which is the layout ReadEmailCredentialsFromDatabaseToSession parses.
        /// Existing rows for each requested key are updated in place; a requested key with no row
        /// is inserted.
        /// </summary>
        public static void WriteEmailCredentialsFromSessionToDatabase(Page page, bool writeImap, bool writeSmtp)
        {
            if (!writeImap && !writeSmtp) return;
            AddressBookMaster maxAb = (AddressBookMaster)page.Session["maxAb"];
            string loginString = page.Session["loginString"].ToString();
            string taskCode = ((User)page.Session["loggedInUser"]).UserId.ToString();
            // Both strings are built even when only one protocol is written, so all four user-id
            // and password session keys must be set or the getters throw.
            string imapCred = Ecred(maxAb.GetCurrentSqlDatabaseName() + "\t" + taskCode + "\tIC\t" + GetImapUserId(page) + "\t" + GetImapPassword(page));
            string smtpCred = Ecred(maxAb.GetCurrentSqlDatabaseName() + "\t" + taskCode + "\tSC\t" + GetSmtpUserId(page) + "\t" + GetSmtpPassword(page));

            // Uses the same query as the reader, so the rows updated here are exactly the rows the
            // reader would pick from.
            ConfigSettingAccess csa = maxAb.CreateConfigSettingAccess(loginString);
            ConfigSettingList csl = csa.ReadList(
                                        MxSearchString.MakeAND(
                                            MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
                                            MxSearchString.MakeEQ("TaskCode", taskCode),
                                            MxSearchString.MakeOR(
                                                MxSearchString.MakeEQ("KeyCode", "ImapCredential"),
                                                MxSearchString.MakeEQ("KeyCode", "SmtpCredential")
                                             )
                                         )
                                   );
            bool imapCredentialExists = false;
            bool smtpCredentialExists = false;
            // Every row matching a requested key is updated, so duplicate rows stay identical;
            // rows for a key that was not requested are left alone.
            foreach (ConfigSetting cs in csl)
            {
                if (String.Compare(cs.KeyCode.Value, "ImapCredential", true) == 0)
                {
                    if (writeImap)
                    {
                        cs.StringValue.Value = imapCred;
                        csa.Update(cs);
                        imapCredentialExists = true;
                    }
                }
                else if (String.Compare(cs.KeyCode.Value, "SmtpCredential", true) == 0)
                {
                    if (writeSmtp)
                    {
                        cs.StringValue.Value = smtpCred;
                        csa.Update(cs);
                        smtpCredentialExists = true;
                    }
                }
            }

            // The exists flags are set only inside the write branches, so the extra
            // writeImap/writeSmtp checks keep a protocol that was not requested from being
            // inserted.
            if (!imapCredentialExists)
            {
                if (writeImap)
                {
                    ConfigSetting cs = new ConfigSetting();
                    cs.ApplicationCode.Value = "MA_EMPLOYEE";
                    cs.TaskCode.Value = taskCode;
                    cs.KeyCode.Value = "ImapCredential";
                    cs.StringValue.Value = imapCred;
                    csa.Insert(cs);
                }
            }
            if (!smtpCredentialExists)
            {
                if (writeSmtp)
                {
                    ConfigSetting cs = new ConfigSetting();
                    cs.ApplicationCode.Value = "MA_EMPLOYEE";
                    cs.TaskCode.Value = taskCode;
                    cs.KeyCode.Value = "SmtpCredential";
                    cs.StringValue.Value = smtpCred;
                    csa.Insert(cs);
                }
            }
        }

        /// <summary>
        /// Returns a logged-in Imap. It reuses the session's cached one while it reports Connected;
        /// otherwise it creates, configures and logs in a new one, which then replaces the cache.
        /// On any failure it returns null and, when strResMgr is given, sets errorMessage to a
        /// localized resource string. errorMessage is always cleared first, so callers can test it
        /// for emptiness.
        /// </summary>
        public static Dart.PowerTCP.Mail.Imap GetImapConnection(Page page, StrResourceMgr strResMgr, ref string errorMessage)
        {
            errorMessage = "";
            Dart.PowerTCP.Mail.Imap imap = null;
            bool loggedIn = false;
            if (page.Session["ImapConnection"] != null)
            {
                // A cached object that throws while being cast or queried is treated the same as a
                // disconnected one.
                try
                {
                    imap = (Dart.PowerTCP.Mail.Imap)page.Session["ImapConnection"];
                    if (imap.Connected)
                        loggedIn = true;
                }
                catch (Exception)
                {
                }
            }
            if (!loggedIn)
            {
                bool continueLogin = false;
                try
                {
                    imap = new Dart.PowerTCP.Mail.Imap();
                    imap.UseMemoryStreams = true;
                    continueLogin = true;
                }
                catch (Exception)
                {
                    if (strResMgr != null)
                    {
                        errorMessage = strResMgr.GetString(-1, "MSG_EXP_SECURE_EMAIL");
                    }
                    loggedIn = false;
                    imap = null;
                }
                try
                {
                    if (continueLogin)
                    {
                        string imapSec = GetImapSecurity(page);
                        // Security modes must match these exact upper-case strings; any other
                        // value leaves the library's default security untouched. Both TLS modes
                        // also turn UseAuthentication off.
                        if (imapSec.CompareTo("NONE") == 0)
                        {
                            imap.Security = Dart.PowerTCP.Mail.Security.None;
                        }
                        else if (imapSec.CompareTo("IMPLICIT") == 0)
                        {
                            imap.UseAuthentication = false;
                            imap.Security = Dart.PowerTCP.Mail.Security.Implicit;
                        }
                        else if (imapSec.CompareTo("EXPLICIT") == 0)
                        {
                            imap.UseAuthentication = false;
                            imap.Security = Dart.PowerTCP.Mail.Security.Explicit;
                        }
                        // The port goes through int.Parse, so a non-numeric ImapServerPort ends in
                        // the catch below and is reported as a login failure.
                        imap.Login(
                            GetImapServer(page),
                            int.Parse(GetImapServerPort(page)),
                            "",
                            0,
                            GetImapUserId(page),
                            GetImapPassword(page));
                        // Only a successful login is cached; after a failure, any old session
                        // entry is left as it was.
                        page.Session["ImapConnection"] = imap;
                        loggedIn = true;
                    }
                }
                catch (Exception)
                {
                    loggedIn = false;
                    imap = null;
                    if (strResMgr != null)
                    {
                        errorMessage = strResMgr.GetString(-1, "MSG_EXP_EMAIL_LOGIN_FAIL");
                    }
                }
            }
            return imap;
        }

        /// <summary>
        /// Returns an Smtp set up with the session's server, user id and password, reusing the
        /// cached one while it reports Connected. No network call is made here, so the failure
        /// branch covers only session lookups and property assignment. Port and security settings
        /// are not applied by this method.
        /// </summary>
        public static Smtp GetSmtpConnection(Page page, StrResourceMgr strResMgr, ref string errorMessage)
        {
            errorMessage = "";
            Smtp smtp = null;
            bool loggedIn = false;
            if (page.Session["SmtpConnection"] != null)
            {
                try
                {
                    smtp = (Smtp)page.Session["SmtpConnection"];
                    if (smtp.Connected)
                        loggedIn = true;
                }
                catch (Exception)
                {
                }
            }
            if (!loggedIn)
            {
                bool continueLogin = false;
                try
                {
                    smtp = new Smtp();
                    continueLogin = true;
                }
                catch (Exception)
                {
                    errorMessage = strResMgr.GetString(-1, "MSG_EXP_SECURE_EMAIL");
                    loggedIn = false;
                    smtp = null;
                }
                try
                {
                    if (continueLogin)
                    {
                        smtp.Server = GetSmtpServer(page);
                        smtp.Username = GetSmtpUserId(page);
                        smtp.Password = GetSmtpPassword(page);

                        page.Session["SmtpConnection"] = smtp;
                        loggedIn = true;
                    }
                }
                catch (Exception)
                {
                    loggedIn = false;
                    smtp = null;
                    errorMessage = strResMgr.GetString(-1, "MSG_EXP_EMAIL_LOGIN_FAIL");
                }
            }
            return smtp;
        }

        /// <summary>
        /// Saves server, user id and password as one tab-separated EmailLogin setting for the user,
        /// encoded by EncryptSetting. Only the first matching row is updated; when there is none, a
        /// row is inserted.
        /// </summary>
        public static void SetEmailLoginDefaults(Page page, string server, string userId, string password)
        {
            AddressBookMaster maxAb = (AddressBookMaster)page.Session["maxAb"];
            string loginString = page.Session["loginString"].ToString();
            string taskCode = ((User)page.Session["loggedInUser"]).UserId.ToString();
            string credential = EncryptSetting(string.Format("{0}\t{1}\t{2}", server, userId, password));

            ConfigSettingAccess csa = maxAb.CreateConfigSettingAccess(loginString);
            ConfigSettingList csl = csa.ReadList(
                                        MxSearchString.MakeAND(
                                            MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
                                            MxSearchString.MakeEQ("TaskCode", taskCode),
                                            MxSearchString.MakeEQ("KeyCode", "EmailLogin")
                                         )
                                   );
            // Further rows with the same key, if any, are left as they are.
            if (0 < csl.Count)
            {
                ConfigSetting cs = csl[0];
                cs.StringValue.Value = credential;
                csa.Update(cs);
            }
            else
            {
                ConfigSetting cs = new ConfigSetting();
                cs.ApplicationCode.Value = "MA_EMPLOYEE";
                cs.TaskCode.Value = taskCode;
                cs.KeyCode.Value = "EmailLogin";
                cs.StringValue.Value = credential;
                csa.Insert(cs);
            }
        }

        /// <summary>
        /// Encodes the string as UTF-16 bytes and returns their Base64 text; DecryptSetting
        /// reverses this exactly.
        /// </summary>
        private static string EncryptSetting(string s)
        {
            return Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(s));
        }

        /// <summary>
        /// Throws FormatException if the stored value is not valid Base64.
        /// </summary>
        private static string DecryptSetting(string s)
        {
            return System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(s));
        }

        /// <summary>
        /// Fills server, user id and password from the user's EmailLogin setting. When there is no
        /// row, server comes from the DefaultEmailServer app setting (or empty) and the other two
        /// are cleared.
        /// </summary>
        public static void ReadEmailLoginDefaults(Page page, ref string server, ref string userId, ref string password)
        {
            AddressBookMaster maxAb = (AddressBookMaster)page.Session["maxAb"];
            string loginString = page.Session["loginString"].ToString();
            string taskCode = ((User)page.Session["loggedInUser"]).UserId.ToString();

            ConfigSettingAccess csa = maxAb.CreateConfigSettingAccess(loginString);
            ConfigSettingList csl = csa.ReadList(
                                        MxSearchString.MakeAND(
                                            MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
                                            MxSearchString.MakeEQ("TaskCode", taskCode),
                                            MxSearchString.MakeEQ("KeyCode", "EmailLogin")
                                         )
                                   );
            // This branch and the case-0 branch below apply the same defaults.
            if (0 == csl.Count)
            {
                if (ConfigurationSettings.AppSettings["DefaultEmailServer"] != null)
                {
                    server = ConfigurationSettings.AppSettings["DefaultEmailServer"];
                }
                else
                {
                    server = "";
                }
                userId = "";
                password = "";
            }
            else
            {
                // Only the first row is read, which is the row SetEmailLoginDefaults updates.
                string decryptedCredential = DecryptSetting(csl[0].StringValue.ToString());
                string[] credentialSplit = decryptedCredential.Split("\t".ToCharArray());
                // Fields fill from the left: "s\tu" gives server s, user u and an empty password.
                // More than three fields, as when the password contains a tab, reach default and
                // leave all three ref values as the caller passed them.
                switch (credentialSplit.Length)
                {
                    default:
                        break;
                    case 0:
                        if (ConfigurationSettings.AppSettings["DefaultEmailServer"] != null)
                        {
                            server = ConfigurationSettings.AppSettings["DefaultEmailServer"];
                        }
                        else
                        {
                            server = "";
                        }
                        userId = "";
                        password = "";
                        break;
                    case 1:
                        server = credentialSplit[0];
                        userId = "";
                        password = "";
                        break;
                    case 2:
                        server = credentialSplit[0];
                        userId = credentialSplit[1];
                        password = "";
                        break;
                    case 3:
                        server = credentialSplit[0];
                        userId = credentialSplit[1];
                        password = credentialSplit[2];
                        break;
                }
            }
        }

        /// <summary>
        /// Header, parts list and parsed addresses are enough for list views; message bodies are
        /// not fetched.
        /// </summary>
        public static ImapMessageSections GetMessageSectionsForRoughGet()
        {
            // this list do not get bodies!
            return (ImapMessageSections.Header | ImapMessageSections.PartsList | ImapMessageSections.ParsedMailAddresses);
        }

        /// <summary>
        /// Re-runs the ArrayList of search criteria stored under emailWindowImapCriteria against
        /// the current mailbox and fetches the rough sections for every hit. Returns null when no
        /// connection is cached, it is not connected, or no criteria are stored.
        /// </summary>
        public static Dart.PowerTCP.Mail.ImapMessage[] RunLastSearchOnCurrentMailboxAndGetRough(Page page)
        {
            Dart.PowerTCP.Mail.ImapMessage[] msgs = null;

            Dart.PowerTCP.Mail.Imap imap = GetExistingImapConnection(page);
            if (imap != null)
            {
                if (imap.Connected)
                {
                    if (page.Session["emailWindowImapCriteria"] != null)
                    {
                        ArrayList criteria = (ArrayList)page.Session["emailWindowImapCriteria"];
                        msgs = imap.CurrentMailbox.Search(criteria);
                        // The limit comes from MaximumNumberOfEmailRecordsToRetrieve; a missing or
                        // non-numeric value falls back to 1000. The search runs before the check,
                        // so the limit caps the fetch, not the server search.
                        int maxAllowed = 1000;
                        try
                        {
                            maxAllowed = Convert.ToInt32(ConfigurationSettings.AppSettings["MaximumNumberOfEmailRecordsToRetrieve"].ToString());
                        }
                        catch (Exception)
                        {
                            maxAllowed = 1000;
                        }
                        // With a limit of 1000, 1001 hits throw before any fetch, 0 hits skip the
                        // fetch and return the empty array, and 1 to 1000 hits are fetched in one
                        // Get call.
                        if (maxAllowed < msgs.Length)
                        {
                            throw new Exception("MAX676767");
                        }
                        else if (0 < msgs.Length)
                        {
                            imap.CurrentMailbox.Get(msgs, ImapUtility.GetMessageSectionsForRoughGet());
                        }
                    }
                }
            }
            return msgs;
        }

        /// <summary>
        /// Finds a mailbox by full name, ignoring case. With makeCurrent, the mailbox is opened
        /// through Examine and the now-current mailbox is returned. Otherwise the cached mailbox
        /// tree is searched depth-first, and null is returned when nothing matches.
        /// </summary>
        public static Dart.PowerTCP.Mail.Mailbox FindMailbox(Dart.PowerTCP.Mail.Imap imap, string fullMailboxName, bool makeCurrent)
        {
            Dart.PowerTCP.Mail.Mailbox mailbox = null;

            if (makeCurrent)
            {
                // The makeCurrent path changes the connection's current mailbox, which affects
                // later calls that use imap.CurrentMailbox.
                imap.Examine(fullMailboxName);
                mailbox = imap.CurrentMailbox;
            }
            else
            {
                // Note that root.Mailboxes only returns the immediate decendents under
                // Root (since Root was fetched without recurse = true). Consequently,
                // the mailbox might be the grandchild, etc. For this reason, we search
                // Mailboxes recursively for the mailbox.

                foreach (Dart.PowerTCP.Mail.Mailbox box in imap.Mailboxes)
                {
                    if (String.Compare(box.FullName, fullMailboxName, true) == 0)
                    {
                        mailbox = box;
                        break;
                    }
                    else
                    {
                        mailbox = FindMailboxHelper(box, fullMailboxName);
                        if (mailbox != null) break;
                    }
                }
            }

            return mailbox;
        }

        /// <summary>
        /// Depth-first recursion over root's children. Each level breaks as soon as it gets a
        /// non-null result, so the first match at any depth ends the whole search.
        /// </summary>
        private static Dart.PowerTCP.Mail.Mailbox FindMailboxHelper(Dart.PowerTCP.Mail.Mailbox root, string fullMailboxName)
        {
            Dart.PowerTCP.Mail.Mailbox mailbox = null;

            foreach (Dart.PowerTCP.Mail.Mailbox box in root.Mailboxes)
            {
                if (String.Compare(box.FullName, fullMailboxName, true) == 0)
                {
                    mailbox = box;
                    break;
                }
                else
                {
                    mailbox = FindMailboxHelper(box, fullMailboxName);
                    if (mailbox != null) break;
                }
            }

            return mailbox;
        }

        /// <summary>
        /// This function will check if the unique identifier is a Message-ID, or
        /// if it is an InReplyTo/References Valraria ID generated for a message
        /// in sent items, or if it is a UID.
        /// </summary>
        public static Dart.PowerTCP.Mail.ImapMessage FindImapMessageInCollection(
            ImapMessageCollection list
            , string uIdOrMessageId
            , Page page)
        {
            // Lookup order: an id containing @ is treated as a Message-ID; an id starting with
            // mmid- is matched against X-Valraria-Mid headers; anything else is used as a UID
            // index. Only when those find nothing and the id starts with bkid- is the synthesized
            // key tried, and a final miss throws.
            Dart.PowerTCP.Mail.ImapMessage msg = null;

            // Find by Message-ID
            if (0 <= uIdOrMessageId.IndexOf("@"))
            {
                bool found = false;
                foreach (Dart.PowerTCP.Mail.ImapMessage m in list)
                {
                    // Only the first Message-ID header with a bracketed value is examined per
                    // message; the break below ends the header scan whether or not it matched.
                    foreach (string headerLine in m.Message.Header)
                    {
                        string upper = headerLine.ToUpper();
                        if (upper.StartsWith("MESSAGE-ID:"))
                        {
                            int start = headerLine.IndexOf("<");
                            int stop = headerLine.LastIndexOf(">");
                            // start must be past index zero and before the closing bracket, so
                            // "Message-ID: <X>" yields X, which is compared exactly and
                            // case-sensitively.
                            if (0 < start && start < stop)
                            {
                                if (0 == uIdOrMessageId.CompareTo(headerLine.Substring(start + 1, stop - start - 1)))
                                {
                                    msg = m;
                                    found = true;
                                }
                                break;
                            }
                        }
                    }

                    if (found)
                        break;
                }
            }
            else if (uIdOrMessageId.StartsWith("mmid-"))
            {
                string headerLine = null;
                {
                    // Find by Valraria-ID (in sent items)
                    bool found = false;
                    // Drops the five-character mmid- prefix, leaving the digits written by
                    // AddNewValrariaMessageIdToMessageHeader.
                    string desiredMmid = uIdOrMessageId.Substring(5);
                    foreach (Dart.PowerTCP.Mail.ImapMessage m in list)
                    {
                        foreach (string h in m.Message.Header)
                        {
                            headerLine = h;
                            string upper = headerLine.ToUpper();
                            if (upper.StartsWith("X-VALRARIA-MID:"))
                            {
                                // The header name is 15 characters long, so Substring(16) also
                                // skips the space written after the colon. The value is
                                // upper-cased, which does not change the all-digit ids that
                                // AddNewValrariaMessageIdToMessageHeader writes.
                                string mmid = upper.Substring(16).Trim();
                                if (mmid.CompareTo(desiredMmid) == 0)
                                {
                                    msg = m;
                                    found = true;
                                }
                                break;
                            }
                        }
                        if (found)
                            break;
                    }
                }
            }
            else
            {
                // Find by UID
                msg = list[uIdOrMessageId.ToString()];
            }

            // When no earlier branch produced a message, only ids of the bkid- form get another
            // try; every other id ends in the throw below.
            if (null == msg)
            {
                if (uIdOrMessageId.StartsWith("bkid-"))
                {
                    // Find the unique key for the borrowed/synthesized message
                    foreach (Dart.PowerTCP.Mail.ImapMessage m in list)
                    {
                        // The key is bkid-, then the received date in its default string form, a
                        // bar, and the sender address with <, >, . and @ removed. It matches only
                        // if it is built exactly the same way as the key handed out for the
                        // message, including the user-time-zone conversion that
                        // GetMessageReceivedDate applies.
                        string key = string.Format("bkid-{0}|{1}"
                        , GetMessageReceivedDate(m.Message, page)
                        , m.Message.From.Address
                        .Replace("<", "")
                        .Replace(">", "")
                        .Replace(".", "")
                        .Replace("@", ""));
                        if (uIdOrMessageId == key)
                        {
                            msg = m;
                            break;
                        }
                    }
                }

                if (null == msg)
                {
                    // A plain Exception with no message signals "not found", so callers must catch
                    // it.
                    throw new Exception();
                }
            }

            return msg;
        }

        #region Helper Functions

        /// <summary>
        /// Builds an img tag for a folder icon. level adds one ../ per step so the relative path
        /// works from nested pages; level 2 gives ../../images/email/icoFolder.gif. Special icons
        /// are tested in the order INBOX, sent items, Outbox, deleted items, each ignoring case.
        /// </summary>
        public static string GetMailboxImageTag(Page page, Dart.PowerTCP.Mail.Mailbox box, int level)
        {
            string leveler = "";
            for (int i = 0; i < level; i++)
            {
                leveler += @"../";
            }

            string getSrc = leveler + @"images/email/icoFolder.gif";

            if (String.Compare(box.FullName, "INBOX", true) == 0)
            {
                getSrc = leveler + @"images/email/icoFolderInbox.gif";
            }
            else if (String.Compare(box.FullName, GetImapSentItemsFolder(page), true) == 0)
            {
                getSrc = leveler + @"images/email/icoFolderSent.gif";
            }
            else if (String.Compare(box.FullName, "Outbox", true) == 0)
            {
                getSrc = leveler + @"images/email/icoFolderOutbox.gif";
            }
            else if (String.Compare(box.FullName, GetImapDeletedItemsFolder(page), true) == 0)
            {
                getSrc = leveler + @"images/email/icoFolderDeleted.gif";
            }

            string stuff = "<img src='{0}' border='0' height='100%' style='vertical-align:middle' alt='' />";
            return String.Format(stuff, getSrc);
        }

        /// <summary>
        /// Receive date is taken from the first Received header entry (if available)
        /// </summary>
        public static DateTime GetMessageReceivedDate(MessageStream message, Page page)
        {
            // By default, the date is converted into the logged-in user's time zone.
            return GetMessageReceivedDate(message, page, true);
        }

        /// <summary>
        /// Receive date is taken from the first Received header entry (if available)
        /// </summary>
        public static DateTime GetMessageReceivedDate(MessageStream message, Page page, bool applyTimeZoneOffset)
        {
            // The time zone helper is fetched for the loggedInUser key; it is used only when
            // applyTimeZoneOffset is set.
            TimeZoneHelper tzHelper = TimeZoneHelper.GetLoginUserTimeZoneHelper("loggedInUser");
            DateTime rd;
            foreach (string line in message.Header)
            {
                // Only lines beginning exactly with Received: are considered; the date is the text
                // after the last semicolon.
                if (line.StartsWith("Received:"))
                {
                    int where = line.LastIndexOf(";");
                    // A Received line without a semicolon, or one ending in a semicolon, is
                    // skipped and the next is tried. A line whose date fails to parse stops the
                    // scan through break, and the code falls through to message.Date.
                    if (-1 < where && where + 1 < line.Length)
                    {
                        try
                        {
                            string time = line.Substring(where + 1);
                            // if Date strings has "([{" characters, then they should be stripped off
                            int cut = time.IndexOfAny("([{".ToCharArray());
                            // Everything from the first (, [ or { onward is cut, so a trailing
                            // parenthesized zone comment does not break DateTime.Parse.
                            if (-1 < cut)
                            {
                                time = time.Substring(0, cut).Trim();
                            }
                            DateTime dt = DateTime.Parse(time);
                            if (applyTimeZoneOffset)
                            {
                                rd = tzHelper.ConvertServerTimeToUserTime(dt);
                            }
                            else
                            {
                                rd = dt;
                            }
                            return rd;
                        }
                        catch (Exception)
                        {
                            break;
                        }
                    }
                }
            }

            // do a simple parse of the message.Date string, and return that,
            // properly adjusted for user's time zone.
            try
            {
                // The same cut-and-parse is applied to the Date header; a null Date makes
                // IndexOfAny throw and lands in the catch.
                string time = message.Date;
                // if Date strings has "([{" characters, then they should be stripped off
                int cut = time.IndexOfAny("([{".ToCharArray());
                if (-1 < cut)
                {
                    time = time.Substring(0, cut).Trim();
                }
                DateTime dt = DateTime.Parse(time);
                if (applyTimeZoneOffset)
                {
                    rd = tzHelper.ConvertServerTimeToUserTime(dt);
                }
                else
                {
                    rd = dt;
                }
            }
            catch (Exception)
            {
                // either invalid code or it does not exist
                // so at last we must return current date time value
                if (applyTimeZoneOffset)
                {
                    // As a last resort the current server time is used, so a message with no
                    // usable date reports the moment it was read.
                    rd = tzHelper.ConvertServerTimeToUserTime(DateTime.Now);
                }
                else
                {
                    rd = DateTime.Now;
                }
            }

            return rd;
        }

        /// <summary>
        /// Combines the current culture's month-day pattern with the year and short time; under
        /// en-US this gives "MMMM d, yyyy h:mm tt".
        /// </summary>
        public static string GetFriendlyDateTimeString(DateTime dt)
        {
            return dt.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern + ", yyyy " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
        }

        /// <summary>
        /// Returns the text after the first header starting with Bcc: or BCC:, trimmed. Other
        /// casings are not matched, and a line of exactly four characters is skipped.
        /// </summary>
        public static string GetMessageBcc(MessageStream message)
        {
            string bcc = "";

            foreach (string line in message.Header)
            {
                if (line.StartsWith("Bcc:") || line.StartsWith("BCC:"))
                {
                    if (4 < line.Length)
                    {
                        bcc = line.Substring(4).Trim();
                        break;
                    }
                }
            }

            return bcc;
        }

        public static void AddBccToMessageHeader(MessageStream message, string txtBcc)
        {
            // Replace runs only once, so four spaces shrink to two rather than one; a blank value
            // adds no header.
            string finalBcc = txtBcc.Trim().Replace("  ", " "); // removing double spaces

            if (0 < finalBcc.Length)
            {
                message.Header.Add("Bcc: " + finalBcc);
            }
        }

        /// <summary>
        /// Adds an X-Valraria-Mid header made of three random eight-digit numbers. The result is
        /// always 24 digits because the upper bound of Next is exclusive.
        /// FindImapMessageInCollection finds the message again through an id prefixed with mmid-.
        /// </summary>
        public static void AddNewValrariaMessageIdToMessageHeader(MessageStream message)
        {
            Random rand = new Random((int)System.DateTime.Now.Ticks);
            string mmid = rand.Next(10000000, 99999999).ToString() + rand.Next(10000000, 99999999).ToString() + rand.Next(10000000, 99999999).ToString();
            if (0 < mmid.Length)
            {
                message.Header.Add("X-Valraria-Mid: " + mmid);
            }
        }

        /// <summary>
        /// Download all contents that may be embedded image sources.
        /// </summary>
        public static void DownloadAndProcessBodyForEmbeddedImages(MessageStream message, ref HtmlInputHidden mid, ref string body, Page page)
        {
            // Makes sure the message's temp folder exists and, when mid is empty, assigns a new id
            // to it; the rewritten URLs below use mid.Value.
            string path = GetMessageFolderPath(ref mid, page);

            //Perform a two stage search in order to find all base64 content
            foreach (System.IO.Stream part in message.Parts)
            {
                // The type checks are exact. Nested multipart/related messages contribute their
                // simple parts; top-level simple parts and MIME attachment parts are handled
                // directly. Other part types and deeper nesting are ignored.
                if (part.GetType().Equals(typeof(MessageStream)))
                {
                    MessageStream complexPart = (MessageStream)(Stream)part;

                    if (String.Compare(complexPart.Type, "multipart/related") == 0)
                    {
                        foreach (Dart.PowerTCP.Mail.MessagePartStream innerEmbed in complexPart.Parts.Simple)
                        {
                            EvaluateMessagePartStreamAndSaveEmbeddedImageIfAvailable(innerEmbed, ref mid, path, ref body, page);
                        }
                    }
                }
                else if (part.GetType().Equals(typeof(MessagePartStream)))
                {
                    EvaluateMessagePartStreamAndSaveEmbeddedImageIfAvailable((MessagePartStream)(Stream)part, ref mid, path, ref body, page);
                }
                else if (part.GetType().Equals(typeof(MimeAttachmentStream)))
                {
                    EvaluateMessagePartStreamAndSaveEmbeddedImageIfAvailable((MimeAttachmentStream)(Stream)part, ref mid, path, ref body, page);
                }
            }
        }

        /// <summary>
        /// Saves an image or octet-stream attachment part to EmbeddedImages under the message
        /// folder and rewrites cid:&lt;Content-ID&gt; in body to the file's temp URL. The
        /// Content-ID is the text between the first &lt; and the first &gt; in the part's raw
        /// header, so a header without both brackets leaves the part unsaved.
        /// </summary>
        private static void EvaluateMessagePartStreamAndSaveEmbeddedImageIfAvailable(MimeAttachmentStream innerEmbed, ref HtmlInputHidden mid, string path, ref string body, Page page)
        {
            if (innerEmbed.ContentType.StartsWith("image") || innerEmbed.ContentType.StartsWith("application/octet-stream"))
            {
                // We must change the innerEmbed.Name to the Content-ID in the inline image.
                string header = innerEmbed.Header;
                if ((header.IndexOf('<') > -1) && (header.IndexOf('>') > -1))
                {
                    string contentId = header.Substring(header.IndexOf('<') + 1, header.IndexOf('>') - header.IndexOf('<') - 1);

                    // Attempt to get the Filename of the First Embedded Item.
                    string fileName = GetEmbeddedImageFileName(innerEmbed.FileName);
                    // Parts without a usable file name are skipped, so their cid: references stay
                    // in body unchanged.
                    if (0 < fileName.Length)
                    {
                        byte[] buffer = new byte[innerEmbed.Content.Length];
                        innerEmbed.Content.Position = 0;
                        innerEmbed.Content.Read(buffer, 0, buffer.Length);

                        string fullName = path + "EmbeddedImages\\";
                        // CreateDirectory succeeds when the folder already exists, so repeated
                        // parts share it; FileMode.Create overwrites an earlier file of the same
                        // name.
                        Directory.CreateDirectory(fullName);
                        fullName += fileName;

                        FileStream innerEmbedImage = new FileStream(fullName, FileMode.Create, FileAccess.Write);
                        innerEmbedImage.Write(buffer, 0, buffer.Length);
                        innerEmbedImage.Close();

                        // For example, cid:img1 becomes the temp URL plus mid plus
                        // /EmbeddedImages/a.png; every occurrence in body is replaced.
                        body = body.Replace("cid:" + contentId, SessionVars.GetTempUrl(page.Session, page) + mid.Value + "/EmbeddedImages/" + fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Reduces a part's file name to its last segment after turning / into \, and returns empty
        /// for null, "." and "..". For example, "dir/a.png" gives "a.png".
        /// </summary>
        private static string GetEmbeddedImageFileName(string fileName)
        {
            if (fileName == null) return "";
            string name = Path.GetFileName(fileName.Replace('/', '\\'));
            if (name == null || name == "." || name == "..") return "";
            return name;
        }

        /// <summary>
        /// Works like the overload above, but takes the Content-ID from the part's own ContentId
        /// instead of parsing its header.
        /// </summary>
        private static void EvaluateMessagePartStreamAndSaveEmbeddedImageIfAvailable(MessagePartStream innerEmbed, ref HtmlInputHidden mid, string path, ref string body, Page page)
        {
            if (innerEmbed.ContentType.StartsWith("image") || innerEmbed.ContentType.StartsWith("application/octet-stream"))
            {
                // Attempt to get the Filename of the First Embedded Item.
                string fileName = GetEmbeddedImageFileName(innerEmbed.FileName);
                if (0 < fileName.Length)
                {
                    byte[] buffer = new byte[innerEmbed.Content.Length];
                    innerEmbed.Content.Position = 0;
                    innerEmbed.Content.Read(buffer, 0, buffer.Length);

                    string fullName = path + "EmbeddedImages\\";
                    Directory.CreateDirectory(fullName);
                    fullName += fileName;

                    FileStream innerEmbedImage = new FileStream(fullName, FileMode.Create, FileAccess.Write);
                    innerEmbedImage.Write(buffer, 0, buffer.Length);
                    innerEmbedImage.Close();

                    body = body.Replace("cid:" + innerEmbed.ContentId, SessionVars.GetTempUrl(page.Session, page) + mid.Value + "/EmbeddedImages/" + fileName);
                }
            }
        }

        /// <summary>
        /// Add embedded image to the message as attachments.
        /// </summary>
        public static void AttachEmbeddedImages(MessageStream message, ref AttachmentList attachmentList, Page page)
        {
            // Walks parts the same way as DownloadAndProcessBodyForEmbeddedImages, but copies
            // qualifying image parts into attachmentList instead of writing files.
            foreach (System.IO.Stream part in message.Parts)
            {
                if (part.GetType().Equals(typeof(MessageStream)))
                {
                    MessageStream complexPart = (MessageStream)(Stream)part;

                    if (String.Compare(complexPart.Type, "multipart/related") == 0)
                    {
                        foreach (Dart.PowerTCP.Mail.MessagePartStream innerEmbed in complexPart.Parts.Simple)
                        {
                            EvaluateMessagePartStreamAndAttachEmbeddedImageIfAvailable(innerEmbed, ref attachmentList, page);
                        }
                    }
                }
                else if (part.GetType().Equals(typeof(MessagePartStream)))
                {
                    EvaluateMessagePartStreamAndAttachEmbeddedImageIfAvailable((MessagePartStream)(Stream)part, ref attachmentList, page);
                }
                else if (part.GetType().Equals(typeof(MimeAttachmentStream)))
                {
                    EvaluateMessagePartStreamAndAttachEmbeddedImageIfAvailable((MimeAttachmentStream)(Stream)part, ref attachmentList, page);
                }
            }
        }

        /// <summary>
        /// Appends an Attachment with the part's file name, its full content, and the Content-ID
        /// taken from the first &lt; &gt; pair in its header. When the brackets are missing or out
        /// of order, the CID is empty.
        /// </summary>
        private static void EvaluateMessagePartStreamAndAttachEmbeddedImageIfAvailable(MimeAttachmentStream innerEmbed, ref AttachmentList attachmentList, Page page)
        {
            if (innerEmbed.ContentType.StartsWith("image") || innerEmbed.ContentType.StartsWith("application/octet-stream"))
            {
                // Attempt to get the Filename of the First Embedded Item.
                string fileName = innerEmbed.FileName;
                if (0 < fileName.Length)
                {
                    // The buffer is sized to the whole content stream and the position is reset to
                    // zero, so a part read earlier is still copied from its start.
                    byte[] buffer = new byte[innerEmbed.Content.Length];
                    innerEmbed.Content.Position = 0;
                    innerEmbed.Content.Read(buffer, 0, buffer.Length);

                    string header = innerEmbed.Header;
                    int idStart = header.IndexOf('<'), idEnd = header.IndexOf('>');
                    string contentId = (-1 < idStart && idStart < idEnd) ? header.Substring(idStart + 1, idEnd - idStart - 1) : "";

                    Attachment a = new Attachment();
                    a.Filename.Value = fileName;
                    a.Data.Write(buffer, 0, buffer.Length);
                    a.CID.Value = contentId;
                    attachmentList.Add(a);
                }
            }
        }

        /// <summary>
        /// Overload for simple parts; the CID comes straight from ContentId.
        /// </summary>
        private static void EvaluateMessagePartStreamAndAttachEmbeddedImageIfAvailable(MessagePartStream innerEmbed, ref AttachmentList attachmentList, Page page)
        {
            if (innerEmbed.ContentType.StartsWith("image") || innerEmbed.ContentType.StartsWith("application/octet-stream"))
            {
                // Attempt to get the Filename of the First Embedded Item.
                string fileName = innerEmbed.FileName;
                if (0 < fileName.Length)
                {
                    byte[] buffer = new byte[innerEmbed.Content.Length];
                    innerEmbed.Content.Position = 0;
                    innerEmbed.Content.Read(buffer, 0, buffer.Length);

                    Attachment a = new Attachment();
                    a.Filename.Value = fileName;
                    a.Data.Write(buffer, 0, buffer.Length);
                    a.CID.Value = innerEmbed.ContentId;
                    attachmentList.Add(a);
                }
            }
        }

        /// <summary>
        /// 	Goes from most simple to least simple.
        /// </summary>
        public static bool IsMessageHtml(MessageStream message)
        {
            // Looks at the top level only. It is true if any simple part is exactly text/html;
            // otherwise it is true if any complex part is text/html, multipart/related or
            // multipart/alternative. The comparisons are case-sensitive.
            bool isHtml = false;

            foreach (MessagePartStream messagePart in message.Parts.Simple)
            {
                if (messagePart.ContentType.CompareTo("text/html") == 0)
                {
                    isHtml = true;
                    break;
                }
            }

            if (!isHtml)
            {
                foreach (MessageStream messagePart in message.Parts.Complex)
                {
                    if (messagePart.Type.CompareTo("text/html") == 0 ||
                    messagePart.Type.CompareTo("multipart/related") == 0 ||
                    messagePart.Type.CompareTo("multipart/alternative") == 0)
                    {
                        isHtml = true;
                        break;
                    }
                }
            }

            return isHtml;
        }

        /// <summary>
        /// Adds four counts: named attachments, named non-MIME attachments, simple parts whose
        /// content type starts with message/rfc822, and MIME attachments whose type starts with
        /// message/rfc822.
        /// </summary>
        public static int GetAttachmentCount(MessageStream message)
        {
            int attCount = 0;

            foreach (AttachmentStream attStream in message.Attachments)
            {
                if (0 < attStream.FileName.Length)
                {
                    attCount++;
                }
            }

            {
                {
                    foreach (AttachmentStream attStream in message.NonMime.Attachments)
                    {
                        if (0 < attStream.FileName.Length)
                        {
                            attCount++;
                        }
                    }
                }
                {
                    foreach (MessagePartStream part in message.Parts.Simple)
                    {
                        // IndexOf equal to zero means the lower-cased type starts with
                        // message/rfc822.
                        if (0 == part.ContentType.ToLower().IndexOf("message/rfc822"))
                        {
                            attCount++;
                        }
                    }
                }
                foreach (AttachmentStream stream in message.Attachments)
                {
                    if (stream is MimeAttachmentStream)
                    {
                        MimeAttachmentStream attachment = stream as MimeAttachmentStream;
                        if (0 == attachment.Type.ToLower().IndexOf("message/rfc822"))
                        {
                            attCount++;
                        }
                    }
                }
            }

            return attCount;
        }

        /// <summary>
        /// Goes from most simple to least simple.
        /// </summary>
        public static void GetText(MessageStream part, ref string messageText)
        {
            // hasInnerEmbed records that the last text part at this level was plain text, so a
            // following non-empty text/html part replaces the accumulated text instead of adding
            // to it.
            bool hasInnerEmbed = false;

            // A leaf message contributes its body through GetHtml. A multipart message contributes
            // its text and delivery-status simple parts, then recurses into complex parts,
            // appending to messageText throughout.
            if (part.Parts.Count == 0)
            {
                messageText += GetHtml(part.Text);
            }
            else
            {
                foreach (MessagePartStream messagePart in part.Parts.Simple)
                {
                    if (messagePart.ContentType.StartsWith("text") || messagePart.ContentType.CompareTo("message/delivery-status") == 0)
                    {
                        // Parts are separated by a blank line. For plain "hi" followed by html
                        // "<b>hi</b>", the text is "hi", then "hi\r\n\r\n", and then the html part
                        // resets it to "<b>hi</b>".
                        if (messageText.Length != 0)
                        {
                            messageText += "\r\n\r\n";
                        }

                        if (messagePart.ContentType.CompareTo("text/html") == 0)
                        {
                            if (hasInnerEmbed && 0 < messagePart.Text.Trim().Length)
                            {
                                messageText = "";
                            }
                            messageText += GetHtml(messagePart.Text);
                            hasInnerEmbed = false;
                        }
                        else
                        {
                            // Plain text is turned into HTML line breaks and non-breaking spaces
                            // by FormatHtml.
                            messageText += FormatHtml(messagePart.Text, false);
                            hasInnerEmbed = true;
                        }
                    }
                }

                // Complex parts are visited after the simple ones, and their text is appended
                // after whatever this level produced.
                foreach (MessageStream messagePart in part.Parts.Complex)
                {
                    GetText(messagePart, ref messageText);
                }
            }

            // Seems to be a byproduct of m-s-o-u, it is in the header and not needed.
            messageText = messageText.Replace("This is a multi-part message in MIME format.", "");
        }

        /// <summary>
        /// Goes from most simple to least simple.
        /// </summary>
        public static void GetPlainText(MessageStream part, ref string messageText)
        {
            // Produces plain text by overwriting messageText with each chosen part rather than
            // appending. The last qualifying part visited wins, including parts reached by
            // recursion.
            bool hasInnerEmbed = false;
            int parts = part.Parts.Count;

            if (part.Parts.Count == 0)
            {
                // A leaf message replaces messageText with its text, with the six listed br
                // spellings turned into CRLF.
                messageText = part.Text.Replace("<BR>", "\r\n").Replace("<br>", "\r\n").Replace("<BR/>",
          "\r\n").Replace("<br/>", "\r\n").Replace("<BR />", "\r\n").Replace("<br />", "\r\n");
            }
            else
            {
                foreach (MessagePartStream messagePart in part.Parts.Simple)
                {
                    if (messagePart.ContentType.StartsWith("text") || messagePart.ContentType.CompareTo("message/delivery-status") == 0)
                    {
                        if (messagePart.ContentType.CompareTo("text/html") == 0)
                        {
                            //Only show HTML if its only HTML message, in that case text will be empty
                            if (!hasInnerEmbed)
                            {
                                // HTML is used only when no plain part with line breaks came
                                // before it at this level; its tags are removed by StripHtml.
                                messageText = StripHtml(messagePart.Text);
                            }
                        }
                        else
                        {
                            messageText = messagePart.Text;
                            // With more than one part, plain text that lacks any CRLF is treated
                            // as an empty placeholder and cleared. Otherwise doubled CRLFs are
                            // collapsed once, and a later html sibling is suppressed.
                            if (1 < parts)
                            {
                                // we need to detect empty inner widget and do not show it, if there is
                                if (-1 == messageText.IndexOf("\r\n"))
                                {
                                    messageText = "";
                                    hasInnerEmbed = false;
                                }
                                else
                                {
                                    // remove line endings if they are duplicated
                                    messageText = messageText.Replace("\r\n\r\n", "\r\n");
                                    hasInnerEmbed = true;
                                }
                            }
                        }
                    }
                }

                foreach (MessageStream messagePart in part.Parts.Complex)
                {
                    GetPlainText(messagePart, ref messageText);
                }
            }

            // Seems to be a byproduct of m-s-o-u, it is in the header and not needed.
            messageText = messageText.Replace("This is a multi-part message in MIME format.", "");
        }

        // used in viewing e-mails
        private static string GetHtml(string s)
        {
            // We want to return the body contents to the browser.
            string lower = s.ToLower();
            // Returns the content between the closing > of the <body ...> tag and </body, found
            // case-insensitively; "<body id='x'>Hi</body>" gives "Hi". Without a closing body tag,
            // or with the > after </body, the whole string is formatted as plain text instead.
            int beginBodyTag = lower.IndexOf("<body");
            int endBodyTag = lower.IndexOf("</body");
            if (-1 == endBodyTag) return FormatHtml(s, false);
            // We now change the beginBodyTag = (index of ">" starting at beginBodyTag).
            // This will handle cases such as: (<body style="display:block;"> or <body id="simple">)
            beginBodyTag = lower.IndexOf(">", beginBodyTag);
            if (-1 == beginBodyTag) return FormatHtml(s, false);
            if (endBodyTag < beginBodyTag) return FormatHtml(s, false);
            return s.Substring(beginBodyTag + 1, endBodyTag - beginBodyTag - 1);
        }

        /// <summary>
        /// Leaves data untouched if it already contains br or p tags. Otherwise it converts the
        /// text for HTML display: "a  b\r\n c" becomes "a&amp;nbsp;b&lt;br&gt;&amp;nbsp;c".
        /// </summary>
        private static string FormatHtml(string data, bool removeBrackets)
        {
            string outputStr = data;

            // removeBrackets turns every < and > into a space before the tag check, so no tag
            // survives to trigger the pass-through.
            if (removeBrackets)
            {
                outputStr = outputStr.Replace(">", " ");
                outputStr = outputStr.Replace("<", " ");
            }

            bool importHTML = false;

            if (-1 < outputStr.IndexOf("<br>") || -1 < outputStr.IndexOf("<BR>") ||
                -1 < outputStr.IndexOf("<br/>") || -1 < outputStr.IndexOf("<BR/>") ||
                -1 < outputStr.IndexOf("<br />") || -1 < outputStr.IndexOf("<BR />") ||
                -1 < outputStr.IndexOf("<p>") || -1 < outputStr.IndexOf("<P>") ||
                -1 < outputStr.IndexOf("</p>") || -1 < outputStr.IndexOf("</p>") ||
                -1 < outputStr.IndexOf("</P>") || -1 < outputStr.IndexOf("</P>"))
            {
                importHTML = true;
            }

            if (!importHTML)
            {
                outputStr = outputStr.Replace("  ", "&nbsp;");
                // The replacement order matters. Double spaces go first, then CRLF followed by a
                // space, then bare CRLF, so a leading space on a new line becomes &nbsp; and the
                // browser does not collapse it.
                outputStr = outputStr.Replace("\r\n ", "<br>&nbsp;");
                outputStr = outputStr.Replace("\r\n", "<br>");
            }

            return outputStr;
        }

        // used in replying to e-mails
        public static string StripHtml(string s)
        {
            // Reduces HTML to text for replies. When br or p markup is present, raw CR and LF are
            // dropped, line-ending tags become CRLF, list items become "- " lines and list
            // wrappers vanish. For example, "Hi<br>there &amp; you" gives "Hi\r\nthere & you".
            bool importHTML = false;

            if (-1 < s.IndexOf("<br>") || -1 < s.IndexOf("<BR>") ||
                -1 < s.IndexOf("<br/>") || -1 < s.IndexOf("<BR/>") ||
                -1 < s.IndexOf("<br />") || -1 < s.IndexOf("<BR />") ||
                -1 < s.IndexOf("<p>") || -1 < s.IndexOf("<P>") ||
                -1 < s.IndexOf("</p>") || -1 < s.IndexOf("</p>") ||
                -1 < s.IndexOf("</P>") || -1 < s.IndexOf("</P>"))
            {
                importHTML = true;
            }

            string orig;
            if (importHTML)
            {
                // Only the exact upper- or lower-case spellings listed are mapped; lower-case </p>
                // is not among them and is simply removed along with the other tags.
                orig = s.Replace("\r", "").Replace("\n", "").Replace("<BR>", "\r\n").Replace("<BR />", "\r\n").Replace(
                "<BR/>", "\r\n").Replace("<br>", "\r\n").Replace("<br />", "\r\n").Replace("<br/>", "\r\n").Replace(
                "</P>", "\r\n").Replace("</SPAN>", "\r\n").Replace("</span>", "\r\n").Replace("<OL>", "").Replace(
                "<ol>", "").Replace("<UL>", "").Replace("<ul>", "").Replace("<LI>", "- ").Replace("<li>",
                "- ").Replace("</LI>", "\r\n").Replace("</li>", "\r\n");
            }
            else
            {
                orig = s.ToString();
            }

            bool tagsRemoved = false;

            // Removes one <...> span per pass until no < remains. An unclosed < removes everything
            // from it to the end, because right then becomes the last index.
            while (!tagsRemoved)
            {
                int left = orig.IndexOf("<");
                if (left == -1)
                {
                    tagsRemoved = true;
                }
                else
                {
                    int right = orig.IndexOf(">", left);
                    if (right < 0)
                    {
                        right = orig.Length - 1;
                    }

                    if (right >= left)
                    {
                        string pre = "", post = "";
                        try
                        {
                            pre = orig.Substring(0, left);
                        }
                        catch (Exception)
                        {
                            pre = "";
                        }
                        try
                        {
                            // When > is the final character, post is empty.
                            post = orig.Substring(right + 1, orig.Length - right - 1);
                        }
                        catch (Exception)
                        {
                            post = "";
                        }
                        orig = pre + post;
                    }
                }
            }

            // Entities are decoded only after tag removal, so a decoded &lt; cannot be stripped as
            // a tag. &amp; is decoded after &lt; and &gt;, so "&amp;lt;" ends as "&lt;".
            orig = orig.Replace("&gt;", ">");
            orig = orig.Replace("&lt;", "<");
            orig = orig.Replace("&nbsp;", " ");
            orig = orig.Replace("&amp;", "&");
            orig = orig.Replace("&#8211;", "-");
            orig = orig.Replace("&#8216;", "'");
            orig = orig.Replace("&#8217;", "'");
            orig = orig.Replace("&#8220;", "\"");
            orig = orig.Replace("&#8221;", "\"");
            orig = orig.Replace("&#8230;", "...");

            return orig;
        }

        /// <summary>
        /// Rewrites anchor tags to open in a new window, recursing on the text after each processed
        /// tag. An anchor is processed only when HREF= appears before the first &gt; after it; the
        /// first anchor without one ends processing and returns the rest unchanged. For example,
        /// "&lt;a href='x'&gt;y&lt;/a&gt;" becomes "&lt;a class='normal_link' target='_blank'
        /// href='x'&gt;y&lt;/a&gt;".
        /// </summary>
        public static string ProcessLink(string s)
        {
            int beginA = s.ToUpper().IndexOf("<A");
            if (beginA > -1)
            {
                string sub = s.Substring(beginA, s.Length - beginA);
                int hrefInd = sub.ToUpper().IndexOf("HREF=");
                int clss = sub.ToUpper().IndexOf("CLASS=");
                int endA = sub.IndexOf(">");
                if (hrefInd > -1 && hrefInd < endA)
                {
                    endA += beginA;
                    string prefix = s.Substring(0, endA + 1);
                    string suffix = s.Substring(endA + 1, s.Length - endA - 1);
                    // When this check finds a CLASS= attribute, only target is added; otherwise
                    // the normal_link class is added as well.
                    if (clss > -1 && clss < endA)
                    {
                        prefix = prefix.Replace("<a", "<a target='_blank'").Replace("<A", "<A target='_blank'");
                    }
                    else
                    {
                        prefix = prefix.Replace("<a", "<a class='normal_link' target='_blank'").Replace("<A", "<A class='normal_link' target='_blank'");
                    }
                    return prefix + ProcessLink(suffix);
                }
            }
            return s;
        }

        /// <summary>
        /// This method uses and updates the MID by reference
        /// </summary>
        /// <returns>String representing the absolute path to the folder</returns>
        public static string GetMessageFolderPath(ref HtmlInputHidden midHidden, Page page)
        {
            // An empty hidden value gets a fresh msg id, which is written back so later calls and
            // postbacks reuse the same folder.
            string mid = midHidden.Value;
            if (0 == mid.Length)
            {
                //Generate a message ID for the first message
                mid = GetNewMessageId();

                //Store message ID
                midHidden.Value = mid;
            }

            //Return a string containing the path
            return GetFolderPath(mid, page);
        }

        /// <summary>
        /// Returns "msg" plus eight random digits, for example msg12345678. A new Random seeded
        /// from the clock's ticks is created on every call.
        /// </summary>
        public static string GetNewMessageId()
        {
            return "msg" + new Random((int)System.DateTime.Now.Ticks).Next(10000000, 99999999).ToString();
        }

        /// <summary>
        /// Returns the absolute path, ending in a backslash, of
        /// appPath\Temp\&lt;SessionID&gt;\&lt;folderName&gt;\, creating folders as needed. It
        /// returns an empty string if creation or lookup fails. The application path and the temp
        /// folder name are cached in session on first use.
        /// </summary>
        public static string GetFolderPath(string folderName, Page page)
        {
            // Since we do not erase temp directory on every single page call
            // it is possible appPath session will go null in methods within
            // this class if activity timeout is met. We circumvent that potential
            // problem with statement below.
            string appPath = "";
            string transferAppPath = "";
            if (page.Session["applicationPath"] == null)
            {
                transferAppPath = page.Request.PhysicalApplicationPath;
                // Caching the physical path lets later calls rebuild the path from session alone.
                page.Session["applicationPath"] = transferAppPath;
            }
            else
            {
                transferAppPath = page.Session["applicationPath"].ToString();
            }

            appPath = transferAppPath;
            DirectoryInfo dirIfo = new DirectoryInfo(transferAppPath);


            // Create a tempfolder for the session if it doesn't already exist
            if (page.Session["TempFolder"] == null)
            {
                // The folder is relative to the application folder, Temp\<session id>\. Once the
                // session key is set, this step does not run again.
                string tempDir = @"Temp\" + page.Session.SessionID + @"\";
                dirIfo.CreateSubdirectory(tempDir);
                page.Session["TempFolder"] = tempDir;
            }

            string fullName = "";
            try
            {
                // Create a the folder name if it does not already exist
                dirIfo.CreateSubdirectory(page.Session["TempFolder"].ToString() + folderName + "\\");

                dirIfo = new System.IO.DirectoryInfo(appPath + page.Session["TempFolder"].ToString() + folderName + "\\");

                // Only an existing directory yields a path; any exception is swallowed and the
                // caller gets an empty string.
                if (dirIfo.Exists) fullName = dirIfo.FullName;
            }
            catch (Exception)
            {
            }

            return fullName;
        }

        /// <summary>
        /// When the user's DeleteMessageAfterSaveToDocument setting is on, copies message to the
        /// deleted-items folder, flags it deleted, then purges the current mailbox. Does nothing
        /// when no connected Imap is cached in session.
        /// </summary>
        public static void DeleteMessageAfterSave(Page page, Dart.PowerTCP.Mail.ImapMessage message)
        {
            User currentUser = ((User)page.Session["loggedInUser"]);
            if (currentUser.Email.DeleteMessageAfterSaveToDocument.Value)
            {
                Dart.PowerTCP.Mail.Imap imap = GetExistingImapConnection(page);
                if (imap != null)
                {
                    if (imap.Connected)
                    {
                        // Searches the mailbox tree without changing the current mailbox, which
                        // still holds message.
                        Mailbox mailbox = FindMailbox(imap, GetImapDeletedItemsFolder(page), false);
                        // The flag is true when the current mailbox name differs from the
                        // deleted-items folder, ignoring case. So the copy happens only for
                        // messages outside that folder, and a message already there is just
                        // flagged.
                        bool wasInDeletedItemsFolder = 0 != string.Compare(imap.CurrentMailbox.Name, GetImapDeletedItemsFolder(page), true);
                        try
                        {
                            if (wasInDeletedItemsFolder)
                            {
                                message.CopyTo(mailbox);
                            }
                            // Purge after the try runs even if the copy or the flag threw.
                            message.Delete = true;
                        }
                        catch (Exception)
                        {
                        }
                        // always purge.
                        imap.CurrentMailbox.Purge();
                    }
                }
            }
        }

        #endregion

        #region XML

        /// <summary>
        /// Writes &lt;elementName&gt;value&lt;/elementName&gt;, with the value escaped as text by
        /// the writer.
        /// </summary>
        private static void WriteSimpleXmlElement(ref XmlTextWriter tw, string elementName, string elementValue)
        {
            tw.WriteStartElement(elementName);
            tw.WriteString(elementValue);
            tw.WriteEndElement();
        }

        /// <summary>
        /// Writes doc.xml into path and returns the file's full name. The file holds the subject,
        /// received date, sender, recipients, attachment entries and the display body from GetText.
        /// ParseEmailXml, FileIsEmbeddedImage and LookupInternalEmbeddedImageName read this layout
        /// back.
        /// </summary>
        public static string WriteMessageAsXml(string path, MessageStream ms, Page page)
        {
            // Trailing backslashes are trimmed before appending, so "dir\" and "dir" both give
            // dir\doc.xml.
            string retVal = path.TrimEnd("\\".ToCharArray()) + @"\doc.xml";
            XmlTextWriter tw = new XmlTextWriter(retVal, null);

            tw.WriteStartDocument();
            tw.WriteStartElement("message");

            // BEGIN: HEADER VALUES
            WriteSimpleXmlElement(ref tw, "subject", ms.Subject.ToString());
            // The date is the user-time-zone received date in d-MMM-yyyy HH:mm:ss.000 form, with a
            // literal .000 for milliseconds.
            WriteSimpleXmlElement(ref tw, "date", ImapUtility.GetMessageReceivedDate(ms, page).ToString("d-MMM-yyyy HH:mm:ss.000"));

            tw.WriteStartElement("sender");
            WriteSimpleXmlElement(ref tw, "name", ms.From.Friendly.ToString());
            WriteSimpleXmlElement(ref tw, "address", ms.From.Address.ToString());
            tw.WriteEndElement();

            // The recipients element stays open past the recipient loops, so attachment elements
            // are written inside it, and the end element after the attachment loop closes
            // recipients. The readers look elements up by name, so this nesting does not affect
            // them.
            tw.WriteStartElement("recipients");
            foreach (MailAddress to in ms.To)
            {
                tw.WriteStartElement("recipient");
                WriteSimpleXmlElement(ref tw, "name", to.Friendly.ToString());
                WriteSimpleXmlElement(ref tw, "address", to.Address.ToString());
                WriteSimpleXmlElement(ref tw, "type", "to");
                tw.WriteEndElement();
            }
            foreach (MailAddress cc in ms.CC)
            {
                tw.WriteStartElement("recipient");
                WriteSimpleXmlElement(ref tw, "name", cc.Friendly.ToString());
                WriteSimpleXmlElement(ref tw, "address", cc.Address.ToString());
                WriteSimpleXmlElement(ref tw, "type", "cc");
                tw.WriteEndElement();
            }
            foreach (MailAddress bcc in ms.BCC)
            {
                tw.WriteStartElement("recipient");
                WriteSimpleXmlElement(ref tw, "name", bcc.Friendly.ToString());
                WriteSimpleXmlElement(ref tw, "address", bcc.Address.ToString());
                WriteSimpleXmlElement(ref tw, "type", "bcc");
                tw.WriteEndElement();
            }
            // END: HEADER VALUES
            // BEGIN: ATTACHMENTS

            foreach (System.IO.Stream part in ms.Parts)
            {
                // Only simple parts of nested multipart/related messages and top-level simple
                // parts are listed. Each entry gets an empty displayname, the part's own file name
                // and its Content-ID.
                if (part.GetType().Equals(typeof(MessageStream)))
                {
                    MessageStream complexPart = (MessageStream)(Stream)part;

                    if (String.Compare(complexPart.Type, "multipart/related") == 0)
                    {
                        foreach (Dart.PowerTCP.Mail.MessagePartStream innerEmbed in complexPart.Parts.Simple)
                        {
                            tw.WriteStartElement("attachment");
                            WriteSimpleXmlElement(ref tw, "displayname", "");
                            WriteSimpleXmlElement(ref tw, "filename", innerEmbed.FileName.ToString());
                            WriteSimpleXmlElement(ref tw, "cid", innerEmbed.ContentId.ToString());
                            tw.WriteEndElement();
                        }
                    }
                }
                else if (part.GetType().Equals(typeof(MessagePartStream)))
                {
                    MessagePartStream t = (MessagePartStream)(Stream)part;
                    tw.WriteStartElement("attachment");
                    WriteSimpleXmlElement(ref tw, "displayname", "");
                    WriteSimpleXmlElement(ref tw, "filename", t.FileName.ToString());
                    WriteSimpleXmlElement(ref tw, "cid", t.ContentId.ToString());
                    tw.WriteEndElement();
                }
            }

            tw.WriteEndElement();

            // END: ATTACHMENTS
            // BEGIN: BODY

            string body = "";
            // The body is the HTML built by GetText, which is why bodyformat is always html.
            GetText(ms, ref body);

            WriteSimpleXmlElement(ref tw, "bodyformat", "html");
            WriteSimpleXmlElement(ref tw, "body", body);

            tw.WriteEndElement();

            // END: BODY

            tw.WriteEndDocument();
            tw.Close();

            return retVal;
        }

        /// <summary>
        /// Resets every output, then reads the XML written by WriteMessageAsXml element by element.
        /// Each attachment adds displayname, a tab, filename and a carriage return to attachments.
        /// Each cid is mapped in embeddedImages to the filename read just before it.
        /// </summary>
        public static void ParseEmailXml(string xmlPath, ref string from, ref string sent, ref string to, ref string cc, ref string bcc, ref string subject, ref string body, ref string attachments, ref NameValueCollection embeddedImages, ref bool isHtml)
        {
            from = "";
            sent = "";
            to = "";
            cc = "";
            bcc = "";
            subject = "";
            body = "";
            attachments = "";
            embeddedImages = new NameValueCollection();
            isHtml = false;

            XmlTextReader tr = new XmlTextReader(xmlPath);
            // With XmlResolver cleared, the reader does not resolve external entities or DTDs.
            tr.XmlResolver = null;
            while (tr.Read())
            {
                if (tr.NodeType == XmlNodeType.Element)
                {
                    // Any bodyformat other than exactly "plain" marks the body as HTML.
                    if (tr.Name == "subject") subject = tr.ReadString();
                    else if (tr.Name == "body") body = tr.ReadString();
                    else if (tr.Name == "bodyformat") isHtml = (0 != tr.ReadString().CompareTo("plain"));
                    else if (tr.Name == "date") sent = tr.ReadString();

                    else if (tr.Name == "attachment")
                    {
                        // ReadSubtree confines the inner loop to this attachment element; the
                        // outer reader continues after it.
                        XmlReader subTr = tr.ReadSubtree();
                        string fileWithPath = "";

                        while (subTr.Read())
                        {
                            if (subTr.Name == "displayname")
                            {
                                attachments += subTr.ReadString() + "\t";
                            }
                            else if (subTr.Name == "filename")
                            {
                                fileWithPath = subTr.ReadString();
                                attachments += fileWithPath + "\r";
                            }
                            else if (subTr.Name == "cid")
                            {
                                // This relies on filename coming before cid within an entry, as
                                // WriteMessageAsXml writes it; a cid seen first is paired with an
                                // empty path.
                                embeddedImages.Add(subTr.ReadString(), fileWithPath);
                            }
                        }
                    }
                    else if (tr.Name == "recipient")
                    {
                        XmlReader subTr = tr.ReadSubtree();
                        string type = "";
                        string name = "";
                        string address = "";

                        while (subTr.Read())
                        {
                            if (subTr.Name == "type")
                            {
                                // The type is upper-cased so that to, cc and bcc match the TO, CC
                                // and BCC checks below.
                                type = subTr.ReadString().ToString().ToUpper();
                            }

                            if (subTr.Name == "name")
                            {
                                name = subTr.ReadString();
                                // The placeholders <Unknown> and <No Email Address Specified>
                                // count as blank.
                                if (0 == name.CompareTo("<Unknown>"))
                                {
                                    name = "";
                                }
                            }
                            if (subTr.Name == "address")
                            {
                                address = subTr.ReadString();
                                if (0 == address.CompareTo("<No Email Address Specified>"))
                                {
                                    address = "";
                                }
                            }
                        }

                        string output = "";
                        // Name N with address A gives "N" <A>, an address alone gives A, and a
                        // name alone gives N. Entries of the same type are joined with semicolons.
                        if (0 < address.Length)
                        {
                            if (0 < name.Length)
                            {
                                output = string.Format("\"{0}\" <{1}>", name, address);
                            }
                            else
                            {
                                output = address;
                            }
                        }
                        else
                        {
                            output = name;
                        }

                        if (0 == type.CompareTo("TO"))
                        {
                            if (0 < to.Length) to += ";";
                            to += output.Trim();
                        }
                        if (0 == type.CompareTo("CC"))
                        {
                            if (0 < cc.Length) cc += ";";
                            cc += output.Trim();
                        }
                        if (0 == type.CompareTo("BCC"))
                        {
                            if (0 < bcc.Length) bcc += ";";
                            bcc += output.Trim();
                        }
                    }
                    else if (tr.Name == "sender")
                    {
                        // The sender is formatted the same way into from; a later sender element
                        // overwrites an earlier one.
                        XmlReader subTr = tr.ReadSubtree();
                        string name = "";
                        string address = "";

                        while (subTr.Read())
                        {
                            if (subTr.Name == "name")
                            {
                                name = subTr.ReadString();
                                if (0 == name.CompareTo("<Unknown>"))
                                {
                                    name = "";
                                }
                            }
                            if (subTr.Name == "address")
                            {
                                address = subTr.ReadString();
                                if (0 == address.CompareTo("<No Email Address Specified>"))
                                {
                                    address = "";
                                }
                            }
                        }

                        if (0 < address.Length)
                        {
                            if (0 < name.Length)
                            {
                                from = string.Format("\"{0}\" <{1}>", name, address);
                            }
                            else
                            {
                                from = address;
                            }
                        }
                        else
                        {
                            from = name;
                        }
                    }
                }
            }
        }

        #endregion

        /// <param name="xmlPath">Location of the xml file</param>
        /// <param name="fileName">The file in question</param>
        /// <param name="filePath">The result of the search</param>
        public static bool FileIsEmbeddedImage(string xmlPath, string fileName, ref string filePath)
        {
            // The file you are searching for is always in the folder called EmbeddedImages
            // There is always a doc.xml file after the file has been saved, for every time a message is viewed.
            // This means that the file of the same name may exist in the folder anyway, as thats the way it works.
            // The xml file works as follows:
            //  <attachment>
            //    <displayname /> Typically this is empty (however it might not be empty, however we don't care)
            //    <filename>C:\Valraria\Temp\1uq2ro4534cuah0g\msg42035935\EmbeddedImages\image001.png</filename>
            //    <cid>image001.png@01C2D8A1.72D90010</cid> <!-- cid is actually Content-ID -->

            XmlTextReader tr = new XmlTextReader(xmlPath);
            // Returns true at the first attachment whose filename, after its last backslash,
            // equals fileName exactly and whose cid is non-empty, leaving filePath set to that
            // entry's stored filename. On false, filePath holds the last attachment's filename, or
            // is unchanged when there are no attachments.
            tr.XmlResolver = null;
            while (tr.Read())
            {
                if (tr.NodeType == XmlNodeType.Element && tr.Name == "attachment")
                {
                    XmlReader subTr = tr.ReadSubtree();
                    filePath = "";
                    string fileNameComparison = "";
                    string contentID = "";

                    while (subTr.Read())
                    {
                        if (subTr.Name == "filename")
                        {
                            filePath = subTr.ReadString();
                            // With no backslash, LastIndexOf gives -1 and the whole value is used,
                            // so "a.png" compares as "a.png".
                            fileNameComparison = filePath.Substring(filePath.LastIndexOf("\\") + 1, filePath.Length - filePath.LastIndexOf("\\") - 1);
                        }
                        else if (subTr.Name == "cid")
                        {
                            contentID = subTr.ReadString();
                            // The match is checked when cid is read, so the filename must come
                            // before cid within an attachment.
                            if (fileNameComparison == fileName && contentID != "")
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the cid of the first attachment whose filename's last segment equals fileName
        /// and whose cid is non-empty, or an empty string. Each attachment is read in full before
        /// comparing, so filename and cid may appear in either order here.
        /// </summary>
        public static string LookupInternalEmbeddedImageName(string xmlPath, string fileName)
        {
            XmlTextReader tr = new XmlTextReader(xmlPath);
            tr.XmlResolver = null;
            string fullPath = "";
            string contentID = "";
            bool found = false;

            while (tr.Read())
            {
                if (tr.NodeType == XmlNodeType.Element && tr.Name == "attachment")
                {
                    XmlReader subTr = tr.ReadSubtree();
                    fullPath = "";
                    string fileNameComparison = "";
                    contentID = "";

                    while (subTr.Read())
                    {
                        if (subTr.Name == "filename")
                        {
                            fullPath = subTr.ReadString();
                            fileNameComparison = fullPath.Substring(fullPath.LastIndexOf("\\") + 1, fullPath.Length - fullPath.LastIndexOf("\\") - 1);
                        }
                        else if (subTr.Name == "cid")
                        {
                            contentID = subTr.ReadString();
                        }
                    }

                    if (fileNameComparison == fileName && contentID != "")
                    {
                        found = true;
                        break;
                    }
                }
            }

            if (found)
            {
                return contentID;
            }
            else
            {
                return "";
            }
        }
    }
}
