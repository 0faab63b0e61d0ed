using System;
using log4net;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   BulkNSFManager
    /// 
    /// Description	:   This class hands each selected NSF file to the converter.
    ///
    public class BulkNSFManager
    {
        #region User defined variables
        public Domino.NotesSession _lotesNotesSession = null;
        #endregion

        #region Public methods
        /// <summary>
        /// Converts one NSF file into a PST file in p_strExportDir, through the Notes session
        /// FilterUsrCntrl opened; the status row named after the file shows the progress.
        /// </summary>
        public void ConvertToPST(string p_strNsfPath, string p_strNsfPwd, string p_strExportDir, ExportFilterOptions p_objFilterOptions, StatusReport p_objStatusReport,
                                 string p_strNotesVer, bool p_bIsUnicode, OptionsUsrCntrlDetails p_objOptionUsrCntrlDtls)
        {
            NsfToPstConversion.m_objLogFile = LogManager.GetLogger("NsfToPstConversion class");
            new NsfToPstConversion(p_objFilterOptions).convertNsfToPst(_lotesNotesSession, p_strNsfPath, p_strExportDir, p_objStatusReport, p_bIsUnicode, p_objOptionUsrCntrlDtls);
        }

        public void convertToExchangeServer(string p_strNsfPath, string p_strNsfPwd, ExportFilterOptions p_objFilterOptions, StatusReport p_objStatusReport, string p_strDomainName,
                                            string p_strServerName, string p_strMailboxName, string p_strNotesVer, string p_strExchUser, string p_strExchPwd, string p_strOUPath)
        {
            throw new NotImplementedException();
        }

        public void createUserInExchangeServer(ExchangeInfoClass p_objExchInfo, string p_strAccountName)
        {
            throw new NotImplementedException();
        }
        #endregion
    }

    /// !
    /// Class		:   BulkNSFClass
    /// 
    /// Description	:   The type of the converter's unused m_objNSFClass field.
    ///
    public class BulkNSFClass
    {
    }
}
