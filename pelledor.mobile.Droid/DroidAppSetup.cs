/*
 * Registers the Android implementations of the shared service interfaces in the Autofac builder
 * that the shared AppSetup uses.
 */
using Autofac;
using pelledor.mobile.Droid.Helpers;
using pelledor.mobile.Droid.Services;
using pelledor.mobile.Services.Credentials;
using pelledor.mobile.Services.FileAccess;
using pelledor.mobile.Services.Interfaces;
using pelledor.mobile.Services.Keyboard;
using pelledor.mobile.Startup;

namespace pelledor.mobile.Droid
{
    public class DroidAppSetup : AppSetup
    {
        protected override void RegisterDependencies(ContainerBuilder cb)
        {
            // Autofac resolves the last registration of a service, so running base first lets
            // these override any base ones for the same interfaces.
            base.RegisterDependencies(cb);
            cb.RegisterType<KeyboardService>().As<IKeyboardService>();
            cb.RegisterType<CredentialsService>().As<ICredentialsService>();
            cb.RegisterType<CrossGeoLocService>().As<ICrossGeoLocService>();
            cb.RegisterType<FileAccessHelper>().As<IFileAccess>();
        }
    }
}
