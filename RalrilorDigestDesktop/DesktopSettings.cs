using System;
using System.Collections.Generic;

namespace Ralrilor.Digest
{
    /// <summary>
    /// What the main window keeps between runs in its data directory: the zoom step and the
    /// names of the items on the quick access toolbar.
    /// </summary>
    [Serializable]
    public class DesktopSettings : Ralrilor.BaseSerializator
    {
        /// <summary>
        /// The settings file name in the data directory.
        /// </summary>
        public static readonly string FileName = "desktop.settings";

        private int _zoom = 2;
        private List<string> _quickBarElements = new List<string>();

        /// <summary>
        /// The zoom slider step (0 to 4); 2 when nothing was saved.
        /// </summary>
        public int Zoom
        {
            get { return _zoom; }
            set { _zoom = value; }
        }

        /// <summary>
        /// Names of the button items on the quick access toolbar.
        /// </summary>
        public List<string> QuickBarElements
        {
            get { return _quickBarElements; }
            set { _quickBarElements = value; }
        }
    }
}
