using AutoMapper;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.DeviceActivations;
using Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.Devices;
using static Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.Components.DeviceSettings.SettingViewComponent;

namespace Ixtetor.Galralin.IdentityDevice.Web;

/// <summary>
/// Registers the view-model and DTO pairs used by the page models. AddMaps runs with validation, so
/// every destination member has to be mappable from its source or startup fails.
/// </summary>
public class IdentityDeviceWebAutoMapperProfile : Profile
{
    public IdentityDeviceWebAutoMapperProfile()
    {
        // The edit dialog loads a DeviceDto into the form model, and the next line maps the posted form
        // back to an update DTO.
        CreateMap<DeviceDto, DeviceUpdateViewModel>();
        CreateMap<DeviceUpdateViewModel, DeviceUpdateDto>();

        CreateMap<DeviceCreateViewModel, DeviceCreateDto>();

        CreateMap<DeviceActivationDto, DeviceActivationUpdateViewModel>();
        CreateMap<DeviceActivationUpdateViewModel, DeviceActivationUpdateDto>();

        CreateMap<DeviceActivationCreateViewModel, DeviceActivationCreateDto>();
        CreateMap<DeviceSettingDto, DeviceSettingViewModel>();
    }
}
