using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using OSControl.Common.Serialization;

namespace OSControl.Editor
{
    /// <summary>
    /// The main window: the toolbox at the left, the design in the middle, the property grid at
    /// the right, and the File and Edit menus.
    /// </summary>
    class MainForm : Form
    {
        private ServiceContainer services = new ServiceContainer();
        private ToolBoxControl toolBox = new ToolBoxControl();
        private PropertyGrid propertyGrid = new PropertyGrid();
        private ToolStripMenuItem editMenu;
        private DesignerSurface surface;
        private XMLDesignerLoader loader;
        private Control view;

        public MainForm(string filename)
        {
            // Every design's surface is made on this one container, so all share the toolbox.
            services.AddService(typeof(IToolboxService), toolBox);
            services.AddService(typeof(ITypeResolutionService), new TypeResolutionService());

            MenuStrip menu = new MenuStrip();
            menu.Items.Add(new ToolStripMenuItem("&File", null,
                Item("&New", Keys.Control | Keys.N, (sender, e) => { if (AskToSave()) LoadDesign(null); }),
                Item("&Open...", Keys.Control | Keys.O, (sender, e) => OpenFile()),
                Item("&Save", Keys.Control | Keys.S, (sender, e) => Save(false)),
                Item("Save &As...", Keys.None, (sender, e) => Save(true)),
                Item("E&xit", Keys.None, (sender, e) => Close())));
            editMenu = new ToolStripMenuItem("&Edit", null,
                Item("&Undo", Keys.Control | Keys.Z, (sender, e) => surface.UndoAction()),
                Item("&Redo", Keys.Control | Keys.Y, (sender, e) => surface.RedoAction()),
                Item("Cu&t", Keys.Control | Keys.X, (sender, e) => surface.CutSelectedControl()),
                Item("&Copy", Keys.Control | Keys.C, (sender, e) => surface.CopySelectedControl()),
                Item("&Paste", Keys.Control | Keys.V, (sender, e) => surface.PasteCopiedControl()),
                Item("&Delete", Keys.Delete, (sender, e) => surface.DeleteSelectedControl()));
            menu.Items.Add(editMenu);

            toolBox.Dock = DockStyle.Left;
            propertyGrid.Dock = DockStyle.Right;
            propertyGrid.Width = 250;
            // While the property grid has the focus, the Edit menu's keys edit its text.
            propertyGrid.Enter += (sender, e) => EnableEditItems(false);
            propertyGrid.Leave += (sender, e) => EnableEditItems(true);
            Controls.Add(propertyGrid);
            Controls.Add(toolBox);
            Controls.Add(menu);
            MainMenuStrip = menu;
            Text = "OSC control surface editor";
            Size = new Size(1000, 700);

            if (filename == null || !LoadDesign(filename))
            {
                LoadDesign(null);
            }
        }

        /// <summary>
        /// Loads a design from a file, or a blank design when filename is null, on a new surface.
        /// A load that builds no form leaves the design that was open before in place.
        /// </summary>
        /// <param name="filename">the file to open, or null</param>
        /// <returns>true when the design was loaded</returns>
        private bool LoadDesign(string filename)
        {
            XMLDesignerLoader newLoader = new XMLDesignerLoader();
            newLoader.Filename = filename;
            DesignerSurface newSurface = OpenDesign(services, newLoader);
            IDesignerHost host = (IDesignerHost)newSurface.GetService(typeof(IDesignerHost));
            if (host.RootComponent == null)
            {
                return false;
            }

            // Mono's DesignSurface.Dispose throws in MenuCommandService.Dispose, so only the view
            // of the old design, which holds its form and controls, is disposed.
            if (view != null)
            {
                view.Dispose();
            }
            surface = newSurface;
            loader = newLoader;
            view = (Control)surface.View;
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
            view.BringToFront();

            ISelectionService selection = (ISelectionService)surface.GetService(typeof(ISelectionService));
            selection.SelectionChanged += (sender, e) =>
            {
                propertyGrid.SelectedObjects = new ArrayList(selection.GetSelectedComponents()).ToArray();
                // A click on the design selects without taking the focus from the property grid,
                // and Mono's grid gets no Leave when the design takes it once the grid is filled.
                BeginInvoke((Action)(() =>
                {
                    view.Focus();
                    EnableEditItems(true);
                }));
            };
            propertyGrid.SelectedObject = host.RootComponent;

            // Mono's designer takes no toolbox item dropped on the design, so the form takes it.
            Control root = (Control)host.RootComponent;
            DragEventHandler allowToolboxItem = (sender, e) =>
            {
                if (toolBox.IsToolboxItem(e.Data))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            };
            root.DragEnter += allowToolboxItem;
            root.DragOver += allowToolboxItem;
            root.DragDrop += (sender, e) =>
            {
                if (toolBox.IsToolboxItem(e.Data))
                {
                    IComponent[] components = toolBox.DeserializeToolboxItem(e.Data).CreateComponents(host);
                    foreach (Control control in components)
                    {
                        control.Location = root.PointToClient(new Point(e.X, e.Y));
                        root.Controls.Add(control);
                    }
                    selection.SetSelectedComponents(components);
                }
            };
            return true;
        }

