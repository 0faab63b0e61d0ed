/*
 * Shows the rows from DashboardCntrl.readReportXml in a read-only grid, or a centred message when
 * there are none. The table is read once, in the constructor.
 */
using System;
using System.Data;
using System.Windows.Forms;
using log4net;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   ViewReportFrm
    /// 
    /// Description	:   Shows the migration report (MigrationReport.xml) in a grid.
    ///
    public class ViewReportFrm : Form
    {
        #region Public Declaration
        public static ILog m_objLogFile = LogManager.GetLogger("ViewReportFrm class");
        public DataGridView grdvwReport;
        public Label lblNoReport;
        #endregion

        #region Contructor
        public ViewReportFrm()
        {
            // Must come first, because the grid and the label used below are created here.
            InitializeComponent();
            try
            {
                DataTable objReportTable = DashboardCntrl.readReportXml();
                // With no report rows the message is shown instead of an empty grid.
                grdvwReport.DataSource = objReportTable;
                // Both controls are docked Fill, so only one is shown at a time. If reading fails,
                // the error is logged and the form still opens.
                grdvwReport.Visible = objReportTable.Rows.Count > 0;
                lblNoReport.Visible = objReportTable.Rows.Count == 0;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ViewReportFrm class : ViewReportFrm() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.grdvwReport = new System.Windows.Forms.DataGridView();
            this.lblNoReport = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // grdvwReport
            // 
            this.grdvwReport.AllowUserToAddRows = false;
            this.grdvwReport.AllowUserToDeleteRows = false;
            this.grdvwReport.BackgroundColor = System.Drawing.Color.White;
            this.grdvwReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdvwReport.Name = "grdvwReport";
            this.grdvwReport.ReadOnly = true;
            this.grdvwReport.RowHeadersVisible = false;
            // 
            // lblNoReport
            // 
            this.lblNoReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoReport.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoReport.Name = "lblNoReport";
            this.lblNoReport.Text = "No migration report yet: the report is written when a migration finishes.";
            this.lblNoReport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ViewReportFrm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 400);
            this.Controls.Add(this.grdvwReport);
            this.Controls.Add(this.lblNoReport);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "ViewReportFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "View Report";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
