/*
 * These tests cover the toolbox control through IToolboxService: its categories and items,
 * selection made through its inner TreeView, the serialize round trip used for drags, and clearing
 * the selection once an item is used. They also check how NameCreationService numbers and
 * validates control names, both when called directly and through the Name property the property
 * grid edits.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using OSControl.Common.Controls;
using Xunit;

namespace OSControl.Editor.Tests
{
    public class ToolBoxAndNameTests
    {
        [Fact]
        public void ToolboxListsBothCategoriesWithTheirItems()
        {
            IToolboxService toolBox = new ToolBoxControl();
            Assert.Equal(new[] { "OSC Controls", "Windows Controls" }, toolBox.CategoryNames.Cast<string>());
            // The lowercase "osc controls" still finds the category, so the lookup ignores case.
            Assert.Equal(new[] { "Button", "Chatter", "Fader", "Knob", "Led", "Scope" },
                toolBox.GetToolboxItems("osc controls").Cast<ToolboxItem>().Select(item => item.DisplayName));
            Assert.Equal(new[] { "Label", "GroupBox", "PictureBox", "SplitContainer", "TabControl" },
                toolBox.GetToolboxItems("Windows Controls").Cast<ToolboxItem>().Select(item => item.DisplayName));
            // With no category given, the toolbox returns all items: 6 OSC plus 5 Windows gives
            // 11.
            Assert.Equal(11, toolBox.GetToolboxItems().Count);
            // An unknown category yields an empty collection rather than null or an exception.
            Assert.Empty(toolBox.GetToolboxItems("Other"));
            Assert.Null(toolBox.GetSelectedToolboxItem());
            Assert.Null(toolBox.SelectedCategory);

            // The tree is the toolbox's first child. Its second top node is the Windows Controls
            // category, and that category's first child is Label.
            TreeView tree = (TreeView)((Control)toolBox).Controls[0];
            tree.SelectedNode = tree.Nodes[1].Nodes[0];
            ToolboxItem label = toolBox.GetSelectedToolboxItem();
            Assert.Equal("Label", label.DisplayName);
            Assert.Equal("Windows Controls", toolBox.SelectedCategory);
            // A drag carries the item as the toolbox serializes it.
            Assert.Same(label, toolBox.DeserializeToolboxItem(toolBox.SerializeToolboxItem(label)));
            // Marking the item used clears the selection, so the next placement needs a fresh
            // pick.
            toolBox.SelectedToolboxItemUsed();
            Assert.Null(toolBox.GetSelectedToolboxItem());
            // A category node holds no item, so both the item and the category read as null.
            tree.SelectedNode = tree.Nodes[0];
            Assert.Null(toolBox.GetSelectedToolboxItem());
            Assert.Null(toolBox.SelectedCategory);
        }

        [Fact]
        public void NewControlsAreNumberedAfterTheirType()
        {
            DesignerSurface surface = Designs.Open(new XMLDesignerLoader());
            IDesignerHost host = Designs.Host(surface);
            Assert.Equal("OscForm1", host.RootComponent.Site.Name);
            Designs.Add(surface, typeof(Fader));
            Designs.Add(surface, typeof(Fader));
            Designs.Add(surface, typeof(Knob));
            Assert.Equal("OscForm1 Fader1(OscForm1) Fader2(OscForm1) Knob1(OscForm1)", Designs.Names(surface));

            // Below the lowest number first, else above the highest; other names are not counted.
            NameCreationService names = new NameCreationService();
            host.Container.Components["Fader1"].Site.Name = "Fader3";
            host.Container.Components["Fader2"].Site.Name = "Fader5";
            // With Fader3 and Fader5 taken, the lowest number is 3, so the name below it, Fader2,
            // is chosen. The gap at 4 is not considered.
            Assert.Equal("Fader2", names.CreateName(host.Container, typeof(Fader)));
            host.Container.Components["Fader3"].Site.Name = "Fader1";
            // Now Fader1 is lowest and nothing lies below it, so the name goes one above the
            // highest: 5 + 1 gives Fader6.
            Assert.Equal("Fader6", names.CreateName(host.Container, typeof(Fader)));
            host.Container.Components["Knob1"].Site.Name = "Volume";
            // Volume does not follow the Knob pattern, so no knob numbers remain and numbering
            // restarts at Knob1.
            Assert.Equal("Knob1", names.CreateName(host.Container, typeof(Knob)));
        }

        [Fact]
        public void NamesMustStartWithALetter()
        {
            NameCreationService names = new NameCreationService();
            Assert.True(names.IsValidName("Fader1"));
            Assert.False(names.IsValidName(""));
            Assert.False(names.IsValidName(null));
            Assert.False(names.IsValidName("1Fader"));
            Assert.False(names.IsValidName("_Fader"));
            // ValidateName reports the same rule by throwing ArgumentException.
            Assert.Throws<ArgumentException>(() => names.ValidateName("1Fader"));

            DesignerSurface surface = Designs.Open(new XMLDesignerLoader());
            Fader fader = (Fader)Designs.Add(surface, typeof(Fader));
            // The (Name) that the property grid shows
            PropertyDescriptor name = TypeDescriptor.GetProperties(fader)["Name"];
            name.SetValue(fader, "1Fader");
            // The invalid name is not applied and no exception reaches the caller, so the site
            // keeps Fader1.
            Assert.Equal("Fader1", fader.Site.Name);
            name.SetValue(fader, "Volume");
            Assert.Equal("Volume", fader.Site.Name);
        }
    }
}
