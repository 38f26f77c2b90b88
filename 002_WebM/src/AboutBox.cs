using System;
using System.Windows.Forms;

namespace WebM {
    /// <summary>
    /// Shows the program's name and version from the assembly attributes in
    /// Properties/AssemblyInfo.cs, read through Application.ProductName/ProductVersion as the
    /// update check does.
    /// </summary>
    public partial class AboutBox : Form {
        public AboutBox() {
            InitializeComponent();
            Text = "About " + Application.ProductName;
            labelProductName.Text = Application.ProductName;
            labelVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