        /// <summary>
        /// Makes a design surface on the services and loads a design into it with the loader.
        /// </summary>
        internal static DesignerSurface OpenDesign(IServiceProvider services, XMLDesignerLoader loader)
        {
            DesignerSurface surface = new DesignerSurface(services);
            // Mono's undo engine would record the load, and undo would then take the form away.
            UndoEngine undoEngine = (UndoEngine)surface.GetService(typeof(UndoEngine));
            undoEngine.Enabled = false;
            surface.BeginLoad(loader);
            undoEngine.Enabled = true;
            ((IExtenderProviderService)surface.GetService(typeof(IExtenderProviderService))).AddExtenderProvider(new NameExtenderProvider());

            // Mono's undo engine brings a control back without the control it sat in, so the
            // parent that each control leaves is kept, and undo and redo put it back there.
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            IComponentChangeService changes = (IComponentChangeService)surface.GetService(typeof(IComponentChangeService));
            Dictionary<string, string> parents = new Dictionary<string, string>();
            changes.ComponentRemoving += (sender, e) =>
            {
                Control control = e.Component as Control;
                if (control != null && control.Parent != null && control.Parent.Site != null)
                {
                    parents[control.Site.Name] = FormFactory.NameOf(control.Parent.Site);
                }
            };
            changes.ComponentAdded += (sender, e) =>
            {
                string parent;
                if (undoEngine.UndoInProgress && parents.TryGetValue(e.Component.Site.Name, out parent))
                {
                    Find((Control)host.RootComponent, parent)?.Controls.Add((Control)e.Component);
                }
            };
            return surface;
        }

        /// <summary>
        /// The control of that name among the control and all the controls in it, or null.
        /// </summary>
        private static Control Find(Control control, string name)
        {
            if (control.Site != null && FormFactory.NameOf(control.Site) == name)
            {
                return control;
            }
            foreach (Control child in control.Controls)
            {
                Control found = Find(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private void OpenFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
                if (AskToSave() && dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadDesign(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Saves the design, asking for a file name when askName is set or the design has none.
        /// </summary>
        /// <returns>false when the user cancelled</returns>
        private bool Save(bool askName)
        {
            if (!askName && !string.IsNullOrEmpty(loader.Filename))
            {
                loader.SaveToFile();
                return true;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "XML files (*.xml)|*.xml";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                loader.SaveToFile(dialog.FileName);
                return true;
            }
        }

        /// <summary>
        /// Asks whether to save a changed design: Yes saves, No goes on, Cancel stops.
        /// </summary>
        /// <returns>true when the caller may go on</returns>
        private bool AskToSave()
        {
            if (!loader.DesignHasChanged)
            {
                return true;
            }
            switch (MessageBox.Show(this, "Save the changes to the design?", Text, MessageBoxButtons.YesNoCancel))
            {
                case DialogResult.Yes:
                    return Save(false);
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Makes a menu item; the shortcut keys are set apart, as Mono's constructor drops them.
        /// </summary>
        private static ToolStripMenuItem Item(string text, Keys shortcutKeys, EventHandler onClick)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, null, onClick);
            item.ShortcutKeys = shortcutKeys;
            return item;
        }

        /// <summary>
        /// Mono runs a disabled menu's shortcut keys, so each Edit item is disabled itself.
        /// </summary>
        private void EnableEditItems(bool enabled)
        {
            foreach (ToolStripItem item in editMenu.DropDownItems)
            {
                item.Enabled = enabled;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            e.Cancel = !AskToSave();
            base.OnFormClosing(e);
        }
    }
}
