using System.ComponentModel;

namespace OSControl.Editor
{
    /// <summary>
    /// Gives every component of a design a (Name) property in the property grid, which Mono's
    /// designer host does not. A new name goes to the component's site, which takes it only when
    /// the NameCreationService finds it valid and no other component has it.
    /// </summary>
    [ProvideProperty("Name", typeof(IComponent))]
    class NameExtenderProvider : IExtenderProvider
    {
        public bool CanExtend(object extendee)
        {
            return extendee is IComponent;
        }

        [ParenthesizePropertyName(true)]
        [Category("Design")]
        public string GetName(IComponent component)
        {
            return component.Site.Name;
        }

        public void SetName(IComponent component, string name)
        {
            component.Site.Name = name;
        }
    }
}
