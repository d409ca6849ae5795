/*
 * EF Core context with the device and activation tables. Each entity extends its read DTO, whose
 * properties become the columns.
 */
namespace Ixtetor.Galralin.IdentityDevice.Devices;

public class IdentityDeviceDbContext(DbContextOptions<IdentityDeviceDbContext> options) : DbContext(options)
{
    public DbSet<Device> Devices => Set<Device>();

    public DbSet<DeviceActivation> DeviceActivations => Set<DeviceActivation>();
}

public class Device : DeviceDto
{
}

public class DeviceActivation : DeviceActivationDto
{
}
