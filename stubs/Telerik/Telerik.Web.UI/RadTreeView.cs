// Stand-in for Telerik's Telerik.Web.UI.RadTreeView, written for this project.
// Renders the nodes as nested <ul><li> lists inside <div id="ClientID">. The whole tree (texts, values, attributes,
// check and select states) is kept in view state; on postback the check boxes and the selection posted by the
// browser are applied to it before Page_Load's postback code runs.
// Client side (path = the node's indexes from the root joined by "_", e.g. "0_2_1"):
// - each <li> carries data-path, data-value and data-<attribute name in lower case> for each of the node's Attributes;
// - with CheckBoxes=true each node has <input type="checkbox" name="UniqueID$c<path>" id="ClientID_c<path>">;
// - <input type="hidden" name="UniqueID" id="ClientID_sel"> holds the path of the selected node;
// - clicking a node's text (<span class="rtIn">, class "rtIn rtSelected" when selected) selects it, then calls
//   window[OnClientNodeClicked](li) when that is set, then posts back (NodeClick) when NodeClick has a handler;
// - a ServerSide node shows a "+" link (posts back, raises NodeExpand and sets Expanded) or, when expanded with
//   children, a "-" link (raises NodeCollapse and clears Expanded). ClientSide children are always shown.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadTreeView : WebControl, IPostBackDataHandler, IPostBackEventHandler
    {
        private const string SelectScript =
            "function RadTreeView_select(span,id){" +
            "var t=document.getElementById(id),s=t.querySelectorAll('span.rtSelected');" +
            "for(var i=0;i<s.length;i++)s[i].className='rtIn';" +
            "span.className='rtIn rtSelected';" +
            "document.getElementById(id+'_sel').value=span.parentNode.getAttribute('data-path');}";

        private readonly RadTreeNodeCollection nodes;

        public RadTreeView() : base(HtmlTextWriterTag.Div)
        {
            nodes = new RadTreeNodeCollection(this, null);
        }

        public event RadTreeNodeEventHandler NodeClick;

        public event RadTreeNodeEventHandler NodeExpand;

        public event RadTreeNodeEventHandler NodeCollapse;

        public RadTreeNodeCollection Nodes
        {
            get { return nodes; }
        }

        /// <summary>
        /// Plain check boxes only: this stub has no CheckedNodes, TriStateCheckBoxes or
        /// CheckChildNodes, which Telerik's RadTreeView offers, so checked nodes are found through
        /// GetAllNodes.
        /// </summary>
        public bool CheckBoxes
        {
            get { return ViewState["CheckBoxes"] != null && (bool)ViewState["CheckBoxes"]; }
            set { ViewState["CheckBoxes"] = value; }
        }

        /// <summary>Name of a client function called with the clicked node's &lt;li&gt; element.</summary>
        public string OnClientNodeClicked
        {
            get { return (string)ViewState["OnClientNodeClicked"] ?? string.Empty; }
            set { ViewState["OnClientNodeClicked"] = value; }
        }

        /// <summary>
        /// A node's Selected setter clears every other node, so at most one is selected; Telerik's
        /// RadTreeView can also allow several (MultipleSelect, SelectedNodes), which this stub
        /// lacks.
        /// </summary>
        public RadTreeNode SelectedNode
        {
            get
            {
                foreach (RadTreeNode node in GetAllNodes())
                    if (node.Selected)
                        return node;
                return null;
            }
        }

        public string SelectedValue
        {
            get { return SelectedNode == null ? string.Empty : SelectedNode.Value; }
        }

        /// <summary>Every node, depth first, parents before their children.</summary>
        public IList<RadTreeNode> GetAllNodes()
        {
            var all = new List<RadTreeNode>();
            AddAll(nodes, all);
            return all;
        }

        public RadTreeNode FindNodeByValue(string value)
        {
            foreach (RadTreeNode node in GetAllNodes())
                if (node.Value == value)
                    return node;
            return null;
        }

        public void UncheckAllNodes()
        {
            foreach (RadTreeNode node in GetAllNodes())
                node.Checked = false;
        }

        private static void AddAll(RadTreeNodeCollection from, List<RadTreeNode> to)
        {
            foreach (RadTreeNode node in from)
            {
                to.Add(node);
                AddAll(node.Nodes, to);
            }
        }

        private RadTreeNode FindByPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            RadTreeNodeCollection level = nodes;
            RadTreeNode node = null;
            foreach (string part in path.Split('_'))
            {
                int index;
                if (!int.TryParse(part, out index) || index < 0 || index >= level.Count)
                    return null;
                node = level[index];
                level = node.Nodes;
            }
            return node;
        }

        private static string PathOf(string parentPath, int index)
        {
            return parentPath == null ? index.ToString() : parentPath + "_" + index;
        }

        // ---- view state: the tree as nested object[] ----

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), SaveNodes(nodes));
        }

        protected override void LoadViewState(object savedState)
        {
            var pair = savedState as Pair;
            if (pair == null)
            {
                base.LoadViewState(savedState);
                return;
            }
            base.LoadViewState(pair.First);
            nodes.Clear();
            LoadNodes((object[])pair.Second, nodes);
        }

        private static object[] SaveNodes(RadTreeNodeCollection list)
        {
            var saved = new object[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                RadTreeNode node = list[i];
                var keys = new object[node.Attributes.Count];
                var values = new object[node.Attributes.Count];
                int k = 0;
                foreach (string key in node.Attributes.Keys)
                {
                    keys[k] = key;
                    values[k++] = node.Attributes[key];
                }
                saved[i] = new object[]
                {
                    node.Text, node.Value, node.ToolTip, (int)node.ExpandMode, node.Expanded, node.Checked, node.Selected,
                    keys, values, SaveNodes(node.Nodes)
                };
            }
            return saved;
        }

        private static void LoadNodes(object[] saved, RadTreeNodeCollection list)
        {
            if (saved == null)
                return;
            foreach (object[] s in saved)
            {
                var node = new RadTreeNode
                {
                    Text = (string)s[0],
                    Value = (string)s[1],
                    ToolTip = (string)s[2],
                    ExpandMode = (TreeNodeExpandMode)(int)s[3],
                    Expanded = (bool)s[4],
                    Checked = (bool)s[5]
                };
                var keys = (object[])s[7];
                var values = (object[])s[8];
                for (int k = 0; k < keys.Length; k++)
                    node.Attributes[(string)keys[k]] = (string)values[k];
                list.Add(node);
                if ((bool)s[6])
                    node.Selected = true;
                LoadNodes((object[])s[9], node.Nodes);
            }
        }

        // ---- postback ----

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string selectedPath = postCollection[UniqueID];
            if (selectedPath == null)
                return false; // this tree was not in the posted form
            if (CheckBoxes)
                ApplyChecks(nodes, null, postCollection);
            RadTreeNode selected = FindByPath(selectedPath);
            if (selected != null)
                selected.Selected = true;
            return false;
        }

        private void ApplyChecks(RadTreeNodeCollection list, string parentPath, NameValueCollection postCollection)
        {
            for (int i = 0; i < list.Count; i++)
            {
                string path = PathOf(parentPath, i);
                list[i].Checked = postCollection[UniqueID + "$c" + path] != null;
                ApplyChecks(list[i].Nodes, path, postCollection);
            }
        }

        /// <summary>
        /// Empty here: changing a check box raises no server event, while Telerik's RadTreeView has
        /// a NodeCheck event.
        /// </summary>
        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            string[] parts = (eventArgument ?? string.Empty).Split(new[] { ':' }, 2);
            RadTreeNode node = parts.Length == 2 ? FindByPath(parts[1]) : null;
            if (node == null)
                return;
            var args = new RadTreeNodeEventArgs(node);
            switch (parts[0])
            {
                case "click":
                    node.Selected = true;
                    if (NodeClick != null) NodeClick(this, args);
                    break;
                case "expand":
                    node.Expanded = true;
                    if (NodeExpand != null) NodeExpand(this, args);
                    break;
                case "collapse":
                    node.Expanded = false;
                    if (NodeCollapse != null) NodeCollapse(this, args);
                    break;
            }
        }

        // ---- rendering ----

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.RegisterRequiresPostBack(this);
            Page.ClientScript.GetPostBackEventReference(this, string.Empty);
            Page.ClientScript.RegisterClientScriptBlock(typeof(RadTreeView), "select", SelectScript, true);
        }

        /// <summary>
        /// The markup differs from Telerik's, which renders its lists with classes such as rtUL and
        /// rtLI and keeps client state in a hidden ClientState field; scripts written against
        /// Telerik's client API, such as $find and get_nodes, do not work on this output.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            RadTreeNode selected = SelectedNode;
            string selectedPath = string.Empty;
            foreach (var pair in Walk(nodes, null))
                if (pair.Key == selected)
                    selectedPath = pair.Value;
            writer.Write("<input type=\"hidden\" name=\"" + Attr(UniqueID) + "\" id=\"" + Attr(ClientID) + "_sel\" value=\"" +
                Attr(selectedPath) + "\" />");
            RenderList(writer, nodes, null);
        }

        private static IEnumerable<KeyValuePair<RadTreeNode, string>> Walk(RadTreeNodeCollection list, string parentPath)
        {
            for (int i = 0; i < list.Count; i++)
            {
                string path = PathOf(parentPath, i);
                yield return new KeyValuePair<RadTreeNode, string>(list[i], path);
                foreach (var child in Walk(list[i].Nodes, path))
                    yield return child;
            }
        }

        private void RenderList(HtmlTextWriter writer, RadTreeNodeCollection list, string parentPath)
        {
            if (list.Count == 0)
                return;
            writer.Write("<ul>");
            for (int i = 0; i < list.Count; i++)
            {
                RadTreeNode node = list[i];
                string path = PathOf(parentPath, i);
                writer.Write("<li data-path=\"" + path + "\" data-value=\"" + Attr(node.Value) + "\"");
                foreach (string key in node.Attributes.Keys)
                    writer.Write(" data-" + Attr(key.ToLowerInvariant()) + "=\"" + Attr(node.Attributes[key]) + "\"");
                if (!string.IsNullOrEmpty(node.ToolTip))
                    writer.Write(" title=\"" + Attr(node.ToolTip) + "\"");
                writer.Write(">");
                if (node.ExpandMode == TreeNodeExpandMode.ServerSide)
                {
                    if (!node.Expanded)
                        writer.Write("<a class=\"rtPlus\" href=\"javascript:" + Attr(PostBack("expand:" + path)) + "\">+</a> ");
                    else if (node.Nodes.Count > 0)
                        writer.Write("<a class=\"rtMinus\" href=\"javascript:" + Attr(PostBack("collapse:" + path)) + "\">-</a> ");
                }
                if (CheckBoxes)
                    writer.Write("<input type=\"checkbox\" name=\"" + Attr(UniqueID + "$c" + path) + "\" id=\"" +
                        Attr(ClientID + "_c" + path) + "\"" + (node.Checked ? " checked=\"checked\"" : string.Empty) + " /> ");
                string onclick = "RadTreeView_select(this," + HttpUtility.JavaScriptStringEncode(ClientID, true) + ");";
                if (OnClientNodeClicked.Length > 0)
                    onclick += "if(window[" + HttpUtility.JavaScriptStringEncode(OnClientNodeClicked, true) + "])window[" +
                        HttpUtility.JavaScriptStringEncode(OnClientNodeClicked, true) + "](this.parentNode);";
                if (NodeClick != null)
                    onclick += PostBack("click:" + path) + ";";
                writer.Write("<span class=\"" + (node.Selected ? "rtIn rtSelected" : "rtIn") + "\" onclick=\"" + Attr(onclick) + "\">" +
                    HttpUtility.HtmlEncode(node.Text) + "</span>");
                RenderList(writer, node.Nodes, path);
                writer.Write("</li>");
            }
            writer.Write("</ul>");
        }

        private string PostBack(string argument)
        {
            return Page.ClientScript.GetPostBackEventReference(this, argument);
        }

        private static string Attr(string value)
        {
            return HttpUtility.HtmlAttributeEncode(value ?? string.Empty);
        }
    }
}
