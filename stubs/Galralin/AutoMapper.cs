// Stand-in for the framework's AutoMapper integration: one configuration from every AddMaps.
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Ixtetor.Galralin.AutoMapper;

public class GalralinAutoMapperModule : GalralinModule;

public class GalralinAutoMapperOptions
{
    internal List<(Assembly Assembly, bool Validate)> Maps { get; } = [];
    public void AddMaps<TModule>(bool validate = false) => Maps.Add((typeof(TModule).Assembly, validate));
}

public static class GalralinAutoMapperServiceCollectionExtensions
{
    public static void AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) =>
        services.TryAddSingleton(provider =>
        {
            var maps = provider.GetRequiredService<IOptions<GalralinAutoMapperOptions>>().Value.Maps;
            var configuration = new MapperConfiguration(expression => maps.ForEach(m => expression.AddMaps(m.Assembly)));
            if (maps.Any(m => m.Validate)) configuration.AssertConfigurationIsValid();
            return configuration.CreateMapper();
        });
}
