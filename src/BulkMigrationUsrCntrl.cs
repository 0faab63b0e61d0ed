/*
 * Lets the user build a grid of NSF files, each with an editable mailbox name and a subfolder
 * checkbox. Rows come from a multi-select file dialog or from a scan of one folder, and every row
 * goes through addNsfFile. Next commits any open edit and checks the rows. It then rewrites
 * Migration.xml in the start-up folder and replaces the main form's body panel with the filter
 * step. Previous replaces it with the options step instead. The mode string, read while the
 * controls are built, picks the step label, the name column's header and whether the checkbox
 * column shows.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using log4net;
using SysTools.Gadgets;

namespace QUARENOR.MailMigration
{
    /// <summary>
    /// Step 2 of the NSF options: the NSF files, each with its mailbox name and, for PST files,
    /// its destination type ("Folder" when its PST goes into a subfolder named after the NSF's
    /// folder, else "File"). Next writes them into Migration.xml as Pending
    /// and opens the filter step.
    /// </summary>
    public class BulkMigrationUsrCntrl : UserControl
    {
        #region Private Declaration
        /// <summary>
        /// Owner of pnlMainBody, which Previous and Next clear and refill, and of the help panel
        /// that Previous reloads.
        /// </summary>
        private MainForm m_objMainForm;
        /// <summary>
        /// Mode string; "NsfToPst" gives the PST layout, and any other value, null included, gives
        /// the Exchange layout. It is passed unchanged to whichever neighbouring step is opened.
        /// </summary>
        private string m_strOptionSelected;
        private DataGridView grdvwNsfFiles;
        /// <summary>
        /// Both dialogs are created once with the control and reused on every click.
        /// </summary>
        private OpenFileDialog m_objOpenNsfDialog = new OpenFileDialog();
        private FolderBrowserDialog m_objNsfFolderDialog = new FolderBrowserDialog();
        #endregion

        #region Public Declaration
        /// <summary>
        /// The job details of step 1, handed on to the filter step.
        /// </summary>
        public OptionsUsrCntrlDetails m_objOptionUsrCntrlDtls;
        /// <summary>
        /// Static, so one logger is shared by every instance of this step.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("BulkMigrationUsrCntrl class");
        #endregion

        #region Constructor
        public BulkMigrationUsrCntrl(MainForm p_objMainForm, string p_strMode)
        {
            m_objMainForm = p_objMainForm;
            m_strOptionSelected = p_strMode;
            // Runs after the mode is stored because InitializeComponent reads m_strOptionSelected;
            // in the other order every screen would get the Exchange layout.
            InitializeComponent();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Adds a row for an NSF file not yet listed; its mailbox name starts as the file name.
        /// </summary>
        private void addNsfFile(string p_strNsfPath)
        {
            foreach (DataGridViewRow objRow in grdvwNsfFiles.Rows)
            {
                // Plain ordinal string comparison, so "C:\Mail\a.nsf" and "C:\Mail\A.NSF" are both
                // listed as separate rows.
                if (objRow.Cells[0].Value.ToString() == p_strNsfPath)
                    return;
            }
            // Cells are path, name and checkbox; for example "C:\Mail\sales.nsf" gets the name
            // "sales" and an unchecked box, which is later written as "File".
            grdvwNsfFiles.Rows.Add(p_strNsfPath, Path.GetFileNameWithoutExtension(p_strNsfPath), false);
        }

        /// <summary>
        /// Writes the listed NSF files into Migration.xml, each with Status Pending as its third
        /// attribute (the status updates write Attributes[2]).
        /// </summary>
        private void writeMigrationXML()
        {
            // A new document on each call, so the saved file holds exactly the current grid rows,
            // in grid order, and replaces any earlier Migration.xml.
            XmlDocument objDoc = new XmlDocument();
            XmlElement objRoot = objDoc.CreateElement("Migrator");
            objDoc.AppendChild(objRoot);
            foreach (DataGridViewRow objRow in grdvwNsfFiles.Rows)
            {
                XmlElement objNsf = objDoc.CreateElement("NSF");
                objNsf.SetAttribute("Path", objRow.Cells[0].Value.ToString());
                // Convert.ToString turns an empty cell into "" instead of throwing; btnNext_Click
                // has already rejected blank names.
                objNsf.SetAttribute("ExchangeMailbox", Convert.ToString(objRow.Cells[1].Value).Trim());
                objNsf.SetAttribute("Status", "Pending");
                // Convert.ToBoolean of an empty cell is false; in Exchange mode the hidden column
                // stays unchecked, so every row gets "File".
                objNsf.SetAttribute("DestFileType", Convert.ToBoolean(objRow.Cells[2].Value) ? "Folder" : "File");
                objRoot.AppendChild(objNsf);
            }
            objDoc.Save(Path.Combine(Application.StartupPath, "Migration.xml"));
        }
        #endregion

        #region Event Handler
        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            // Multiselect makes FileNames hold every chosen path, each passed through the
            // duplicate check.
            m_objOpenNsfDialog.Filter = "Lotus Notes database (*.nsf)|*.nsf;*.NSF";
            m_objOpenNsfDialog.Multiselect = true;
            if (m_objOpenNsfDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (string strFile in m_objOpenNsfDialog.FileNames)
                    addNsfFile(strFile);
            }
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            if (m_objNsfFolderDialog.ShowDialog() == DialogResult.OK && m_objNsfFolderDialog.SelectedPath != "")
            {
                // Directory.GetFiles lists only the folder's top level, and the lowered extension
                // lets ".NSF" and ".Nsf" files through as well.
                foreach (string strFile in Directory.GetFiles(m_objNsfFolderDialog.SelectedPath))
                {
                    if (Path.GetExtension(strFile).ToLower() == ".nsf")
                        addNsfFile(strFile);
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Full-row selection mode means a selected cell selects its whole row, so each
            // selected row is removed.
            foreach (DataGridViewRow objRow in grdvwNsfFiles.SelectedRows)
                grdvwNsfFiles.Rows.Remove(objRow);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                // The help panel switches to the options step's help file before the body panel is
                // swapped.
                m_objMainForm.cheatControl.UpdateHelpPanel(Application.StartupPath + @"\XML\OptionControl.xml");
                OptionUsrControls objOptionCtrl = new OptionUsrControls(m_objMainForm, !Util.IsFullVersion(), m_strOptionSelected);
                objOptionCtrl.Dock = DockStyle.Fill;
                m_objMainForm.pnlMainBody.Controls.Clear();
                m_objMainForm.pnlMainBody.Controls.Add(objOptionCtrl);
            }
            catch (Exception ex)
            {
                // A failure is only logged, and this step stays on screen.
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> btnPrevious_Click() : " + ex.Message);
            }
        }

        /// <summary>
        /// Needs at least one NSF file and a mailbox name for each; then writes Migration.xml and
        /// opens the filter step.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits the cell still being typed in, so a name under edit counts in the checks
                // and in the XML.
                grdvwNsfFiles.EndEdit();
                // AllowUserToAddRows is false, so Count holds only real NSF rows, with no
                // placeholder row.
                if (grdvwNsfFiles.Rows.Count == 0)
                {
                    Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Please select atleast one NSF file to proceed further !! ", Choice.OK, IconType.Info);
                    return;
                }
                foreach (DataGridViewRow objRow in grdvwNsfFiles.Rows)
                {
                    // Stops at the first row whose name is empty or only whitespace, so only that
                    // row's file is named in the alert.
                    if (Convert.ToString(objRow.Cells[1].Value).Trim() == "")
                    {
                        Util.ShowAlert("QUARENOR", MessageClass.strAppTitle, "Please enter the mailbox name of " + objRow.Cells[0].Value + " !! ", Choice.OK, IconType.Info);
                        return;
                    }
                }
                // Written before the screen is swapped; if the write throws, the catch logs it and
                // the user stays here.
                writeMigrationXML();
                // Hands on the job details in whatever state they were assigned to this control,
                // null if they never were.
                FilterUsrCntrl objFilterCtrl = new FilterUsrCntrl(!Util.IsFullVersion(), m_strOptionSelected, m_objMainForm, m_objOptionUsrCntrlDtls);
                objFilterCtrl.Dock = DockStyle.Fill;
                m_objMainForm.pnlMainBody.Controls.Clear();
                m_objMainForm.pnlMainBody.Controls.Add(objFilterCtrl);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> btnNext_Click() : " + ex.Message);
                m_objLogFile.Error("Stack Strace : " + ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the whole main form, not just this step.
            m_objMainForm.Close();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The fill-docked grid is added before the top and bottom panels, so WinForms docks those
        /// panels first and the grid takes the space between them. The button text and handler
        /// arrays are matched by index and must keep the same order and length. Buttons 0–2 go into
        /// the flow panel above the grid. Buttons 3–5 go into the bottom bar at x = 437 + (i − 3) ×
        /// 121, which places them at 437, 558 and 679.
        /// </summary>
        private void InitializeComponent()
        {
            Font objBold = new Font("Verdana", 8.25F, FontStyle.Bold);
            Size = new Size(807, 489);
            Panel pnlFirst = new Panel();
            Label lblStep = new Label();
            Panel pnlThird = new Panel();
            FlowLayoutPanel pnlFileButtons = new FlowLayoutPanel();
            grdvwNsfFiles = new DataGridView();
            pnlFirst.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.sectionheader;
            pnlFirst.Dock = DockStyle.Top;
            pnlFirst.Height = 22;
            lblStep.AutoSize = true;
            lblStep.Font = objBold;
            lblStep.ForeColor = Color.White;
            lblStep.Location = new Point(5, 4);
            lblStep.Text = m_strOptionSelected == "NsfToPst" ? "Step 2: Select NSF File(s)" : "Step 2: Select NSF File(s) and Mailbox Name(s)";
            pnlFirst.Controls.Add(lblStep);
            grdvwNsfFiles.AllowUserToAddRows = false;
            grdvwNsfFiles.BackgroundColor = Color.White;
            grdvwNsfFiles.Dock = DockStyle.Fill;
            grdvwNsfFiles.Name = "grdvwNsfFiles";
            grdvwNsfFiles.RowHeadersVisible = false;
            grdvwNsfFiles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdvwNsfFiles.Columns.Add("colNsfPath", "NSF File");
            grdvwNsfFiles.Columns.Add("colMailbox", m_strOptionSelected == "NsfToPst" ? "Name" : "Exchange Mailbox");
            DataGridViewCheckBoxColumn colDestType = new DataGridViewCheckBoxColumn();
            colDestType.HeaderText = "PST in a Subfolder";
            colDestType.Width = 130;
            colDestType.Visible = m_strOptionSelected == "NsfToPst";
            grdvwNsfFiles.Columns.Add(colDestType);
            grdvwNsfFiles.Columns[0].ReadOnly = true;
            grdvwNsfFiles.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            grdvwNsfFiles.Columns[1].Width = 180;
            pnlFileButtons.Dock = DockStyle.Top;
            pnlFileButtons.Height = 36;
            pnlThird.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.btnBack;
            pnlThird.BackgroundImageLayout = ImageLayout.Stretch;
            pnlThird.Dock = DockStyle.Bottom;
            pnlThird.Size = new Size(807, 49);
            string[] arrTexts = { "Add File(s)", "Add Folder", "Remove", " < Previous", "Next  >", "Cancel" };
            EventHandler[] arrHandlers = { btnAddFiles_Click, btnAddFolder_Click, btnRemove_Click, btnPrevious_Click, btnNext_Click, btnCancel_Click };
            for (int i = 0; i < arrTexts.Length; i++)
            {
                Button objButton = new Button();
                objButton.BackColor = Color.White;
                objButton.Font = objBold;
                objButton.ForeColor = Color.MidnightBlue;
                objButton.Size = new Size(115, 29);
                objButton.Text = arrTexts[i];
                objButton.Click += arrHandlers[i];
                if (i < 3)
                {
                    pnlFileButtons.Controls.Add(objButton);
                }
                else
                {
                    objButton.Anchor = AnchorStyles.Right;
                    objButton.Location = new Point(437 + (i - 3) * 121, 11);
                    pnlThird.Controls.Add(objButton);
                }
            }
            BackColor = Color.White;
            Font = new Font("Verdana", 8.25F);
            Name = "BulkMigrationUsrCntrl";
            Controls.Add(grdvwNsfFiles);
            Controls.Add(pnlFileButtons);
            Controls.Add(pnlThird);
            Controls.Add(pnlFirst);
        }
        #endregion
    }
}
