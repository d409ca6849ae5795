/*
 * Device app service: the base class does all the work under GalralinIdentity.Devices. FilterMore
 * adds only the IsActive filter, which null skips.
 */
namespace Ixtetor.Galralin.IdentityDevice.Devices;

public class DevicesAppService(IdentityDeviceDbContext dbContext, IMapper mapper, PermissionChecker permissionChecker)
    : DeviceAppServiceBase<Device, DeviceDto, DeviceCreateDto, DeviceUpdateDto, GetDevicesInput>(
        dbContext, mapper, permissionChecker, "GalralinIdentity.Devices"), IDevicesAppService
{
    protected override IQueryable<Device> FilterMore(IQueryable<Device> query, GetDevicesInput input) =>
        query.Where(d => input.IsActive == null || d.IsActive == input.IsActive);
}
