/*
 * Defines the string keys and values used for print job settings, plus a fax sender that hands
 * jobs to a dispatcher service. PropName pairs each print setting with two spellings of its name,
 * and PropValue groups the allowed values of some settings into nested classes of constants.
 * FXFax.Send turns the caller's recipients and documents into dispatcher objects, adds one
 * tracking record, and passes everything to a newly opened wfDispatcherClient, returning the job
 * ID it gives back. The two Send overloads differ in how documents are attached and in how
 * recipient notification is set.
 */
using System;
using System.IO;
using System.Web;
using System.Collections.Generic;
using System.Web.Script;
using System.Web.Script.Serialization;

using CommonOSA;

using System.Linq;
using System.Xml.Xsl;

using FXDIS;

namespace OSAPrint
{
    #region Print PropName and PropValue 定数

    /// <summary>
    /// Print PropName
    /// </summary>
    public class PropName : CommonOSA.CommonConst
    {
        /// <summary>
        /// 枚数(=Copies)
        /// </summary>
        public const string COPIES = @"Copies";
        /// <summary>
        /// 保管するファイルのパスワード
        /// </summary>
        public const string RETENTIONPASSWORD = @"RetentionPassword";
        /// <summary>
        /// ファイル名
        /// </summary>
        public const string FILE_NAME = @"FileName";
        /// <summary>
        /// HTTP URL
        /// </summary>
        public const string HTTP_URL = @"HttpUrl";
        /// <summary>
        /// ページ表示件数(静的定数)
        /// </summary>
        public const int PAGE_SHOW_COUNT = 5;

        /// <summary>
        /// Printプロパティ名と値の組み合わせ
        /// COLLATE
        /// COLOR_MODE
        /// DUPLEX_DIR
        /// DUPLEX_MODE
        /// FILE_FORMAT
        /// FILING
        /// ORIENTATION
        /// OUTPUT_TRAY
        /// PAPERSIZE
        /// RETENTION
        /// PUNCH
        /// STAPLE
        /// </summary>
        /// <remarks>全プロパティ名、値定数が定義されているわけではありません。</remarks>
        public static PropNameValue COLLATE = new PropNameValue(@"Collate", @"COLLATE");
        /// <summary>
        /// Like COLLATE, each of these fields pairs a mixed-case name with an upper-case name; they
        /// are static fields rather than const, so each holds a PropNameValue object created once
        /// when the class is first used.
        /// </summary>
        public static PropNameValue COLOR_MODE = new PropNameValue(@"ColorMode", @"COLOR_MODE");
        public static PropNameValue DUPLEX_DIR = new PropNameValue(@"DuplexDir", @"DUPLEX_DIR");
        public static PropNameValue DUPLEX_MODE = new PropNameValue(@"DuplexMode", @"DUPLEX_MODE");
        public static PropNameValue FILE_FORMAT = new PropNameValue(@"FileFormat", @"FILE_FORMAT");
        public static PropNameValue FILING = new PropNameValue(@"Filing", @"FILING");
        public static PropNameValue ORIENTATION = new PropNameValue(@"Orientation", @"ORIENTATION");
        public static PropNameValue OUTPUT_TRAY = new PropNameValue(@"OutputTray", @"OUTPUT_TRAY");
        public static PropNameValue PAPERSIZE = new PropNameValue(@"PaperSize", @"PAPERSIZE");
        public static PropNameValue RETENTION = new PropNameValue(@"Retention", @"RETENTION");
        public static PropNameValue PUNCH = new PropNameValue(@"Punch", @"PUNCH");
        public static PropNameValue STAPLE = new PropNameValue(@"Staple", @"STAPLE");
    }

    /// <summary>
    /// Print PropValue
    /// </summary>
    public class PropValue
    {
        /// <summary>
        /// true(=値)
        /// </summary>
        public const string TRUE = @"true";
        /// <summary>
        /// false(=値)
        /// </summary>
        public const string FALSE = @"false";
        /// <summary>
        /// ページ表示文字数(静的定数)
        /// </summary>
        public const int PAGE_SHOW_CHARACTER_COUNT = 10;

