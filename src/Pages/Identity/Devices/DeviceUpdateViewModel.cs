/*
 * Form model for editing a device; it adds nothing to the update DTO.
 */
using Ixtetor.Galralin.IdentityDevice.Devices;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.Devices;

public class DeviceUpdateViewModel: DeviceUpdateDto
{
}
