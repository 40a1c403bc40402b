using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Xunit;

// Windows Forms controls are made on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OSControl.Editor.Tests
{
    /// <summary>
    /// Opens designs on a DesignerSurface as the main window does.
    /// </summary>
    static class Designs
    {
        public static DesignerSurface Open(XMLDesignerLoader loader)
        {
            ServiceContainer services = new ServiceContainer();
            services.AddService(typeof(ITypeResolutionService), new TypeResolutionService());
            return MainForm.OpenDesign(services, loader);
        }

        public static IDesignerHost Host(DesignerSurface surface)
        {
            return (IDesignerHost)surface.GetService(typeof(IDesignerHost));
        }

        public static Control Add(DesignerSurface surface, System.Type type)
        {
            IDesignerHost host = Host(surface);
            Control control = (Control)host.CreateComponent(type);
            ((Control)host.RootComponent).Controls.Add(control);
            return control;
        }

        public static void Select(DesignerSurface surface, params object[] components)
        {
            ((ISelectionService)surface.GetService(typeof(ISelectionService))).SetSelectedComponents(components);
        }

        /// <summary>
        /// The name of the control that a control sits in, a SplitContainer's panel by its full name.
        /// </summary>
        public static string ParentName(Control control)
        {
            ISite site = control.Parent?.Site;
            return (site as INestedSite)?.FullName ?? site?.Name;
        }

        /// <summary>
        /// The names of the design's components, each control but the form with the control it sits in.
        /// </summary>
        public static string Names(DesignerSurface surface)
        {
            string names = Host(surface).RootComponent.Site.Name;
            foreach (IComponent component in Host(surface).Container.Components)
            {
                if (component != Host(surface).RootComponent)
                {
                    names += string.Format(" {0}({1})", component.Site.Name, ParentName((Control)component));
                }
            }
            return names;
        }
    }
}
