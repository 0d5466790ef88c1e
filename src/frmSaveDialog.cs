/*
 * Asks for a file name, stores it in the static sFileName, and then calls Save on the owning
 * frmMaster.
 */
using System;
using System.Windows.Forms;
namespace iScribe
{
    public partial class frmSaveDialog : Form
    {
        public static string sFileName = string.Empty;
        private readonly frmMaster _frmMaster;

        public frmSaveDialog(frmMaster ofrmMaster)
        {
            InitializeComponent();
            _frmMaster = ofrmMaster;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Whitespace-only input is rejected, but the stored name keeps any surrounding spaces.
            if (txtFileName.Text.Trim() != string.Empty)
            {
                sFileName = txtFileName.Text;
                this.Close();
                _frmMaster.Save();
            }
            else
                System.Windows.Forms.MessageBox.Show("Enter a Valid Name", "rennoNix");
            }
    }
}
