using System;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    public class FrmLog : Form
    {
        public FrmLog()
        {
        }
    }
}
