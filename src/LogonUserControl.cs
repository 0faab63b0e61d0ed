using System;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    public class LogonUserControl : UserControl
    {
        public LogonUserControl(MainForm p_objMainForm, string p_strMode, bool p_bIsDemo)
        {
        }
    }
}
