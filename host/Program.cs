/*
 * Starts the example web host: it registers the host module and the modules it depends on, builds
 * the app, creates the database schema if none exists, then initializes the application and runs
 * it.
 */
using Ixtetor.Galralin.GlobalFeatures;
using Ixtetor.Galralin.IdentityDevice;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Ixtetor.Galralin.IdentityDevice.GlobalFeatures;
using Ixtetor.Galralin.IdentityDevice.Web;
using Ixtetor.Galralin.Modularity;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddApplication<IdentityDeviceHostModule>();
var app = builder.Build();
using (var scope = app.Services.CreateScope())
{
    // The DbContext is resolved from a temporary scope because AddDbContext registers it as
    // scoped. EnsureCreated builds the tables from the model when the database has none, without
    // using migrations.
    scope.ServiceProvider.GetRequiredService<IdentityDeviceDbContext>().Database.EnsureCreated();
}
app.InitializeApplication();
app.Run();

// The example host: loads the module and enables the global feature of its menu.
[DependsOn(typeof(IdentityDeviceWebModule), typeof(IdentityDeviceApplicationModule))]
public class IdentityDeviceHostModule : GalralinModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context) =>
        GlobalFeatureManager.Enable<DeviceManageFeature>();
}
