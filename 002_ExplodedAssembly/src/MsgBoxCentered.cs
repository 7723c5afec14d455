using System;
using System.Windows.Forms;

namespace ExplodedAssembly
{
    /// <summary>
    /// A message box centred on the active window of the application.
    /// </summary>
    public class MsgBoxCentered
    {
        public DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(Form.ActiveForm, text, caption, buttons, icon);
        }
    }
}
