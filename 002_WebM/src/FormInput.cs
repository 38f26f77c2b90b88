using System;
using System.Windows.Forms;

namespace WebM {
    /// <summary>
    /// Asks for one line of text. onInputTextChanged is raised with the text box as sender on
    /// every change, so a handler written for a TextBox (e.g. one that forces a URL prefix) can
    /// edit the text in place.
    /// </summary>
    public partial class FormInput : Form {
        public event EventHandler onInputTextChanged;

        public FormInput() {
            InitializeComponent();
        }

        public void setTitle(string title) {
            Text = title;
        }

        public string inpute {
            get { return textBoxInput.Text; }
        }

        private void textBoxInput_TextChanged(object sender, EventArgs e) {
            if (onInputTextChanged != null)
                onInputTextChanged(sender, e);
        }
    }
}
