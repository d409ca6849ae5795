// Stand-in for the framework's localization: a resource's strings come from the embedded JSON file named after it.
using System.Text.Json;

namespace Ixtetor.Galralin.AspNetCore.Mvc.Localization;

public class GalralinMvcDataAnnotationsLocalizationOptions
{
    private readonly Dictionary<Assembly, Type> _assemblyResources = [];

    public void AddAssemblyResource(Type resourceType, params Assembly[] assemblies)
    {
        foreach (var assembly in assemblies) _assemblyResources[assembly] = resourceType;
    }

    public Type GetResourceType(Type modelType) => _assemblyResources.GetValueOrDefault(modelType.Assembly, modelType);
}

public class JsonStringLocalizerFactory : IStringLocalizerFactory
{
    public IStringLocalizer Create(Type resourceSource)
    {
        var assembly = resourceSource.Assembly;
        var name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith($".{resourceSource.Name}.json"));
        return new JsonStringLocalizer(name == null ? []
            : JsonSerializer.Deserialize<Dictionary<string, string>>(assembly.GetManifestResourceStream(name)!)!);
    }

    public IStringLocalizer Create(string baseName, string location) => new JsonStringLocalizer([]);
}

public class JsonStringLocalizer(Dictionary<string, string> texts) : IStringLocalizer
{
    public LocalizedString this[string name] => new(name, texts.GetValueOrDefault(name, name), !texts.ContainsKey(name));
    public LocalizedString this[string name, params object[] arguments] => new(name, string.Format(this[name], arguments));
    public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => texts.Select(t => new LocalizedString(t.Key, t.Value));
}
