using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.Misc;
using ApplicationTools.Controls.Entities;
using ApplicationTools.Data;
using ApplicationTools.Events.Flow;
using ApplicationTools.Properties;

namespace ApplicationTools.Controls.Filters
{
    /// <summary>
    /// EntityFilterControl is a user control that is host for the filter controls that are used to display
    /// filtered data items from the data session on several filtered views.
    /// </summary>
    public partial class EntityFilterControl : UserControl
    {
        #region Class Instance Fields

        // generic items
        protected ToolStripItem[] hoverStrip_items;
        /// <summary>
        /// Starts from the saved base-view setting, but SelectView reads the session's
        /// SelectedViewFilter rather than this field.
        /// </summary>
        protected String _activeView;
        protected ApplicationDataSession _session;
        protected ApplicationForm appf;

        #endregion

        #region Class Constructors

        /// <summary>
        /// EntityFilterControl() creates a new instance & initializes its children controls and context menu behaviors.
        /// </summary>
        public EntityFilterControl()
        {
            // initializes the child controls of this instance. Normally how a user controll class is called.
            // Uses the InitializeComponent() method in EntityFilterControl.Designer that is visually rendered in File View 
            // of this object.
            InitializeComponent();
            // instantiates this instance's associated application session
            _session = MainApplicationForm.DataSession;

            // filter base is the view that should be selected when this object is instantiated.
            _activeView = Settings.Default.EntityFilterControl_BaseView;

            // builds an Event Subscriber to prepare for when a user refreshes the filter views by pressing F5. Initializes handlers for this object.
            EventSubscriber subscriber = new EventSubscriber(MainApplicationForm.Instance);

        }

        #endregion

        #region Private Methods

        private void Views_tabControl_TabSelected(object sender, System.Windows.Forms.TabControlEventArgs e)
        {
            // The tab's Text is the filter key, so a tab title here must match a case label in
            // SelectView exactly, e.g. "Boxer Tree".
            string selectedViewFilter = e.TabPage != null ? e.TabPage.Text : String.Empty;
            ApplicationDataSession session = MainApplicationForm.DataSession;
            // A null session or a page with no title leaves the stored filter as it was, and the
            // view is reselected anyway.
            if (session != null && selectedViewFilter != String.Empty)
            {
                session.SelectedViewFilter = selectedViewFilter;
            }
            // Setting SelectedTab in SelectView can raise Selected again; the page is already
            // selected then, so the second pass only writes the same text back.
            SelectView();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Fills all four trees from the session and then brings back the remembered tab. It does
        /// nothing until the session reports it is loaded.
        /// </summary>
        public void PopulateFilterViews()
        {

            if (_session != null)
            {
                if (_session.isLoaded)
                {
                    projectView.PopulateViewFromSession();
                    layerView.PopulateViewFromSession();
                    sysView.PopulateViewFromSession();
                    boxView.PopulateViewFromSession();
                    SelectView();
                }
            }
        }

        /// <summary>
        /// Picks the tab named by the session's SelectedViewFilter. An empty filter is replaced by
        /// the saved base view first, so the choice survives across sessions.
        /// </summary>
        protected void SelectView()
        {

            // This local hides the _session field and is read fresh from MainApplicationForm, so a
            // session swapped after construction is still seen.
            ApplicationDataSession _session = MainApplicationForm.DataSession;
            if ((_session == null) || !_session.isLoaded) return;
            // A null filter does not match String.Empty here and falls through to the default
            // case.
            if (_session.SelectedViewFilter == String.Empty)
            {
                _session.SelectedViewFilter = Settings.Default.EntityFilterControl_BaseView;
            }
            
            // default the selected filter to the project filter
            switch (_session.SelectedViewFilter)
            {
                case "Project Tree":
                    views_tabControl.SelectedTab = project_tabPage;
                    break;
                case "Layer Tree":
                    views_tabControl.SelectedTab = layer_tabPage;
                    break;
                case "System Tree":
                    views_tabControl.SelectedTab = system_tabPage;
                    break;
                case "Boxer Tree":
                    views_tabControl.SelectedTab = box_tabPage;
                    break;
                // Any unknown name, including a base-view setting that matches no tab title, lands
                // on the project tree.
                default:
                    views_tabControl.SelectedTab = project_tabPage;
                    break;
            }
        }

        #endregion
    }
}
