using System;
using System.Windows.Forms;

namespace SytaNor.Clients.CommonForms.Utility
{
    /// <summary>
    /// Shows a message box on the thread that made the form. The compose forms report from their
    /// BackgroundWorker; a box made on the worker's thread would paint and run its own message
    /// loop beside the form's, which Mono's WinForms and GDI+ do not bear.
    /// </summary>
    public static class MessageBoxHelper
    {
        public static DialogResult Show(Control form, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            return (DialogResult)form.Invoke(new Func<DialogResult>(() => MessageBox.Show(text, caption, buttons, icon, defaultButton)));
        }
    }
}
