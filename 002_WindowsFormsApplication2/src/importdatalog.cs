using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class importdatalog : Form
    {
        public importdatalog()
        {
            InitializeComponent();
        }
    }
}
