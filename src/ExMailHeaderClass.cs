/*
 * Plain data containers that carry one mail item's header fields, body, attachments, attached item
 * tables and calendar data, plus small records for column mappings, save-progress counts and a
 * licence-style record. Every member is a get/set property over a private field with no
 * validation, conversion or side effects, so a value read back is exactly the one last assigned.
 * Strings, lists and hashtables start as null and longs and ints start as 0 until a caller assigns
 * them. No order of calls is required, but collections must be created by the caller before items
 * are added.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CaldeBex
{
    /// <summary>
    /// One mail item's header and contents. The constructor creates nothing, so every reference
    /// member, including each collection, is null on a new instance and a caller that adds
    /// attachments or items has to assign a new list or table first.
    /// </summary>
    public class ExMailHeaderClass
    {
        // Main Fields of Email Header Class...
        private long _no;
        private string _szATTSTAT;
        private string _szMAILSIZE;
        private string _szSEEKKEY;
        private string _szDOMAINMAIL;
        private string _szTYPE;
        private string _szREPLY;
        private string _szFrom;
        private string _szFROMDISP;
        private string _szSubject;
        /// <summary>
        /// Held apart from _MessageBody; nothing in this class copies one into the other or keeps
        /// them in sync.
        /// </summary>
        private string _szTempBody;
        /// <summary>
        /// The date fields are raw strings that are never parsed, so their format is whatever the
        /// caller stored, and sorting them compares text, not time: "10/01" sorts before "9/01".
        /// </summary>
        private string _szDTSENT;
        private string _szDTUNKNOWN;
        private string _szDate;
        private string _szTO;
        private string _szCC;
        private string _szBCC;
        /// <summary>
        /// Kept separate from _szCharsetValue, which CodePageValue exposes; setting one leaves the
        /// other unchanged.
        /// </summary>
        private string _szCHARSET;
        private string _szMailBoxID;
        private string _szSELFLDID;
        private string _szNODENAME;
        private string _szPRIORITY;
        private string _szUNREAD;
        private string _szCharsetValue;
        private ExMailBodyClass _MessageBody;
        /// <summary>
        /// These hashtables hold untyped object keys and values, so reads need a cast, and a cast
        /// to the wrong type fails only at run time.
        /// </summary>
        private Hashtable _ContactItems;
        private Hashtable _CalendarItems;
        private Hashtable _TasksItems;
        private Hashtable _JournalItems;
        private List<ExMessageAttachment> _Attachment;
        /// <summary>
        /// A list of key/value pairs rather than a dictionary: it keeps insertion order and accepts
        /// duplicate keys, and finding a key means a linear scan that must decide which duplicate
        /// wins.
        /// </summary>
        private List<HashGeyTable> _coulmnArrayList;
        private ExMessageCalenderData _CalCData;
        private Hashtable _distlist;
        /// <summary>
        /// The two table names are plain strings that this class neither checks nor quotes.
        /// </summary>
        private string _BodyTableName;
        private string _AttachmentTableName;

        public long szNo
        {
            get { return _no; }
            set { _no = value; }
        }

        public string szATTSTAT
        {
            get { return _szATTSTAT; }
            set { _szATTSTAT = value; }
        }

        public string szMAILSIZE
        {
            get { return _szMAILSIZE; }
            set { _szMAILSIZE = value; }
        }

        public string szSEEKKEY
        {
            get { return _szSEEKKEY; }
            set { _szSEEKKEY = value; }
        }

        public string szDOMAINMAIL
        {
            get { return _szDOMAINMAIL; }
            set { _szDOMAINMAIL = value; }
        }

        public string szTYPE
        {
            get { return _szTYPE; }
            set { _szTYPE = value; }
        }

        public string szREPLY
        {
            get { return _szREPLY; }
            set { _szREPLY = value; }
        }

        public string szFrom
        {
            get { return _szFrom; }
            set { _szFrom = value; }
        }

        public string szFROMDISP
        {
            get { return _szFROMDISP; }
            set { _szFROMDISP = value; }
        }

        public string szSubject
        {
            get { return _szSubject; }
            set { _szSubject = value; }
        }

        public string szTempBody
        {
            get { return _szTempBody; }
            set { _szTempBody = value; }
        }

        public string szDTSENT
        {
            get { return _szDTSENT; }
            set { _szDTSENT = value; }
        }

        public string szDTUNKNOWN
        {
            get { return _szDTUNKNOWN; }
            set { _szDTUNKNOWN = value; }
        }

        public string szDate
        {
            get { return _szDate; }
            set { _szDate = value; }
        }

        public string szTO
        {
            get { return _szTO; }
            set { _szTO = value; }
        }

        public string szCC
        {
            get { return _szCC; }
            set { _szCC = value; }
        }

        public string szBCC
        {
            get { return _szBCC; }
            set { _szBCC = value; }
        }

        public string szCHARSET
        {
            get { return _szCHARSET; }
            set { _szCHARSET = value; }
        }

        public string szMailBoxID
        {
            get { return _szMailBoxID; }
            set { _szMailBoxID = value; }
        }

        public string szSELFLDID
        {
            get { return _szSELFLDID; }
            set { _szSELFLDID = value; }
        }

        public string szNODENAME
        {
            get { return _szNODENAME; }
            set { _szNODENAME = value; }
        }

        public string szPRIORITY
        {
            get { return _szPRIORITY; }
            set { _szPRIORITY = value; }
        }

        public string szUNREAD
        {
            get { return _szUNREAD; }
            set { _szUNREAD = value; }
        }

        /// <summary>
        /// The property name differs from its backing field _szCharsetValue, which matters when
        /// searching for either name.
        /// </summary>
        public string CodePageValue
        {
            get { return _szCharsetValue; }
            set { _szCharsetValue = value; }
        }

        public ExMailBodyClass MessageBody
        {
            get { return _MessageBody; }
            set { _MessageBody = value; }
        }

        public Hashtable ContactItems
        {
            get { return _ContactItems; }
            set { _ContactItems = value; }
        }

        public Hashtable CalendarItems
        {
            get { return _CalendarItems; }
            set { _CalendarItems = value; }
        }

        public Hashtable TasksItems
        {
            get { return _TasksItems; }
            set { _TasksItems = value; }
        }

        public Hashtable JournalItems
        {
            get { return _JournalItems; }
            set { _JournalItems = value; }
        }

        public List<ExMessageAttachment> Attachment
        {
            get { return _Attachment; }
            set { _Attachment = value; }
        }

        public List<HashGeyTable> coulmnArrayList
        {
            get { return _coulmnArrayList; }
            set { _coulmnArrayList = value; }
        }

        /// <summary>
        /// Null until assigned, so readers of CalCData.startdate need a null check first.
        /// </summary>
        public ExMessageCalenderData CalCData
        {
            get { return _CalCData; }
            set { _CalCData = value; }
        }

        public Hashtable distlist
        {
            get { return _distlist; }
            set { _distlist = value; }
        }

        public string BodyTableName
        {
            get { return _BodyTableName; }
            set { _BodyTableName = value; }
        }

        public string AttachmentTableName
        {
            get { return _AttachmentTableName; }
            set { _AttachmentTableName = value; }
        }
    }

    /// <summary>
    /// Calendar details as three strings; nothing parses the dates or checks that enddate falls
    /// after startdate.
    /// </summary>
    public class ExMessageCalenderData
    {
        private string _startdate;
        private string _enddate;
        private string _Location;

        public string startdate
        {
            get { return _startdate; }
            set { _startdate = value; }
        }

        public string enddate
        {
            get { return _enddate; }
            set { _enddate = value; }
        }

        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
    }

    /// <summary>
    /// Pairs the body text with a type string; the class does not check that the text matches the
    /// stated type.
    /// </summary>
    public class ExMailBodyClass
    {
        private string _MessageBody;
        private string _MessageType;

        public string MessageBody
        {
            get { return _MessageBody; }
            set { _MessageBody = value; }
        }

        public string MessageType
        {
            get { return _MessageType; }
            set { _MessageType = value; }
        }
    }

    /// <summary>
    /// FileName and FilePath are set independently; nothing checks that the path exists or ends in
    /// the name.
    /// </summary>
    public class ExMessageAttachment
    {
        private string _FileName;
        private string _FilePath;

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

    }

    /// <summary>
    /// A single string pair stored in ExMailHeaderClass.coulmnArrayList; both parts may be null and
    /// nothing requires the key to be unique.
    /// </summary>
    public class HashGeyTable
    {
        public string key { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// Index defaults to 0, so an instance whose Index was never set is indistinguishable from one
    /// mapped to the first position.
    /// </summary>
    public class ExSetColumnNameWithIndex
    {
        private int _Index;
        private string _ColumnName;
        private string _Type;

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        public string ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }

        /// <summary>
        /// The lowercase property name type backs _Type; it is an ordinary string with no fixed set
        /// of values here.
        /// </summary>
        public string type
        {
            get { return _Type; }
            set { _Type = value; }
        }

    }

    /// <summary>
    /// Progress counters for one mailbox folder; nothing keeps saved_message_count at or below
    /// loaded_message_count, so callers must update both in step.
    /// </summary>
    public class savingLogProgress
    {
        private string _mailbox_name;
        private string _folder_path;
        /// <summary>
        /// Long counters, so folders with more than 2,147,483,647 messages still count without
        /// overflow.
        /// </summary>
        private long _loaded_message_count;
        private long _saved_message_count;

        public string mailbox_name
        {
            get { return _mailbox_name; }
            set { _mailbox_name = value; }
        }

        public string folder_path
        {
            get { return _folder_path; }
            set { _folder_path = value; }
        }

        public long loaded_message_count
        {
            get { return _loaded_message_count; }
            set { _loaded_message_count = value; }
        }

        public long saved_message_count
        {
            get { return _saved_message_count; }
            set { _saved_message_count = value; }
        }
    }

    /// <summary>
    /// Every member is a string, including the dates, STATUS and the per-format flags, and none is
    /// parsed or compared here; any meaning given to their values belongs to the code that reads
    /// them.
    /// </summary>
    public class Lisense
    {
        private string _Product;
        private string _Plan;
        private string _email_id;
        private string _machine_id;
        private string _serial_no;
        private string _start_date;
        private string _expire_date;
        private string _signature;
        private string _STATUS;
        private string _OffLineKey;

        /// <summary>
        /// One string per file format name, each set on its own; no member here combines them into
        /// a single answer.
        /// </summary>
        private string _pd_type;
        private string _fileSupportEDB;
        private string _fileSupportOST;
        private string _fileSupportPST;
        private string _fileSupportNSF;
        private string _fileSupportMBOX;
        private string _fileSupportEML;
        private string _fileSupportMSG;

        public string Product
        {
            get { return _Product; }
            set { _Product = value; }
        }

        public string Plan
        {
            get { return _Plan; }
            set { _Plan = value; }
        }

        public string email_id
        {
            get { return _email_id; }
            set { _email_id = value; }
        }

        public string machine_id
        {
            get { return _machine_id; }
            set { _machine_id = value; }
        }

        public string serial_no
        {
            get { return _serial_no; }
            set { _serial_no = value; }
        }

        public string start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }

        public string expire_date
        {
            get { return _expire_date; }
            set { _expire_date = value; }
        }

        public string signature
        {
            get { return _signature; }
            set { _signature = value; }
        }

        public string STATUS
        {
            get { return _STATUS; }
            set { _STATUS = value; }
        }

        public string OffLineKey
        {
            get { return _OffLineKey; }
            set { _OffLineKey = value; }
        }

        public string pd_type
        {
            get { return _pd_type; }
            set { _pd_type = value; }
        }

        public string fileSupportEDB
        {
            get { return _fileSupportEDB; }
            set { _fileSupportEDB = value; }
        }

        public string fileSupportOST
        {
            get { return _fileSupportOST; }
            set { _fileSupportOST = value; }
        }

        public string fileSupportPST
        {
            get { return _fileSupportPST; }
            set { _fileSupportPST = value; }
        }

        public string fileSupportNSF
        {
            get { return _fileSupportNSF; }
            set { _fileSupportNSF = value; }
        }

        public string fileSupportMBOX
        {
            get { return _fileSupportMBOX; }
            set { _fileSupportMBOX = value; }
        }

        public string fileSupportEML
        {
            get { return _fileSupportEML; }
            set { _fileSupportEML = value; }
        }

        public string fileSupportMSG
        {
            get { return _fileSupportMSG; }
            set { _fileSupportMSG = value; }
        }

    }
}
