/*
 * Loads five settings from the application's appSettings once, when an instance is built, into
 * private fields that the public properties expose and let callers overwrite. Defaults are set
 * first: empty strings, a thread count of 4 and Unicode on. The reads then run in one try block in
 * a fixed order, so a failed conversion stops every later read and leaves its default. Any such
 * exception is only logged, through the static logger shared by all instances, and the object is
 * still usable.
 */
using System;
using System.Collections.Generic;

using System.Configuration;
using System.Collections;

using log4net;
using log4net.Config;
using log4net.Layout;
using log4net.Appender;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   ConfigureDetails
    /// 
    /// Description	:   This Class is used to set the program configuration settings
    ///                
    ///
    public class ConfigureDetails
    {
        #region User defined variables

        private string strConfigureNotesPwd;
        private string strConfigureEmailId;
        private string strConfigureCNValue;
        private decimal dConfigureThreadCnt;
        private bool bConfigureUnicodeType;

        /// <summary>
        /// Static, so every instance writes to the same logger; the constructor sends both the
        /// message and the stack trace of a failed read to it.
        /// </summary>
        public static ILog m_objLogFile = log4net.LogManager.GetLogger("FilterUsrCntrl class");
        #endregion
        
        #region Contructor
        public ConfigureDetails()
        {
            // Default constructor
            strConfigureNotesPwd = "";
            strConfigureEmailId = "";
            strConfigureCNValue = "";
            dConfigureThreadCnt = 4;
            bConfigureUnicodeType = true;

            try
            {
                // AppSettings returns null for a missing key, so a missing EmailAddress replaces
                // the empty-string default with null.
                strConfigureEmailId = ConfigurationManager.AppSettings["EmailAddress"];
                // A missing key keeps the default of 4. Text that is not a number throws
                // FormatException, which skips NotesPassword, IsUnicode and ContactCNValue.
                dConfigureThreadCnt = Convert.ToDecimal(ConfigurationManager.AppSettings["ThreadPoolLimit"] ?? dConfigureThreadCnt.ToString());
                // As with EmailAddress, a missing key leaves null here rather than the empty
                // string.
                strConfigureNotesPwd = ConfigurationManager.AppSettings["NotesPassword"];
                // A missing key gives false, not the true default, because Convert.ToBoolean turns
                // a null string into false. "true" or "False" parse in any case; other text throws
                // and skips ContactCNValue.
                bConfigureUnicodeType = Convert.ToBoolean(ConfigurationManager.AppSettings["IsUnicode"]);
                strConfigureCNValue = ConfigurationManager.AppSettings["ContactCNValue"];
            }
            catch (Exception ex1)
            {
                m_objLogFile.Error("ConfigureDetails Class -> ConfigureDetails()[Constructor] :: " + ex1.Message);
                m_objLogFile.Error("Stack Strace :: " + ex1.StackTrace);
            }
        }
        #endregion
        #region Private methods
        # endregion
        #region Public methods

        public string NotesPwd
        {
            get
            {
                return strConfigureNotesPwd;
            }
            set
            {
                strConfigureNotesPwd = value;
            }
        }
        public string EmailId
        {
            get
            {
                return strConfigureEmailId;
            }
            set
            {
                strConfigureEmailId = value;
            }
        }
        /// <summary>
        /// Holds whatever decimal the config gave, e.g. "8" yields 8, and the setter stores any
        /// value unchanged.
        /// </summary>
        public decimal ThreadCount
        {
            get
            {
                return dConfigureThreadCnt;
            }
            set
            {
                dConfigureThreadCnt = value;
            }
        }
        public bool IsUnicode
        {
            get
            {
                return bConfigureUnicodeType;
            }
            set
            {
                bConfigureUnicodeType = value;
            }

        }
        public string ContactCNValue
        {
            get
            {
                return strConfigureCNValue;
            }
            set
            {
                strConfigureCNValue = value;
            }
        }
        #endregion
    }
}
