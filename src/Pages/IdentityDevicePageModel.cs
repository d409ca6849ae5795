/*
 * Base for this module's page models. It sets IdentityDeviceResource for localization and this
 * module's object mapper for ObjectMapper.
 */
using Ixtetor.Galralin.AspNetCore.Mvc.UI.RazorPages;
using Ixtetor.Galralin.IdentityDevice.Localization;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages;

public abstract class IdentityDevicePageModel : GalralinPageModel
{
    protected IdentityDevicePageModel()
    {
        LocalizationResourceType = typeof(IdentityDeviceResource);
        // Selects the mapper that IdentityDeviceWebModule registers with
        // AddAutoMapperObjectMapper, which holds this module's maps.
        ObjectMapperContext = typeof(IdentityDeviceWebModule);
    }
}
