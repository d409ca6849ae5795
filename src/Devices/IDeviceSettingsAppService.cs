/*
 * Contract for reading the device settings.
 */
namespace Ixtetor.Galralin.IdentityDevice.Devices;

public interface IDeviceSettingsAppService
{
    Task<DeviceSettingDto> GetAsync();
}
