using System;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    public class DashboardCntrl : UserControl
    {
        public DashboardCntrl()
        {
        }
    }
}
