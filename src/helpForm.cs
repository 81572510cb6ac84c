using System.Windows.Forms;

namespace ChouJiang
{
    /// <summary>
    /// The table draw's keys (F1).
    /// </summary>
    public partial class helpForm : Form
    {
        public helpForm()
        {
            InitializeComponent();
        }
    }
}
