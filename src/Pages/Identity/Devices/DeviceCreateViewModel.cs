/*
 * Form model for creating a device; it adds nothing to the create DTO.
 */
using Ixtetor.Galralin.IdentityDevice.Devices;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.Devices;

public class DeviceCreateViewModel: DeviceCreateDto
{
}
