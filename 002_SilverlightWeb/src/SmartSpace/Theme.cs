using System;

namespace SmartSpace
{
    /// <summary>
    /// A theme; Package is its file's path under the site root.
    /// </summary>
    public class Theme
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Package { get; set; }
    }
}
