// Stand-in for the framework's modules.
namespace Ixtetor.Galralin.Modularity;

public class DependsOnAttribute(params Type[] dependedTypes) : Attribute
{
    public Type[] DependedTypes => dependedTypes;
}

public class ServiceConfigurationContext(IServiceCollection services)
{
    public IServiceCollection Services => services;
}

public abstract class GalralinModule
{
    internal IServiceCollection Services { get; set; } = null!;
    public virtual void PreConfigureServices(ServiceConfigurationContext context) { }
    public virtual void ConfigureServices(ServiceConfigurationContext context) { }
    protected void Configure<TOptions>(Action<TOptions> configure) where TOptions : class => Services.Configure(configure);
    protected void PreConfigure<TOptions>(Action<TOptions> configure) => Services.PreConfigure(configure);
}
