using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class removedlr : Form
    {
        public removedlr()
        {
            InitializeComponent();
        }
    }
}
