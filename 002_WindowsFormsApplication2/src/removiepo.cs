using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class removiepo : Form
    {
        public removiepo()
        {
            InitializeComponent();
        }
    }
}
