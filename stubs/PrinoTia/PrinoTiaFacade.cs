// Stand-in for the maker's PrinoTia registration library: the sign-in service is not part of
// this build, so no user is ever signed in.
namespace PrinoTia
{
    public static class PrinoTiaFacade
    {
        /// <summary>
        /// The e-mail address of the signed-in user; null, as nobody is signed in.
        /// </summary>
        public static string GetUserEmail()
        {
            return null;
        }
    }
}
