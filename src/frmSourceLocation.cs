/*
 * Dialog that starts with the saved OutputPath setting and, on OK, stores the trimmed text back,
 * saves the settings and closes; a blank or all-space entry shows a message and leaves it open.
 */
using System;
using System.Windows.Forms;
namespace iScribe
{
    public partial class frmSourceLocation : Form
    {
        public frmSourceLocation()
        {
            InitializeComponent();
            txtSourcePath.Text = Properties.Settings.Default.OutputPath;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtSourcePath.Text.Trim() != string.Empty)
            {
                Properties.Settings.Default.OutputPath = txtSourcePath.Text.Trim();
                Properties.Settings.Default.Save();
                this.Close();
            }
            else
                System.Windows.Forms.MessageBox.Show("Enter a Valid Folder", "rennoNix");
        }
    }
}
