using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class generalsetting : Form
    {
        public generalsetting()
        {
            InitializeComponent();
        }
    }
}
