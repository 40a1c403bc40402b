using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using OSControl.Common.Serialization;
using OSControl.Common.Serialization.Schema;
using OSControl.Common.Controls;

namespace OSControl.Editor
{
    /// <summary>
    /// A BasicDesignerLoader for loading and saving OSControl Forms
    /// </summary>
    class XMLDesignerLoader : BasicDesignerLoader
    {
        #region Fields
        private Serializer serializer;
        private OSControlForm oscForm;
        private bool _designHasChanged;
        private string _filename = "";
        #endregion

        #region Constructor
        /// <summary>
        /// Create a new loader class
        /// </summary>
        public XMLDesignerLoader()
            : base()
        {
            serializer = new Serializer();
            // The loader starts marked as modified so that the designer host treats the new or
            // loaded form as needing a flush.
            this.Modified = true;
        }

        #endregion

        #region Properties
        /// <summary>
        /// This is set by load of a blank form and by any component change, add or remove, and
        /// cleared only by SaveToFile.
        /// </summary>
        public bool DesignHasChanged
        {
            get
            {
                return this._designHasChanged;
            }
        }
        /// <summary>
        /// Gets/sets the file name to save to
        /// </summary>
        public string Filename
        {
            get
            {
                return this._filename;
            }
            set
            {
                this._filename = value;

            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes the loader
        /// If a filename has been set then it is loaded otherwise
        /// a new form is created
        /// </summary>
        /// <param name="serializationManager">a serialisation manager</param>
        protected override void PerformLoad(IDesignerSerializationManager serializationManager)
        {
            // With no filename set, a blank form is built and counted as changed, so the first
            // flush converts it and the first save writes it.
            if (String.IsNullOrEmpty(this._filename))
            {
                LoaderHost.CreateComponent(typeof(OscForm));
                _designHasChanged = true;
            }
            else
            {
                serializer.CheckFile(this._filename);
                // Any validation error stops the load after the dialog closes; no form is
                // deserialized and no change handlers are attached.
                if (serializer.CheckResults.Count > 0)
                {
                    ValidationErrorsForm form = new ValidationErrorsForm();
                    form.Title = "XML File validation errors";
                    form.Description = "The following errors were found in the file:";
                    form.SetErrors(serializer.CheckResults);
                    form.ShowDialog();
                    return;
                }
                // A loaded file is not marked as changed, so a flush before any edit leaves
                // oscForm as read from the file.
                oscForm = serializer.Deserialize(this._filename);
                FormFactory.CreateWinForm(oscForm, LoaderHost);
            }

            // The handlers are attached only after the load, so building the components from the
            // file does not mark the design as changed.
            IComponentChangeService cs = LoaderHost.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (cs != null)
            {
                cs.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
                cs.ComponentAdded += new ComponentEventHandler(OnComponentAddedRemoved);
                cs.ComponentRemoved += new ComponentEventHandler(OnComponentAddedRemoved);
            }

        }

        /// <summary>
        /// This function gets called to convert the designed form to an
        /// OscForm instance
        /// </summary>
        private void Convert()
        {
            IDesignerHost dh = (IDesignerHost)LoaderHost.GetService(typeof(IDesignerHost));
            // oscForm is rebuilt from every component in the container, with the root component as
            // the form.
            oscForm = FormFactory.CreateOSControlForm(dh.Container.Components, dh.RootComponent);
        }

        /// <summary>
        /// Saves the current Form to file
        /// </summary>
        public void SaveToFile()
        {
            SaveToFile(_filename);
        }

        /// <summary>
        /// Performs a flush operation on this designer loader.
        /// </summary>
        /// <param name="serializationManager"></param>
        protected override void PerformFlush(System.ComponentModel.Design.Serialization.IDesignerSerializationManager serializationManager)
        {
            // An unchanged design keeps the oscForm from the last load or conversion, so
            // conversion is not repeated.
            if (!this._designHasChanged)
            {
                return;
            }
            Convert();
        }

        /// <summary>
        /// Saves the current Form to file using the specified filename
        /// </summary>
        /// <param name="filename">filename to save the file as</param>
        public void SaveToFile(string filename)
        {
            // An empty string passes this check, and the filename is stored before the flush and
            // the write.
            if (filename == null) throw new ArgumentNullException("filename");
            this._filename = filename;

            // Flush must run before Serialize so that oscForm reflects the current edits when the
            // design has changed.
            Flush();
            serializer.Serialize(this._filename, this.oscForm);
            _designHasChanged = false;
        }

        /// <summary>
        /// Cleanup class resources on exit
        /// </summary>
        public override void Dispose()
        {
            // These handlers match the delegates attached in PerformLoad; removing ones that were
            // never attached leaves the events as they are.
            IComponentChangeService cs = LoaderHost.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (cs != null)
            {
                cs.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
                cs.ComponentAdded -= new ComponentEventHandler(OnComponentAddedRemoved);
                cs.ComponentRemoved -= new ComponentEventHandler(OnComponentAddedRemoved);
            }
            base.Dispose();
        }

        /// <summary>
        /// Catch the component changed event and update _designHasChanged
        /// </summary>
        /// <param name="sender">the object generating the event</param>
        /// <param name="ce">args</param>
        private void OnComponentChanged(object sender, ComponentChangedEventArgs ce)
        {
            _designHasChanged = true;
        }

        /// <summary>
        /// Catch the component added/removed event and update _designHasChanged
        /// </summary>
        /// <param name="sender">the object generating the event</param>
        /// <param name="ce">args</param>
        private void OnComponentAddedRemoved(object sender, ComponentEventArgs ce)
        {
            _designHasChanged = true;
        }
        #endregion

    }
}
