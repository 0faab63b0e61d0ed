using System;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    public class ExchangeDtlsForm : Form
    {
        public bool m_bIsSuccessfull;
        public string m_strServerName, m_strDomainName, m_strMailStoreName, m_strHomeMDBPath, m_strHomeMTAPath, m_strExchHomeServerName, m_strUserName, m_strPwd, m_strOUPath;
        public ExchangeDtlsForm()
        {
        }
    }
}