        /// <summary>
        /// PAPERSIZE
        /// （値を規定しないパスを示す"auto"）
        /// </summary>
        public class PAGE_SIZE
        {
            /// <summary>
            /// Only AUTO is defined for paper size, so any other size has to be written as a
            /// literal where it is used.
            /// </summary>
            public const string AUTO = @"auto";
        }

        /// <summary>
        /// COLOR_MODE
        /// （Mono印刷を示す"monochrome"）
        /// （値を規定しないパスを示す"auto"）
        /// </summary>
        public class COLOR_MODE
        {
            public const string MONOCHROME = @"monochrome";
            public const string AUTO = @"auto";
        }

        /// <summary>
        /// STAPLE
        /// （ステープルなしを示す"staple_none"）
        /// （ステープルありを示す"staple"）
        /// </summary>
        public class STAPLE
        {
            public const string STAPLE_NONE = @"staple_none";
            public const string STAPLE_STAPLE = @"staple";
        }

        /// <summary>
        /// DUPLEX_MODE
        /// （片面印刷を示す"simplex"）
        /// （両面印刷を示す"duplex"）
        /// </summary>
        public class DUPLEX_MODE
        {
            public const string SIMPLEX = @"simplex";
            public const string DUPLEX = @"duplex";
        }

        /// <summary>
        /// RETENTION
        /// </summary>
        public class RETENTION
        {
            /// <summary>
            /// The four retention values are plain lowercase strings with underscores, as in
            /// "hold_after_print".
            /// </summary>
            public const string NONE = @"none";
            public const string HOLD = @"hold";
            public const string HOLD_AFTER_PRINT = @"hold_after_print";
            public const string PROOF = @"proof";
        }

        /// <summary>
        /// FILING
        /// </summary>
        public class FILING
        {
            /// <summary>
            /// Filing has two values here, "main" and "quick".
            /// </summary>
            public const string MAIN = @"main";
            public const string QUICK = @"quick";
        }

        /// <summary>
        /// COPIES
        /// </summary>
        public class COPIES
        {
            /// <summary>
            /// These are key names for the lower and upper limits of the copy count, not the limits
            /// themselves.
            /// </summary>
            public const string MIN_VALUE = @"minValue";
            public const string MAX_VALUE = @"maxValue";
        }

        /// <summary>
        /// DOC
        /// </summary>
        public class DOC
        {
            /// <summary>
            /// PATH is a bare folder name, while URL carries a leading and a trailing slash, so it
            /// can be placed between a base address and a file name without adding separators.
            /// </summary>
            public const string PATH = @"doc";
            public const string URL = @"/doc/";
        }

        /// <summary>
        /// FILE_NAME
        /// </summary>
        public class FILE_NAME
        {
            /// <summary>
            /// Like COPIES, these name the length limits of a file name rather than giving their
            /// numbers.
            /// </summary>
            public const string MIN_LENGTH = @"minLength";
            public const string MAX_LENGTH = @"maxLength";
        }
    }
    #endregion
}

