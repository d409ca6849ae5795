/*
 * Page model for the device list page. It holds the filter values and the choices for the active
 * filter dropdown. OnGetAsync does no work, so this model itself loads no devices.
 */
using System;
using System.Threading.Tasks;
using Ixtetor.Galralin.IdentityDevice.Devices;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Ixtetor.Galralin.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Ixtetor.Galralin.AspNetCore.Mvc.UI.RazorPages;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.Devices
{
    public class IndexModel : GalralinPageModel
    {
        public string UserIdFilter { get; set; }

        public string DeviceIdFilter { get; set; }

        public string NameFilter { get; set; }

        public string OsFilter { get; set; }

        public string ModelFilter { get; set; }

        /// <summary>
        /// Nullable, so no type is selected unless a value is given.
        /// </summary>
        public DeviceType? TypeFilter { get; set; }

        /// <summary>
        /// SelectItems tells the form tag helper to take the dropdown options from
        /// IsActiveBoolFilterItems. The property is a string so it can hold the empty choice as
        /// well as "true" and "false".
        /// </summary>
        [SelectItems(nameof(IsActiveBoolFilterItems))]
        public string IsActiveFilter { get; set; }

        public string OtherInfoFilter { get; set; }

        /// <summary>
        /// Both date bounds are nullable, so either one can be left empty.
        /// </summary>
        public DateTime? FromDateFilter { get; set; }

        public DateTime? ToDateFilter { get; set; }
        
        /// <summary>
        /// The first entry has empty text and an empty value, which gives a blank option before Yes
        /// and No.
        /// </summary>
        public List<SelectListItem> IsActiveBoolFilterItems { get; set; } = new()
        {
            new SelectListItem("", ""),
            new SelectListItem("Yes", "true"),
            new SelectListItem("No", "false")
        };
        
        private readonly IDevicesAppService _devicesAppService;

        public IndexModel(IDevicesAppService devicesAppService)
        {
            _devicesAppService = devicesAppService;
        }

        public async Task OnGetAsync()
        {
            await Task.CompletedTask.ConfigureAwait(false);
        }
    }
}
