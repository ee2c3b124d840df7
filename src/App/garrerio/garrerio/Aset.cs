/*
 * Holds the settings of a single mail account as private fields behind plain get/set properties.
 * Category attributes group them into basic server, sending, receiving and other-feature sections.
 * Each property also carries a display name and a Description, which a property browser reading
 * through TypeDescriptor can show next to the value. The nested enums supply the choices for
 * server type, charsets and transfer encoding, each member with a fixed integer value. InitProp
 * puts most fields back to the values their initializers give, and no setter validates a value or
 * links one setting to another.
 */
using System.ComponentModel;

namespace garrerio
{
    /// <summary>
    /// Because the converter is declared on the class, TypeDescriptor-based consumers such as a
    /// PropertyGrid can get this object's property list from that converter instead of from plain
    /// reflection, so the rows shown depend on it as well as on the attributes below.
    /// </summary>
    [TypeConverter(typeof(PropertySortableTypeConverter))]
    public class Aset
    {
        #region enum列挙型
        /// <summary>
        /// Only mail is ever assigned in this class, by the field initializer and by InitProp.
        /// AccountType is marked read-only for browsers, so bbs can only be set by code that calls
        /// the setter directly.
        /// </summary>
        public enum AccountTypeEnum
        {
            mail = 0,
            bbs = 1,
        }
        /// <summary>
        /// The three values follow the pattern plain, implicit TLS, STARTTLS at 0, 1, 2, matching
        /// the POP3 and IMAP4 triples in the receive enum. Picking a type does not touch
        /// SmtpPortNumber, so switching to SMTPS leaves the port at 25 unless it is set separately.
        /// </summary>
        public enum EnumSmtpServerType
        {
            SMTP = 0,
            SMTPS = 1,
            SMTP_STARTTLS = 2,
        }
        /// <summary>
        /// Values run in two triples, 0–2 for POP3 and 3–5 for IMAP4, each ordered plain, implicit
        /// TLS, STARTTLS. With these numbers, dividing by 3 gives the protocol family and the
        /// remainder gives the transport. For example, IMAP4S is 4, and 4 / 3 = 1 (IMAP4) and 4 % 3
        /// = 1 (implicit TLS, like POP3S). Inserting members without keeping the explicit numbers
        /// would break that arithmetic for anything that uses it.
        /// </summary>
        public enum EnumReceiveServerType
        {
            POP3 = 0,
            POP3S = 1,
            POP3_STARTTLS = 2,
            IMAP4 = 3,
            IMAP4S = 4,
            IMAP4_STARTTLS = 5,
        }
        /// <summary>
        /// Thirty-three members are numbered 0 to 32 without gaps. A shared charset name carries a
        /// number one lower here than in EnumReceiveCharset. For example, GB2312_簡体字中国語 is 5 here
        /// and 6 there, so the two enums line up by name, not by casting the integer.
        /// </summary>
        public enum EnumSendCharset
        {
            /// <summary>
            /// 標準 is value 0 and is the default set by both the initializer and InitProp, so an int
            /// of zero cast to this enum lands here.
            /// </summary>
            標準 = 0,
            /// <summary>
            /// Entries 1 and 2 are the only names with no counterpart in EnumReceiveCharset. UTF_8
            /// and UTF_7 follow at 3 and 4, one below their receive-side numbers.
            /// </summary>
            UTF_8_日本語英語以外を含む時 = 1,
            UTF_7_日本語英語以外を含む時 = 2,
            UTF_8 = 3,
            UTF_7 = 4,
            GB2312_簡体字中国語 = 5,
            HZ_GB_2312_簡体字中国語 = 6,
            GB18030_簡体字中国語 = 7,
            BIG5_繁体字中国語 = 8,
            EUC_KR_韓国語 = 9,     
            ISO_2022_KR_韓国語 = 10,
            KS_C_5601_1987_韓国語 = 11,
            ISO_8859_1_西ヨーロッパ言語 = 12,
            ISO_8859_2_中央ヨーロッパ言語 = 13,
            ISO_8859_3_南ヨーロッパ言語 = 14,
            ISO_8859_4_北ヨーロッパ言語 = 15,
            ISO_8859_5_キリル言語 = 16,
            ISO_8859_6_アラビア語 = 17,
            ISO_8859_7_ギリシャ語 = 18,
            ISO_8859_8_ヘブライ語 = 19,
            ISO_8859_9_トルコ語 = 20, 
            Windows_874_タイ語 = 21,  
            Windows_1250_中央ヨーロッパ言語 = 22,
            Windows_1251_キリル言語 = 23,
            Windows_1252_西ヨーロッパ言語 = 24,
            Windows_1253_ギリシャ語 = 25,  
            Windows_1255_ヘブライ語 = 26,
            Windows_1256_アラビア言 = 27,   
            Windows_1257_北ヨーロッパ言語 = 28,  
            Windows_1258_ベトナム語 = 29,   
            KOI8_R_キリル言語 = 30,   
            KOI8_U_キリル言語 = 31,   
            ASMO_708_アラビア語 = 32 
        }
        /// <summary>
        /// C# identifiers cannot start with a digit, hence the leading underscore on _7bit and
        /// _8bit; the other two members carry it as well. Values 0–3 are fixed explicitly, and 0
        /// (_7bit) is the default.
        /// </summary>
        public enum EnumSendEncoding
        {
            _7bit = 0,
            _Base64 = 1,
            _Quoted_Printable = 2,
            _8bit = 3,
        }
        /// <summary>
        /// Thirty-four members are numbered 0 to 33. ISO_2022_JP, SHIFT_JIS and EUC_JP at 1–3 take
        /// three slots where the send enum has two, so every later shared name sits one higher than
        /// in EnumSendCharset. For example, ASMO_708_アラビア語 is 33 here and 32 there.
        /// </summary>
        public enum EnumReceiveCharset
        {
            標準 = 0,
            ISO_2022_JP = 1,
            SHIFT_JIS = 2,
            EUC_JP = 3,
            UTF_8 = 4,
            UTF_7 = 5,
            GB2312_簡体字中国語 = 6,
            HZ_GB_2312_簡体字中国語 = 7,
            GB18030_簡体字中国語 = 8,
            BIG5_繁体字中国語 = 9,
            EUC_KR_韓国語 = 10,    
            ISO_2022_KR_韓国語 = 11,
            KS_C_5601_1987_韓国語 = 12,
            ISO_8859_1_西ヨーロッパ言語 = 13,
            ISO_8859_2_中央ヨーロッパ言語 = 14,
            ISO_8859_3_南ヨーロッパ言語 = 15,
            ISO_8859_4_北ヨーロッパ言語 = 16,
            ISO_8859_5_キリル言語 = 17,
            ISO_8859_6_アラビア語 = 18,
            ISO_8859_7_ギリシャ語 = 19,
            ISO_8859_8_ヘブライ語 = 20,
            ISO_8859_9_トルコ語 = 21, 
            Windows_874_タイ語 = 22,  
            Windows_1250_中央ヨーロッパ言語 = 23,
            Windows_1251_キリル言語 = 24,
            Windows_1252_西ヨーロッパ言語 = 25,
            Windows_1253_ギリシャ語 = 26,  
            Windows_1255_ヘブライ語 = 27,
            Windows_1256_アラビア言 = 28,   
            Windows_1257_北ヨーロッパ言語 = 29,  
            Windows_1258_ベトナム語 = 30,   
            KOI8_R_キリル言語 = 31,   
            KOI8_U_キリル言語 = 32,   
            ASMO_708_アラビア語 = 33						
        }
        #endregion  enum列挙型

