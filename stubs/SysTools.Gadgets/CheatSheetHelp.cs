// Stand-in for SysTools.Gadgets.CheatSheetHelp, the maker's help panel, which cannot be had here.
// It shows the text of an XML help file: the root's Title attribute as a heading and the text
// of each child element as a paragraph.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace SysTools.Gadgets
{
    public class CheatSheetHelp : UserControl
    {
        private Label m_lblTitle = new Label();
        private TextBox m_txtContents = new TextBox();
        private string m_strContentsXMLPath;

        public CheatSheetHelp()
        {
            m_lblTitle.Dock = DockStyle.Top;
            m_lblTitle.Height = 28;
            m_lblTitle.Font = new Font("Verdana", 9F, FontStyle.Bold);
            m_txtContents.Dock = DockStyle.Fill;
            m_txtContents.Multiline = true;
            m_txtContents.ReadOnly = true;
            m_txtContents.ScrollBars = ScrollBars.Vertical;
            m_txtContents.BorderStyle = BorderStyle.None;
            m_txtContents.BackColor = Color.White;
            Controls.Add(m_txtContents);
            Controls.Add(m_lblTitle);
        }

        /// <summary>
        /// The XML help file shown in the panel.
        /// </summary>
        public string ContentsXMLPath
        {
            get { return m_strContentsXMLPath; }
            set { UpdateHelpPanel(value); }
        }

        /// <summary>
        /// Loads the XML help file and shows its title and paragraphs.
        /// </summary>
        public void UpdateHelpPanel(string p_strXmlPath)
        {
            m_strContentsXMLPath = p_strXmlPath;
            XmlDocument objDoc = new XmlDocument();
            objDoc.Load(p_strXmlPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            m_lblTitle.Text = objDoc.DocumentElement.GetAttribute("Title");
            StringBuilder objText = new StringBuilder();
            foreach (XmlNode objNode in objDoc.DocumentElement.ChildNodes)
            {
                if (objNode.NodeType == XmlNodeType.Element)
                    objText.Append(objNode.InnerText.Trim()).Append(Environment.NewLine).Append(Environment.NewLine);
            }
            m_txtContents.Text = objText.ToString();
        }
    }
}
