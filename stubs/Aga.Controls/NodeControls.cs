// Stand-in for the Aga.Controls tree view library (outside control, not served): only the node
// controls and the members the main window's designer sets; they draw nothing.
using System.ComponentModel;

namespace Aga.Controls.Tree
{
    public class TreeColumn : Component
    {
    }
}

namespace Aga.Controls.Tree.NodeControls
{
    public abstract class NodeControl : Component
    {
        public int LeftMargin { get; set; }
        public TreeColumn ParentColumn { get; set; }
    }

    public class NodeIcon : NodeControl
    {
    }

    public class NodeTextBox : NodeControl
    {
        public bool IncrementalSearchEnabled { get; set; }
    }
}
