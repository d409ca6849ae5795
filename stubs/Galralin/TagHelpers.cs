// Stand-in for the framework's Bootstrap tag helpers: plain elements, and MVC's input and select with a label.
using Ixtetor.Galralin.AspNetCore.Mvc.Localization;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Ixtetor.Galralin.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

public class SelectItemsAttribute(string itemsListPropertyName) : Attribute
{
    public string ItemsListPropertyName => itemsListPropertyName;
}

[HtmlTargetElement("galralin-input", TagStructure = TagStructure.WithoutEndTag)]
public class GalralinInputTagHelper(IHtmlGenerator generator) : InputTagHelper(generator)
{
    public string? Label { get; set; }

    public override void Process(TagHelperContext context, TagHelperOutput output)
    {
        output.TagName = "input";
        base.Process(context, output);
        if (output.Attributes["type"].Value as string != "hidden") AddLabel(ViewContext, output, For, Label);
    }

    // Puts a label before a field: the given text, else the field's name through its assembly's resource.
    internal static void AddLabel(ViewContext viewContext, TagHelperOutput output, ModelExpression field, string? text)
    {
        var services = viewContext.HttpContext.RequestServices;
        var resource = services.GetRequiredService<GalralinMvcDataAnnotationsLocalizationOptions>().GetResourceType(field.Metadata.ContainerType!);
        text ??= services.GetRequiredService<IStringLocalizerFactory>().Create(resource)[field.Metadata.DisplayName ?? field.Metadata.PropertyName!];
        output.PreElement.AppendHtml($"<div><label for=\"{output.Attributes["id"].Value}\">").Append(text).AppendHtml("</label> ");
        output.PostElement.AppendHtml("</div>");
    }
}

// Lists the [SelectItems] list, the enum's names, or (for an autocomplete select, which the layout fills) the value.
[HtmlTargetElement("galralin-select")]
public class GalralinSelectTagHelper(IHtmlGenerator generator) : SelectTagHelper(generator)
{
    public string? Label { get; set; }

    public override void Process(TagHelperContext context, TagHelperOutput output)
    {
        output.TagName = "select";
        output.TagMode = TagMode.StartTagAndEndTag;
        var container = For.ModelExplorer.Container.Model!;
        var type = For.Metadata.UnderlyingOrModelType;
        List<SelectListItem> items = For.Metadata.IsNullableValueType || !type.IsEnum ? [new("", "")] : [];
        if (container.GetType().GetProperty(For.Metadata.PropertyName!)?.GetCustomAttribute<SelectItemsAttribute>() is { } selectItems)
        {
            items = (List<SelectListItem>)container.GetType().GetProperty(selectItems.ItemsListPropertyName)!.GetValue(container)!;
        }
        else if (type.IsEnum) items.AddRange(Enum.GetNames(type).Select(n => new SelectListItem(n, n)));
        else if (For.Model != null && !For.Model.Equals(Guid.Empty)) items.Add(new(For.Model.ToString(), For.Model.ToString()));
        Items = items;
        base.Process(context, output);
        GalralinInputTagHelper.AddLabel(ViewContext, output, For, Label);
    }
}

[HtmlTargetElement("galralin-button")]
[HtmlTargetElement("galralin-card")]
[HtmlTargetElement("galralin-card-body")]
[HtmlTargetElement("galralin-row")]
[HtmlTargetElement("galralin-column")]
[HtmlTargetElement("galralin-table")]
[HtmlTargetElement("galralin-script")]
public class GalralinElementTagHelper : TagHelper
{
    public string? Text { get; set; }
    public string? Icon { get; set; }

    public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
    {
        output.TagMode = TagMode.StartTagAndEndTag;
        var tagName = output.TagName.Replace("galralin-", "");
        output.TagName = tagName is "button" or "table" or "script" ? tagName : "div";
        if (output.TagName != "button") return;
        if (!output.Attributes.ContainsName("type")) output.Attributes.Add("type", "button");
        if (Icon != null) output.Content.AppendHtml($"<i class=\"fa fa-{Icon}\"></i> ");
        output.Content.Append(Text).AppendHtml(await output.GetChildContentAsync());
    }
}
