/*
 * Page model for the device edit dialog. GET fetches the device by Id and maps it into the form
 * model. POST maps the posted form to an update DTO and sends it with the Id returned in the
 * hidden field.
 */
using System;
using System.Threading.Tasks;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Microsoft.AspNetCore.Mvc;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.Devices
{
    public class EditModalModel : IdentityDevicePageModel
    {
        /// <summary>
        /// SupportsGet binds Id from the GET request. HiddenInput writes it into the form, so the
        /// POST gets it back.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public DeviceUpdateViewModel Device { get; set; }
        private readonly IDevicesAppService _devicesAppService;

        public EditModalModel(IDevicesAppService devicesAppService)
        {
            _devicesAppService = devicesAppService;
            Device = new DeviceUpdateViewModel();
        }

        public async Task OnGetAsync()
        {
            // If no Id was supplied, binding leaves it at Guid.Empty.
            var deviceDto = await _devicesAppService.GetAsync(Id).ConfigureAwait(false);
            Device = ObjectMapper.Map<DeviceDto, DeviceUpdateViewModel>(deviceDto);
        }

        public async Task<NoContentResult> OnPostAsync()
        {
            // The device to update is chosen by the bound Id, not by anything in the form model.
            await _devicesAppService.UpdateAsync(Id, ObjectMapper.Map<DeviceUpdateViewModel, DeviceUpdateDto>(Device)).ConfigureAwait(false);
            return NoContent();
        }
    }
}
