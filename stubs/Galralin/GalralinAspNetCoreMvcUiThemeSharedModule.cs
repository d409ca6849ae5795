// Stand-in for the framework's theme module: MVC, localization, sign-in, permissions, layout and menu.
using System.Text.Json.Serialization;
using Ixtetor.Galralin.AspNetCore.Mvc.Localization;
using Ixtetor.Galralin.AspNetCore.Mvc.UI.Layout;
using Ixtetor.Galralin.UI.Navigation;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Ixtetor.Galralin.AspNetCore.Mvc.UI.Theme.Shared;

public class GalralinAspNetCoreMvcUiThemeSharedModule : GalralinModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var services = context.Services;
        services.AddSingleton<IStringLocalizerFactory, JsonStringLocalizerFactory>();
        services.AddSingleton<IAuthorizationPolicyProvider, PermissionPolicyProvider>();
        services.AddSingleton<UserStore>();
        services.AddSingleton<PermissionChecker>();
        services.AddScoped<IPageLayout, PageLayout>();
        services.AddScoped<MenuManager>();
        services.AddAuthentication(StandInAuthenticationHandler.SchemeName)
            .AddScheme<AuthenticationSchemeOptions, StandInAuthenticationHandler>(StandInAuthenticationHandler.SchemeName, null);

        var localizationOptions = services.ExecutePreConfiguredActions(new GalralinMvcDataAnnotationsLocalizationOptions());
        services.AddSingleton(localizationOptions);
        services.ExecutePreConfiguredActions(services
            .AddMvc(options => options.Filters.Add(new InvalidModelStateFilter()))
            .AddViewLocalization()
            .AddDataAnnotationsLocalization(options => options.DataAnnotationLocalizerProvider =
                (type, factory) => factory.Create(localizationOptions.GetResourceType(type)))
            .AddJsonOptions(options => options.JsonSerializerOptions.Converters.Add(new JsonStringEnumConverter()))
            .AddApplicationPartIfNotExists(typeof(GalralinModule).Assembly));
    }
}

// Answers a POST whose bound model is invalid with 400 and the messages, before the handler runs.
public class InvalidModelStateFilter : IPageFilter
{
    public void OnPageHandlerExecuting(PageHandlerExecutingContext context)
    {
        if (context.HttpContext.Request.Method == "POST" && !context.ModelState.IsValid)
        {
            context.Result = new BadRequestObjectResult(string.Join("\n",
                context.ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage)));
        }
    }

    public void OnPageHandlerSelected(PageHandlerSelectedContext context) { }
    public void OnPageHandlerExecuted(PageHandlerExecutedContext context) { }
}
