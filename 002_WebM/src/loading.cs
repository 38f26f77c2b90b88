using System;
using System.Windows.Forms;

namespace WebM {
    /// <summary>
    /// Busy panel laid over a site tab while its data loads. It shows the current step and
    /// raises onCancel when its Cancel button is pressed; the owner decides what to stop.
    /// </summary>
    public partial class loading : UserControl {
        public event EventHandler onCancel;

        public loading() {
            InitializeComponent();
        }

        public string setStatus {
            set { labelStatus.Text = value; }
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            if (onCancel != null)
                onCancel(this, e);
        }
    }
}
