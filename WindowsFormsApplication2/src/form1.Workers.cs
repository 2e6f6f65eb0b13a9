/*
 * Wraps calls to the form's pduinfothread and sendemail in small objects that store the form and
 * one argument, giving each call a parameterless Run entry point.
 */
using System.Windows.Forms;

namespace WindowsFormsApplication2
{
    public partial class form1 : Form
    {
        /// <summary>
        /// Static, so every form1 instance shares these lock objects.
        /// </summary>
        private static object _lock = new object();
        private static object _sendemailLock = new object();

        private sealed class PduInfoWorker
        {
            /// <summary>
            /// Run dereferences owner, so set it before calling Run.
            /// </summary>
            public form1 owner;
            public object o;

            public PduInfoWorker()
            {
            }

            public void Run()
            {
                owner.pduinfothread(o);
            }
        }

        private sealed class SendEmailWorker
        {
            /// <summary>
            /// Run dereferences owner, so set it before calling Run.
            /// </summary>
            public form1 owner;
            public object o;

            public SendEmailWorker()
            {
            }

            public void Run()
            {
                owner.sendemail(o);
            }
        }
    }
}
