using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class deviceeditpdu : Form
    {
        public deviceeditpdu()
        {
            InitializeComponent();
        }

        /// <summary>Set by the caller before Show().</summary>
        public string TextBoxMsg { get; set; }

        public string TextBoxMsg2 { get; set; }
    }
}
