// Stand-in for the maker's framework (namespace TELRAVIK.Forms): the base classes of the
// library's forms and dialogs.
using System.Windows.Forms;

namespace TELRAVIK.Forms
{
    /// <summary>The base of the library's forms.</summary>
    public class FormBase : Form
    {
    }

    /// <summary>The base of the library's dialogs: a fixed frame, centred, out of the task bar.</summary>
    public class DialogBase : FormBase
    {
        public DialogBase()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