        #region 基本 変数初期化
        /// <summary>
        /// Restores every setting from AccountType through Imap4Option to the same values the field
        /// initializers give. Calling it on a fresh instance changes nothing, and calling it on an
        /// edited one undoes all edits to those fields. It writes the fields directly rather than
        /// going through the setters. The four flags in the last region (HowtoReceiveOption,
        /// AcSendCharsetOption, AcSendEncodingOption, AcReceiveCharsetOption) are not assigned here
        /// and keep whatever value they hold.
        /// </summary>
        public void InitProp()
        {
            m_accountType = AccountTypeEnum.mail;
            m_accountName = "";
            m_smtpServerName = "";
            m_receiveServerName = "";
            m_smtpServerType = EnumSmtpServerType.SMTP;
            m_receiveServerType = EnumReceiveServerType.POP3;
            m_bSmtpAuthentication = false;
            m_bSmtpCramMd5 = false;
            m_bPopBeforeSmtp = false;
            // The wait is an int count of seconds. Zero gives no wait between the POP login and
            // the send, and a negative value is stored as given.
            m_popBeforeSmtpWaitingSecond = 0;
            m_bReceiveServeApop = false;
            m_bReceiveServeCramMd5 = false;
            // 25 and 110 pair with the SMTP and POP3 types assigned just above. The ports are not
            // derived from the types, so if those default types change to a TLS variant, these
            // numbers need changing with them.
            m_smtpPortNumber = 25;
            m_receivePortNumber = 110;
            m_bNotConfirmSeverCert = false;
            m_bAutoDistForSend = true;
            m_bCreateMessageId = true;
            m_bCheckMachineDependedChar = true;
            m_bCheckNewmailAfterSend = false;
            m_bSendTour = false;
            m_bUseAlwaysCcOption = true;
            m_bUseAlwaysBccOption = true;
            m_bHtmlSending = true;
            m_bUseEflex = true;
            m_bCheckReceiver = true;
            m_sendCharset = EnumSendCharset.標準;
            m_sendEncoding = EnumSendEncoding._7bit;
            m_bDeleteMailAfterRetr = true;
            m_bStayWithRead = true;
            m_bDeleteOverDatedMail = true;
            // Five days is the age limit that goes with m_bDeleteOverDatedMail, which is also
            // switched on by default.
            m_dateCountForOverDated = 5;
            m_bAutoDistribution = true;
            m_bCollectReceiveLog = true;
            // Ten lines is the default for how much of each message is fetched when receiving by
            // selection.
            m_remoteMailLineCount = 10;
            m_receiveTourAccount = true;
            m_timerReceivingAccount = true;
            m_memoAccount = false;
            m_receiveCharset = EnumReceiveCharset.標準;
            // The verbatim @ has no effect on this literal because it holds no backslashes. The
            // value is two characters, a greater-than sign and a trailing space, and the space is
            // part of the quote mark.
            m_referenceStr = @"> ";
            m_replyMarkFormOption = true;
            m_replySelectionOption = true;
            m_forwardSelectionOption = true;
            m_signSelectionOption = true;
            m_exheaderSelectionOption = true;
            m_soundSelectionOption = true;
            m_dialupOption = true;
            m_distOption = true;
            m_filterOption = true;
            m_defaultFolderNameOption = true;
            m_accountCustomFontOption = true;
            m_imap4Option = true;
        }
        //********* 基本 *******************************************
        private AccountTypeEnum m_accountType = AccountTypeEnum.mail;
        /// <summary>
        /// ReadOnly(true) only stops a property browser from editing the value; the public setter
        /// below still assigns from code.
        /// </summary>
        [PropertyDisplayName("種別")]
        [Description("mail(メール)、またはbbs(掲示板)を選択しますが、現在はmail固定です。")]
        [CategoryAttribute("アカウント設定：基本")]
        [ReadOnly(true)]
        public AccountTypeEnum AccountType
        {
            get
            {
                return m_accountType;
            }
            set
            {
                m_accountType = value;
            }
        }


