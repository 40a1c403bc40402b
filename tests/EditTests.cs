/*
 * Each test drives the designer surface's copy, cut, paste, delete, undo and redo commands, then
 * checks the design through Designs.Names. That string lists the root first and then every control
 * as its name with its parent in parentheses. The tests show that undo stops at the design as
 * loaded, and that a new edit clears what redo could bring back.
 */
using System.Windows.Forms;
using OSControl.Common.Controls;
using Xunit;

namespace OSControl.Editor.Tests
{
    public class EditTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test, so each test starts from its
        /// own freshly loaded surface holding only OscForm1.
        /// </summary>
        private DesignerSurface surface = Designs.Open(new XMLDesignerLoader());

        [Fact]
        public void CopyAndPasteAddsAControlUnderANewName()
        {
            // The copy command acts on the selection, so the new control is selected first.
            Designs.Select(surface, Designs.Add(surface, typeof(Fader)));
            surface.CopySelectedControl();
            surface.PasteCopiedControl();
            // The pasted copy gets Fader2 because Fader1 is still taken, and it lands under the
            // same root.
            Assert.Equal("OscForm1 Fader1(OscForm1) Fader2(OscForm1)", Designs.Names(surface));
        }

        [Fact]
        public void CutRemovesTheControlAndPasteBringsItBack()
        {
            Designs.Add(surface, typeof(Knob));
            Designs.Select(surface, Designs.Add(surface, typeof(Fader)));
            surface.CutSelectedControl();
            Assert.Equal("OscForm1 Knob1(OscForm1)", Designs.Names(surface));
            // The cut freed the name Fader1, so the pasted control takes that name again.
            surface.PasteCopiedControl();
            Assert.Equal("OscForm1 Knob1(OscForm1) Fader1(OscForm1)", Designs.Names(surface));
        }

        [Fact]
        public void DeleteUndoAndRedoKeepTheControlInItsParent()
        {
            Designs.Add(surface, typeof(SplitContainer));
            SplitContainer split = (SplitContainer)Designs.Add(surface, typeof(SplitContainer));
            Control fader = Designs.Add(surface, typeof(Fader));
            // Moving the fader into Panel2 gives it a parent other than the root, so the undo
            // check below can see whether that parent is kept.
            split.Panel2.Controls.Add(fader);
            Designs.Select(surface, fader);
            surface.DeleteSelectedControl();
            Assert.Equal("OscForm1 SplitContainer1(OscForm1) SplitContainer2(OscForm1)", Designs.Names(surface));
            surface.UndoAction();
            // Undo restores the fader under SplitContainer2.Panel2, not under the form.
            Assert.Equal("OscForm1 SplitContainer1(OscForm1) SplitContainer2(OscForm1) Fader1(SplitContainer2.Panel2)", Designs.Names(surface));
            surface.RedoAction();
            Assert.Equal("OscForm1 SplitContainer1(OscForm1) SplitContainer2(OscForm1)", Designs.Names(surface));

            // Undo goes back to the design as it was loaded, and no further.
            for (int i = 0; i < 10; i++)
            {
                // Ten undos are more than the edits this test made.
                surface.UndoAction();
            }
            Assert.Equal("OscForm1", Designs.Names(surface));
        }

        [Fact]
        public void RedoAfterANewEditChangesNothing()
        {
            Designs.Add(surface, typeof(Fader));
            surface.UndoAction();
            Assert.Equal("OscForm1", Designs.Names(surface));
            Designs.Add(surface, typeof(Knob));
            // Adding the knob after the undo cleared the redo history, so the undone fader does
            // not return.
            surface.RedoAction();
            Assert.Equal("OscForm1 Knob1(OscForm1)", Designs.Names(surface));
        }
    }
}
