/*
 * Page model for the device activation edit dialog. GET loads the activation by Id and maps it
 * into the form model. POST maps the posted form back to an update DTO and sends it with the same
 * Id. The Id is carried between the two requests in a hidden field.
 */
using System;
using System.Threading.Tasks;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Microsoft.AspNetCore.Mvc;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.DeviceActivations
{
    public class EditModalModel : IdentityDevicePageModel
    {
        /// <summary>
        /// SupportsGet lets Id bind on the GET request as well. HiddenInput renders it as a hidden
        /// field, so the POST sends it back.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }
        
        [BindProperty]
        public DeviceActivationUpdateViewModel DeviceActivation { get; set; }
        private readonly IDeviceActivationsAppService _deviceActivationsAppService;

        public EditModalModel(IDeviceActivationsAppService deviceActivationsAppService)
        {
            _deviceActivationsAppService = deviceActivationsAppService;
            DeviceActivation = new DeviceActivationUpdateViewModel();
        }

        public async Task OnGetAsync()
        {
            // If the request supplied no Id, binding leaves it at Guid.Empty.
            var deviceActivationDto = await _deviceActivationsAppService.GetAsync(Id).ConfigureAwait(false);
            DeviceActivation = ObjectMapper.Map<DeviceActivationDto, DeviceActivationUpdateViewModel>(deviceActivationDto);
        }

        public async Task<NoContentResult> OnPostAsync()
        {
            // The update uses the bound Id, not any id inside the form model.
            await _deviceActivationsAppService.UpdateAsync(Id, ObjectMapper.Map<DeviceActivationUpdateViewModel, DeviceActivationUpdateDto>(DeviceActivation)).ConfigureAwait(false);
            return NoContent();
        }
    }
}
