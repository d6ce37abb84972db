using System;
using System.Windows.Forms;

namespace pDocAnnotatorDuoCommon
{
    /// <summary>
    /// Asks which pages of the document to print: all, or a 1-based from/to range.
    /// </summary>
    public partial class PrintForm : Form
    {
        #region Variables

        private int _pageCount = 1;

        #endregion

        #region Properties

        /// <summary>
        /// Number of pages in the document; the range is kept within 1..PageCount
        /// </summary>
        public int PageCount
        {
            get { return _pageCount; }
            set
            {
                _pageCount = Math.Max(1, value);
                nudFrom.Maximum = _pageCount;
                nudTo.Maximum = _pageCount;
                nudTo.Value = _pageCount;
            }
        }

        /// <summary>
        /// First page to print (1-based)
        /// </summary>
        public int FromPage
        {
            get { return rbAll.Checked ? 1 : (int)nudFrom.Value; }
        }

        /// <summary>
        /// Last page to print (1-based)
        /// </summary>
        public int ToPage
        {
            get { return rbAll.Checked ? _pageCount : (int)nudTo.Value; }
        }

        #endregion

        #region Constructor

        public PrintForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void rbPages_CheckedChanged(object sender, EventArgs e)
        {
            nudFrom.Enabled = rbPages.Checked;
            nudTo.Enabled = rbPages.Checked;
        }

        private void nudFrom_ValueChanged(object sender, EventArgs e)
        {
            // The last page never comes before the first.
            nudTo.Minimum = nudFrom.Value;
        }

        #endregion
    }
}
