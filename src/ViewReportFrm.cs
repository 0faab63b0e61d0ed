using System;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    public class ViewReportFrm : Form
    {
        public ViewReportFrm()
        {
        }
    }
}
