// Stand-in for Telerik's Telerik.Web.UI.RadTreeNodeEventArgs, written for this project.
using System;

namespace Telerik.Web.UI
{
    public class RadTreeNodeEventArgs : EventArgs
    {
        public RadTreeNodeEventArgs(RadTreeNode node)
        {
            Node = node;
        }

        public RadTreeNode Node { get; private set; }
    }
}
