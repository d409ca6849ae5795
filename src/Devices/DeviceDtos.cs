/*
 * Data shapes of the device feature: a shared field set, create, update and read DTOs for devices
 * and activations, settings, two enums, list filters and result wrappers. Read DTOs extend the
 * create DTOs with Id and CreationTime, and the entities extend the read DTOs.
 */
using System.ComponentModel.DataAnnotations;

namespace Ixtetor.Galralin.IdentityDevice.Devices;

/// <summary>The editable fields a device and a device activation share.</summary>
public abstract class DeviceInfoDto
{
    public Guid UserId { get; set; }

    /// <summary>
    /// An empty DeviceId fails validation, because Required rejects empty strings by default.
    /// </summary>
    [Required]
    public string DeviceId { get; set; } = "";

    public string? Name { get; set; }

    public string? Os { get; set; }

    public string? Model { get; set; }

    public DeviceType Type { get; set; }

    public string? OtherInfo { get; set; }
}

public class DeviceCreateDto : DeviceInfoDto
{
    public bool IsActive { get; set; }
}

public class DeviceUpdateDto : DeviceCreateDto
{
}

public class DeviceDto : DeviceCreateDto
{
    public Guid Id { get; set; }

    public DateTime CreationTime { get; set; }
}

public class DeviceActivationCreateDto : DeviceInfoDto
{
    public string? RefId { get; set; }

    public DeviceActivationStatus Status { get; set; }
}

public class DeviceActivationUpdateDto : DeviceActivationCreateDto
{
}

public class DeviceActivationDto : DeviceActivationCreateDto
{
    public Guid Id { get; set; }

    public DateTime CreationTime { get; set; }
}

public class DeviceSettingDto
{
    public int MaxDevicesPerUser { get; set; }

    public bool ActivationRequired { get; set; }
}

public enum DeviceType { Mobile, Tablet, Desktop, Other }

public enum DeviceActivationStatus { Pending, Approved, Rejected }

/// <summary>
/// Every filter is optional. A null value adds no condition to the query in DeviceAppServiceBase.
/// </summary>
public abstract class GetDeviceListInputBase
{
    public string? FilterText { get; set; }

    public Guid? UserId { get; set; }

    public string? DeviceId { get; set; }

    public string? Name { get; set; }

    public string? Os { get; set; }

    public string? Model { get; set; }

    public DeviceType? Type { get; set; }

    public string? OtherInfo { get; set; }

    public DateTime? FromDate { get; set; }

    /// <summary>
    /// Only the date part counts, and the whole of that day is included.
    /// </summary>
    public DateTime? ToDate { get; set; }
}

public class GetDevicesInput : GetDeviceListInputBase
{
    public bool? IsActive { get; set; }
}

public class GetDeviceActivationsInput : GetDeviceListInputBase
{
    public string? RefId { get; set; }

    public DeviceActivationStatus? Status { get; set; }
}

public record LookupDto(Guid Id, string DisplayName);

public record ListResultDto<T>(List<T> Items);

public record PagedResultDto<T>(long TotalCount, List<T> Items);
