using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class deviceadddevicegroup : Form
    {
        public deviceadddevicegroup()
        {
            InitializeComponent();
        }
    }
}
