using System.Windows.Forms;
using ApplicationTools.Controls.Filters;

namespace ApplicationTools.Events.Flow
{
    /// <summary>
    /// EventSubscriber hooks the main form's keys: F5 refreshes every filter view on the form from the
    /// data session.
    /// </summary>
    public class EventSubscriber
    {
        public EventSubscriber(MainApplicationForm form)
        {
            if (form == null) return;
            form.KeyPreview = true;
            // a static handler is removed first, so a form gets it once however many controls subscribe
            form.KeyDown -= Form_KeyDown;
            form.KeyDown += Form_KeyDown;
        }

        private static void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                RefreshFilterViews(((Control)sender).Controls);
            }
        }

        private static void RefreshFilterViews(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                EntityFilterControl filter = control as EntityFilterControl;
                if (filter != null)
                    filter.PopulateFilterViews();
                else
                    RefreshFilterViews(control.Controls);
            }
        }
    }
}
