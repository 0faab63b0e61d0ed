namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   OptionsUsrCntrlDetails
    /// 
    /// Description	:   This class holds the job details entered on the option screen; they
    ///                 are written into the migration report rows.
    ///
    public class OptionsUsrCntrlDetails
    {
        #region User defined variables
        public string m_strJobName;
        public string m_strDescription;
        public string m_strMigratedBy;
        public string m_strEmailId;
        #endregion
    }
}
