/*
 * Page model for the device activation create dialog. GET shows an empty form. POST maps the bound
 * form model to a create DTO and passes it to the app service, then answers with 204 No Content.
 */
using System.Threading.Tasks;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Microsoft.AspNetCore.Mvc;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.DeviceActivations
{
    public class CreateModalModel : IdentityDevicePageModel
    {
        [BindProperty]
        public DeviceActivationCreateViewModel DeviceActivation { get; set; }
        private readonly IDeviceActivationsAppService _deviceActivationsAppService;

        public CreateModalModel(IDeviceActivationsAppService deviceActivationsAppService)
        {
            _deviceActivationsAppService = deviceActivationsAppService;
            // Starting with a blank model means the property is never null before a handler runs.
            DeviceActivation = new DeviceActivationCreateViewModel();
        }
        
        public async Task OnGetAsync()
        {
            DeviceActivation = new DeviceActivationCreateViewModel();

            // No asynchronous work happens here; the await only keeps the async signature.
            await Task.CompletedTask.ConfigureAwait(false);
        }

        public async Task<IActionResult> OnPostAsync()
        {
            // An exception from CreateAsync propagates, so NoContent is returned only after the
            // create completes.
            await _deviceActivationsAppService.CreateAsync(
                ObjectMapper.Map<DeviceActivationCreateViewModel, DeviceActivationCreateDto>(DeviceActivation)
            ).ConfigureAwait(false);

            return NoContent();
        }
    }
}
