/*
 * Checks three things: a saved design reopens unchanged, the file checker reports each problem
 * with its place, and a file that breaks the schema shows the errors dialog and builds no form.
 * Designs are opened through Designs.Open, which runs the editor's own MainForm.OpenDesign.
 */
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OSControl.Common.Controls;
using OSControl.Common.Serialization;
using Xunit;

namespace OSControl.Editor.Tests
{
    public class DesignFileTests
    {
        /// <summary>
        /// Writes one entry per component, in container order, with its type, name, parent's name,
        /// text and bounds. Two designs match only with the same controls in the same order and
        /// places. The form has no parent, so its parent name formats as empty.
        /// </summary>
        private static string Describe(DesignerSurface surface)
        {
            string text = "";
            foreach (Control control in Designs.Host(surface).Container.Components)
            {
                text += string.Format("{0} {1} {2} '{3}' {4};", control.GetType().Name, control.Site.Name,
                    Designs.ParentName(control), control.Text, control.Bounds);
            }
            return text;
        }

        [Fact]
        public void SavedDesignOpensTheSame()
        {
            string filename = Path.GetTempFileName();
            XMLDesignerLoader loader = new XMLDesignerLoader();
            DesignerSurface surface = Designs.Open(loader);
            // A loader with no file name starts a blank design that already counts as changed.
            Assert.True(loader.DesignHasChanged);
            // The fader is made before the group box it sits in, so its parent comes later in the file.
            Control fader = Designs.Add(surface, typeof(Fader));
            Control group = Designs.Add(surface, typeof(GroupBox));
            group.Controls.Add(fader);
            SplitContainer split = (SplitContainer)Designs.Add(surface, typeof(SplitContainer));
            split.Panel2.Controls.Add(Designs.Add(surface, typeof(OSControl.Common.Controls.Button)));
            // The ampersand and angle brackets must survive XML escaping and come back unchanged.
            split.Panel2.Controls[0].Text = "Play & <stop>";
            Designs.Add(surface, typeof(Knob)).SetBounds(10, 200, 60, 40);
            Designs.Host(surface).RootComponent.Site.Name = "Mixer";
            ((Form)Designs.Host(surface).RootComponent).Text = "My mixer";
            loader.SaveToFile(filename);
            Assert.False(loader.DesignHasChanged);

            XMLDesignerLoader reopened = new XMLDesignerLoader();
            reopened.Filename = filename;
            DesignerSurface copy = Designs.Open(reopened);
            Assert.IsType<OscForm>(Designs.Host(copy).RootComponent);
            // Equal text means every name, parent (the nested Panel2 included), text and bounds
            // came back.
            Assert.Equal(Describe(surface), Describe(copy));
            Assert.False(reopened.DesignHasChanged);
            Designs.Add(copy, typeof(Led));
            Assert.True(reopened.DesignHasChanged);
            File.Delete(filename);
        }

        [Fact]
        public void CheckFileReportsEachProblemWithItsPlace()
        {
            Serializer serializer = new Serializer();
            string filename = Path.GetTempFileName();
            // Exactly one problem is expected on each of the first two lines, and the results keep
            // file order.
            File.WriteAllText(filename, "<OSControlForm Name=\"F\" Width=\"1\" Height=\"x\">\n  <Control Name=\"A\" Parent=\"F\" X=\"1\" Y=\"1\" Width=\"1\" Height=\"1\" />\n</OSControlForm>");
            serializer.CheckFile(filename);
            Assert.Equal(2, serializer.CheckResults.Count);
            Assert.StartsWith("Line 1, position", serializer.CheckResults[0]);
            Assert.StartsWith("Line 2, position", serializer.CheckResults[1]);

            // An unclosed root is caught as an XmlException and reported once, with its place.
            File.WriteAllText(filename, "<OSControlForm Name=\"F\" Width=\"1\" Height=\"1\">");
            serializer.CheckFile(filename);
            Assert.Single(serializer.CheckResults);
            File.WriteAllText(filename, "<Other />");
            serializer.CheckFile(filename);
            Assert.Single(serializer.CheckResults);
            File.Delete(filename);
            // A missing file throws FileNotFoundException, an IOException, so only its bare
            // message is added.
            serializer.CheckFile(filename);
            Assert.Single(serializer.CheckResults);
        }

        [Fact]
        public void FileThatBreaksTheSchemaShowsItsErrorsAndBuildsNoForm()
        {
            string filename = Path.GetTempFileName();
            File.WriteAllText(filename, "<OSControlForm Width=\"1\" Height=\"1\" />");
            string shown = null;
            // A Windows Forms timer ticks only while a message loop runs, here the errors dialog's
            // loop during Open. Closing that dialog lets Open return.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                ValidationErrorsForm dialog = Application.OpenForms.OfType<ValidationErrorsForm>().FirstOrDefault();
                if (dialog != null)
                {
                    shown = dialog.Title;
                    dialog.Close();
                }
            };
            timer.Start();
            XMLDesignerLoader loader = new XMLDesignerLoader();
            loader.Filename = filename;
            DesignerSurface surface = Designs.Open(loader);
            timer.Dispose();
            File.Delete(filename);
            Assert.Equal("XML File validation errors", shown);
            // As in MainForm.LoadDesign, a null root component means the load built no form.
            Assert.Null(Designs.Host(surface).RootComponent);
        }
    }
}