/// <summary>
/// Internal class.
/// </summary>
public class FXFax
{
    /// <summary>
    /// The class keeps no fields, so each Send call is independent and opens its own dispatcher
    /// client.
    /// </summary>
    public FXFax()
    {
    }
    /// <summary>
    /// Send fax (with tracking key and Login ID).
    /// </summary>
    /// <param name="uid">Login UID of the sender.</param>
    /// <param name="senderName">Name of the sender.</param>
    /// <param name="senderCompany">Company of the sender.</param>
    /// <param name="subject">Fax job subject.</param>
    /// <param name="note">Fax job note.</param>
    /// <param name="billing">Billing code.</param>
    /// <param name="priority">Priority code.(0-2)</param>
    /// <param name="schedule">Send fax schedule time.(Format: yyyy/MM/dd HH:00:00)</param>
    /// <param name="onHold">Send now(true), or send fax in batch according to schedule(false).</param>
    /// <param name="documents">The list of documents to be attached.</param>
    /// <param name="recipients">The list of recipients to be sent.</param>
    /// <param name="tracking">Tracking key.</param>
    /// <returns>DIS JOB ID</returns>
    public string Send(string uid, string senderName, string senderCompany,
        string subject, string note, string billing, int priority, string schedule, bool onHold,bool mss,bool msf,
        bool defaultNotification, bool defaultCP, List<AttachDoc> documents,
        List<FXRecipient> recipients, string tracking)
    {
        // Recipients and documents are gathered in lists and turned into arrays for the dispatcher
        // call; empty input lists give empty arrays, and a null list throws when the foreach
        // starts.
        List<OBRecipient> recs = new List<OBRecipient>();
        List<OBDocument> docs = new List<OBDocument>();
        string disid = string.Empty;

        // Exactly one tracking record labelled "TrackingKey" is always sent, even when tracking is
        // null or empty.
        List<TrackRec> dis_track = new List<TrackRec>();
        TrackRec track = new TrackRec();
        track.DisplayLabel = "TrackingKey";
        track.TrackValue = tracking;

        dis_track.Add(track);

        foreach (FXRecipient rcp in recipients)
        {
            OBRecipient dis_rec = new OBRecipient();
            // The same fax string serves as both the canonical and the display address.
            dis_rec.CanonicalAddr = dis_rec.DisplayAddr = rcp.RecipientFax;

            // IsRaw picks the Telephone address type and every other recipient gets Fax; the enum
            // is cast because AddressType holds an int.
            if (rcp.IsRaw)
            {
                dis_rec.AddressType = (int)DIS.HAL.AddressType.Telephone;
            }
            else
            {
                dis_rec.AddressType = (int)DIS.HAL.AddressType.Fax;
            }

            dis_rec.CompanyName = rcp.RecipientCompany;
            dis_rec.Name = rcp.RecipientName;
            dis_rec.ContactTypeID = 1;  // 1. Individual Address
            // An empty array rather than null is sent, so this overload gives no recipient any
            // notification address.
            dis_rec.NotifyList = new OBNotify[0];

            recs.Add(dis_rec);
        }

        foreach (AttachDoc doc in documents)
        {
            OBDocument dis_doc = new OBDocument();
            dis_doc.FileName = doc.CoverPageName;
            dis_doc.AttachSourcePath = doc.CoverPagePath;
            dis_doc.IsMerge = doc.IsMergeDoc;

            // Merge documents are passed by path, with no bytes and the Disposable type; other
            // documents are read into memory here.
            if (dis_doc.IsMerge)
            {
                dis_doc.FileBytes = null;
                dis_doc.DocType = DocTypes.Disposable;
            }
            else
            {
                // A missing or unreadable file throws here, before the dispatcher is opened, so no
                // part of the job is sent.
                using (FileStream fs = new FileStream(doc.CoverPagePath, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader br = new BinaryReader(fs);
                    // Convert.ToInt32 throws OverflowException for a file longer than int.MaxValue
                    // bytes, about 2 GB.
                    int length = Convert.ToInt32(fs.Length);
                    dis_doc.FileBytes = br.ReadBytes(length);
                    br.Close();
                }
                // The path is cleared once the bytes are loaded, so the dispatcher gets the
                // content inline and no path.
                dis_doc.AttachSourcePath = string.Empty;
                dis_doc.DocType = DocTypes.Doc;
            }

            docs.Add(dis_doc);
        }

        {
            // The client is opened only after all recipients and documents have been built.
            wfDispatcherClient dispatcher = new wfDispatcherClient();
            dispatcher.Open();

            // The ID returned by the dispatcher is handed back unchanged, and documents,
            // recipients and tracking go as arrays in that order.
            disid = dispatcher.Send(uid,
                senderName,
                senderCompany,
                subject,
                note,
                billing,
                priority,
                schedule,
                onHold,
                mss,
                msf,
                defaultNotification, defaultCP,
                docs.ToArray(),
                recs.ToArray(),
                dis_track.ToArray());

            // Close runs only after Send returns normally.
            dispatcher.Close();

            return disid;
        }
    }

    /// <summary>
    /// This overload builds its tracking record and recipient addresses as the first one does, but
    /// attaches every document by path and sets notification from notifyEmail.
    /// </summary>
    public string Send(string uid, string senderName, string senderCompany,
        string subject, string note, string billing, int priority, string schedule, bool onHold, bool mss, bool msf,
        bool defaultNotification, bool defaultCP, List<AttachDoc> documents,
        List<FXRecipient> recipients, string tracking, string notifyEmail)
    {
        List<OBRecipient> recs = new List<OBRecipient>();
        List<OBDocument> docs = new List<OBDocument>();
        string disid = string.Empty;

        List<TrackRec> dis_track = new List<TrackRec>();
        TrackRec track = new TrackRec();
        track.DisplayLabel = "TrackingKey";
        track.TrackValue = tracking;

        dis_track.Add(track);

        foreach (FXRecipient rcp in recipients)
        {
            OBRecipient dis_rec = new OBRecipient();
            dis_rec.CanonicalAddr = dis_rec.DisplayAddr = rcp.RecipientFax;

            if (rcp.IsRaw)
            {
                dis_rec.AddressType = (int)DIS.HAL.AddressType.Telephone;
            }
            else
            {
                dis_rec.AddressType = (int)DIS.HAL.AddressType.Fax;
            }

            dis_rec.CompanyName = rcp.RecipientCompany;
            dis_rec.Name = rcp.RecipientName;

            // When notifyEmail is null or empty, NotifyList, the two flags and ContactTypeID keep
            // whatever OBRecipient sets by default, unlike the first overload, which always sets
            // an empty list and type 1.
            if (!string.IsNullOrEmpty(notifyEmail))
            {
                dis_rec.IsRRFOn = true;
                dis_rec.IsRRSOn = true;
                OBNotify dis_notify = new OBNotify();
                // One address, notifyEmail, is shared by every recipient, as both canonical and
                // display address.
                dis_notify.CanonicalAddress = dis_notify.DisplayAddress = notifyEmail;
                dis_rec.NotifyList = new OBNotify[] { dis_notify };
                dis_rec.ContactTypeID = 1;  // 1. Individual Address
            }

            recs.Add(dis_rec);
        }

        foreach (AttachDoc doc in documents)
        {
            OBDocument dis_doc = new OBDocument();
            dis_doc.FileName = doc.CoverPageName;
            dis_doc.AttachSourcePath = doc.CoverPagePath;
            dis_doc.IsMerge = doc.IsMergeDoc;
            // No file is read in this overload: FileBytes stays null and AttachSourcePath keeps
            // CoverPagePath for every document, merge or not, so only DocType depends on
            // IsMergeDoc.
            dis_doc.FileBytes = null;
            if (doc.IsMergeDoc)
            {
                dis_doc.DocType = DocTypes.Disposable;
            }
            else
            {
                dis_doc.DocType = DocTypes.Doc;
            }

            docs.Add(dis_doc);
        }

        {
            // As in the first overload, a new client is opened for this single call and closed
            // after it.
            wfDispatcherClient dispatcher = new wfDispatcherClient();
            dispatcher.Open();

            disid = dispatcher.Send(uid,
                senderName,
                senderCompany,
                subject,
                note,
                billing,
                priority,
                schedule,
                onHold,
                mss,
                msf,
                defaultNotification, defaultCP,
                docs.ToArray(),
                recs.ToArray(),
                dis_track.ToArray());

            // notifyEmail is not a separate argument to the dispatcher; it reaches it only through
            // the recipients' notify lists.
            dispatcher.Close();

            return disid;
        }
    }
}
