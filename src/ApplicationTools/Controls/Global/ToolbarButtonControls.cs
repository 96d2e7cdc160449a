using System.Windows.Forms;

namespace ApplicationTools.Controls.Global
{
    /// <summary>The button bar under the project tree.</summary>
    public class ProjectToolbarButtonControl : UserControl
    {
    }

    /// <summary>The button bar under the layer tree.</summary>
    public class LayerToolbarButtonControl : UserControl
    {
    }

    /// <summary>The button bar under the system tree.</summary>
    public class SystemToolbarButtonControl : UserControl
    {
    }

    /// <summary>The button bar under the box tree.</summary>
    public class BoxViewToolbarButtonControl : UserControl
    {
    }
}
