using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class scansubnet : Form
    {
        public scansubnet()
        {
            InitializeComponent();
        }
    }
}
