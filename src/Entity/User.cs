/*
 * Holds credentials, tokens, host and port as plain settable properties with no checks, and
 * declares an AlteTixException subtype with only a parameterless constructor.
 */
namespace TalneTor.Entity
{
    public class User
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string MainToken { get; set; }
        public string RefreshToken { get; set; }
        public string Host { get; set; }

        public int port { get; set; }

       
    }
    public class UserNotLoginException : AlteTixException
    {
        public UserNotLoginException() { }

       
    }
}
