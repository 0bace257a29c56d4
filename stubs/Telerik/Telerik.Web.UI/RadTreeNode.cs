// Stand-in for Telerik's Telerik.Web.UI.RadTreeNode, written for this project.
// A node kept by its RadTreeView in view state: Text, Value, ToolTip, Attributes (case-insensitive keys), Checked,
// Expanded, Selected, ExpandMode and the child Nodes all come back on postback.
using System.Web.UI;

namespace Telerik.Web.UI
{
    public class RadTreeNode
    {
        private bool selected;

        public RadTreeNode()
        {
            Text = string.Empty;
            Value = string.Empty;
            Attributes = new AttributeCollection(new StateBag(true));
            Nodes = new RadTreeNodeCollection(null, this);
        }

        public string Text { get; set; }

        public string Value { get; set; }

        public string ToolTip { get; set; }

        public AttributeCollection Attributes { get; private set; }

        public bool Checked { get; set; }

        public bool Expanded { get; set; }

        public TreeNodeExpandMode ExpandMode { get; set; }

        public RadTreeNodeCollection Nodes { get; private set; }

        /// <summary>Setting it true clears the selection of every other node of the same tree.</summary>
        public bool Selected
        {
            get { return selected; }
            set
            {
                if (value)
                {
                    RadTreeView tree = TreeView;
                    if (tree != null)
                        foreach (RadTreeNode node in tree.GetAllNodes())
                            node.selected = false;
                }
                selected = value;
            }
        }

        public RadTreeNode ParentNode
        {
            get { return Container == null ? null : Container.Owner; }
        }

        public int Level
        {
            get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
        }

        internal RadTreeNodeCollection Container { get; set; }

        internal RadTreeView TreeView
        {
            get
            {
                RadTreeNode node = this;
                while (node.ParentNode != null)
                    node = node.ParentNode;
                return node.Container == null ? null : node.Container.TreeView;
            }
        }
    }
}
