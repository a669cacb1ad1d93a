using System;

namespace SmartSpace
{
    /// <summary>
    /// A shortcut that one account keeps in one application.
    /// </summary>
    public class Shortcut
    {
        public Guid ApplicationId { get; set; }

        public string Account { get; set; }

        public string Name { get; set; }
    }
}
