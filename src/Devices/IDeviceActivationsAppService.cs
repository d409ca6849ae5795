/*
 * Contract of the activation service: list, get, create and update as for devices, plus a paged
 * user lookup and an Excel export of the filtered list.
 */
namespace Ixtetor.Galralin.IdentityDevice.Devices;

public interface IDeviceActivationsAppService
{
    Task<PagedResultDto<DeviceActivationDto>> GetListAsync(GetDeviceActivationsInput input);

    Task<DeviceActivationDto> GetAsync(Guid id);

    Task<DeviceActivationDto> CreateAsync(DeviceActivationCreateDto input);

    Task<DeviceActivationDto> UpdateAsync(Guid id, DeviceActivationUpdateDto input);

    Task<ListResultDto<LookupDto>> GetUserLookupAsync(string? filter, int maxResultCount, int skipCount);

    Task<byte[]> GetListAsExcelFileAsync(GetDeviceActivationsInput input);
}
