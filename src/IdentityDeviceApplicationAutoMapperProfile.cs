/*
 * Maps create DTOs to entities. MemberList.Source requires every source member to have a
 * destination.
 */
using Ixtetor.Galralin.IdentityDevice.Devices;

namespace Ixtetor.Galralin.IdentityDevice;

public class IdentityDeviceApplicationAutoMapperProfile : Profile
{
    public IdentityDeviceApplicationAutoMapperProfile()
    {
        CreateMap<DeviceCreateDto, Device>(MemberList.Source);
        CreateMap<DeviceActivationCreateDto, DeviceActivation>(MemberList.Source);
    }
}
