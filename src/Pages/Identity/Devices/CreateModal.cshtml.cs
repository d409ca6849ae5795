/*
 * Page model for the device create dialog. GET resets the form to an empty model. POST maps the
 * bound form to a create DTO, calls the app service and returns 204 No Content once the call
 * completes.
 */
using System.Threading.Tasks;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Microsoft.AspNetCore.Mvc;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.Devices
{
    public class CreateModalModel : IdentityDevicePageModel
    {
        [BindProperty]
        public DeviceCreateViewModel Device { get; set; }
        private readonly IDevicesAppService _devicesAppService;

        public CreateModalModel(IDevicesAppService devicesAppService)
        {
            _devicesAppService = devicesAppService;
            // Starting with a blank model means the property is never null before a handler runs.
            Device = new DeviceCreateViewModel();
        }
        
        public async Task OnGetAsync()
        {
            Device = new DeviceCreateViewModel();

            await Task.CompletedTask.ConfigureAwait(false);
        }

        public async Task<IActionResult> OnPostAsync()
        {
            // An exception from CreateAsync propagates, so NoContent is returned only after the
            // create succeeds.
            await _devicesAppService.CreateAsync(
                ObjectMapper.Map<DeviceCreateViewModel, DeviceCreateDto>(Device)
            ).ConfigureAwait(false);

            return NoContent();
        }
    }
}
