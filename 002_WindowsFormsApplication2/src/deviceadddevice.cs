using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class deviceadddevice : Form
    {
        public deviceadddevice()
        {
            InitializeComponent();
        }
    }
}
