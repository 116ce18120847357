/*
 * Message carrying a background guard configuration object, held by reference as passed in.
 */
using CheckDrive.Interfaces;

namespace CheckDrive.Model.Messages
{
    public class BackgroundGuardConfigurationChanged
    {
        public BackgroundGuardConfiguration Configuration { get; }

        public BackgroundGuardConfigurationChanged(BackgroundGuardConfiguration configuration)
        {
            Configuration = configuration;
        }
    }
}
