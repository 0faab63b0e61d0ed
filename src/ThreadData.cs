namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   ThreadData
    /// 
    /// Description	:   This class holds the data passed to an NSF export worker.
    ///
    public class ThreadData
    {
        #region User defined variables
        public string NSFPath;
        /// <summary>
        /// The path the file has in Migration.xml and in the pending list. It differs from NSFPath
        /// when NSFPath is the local copy that Remove Encryption works on.
        /// </summary>
        public string SourceNSFPath;
        public string MailboxName;
        public string NSFPassword;
        public string DestFileType;
        public int ThreadIndex;
        #endregion
    }

    /// !
    /// Class		:   PSTThreadData
    /// 
    /// Description	:   This class holds the Domino mailbox passed to a Domino to PST worker.
    ///
    public class PSTThreadData
    {
        #region User defined variables
        public string strMailboxName;
        public int ThreadIndex;
        #endregion

        #region Contructor
        public PSTThreadData(string p_strMailFileName)
        {
            strMailboxName = p_strMailFileName;
        }
        #endregion
    }

    /// !
    /// Class		:   ExchangeThreadData
    /// 
    /// Description	:   This class holds the Domino mailbox passed to a Domino to Exchange worker.
    ///
    public class ExchangeThreadData
    {
        #region User defined variables
        public string strMailboxName;
        public int ThreadIndex;
        #endregion

        #region Contructor
        public ExchangeThreadData(string p_strMailFileName)
        {
            strMailboxName = p_strMailFileName;
        }
        #endregion
    }
}
