/*
 * Exposes the device and activation app services as GET endpoints under api/identity-device. Each
 * action only forwards its bound input to a service, and the service does the permission check and
 * the filtering.
 */
using Ixtetor.Galralin.IdentityDevice.Devices;
using Microsoft.AspNetCore.Mvc;

namespace Ixtetor.Galralin.IdentityDevice.Web.Controllers;

[Route("api/identity-device")]
public class IdentityDeviceController(IDevicesAppService devicesAppService,
    IDeviceActivationsAppService deviceActivationsAppService) : ControllerBase
{
    [HttpGet("devices")]
    public Task<PagedResultDto<DeviceDto>> GetDevicesAsync(GetDevicesInput input) =>
        devicesAppService.GetListAsync(input);

    [HttpGet("device-activations")]
    public Task<PagedResultDto<DeviceActivationDto>> GetDeviceActivationsAsync(GetDeviceActivationsInput input) =>
        deviceActivationsAppService.GetListAsync(input);

    /// <summary>
    /// When the request omits the paging values, the lookup gets at most 10 users, starting from
    /// the first.
    /// </summary>
    [HttpGet("device-activations/user-lookup")]
    public Task<ListResultDto<LookupDto>> GetUserLookupAsync(string? filter, int maxResultCount = 10, int skipCount = 0) =>
        deviceActivationsAppService.GetUserLookupAsync(filter, maxResultCount, skipCount);

    /// <summary>
    /// Returns the service's bytes as a spreadsheet download named DeviceActivations.xlsx, under
    /// the spreadsheetml content type.
    /// </summary>
    [HttpGet("device-activations/as-excel-file")]
    public async Task<FileContentResult> GetDeviceActivationsAsExcelFileAsync(GetDeviceActivationsInput input) =>
        File(await deviceActivationsAppService.GetListAsExcelFileAsync(input),
            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "DeviceActivations.xlsx");
}
