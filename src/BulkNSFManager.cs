using System;
using System.DirectoryServices;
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
        public static ILog m_objLogFile = LogManager.GetLogger("BulkNSFManager class");
        #endregion

        #region Public methods
        /// <summary>
        /// Converts one NSF file into a PST file in p_strExportDir, through the Notes session
        /// FilterUsrCntrl opened; the status row named after the file shows the progress.
        /// </summary>
        public void ConvertToPST(string p_strNsfPath, string p_strNsfPwd, string p_strExportDir, ExportFilterOptions p_objFilterOptions, StatusReport p_objStatusReport,
                                 string p_strNotesVer, bool p_bIsUnicode, OptionsUsrCntrlDetails p_objOptionUsrCntrlDtls)
        {
            new NsfToPstConversion(p_objFilterOptions).convertNsfToPst(_lotesNotesSession, p_strNsfPath, p_strExportDir, p_objStatusReport, p_bIsUnicode, p_objOptionUsrCntrlDtls);
        }

        /// <summary>
        /// Imports one NSF file into the Exchange mailbox p_strMailboxName; the status row named
        /// after the mailbox shows the progress.
        /// </summary>
        public void convertToExchangeServer(string p_strNsfPath, string p_strNsfPwd, ExportFilterOptions p_objFilterOptions, StatusReport p_objStatusReport, string p_strDomainName,
                                            string p_strServerName, string p_strMailboxName, string p_strNotesVer, string p_strExchUser, string p_strExchPwd, string p_strOUPath)
        {
            new NsfToPstConversion(p_objFilterOptions).convertNsfToExchange(_lotesNotesSession, p_strNsfPath, p_strServerName, p_strDomainName, p_strMailboxName, p_objStatusReport,
                                                                            p_strExchUser, p_strExchPwd, p_strOUPath);
        }

        public void createUserInExchangeServer(ExchangeInfoClass p_objExchInfo, string p_strAccountName)
        {
            try
            {
                DirectoryEntry objOUEntry = new DirectoryEntry("LDAP://" + p_objExchInfo.m_strDomainName + "/" + p_objExchInfo.m_strUserOUPath,
                                                               p_objExchInfo.m_strUserName, p_objExchInfo.m_strPassword);
                // The DC= parts of the OU path give the domain's DNS name for the logon name and mail.
                string strDnsDomain = "";
                foreach (string strPart in p_objExchInfo.m_strUserOUPath.Split(','))
                    if (strPart.Trim().StartsWith("DC=", StringComparison.OrdinalIgnoreCase))
                        strDnsDomain += (strDnsDomain == "" ? "" : ".") + strPart.Trim().Substring(3);
                // The home server's name is "/o=Org/ou=Group/cn=Configuration/cn=Servers/cn=Server": the
                // mailbox's legacyExchangeDN is "/o=Org/ou=Group/cn=Recipients/cn=<account>".
                string strLegacyExchangeDN = p_objExchInfo.m_strExchHomeServerName;
                int iPos = strLegacyExchangeDN.IndexOf("/cn=Configuration", StringComparison.OrdinalIgnoreCase);
                if (iPos >= 0)
                    strLegacyExchangeDN = strLegacyExchangeDN.Substring(0, iPos);
                DirectoryEntry objUser = objOUEntry.Children.Add("CN=" + p_strAccountName, "user");
                // Set explicitly: Mono's Children.Add does not give the new entry its class.
                objUser.Properties["objectClass"].Value = "user";
                objUser.Properties["sn"].Value = p_strAccountName;
                objUser.Properties["displayName"].Value = p_strAccountName;
                objUser.Properties["sAMAccountName"].Value = p_strAccountName;
                objUser.Properties["userPrincipalName"].Value = p_strAccountName + "@" + strDnsDomain;
                objUser.Properties["mail"].Value = p_strAccountName + "@" + strDnsDomain;
                objUser.Properties["mailNickname"].Value = p_strAccountName;
                objUser.Properties["legacyExchangeDN"].Value = strLegacyExchangeDN + "/cn=Recipients/cn=" + p_strAccountName;
                objUser.Properties["homeMDB"].Value = p_objExchInfo.m_strHomeMDBPath;
                objUser.Properties["homeMTA"].Value = p_objExchInfo.m_strHomeMTAPath;
                objUser.Properties["msExchHomeServerName"].Value = p_objExchInfo.m_strExchHomeServerName;
                objUser.CommitChanges();
                // The user has been created even when Mono's LDAP client throws while it closes.
                try { objOUEntry.Close(); } catch (NullReferenceException) { }
            }
            catch (Exception ex)
            {
                // An account that already exists ends up here too; the run goes on with it.
                m_objLogFile.Error("BulkNSFManager class -> createUserInExchangeServer() : " + ex.Message);
            }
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
