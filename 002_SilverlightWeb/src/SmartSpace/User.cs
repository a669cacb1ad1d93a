/*
 * A user account as read from the data file, looked up by Account.
 */
namespace SmartSpace
{
    public class User
    {
        public string Account { get; set; }

        public string Name { get; set; }

        public string Password { get; set; }
    }
}
