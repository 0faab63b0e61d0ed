/*
 * Builds a small fixed dialog with a "Please wait" label and a marquee bar, which moves without
 * showing a percentage; it has no buttons of its own.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    /// <summary>
    /// A wait window shown, without blocking, while the program connects to Domino or prepares
    /// NSF files; the caller sets its title and closes it.
    /// </summary>
    public class ConnectingToDomino : Form
    {
        #region Constructor
        public ConnectingToDomino()
        {
            InitializeComponent();
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            Label lblWait = new Label();
            ProgressBar prgBarWait = new ProgressBar();
            lblWait.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            lblWait.ForeColor = Color.MidnightBlue;
            lblWait.Location = new Point(12, 15);
            lblWait.Size = new Size(300, 18);
            lblWait.Text = "Please wait ...";
            prgBarWait.Location = new Point(12, 40);
            prgBarWait.Size = new Size(300, 18);
            prgBarWait.Style = ProgressBarStyle.Marquee;
            BackColor = Color.White;
            ClientSize = new Size(324, 72);
            Controls.Add(lblWait);
            Controls.Add(prgBarWait);
            Font = new Font("Verdana", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Connecting to Domino";
        }
        #endregion
    }
}
