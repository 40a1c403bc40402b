using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;

namespace OSControl.Editor
{
    /// <summary>
    /// A serialization service used by the form designer
    /// </summary>
    class DesignerSerializationService : IDesignerSerializationService
    {
        private IServiceProvider serviceProvider;

        /// <summary>
        /// Creates a new designer serialization service
        /// </summary>
        /// <param name="provider">IServiceProvider</param>
        public DesignerSerializationService(IServiceProvider provider)
        {
            serviceProvider = provider;
        }

        /// <summary>
        /// Deserializes the specified design-time data into a collection of objects
        /// </summary>
        /// <param name="serializationData">The design-time data to be deserialized</param>
        /// <returns>The object array</returns>
        public System.Collections.ICollection Deserialize(object serializationData)
        {
            // Any data that is not a SerializationStore yields an empty array rather than null, so
            // a paste of foreign data adds nothing.
            SerializationStore store = serializationData as SerializationStore;
            if (store != null)
            {
                // The ComponentSerializationService must be registered with the provider; if it is
                // absent, srv is null and the next line throws.
                ComponentSerializationService srv = serviceProvider.GetService(typeof(ComponentSerializationService)) as ComponentSerializationService;
                return srv.Deserialize(store);
            }
            return new Object[0];
        }

        /// <summary>
        /// Serializes the specified sets of componenets.
        /// </summary>
        /// <param name="objects">the objects to serialize</param>
        /// <returns>a serialization store</returns>
        public object Serialize(System.Collections.ICollection objects)
        {
            // This requires the same registered ComponentSerializationService as Deserialize, so
            // stores made here can be read back there.
            ComponentSerializationService svc = serviceProvider.GetService(typeof(ComponentSerializationService)) as ComponentSerializationService;
            SerializationStore ss = null;

            using (SerializationStore store = svc.CreateStore())
            {
                // Components that are not controls are skipped, so a copy holding only such
                // components produces an empty store.
                foreach (Object obj in objects)
                {
                    // only serialize controls
                    if (obj is Control)
                    {
                        svc.Serialize(store, obj);
                    }
                }
                // The store is disposed when the using block ends, and it is this disposed store
                // that is returned.
                ss = store;
            }
            return ss;
        }
    }
}
