using System.Windows.Forms;

namespace pDocAnnotatorDuoManualOriginator
{
    /// <summary>
    /// This form is shown while the Manual Originator looks for the Tablet Display.
    /// </summary>
    public partial class frmWait : Form
    {
        public frmWait()
        {
            InitializeComponent();
        }
    }
}
