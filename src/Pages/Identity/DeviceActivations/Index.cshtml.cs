/*
 * Page model for a device activations index page. It holds one nullable filter per activation
 * field plus a from/to date pair, and keeps the activations application service passed to its
 * constructor.
 */
using System;
using System.Threading.Tasks;
using Ixtetor.Galralin.AspNetCore.Mvc.UI.RazorPages;
using Ixtetor.Galralin.IdentityDevice.Devices;

namespace Ixtetor.Galralin.IdentityDevice.Web.Pages.Identity.DeviceActivations;

public class IndexModel : GalralinPageModel
{
    public virtual string? UserIdFilter { get; set; }

    public virtual string? DeviceIdFilter { get; set; }

    public virtual string? NameFilter { get; set; }

    public virtual string? OsFilter { get; set; }

    public virtual string? ModelFilter { get; set; }

    public virtual DeviceType? TypeFilter { get; set; }

    public virtual string? RefIdFilter { get; set; }

    public virtual DeviceActivationStatus? StatusFilter { get; set; }

    public virtual string? OtherInfoFilter { get; set; }

    public virtual DateTime? FromDateFilter { get; set; }

    public virtual DateTime? ToDateFilter { get; set; }

    /// <summary>
    /// Readonly, so it stays the instance given to the constructor for the page model's lifetime.
    /// </summary>
    private readonly IDeviceActivationsAppService _deviceActivationsAppService;

    public IndexModel(IDeviceActivationsAppService deviceActivationsAppService)
    {
        _deviceActivationsAppService = deviceActivationsAppService;
    }

    /// <summary>
    /// Returns an already completed task without loading data, so the page renders with every
    /// filter still null.
    /// </summary>
    public virtual Task OnGetAsync()
    {
        return Task.CompletedTask;
    }
}
