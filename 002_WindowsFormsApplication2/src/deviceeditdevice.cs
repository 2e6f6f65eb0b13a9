using System;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class deviceeditdevice : Form
    {
        public deviceeditdevice()
        {
            InitializeComponent();
        }

        /// <summary>Set by the caller before Show().</summary>
        public string TextBoxMsg { get; set; }
    }
}
