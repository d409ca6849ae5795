/*
 * Adds one group to the setting management page. The web module registers this contributor through
 * SettingManagementPageOptions.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Ixtetor.Galralin.SettingManagement.Web.Pages.SettingManagement;
using Ixtetor.Galralin.IdentityDevice.Localization;
using Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.Components.DeviceSettings;

namespace Ixtetor.Galralin.IdentityDevice.Web.Settings;

/// <summary>
/// Adds the device settings group to the setting management page. The group appears only for users
/// granted GalralinIdentity.Settings.
/// </summary>
public class SettingPageContributor: SettingPageContributorBase
{
    public SettingPageContributor()
    {
        RequiredPermissions("GalralinIdentity.Settings");
    }
    public override Task ConfigureAsync(SettingPageCreationContext context)
    {
        // The localizer is taken from the context's services and gives the group its display name.
        var l = context.ServiceProvider.GetRequiredService<IStringLocalizer<IdentityDeviceResource>>();
        // The group renders SettingViewComponent. Order 6 sets its position against the order
        // values of other groups.
        context.Groups.Add(
            new SettingPageGroup(
                name: "Ixtetor.Galralin.IdentityDeviceSetting",
                displayName:l["IdentityDevices"],
                componentType: typeof(SettingViewComponent),
                order:6
            )
        );
        // Nothing is awaited, so a completed task is returned.
        return Task.CompletedTask;
    }
}
