/*
 * Reads the service's strings lazily: the first read of ResourceManager builds a manager for
 * ConnectionsInsight.Properties.Resources in this assembly, and later reads reuse that one
 * instance.
 */
using System.Resources;

namespace ConnectionsInsight.Properties
{
    /// <summary>
    /// The service's strings, kept in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("ConnectionsInsight.Properties.Resources", typeof(Resources).Assembly);
                return resourceManager;
            }
        }
    }
}
