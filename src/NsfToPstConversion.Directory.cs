using System;
using System.DirectoryServices;

namespace QUARENOR.MailMigration
{
    partial class NsfToPstConversion
    {
        #region Search User In Domain
        /// <summary>
        /// Finds the mailbox user by its sAMAccountName under the OU of the domain (LDAP://domain/OU
        /// path, with the administrator's user name and password) and gives its legacyExchangeDN.
        /// </summary>
        /// <returns>true when the user was found; false, with a null DN, when not or on an error</returns>
        private bool searchUserDomainQuery(string p_strOUPath, string p_strUserName, out string p_strLegacyExchangeDN)
        {
            p_strLegacyExchangeDN = null;
            try
            {
                DirectoryEntry objOUEntry = new DirectoryEntry("LDAP://" + m_strDomainName + "/" + p_strOUPath, m_strExchUserName, m_strExchPassword);
                DirectorySearcher objSearcher = new DirectorySearcher(objOUEntry);
                objSearcher.Filter = "(&(objectClass=user)(sAMAccountName=" + p_strUserName + "))";
                objSearcher.PropertiesToLoad.Add("legacyExchangeDN");
                SearchResult objResult = objSearcher.FindOne();
                objOUEntry.Close();
                if (objResult == null)
                    return false;
                p_strLegacyExchangeDN = objResult.Properties["legacyExchangeDN"][0].ToString();
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> searchUserDomainQuery() : " + ex.Message);
                return false;
            }
        }
        #endregion
    }
}
