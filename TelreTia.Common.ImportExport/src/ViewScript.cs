/*
 * A form that displays a script in a syntax-highlighting text box. When the form loads, it shows a
 * wait cursor, sets up the box's highlighting rules, and then copies SourceScript into the box.
 * SourceScript must therefore be set before the form is shown. Highlighting covers SQL reserved
 * words read from an XML resource, quoted strings, @-prefixed names and numbers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Xml;
using TelreTia.Common.UIControls;
using TelreTia.Common.ImportExport.Properties;

namespace TelreTia.Common.ImportExport
{
    public partial class ViewScript : Form
    {
        #region Class Variables

        /// <summary>
        /// The text is copied into the box only on load, so setting it later does not change what
        /// is shown.
        /// </summary>
        private string m_SourceScript;
        #endregion

            
        #region Construction / Destruction

        public ViewScript()
        {
            InitializeComponent();

        }
        
        #endregion

        
        #region Properties

        public string SourceScript
        {
            get { return m_SourceScript; }
            set { m_SourceScript = value; }
        }
        #endregion

        private void ViewScript_Load(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // Highlight rules are registered before Text is assigned.
            PrepareQuery(txtScript);

            txtScript.Text = SourceScript;

            Cursor = Cursors.Default;
        }


        private void PrepareQuery(SyntaxHighlightingTextBox txtQuery)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // An empty separator list means the box is not set up yet; once separators exist,
                // a second call adds nothing, so descriptors are not duplicated.
                if (txtQuery.Seperators.Count  == 0)
                {
                    txtQuery.Seperators.Add(' ');
                    txtQuery.Seperators.Add('\r');
                    txtQuery.Seperators.Add('\n');
                    txtQuery.Seperators.Add(',');
                    txtQuery.Seperators.Add('.');
                    txtQuery.Seperators.Add(')');
                    txtQuery.Seperators.Add('(');
                    txtQuery.Seperators.Add(']');
                    txtQuery.Seperators.Add('[');
                    txtQuery.Seperators.Add('}');
                    txtQuery.Seperators.Add('{');
                    txtQuery.Seperators.Add('+');
                    txtQuery.Seperators.Add('=');
                    txtQuery.Seperators.Add('\t');

                    txtQuery.WordWrap = false;
                    txtQuery.ScrollBars = RichTextBoxScrollBars.Both;
                    
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.LoadXml(Resources.SQLReservedWords);

                    // Each child element of the root SQLReservedWords element is a reserved word,
                    // and its element name is the word. If the root is missing, a null reference
                    // is thrown and handled by the catch below.
                    XmlNodeList xnwords = xdoc.SelectSingleNode("SQLReservedWords").ChildNodes;

                    Font boldFont;
                    boldFont = new Font(this.Font, FontStyle.Bold);

                    foreach (XmlNode xnItem in xnwords)
                        txtQuery.AddHighlightDescriptor(DescriptorRecognition.Word, xnItem.Name, DescriptorType.SameLineOnly, Color.Blue, boldFont, true);

                    txtQuery.AddHighlightDescriptor(DescriptorRecognition.Regular, "\"", DescriptorType.StartEndMultiline, "\"", Color.Red, null, true);
                    txtQuery.AddHighlightDescriptor(DescriptorRecognition.Regular, "'", DescriptorType.StartEndMultiline, "'", Color.Red, null, true);
                    txtQuery.AddHighlightDescriptor(DescriptorRecognition.Regular, "@", DescriptorType.DelimiterTillTerminatorSymbol, Color.Firebrick, null, true);


                    // After the replacements, b and e become \" and x becomes \\, giving
                    // \"[^\"\\]*(?:\\.[^\"\\]*)*[\"]. This matches a double-quoted string that may
                    // contain backslash-escaped characters.
                    string exp = "b[^ex]*(?:x.[^ex]*)*[e]";
                    string customExpression = exp.Replace("e", "\\\"").Replace("b", "\\\"").Replace("x", "\\\\");

                    txtQuery.AddHighlightDescriptor(DescriptorRecognition.PatternMatch, customExpression, DescriptorType.SameLineOnly, Color.Red, boldFont, false);

                    boldFont = new Font(this.Font, FontStyle.Bold);
                    // Matches whole numbers such as 42 or 3.14.
                    txtQuery.AddHighlightDescriptor(DescriptorRecognition.PatternMatch, "\\b(?:[0-9]*\\.)?[0-9]+\\b", DescriptorType.SameLineOnly, Color.Magenta, boldFont, false);
                }

                Cursor = Cursors.Default;
            }
            catch 
            {
                // Any error is swallowed after the cursor is reset. Rules added before the failure
                // stay in place.
                Cursor = Cursors.Default;
            }
        }
    }
}
