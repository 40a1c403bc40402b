using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using OSControl.Common.Controls;

namespace OSControl.Editor {
    public partial class ToolBoxControl : UserControl, IToolboxService {
        #region private declarations
        /// <summary>
        /// This is a list of OSC supplied controls and the manifest resource for their toolbox
        /// images.
        /// </summary>
        private Dictionary<Type, string> oscControls = new Dictionary<Type, string>() {
            {typeof(OSControl.Common.Controls.Button), "OSControl.Common.Controls.Images.Button.png" },
            {typeof(Chatter), "OSControl.Common.Controls.Images.Chatter.png" },
            {typeof(Fader), "OSControl.Common.Controls.Images.Fader.png" },
            {typeof(Knob), "OSControl.Common.Controls.Images.Knob.png" },
            {typeof(Led), "OSControl.Common.Controls.Images.Led.png" },
            {typeof(Scope), "OSControl.Common.Controls.Images.Scope.png" }
        };

        /// <summary>
        /// This is a list of selected windows controls that are useful for the designer and the
        /// manifest resource for their toolbox images.
        /// </summary>
        private Dictionary<Type, string> winControls = new Dictionary<Type, string> {
            { typeof(System.Windows.Forms.Label), "OSControl.Common.Controls.Images.Label.png" },
            { typeof(System.Windows.Forms.GroupBox), "OSControl.Common.Controls.Images.GroupBox.png" },
            { typeof(System.Windows.Forms.PictureBox), "OSControl.Common.Controls.Images.PictureBox.png" },
            { typeof(System.Windows.Forms.SplitContainer), "OSControl.Common.Controls.Images.SplitContainer.png" },
            { typeof(System.Windows.Forms.TabControl), "OSControl.Common.Controls.Images.TabControl.png" }
        };
        #endregion

        #region constructor
        /// <summary>
        /// InitializeComponent must run first because it creates TrVwControls and ImgLstTree, and
        /// InitTree fills both.
        /// </summary>
        public ToolBoxControl() {
            InitializeComponent();

            InitTree();
        }
        #endregion

        #region IToolboxService Members
        /// <summary>
        /// AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host)
        /// NOT IMPLEMENTED.
        /// </summary>
        /// <param name="creator"></param>
        /// <param name="format"></param>
        /// <param name="host"></param>
        public void AddCreator(ToolboxItemCreatorCallback creator,
                               string format,
                               IDesignerHost host) {
            return;
        }


        /// <summary>
        /// AddCreator(ToolboxItemCreatorCallback creator, string format)
        /// NOT IMPLEMENTED.
        /// </summary>
        /// <param name="creator"></param>
        /// <param name="format"></param>
        public void AddCreator(ToolboxItemCreatorCallback creator, string format) {
            return;
        }


        /// <summary>
        /// AddLinkedToolboxItem(ToolboxItem toolboxItem, String category, IDesignerHost host)
        /// NOT IMPLEMENTED.
        /// </summary>
        /// <param name="toolboxItem"></param>
        /// <param name="category"></param>
        /// <param name="host"></param>
        public void AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host) {
            return;
        }



