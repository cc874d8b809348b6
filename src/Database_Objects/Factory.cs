// Session factory of the persistent classes: a new session on the current company database.
using DevExpress.Xpo;

namespace Database_Objects
{
    public static class Factory
    {
        public static Session CreateNewSession()
        {
            return new Session { ConnectionString = XpoDefault.ConnectionString };
        }
    }
}
