using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class importgroupcurrent : Form
    {
        public importgroupcurrent()
        {
            InitializeComponent();
        }
    }
}
