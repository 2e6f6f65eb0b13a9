using System;
using System.ServiceProcess;
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    /// <summary>
    /// Shows the status of the service newPDUservice and starts and stops it, as login_Load does
    /// at each start. The service reads stmp.period only when it starts, so a new log period
    /// reaches it with a stop and start here. The main window shows the status again when this
    /// window closes.
    /// </summary>
    public partial class servicecontrol : Form
    {
        public servicecontrol()
        {
            InitializeComponent();
        }

        private void servicecontrol_Load(object sender, EventArgs e)
        {
            ShowStatus();
        }

        private void ShowStatus()
        {
            try
            {
                ServiceController sc = new ServiceController("newPDUservice");
                statuslabel.Text = sc.Status.ToString();
            }
            catch (InvalidOperationException)
            {
                statuslabel.Text = "Not installed";
            }
        }

        private void startbutton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                ServiceController sc = new ServiceController("newPDUservice");
                TimeSpan timeout = TimeSpan.FromMilliseconds(10000);
                sc.Start();
                sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Service Control");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            ShowStatus();
        }

        private void stopbutton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                ServiceController sc = new ServiceController("newPDUservice");
                TimeSpan timeout = TimeSpan.FromMilliseconds(10000);
                sc.Stop();
                sc.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Service Control");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            ShowStatus();
        }

        private void refreshbutton_Click(object sender, EventArgs e)
        {
            ShowStatus();
        }

        private void closebutton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
