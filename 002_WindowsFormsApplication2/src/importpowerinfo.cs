using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class importpowerinfo : Form
    {
        public importpowerinfo()
        {
            InitializeComponent();
        }
    }
}