        /// <summary>
        /// Starts as an empty string rather than null. The setter stores whatever it is given, null
        /// included, so readers cannot count on a non-null value after outside assignment.
        /// </summary>
        private string m_accountName = "";
        [PropertyDisplayName("アカウント名")]
        [CategoryAttribute("アカウント設定：基本")]
        [Description("アカウントの名称を指定します。")]
        public string AccountName
        {
            get
            {
                return this.m_accountName;
            }
            set
            {
                this.m_accountName = value;
            }
        }


        /// <summary>
        /// Holds the host only. The port lives in SmtpPortNumber and the protocol in
        /// SmtpServerType, and no check is made that the text is a valid host name.
        /// </summary>
        private string m_smtpServerName = "";
        [PropertyDisplayName("SMTPサーバー名")]
        [Description("SMTPサーバー名を指定します。例 smtp.xxxxx.com")]
        [CategoryAttribute("アカウント設定：基本")]
        public string SmtpServerName
        {
            get
            {
                return this.m_smtpServerName;
            }
            set
            {
                this.m_smtpServerName = value;
            }
        }


        /// <summary>
        /// The same field serves POP3 and IMAP4 hosts alike; which protocol applies is set only by
        /// ReceiveServerType.
        /// </summary>
        private string m_receiveServerName = "";
        [PropertyDisplayName("受信サーバー名")]
        [Description("POP3、またはIMAP4の受信サーバー名を指定します。例 pop3.xxxxx.com")]
        [CategoryAttribute("アカウント設定：基本")]
        public string ReceiveServerName
        {
            get
            {
                return this.m_receiveServerName;
            }
            set
            {
                this.m_receiveServerName = value;
            }
        }


        /// <summary>
        /// Starts as SMTP (0), which agrees with the default port 25.
        /// </summary>
        private EnumSmtpServerType m_smtpServerType = EnumSmtpServerType.SMTP;
        [PropertyDisplayName("SMTPサーバー種別")]
        [Description("SMTPサーバーの種別を選択します。")]
        [CategoryAttribute("アカウント設定：基本")]
        public EnumSmtpServerType SmtpServerType
        {
            get
            {
                return m_smtpServerType;
            }
            set
            {
                m_smtpServerType = value;
            }
        }


        /// <summary>
        /// Starts as POP3 (0), which agrees with the default port 110. Switching to an IMAP4 type
        /// here does not change Imap4Option or any other setting.
        /// </summary>
        private EnumReceiveServerType m_receiveServerType = EnumReceiveServerType.POP3;
        [PropertyDisplayName("受信サーバー種別")]
        [Description("受信サーバーの種別を選択します。")]
        [CategoryAttribute("アカウント設定：基本")]
        public EnumReceiveServerType ReceiveServerType
        {
            get
            {
                return m_receiveServerType;
            }
            set
            {
                m_receiveServerType = value;
            }
        }


