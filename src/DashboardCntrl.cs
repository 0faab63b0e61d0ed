/*
 * Builds the start screen's labels and a per-day grid, then fills them once, in the constructor,
 * from two XML files in the start-up folder. readXml reads a file into a table whose columns are
 * declared beforehand, and a missing file gives an empty table. readReportXml is public and static
 * so other code can read the report with the same columns. loadDashboard counts files by status,
 * adds up item counts and sizes, and binds the per-day table to the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using log4net;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   DashboardCntrl
    /// 
    /// Description	:   The start screen: sums up the files and items migrated so far
    ///                 (MigrationReport.xml) and the files migrated per day (RetainDates.xml).
    ///
    public class DashboardCntrl : UserControl
    {
        #region Public Declaration
        public static ILog m_objLogFile = LogManager.GetLogger("DashboardCntrl class");
        /// <summary>
        /// Value labels, each created by addRow with the text "0" and replaced by loadDashboard.
        /// </summary>
        public Label lblFileCount, lblDoneCount, lblErrorCount, lblMailCount, lblContactCount, lblCalendarCount, lblTaskCount, lblJournalCount, lblTotalSize;
        public DataGridView grdvwFilesPerDay;
        #endregion

        #region Contructor
        public DashboardCntrl()
        {
            InitializeComponent();
            loadDashboard();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The report table with StatusReport.createReportTable's columns, filled from
        /// MigrationReport.xml the way StatusReport reads it back; empty when there is no report.
        /// </summary>
        public static DataTable readReportXml()
        {
            // The table name and column names must match the element names in MigrationReport.xml,
            // or ReadXml leaves these columns empty.
            DataTable objReportTable = new DataTable("MigrationReport");
            objReportTable.Columns.Add("NSF Path", typeof(System.String));
            foreach (string strColumn in new string[] { "Mails", "Contacts", "Calendar", "Tasks", "Journal" })
                objReportTable.Columns.Add(strColumn, typeof(System.String));
            objReportTable.Columns.Add("Size_in_MB", typeof(System.Single));
            objReportTable.Columns.Add("Duration", typeof(System.Int64));
            foreach (string strColumn in new string[] { "Status", "JobName", "Description", "MigratedBy", "EmailAddress" })
                objReportTable.Columns.Add(strColumn, typeof(System.String));
            objReportTable.Columns.Add("Date", typeof(System.DateTime));
            return readXml(objReportTable, "MigrationReport.xml");
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Adds the table to a DataSet and reads the XML file of the start-up folder into it, when
        /// the file exists.
        /// </summary>
        private static DataTable readXml(DataTable p_objTable, string p_strFileName)
        {
            try
            {
                string strXMLPath = System.IO.Path.Combine(Application.StartupPath, p_strFileName);
                if (System.IO.File.Exists(strXMLPath))
                {
                    DataSet objDataSet = new DataSet();
                    // Adding the table to the DataSet lets ReadXml fill it by name; the typed
                    // columns turn the text into numbers and dates.
                    objDataSet.Tables.Add(p_objTable);
                    objDataSet.ReadXml(strXMLPath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("DashboardCntrl class : readXml() : " + ex.Message);
            }
            // Returned even after an error, empty or filled only as far as reading got.
            return p_objTable;
        }

        /// <summary>
        /// Counts the report's files by status, sums the item counts that are numbers ("Error"
        /// is not) and the sizes, and shows the per-day table.
        /// </summary>
        private void loadDashboard()
        {
            try
            {
                int iDone = 0, iError = 0, iCount;
                int[] arrItemCounts = new int[5];
                float fTotalSize = 0;
                string[] arrItemColumns = { "Mails", "Contacts", "Calendar", "Tasks", "Journal" };
                DataTable objReportTable = readReportXml();
                foreach (DataRow drReport in objReportTable.Rows)
                {
                    // Rows with any other status count only in the total number of files.
                    if (drReport["Status"].ToString() == "Done")
                        iDone++;
                    else if (drReport["Status"].ToString() == "Error")
                        iError++;
                    for (int i = 0; i < arrItemColumns.Length; i++)
                        if (int.TryParse(drReport[arrItemColumns[i]].ToString(), out iCount))
                            arrItemCounts[i] += iCount;
                    // Rows with no size are skipped; the cast works because the column is typed
                    // Single.
                    if (drReport["Size_in_MB"] != DBNull.Value)
                        fTotalSize += (float)drReport["Size_in_MB"];
                }
                lblFileCount.Text = objReportTable.Rows.Count.ToString();
                lblDoneCount.Text = iDone.ToString();
                lblErrorCount.Text = iError.ToString();
                Label[] arrItemLabels = { lblMailCount, lblContactCount, lblCalendarCount, lblTaskCount, lblJournalCount };
                for (int i = 0; i < arrItemLabels.Length; i++)
                    arrItemLabels[i].Text = arrItemCounts[i].ToString();
                // "0.##" keeps at most two decimals: 12.5 shows "12.5", 3 shows "3" and 0.456
                // shows "0.46".
                lblTotalSize.Text = fTotalSize.ToString("0.##");

                DataTable objRetainDateTable = new DataTable("RetainDates");
                objRetainDateTable.Columns.Add("Date", typeof(System.DateTime));
                objRetainDateTable.Columns.Add("FileCount", typeof(System.Int32));
                // The grid is bound to the table, so its columns come from Date and FileCount.
                grdvwFilesPerDay.DataSource = readXml(objRetainDateTable, "RetainDates.xml");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("DashboardCntrl class : loadDashboard() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// A bold label at the given left and row.
        /// </summary>
        private Label addLabel(string p_strText, int p_iLeft, int p_iRow)
        {
            Label lblNew = new Label();
            lblNew.AutoSize = true;
            lblNew.BackColor = System.Drawing.Color.Transparent;
            lblNew.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Rows are 24 pixels apart from y 55; row −1 puts the title at y 31.
            lblNew.Location = new System.Drawing.Point(p_iLeft, 55 + p_iRow * 24);
            lblNew.Text = p_strText;
            this.Controls.Add(lblNew);
            return lblNew;
        }

        /// <summary>
        /// A caption at the left of the row and its value label ("0") beside it.
        /// </summary>
        private Label addRow(string p_strCaption, int p_iRow)
        {
            addLabel(p_strCaption, 30, p_iRow);
            // The value sits at x 250, beside its caption at x 30.
            Label lblValue = addLabel("0", 250, p_iRow);
            lblValue.ForeColor = System.Drawing.Color.MidnightBlue;
            return lblValue;
        }

        /// <summary>
        /// The per-day grid goes below the caption of row 9, at y 55 + 10 × 24 = 295.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            addLabel("Dashboard", 30, -1).ForeColor = System.Drawing.Color.MidnightBlue;
            lblFileCount = addRow("Files migrated :", 0);
            lblDoneCount = addRow("Completed :", 1);
            lblErrorCount = addRow("Failed :", 2);
            lblMailCount = addRow("Mails :", 3);
            lblContactCount = addRow("Contacts :", 4);
            lblCalendarCount = addRow("Calendar entries :", 5);
            lblTaskCount = addRow("Tasks :", 6);
            lblJournalCount = addRow("Journal entries :", 7);
            lblTotalSize = addRow("Total size (MB) :", 8);
            addLabel("Files migrated per day :", 30, 9);
            // 
            // grdvwFilesPerDay
            // 
            this.grdvwFilesPerDay = new System.Windows.Forms.DataGridView();
            this.grdvwFilesPerDay.AllowUserToAddRows = false;
            this.grdvwFilesPerDay.AllowUserToDeleteRows = false;
            this.grdvwFilesPerDay.BackgroundColor = System.Drawing.Color.White;
            // "d" shows the Date column as a short date and FileCount as plain digits.
            this.grdvwFilesPerDay.DefaultCellStyle.Format = "d";
            this.grdvwFilesPerDay.Location = new System.Drawing.Point(30, 55 + 10 * 24);
            this.grdvwFilesPerDay.Name = "grdvwFilesPerDay";
            this.grdvwFilesPerDay.ReadOnly = true;
            this.grdvwFilesPerDay.RowHeadersVisible = false;
            this.grdvwFilesPerDay.Size = new System.Drawing.Size(320, 150);
            this.Controls.Add(this.grdvwFilesPerDay);
            // 
            // DashboardCntrl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DashboardCntrl";
            this.Size = new System.Drawing.Size(600, 480);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
