/*
 * Holds export choices as public fields with no logic of its own. The empty constructor leaves
 * every bool false, every DateTime at DateTime.MinValue and ExcludeFolders null, so a caller must
 * set each field it relies on.
 */
using System;


namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   ExportFilterOptions
    /// 
    /// Description	:   This class holds the export filter details.        
    ///                
    ///
    public class ExportFilterOptions
    {
        #region User defined variables
        //export filter options
        public bool MailSelected;
        public bool ContactSelected;
        public bool CalendarSelected;
        public bool ToDoSelected;
        public bool JournalSelected;
        public bool Email_DeletedItems;
        public bool Email_SentItems;
        /// <summary>
        /// An unset bound stays DateTime.MinValue, the earliest date the type can hold.
        /// </summary>
        public DateTime Email_ReceivedOn_From;
        public DateTime Email_ReceivedOn_To;
        public DateTime Calendar_CreatedOn_From;
        public DateTime Calendar_CreatedOn_To;
        public DateTime ToDo_CreatedOn_From;
        public DateTime ToDo_CreatedOn_To;
        public bool EmailDateFilter;
        public bool CalendarDateFilter;
        public bool ToDoDateFilter;
        public bool ExcludeFoldersSelected;
        /// <summary>
        /// Null until assigned; the text is stored as given and not split or checked here.
        /// </summary>
        public string ExcludeFolders;
        public bool ExportSentItemsOnly;
        public bool AllowDocLinks;
        public bool DisableLineWrapper;
        #endregion
        #region Contructor
        public ExportFilterOptions()
		{
		}
        #endregion
    }
}
