/*
 * Menu item names. The children's names are built from Prefix, giving IdentityDevice.Devices and
 * IdentityDevice.DeviceActivations.
 */
namespace Ixtetor.Galralin.IdentityDevice.Web.Menus;

public class IdentityDeviceMenus
{
    public const string IdentityGroupName = "GalralinIdentity";
    public const string Prefix = "IdentityDevice";
    public const string Devices = Prefix + ".Devices";
    public const string DeviceActivations = Prefix + ".DeviceActivations";
}