        /// <summary>
        /// SmtpAuthentication and SmtpCramMd5 are stored independently. With authentication off,
        /// SmtpCramMd5 can still be true and is simply carried along. Both start false, so a new
        /// account has SMTP authentication off.
        /// </summary>
        private bool m_bSmtpAuthentication = false;
        [PropertyDisplayName("SMTPサーバーは認証が必要")]
        [Description("SMTPサーバーは認証(CRAM-MD5, またはLOGIN)が必要かどうかを指定します。")]
        [CategoryAttribute("アカウント設定：基本")]
        public bool SmtpAuthentication
        {
            get
            {
                return m_bSmtpAuthentication;
            }
            set
            {
                m_bSmtpAuthentication = value;
            }
        }


        private bool m_bSmtpCramMd5 = false;
        [PropertyDisplayName("CRAM-MD5で認証")]
        [Description("CRAM-MD5で認証する(true)か, またはLOGINで認証する(false)かを指定します。SmtpAuthenticationがtrue時のみ意味があります。")]
        [CategoryAttribute("アカウント設定：基本")]
        public bool SmtpCramMd5
        {
            get
            {
                return m_bSmtpCramMd5;
            }
            set
            {
                m_bSmtpCramMd5 = value;
            }
        }


        /// <summary>
        /// The flag and PopBeforeSmtpWaitingSecond work as a pair. The flag starts off and the wait
        /// at 0, and turning the flag on leaves the wait unchanged.
        /// </summary>
        private bool m_bPopBeforeSmtp = false;
        [PropertyDisplayName("Pop Before Smtpで認証")]
        [Description("PopBeforeSmpt認証するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：基本")]
        public bool PopBeforeSmtp
        {
            get
            {
                return m_bPopBeforeSmtp;
            }
            set
            {
                m_bPopBeforeSmtp = value;
            }
        }


        private int m_popBeforeSmtpWaitingSecond = 0;
        [PropertyDisplayName("送信までの待ち時間(秒)")]
        [Description("PopBeforeSmpt認証時の送信開始までの待ち時間（秒単位）を指定します。")]
        [CategoryAttribute("アカウント設定：基本")]
        public int PopBeforeSmtpWaitingSecond
        {
            get
            {
                return m_popBeforeSmtpWaitingSecond;
            }
            set
            {
                m_popBeforeSmtpWaitingSecond = value;
            }
        }


        /// <summary>
        /// The APOP and CRAM-MD5 receive flags are separate booleans with no precedence between
        /// them. Both true is a state that can be stored, and both start false.
        /// </summary>
        private bool m_bReceiveServeApop = false;
        [PropertyDisplayName("受信認証：APOP")]
        [Description("APOPで受信認証するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：基本")]
        public bool ReceiveServeApop
        {
            get
            {
                return m_bReceiveServeApop;
            }
            set
            {
                m_bReceiveServeApop = value;
            }
        }


        private bool m_bReceiveServeCramMd5 = false;
        [PropertyDisplayName("受信認証：CRAM-MD5")]
        [Description("CRAM-MD5で受信認証するかどうかを指定します。IMAP4用です。")]
        [CategoryAttribute("アカウント設定：基本")]
        public bool ReceiveServeCramMd5
        {
            get
            {
                return m_bReceiveServeCramMd5;
            }
            set
            {
                m_bReceiveServeCramMd5 = value;
            }
        }


        /// <summary>
        /// No range check is made. 0, negative numbers and values above 65535 are all stored as
        /// given.
        /// </summary>
        private int m_smtpPortNumber = 25;
        [PropertyDisplayName("SMTPサーバーポート番号")]
        [Description("SMTPサーバーのポート番号を指定します。標準は25(SMTP, SMTP_STARTTLS)、465(SMTPS)")]
        [CategoryAttribute("アカウント設定：基本")]
        public int SmtpPortNumber
        {
            get
            {
                return m_smtpPortNumber;
            }
            set
            {
                m_smtpPortNumber = value;
            }
        }


        /// <summary>
        /// The default 110 matches POP3. Choosing an IMAP4 or TLS type through ReceiveServerType
        /// leaves this at 110 until it is set separately.
        /// </summary>
        private int m_receivePortNumber = 110;
        [PropertyDisplayName("受信サーバーポート番号")]
        [Description("受信サーバーのポート番号を指定します。標準は110(POP3, POP3_STARTTLS)、995(POP3S)、143(IMAP4, IMAP4_STARTTLS)、993(IMAP4S)")]
        [CategoryAttribute("アカウント設定：基本")]
        public int ReceivePortNumber
        {
            get
            {
                return m_receivePortNumber;
            }
            set
            {
                m_receivePortNumber = value;
            }
        }


