namespace Ixtetor.Galralin.IdentityDevice.Localization;

// The strings are in IdentityDeviceResource.json.
public class IdentityDeviceResource
{
}
