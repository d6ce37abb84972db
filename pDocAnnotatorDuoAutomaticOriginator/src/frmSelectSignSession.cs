using System;
using System.Windows.Forms;

namespace pDocAnnotatorDuoAutomaticOriginator
{
    /// <summary>
    /// Lets the operator choose how to go on when the signer did not answer the save confirmation
    /// </summary>
    public partial class frmSelectSignSession : Form
    {
        /// <summary>
        /// 1 save, 2 cancel, 3 resume, 0 when the window was closed otherwise
        /// </summary>
        public int _saveOption = 0;

        public frmSelectSignSession()
        {
            InitializeComponent();
        }

        #region Events

        private void btnSave_Click(object sender, EventArgs e)
        {
            _saveOption = 1;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _saveOption = 2;
            Close();
        }

        private void btnResume_Click(object sender, EventArgs e)
        {
            _saveOption = 3;
            Close();
        }

        #endregion
    }
}
