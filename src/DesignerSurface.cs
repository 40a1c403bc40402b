using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace OSControl.Editor {
    /// <summary>
    /// Class DesignerSurface
    /// Instantiates the design surface requiring the CodeDomComponentSerializationService
    /// service.
    /// Allows copy/cut/delete/undo/redo functionalities.
    /// </summary>
    class DesignerSurface : DesignSurface {
        #region Class member declarations
        private NameCreationService nameCreationService;
        private UndoEngineService undoEngineService;
        #endregion

        #region Class constructor
        public DesignerSurface(IServiceProvider serviceProvider) :
            base(serviceProvider) {
                // Services are added after the base constructor, because the base constructor
                // creates ServiceContainer.
                InitServices();
        }
        #endregion

        #region Service functions
        /// <summary>
        /// DeleteSelectedControl()
        /// </summary>
        public void DeleteSelectedControl() {
            // The command acts on the surface's current selection. If no IMenuCommandService is
            // registered, the call does nothing.
            IMenuCommandService menuCommandService =
                GetService(typeof(IMenuCommandService)) as IMenuCommandService;

            if (menuCommandService != null) {
                menuCommandService.GlobalInvoke(StandardCommands.Delete);
            }
        }


        /// <summary>
        /// CutSelectedControl()
        /// </summary>
        public void CutSelectedControl() {
            IMenuCommandService menuCommandService =
                GetService(typeof(IMenuCommandService)) as IMenuCommandService;

            if (menuCommandService != null) {
                menuCommandService.GlobalInvoke(StandardCommands.Cut);
            }
        }


        /// <summary>
        /// CopySelectedControl()
        /// </summary>
        public void CopySelectedControl() {
            IMenuCommandService menuCommandService =
                GetService(typeof(IMenuCommandService)) as IMenuCommandService;

            if (menuCommandService != null) {
                menuCommandService.GlobalInvoke(StandardCommands.Copy);
            }
        }


        /// <summary>
        /// PasteCopiedControl()
        /// </summary>
        public void PasteCopiedControl() {
            IMenuCommandService menuCommandService =
                GetService(typeof(IMenuCommandService)) as IMenuCommandService;

            if (menuCommandService != null) {
                menuCommandService.GlobalInvoke(StandardCommands.Paste);
            }
        }


        /// <summary>
        /// UndoAction()
        /// </summary>
        public void UndoAction() {
            // InitServices runs in the constructor, so undoEngineService is already set when this
            // is called.
            undoEngineService.Undo();
        }


        /// <summary>
        /// RedoAction()
        /// </summary>
        public void RedoAction() {
            undoEngineService.Redo();
        }
        #endregion


        #region private methods
        /// <summary>
        /// InitServices()
        /// Adds INameCreationService, ComponentSerializationService, IDesignerSerializationService,
        /// IMenuCommandService and UndoEngine to the design surface for automatic copy/cut, name creation,
        /// serailization and undo/redo.  A NameCreationService class is defined in project for naming
        /// user controls that match the specific types of controls.
        /// </summary>
        private void InitServices() {
            // Add an object name creation service to the container...
            nameCreationService = new NameCreationService();
            if (nameCreationService != null) {
                // AddService throws if the type is already registered, so any existing name
                // service is removed before this one is added.
                this.ServiceContainer.RemoveService(
                    typeof(INameCreationService),
                    false);
                this.ServiceContainer.AddService(
                    typeof(INameCreationService),
                    nameCreationService);
            }

            // Add an object serialization service
            CodeDomComponentSerializationService serializationService =
                new System.ComponentModel.Design.Serialization.
                    CodeDomComponentSerializationService(this.ServiceContainer);

            if (serializationService != null) {
                this.ServiceContainer.AddService(
                    typeof(ComponentSerializationService),
                    serializationService);
            }

            // Copy, cut and paste go through IDesignerSerializationService to move components to
            // and from the clipboard.
            DesignerSerializationService designerSerializationService =
                new DesignerSerializationService(this.ServiceContainer);
            if (designerSerializationService != null) {
                ServiceContainer.AddService(
                    typeof(IDesignerSerializationService),
                    designerSerializationService);
            }

            // Add an IMenuCommandService for standard menu commands.
            this.ServiceContainer.AddService(
                typeof(IMenuCommandService),
                new MenuCommandService(this));

            // Add an undo engine for undo/redo.
            undoEngineService = new UndoEngineService(this.ServiceContainer);
            // The undo engine records changes by serializing components, so it is added after the
            // ComponentSerializationService above. Registering it under typeof(UndoEngine) lets it
            // be found by that type.
            this.ServiceContainer.AddService(
                typeof(UndoEngine),
                undoEngineService);
        }
        #endregion
    }
}
