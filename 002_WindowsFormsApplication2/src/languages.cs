using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class languages : Form
    {
        public languages()
        {
            InitializeComponent();
        }
    }
}
