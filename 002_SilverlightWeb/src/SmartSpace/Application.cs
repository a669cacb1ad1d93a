using System;

namespace SmartSpace
{
    /// <summary>
    /// An application owned by the user whose account it names; IsDefault marks the owner's default one;
    /// Logo is its logo file's path under the site root.
    /// </summary>
    public class Application
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Account { get; set; }

        public bool IsDefault { get; set; }

        public string Logo { get; set; }
    }
}