        /// <summary>
        /// Because of the negative name, true turns certificate checking off. The default is false,
        /// so checking stays on unless this is set.
        /// </summary>
        private bool m_bNotConfirmSeverCert = false;
        [PropertyDisplayName("サーバー証明書を確認しない")]
        [Description("サーバー証明書を確認しないでアクセスする(True)か、確認してアクセスする（False)かを指定します。POP3S、POP3_STARTTLS等（SSL通信時）のみ意味があります。")]
        [CategoryAttribute("アカウント設定：基本")]
        public bool NotConfirmSeverCert
        {
            get
            {
                return m_bNotConfirmSeverCert;
            }
            set
            {
                m_bNotConfirmSeverCert = value;
            }
        }

        #endregion  基本 変数初期化

        #region 送信 変数初期化
        //********* 送信 *******************************************
        private bool m_bAutoDistForSend = true;
        [PropertyDisplayName("送信メールを自動振り分けする")]
        [Description("送信メールを自動振り分けするかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：送信")]
        public bool AutoDistForSend
        {
            get
            {
                return m_bAutoDistForSend;
            }
            set
            {
                m_bAutoDistForSend = value;
            }
        }


        private bool m_bCreateMessageId = true;
        [PropertyDisplayName("Message-Id:を生成して送信")]
        [Description("Message-Id:を生成して送信するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：送信")]
        public bool CreateMessageId
        {
            get
            {
                return m_bCreateMessageId;
            }
            set
            {
                m_bCreateMessageId = value;
            }
        }


        private bool m_bCheckMachineDependedChar = true;
        [PropertyDisplayName("送信前、機種依存文字をチェック")]
        [Description("送信前、件名、本文で機種依存文字が使用されているか否かのチェックをするかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：送信")]
        public bool CheckMachineDependedChar
        {
            get
            {
                return m_bCheckMachineDependedChar;
            }
            set
            {
                m_bCheckMachineDependedChar = value;
            }
        }


        /// <summary>
        /// Off by default, unlike most flags in this region.
        /// </summary>
        private bool m_bCheckNewmailAfterSend = false;
        [PropertyDisplayName("送信後、新着メールを確認")]
        [Description("送信後、新着メールを確認するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：送信")]
        public bool CheckNewmailAfterSend
        {
            get
            {
                return m_bCheckNewmailAfterSend;
            }
            set
            {
                m_bCheckNewmailAfterSend = value;
            }
        }


        private bool m_bSendTour = false;
        /// <summary>
        /// Defaults to false, while ReceiveTourAccount defaults to true. A new account is therefore
        /// included in receive rounds but not in send rounds.
        /// </summary>
        [PropertyDisplayName("巡回して送信時の対象アカウント")]
        [Description("巡回して送信時の対象アカウントであるかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：送信")]
        public bool SendTour
        {
            get
            {
                return m_bSendTour;
            }
            set
            {
                m_bSendTour = value;
            }
        }


        private bool m_bUseAlwaysCcOption = true;
        /// <summary>
        /// The Cc and Bcc permissions below are independent flags, both on by default.
        /// </summary>
        [PropertyDisplayName("「常時Cc」オプションを許可する")]
        [Description("「常時Cc」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：送信")]
        public bool UseAlwaysCcOption
        {
            get
            {
                return m_bUseAlwaysCcOption;
            }
            set
            {
                m_bUseAlwaysCcOption = value;
            }
        }


        private bool m_bUseAlwaysBccOption = true;
        [PropertyDisplayName("「常時Bcc」オプションを許可する")]
        [Description("「常時Bcc」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：送信")]
        public bool UseAlwaysBccOption
        {
            get
            {
                return m_bUseAlwaysBccOption;
            }
            set
            {
                m_bUseAlwaysBccOption = value;
            }
        }


        private bool m_bHtmlSending = true;
        [PropertyDisplayName("「HTML形式での送信も許可」オプションを許可する")]
        [Description("「HTML形式での送信も許可」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：送信")]
        public bool HtmlSending
        {
            get
            {
                return m_bHtmlSending;
            }
            set
            {
                m_bHtmlSending = value;
            }
        }


        private bool m_bUseEflex = true;
        [PropertyDisplayName("「エドファイル便サービスを利用する」オプションを許可する")]
        [Description("「エドファイル便サービスを利用する」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：送信")]
        public bool UseEflex
        {
            get
            {
                return m_bUseEflex;
            }
            set
            {
                m_bUseEflex = value;
            }
        }


        private bool m_bCheckReceiver = true;
        [PropertyDisplayName("「送付先確認」オプションを許可する")]
        [Description("「送付先確認」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：送信")]
        public bool CheckReceiver
        {
            get
            {
                return m_bCheckReceiver;
            }
            set
            {
                m_bCheckReceiver = value;
            }
        }


        private EnumSendCharset m_sendCharset = EnumSendCharset.標準;
        /// <summary>
        /// Stored apart from AcSendCharsetOption further down; this class does not tie the two
        /// together, and either can be set without affecting the other.
        /// </summary>
        [PropertyDisplayName("文字コードセット")]
        [Description("文字コードセットを選択します。")]
        [CategoryAttribute("アカウント設定：送信")]
        public EnumSendCharset SendCharset
        {
            get
            {
                return m_sendCharset;
            }
            set
            {
                m_sendCharset = value;
            }
        }


