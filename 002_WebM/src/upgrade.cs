using System;
using System.Windows.Forms;

namespace WebM {
    /// <summary>
    /// Register panel embedded in the main window. It only collects the name and serial; the
    /// owner checks them with the licence server on onRegister and hides the panel on onClose.
    /// </summary>
    public partial class upgrade : UserControl {
        public event EventHandler onRegister;
        public event EventHandler onClose;

        public upgrade() {
            InitializeComponent();
        }

        public string register_serial {
            get { return textBoxSerial.Text.Trim(); }
        }

        public string register_name {
            get { return textBoxName.Text.Trim(); }
            set { textBoxName.Text = value; }
        }

        public void setColors(Settings appSettings) {
            BackColor = appSettings.ColorBackground1;
            labelTitle.ForeColor = appSettings.ColorText1;
            labelName.ForeColor = appSettings.ColorText1;
            labelSerial.ForeColor = appSettings.ColorText1;
            buttonRegister.BackColor = appSettings.ColorBackground3;
            buttonRegister.ForeColor = appSettings.ColorText3;
            buttonClose.BackColor = appSettings.ColorBackground2;
            buttonClose.ForeColor = appSettings.ColorText2;
        }

        /// <summary>
        /// Closes the panel the same way its Close button does.
        /// </summary>
        public void close() {
            buttonClose_Click(this, EventArgs.Empty);
        }

        private void buttonRegister_Click(object sender, EventArgs e) {
            if (onRegister != null)
                onRegister(this, EventArgs.Empty);
        }

        private void buttonClose_Click(object sender, EventArgs e) {
            if (onClose != null)
                onClose(this, EventArgs.Empty);
        }
    }
}
