/*
 * View component for the device settings form. It fetches the current settings from the settings
 * app service, maps them to the view model and renders a view at a fixed path.
 */
using System.Threading.Tasks;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Ixtetor.Galralin.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.Components.DeviceSettings
{
    public class SettingViewComponent : GalralinViewComponent
    {
        private readonly IDeviceSettingsAppService _settingsAppService;

        public SettingViewComponent(IDeviceSettingsAppService settingsAppService)
        {
            _settingsAppService = settingsAppService;
        }
        public virtual async Task<IViewComponentResult> InvokeAsync()
        {
            var settingDto = await _settingsAppService.GetAsync().ConfigureAwait(false);
            // DeviceSettingViewModel adds no members, so this map copies the DTO's properties one
            // to one.
            var model = ObjectMapper.Map<DeviceSettingDto, DeviceSettingViewModel>(settingDto);
            return View("~/Pages/Identity/Components/DeviceSettings/Default.cshtml", model);
        }
        

        /// <summary>
        /// It is nested here, which is why the AutoMapper profile imports it with a static using.
        /// </summary>
        public class DeviceSettingViewModel : DeviceSettingDto
        {
        }
    }
}
