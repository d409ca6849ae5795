/*
 * Wires the device management web layer into the host application. Before services are built, it
 * registers this module's localization resource for data annotation messages and adds this
 * assembly as an MVC application part, so its Razor pages and view components are found. During
 * service configuration it adds the menu contributor, the embedded files, an AutoMapper object
 * mapper for this module with validated maps, the settings page contributor, and authorization on
 * the two index pages.
 */
using Microsoft.Extensions.DependencyInjection;
using Ixtetor.Galralin.AspNetCore.Mvc.Localization;
using Ixtetor.Galralin.AspNetCore.Mvc.UI.Theme.Shared;
using Ixtetor.Galralin.AutoMapper;
using Ixtetor.Galralin.IdentityDevice.Localization;
using Ixtetor.Galralin.IdentityDevice.Web.Menus;
using Ixtetor.Galralin.IdentityDevice.Web.Settings;
using Ixtetor.Galralin.Modularity;
using Ixtetor.Galralin.SettingManagement.Web.Pages.SettingManagement;
using Ixtetor.Galralin.UI.Navigation;
using Ixtetor.Galralin.VirtualFileSystem;

namespace Ixtetor.Galralin.IdentityDevice.Web;

[DependsOn(
    typeof(IdentityDeviceApplicationContractsModule),
    typeof(GalralinAspNetCoreMvcUiThemeSharedModule),
    typeof(GalralinAutoMapperModule)
)]
public class IdentityDeviceWebModule : GalralinModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.PreConfigure<GalralinMvcDataAnnotationsLocalizationOptions>(options =>
        {
            options.AddAssemblyResource(
                typeof(IdentityDeviceResource),
                typeof(IdentityDeviceWebModule).Assembly
            );
        });
        // AddApplicationPartIfNotExists keeps the assembly from being registered twice when
        // another module has already added it.
        PreConfigure<IMvcBuilder>(mvcBuilder => { mvcBuilder.AddApplicationPartIfNotExists(typeof(IdentityDeviceWebModule).Assembly); });
    }

    private void ConfigureSettings()
    {
        // Adds the contributor to the setting management page options; the contributor decides who
        // sees the group.
        Configure<SettingManagementPageOptions>(options => { options.Contributors.Add(new SettingPageContributor()); });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<GalralinNavigationOptions>(options => { options.MenuContributors.Add(new IdentityDeviceMenuContributor()); });

        Configure<GalralinVirtualFileSystemOptions>(options => { options.FileSets.AddEmbedded<IdentityDeviceWebModule>(); });

        // Registers the object mapper that IdentityDevicePageModel selects through
        // ObjectMapperContext.
        context.Services.AddAutoMapperObjectMapper<IdentityDeviceWebModule>();
        // With validate: true the profile's maps are checked against their configuration, so a
        // destination member that cannot be mapped is reported.
        Configure<GalralinAutoMapperOptions>(options => { options.AddMaps<IdentityDeviceWebModule>(validate: true); });

        ConfigureSettings();

        // Each index page requires the named policy. These names match the requiredPermissionName
        // values on the menu items.
        Configure<Microsoft.AspNetCore.Mvc.RazorPages.RazorPagesOptions>(options =>
        {
            options.Conventions.AuthorizePage("/Identity/Devices/Index", "GalralinIdentity.Devices");
            options.Conventions.AuthorizePage("/Identity/DeviceActivations/Index", "GalralinIdentity.DeviceActivations");
        });
    }
}
