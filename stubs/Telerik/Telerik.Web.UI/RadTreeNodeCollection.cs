// Stand-in for Telerik's Telerik.Web.UI.RadTreeNodeCollection, written for this project.
// The child nodes of a RadTreeView or of a RadTreeNode; adding a node sets its ParentNode.
using System.Collections.ObjectModel;

namespace Telerik.Web.UI
{
    public class RadTreeNodeCollection : Collection<RadTreeNode>
    {
        internal RadTreeNodeCollection(RadTreeView treeView, RadTreeNode owner)
        {
            TreeView = treeView;
            Owner = owner;
        }

        internal RadTreeView TreeView { get; private set; }

        internal RadTreeNode Owner { get; private set; }

        protected override void InsertItem(int index, RadTreeNode item)
        {
            base.InsertItem(index, item);
            item.Container = this;
        }

        protected override void SetItem(int index, RadTreeNode item)
        {
            this[index].Container = null;
            base.SetItem(index, item);
            item.Container = this;
        }

        protected override void RemoveItem(int index)
        {
            this[index].Container = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (RadTreeNode node in this)
                node.Container = null;
            base.ClearItems();
        }
    }
}
