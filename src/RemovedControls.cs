/*
 * A user control with a designer-built two-column table whose left panel, pnlMainBody, is public.
 */
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    public partial class RemovedControls : System.Windows.Forms.UserControl
    {
        public RemovedControls()
        {
            InitializeComponent();
        }
    }
}
