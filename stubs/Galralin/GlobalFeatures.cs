// Stand-in for the framework's global features: the host enables the ones it uses.
using Ixtetor.Galralin.UI.Navigation;

namespace Ixtetor.Galralin.GlobalFeatures;

public static class GlobalFeatureManager
{
    private static readonly HashSet<Type> EnabledFeatures = [];

    public static void Enable<TFeature>() => EnabledFeatures.Add(typeof(TFeature));

    public static bool IsEnabled(Type featureType) => EnabledFeatures.Contains(featureType);

    public static ApplicationMenuItem RequireGlobalFeatures(this ApplicationMenuItem item, params Type[] featureTypes)
    {
        item.RequiredGlobalFeatures.AddRange(featureTypes);
        return item;
    }
}
