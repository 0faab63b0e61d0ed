using System.Collections.Specialized;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   ExportThreadData
    /// 
    /// Description	:   This class holds the data passed to an export thread.        
    ///                
    ///
    public class ExportThreadData
    {
        #region User defined variables
        public System.Collections.Specialized.ListDictionary NSFList;
        public ExportFilterOptions FiltterOptions;
        #endregion
        #region Contructor
        
        /// <summary>
        /// Both fields start null; the creator must set NSFList and FiltterOptions before the
        /// object reaches an export thread.
        /// </summary>
        public ExportThreadData()
        {
            //
            //  Constructor
            //

        }
        #endregion
    }
}
