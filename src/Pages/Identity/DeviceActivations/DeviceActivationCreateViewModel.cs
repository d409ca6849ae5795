/*
 * Form model for creating an activation; it adds nothing to the create DTO.
 */
using Ixtetor.Galralin.IdentityDevice.Devices;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.DeviceActivations;

public class DeviceActivationCreateViewModel: DeviceActivationCreateDto
{
}
