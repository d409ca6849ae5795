using System;
using System.Threading.Tasks;
using Ixtetor.Galralin.IdentityDevice.Devices;
using Ixtetor.Galralin.AspNetCore.Mvc.UI.RazorPages;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.DeviceActivations
{
    /// <summary>
    /// Holds filter values for the activation list. The data itself is loaded client-side.
    /// </summary>
    public class IndexModel : GalralinPageModel
    {
        public string UserIdFilter { get; set; }

        public string DeviceIdFilter { get; set; }

        public string NameFilter { get; set; }

        public string OsFilter { get; set; }

        public string ModelFilter { get; set; }

        public DeviceType? TypeFilter { get; set; }

        public string RefIdFilter { get; set; }

        /// <summary>
        /// A nullable filter. Null means the list is not filtered by status.
        /// </summary>
        public DeviceActivationStatus? StatusFilter { get; set; }

        public string OtherInfoFilter { get; set; }

        public DateTime? FromDateFilter { get; set; }

        public DateTime? ToDateFilter { get; set; }
        
        private readonly IDeviceActivationsAppService _deviceActivationsAppService;

        public IndexModel(IDeviceActivationsAppService deviceActivationsAppService)
        {
            _deviceActivationsAppService = deviceActivationsAppService;
        }

        public async Task OnGetAsync()
        {
            await Task.CompletedTask.ConfigureAwait(false);
        }
    }
}
