using System;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    public class ConnectingToDomino : Form
    {
        public ConnectingToDomino()
        {
        }
    }
}
