// Stand-in for sign-in: every request is signed in as Identity:CurrentUser; any policy name is a permission.
using System.Security.Claims;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace Ixtetor.Galralin.Authorization;

public class IdentityUser
{
    public Guid Id { get; set; }
    public string UserName { get; set; } = "";
    public List<string> Permissions { get; set; } = [];
}

public class UserStore(IConfiguration configuration)
{
    public List<IdentityUser> Users => configuration.GetSection("Identity:Users").Get<List<IdentityUser>>() ?? [];
    public IdentityUser? CurrentUser => Users.Find(u => u.UserName == configuration["Identity:CurrentUser"]);
}

public class StandInAuthenticationHandler(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger,
    UrlEncoder encoder, UserStore userStore) : AuthenticationHandler<AuthenticationSchemeOptions>(options, logger, encoder)
{
    public const string SchemeName = "StandIn";

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        if (userStore.CurrentUser is not { } user) return Task.FromResult(AuthenticateResult.NoResult());
        var principal = new ClaimsPrincipal(new ClaimsIdentity([new Claim(ClaimTypes.Name, user.UserName)], SchemeName));
        return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(principal, SchemeName)));
    }
}

public class PermissionPolicyProvider(IOptions<AuthorizationOptions> options, PermissionChecker permissionChecker)
    : DefaultAuthorizationPolicyProvider(options)
{
    public override async Task<AuthorizationPolicy?> GetPolicyAsync(string policyName) => await base.GetPolicyAsync(policyName)
        ?? new AuthorizationPolicyBuilder().RequireAssertion(_ => permissionChecker.IsGranted(policyName)).Build();
}

public class GalralinAuthorizationException(string permission) : Exception($"The permission {permission} is required.");

public class PermissionChecker(UserStore userStore)
{
    public bool IsGranted(string permission) => userStore.CurrentUser?.Permissions.Contains(permission) == true;

    public void Check(string permission)
    {
        if (!IsGranted(permission)) throw new GalralinAuthorizationException(permission);
    }
}
