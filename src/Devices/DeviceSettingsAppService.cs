/*
 * Reads the IdentityDevice:Settings configuration section after a permission check. A missing
 * section gives zero and false.
 */
using Microsoft.Extensions.Configuration;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

public class DeviceSettingsAppService(IConfiguration configuration, PermissionChecker permissionChecker)
    : IDeviceSettingsAppService
{
    public Task<DeviceSettingDto> GetAsync()
    {
        permissionChecker.Check("GalralinIdentity.Settings");
        return Task.FromResult(configuration.GetSection("IdentityDevice:Settings").Get<DeviceSettingDto>() ?? new());
    }
}
