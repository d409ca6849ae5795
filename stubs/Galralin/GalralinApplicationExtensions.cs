// Stand-in for the framework's start: loads the modules, dependencies first, and configures them.
using Ixtetor.Galralin.VirtualFileSystem;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.Extensions.FileProviders;

namespace Microsoft.Extensions.DependencyInjection;

public static class GalralinApplicationExtensions
{
    public static void AddApplication<TStartupModule>(this IServiceCollection services) where TStartupModule : GalralinModule
    {
        var modules = new List<GalralinModule>();
        AddWithDependencies(typeof(TStartupModule), modules);
        var context = new ServiceConfigurationContext(services);
        modules.ForEach(m => { m.Services = services; m.PreConfigureServices(context); });
        modules.ForEach(m => m.ConfigureServices(context));
    }

    private static void AddWithDependencies(Type moduleType, List<GalralinModule> modules)
    {
        if (modules.Any(m => m.GetType() == moduleType)) return;
        foreach (var dependency in moduleType.GetCustomAttribute<DependsOnAttribute>()?.DependedTypes ?? []) AddWithDependencies(dependency, modules);
        modules.Add((GalralinModule)Activator.CreateInstance(moduleType)!);
    }

    // Builds (so validates) the maps, serves the embedded files, answers a refused permission with 403.
    public static void InitializeApplication(this WebApplication app)
    {
        app.Services.GetRequiredService<IMapper>();
        foreach (var assembly in app.Services.GetRequiredService<IOptions<GalralinVirtualFileSystemOptions>>().Value.FileSets)
        {
            app.UseStaticFiles(new StaticFileOptions { FileProvider = new ManifestEmbeddedFileProvider(assembly) });
        }
        app.Use(async (context, next) =>
        {
            try { await next(context); }
            catch (GalralinAuthorizationException) { context.Response.StatusCode = 403; }
        });
        app.MapRazorPages();
        app.MapControllers();
    }

    public static void PreConfigure<TOptions>(this IServiceCollection services, Action<TOptions> configure) =>
        services.AddSingleton(new PreConfigureAction<TOptions>(configure));

    internal static TOptions ExecutePreConfiguredActions<TOptions>(this IServiceCollection services, TOptions options)
    {
        foreach (var action in services.Select(d => d.ImplementationInstance).OfType<PreConfigureAction<TOptions>>())
        {
            action.Configure(options);
        }
        return options;
    }

    public static IMvcBuilder AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly) =>
        builder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(p => p.Assembly == assembly)
            ? builder : builder.AddApplicationPart(assembly);
}

internal record PreConfigureAction<TOptions>(Action<TOptions> Configure);
