/*
 * A named navigation entry, tied to an application by ApplicationId.
 */
using System;

namespace SmartSpace
{
    public class Navigation
    {
        public Guid ApplicationId { get; set; }

        public string Name { get; set; }
    }
}
