using System;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    public class ConfigureForm : Form
    {
        public ConfigureForm(ConfigureDetails p_objConfigureDtls)
        {
        }
    }
}
