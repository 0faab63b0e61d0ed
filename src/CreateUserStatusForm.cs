using System;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    public class CreateUserStatusForm : Form
    {
        public DataGridView dgviewCreateUser = new DataGridView();
        public CreateUserStatusForm()
        {
        }
    }
}
