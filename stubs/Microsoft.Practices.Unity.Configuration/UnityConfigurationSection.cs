// Stand-in for the Unity configuration package, which NuGet does not serve here: it reads only
// <container><register type="…" mapTo="…" name="…"/></container> from the unity section and
// registers each mapping in the real Unity container.
using System;
using System.Configuration;
using System.Xml;
using System.Xml.Linq;
using Unity;

namespace Microsoft.Practices.Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        private XElement section;

        protected override void DeserializeSection(XmlReader reader)
        {
            section = XElement.Load(reader);
        }

        public void Configure(IUnityContainer container)
        {
            foreach (XElement register in section.Elements("container").Elements("register"))
            {
                container.RegisterType(Type.GetType((string)register.Attribute("type"), true),
                    Type.GetType((string)register.Attribute("mapTo"), true), (string)register.Attribute("name"));
            }
        }
    }
}
