/*
 * Marker type for the global feature that the host enables.
 */
namespace Ixtetor.Galralin.IdentityDevice.GlobalFeatures;

public class DeviceManageFeature
{
}
