using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class userlist : Form
    {
        public userlist()
        {
            InitializeComponent();
        }
    }
}
