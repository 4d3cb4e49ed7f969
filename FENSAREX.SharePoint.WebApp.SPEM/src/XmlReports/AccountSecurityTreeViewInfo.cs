using System;
using System.IO;
using System.Xml;
using DevExpress.Web.ASPxTreeView;

namespace FENSAREX.SharePoint.WebApp.SPEM.XmlReports
{
    /// <summary>
    /// Wraps the tree view and turns its nodes into a flat list of TreeViewNode elements for the
    /// PDF export.
    /// </summary>
    public class AccountSecurityTreeViewInfo
    {
        /// <summary>
        /// Gets or sets the tree view.
        /// </summary>
        /// <value>The tree view.</value>
        public ASPxTreeView TreeView { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSecurityTreeViewInfo"/> class.
        /// </summary>
        /// <param name="treeView">The tree view.</param>
        public AccountSecurityTreeViewInfo(ASPxTreeView treeView)
        {
            TreeView = treeView;
        }

        /// <summary>
        /// Adds the tree view info XML.
        /// </summary>
        /// <param name="xmlParent">The XML parent.</param>
        public void AddTreeViewInfoXml(XmlElement xmlParent)
        {
            // Create element name and isert it into the root element
            XmlElement treeViewInfo = xmlParent.OwnerDocument.CreateElement("TreeViewInfo");
            xmlParent.AppendChild(treeViewInfo);

            // All nodes are expanded before they are walked, so that collapsed branches are still
            // written to the XML.
            TreeView.ExpandAll();

            GenerateTreeViewNodeXml(TreeView.RootNode, treeViewInfo);
        } //end AddTreeViewInfoXml

        /// <summary>
        /// Nodes are written depth first as siblings under one parent element, so nesting is
        /// carried only by tree_level_seq and child_count; a parent is always followed directly by
        /// its children.
        /// </summary>
        private void GenerateTreeViewNodeXml(TreeViewNode currentNode, XmlElement treeViewInfoXml)
        {
            foreach (TreeViewNode item in currentNode.Nodes)
            {
                XmlElement treeViewNode = treeViewInfoXml.OwnerDocument.CreateElement("TreeViewNode");
                treeViewInfoXml.AppendChild(treeViewNode);

                XmlElement nodeDesc = treeViewNode.OwnerDocument.CreateElement("node_desc");
                treeViewNode.AppendChild(nodeDesc);
                nodeDesc.InnerText = item.Text;

                XmlElement treeLevelSeq = treeViewNode.OwnerDocument.CreateElement("tree_level_seq");
                treeViewNode.AppendChild(treeLevelSeq);
                treeLevelSeq.InnerText = GetNodeLevel(item).ToString();

                XmlElement childCount = treeViewNode.OwnerDocument.CreateElement("child_count");
                treeViewNode.AppendChild(childCount);
                childCount.InnerText = item.Nodes.Count.ToString();

                XmlElement image = treeViewNode.OwnerDocument.CreateElement("image");
                treeViewNode.AppendChild(image);
                // Only the lower-cased file name of the icon is kept, for example "Farm.PNG"
                // becomes "farm", which is the name AddIconImages registers.
                image.InnerText = Path.GetFileNameWithoutExtension(item.Image.Url).ToLower();

                GenerateTreeViewNodeXml(item, treeViewInfoXml);
            }
        } //end GenerateTreeViewNodeXml

        /// <summary>
        /// Direct children of the root are level 1, their children level 2, and so on. Ancestors
        /// are compared by Name, so a node sharing the root's Name stops the count early.
        /// </summary>
        private int GetNodeLevel(TreeViewNode node)
        {
            int level = 1;
            TreeViewNode parentNode = node.Parent;

            while (parentNode.Name != node.TreeView.RootNode.Name)
            {
                level++;
                parentNode = parentNode.Parent;
            }

            return level;
        } //end GetNodeLevel
    }
}
