// Stand-in for the framework's page model and view component bases; one object mapper serves all modules.
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace Ixtetor.Galralin.AspNetCore.Mvc.UI.RazorPages
{
    public abstract class GalralinPageModel : PageModel
    {
        protected Type? LocalizationResourceType { get; set; }
        protected Type? ObjectMapperContext { get; set; }
        protected IStringLocalizer L =>
            HttpContext.RequestServices.GetRequiredService<IStringLocalizerFactory>().Create(LocalizationResourceType ?? GetType());
        protected IMapper ObjectMapper => HttpContext.RequestServices.GetRequiredService<IMapper>();
        protected NoContentResult NoContent() => new();
    }
}

// The module's views import this namespace.
namespace Ixtetor.Galralin.AspNetCore.Mvc.UI.Theme.Shared.Components.Toolbar.MainToolbar
{
    public static class MainToolbarNames;
}

namespace Ixtetor.Galralin.AspNetCore.Mvc
{
    public abstract class GalralinViewComponent : ViewComponent
    {
        protected IMapper ObjectMapper => HttpContext.RequestServices.GetRequiredService<IMapper>();
    }
}
