/*
 * Describes one browse-tree node: what it shows and wraps is fixed at construction, while its
 * expansion, check and child state stay writable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SharepointLib
{
    public class SPNode
    {
        private string strText;
        /// <summary>
        /// Either a live SharePoint object or a marker string, depending on which method built the
        /// node.
        /// </summary>
        private object objTag;
        private int nImageIndex;
        private SPNodeType nodetype;

        public string Text { get { return strText; } }
        public object Tag { get { return objTag; } }

        public int ImageIndex { get { return nImageIndex; } }
        public SPNodeType Type { get { return nodetype; } }
        
        public bool HasChildren { get; set; }                
        public bool IsChecked { get; set; }
        public bool IsExpanded { get; set; }
        /// <summary>
        /// Null until a caller assigns it.
        /// </summary>
        public List<SPNode> Children { get; set; }

        public SPNode(string text, object tag, int imageindex, SPNodeType type)
        {
            strText = text;
            objTag = tag;
            nImageIndex = imageindex;
            nodetype = type;
        }
    }
}
