using System;
using System.Windows.Forms;
using ApplicationTools.Controls.Filters;
using ApplicationTools.Data;

namespace ApplicationTools.Example
{
    /// <summary>
    /// Hosts an EntityFilterControl in the main form over a small session of a few entities per view.
    /// F5 refreshes the views from the session.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ApplicationDataSession session = new ApplicationDataSession();
            session.Projects.AddRange(new[] { "North Plant", "Harbour Extension", "Ring Road" });
            session.Layers.AddRange(new[] { "Roads", "Water Mains", "Power Lines" });
            session.Boxes.AddRange(new[] { "Box A-12", "Box B-07" });
            session.Systems.AddRange(new[] { "Drainage", "Street Lighting", "Signals" });
            session.isLoaded = true;
            MainApplicationForm.DataSession = session;

            MainApplicationForm form = new MainApplicationForm();
            form.Text = "EntityFilterControl example";
            form.ClientSize = new System.Drawing.Size(400, 449);
            EntityFilterControl filter = new EntityFilterControl();
            filter.Dock = DockStyle.Left;
            form.Controls.Add(filter);
            filter.PopulateFilterViews();
            Application.Run(form);
        }
    }
}
