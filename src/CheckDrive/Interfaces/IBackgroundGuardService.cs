/*
 * Autofac-startable background guard service that also exposes an explicit Stop.
 */
using Autofac;

namespace CheckDrive.Interfaces
{
    public interface IBackgroundGuardService : IStartable
    {
        void Stop();
    }
}
