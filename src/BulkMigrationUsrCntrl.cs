using System;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    public class BulkMigrationUsrCntrl : UserControl
    {
        public BulkMigrationUsrCntrl(MainForm p_objMainForm, string p_strMode)
        {
        }
    }
}