        private EnumSendEncoding m_sendEncoding = EnumSendEncoding._7bit;
        /// <summary>
        /// Stored independently of SendCharset and of AcSendEncodingOption, and no combination of
        /// them is rejected here. Defaults to _7bit (value 0).
        /// </summary>
        [PropertyDisplayName("エンコード方式")]
        [Description("エンコード方式を選択します。")]
        [CategoryAttribute("アカウント設定：送信")]
        public EnumSendEncoding SendEncoding
        {
            get
            {
                return m_sendEncoding;
            }
            set
            {
                m_sendEncoding = value;
            }
        }
        #endregion 送信 変数初期化

        #region 受信 変数初期化
        //********* 受信 *******************************************
        private bool m_bDeleteMailAfterRetr = true;
        /// <summary>
        /// This flag heads a group whose next three settings (StayWithRead, DeleteOverDatedMail,
        /// DateCountForOverDated) are described as depending on it. Each of them still keeps its
        /// own stored value whatever this flag is. By default mail is deleted after retrieval, and
        /// the dependent settings start on with a five-day limit.
        /// </summary>
        [PropertyDisplayName("受信後、サーバーからメールを削除")]
        [Description("受信後、サーバーからメールを削除するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool DeleteMailAfterRetr
        {
            get
            {
                return m_bDeleteMailAfterRetr;
            }
            set
            {
                m_bDeleteMailAfterRetr = value;
            }
        }


        private bool m_bStayWithRead = true;
        [PropertyDisplayName("受信済みメールは取込まない")]
        [Description("受信済みメールは取込まないようにするかどうかを指定します。「受信後、サーバーからメールを削除」するがFalse時のみ意味があります。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool StayWithRead
        {
            get
            {
                return m_bStayWithRead;
            }
            set
            {
                m_bStayWithRead = value;
            }
        }


        private bool m_bDeleteOverDatedMail = true;
        [PropertyDisplayName("次の日数を経過したメールは自動削除")]
        [Description("次の日数を経過したメールは自動削除するかどうかを指定します。「受信後、サーバーからメールを削除」するがFalse時のみ意味があります。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool DeleteOverDatedMail
        {
            get
            {
                return m_bDeleteOverDatedMail;
            }
            set
            {
                m_bDeleteOverDatedMail = value;
            }
        }


        private int m_dateCountForOverDated = 5;
        /// <summary>
        /// An int day count with no lower bound enforced. The value 5 comes only from the field
        /// initializer and InitProp.
        /// </summary>
        [PropertyDisplayName("経過日数")]
        [Description("経過日数。「受信後、サーバーからメールを削除」するがFalse時のみ意味があります。")]
        [CategoryAttribute("アカウント設定：受信")]
        public int DateCountForOverDated
        {
            get
            {
                return m_dateCountForOverDated;
            }
            set
            {
                m_dateCountForOverDated = value;
            }
        }


        private bool m_bAutoDistribution = true;
        /// <summary>
        /// Stored independently of AutoDistForSend and of DistOption in the last region, and all
        /// three default to true.
        /// </summary>
        [PropertyDisplayName("受信メールを自動振り分けする")]
        [Description("受信メールを自動振り分けするかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool AutoDistribution
        {
            get
            {
                return m_bAutoDistribution;
            }
            set
            {
                m_bAutoDistribution = value;
            }
        }


        private bool m_bCollectReceiveLog = true;
        [PropertyDisplayName("受信メールのソースを残す")]
        [Description("受信メールのソースを残すかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool CollectReceiveLog
        {
            get
            {
                return m_bCollectReceiveLog;
            }
            set
            {
                m_bCollectReceiveLog = value;
            }
        }


        private int m_remoteMailLineCount = 10;
        /// <summary>
        /// 10 by default. Zero and negative numbers are stored unchanged.
        /// </summary>
        [PropertyDisplayName("選択して受信時の取込み行数")]
        [Description("選択して受信時の取込み行数を指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public int RemoteMailLineCount
        {
            get
            {
                return m_remoteMailLineCount;
            }
            set
            {
                m_remoteMailLineCount = value;
            }
        }


        private bool m_receiveTourAccount = true;
        /// <summary>
        /// This and TimerReceivingAccount are independent inclusion flags, both true by default.
        /// Their fields drop the m_b prefix used above but are bool all the same.
        /// </summary>
        [PropertyDisplayName("巡回して受信時の対象アカウント")]
        [Description("巡回して受信時の対象アカウントかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool ReceiveTourAccount
        {
            get
            {
                return m_receiveTourAccount;
            }
            set
            {
                m_receiveTourAccount = value;
            }
        }


        private bool m_timerReceivingAccount = true;
        [PropertyDisplayName("定期的受信時の対象アカウント")]
        [Description("定期的受信時の対象アカウントかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool TimerReceivingAccount
        {
            get
            {
                return m_timerReceivingAccount;
            }
            set
            {
                m_timerReceivingAccount = value;
            }
        }


        private bool m_memoAccount = false;
        /// <summary>
        /// Among the bool fields in this region, this is the only one that starts false.
        /// </summary>
        [PropertyDisplayName("メモアカウント")]
        [Description("メモアカウントかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool MemoAccount
        {
            get
            {
                return m_memoAccount;
            }
            set
            {
                m_memoAccount = value;
            }
        }


        private EnumReceiveCharset m_receiveCharset = EnumReceiveCharset.標準;
        /// <summary>
        /// Defaults to 標準 (0). See EnumReceiveCharset for why its numbers are shifted by one from
        /// SendCharset's.
        /// </summary>
        [PropertyDisplayName("デフォルト文字コードセット")]
        [Description("デフォルト文字コードセットを選択します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public EnumReceiveCharset ReceiveCharset
        {
            get
            {
                return m_receiveCharset;
            }
            set
            {
                m_receiveCharset = value;
            }
        }


        private string m_referenceStr = @"> ";
        [PropertyDisplayName("引用符")]
        [Description("引用符を指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public string ReferenceStr
        {
            get
            {
                return m_referenceStr;
            }
            set
            {
                m_referenceStr = value;
            }
        }


        private bool m_replyMarkFormOption = true;
        /// <summary>
        /// From here through SoundSelectionOption, each flag records only whether an account-level
        /// option may be used. Every one of them starts true in both the initializer and InitProp.
        /// </summary>
        [PropertyDisplayName("「返信記号」オプションを許可する")]
        [Description("「返信記号」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool ReplyMarkFormOption
        {
            get
            {
                return m_replyMarkFormOption;
            }
            set
            {
                m_replyMarkFormOption = value;
            }
        }


        private bool m_replySelectionOption = true;
        /// <summary>
        /// Independent of ReplyMarkFormOption; turning either one off leaves the other as it was.
        /// </summary>
        [PropertyDisplayName("「返信ヘッダ」オプションを許可する")]
        [Description("「返信ヘッダ」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool ReplySelectionOption
        {
            get
            {
                return m_replySelectionOption;
            }
            set
            {
                m_replySelectionOption = value;
            }
        }


        private bool m_forwardSelectionOption = true;
        /// <summary>
        /// The reply and forward header permissions are separate, so one can be allowed while the
        /// other is not.
        /// </summary>
        [PropertyDisplayName("「転送ヘッダ」オプションを許可する")]
        [Description("「転送ヘッダ」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool ForwardSelectionOption
        {
            get
            {
                return m_forwardSelectionOption;
            }
            set
            {
                m_forwardSelectionOption = value;
            }
        }


        private bool m_signSelectionOption = true;
        /// <summary>
        /// Another stand-alone permission flag, true by default and never derived from the others.
        /// </summary>
        [PropertyDisplayName("「署名」オプションを許可する")]
        [Description("「署名」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool SignSelectionOption
        {
            get
            {
                return m_signSelectionOption;
            }
            set
            {
                m_signSelectionOption = value;
            }
        }


        private bool m_exheaderSelectionOption = true;
        [PropertyDisplayName("「拡張ヘッダ」オプションを許可する")]
        [Description("「拡張ヘッダ」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool ExheaderSelectionOption
        {
            get
            {
                return m_exheaderSelectionOption;
            }
            set
            {
                m_exheaderSelectionOption = value;
            }
        }


        private bool m_soundSelectionOption = true;
        /// <summary>
        /// The last flag of the receive region, true by default like the five before it.
        /// </summary>
        [PropertyDisplayName("「サウンド」オプションを許可する")]
        [Description("「サウンド」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool SoundSelectionOption
        {
            get
            {
                return m_soundSelectionOption;
            }
            set
            {
                m_soundSelectionOption = value;
            }
        }
		#endregion 受信 変数初期化

        #region 振り分け、フィルタ、接続、その他 変数初期化
        //********* 振り分け、フィルタ、接続、その他 *******************************************
        private bool m_dialupOption = true;
        /// <summary>
        /// Shares its Category string with the next five properties, so a browser groups all six
        /// together. All six default to true.
        /// </summary>
        [PropertyDisplayName("「ダイヤルアップ接続」機能を許可する")]
        [Description("「ダイヤルアップ接続」機能を許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：振り分け、フィルタ、接続、その他")]
        public bool DialupOption
        {
            get
            {
                return m_dialupOption;
            }
            set
            {
                m_dialupOption = value;
            }
        }


        private bool m_distOption = true;
        [PropertyDisplayName("「振り分け」機能を許可する")]
        [Description("「振り分け」機能を許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：振り分け、フィルタ、接続、その他")]
        public bool DistOption
        {
            get
            {
                return m_distOption;
            }
            set
            {
                m_distOption = value;
            }
        }


        private bool m_filterOption = true;
        [PropertyDisplayName("「フィルタ」機能を許可する")]
        [Description("「フィルタ」機能を許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：振り分け、フィルタ、接続、その他")]
        public bool FilterOption
        {
            get
            {
                return m_filterOption;
            }
            set
            {
                m_filterOption = value;
            }
        }


        private bool m_defaultFolderNameOption = true;
        [PropertyDisplayName("「標準フォルダ名」オプションを許可する")]
        [Description("「標準フォルダ名」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：振り分け、フィルタ、接続、その他")]
        public bool DefaultFolderNameOption
        {
            get
            {
                return m_defaultFolderNameOption;
            }
            set
            {
                m_defaultFolderNameOption = value;
            }
        }


        private bool m_accountCustomFontOption = true;
        /// <summary>
        /// Like its neighbours, it is a plain allowed/not-allowed flag that starts true and is
        /// reset to true by InitProp.
        /// </summary>
        [PropertyDisplayName("「カスタムフォント」オプションを許可する")]
        [Description("「カスタムフォント」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：振り分け、フィルタ、接続、その他")]
        public bool AccountCustomFontOption
        {
            get
            {
                return m_accountCustomFontOption;
            }
            set
            {
                m_accountCustomFontOption = value;
            }
        }


        private bool m_imap4Option = true;
        /// <summary>
        /// Stored apart from ReceiveServerType. An IMAP4 server type can be chosen while this is
        /// false, and this can be true with a POP3 type.
        /// </summary>
        [PropertyDisplayName("「IMAP4」オプションを許可する")]
        [Description("「IMAP4」オプションを許可するかどうかを指定します。")]
        [CategoryAttribute("アカウント設定：振り分け、フィルタ、接続、その他")]
        public bool Imap4Option
        {
            get
            {
                return m_imap4Option;
            }
            set
            {
                m_imap4Option = value;
            }
        }

        #endregion 振り分け、フィルタ、接続、その他 変数初期化

        #region 受信、送信、表示、全般オプション
        //********* 受信、送信、表示、全般オプション *******************************************

        private bool m_howtoreceiveOption;
        /// <summary>
        /// The four fields in this region have no initializer and are not assigned by InitProp, so
        /// they are false on a new instance. That is the opposite of the true defaults of the
        /// option flags above, and calling InitProp leaves them unchanged. The Category places this
        /// one among the receive settings even though it sits in this region.
        /// </summary>
        [PropertyDisplayName("「受信方法」オプションを許可する")]
        [Description("「受信方法」オプションを許可するかどうかを指定します。False時は、edadxの設定が適用されます。True時は、「受信後、サーバーからメールを削除」から「経過日数」までの設定は無効になります。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool HowtoReceiveOption
        {
            get
            {
                return m_howtoreceiveOption;
            }
            set
            {
                m_howtoreceiveOption = value;
            }
        }


        private bool m_acsendcharsetoption;
        /// <summary>
        /// Its Category puts it with the send settings. Like the others in this region, it starts
        /// false and only the setter changes it.
        /// </summary>
        [PropertyDisplayName("「文字コードセット」オプションを許可する")]
        [Description("「文字コードセット」オプションを許可するかどうかを指定します。False時は、edadxの設定が適用されます。")]
        [CategoryAttribute("アカウント設定：送信")]
        public bool AcSendCharsetOption
        {
            get
            {
                return m_acsendcharsetoption;
            }
            set
            {
                m_acsendcharsetoption = value;
            }
        }

        private bool m_acsendencodingoption;
        /// <summary>
        /// Paired with SendEncoding through its description, but the flag and the encoding are
        /// stored independently.
        /// </summary>
        [PropertyDisplayName("「エンコード方式」オプションを許可する")]
        [Description("「エンコード方式」オプションを許可するかどうかを指定します。False時は、edadxの設定が適用されます。")]
        [CategoryAttribute("アカウント設定：送信")]
        public bool AcSendEncodingOption
        {
            get
            {
                return m_acsendencodingoption;
            }
            set
            {
                m_acsendencodingoption = value;
            }
        }


        private bool m_acreceivecharsetoption;
        /// <summary>
        /// Follows the same pattern for ReceiveCharset: a separate flag that is false by default
        /// and untouched by InitProp.
        /// </summary>
        [PropertyDisplayName("「デフォルト文字コードセット」オプションを許可する")]
        [Description("「デフォルト文字コードセット」オプションを許可するかどうかを指定します。False時は、edadxの設定が適用されます。")]
        [CategoryAttribute("アカウント設定：受信")]
        public bool AcReceiveCharsetOption
        {
            get
            {
                return m_acreceivecharsetoption;
            }
            set
            {
                m_acreceivecharsetoption = value;
            }
        }
        #endregion   受信、送信、表示、全般オプション
    }
}
