using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class removeer : Form
    {
        public removeer()
        {
            InitializeComponent();
        }
    }
}
