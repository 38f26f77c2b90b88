using System;
using System.Windows.Forms;

namespace WebM {
    /// <summary>
    /// Shows one Webmaster Tools message. Delete closes the dialog with DialogResult.Yes, which
    /// the callers take as "delete this message"; Close (or Escape) closes it with Cancel.
    /// </summary>
    public partial class FormMessage : Form {
        public FormMessage(MessagesClass.MessageStruct message, string userOrSiteTitle, Settings appSettings) {
            InitializeComponent();
            Text = "Message - " + userOrSiteTitle;
            labelSubject.Text = message.subject;
            labelDate.Text = message.date;
            // Split on '\n' so bodies with either line ending show their lines.
            textBoxText.Lines = (message.text ?? "").Replace("\r", "").Split('\n');

            BackColor = appSettings.ColorBackground2;
            labelSubject.ForeColor = appSettings.ColorText2;
            labelDate.ForeColor = appSettings.ColorText2;
            buttonDelete.BackColor = appSettings.ColorBackground3;
            buttonDelete.ForeColor = appSettings.ColorText3;
            buttonClose.BackColor = appSettings.ColorBackground1;
            buttonClose.ForeColor = appSettings.ColorText1;
        }
    }
}
