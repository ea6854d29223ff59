using System.Text;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Classes;
using PELSANIA.RALSAVEL.Controls;

namespace PELSANIA.RALSAVEL.Common.UI.ValidationResult.Controls
{
    /// <summary>
    /// The attachment's XML text above the list of its validation messages (XmlValidationResultViewer);
    /// focusing a message selects its line in the text.
    /// </summary>
    public class XmlAndValidationResultViewer : DevExpress.XtraEditors.XtraUserControl
    {
        private readonly SplitContainer splitContainer;
        private readonly TextBox textEditor;
        private readonly XmlValidationResultViewer validationResultViewer;

        public XmlAndValidationResultViewer()
        {
            splitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            textEditor = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, HideSelection = false };
            validationResultViewer = new XmlValidationResultViewer { Dock = DockStyle.Fill };
            validationResultViewer.SetTextEditorSelection += (s, item) => SelectLine(item.LineNumber, item.LinePosition);
            splitContainer.Panel1.Controls.Add(textEditor);
            splitContainer.Panel2.Controls.Add(validationResultViewer);
            Controls.Add(splitContainer);
        }

        public XmlValidationCollector Collector
        {
            get => validationResultViewer.Collector;
            set => validationResultViewer.Collector = value;
        }

        public bool ValidationPanelVisible
        {
            get => !splitContainer.Panel2Collapsed;
            set => splitContainer.Panel2Collapsed = !value;
        }

        /// <summary>
        /// Shows the text that was validated: the attachment formatted as ZalacznikViewModel hands it
        /// to the parser, so the messages' line numbers meet its lines; malformed XML stays as stored.
        /// </summary>
        public void LoadDocument(byte[] fileContent)
        {
            using (var reader = new System.IO.StreamReader(new System.IO.MemoryStream(fileContent), Encoding.UTF8, true))
                textEditor.Text = PELSANIA.Xml.FormatXml.Format(reader.ReadToEnd()).Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        private void SelectLine(int lineNumber, int linePosition)
        {
            if (lineNumber < 1 || lineNumber > textEditor.Lines.Length) return;
            int start = textEditor.GetFirstCharIndexFromLine(lineNumber - 1);
            textEditor.Select(start + System.Math.Max(0, linePosition - 1), 0);
            textEditor.ScrollToCaret();
        }
    }
}
