/*
 * Holds one process-wide Unity container built from the "unity" configuration section and resolves
 * services from it, building the container on first use.
 */
using System.Configuration;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;
using Unity;

namespace Silverlight.Web
{
    public class SlWebContainer
    {
        /// <summary>
        /// Shared by all requests, it stays null until Initiate or the first Get call runs.
        /// </summary>
        public static IUnityContainer s_unityContainer;

        private SlWebContainer() { }

        public static void Initiate()
        {
            var container = new UnityContainer();
            // Registrations come only from the config file's unity section.
            var section = (UnityConfigurationSection)ConfigurationManager.GetSection("unity");
            section.Configure(container);
            s_unityContainer = container;
        }

        public static T Get<T>()
        {
            if (s_unityContainer == null)
                Initiate();

            return s_unityContainer.Resolve<T>();
        }

        public static T Get<T>(string name)
        {
            if (s_unityContainer == null)
                Initiate();

            return s_unityContainer.Resolve<T>(name);
        }
    }
}
