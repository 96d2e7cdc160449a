using System.Windows.Forms;

namespace ApplicationTools
{
    /// <summary>
    /// ApplicationForm is the base of the application's forms.
    /// </summary>
    public class ApplicationForm : Form
    {
    }
}
