/*
 * Registers the module's services: the device DbContext on SQLite and the three app services as
 * transient.
 */
using Ixtetor.Galralin.AutoMapper;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Ixtetor.Galralin.Modularity;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Ixtetor.Galralin.IdentityDevice;

/// <summary>Registers the app services and the DbContext (connection string "IdentityDevice").</summary>
[DependsOn(typeof(IdentityDeviceApplicationContractsModule), typeof(GalralinAutoMapperModule))]
public class IdentityDeviceApplicationModule : GalralinModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // The connection string is read from the IdentityDevice entry of the configuration each
        // time a context's options are built.
        context.Services.AddDbContext<IdentityDeviceDbContext>((provider, options) =>
            options.UseSqlite(provider.GetRequiredService<IConfiguration>().GetConnectionString("IdentityDevice")));
        // Transient, so each resolution creates a new service that receives the scoped DbContext
        // of the current scope.
        context.Services.AddTransient<IDevicesAppService, DevicesAppService>();
        context.Services.AddTransient<IDeviceActivationsAppService, DeviceActivationsAppService>();
        context.Services.AddTransient<IDeviceSettingsAppService, DeviceSettingsAppService>();
    }
}
