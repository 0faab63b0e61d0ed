/*
 * Shows migration progress in three grid tabs (pending, processing, completed) and keeps three XML
 * files in the executable's folder up to date. On load it builds a cumulative report table and
 * fills it from MigrationReport.xml. It also builds an empty table for the current run and a
 * per-day file-count table filled from RetainDates.xml. The grids, labels, progress bar and
 * current-run table are public, and no method here adds rows to them. OK flags the main form as
 * completed, adds the current run's row count to today's entry and writes all three files; Cancel
 * asks first and closes both forms without writing anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    /// <summary>
    /// The data tables exist only after the Load event has run. If OK is handled before that, the
    /// tables are null, and each write fails into its own catch and is logged.
    /// </summary>
    public class StatusReport : System.Windows.Forms.Form
	{
		/// <summary>
		/// Main form that opened this one. Its completed or cancel flag is set here, and it is
		/// re-enabled and closed when either button dismisses this form.
		/// </summary>
		private MainForm m_objMainForm;

		// Overview table object.
		public System.Data.DataTable m_objReportDataTable;

		/// <summary>
		/// Rows for the current run only. It is created empty on every load and not read from disk
		/// here, so CurrMigrationReport.xml holds only the last run. Its row count is what OK adds
		/// to today's entry in the per-day table.
		/// </summary>
		public System.Data.DataTable m_objCurrReportTable;

		/// <summary>
		/// One row per calendar day with the number of files migrated that day, loaded from and
		/// written back to RetainDates.xml. Dates added here are set to midnight, so entries for
		/// the same day compare equal.
		/// </summary>
		private System.Data.DataTable m_objRetainDateTable;
		

		// Data-set to hold data-tables.
		private System.Data.DataSet m_objDataSet;

		public int m_iTotalNsfFileCount;

		/// <summary>
		/// Shared log for every handler in this class. Each catch block writes the message and
		/// stack trace here and shows nothing to the user, so load and save failures appear only in
		/// this log.
		/// </summary>
		public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("StatusReport class");
		private System.ComponentModel.IContainer components = null;

		public System.Windows.Forms.StatusStrip statusStripForImportMailboxes;
		public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		public System.Windows.Forms.Button btnOk;

		private System.Windows.Forms.Panel pnlAction;
		public System.Windows.Forms.ProgressBar prgBarFinalStatus;
		public System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.Button btnExport;

		private System.Windows.Forms.FolderBrowserDialog folderBrowserForSaveCSV;
		private System.Windows.Forms.SaveFileDialog saveReportFileDialog;
		public System.Windows.Forms.DataGridView dataGridView1;
        private TabPage tbPageProcessingNSF;
        private TabPage tbPageCompleted;
        /// <summary>
        /// Processing tab grid: a text name column followed by five image columns, one per item
        /// type.
        /// </summary>
        public DataGridView grdvwCurrent;
        private DataGridViewTextBoxColumn colMailboxName;
        private DataGridViewImageColumn colMails;
        private DataGridViewImageColumn colContacts;
        private DataGridViewImageColumn colCalender;
        private DataGridViewImageColumn colTasks;
        private DataGridViewImageColumn colJournal;
        /// <summary>
        /// Completed tab grid with eight text columns. It is the only source for the CSV export,
        /// which reads the cells as shown rather than the report tables.
        /// </summary>
        public DataGridView grdvwComplete;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewImageColumn1;
        private DataGridViewTextBoxColumn dataGridViewImageColumn2;
        private DataGridViewTextBoxColumn dataGridViewImageColumn3;
        private DataGridViewTextBoxColumn dataGridViewImageColumn5;
        private DataGridViewTextBoxColumn colJournals;
        private DataGridViewTextBoxColumn colSize;
        private DataGridViewTextBoxColumn colTime;
        public DataGridView grdvwPending;
        public TabControl tbCntrlStatusReport;
        public TabPage tbPagePendingNSF;
        private Label lblFilesMigrated;
        /// <summary>
        /// Starts as "( 0/0 )"; no method here changes it.
        /// </summary>
        public Label lblFileCount;

        

        //******************************************************************************************
        // <summary>
        //  StatusReport class constructor.
        // </summary>
        // <param name="p_objMainForm">Pass MainForm object.</param>
        //******************************************************************************************
        public StatusReport(MainForm p_objMainForm)
		{
            // Builds the controls, then stores the main form. The data tables are created later,
            // on Load, not here.
            InitializeComponent();
            m_objMainForm = p_objMainForm;
		}

		//******************************************************************************************
		// <summary>
		//  Function to load form.
		// </summary>
		// <param name="sender">object of form.</param>
		// <param name="e">Event which raied this event.</param>
		//******************************************************************************************
		private void StatusReport_Load(object sender, System.EventArgs e)
		{
			try
			{
                // Lets pending window messages run so the form can paint before the table setup;
                // the same call is repeated between the steps below.
                Application.DoEvents();
				this.Text = MessageClass.strAppTitle;//Set Form title.
				btnOk.Enabled = false; // Disable OK button.
				btnExport.Visible = false; // Hide export button;
				btnCancel.Visible = true; // Enable Cancel button.
				// Empties the Processing and Completed grids, so any rows added before the form
				// was first shown are dropped.
				this.grdvwCurrent.Rows.Clear();
                this.grdvwComplete.Rows.Clear();
                
				toolStripStatusLabel1.Text = "Importing Domino Server NSF file(s) ....";

				// Each table must be created before its loader runs, because the loader adds that
				// table to a new DataSet and ReadXml fills it through that schema. If the file is
				// missing, the table simply stays empty.
				createReportTable();
				uploadOverviewXMLData();
                Application.DoEvents();

                // The current-run table has no loader, so it always starts empty.
                createCurrReportTable();

                Application.DoEvents();

                // The per-day table is loaded last. Its loader replaces m_objDataSet, which from
                // then on holds only this table.
                createRetainDateTable();
                uploadRetainDateXml();

                Application.DoEvents();

                
			}
			catch(Exception ex)
			{
				// Each step above catches its own errors, so this catch only sees failures in the
				// form setup lines. A failed step does not stop the later ones.
				m_objLogFile.Error("StatusReport class : StatusReport_Load() : " + ex.Message);
				m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
			}
		}

		//******************************************************************************************
		// <summary>
		//  Function to Create report table.
		// </summary>
		//******************************************************************************************
		private void createReportTable()
		{
			// The column order and types set both the XML layout and the schema ReadXml fills.
			// Size_in_MB is a float, Duration a long and Date a DateTime, so values in the file
			// must parse as those types.
			try
			{
				// Create Data-table for Report.
				this.m_objReportDataTable = new DataTable("MigrationReport");

				// Add columns into Data-table.
				this.m_objReportDataTable.Columns.Add("NSF Path", typeof(System.String));
				this.m_objReportDataTable.Columns.Add("Mails", typeof(System.String));
				this.m_objReportDataTable.Columns.Add("Contacts", typeof(System.String));
				this.m_objReportDataTable.Columns.Add("Calendar", typeof(System.String));
				this.m_objReportDataTable.Columns.Add("Tasks", typeof(System.String));
				this.m_objReportDataTable.Columns.Add("Journal",typeof(System.String));
				this.m_objReportDataTable.Columns.Add("Size_in_MB", typeof(System.Single));
				this.m_objReportDataTable.Columns.Add("Duration", typeof(System.Int64));
				this.m_objReportDataTable.Columns.Add("Status", typeof(System.String));
				this.m_objReportDataTable.Columns.Add("JobName", typeof(System.String));
				this.m_objReportDataTable.Columns.Add("Description", typeof(System.String));
                this.m_objReportDataTable.Columns.Add("MigratedBy", typeof(System.String));
                this.m_objReportDataTable.Columns.Add("EmailAddress", typeof(System.String));
                this.m_objReportDataTable.Columns.Add("Date", typeof(System.DateTime));
				
			}
			catch(Exception ex)
			{
				m_objLogFile.Error("StatusReport class : createReportTable() : " + ex.Message);
				m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
			}
		}

        /// <summary>
        /// Same fourteen columns as the cumulative report table under a different table name, so
        /// the two files share one layout apart from the row element name.
        /// </summary>
        private void createCurrReportTable()
        {
            try
            {
                // Create Data-table for Report.
                this.m_objCurrReportTable = new DataTable("CurrMigrationReport");

                // Add columns into Data-table.
                this.m_objCurrReportTable.Columns.Add("NSF Path", typeof(System.String));
                this.m_objCurrReportTable.Columns.Add("Mails", typeof(System.String));
                this.m_objCurrReportTable.Columns.Add("Contacts", typeof(System.String));
                this.m_objCurrReportTable.Columns.Add("Calendar", typeof(System.String));
                this.m_objCurrReportTable.Columns.Add("Tasks", typeof(System.String));
                this.m_objCurrReportTable.Columns.Add("Journal", typeof(System.String));
                this.m_objCurrReportTable.Columns.Add("Size_in_MB", typeof(System.Single));
                this.m_objCurrReportTable.Columns.Add("Duration", typeof(System.Int64));
                this.m_objCurrReportTable.Columns.Add("Status", typeof(System.String));
                this.m_objCurrReportTable.Columns.Add("JobName", typeof(System.String));
                this.m_objCurrReportTable.Columns.Add("Description", typeof(System.String));
                this.m_objCurrReportTable.Columns.Add("MigratedBy", typeof(System.String));
                this.m_objCurrReportTable.Columns.Add("EmailAddress", typeof(System.String));
                this.m_objCurrReportTable.Columns.Add("Date", typeof(System.DateTime));
                

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("StatusReport class : createCurrReportTable() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Only two columns: the day and how many files were migrated on it. updateRetainDataTable
        /// either updates the first row dated today or adds one.
        /// </summary>
        private void createRetainDateTable()
        {
            try
            {
                // Create Data-table for Report.
                this.m_objRetainDateTable = new DataTable("RetainDates");

                // Add columns into Data-table.
                this.m_objRetainDateTable.Columns.Add("Date", typeof(System.DateTime));
                this.m_objRetainDateTable.Columns.Add("FileCount", typeof(System.Int32));
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("StatusReport class : createRetainDateTable() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

		//******************************************************************************************
		// <summary>
		//  Function to Upload data from XML file.
		// </summary>
		//******************************************************************************************
		private void uploadOverviewXMLData()
		{
			try
			{
				// Same path that exportDataToReportXml overwrites on OK, so the cumulative report
				// carries over from one run to the next.
				string strReportXMLPath = System.IO.Path.Combine(Application.StartupPath, "MigrationReport.xml");
				// If XML file exists?
				if (System.IO.File.Exists(strReportXMLPath))
				{
					// Createing object of Data-setl
					m_objDataSet = new DataSet();

					// Add Report table to dataset.
					m_objDataSet.Tables.Add(m_objReportDataTable);

					// Read data from XML file.
					m_objDataSet.ReadXml(strReportXMLPath);
				}
			}
			catch(Exception ex)
			{
				m_objLogFile.Error("StatusReport class : uploadOverviewXMLData() : " + ex.Message);
				m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
			}
		}

		//******************************************************************************************
		// <summary>
		//  Function to Call when OK button click.
		// </summary>
		// <param name="sender">object of button</param>
		// <param name="e">Event which raied this event.</param>
        //******************************************************************************************
        private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
                // Set first. Each write below catches its own errors, so the flag is set and the
                // main form is closed even when a file cannot be written.
                this.m_objMainForm.m_bIsCompleted = true;
                // Closing this form does not end the handler. The tables are plain fields and are
                // still written by the calls below.
                Close();

				// write data from DataSet to XML for Report.
				exportDataToReportXml();

                // write data from DataSet to XML for CurrReport.
                exportDataToCurrtReportXml();

                // Order matters: today's count must be updated before the per-day table is
                // written, or the file would not include this run's files.
                updateRetainDataTable();
                ExportDataToRetainDates();
                
                // Same ending as Cancel, except that Cancel writes no files.
                this.m_objMainForm.Enabled = true;
				this.m_objMainForm.Close();
			}
			catch(Exception ex)
			{
				m_objLogFile.Error("StatusReport class : btnOk_Click() : " + ex.Message);
				m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
			}
		}

        private void uploadRetainDateXml()
        {
            try
            {
                // Same file that ExportDataToRetainDates overwrites on OK.
                string strReportXMLPath = System.IO.Path.Combine(Application.StartupPath, "RetainDates.xml");
                // If XML file exists?
                if (System.IO.File.Exists(strReportXMLPath))
                {
                    // Createing object of Data-setl
                    m_objDataSet = new DataSet();

                    // Add Report table to dataset.
                    m_objDataSet.Tables.Add(m_objRetainDateTable);

                    // Read data from XML file.
                    m_objDataSet.ReadXml(strReportXMLPath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("StatusReport class : uploadRetainDateXml() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        private void updateRetainDataTable()
        {
            try
            {
                Boolean bFoundToday = false;
                // Today at midnight, local time. It matches only stored dates that also sit
                // exactly at midnight, such as rows this method added earlier.
                DateTime dtCurr =  new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                int iFileCount = 0;
                foreach (DataRow drReport in this.m_objRetainDateTable.Rows)
                {
                    // Exact DateTime equality, so a stored time other than midnight never matches.
                    // A null Date makes the cast throw; the catch logs it, and no row is updated
                    // or added.
                    if ((DateTime)drReport["Date"] == dtCurr)
                    {

                        bFoundToday = true;
                        iFileCount = (int)drReport["FileCount"];
                        // Example: RetainDates.xml has today with FileCount 3 and the current-run
                        // table holds 2 rows, so 5 is stored. With no row for today, a new row
                        // (today, 2) is added below instead.
                        iFileCount = iFileCount + this.m_objCurrReportTable.Rows.Count;
                        drReport["FileCount"] = iFileCount;
                        // Marks the edit as accepted; WriteXml writes the current values either
                        // way.
                        this.m_objRetainDateTable.AcceptChanges();
                        // Only the first row dated today is updated; any later duplicates keep
                        // their counts.
                        break;

                    }
                    
                    
                }

                if (!bFoundToday)
                {
                    // Values go in column order: Date, then FileCount. A current run with no rows
                    // still adds a row with count 0.
                    this.m_objRetainDateTable.Rows.Add(dtCurr, this.m_objCurrReportTable.Rows.Count);
                }
               
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("StatusReport class : updateRetainDataTable() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

       //******************************************************************************************
		// <summary>
		//  Function to write data to Xml.
		// </summary>
		//******************************************************************************************
		private void exportDataToReportXml()
		{
			try
			{
				// WriteXml replaces the whole file with the table, so it keeps both the rows
				// loaded at start and any rows added to the public table during the run.
				string strReportXMLPath = System.IO.Path.Combine(Application.StartupPath, "MigrationReport.xml");
				// Write data from data-set to Xml.
				this.m_objReportDataTable.WriteXml(strReportXMLPath);

			}
			catch(Exception ex)
			{
				m_objLogFile.Error("StatusReport class : exportDataToReportXml() : " + ex.Message);
				m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
			}
		}

        private void exportDataToCurrtReportXml()
        {
            try
            {

                // Overwritten on every OK with the current run's rows only.
                string strReportXMLPath = System.IO.Path.Combine(Application.StartupPath, "CurrMigrationReport.xml");
                // Write data from data-set to Xml.
                this.m_objCurrReportTable.WriteXml(strReportXMLPath);

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("StatusReport class : exportDataToCurrtReportXml() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }


        private void ExportDataToRetainDates()
        {
            try
            {

                // Every day's count is written, not only today's, because the whole table loaded
                // at start is written back.
                string strReportXMLPath = System.IO.Path.Combine(Application.StartupPath, "RetainDates.xml");
                // Write data from data-set to Xml.
                this.m_objRetainDateTable.WriteXml(strReportXMLPath);

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("StatusReport class : RetainDates() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

		//******************************************************************************************
		// <summary>
		//  Function to Call when Cancel button clicked.
		// </summary>
		// <param name="sender">object of button.</param>
		// <param name="e">Event which raied this event.</param>
		//******************************************************************************************
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Answering No returns at once, leaving the migration running and this form open.
				if(SysTools.Gadgets.Util.ShowAlert(MessageClass.strCompnyName, MessageClass.strAppTitle, "Are you sure, you like to stop Migartion process ?",
					SysTools.Gadgets.Choice.YesNo,SysTools.Gadgets.IconType.QUESTION	) == System.Windows.Forms.DialogResult.No)
					return;
                // Only the cancel flag is set. None of the tables are written, so this run's rows
                // and today's count are not saved.
                this.m_objMainForm.m_bIsCancel = true;
                this.Close();
                this.m_objMainForm.Enabled = true;
				this.m_objMainForm.Close();
			}
			catch(Exception ex)
			{
				m_objLogFile.Error("StatusReport class : btnCancel_Click() : " + ex.Message);
				m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
			}
		}

		//******************************************************************************************
		// <summary>
		//  Function to Call when Export button clicked.
		// </summary>
		// <param name="sender">object of button.</param>
		// <param name="e">Event which raied this event.</param>
		//******************************************************************************************
		private void btnExport_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Getting filename and file-path for saving CSV file.
				string strPathSaveCSV = null;
				// The filter limits the dialog to .csv, and AddExtension appends that extension
				// when the typed name has none.
				saveReportFileDialog.Filter = "CSV files .csv|*.csv";
				saveReportFileDialog.AddExtension = true;
				// Nothing is written when the dialog is cancelled or no file was chosen, even
				// though the dialog still holds the name of an earlier export.
				if(saveReportFileDialog.ShowDialog() != DialogResult.OK || saveReportFileDialog.FileName == "")
					return;

				strPathSaveCSV = saveReportFileDialog.FileName;

				// Call CSV file export method.
				exportToCSV(strPathSaveCSV);
			}
			catch(Exception ex)
			{
				m_objLogFile.Error("StatusReport class : btnExport_Click() : " + ex.Message);
				m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
			}
		}

		//******************************************************************************************
		// <summary>
		//  Function to Export report to CSV.
		// </summary>
		// <param name="p_strPathToSave">Path to save Exported Data.</param>
		//******************************************************************************************
		private void exportToCSV(string p_strPathToSave)
		{
			System.IO.TextWriter tw = null;
			try
			{
				// StreamWriter creates the file or overwrites an existing one.
				tw = new System.IO.StreamWriter(p_strPathToSave);

				// The header names six fields, and each row below writes only the first six grid
				// cells, so the Size and Duration columns are left out.
				tw.WriteLine("Mailbox Name,Mails,Contacts,Calender,Tasks,Journal");
                // One CSV line per Completed grid row, in display order, with cell values joined
                // by commas as they are.
                foreach (DataGridViewRow drReport in this.grdvwComplete.Rows)
				{
					// A null cell value throws here. The catch logs it, and the file is closed
					// without the remaining rows.
					tw.WriteLine(drReport.Cells[0].Value.ToString() + "," 
						+ drReport.Cells[1].Value.ToString() + "," 
						+ drReport.Cells[2].Value.ToString()  + "," 
						+ drReport.Cells[3].Value.ToString()  + "," 
						+ drReport.Cells[4].Value.ToString()  + "," 
						+ drReport.Cells[5].Value.ToString() );
				}
			}
			catch(Exception ex)
			{
				m_objLogFile.Error("StatusReport class : exportToCSV() : " + ex.Message);
				m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
			}
			finally
			{
				// Closed on every path, so a failed export does not leave the file locked.
				if (tw != null)
					tw.Close();
			}
		}
	
		//******************************************************************************************
		// <summary>
		//  Function called when form is closing.
		// </summary>
		// <param name="sender">object.</param>
		// <param name="e">Event which raied.</param>
		//******************************************************************************************
		private void StatusReport_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so this check skips it and only the
			// base class disposes the controls.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusReport));
            this.statusStripForImportMailboxes = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.prgBarFinalStatus = new System.Windows.Forms.ProgressBar();
            this.folderBrowserForSaveCSV = new System.Windows.Forms.FolderBrowserDialog();
            this.saveReportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.tbCntrlStatusReport = new System.Windows.Forms.TabControl();
            this.tbPagePendingNSF = new System.Windows.Forms.TabPage();
            this.grdvwPending = new System.Windows.Forms.DataGridView();
            this.tbPageProcessingNSF = new System.Windows.Forms.TabPage();
            this.grdvwCurrent = new System.Windows.Forms.DataGridView();
            this.colMailboxName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMails = new System.Windows.Forms.DataGridViewImageColumn();
            this.colContacts = new System.Windows.Forms.DataGridViewImageColumn();
            this.colCalender = new System.Windows.Forms.DataGridViewImageColumn();
            this.colTasks = new System.Windows.Forms.DataGridViewImageColumn();
            this.colJournal = new System.Windows.Forms.DataGridViewImageColumn();
            this.tbPageCompleted = new System.Windows.Forms.TabPage();
            this.grdvwComplete = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colJournals = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblFileCount = new System.Windows.Forms.Label();
            this.lblFilesMigrated = new System.Windows.Forms.Label();
            this.statusStripForImportMailboxes.SuspendLayout();
            this.pnlAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tbCntrlStatusReport.SuspendLayout();
            this.tbPagePendingNSF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwPending)).BeginInit();
            this.tbPageProcessingNSF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwCurrent)).BeginInit();
            this.tbPageCompleted.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwComplete)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStripForImportMailboxes
            // 
            this.statusStripForImportMailboxes.GripMargin = new System.Windows.Forms.Padding(0);
            this.statusStripForImportMailboxes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStripForImportMailboxes.Location = new System.Drawing.Point(0, 434);
            this.statusStripForImportMailboxes.Name = "statusStripForImportMailboxes";
            this.statusStripForImportMailboxes.Size = new System.Drawing.Size(777, 22);
            this.statusStripForImportMailboxes.TabIndex = 4;
            this.statusStripForImportMailboxes.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(266, 17);
            this.toolStripStatusLabel1.Text = "Importing Domino Server NSF file(s) ....";
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.White;
            this.btnOk.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnOk.Location = new System.Drawing.Point(262, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(115, 29);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = System.Drawing.Color.Transparent;
            this.pnlAction.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.btnBack;
            this.pnlAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlAction.Controls.Add(this.btnExport);
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Controls.Add(this.btnOk);
            this.pnlAction.Location = new System.Drawing.Point(0, 396);
            this.pnlAction.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(777, 38);
            this.pnlAction.TabIndex = 7;
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.White;
            this.btnExport.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnExport.Location = new System.Drawing.Point(383, 4);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(115, 29);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnCancel.Location = new System.Drawing.Point(382, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(115, 29);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // prgBarFinalStatus
            // 
            this.prgBarFinalStatus.Location = new System.Drawing.Point(3, 360);
            this.prgBarFinalStatus.Margin = new System.Windows.Forms.Padding(0);
            this.prgBarFinalStatus.Name = "prgBarFinalStatus";
            this.prgBarFinalStatus.Size = new System.Drawing.Size(771, 16);
            this.prgBarFinalStatus.TabIndex = 8;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(3, 414);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(564, 14);
            this.dataGridView1.TabIndex = 6;
            this.dataGridView1.Visible = false;
            // 
            // tbCntrlStatusReport
            // 
            this.tbCntrlStatusReport.Controls.Add(this.tbPagePendingNSF);
            this.tbCntrlStatusReport.Controls.Add(this.tbPageProcessingNSF);
            this.tbCntrlStatusReport.Controls.Add(this.tbPageCompleted);
            this.tbCntrlStatusReport.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCntrlStatusReport.Location = new System.Drawing.Point(3, -1);
            this.tbCntrlStatusReport.Name = "tbCntrlStatusReport";
            this.tbCntrlStatusReport.SelectedIndex = 0;
            this.tbCntrlStatusReport.Size = new System.Drawing.Size(772, 355);
            this.tbCntrlStatusReport.TabIndex = 9;
            // 
            // tbPagePendingNSF
            // 
            this.tbPagePendingNSF.Controls.Add(this.grdvwPending);
            this.tbPagePendingNSF.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPagePendingNSF.Location = new System.Drawing.Point(4, 22);
            this.tbPagePendingNSF.Margin = new System.Windows.Forms.Padding(0);
            this.tbPagePendingNSF.Name = "tbPagePendingNSF";
            this.tbPagePendingNSF.Size = new System.Drawing.Size(764, 329);
            this.tbPagePendingNSF.TabIndex = 0;
            this.tbPagePendingNSF.Text = "Pending";
            this.tbPagePendingNSF.UseVisualStyleBackColor = true;
            // 
            // grdvwPending
            // 
            this.grdvwPending.AllowUserToAddRows = false;
            this.grdvwPending.AllowUserToDeleteRows = false;
            this.grdvwPending.AllowUserToResizeRows = false;
            this.grdvwPending.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdvwPending.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdvwPending.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdvwPending.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdvwPending.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdvwPending.Location = new System.Drawing.Point(0, 0);
            this.grdvwPending.Margin = new System.Windows.Forms.Padding(0);
            this.grdvwPending.MultiSelect = false;
            this.grdvwPending.Name = "grdvwPending";
            this.grdvwPending.ReadOnly = true;
            this.grdvwPending.RowHeadersVisible = false;
            this.grdvwPending.Size = new System.Drawing.Size(764, 329);
            this.grdvwPending.TabIndex = 4;
            // 
            // tbPageProcessingNSF
            // 
            this.tbPageProcessingNSF.Controls.Add(this.grdvwCurrent);
            this.tbPageProcessingNSF.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPageProcessingNSF.Location = new System.Drawing.Point(4, 22);
            this.tbPageProcessingNSF.Margin = new System.Windows.Forms.Padding(0);
            this.tbPageProcessingNSF.Name = "tbPageProcessingNSF";
            this.tbPageProcessingNSF.Size = new System.Drawing.Size(764, 329);
            this.tbPageProcessingNSF.TabIndex = 1;
            this.tbPageProcessingNSF.Text = "Processing";
            this.tbPageProcessingNSF.UseVisualStyleBackColor = true;
            // 
            // grdvwCurrent
            // 
            this.grdvwCurrent.AllowUserToAddRows = false;
            this.grdvwCurrent.AllowUserToDeleteRows = false;
            this.grdvwCurrent.AllowUserToResizeRows = false;
            this.grdvwCurrent.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdvwCurrent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdvwCurrent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdvwCurrent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMailboxName,
            this.colMails,
            this.colContacts,
            this.colCalender,
            this.colTasks,
            this.colJournal});
            this.grdvwCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdvwCurrent.Location = new System.Drawing.Point(0, 0);
            this.grdvwCurrent.Margin = new System.Windows.Forms.Padding(0);
            this.grdvwCurrent.MultiSelect = false;
            this.grdvwCurrent.Name = "grdvwCurrent";
            this.grdvwCurrent.ReadOnly = true;
            this.grdvwCurrent.RowHeadersVisible = false;
            this.grdvwCurrent.Size = new System.Drawing.Size(764, 329);
            this.grdvwCurrent.TabIndex = 3;
            // 
            // colMailboxName
            // 
            this.colMailboxName.HeaderText = "Name";
            this.colMailboxName.Name = "colMailboxName";
            this.colMailboxName.ReadOnly = true;
            this.colMailboxName.Width = 170;
            // 
            // colMails
            // 
            this.colMails.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colMails.HeaderText = "Mails";
            this.colMails.Name = "colMails";
            this.colMails.ReadOnly = true;
            this.colMails.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colMails.Width = 115;
            // 
            // colContacts
            // 
            this.colContacts.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colContacts.HeaderText = "Contacts";
            this.colContacts.Name = "colContacts";
            this.colContacts.ReadOnly = true;
            this.colContacts.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colContacts.Width = 115;
            // 
            // colCalender
            // 
            this.colCalender.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colCalender.HeaderText = "Calendars";
            this.colCalender.Name = "colCalender";
            this.colCalender.ReadOnly = true;
            this.colCalender.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colCalender.Width = 115;
            // 
            // colTasks
            // 
            this.colTasks.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colTasks.HeaderText = "Tasks";
            this.colTasks.Name = "colTasks";
            this.colTasks.ReadOnly = true;
            this.colTasks.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colTasks.Width = 115;
            // 
            // colJournal
            // 
            this.colJournal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colJournal.HeaderText = "Journals";
            this.colJournal.Name = "colJournal";
            this.colJournal.ReadOnly = true;
            this.colJournal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colJournal.Width = 115;
            // 
            // tbPageCompleted
            // 
            this.tbPageCompleted.Controls.Add(this.grdvwComplete);
            this.tbPageCompleted.Location = new System.Drawing.Point(4, 22);
            this.tbPageCompleted.Margin = new System.Windows.Forms.Padding(0);
            this.tbPageCompleted.Name = "tbPageCompleted";
            this.tbPageCompleted.Size = new System.Drawing.Size(764, 329);
            this.tbPageCompleted.TabIndex = 2;
            this.tbPageCompleted.Text = "Completed";
            this.tbPageCompleted.UseVisualStyleBackColor = true;
            // 
            // grdvwComplete
            // 
            this.grdvwComplete.AllowUserToAddRows = false;
            this.grdvwComplete.AllowUserToDeleteRows = false;
            this.grdvwComplete.AllowUserToResizeRows = false;
            this.grdvwComplete.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdvwComplete.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdvwComplete.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdvwComplete.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewImageColumn1,
            this.dataGridViewImageColumn2,
            this.dataGridViewImageColumn3,
            this.dataGridViewImageColumn5,
            this.colJournals,
            this.colSize,
            this.colTime});
            this.grdvwComplete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdvwComplete.Location = new System.Drawing.Point(0, 0);
            this.grdvwComplete.Margin = new System.Windows.Forms.Padding(0);
            this.grdvwComplete.MultiSelect = false;
            this.grdvwComplete.Name = "grdvwComplete";
            this.grdvwComplete.ReadOnly = true;
            this.grdvwComplete.RowHeadersVisible = false;
            this.grdvwComplete.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdvwComplete.Size = new System.Drawing.Size(764, 329);
            this.grdvwComplete.TabIndex = 4;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.Width = 160;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewImageColumn1.HeaderText = "Mails";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewImageColumn1.Width = 85;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewImageColumn2.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewImageColumn2.HeaderText = "Contacts";
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewImageColumn2.Width = 85;
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewImageColumn3.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewImageColumn3.HeaderText = "Calendars";
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.ReadOnly = true;
            this.dataGridViewImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewImageColumn3.Width = 85;
            // 
            // dataGridViewImageColumn5
            // 
            this.dataGridViewImageColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewImageColumn5.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewImageColumn5.HeaderText = "Tasks";
            this.dataGridViewImageColumn5.Name = "dataGridViewImageColumn5";
            this.dataGridViewImageColumn5.ReadOnly = true;
            this.dataGridViewImageColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewImageColumn5.Width = 85;
            // 
            // colJournals
            // 
            this.colJournals.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colJournals.DefaultCellStyle = dataGridViewCellStyle8;
            this.colJournals.HeaderText = "Journals";
            this.colJournals.Name = "colJournals";
            this.colJournals.ReadOnly = true;
            this.colJournals.Width = 85;
            // 
            // colSize
            // 
            this.colSize.HeaderText = "Size";
            this.colSize.Name = "colSize";
            this.colSize.ReadOnly = true;
            this.colSize.Width = 80;
            // 
            // colTime
            // 
            this.colTime.HeaderText = "Duration";
            this.colTime.Name = "colTime";
            this.colTime.ReadOnly = true;
            this.colTime.Width = 80;
            // 
            // lblFileCount
            // 
            this.lblFileCount.AutoSize = true;
            this.lblFileCount.BackColor = System.Drawing.Color.Transparent;
            this.lblFileCount.Location = new System.Drawing.Point(94, 378);
            this.lblFileCount.Name = "lblFileCount";
            this.lblFileCount.Size = new System.Drawing.Size(44, 13);
            this.lblFileCount.TabIndex = 10;
            this.lblFileCount.Text = "( 0/0 )";
            // 
            // lblFilesMigrated
            // 
            this.lblFilesMigrated.AutoSize = true;
            this.lblFilesMigrated.BackColor = System.Drawing.Color.Transparent;
            this.lblFilesMigrated.Location = new System.Drawing.Point(2, 378);
            this.lblFilesMigrated.Name = "lblFilesMigrated";
            this.lblFilesMigrated.Size = new System.Drawing.Size(94, 13);
            this.lblFilesMigrated.TabIndex = 11;
            this.lblFilesMigrated.Text = "Files Migrated :";
            // 
            // StatusReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.panelBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(777, 456);
            this.ControlBox = false;
            this.Controls.Add(this.lblFilesMigrated);
            this.Controls.Add(this.lblFileCount);
            this.Controls.Add(this.tbCntrlStatusReport);
            this.Controls.Add(this.prgBarFinalStatus);
            this.Controls.Add(this.pnlAction);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.statusStripForImportMailboxes);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "StatusReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Status Report";
            this.Load += new System.EventHandler(this.StatusReport_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatusReport_FormClosing);
            this.statusStripForImportMailboxes.ResumeLayout(false);
            this.statusStripForImportMailboxes.PerformLayout();
            this.pnlAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tbCntrlStatusReport.ResumeLayout(false);
            this.tbPagePendingNSF.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdvwPending)).EndInit();
            this.tbPageProcessingNSF.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdvwCurrent)).EndInit();
            this.tbPageCompleted.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdvwComplete)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
