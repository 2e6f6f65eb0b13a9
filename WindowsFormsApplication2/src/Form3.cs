/*
 * Menu handlers on Form3 that each open a separate top-level window, without blocking. The service
 * control, subnet scan and general setting handlers subscribe Form3_Load to the child's FormClosed
 * event, so Form3's load logic runs again once that window closes. The subnet scan handler first
 * stops both timers.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Security.Principal;

namespace WindowsFormsApplication2
{
    public partial class Form3 : Form
    {
        
        private void removeDataLogRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click builds a new instance, so repeated clicks open several independent copies
            // of the window.
            removedlr frmremovedlr = new removedlr();

            frmremovedlr.TopLevel = true;
            // Show is non-modal, so the handler returns at once and Form3 stays usable while the
            // child is open.
            frmremovedlr.Show();


        }

        private void removeEventRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            removeer frmremoveer = new removeer();

            frmremoveer.TopLevel = true;
            frmremoveer.Show();
        }

        private void removeGroupCurrentSummaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            removegcs frmremovegcs = new removegcs();

            frmremovegcs.TopLevel = true;
            frmremovegcs.Show();
        }
        private void userListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            userlist frmuserlist = new userlist();

            frmuserlist.TopLevel = true;
            frmuserlist.Show();
        }

        private void serviceControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            servicecontrol frmservicecontrol = new servicecontrol();

            frmservicecontrol.TopLevel = true;
            frmservicecontrol.Show();
            // Closing this window calls Form3_Load, which reloads the main view.
            frmservicecontrol.FormClosed += new FormClosedEventHandler(Form3_Load);
        }

        private void databaseSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            databassetting settingsForm = new databassetting();

            settingsForm.TopLevel = true;
            settingsForm.Show();
        }

        private void scanSubnetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both timers stop before the scan window opens. Nothing in these handlers restarts
            // them.
            timer1.Enabled = false;
            timer2.Enabled = false;

            scansubnet frmscansubnet = new scansubnet();

            frmscansubnet.TopLevel = true;
            frmscansubnet.Show();
            frmscansubnet.FormClosed += new FormClosedEventHandler(Form3_Load);
        }

        private void generalSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            generalsetting frmgeneralsetting = new generalsetting();

            frmgeneralsetting.TopLevel = true;
            frmgeneralsetting.Show();
            // Attaching after Show is fine here, because the user cannot close the window before
            // this handler returns.
            frmgeneralsetting.FormClosed += new FormClosedEventHandler(Form3_Load);
        }



    }
}
