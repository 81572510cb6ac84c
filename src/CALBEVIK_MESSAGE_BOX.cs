using System.Windows.Forms;

namespace ChouJiang
{
    /// <summary>
    /// Dialog that shows the licence message in messageBoxInfo.
    /// </summary>
    public partial class CALBEVIK_MESSAGE_BOX : Form
    {
        public CALBEVIK_MESSAGE_BOX()
        {
            InitializeComponent();
        }

        public string messageBoxInfo
        {
            get { return label_info.Text; }
            set { label_info.Text = value; }
        }
    }
}
