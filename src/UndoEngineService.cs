using System;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace OSControl.Editor
{
    class UndoEngineService : UndoEngine
    {
        // undo stack, holds the actions done
        private Stack<UndoUnit> undoStack = new Stack<UndoUnit>();
        // redo stack, holds the actions undone
        private Stack<UndoUnit> redoStack = new Stack<UndoUnit>();


        /// <summary>
        /// Base AddUndoUnit is replaced, so undo units are kept on this class's own stacks.
        /// </summary>
        public UndoEngineService(IServiceProvider serviceProvider) : base(serviceProvider) { }

        public void Undo()
        {
            if (undoStack.Count > 0)
            {
                UndoUnit unit = undoStack.Pop();
                unit.Undo();
                redoStack.Push(unit);
            }
        }

        public void Redo()
        {
            if (redoStack.Count > 0)
            {
                UndoUnit unit = redoStack.Pop();
                // UndoUnit.Undo toggles the unit's state, so calling it again on an undone unit
                // redoes it.
                unit.Undo();
                undoStack.Push(unit);
            }
        }

        protected override void AddUndoUnit(UndoUnit unit)
        {
            // A new unit empties the redo stack, so only what was undone since the last edit can
            // be redone.
            undoStack.Push(unit);
            redoStack.Clear();
        }
    }
}
