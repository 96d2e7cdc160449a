using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ApplicationTools.Data;

namespace ApplicationTools.Controls.Entities
{
    /// <summary>
    /// EntityView is a tree that lists one kind of entity of the data session.
    /// </summary>
    public class EntityView : TreeView
    {
        private readonly Func<ApplicationDataSession, IEnumerable<string>> _entities;

        protected EntityView(Func<ApplicationDataSession, IEnumerable<string>> entities)
        {
            _entities = entities;
        }

        /// <summary>
        /// Whether the host may refresh the node labels; kept for the host.
        /// </summary>
        public bool AllowLabelRefresh { get; set; }

        /// <summary>
        /// Shows a check box beside each entity.
        /// </summary>
        public bool CheckBoxMode
        {
            get { return CheckBoxes; }
            set { CheckBoxes = value; }
        }

        /// <summary>
        /// The title of the task pane that shows this view.
        /// </summary>
        public string TaskPaneTitle { get; set; }

        /// <summary>
        /// Refills the tree with the session's entities of this view; empty while no session is loaded.
        /// </summary>
        public void PopulateViewFromSession()
        {
            ApplicationDataSession session = MainApplicationForm.DataSession;
            BeginUpdate();
            Nodes.Clear();
            if (session != null && session.isLoaded)
            {
                foreach (string entity in _entities(session))
                    Nodes.Add(entity);
            }
            EndUpdate();
        }
    }

    /// <summary>ProjectView lists the session's projects.</summary>
    public class ProjectView : EntityView
    {
        public ProjectView() : base(session => session.Projects) { }
    }

    /// <summary>LayerView lists the session's layers.</summary>
    public class LayerView : EntityView
    {
        public LayerView() : base(session => session.Layers) { }
    }

    /// <summary>BoxView lists the session's boxes.</summary>
    public class BoxView : EntityView
    {
        public BoxView() : base(session => session.Boxes) { }
    }

    /// <summary>SystemView lists the session's systems.</summary>
    public class SystemView : EntityView
    {
        public SystemView() : base(session => session.Systems) { }
    }
}
