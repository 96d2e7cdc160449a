using System;
using System.Collections.Generic;

namespace ApplicationTools.Data
{
    /// <summary>
    /// ApplicationDataSession holds the entities of the open data, one list per filtered view, and the
    /// view the user last chose.
    /// </summary>
    public class ApplicationDataSession
    {
        /// <summary>
        /// True once the entities are in; the views stay empty until then.
        /// </summary>
        public bool isLoaded;

        public readonly List<string> Projects = new List<string>();
        public readonly List<string> Layers = new List<string>();
        public readonly List<string> Boxes = new List<string>();
        public readonly List<string> Systems = new List<string>();

        /// <summary>
        /// The title of the chosen filter view; empty until one is chosen.
        /// </summary>
        public string SelectedViewFilter { get; set; } = String.Empty;
    }
}
