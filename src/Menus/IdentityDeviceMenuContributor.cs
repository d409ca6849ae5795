/*
 * Adds the device and device activation links to the administration section of the main menu.
 * ConfigureMenuAsync first picks a parent item, reusing an existing one or creating its own. It
 * then attaches both child links to that parent, and each link carries the permission that its
 * page also requires.
 */
using System.Threading.Tasks;
using Ixtetor.Galralin.GlobalFeatures;
using Ixtetor.Galralin.IdentityDevice.Localization;
using Ixtetor.Galralin.IdentityDevice.GlobalFeatures;
using Ixtetor.Galralin.UI.Navigation;

namespace Ixtetor.Galralin.IdentityDevice.Web.Menus;

public class IdentityDeviceMenuContributor : IMenuContributor
{
    public virtual Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        // Any other menu is returned unchanged.
        if (context.Menu.Name != "Main")
        {
            return Task.CompletedTask;
        }

        var administration = context.Menu.GetAdministration();
        // Reuses an existing item named GalralinIdentity when one is present. Otherwise it creates
        // the module's own parent item.
        var devicesMenuItem = administration.GetMenuItemOrNull(IdentityDeviceMenus.IdentityGroupName)
                              ?? AddModuleMenuItem(context, administration);

        // Both children go under whichever parent was picked. When the existing GalralinIdentity
        // item is reused, the DeviceManageFeature requirement from AddModuleMenuItem does not
        // apply to them.
        AddMenuItemDevices(context, devicesMenuItem);
        AddMenuItemDeviceActivations(context, devicesMenuItem);
        return Task.CompletedTask;
    }

    private static ApplicationMenuItem AddModuleMenuItem(MenuConfigurationContext context,
        ApplicationMenuItem adminMenu)
    {
        // The parent is named IdentityDevice and is shown only when the DeviceManageFeature global
        // feature is enabled.
        var devicesMenuItem = new ApplicationMenuItem(
                IdentityDeviceMenus.Prefix,
                context.GetLocalizer<IdentityDeviceResource>()["Menu:IdentityDevice"],
                icon: "fa fa-mobile",
                order: 1000
            )
            .RequireGlobalFeatures(
                typeof(DeviceManageFeature));

        // AddIfNotContains stops the same item from being added twice to the administration list.
        adminMenu.Items.AddIfNotContains(devicesMenuItem);

        return devicesMenuItem;
    }

    private static void AddMenuItemDevices(MenuConfigurationContext context, ApplicationMenuItem parentMenu)
    {
        // The permission name here is the same policy name the module puts on
        // /Identity/Devices/Index, so the link and the page check the same name.
        parentMenu.AddItem(new ApplicationMenuItem(
                IdentityDeviceMenus.Devices,
                context.GetLocalizer<IdentityDeviceResource>()["Menu:Devices"],
                url: "/Identity/Devices",
                icon: "fa fa-mobile",
                order: 1000,
                requiredPermissionName: "GalralinIdentity.Devices"
            )
        );
    }

    private static void AddMenuItemDeviceActivations(MenuConfigurationContext context, ApplicationMenuItem parentMenu)
    {
        // Uses the same permission as the policy on /Identity/DeviceActivations/Index.
        parentMenu.AddItem(new ApplicationMenuItem(
                IdentityDeviceMenus.DeviceActivations,
                context.GetLocalizer<IdentityDeviceResource>()["Menu:DeviceActivations"],
                url: "/Identity/DeviceActivations",
                icon: "fa-solid fa-code-pull-request",
                order: 1000,
                requiredPermissionName: "GalralinIdentity.DeviceActivations"
            )
        );
    }
}
