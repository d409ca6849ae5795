/*
 * Form model for editing an activation; it adds nothing to the update DTO.
 */
using Ixtetor.Galralin.IdentityDevice.Devices;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.DeviceActivations;

public class DeviceActivationUpdateViewModel: DeviceActivationUpdateDto
{
}
