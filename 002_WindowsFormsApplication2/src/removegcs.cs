using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class removegcs : Form
    {
        public removegcs()
        {
            InitializeComponent();
        }
    }
}
