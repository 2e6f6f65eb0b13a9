using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class servicecontrol : Form
    {
        public servicecontrol()
        {
            InitializeComponent();
        }
    }
}
