using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class importevent : Form
    {
        public importevent()
        {
            InitializeComponent();
        }
    }
}
