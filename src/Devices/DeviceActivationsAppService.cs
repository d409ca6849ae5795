/*
 * Serves device activations. The shared base supplies listing, get, create and update, each
 * guarded by the GalralinIdentity.DeviceActivations permission. This class adds the
 * activation-only filters, a user lookup, and an Excel export of the same filtered list that
 * GetListAsync returns.
 */
using MiniExcelLibs;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

public class DeviceActivationsAppService(IdentityDeviceDbContext dbContext, IMapper mapper,
    PermissionChecker permissionChecker, UserStore userStore)
    : DeviceAppServiceBase<DeviceActivation, DeviceActivationDto, DeviceActivationCreateDto, DeviceActivationUpdateDto,
        GetDeviceActivationsInput>(dbContext, mapper, permissionChecker, "GalralinIdentity.DeviceActivations"),
        IDeviceActivationsAppService
{
    /// <summary>
    /// RefId matches as a substring and Status matches exactly. A null filter adds no condition.
    /// </summary>
    protected override IQueryable<DeviceActivation> FilterMore(IQueryable<DeviceActivation> query, GetDeviceActivationsInput input) =>
        query.Where(a => input.RefId == null || a.RefId!.Contains(input.RefId))
            .Where(a => input.Status == null || a.Status == input.Status);

    public Task<ListResultDto<LookupDto>> GetUserLookupAsync(string? filter, int maxResultCount, int skipCount)
    {
        CheckPermission();
        // Keeps users whose name contains the filter, ignoring case, then skips and takes. For
        // example, skip 10 with take 10 returns the 11th to 20th match.
        var users = userStore.Users.Where(u => filter == null || u.UserName.Contains(filter, StringComparison.OrdinalIgnoreCase))
            .Skip(skipCount).Take(maxResultCount);
        return Task.FromResult(new ListResultDto<LookupDto>([.. users.Select(u => new LookupDto(u.Id, u.UserName))]));
    }

    public async Task<byte[]> GetListAsExcelFileAsync(GetDeviceActivationsInput input)
    {
        CheckPermission();
        using var stream = new MemoryStream();
        // MiniExcel writes the rows, newest first, as one sheet. ToArray copies the whole buffer
        // whatever the stream position.
        await stream.SaveAsAsync(await GetFilteredListAsync(input));
        return stream.ToArray();
    }
}