        /// <summary>
        /// AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host)
        /// NOT IMPLEMENTED.
        /// </summary>
        /// <param name="toolboxItem"></param>
        /// <param name="host"></param>
        public void AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host) {
            return;
        }


        /// <summary>
        /// AddToolboxItem(ToolboxItem toolboxItem, string category)
        /// NOT IMPLEMENTED.
        /// </summary>
        /// <param name="toolboxItem"></param>
        /// <param name="category"></param>
        public void AddToolboxItem(ToolboxItem toolboxItem, string category) {
            return;
        }


        /// <summary>
        /// AddToolboxItem(ToolboxItem toolboxItem)
        /// NOT IMPLEMENTED.
        /// </summary>
        /// <param name="toolboxItem"></param>
        public void AddToolboxItem(ToolboxItem toolboxItem) {
            return;
        }


        /// <summary>
        /// CategoryNames
        /// Return the category names from the toolbox tree view.
        /// </summary>
        public CategoryNameCollection CategoryNames {
            get {
                string[] list = null;
                // Each top-level node is a category, and the names are returned in tree order.
                if (TrVwControls.Nodes.Count > 0) {
                    list = new string[TrVwControls.Nodes.Count];
                    int i = 0;
                    foreach (TreeNode node in TrVwControls.Nodes) {
                        list[i++] = node.Text;
                    }
                }
                return new CategoryNameCollection(list);
            }
        }


        /// <summary>
        /// DeserializeToolboxItem(object serializedObject, IDesignerHost host)
        /// </summary>
        /// <param name="serializedObject"></param>
        /// <param name="host"></param>
        /// <returns></returns>
        public ToolboxItem DeserializeToolboxItem(object serializedObject,
                                                  IDesignerHost host) {
            // The argument must be a DataObject such as SerializeToolboxItem returns, or the cast
            // throws. A DataObject that has no ToolboxItem data gives null.
            return (ToolboxItem)((DataObject)serializedObject).GetData(typeof(ToolboxItem));
        }


        /// <summary>
        /// DeserializeToolboxItem(object serializedObject)
        /// </summary>
        /// <param name="serializedObject"></param>
        /// <returns></returns>
        public ToolboxItem DeserializeToolboxItem(object serializedObject) {
            return (ToolboxItem)((DataObject)serializedObject).GetData(typeof(ToolboxItem));
        }


        /// <summary>
        /// GetSelectedToolboxItem(IDesignerHost host)
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public ToolboxItem GetSelectedToolboxItem(IDesignerHost host) {
            // The host is ignored because this single toolbox serves every surface.
            return GetSelectedToolboxItem();
        }


        /// <summary>
        /// GetSelectedToolboxItem()
        /// </summary>
        /// <returns></returns>
        public ToolboxItem GetSelectedToolboxItem() {
            ToolboxItem retVal = null;
            // Category nodes have no Tag, so selecting a category gives null. A Tag of any other
            // type also gives null through the as cast.
            if (TrVwControls.SelectedNode != null && TrVwControls.SelectedNode.Tag != null) {
                retVal = TrVwControls.SelectedNode.Tag as ToolboxItem;
            }
            return retVal;
        }


        /// <summary>
        /// GetToolboxItems(string category, IDesignerHost host)
        /// </summary>
        /// <param name="category"></param>
        /// <param name="host"></param>
        /// <returns></returns>
        public ToolboxItemCollection GetToolboxItems(string category, IDesignerHost host) {
            return GetToolboxItems(category);
        }


        /// <summary>
        /// GetToolboxItems(string category)
        /// Returns the tag values of all tree nodes under the category
        /// node whose .Text matches the given category.
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public ToolboxItemCollection GetToolboxItems(string category) {
            System.Collections.IList list = new System.Collections.ArrayList();

            if (TrVwControls.Nodes.Count > 0) {
                foreach (TreeNode tvNode in TrVwControls.Nodes) {
                    // Categories match case-insensitively. If no category matches, the result is
                    // an empty collection.
                    if (string.Compare(tvNode.Text, category, true) == 0) {
                        foreach (TreeNode control in tvNode.Nodes) {
                            list.Add(control.Tag);

                        }
                    }
                }
            }
            // Only children of category nodes are collected, and AddControlNode gives each of them
            // a ToolboxItem tag, so the copy into the typed array succeeds.
            ToolboxItem[] items = new ToolboxItem[list.Count];
            list.CopyTo(items, 0);
            return new ToolboxItemCollection(items);
        }


        /// <summary>
        /// GetToolboxItems(IDesignerHost host)
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public ToolboxItemCollection GetToolboxItems(IDesignerHost host) {
            return GetToolboxItems();
        }



        /// <summary>
        /// GetToolboxItems()
        /// Returns the tag values of all control nodes in all categories.
        /// </summary>
        /// <returns></returns>
        public ToolboxItemCollection GetToolboxItems() {
            System.Collections.IList list = new System.Collections.ArrayList();
            if (TrVwControls.Nodes.Count > 0) {
                foreach (TreeNode tvNode in TrVwControls.Nodes) {

                    // Add all the tool box controls in all catagories...
                    foreach (TreeNode control in tvNode.Nodes) {
                        // Only one level below the categories is read. Deeper nodes are never
                        // returned.
                        list.Add(control.Tag);
                    }
                }
            }
            ToolboxItem[] items = new ToolboxItem[list.Count];
            list.CopyTo(items, 0);
            return new ToolboxItemCollection(items);
        }


        /// <summary>
        /// IsSupported(object serializedObject, ICollection filterAttributes)
        /// </summary>
        /// <param name="serializedObject"></param>
        /// <param name="filterAttributes"></param>
        /// <returns></returns>
        public bool IsSupported(object serializedObject, System.Collections.ICollection filterAttributes) {
            // Every object is reported as supported, whatever the filter attributes.
            return true;
        }


        /// <summary>
        /// IsSupported(object serializedObject, IDesignerHost host)
        /// </summary>
        /// <param name="serializedObject"></param>
        /// <param name="host"></param>
        /// <returns></returns>
        public bool IsSupported(object serializedObject, IDesignerHost host) {
            return true;
        }


        /// <summary>
        /// IsToolboxItem(object serializedObject, IDesignerHost host)
        /// </summary>
        /// <param name="serializedObject"></param>
        /// <param name="host"></param>
        /// <returns></returns>
        public bool IsToolboxItem(object serializedObject, IDesignerHost host) {
            // This follows the same casting rule as DeserializeToolboxItem. A DataObject with no
            // ToolboxItem data returns false.
            if (this.DeserializeToolboxItem(serializedObject) != null) {
                return true;
            }
            return false;
        }


        /// <summary>
        /// IsToolboxItem(object serializedObject)
        /// </summary>
        /// <param name="serializedObject"></param>
        /// <returns></returns>
        public bool IsToolboxItem(object serializedObject) {
            if (this.DeserializeToolboxItem(serializedObject) != null) {
                return true;
            }
            return false;
        }


        /// <summary>
        /// RemoveCreator(string format, IDesignerHost host)
        /// NOT IMPLEMENTED.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="host"></param>
        public void RemoveCreator(string format, IDesignerHost host) {
            return;
        }


        /// <summary>
        /// RemoveCreator(string format)
        /// NOT IMPLEMENTED.
        /// </summary>
        /// <param name="format"></param>
        public void RemoveCreator(string format) {
            return;
        }


        /// <summary>
        /// RemoveToolboxItem(ToolboxItem toolboxItem, string category)
        /// NOT IMPLEMENTED.
        /// </summary>
        /// <param name="toolboxItem"></param>
        /// <param name="category"></param>
        public void RemoveToolboxItem(ToolboxItem toolboxItem, string category) {
            return;
        }


        /// <summary>
        /// RemoveToolboxItem(ToolboxItem toolboxItem)
        /// NOT IMPLEMENTED.
        /// </summary>
        /// <param name="toolboxItem"></param>
        public void RemoveToolboxItem(ToolboxItem toolboxItem) {
            return;
        }


        /// <summary>
        /// SelectedCategory
        /// </summary>
        public string SelectedCategory {
            get {
                string name = null;
                if (TrVwControls.Nodes.Count > 0) {
                    if (TrVwControls.SelectedNode != null) {
                        // Only control nodes carry a ToolboxItem, and each sits under a category
                        // node. This check keeps Parent from being read on a top-level node, where
                        // it is null. Selecting a category therefore gives null.
                        if (TrVwControls.SelectedNode.Tag is ToolboxItem) {
                            name = TrVwControls.SelectedNode.Parent.Text;
                        }
                    }
                }
                return name;
            }
            set {
                return;
            }
        }


        /// <summary>
        /// SelectedToolboxItemUsed()
        /// </summary>
        public void SelectedToolboxItemUsed() {
            // Clearing the selection makes GetSelectedToolboxItem return null afterwards, so the
            // used tool is no longer selected.
            TrVwControls.SelectedNode = null;
        }



        /// <summary>
        /// SerializeToolboxItem(ToolboxItem toolboxItem)
        /// </summary>
        /// <param name="toolboxItem"></param>
        /// <returns></returns>
        public object SerializeToolboxItem(ToolboxItem toolboxItem) {
            object obj = null;
            if (toolboxItem != null) {
                // The DataObject stores the item under its type's format, which is the same format
                // DeserializeToolboxItem reads back with GetData(typeof(ToolboxItem)). A null item
                // gives a null result.
                obj = new DataObject(toolboxItem);
            }
            return obj;
        }


        /// <summary>
        /// SetCursor()
        /// NOT IMPLEMENTED.
        /// </summary>
        /// <returns></returns>
        public bool SetCursor() {
            // Returning false tells the caller that the toolbox did not set the cursor.
            return false;
        }


        /// <summary>
        /// SetSelectedToolboxItem(ToolboxItem toolboxItem)
        /// NOT IMPLEMENTED.
        /// </summary>
        /// <param name="toolboxItem"></param>
        public void SetSelectedToolboxItem(ToolboxItem toolboxItem) {
            return;
        }
        #endregion

        #region private methods
        /// <summary>
        /// InitTree()
        /// Initializes the tree with the OSC controls and defines categories for the controls.
        /// </summary>
        private void InitTree() {
            // Clearing first keeps a second call from adding duplicate categories.
            TrVwControls.Nodes.Clear();
            TreeNode osc = new TreeNode("OSC Controls");
            // The node texts "OSC Controls" and "Windows Controls" are the category names that
            // GetToolboxItems(category) and CategoryNames work with.
            TrVwControls.Nodes.Add(osc);
            foreach(var control in oscControls) {
                AddControlNode(control.Key, control.Value, osc);
            }
            // Expanding after the children are added shows every control without a click.
            osc.Expand();

            TreeNode win = new TreeNode("Windows Controls");
            TrVwControls.Nodes.Add(win);
            foreach(var control in winControls) {
                AddControlNode(control.Key, control.Value, win);
            }
            win.Expand();
        }


        /// <summary>
        /// AddControlNode(Type control, string image, TreeNode category)
        /// Adds a control node to the tree under a specific category.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="image"></param>
        /// <param name="category"></param>
        private void AddControlNode(Type control, string image, TreeNode category) {
            // A ToolboxItem built from a Type takes its DisplayName from the type's short name,
            // for example "Fader", and the node shows that text.
            ToolboxItem tbtool = new ToolboxItem(control);

            // This links the embedded resource picture to the correct type of control...
            var controlsAssembly = Assembly.GetAssembly(typeof(IOscControl));
            // Images are read from the assembly that defines IOscControl, so every resource name
            // in both dictionaries must be a full manifest resource name in that assembly. A name
            // that is not found there makes the image load throw, and the toolbox is left unbuilt.
            Image toolBoxImage = Image.FromStream(controlsAssembly.GetManifestResourceStream(image));

            if (toolBoxImage != null) {
                ImgLstTree.Images.Add(control.ToString(), toolBoxImage);
            }
            TreeNode unit = new TreeNode(tbtool.DisplayName);
            // Every lookup in this class reads the ToolboxItem kept in Tag. Category nodes leave
            // Tag null, and that is how the code tells a category from a control.
            unit.Tag = tbtool;
            // The image key is the type's full name, for example "System.Windows.Forms.Label", so
            // two controls with the same short name still get separate icons. Category nodes set
            // no key and fall back to index 0, the directory icon set in the designer file.
            // SelectedImageKey repeats the key so the icon stays the same when the node is
            // selected.
            unit.ImageKey = control.ToString();
            unit.SelectedImageKey = unit.ImageKey;
            category.Nodes.Add(unit);
        }


        /// <summary>
        /// TrVwControls_ItemDrag(object sender, ItemDragEventArgs e)
        /// Handled event that initiates a drag-drop on an control node.
        /// Serializes the control node's tag value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrVwControls_ItemDrag(object sender, ItemDragEventArgs e) {
            // Dragging a category node finds no ToolboxItem, so no drag starts.
            ToolboxItem toolItem = ((TreeNode)e.Item).Tag as ToolboxItem;
            if (toolItem != null) {
                DataObject dobj = (DataObject)SerializeToolboxItem(toolItem);
                // Copy is the only effect offered, so a drop creates a new component and the
                // toolbox keeps its item. DoDragDrop returns only after the drop ends.
                DoDragDrop(dobj, DragDropEffects.Copy);
            }
        }
        #endregion
    }
}
