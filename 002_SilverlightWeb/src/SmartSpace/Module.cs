using System;

namespace SmartSpace
{
    /// <summary>
    /// A module of an application; Package is its file's path under the site root.
    /// </summary>
    public class Module
    {
        public Guid Id { get; set; }

        public Guid ApplicationId { get; set; }

        public string Name { get; set; }

        public string Package { get; set; }
    }
}
