using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using OSControl.Common.Controls;
using OSControl.Common.Serialization.Schema;

namespace OSControl.Common.Serialization
{
    /// <summary>
    /// Converts between designed forms and their XML documents
    /// </summary>
    public static class FormFactory
    {
        /// <summary>
        /// Creates the OscForm and its controls through the designer host
        /// </summary>
        /// <param name="oscForm">the design read from a file</param>
        /// <param name="host">the designer loader host that creates the components</param>
        public static void CreateWinForm(OSControlForm oscForm, IDesignerLoaderHost host)
        {
            Form form = (Form)host.CreateComponent(typeof(OscForm), oscForm.Name);
            form.Text = oscForm.Text;
            form.Size = new Size(oscForm.Width, oscForm.Height);

            // All controls are created before any is placed, so a parent may come later in the file.
            Dictionary<string, Control> controls = new Dictionary<string, Control>();
            controls[oscForm.Name] = form;
            foreach (OSControlElement element in oscForm.Controls)
            {
                Control control = (Control)host.CreateComponent(host.GetType(element.Type), element.Name);
                control.Text = element.Text;
                control.Bounds = new Rectangle(element.X, element.Y, element.Width, element.Height);
                controls[element.Name] = control;
                foreach (Control child in control.Controls)
                {
                    // Nested controls, such as a SplitContainer's panels, come with their control.
                    if (child.Site is INestedSite)
                    {
                        controls[NameOf(child.Site)] = child;
                    }
                }
            }
            foreach (OSControlElement element in oscForm.Controls)
            {
                controls[element.Parent].Controls.Add(controls[element.Name]);
            }
        }

        /// <summary>
        /// Builds the XML document of a design from its root form and every control on it
        /// </summary>
        /// <param name="components">the components of the design</param>
        /// <param name="root">the root form</param>
        /// <returns>the XML document</returns>
        public static OSControlForm CreateOSControlForm(ComponentCollection components, IComponent root)
        {
            Form form = (Form)root;
            OSControlForm oscForm = new OSControlForm();
            oscForm.Name = root.Site.Name;
            oscForm.Text = form.Text;
            oscForm.Width = form.Width;
            oscForm.Height = form.Height;
            foreach (IComponent component in components)
            {
                Control control = component as Control;
                if (control == null || component == root)
                {
                    continue;
                }
                OSControlElement element = new OSControlElement();
                element.Type = control.GetType().FullName;
                element.Name = component.Site.Name;
                element.Parent = NameOf(control.Parent.Site);
                element.Text = control.Text;
                element.X = control.Left;
                element.Y = control.Top;
                element.Width = control.Width;
                element.Height = control.Height;
                oscForm.Controls.Add(element);
            }
            return oscForm;
        }

        /// <summary>
        /// A control nested in another, such as a SplitContainer's panel, goes by its full name,
        /// for example SplitContainer1.Panel1.
        /// </summary>
        public static string NameOf(ISite site)
        {
            INestedSite nested = site as INestedSite;
            return nested == null ? site.Name : nested.FullName;
        }
    }
}
