// Stand-in for the framework's navigation: menus are built per request; hidden items and empty parents are dropped.
using Ixtetor.Galralin.GlobalFeatures;

namespace Ixtetor.Galralin.UI.Navigation;

public class GalralinNavigationOptions
{
    public List<IMenuContributor> MenuContributors { get; } = [];
}

public interface IMenuContributor
{
    Task ConfigureMenuAsync(MenuConfigurationContext context);
}

public class MenuConfigurationContext(ApplicationMenu menu, IServiceProvider serviceProvider)
{
    public ApplicationMenu Menu => menu;
    public IStringLocalizer GetLocalizer<TResource>() => serviceProvider.GetRequiredService<IStringLocalizer<TResource>>();
}

public class ApplicationMenuItem(string name, string displayName, string? url = null, string? icon = null,
    int order = 1000, string? requiredPermissionName = null)
{
    public string Name => name;
    public string DisplayName => displayName;
    public string? Url => url;
    public string? Icon => icon;
    public int Order => order;
    public string? RequiredPermissionName => requiredPermissionName;
    public List<Type> RequiredGlobalFeatures { get; } = [];
    public List<ApplicationMenuItem> Items { get; } = [];

    public ApplicationMenuItem AddItem(ApplicationMenuItem item)
    {
        Items.Add(item);
        return this;
    }

    public ApplicationMenuItem? GetMenuItemOrNull(string menuItemName) => Items.Find(i => i.Name == menuItemName);
}

public class ApplicationMenu(string name) : ApplicationMenuItem(name, name)
{
    public ApplicationMenuItem GetAdministration() =>
        GetMenuItemOrNull("Administration") ?? AddItem(new("Administration", "Administration")).Items[^1];
}

public static class CollectionExtensions
{
    public static void AddIfNotContains<T>(this ICollection<T> source, T item)
    {
        if (!source.Contains(item)) source.Add(item);
    }
}

public class MenuManager(IOptions<GalralinNavigationOptions> options, IServiceProvider serviceProvider, PermissionChecker permissionChecker)
{
    public async Task<ApplicationMenu> GetAsync(string name)
    {
        var menu = new ApplicationMenu(name);
        foreach (var contributor in options.Value.MenuContributors)
        {
            await contributor.ConfigureMenuAsync(new MenuConfigurationContext(menu, serviceProvider));
        }
        RemoveHidden(menu.Items);
        return menu;
    }

    private void RemoveHidden(List<ApplicationMenuItem> items)
    {
        items.RemoveAll(i => i.RequiredPermissionName != null && !permissionChecker.IsGranted(i.RequiredPermissionName)
                             || !i.RequiredGlobalFeatures.All(GlobalFeatureManager.IsEnabled));
        items.ForEach(i => RemoveHidden(i.Items));
        items.RemoveAll(i => i.Url == null && i.Items.Count == 0);
    }
}
