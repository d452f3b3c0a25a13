/*
 * Holds a domain user's domain name, email, display name and ID as public fields, with a ToString
 * that prints each one for logging.
 */
namespace ElriBex
{
    public class DomainUser
    {
        public string DomainName;
        public string Email;
        public string Name;
        public string UserId;

        /// <summary>
        /// Null fields print as [null] instead of throwing.
        /// </summary>
        public override string ToString()
        {
            string ret = "DomainUser";
            ret += ", DomainName: " + (DomainName == null ? "[null]" : DomainName);
            ret += ", Email: " + (Email == null ? "[null]" : Email);
            ret += ", Name: " + (Name == null ? "[null]" : Name.ToString());
            ret += ", UserId: " + (UserId == null ? "[null]" : UserId);

            return ret;
        }


    }
}
