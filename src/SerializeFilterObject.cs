using System;
using System.Runtime.Serialization;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   SerializeFilterObject
    /// 
    /// Description	:   This class holds the filter choices saved in FilterData.lnf, so an
    ///                 interrupted migration resumes with the same choices.
    ///
    [Serializable]
    public class SerializeFilterObject
    {
        #region User defined variables
        public bool b_isDemoVer;
        public bool b_ToDoSelected;
        public bool b_MailSelected;
        public bool b_CalendarSelected;
        public bool b_ContactSelected;
        public bool b_JournalSelected;
        public bool b_Email_DeletedItems;
        public bool b_Email_SentItems;
        public bool b_EmailDateFilter;
        public bool b_CalendarDateFilter;
        public bool b_ToDoDateFilter;
        public bool b_ExcludeFolders;
        public bool b_RemoveEncryption;
        public DateTime dt_Email_ReceivedOn_From;
        public DateTime dt_Email_ReceivedOn_To;
        public DateTime dt_Calendar_CreatedOn_From;
        public DateTime dt_Calendar_CreatedOn_To;
        public DateTime dt_ToDo_CreatedOn_From;
        public DateTime dt_ToDo_CreatedOn_To;
        public string str_ExcludeFolders;
        public string strMigrationOptionSel;
        public string strDominoServerName;
        /// <summary>
        /// Only read: a file written before the password was protected has it here in clear.
        /// </summary>
        public string strDominoPassword;
        /// <summary>
        /// The Domino password, protected for the current user (DPAPI) and base64 encoded.
        /// </summary>
        [OptionalField]
        public string strProtectedDominoPassword;
        public string strDestinationPath;
        public int i_FileCounter;
        #endregion
    }
}
