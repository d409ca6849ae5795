/*
 * Contract of the device service: filtered list, get by id, create, update.
 */
namespace Ixtetor.Galralin.IdentityDevice.Devices;

public interface IDevicesAppService
{
    Task<PagedResultDto<DeviceDto>> GetListAsync(GetDevicesInput input);

    Task<DeviceDto> GetAsync(Guid id);

    Task<DeviceDto> CreateAsync(DeviceCreateDto input);

    Task<DeviceDto> UpdateAsync(Guid id, DeviceUpdateDto input);
}
