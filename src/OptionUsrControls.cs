using System;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    public class OptionUsrControls : UserControl
    {
        public OptionUsrControls(MainForm p_objMainForm, bool p_bIsDemo, string p_strMode)
        {
        }
    }
}
