/*
 * Keeps every fixed text of the login screen in one table and hands each one out by enum key. The
 * texts cover the settings file name, field captions and prefixes, provider host names,
 * descriptions and button captions, validation messages, security option names, status texts, font
 * names and the form title. Callers pass a __StringIndexes value to Convert, which only reads the
 * table. The table is filled once, when the class is first used, and nothing writes to it
 * afterwards.
 */
using System.Collections.Generic;

namespace CaldeBex
{
    // Indexes of the IMAP login's texts.
    public enum __StringIndexes
    {
        /// <summary>
        /// The members serve only as dictionary keys, so their order and numeric values make no
        /// difference to Convert. Each member currently has an entry in texts, and a new member
        /// needs one too. Email_Address_Logs, Pwd and Host end in " : " so that a value can be
        /// appended straight after them, while the *_Label texts end in ":" with no space.
        /// </summary>
        IMAP_Settings_File, ServerLogo, EmailBox, Email_Address_Logs, Password, Pwd, HostBox, Host, Inbox,
        /// <summary>
        /// The three numbered groups run in parallel: the same digit n in MailServer, Imagecmp and
        /// Server_Button belongs to one provider. For example, 5 gives the host imap.gmail.com, the
        /// description "Gmail IMAP server" and the button caption "Gmail". Host names repeat:
        /// entries 2, 4 and 6 all map to outlook.office365.com, so a host alone does not identify
        /// its entry.
        /// </summary>
        MailServer0, MailServer1, MailServer2, MailServer3, MailServer4, MailServer5, MailServer6, MailServer7, MailServer8,
        Imagecmp0, Imagecmp1, Imagecmp2, Imagecmp3, Imagecmp4, Imagecmp5, Imagecmp6, Imagecmp7, Imagecmp8,
        Server_Button0, Server_Button1, Server_Button2, Server_Button3, Server_Button4, Server_Button5, Server_Button6, Server_Button7, Server_Button8,
        Provide_server_address, Provide_Username, Provide_Password, InValid_EmailAddress, Set_Security, Set_Port,
        SSL, NONE, STARTTLS, TLS1_3, TLS1_2, Connectiong, Connected, Error, Cancelled,
        /// <summary>
        /// Default_Port is the text "993", not a number, so a caller that needs an int has to parse
        /// it.
        /// </summary>
        Port_Label, Default_Port, Security_Label, Server_Label, Password_Label, Email_Label, Font_Regular, Font_Buttons,
        Connect_Label, Status_Label, Note_Label1, Note_Label2, Form_Title
    }

    // The IMAP login's string table.
    public static class StringManager
    {
        /// <summary>
        /// The collection initializer calls Add for each entry. A key listed twice would throw
        /// ArgumentException while the type initializes, and every later use of StringManager would
        /// then fail with TypeInitializationException.
        /// </summary>
        private static readonly Dictionary<__StringIndexes, string> texts = new Dictionary<__StringIndexes, string>
        {
            { __StringIndexes.IMAP_Settings_File, "IMAP_Settings.txt" }, { __StringIndexes.ServerLogo, "" },
            { __StringIndexes.EmailBox, "Email Address" }, { __StringIndexes.Email_Address_Logs, "Email Address : " },
            { __StringIndexes.Password, "Password" }, { __StringIndexes.Pwd, "Password : " },
            { __StringIndexes.HostBox, "Host" }, { __StringIndexes.Host, "Host : " }, { __StringIndexes.Inbox, "inbox" },
            { __StringIndexes.MailServer0, "imap.mail.yahoo.com" }, { __StringIndexes.MailServer1, "imap.gmx.com" },
            { __StringIndexes.MailServer2, "outlook.office365.com" }, { __StringIndexes.MailServer3, "imap-mail.outlook.com" },
            { __StringIndexes.MailServer4, "outlook.office365.com" }, { __StringIndexes.MailServer5, "imap.gmail.com" },
            { __StringIndexes.MailServer6, "outlook.office365.com" }, { __StringIndexes.MailServer7, "imap.aol.com" },
            { __StringIndexes.MailServer8, "" },
            { __StringIndexes.Imagecmp0, "Yahoo Mail IMAP server" }, { __StringIndexes.Imagecmp1, "GMX Mail IMAP server" },
            { __StringIndexes.Imagecmp2, "Office 365 IMAP server" }, { __StringIndexes.Imagecmp3, "Live Mail IMAP server" },
            { __StringIndexes.Imagecmp4, "Exchange IMAP server" }, { __StringIndexes.Imagecmp5, "Gmail IMAP server" },
            { __StringIndexes.Imagecmp6, "Outlook.com IMAP server" }, { __StringIndexes.Imagecmp7, "AOL Mail IMAP server" },
            { __StringIndexes.Imagecmp8, "Custom IMAP server: type its host name" },
            { __StringIndexes.Server_Button0, "Yahoo Mail" }, { __StringIndexes.Server_Button1, "GMX Mail" },
            { __StringIndexes.Server_Button2, "Office 365" }, { __StringIndexes.Server_Button3, "Live Mail" },
            { __StringIndexes.Server_Button4, "Exchange" }, { __StringIndexes.Server_Button5, "Gmail" },
            { __StringIndexes.Server_Button6, "Outlook.com" }, { __StringIndexes.Server_Button7, "AOL Mail" },
            { __StringIndexes.Server_Button8, "Custom" },
            { __StringIndexes.Provide_server_address, "Please provide the IMAP server address." },
            { __StringIndexes.Provide_Username, "Please provide the e-mail address." },
            { __StringIndexes.Provide_Password, "Please provide the password." },
            { __StringIndexes.InValid_EmailAddress, "Please provide a valid e-mail address." },
            { __StringIndexes.Set_Security, "Please select the security option." },
            { __StringIndexes.Set_Port, "Please provide the port." },
            { __StringIndexes.SSL, "SSL/TLS" }, { __StringIndexes.NONE, "None" }, { __StringIndexes.STARTTLS, "STARTTLS" },
            { __StringIndexes.TLS1_3, "TLS 1.3" }, { __StringIndexes.TLS1_2, "TLS 1.2" },
            { __StringIndexes.Connectiong, "Connecting..." }, { __StringIndexes.Connected, "Connected" },
            { __StringIndexes.Error, "Error : " }, { __StringIndexes.Cancelled, "Cancel" },
            { __StringIndexes.Port_Label, "Port :" }, { __StringIndexes.Default_Port, "993" },
            { __StringIndexes.Security_Label, "Security :" }, { __StringIndexes.Server_Label, "Server :" },
            { __StringIndexes.Password_Label, "Password :" }, { __StringIndexes.Email_Label, "E-mail :" },
            { __StringIndexes.Font_Regular, "Microsoft Sans Serif" }, { __StringIndexes.Font_Buttons, "Segoe UI" },
            { __StringIndexes.Connect_Label, "Connect" }, { __StringIndexes.Status_Label, "Status : not connected" },
            { __StringIndexes.Note_Label1, "Note: allow IMAP access in your mail account's settings." },
            { __StringIndexes.Note_Label2, "Some providers need an app password instead of the account password." },
            { __StringIndexes.Form_Title, "Login to IMAP Server" }
        };

        /// <summary>
        /// Looks the key up directly, with no fallback text. An undefined value such as
        /// (__StringIndexes)999 throws KeyNotFoundException instead of returning null.
        /// </summary>
        public static string Convert(__StringIndexes index)
        {
            return texts[index];
        }
    }
}
