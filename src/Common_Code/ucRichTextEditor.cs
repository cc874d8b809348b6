using System;
using System.Windows.Forms;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// The e-mail signature editor of the personnel screen: the signature is kept as HTML
    /// (tblPersonnel.EmailSignature) and edited as HTML text in richEditControl1. textChanged is
    /// raised whenever the HTML changes.
    /// </summary>
    public class ucRichTextEditor : UserControl
    {
        public readonly HtmlEditControl richEditControl1;

        public event EventHandler textChanged;

        public ucRichTextEditor()
        {
            richEditControl1 = new HtmlEditControl
            {
                Dock = DockStyle.Fill,
                Multiline = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                AcceptsReturn = true,
                AcceptsTab = true,
                Name = "richEditControl1"
            };
            richEditControl1.TextChanged += (s, e) => textChanged?.Invoke(this, e);
            Controls.Add(richEditControl1);
        }

        /// <summary>A text box whose content is the HTML of the document.</summary>
        public class HtmlEditControl : TextBox
        {
            public string HtmlText
            {
                get { return Text; }
                set { Text = value ?? ""; }
            }
        }
    }
}
