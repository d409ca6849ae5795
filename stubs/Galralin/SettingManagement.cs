// Stand-in for the framework's setting page types; the page is Pages/SettingManagement/Index.cshtml.
namespace Ixtetor.Galralin.SettingManagement.Web.Pages.SettingManagement;

public class SettingManagementPageOptions
{
    public List<SettingPageContributorBase> Contributors { get; } = [];
}

public abstract class SettingPageContributorBase
{
    internal List<string> Permissions { get; } = [];
    protected void RequiredPermissions(params string[] permissions) => Permissions.AddRange(permissions);
    public abstract Task ConfigureAsync(SettingPageCreationContext context);
}

public class SettingPageCreationContext(IServiceProvider serviceProvider)
{
    public IServiceProvider ServiceProvider => serviceProvider;
    public List<SettingPageGroup> Groups { get; } = [];
}

public class SettingPageGroup(string name, string displayName, Type componentType, int order)
{
    public string Name => name;
    public string DisplayName => displayName;
    public Type ComponentType => componentType;
    public int Order => order;
}
