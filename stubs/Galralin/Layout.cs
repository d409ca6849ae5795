// Stand-in for the framework's page layout: what a page sets for the layout to show.
namespace Ixtetor.Galralin.AspNetCore.Mvc.UI.Layout;

public interface IPageLayout
{
    ContentLayout Content { get; }
}

public class PageLayout : IPageLayout
{
    public ContentLayout Content { get; } = new();
}

public class ContentLayout
{
    public string? Title { get; set; }
    public BreadCrumb BreadCrumb { get; } = new();
    public string? MenuItemName { get; set; }
}

public class BreadCrumb : List<string>
{
    public void Add(string text, string? icon) => Add(text);
}
