using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class databassetting : Form
    {
        public databassetting()
        {
            InitializeComponent();
        }
    }
}
