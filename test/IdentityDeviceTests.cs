/*
 * End-to-end tests that start the example web host in memory and drive it over HTTP. Every call to
 * Client builds a new host with its own temporary database file, so tests share no data. Dialog
 * forms are sent through Post, which first loads the page to read its antiforgery token and then
 * submits the fields. JSON endpoints are read as raw strings through Api, and FirstId pulls an id
 * out of a list for the edit dialogs.
 */
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using MiniExcelLibs;
using Xunit;

namespace Ixtetor.Galralin.IdentityDevice.Tests;

public class IdentityDeviceTests
{
    /// <summary>
    /// The same path serves the GET that Post scrapes for a token and the POST that creates the
    /// device.
    /// </summary>
    private const string CreateDevice = "/Identity/Devices/CreateModal";
    /// <summary>
    /// Both ids are posted as UserId values, and the lookup test expects Viewer's id to come back
    /// with the display name "viewer".
    /// </summary>
    private const string Admin = "8f4c1c2e-2b1d-4d6e-9a51-3c0f6a7b9d01", Viewer = "5d2e7a90-7c43-4f1b-8e2a-91b6c4d3e802";

    // The example host with a fresh database, signed in as a configured user.
    private static HttpClient Client(string user = "admin") => new WebApplicationFactory<Program>().WithWebHostBuilder(b => b
        .UseSetting("Identity:CurrentUser", user)
        .UseSetting("ConnectionStrings:IdentityDevice", "Data Source=" + Path.GetTempFileName())).CreateClient();

    // Posts a dialog's fields ("name=value") with its form's antiforgery token.
    private static async Task<HttpStatusCode> Post(HttpClient client, string page, params string[] fields)
    {
        // The GET goes through the same client, so its cookie-handling handler sends the
        // antiforgery cookie with the POST. The value is taken from the first hidden input whose
        // name ends in Token.
        var token = Regex.Match(await client.GetStringAsync(page), "Token\" type=\"hidden\" value=\"([^\"]+)").Groups[1].Value;
        // Each field is split on '=', and only the first two pieces are kept, so
        // "Device.DeviceId=phone" becomes key Device.DeviceId and value phone. Repeating a name
        // makes ToDictionary throw.
        var form = fields.Append("__RequestVerificationToken=" + token).Select(f => f.Split('=')).ToDictionary(f => f[0], f => f[1]);
        return (await client.PostAsync(page, new FormUrlEncodedContent(form))).StatusCode;
    }

    private static Task<string> Api(HttpClient client, string path) => client.GetStringAsync("/api/identity-device/" + path);

    /// <summary>
    /// The lazy .+? stops at the first closing quote, so the first item's id is returned. The
    /// result is an empty string when the list has no items.
    /// </summary>
    private static string FirstId(string list) => Regex.Match(list, "\"id\":\"(.+?)\"").Groups[1].Value;

    [Fact]
    public async Task Start_serves_the_activations_page_in_the_layout() =>
        Assert.Matches("<title>Device activations(.|\n)*<th>Reference", await Client().GetStringAsync("/Identity/DeviceActivations"));

    [Fact]
    public async Task Menu_shows_only_what_the_user_may_see()
    {
        Assert.Matches("/Identity/Devices\">Devices(.|\n)*/Identity/DeviceActivations\"", await Client().GetStringAsync("/SettingManagement"));
        var viewer = Client("viewer");
        Assert.DoesNotContain("/Identity", await viewer.GetStringAsync("/SettingManagement"));
        Assert.Equal(HttpStatusCode.Forbidden, (await viewer.GetAsync("/Identity/Devices")).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await viewer.GetAsync("/Identity/DeviceActivations")).StatusCode);
    }

    [Fact]
    public async Task Devices_are_created_filtered_and_edited_but_refused_without_DeviceId_or_permission()
    {
        var client = Client();
        // With DeviceId missing the request gets 400, and the empty items list that follows shows
        // nothing was stored.
        Assert.Equal(HttpStatusCode.BadRequest, await Post(client, CreateDevice, "Device.UserId=" + Admin));
        Assert.Contains("\"items\":[]", await Api(client, "devices"));
        Assert.Equal(HttpStatusCode.Forbidden, await Post(Client("viewer"), CreateDevice, "Device.DeviceId=x"));
        await Post(client, CreateDevice, "Device.UserId=" + Admin, "Device.DeviceId=phone", "Device.IsActive=true");
        await Post(client, CreateDevice, "Device.UserId=" + Admin, "Device.DeviceId=tablet");
        // Only "phone" was posted with IsActive=true, so "tablet" must be filtered out.
        var active = await Api(client, "devices?isActive=true");
        Assert.DoesNotContain("tablet", active);

        var edit = "/Identity/Devices/EditModal?id=" + FirstId(active);
        Assert.Contains("value=\"phone\"", await client.GetStringAsync(edit));
        // IsActive is not posted, so after the edit the device is listed under isActive=false with
        // its new DeviceId.
        Assert.Equal(HttpStatusCode.NoContent, await Post(client, edit, "Device.UserId=" + Admin, "Device.DeviceId=pc"));
        Assert.Contains("\"deviceId\":\"pc\"", await Api(client, "devices?isActive=false&type=Mobile"));
    }

    [Fact]
    public async Task Activations_are_created_filtered_edited_exported_and_their_users_looked_up()
    {
        var client = Client();
        const string create = "/Identity/DeviceActivations/CreateModal";
        await Post(client, create, "DeviceActivation.UserId=" + Admin, "DeviceActivation.DeviceId=one", "DeviceActivation.Status=Approved");
        await Post(client, create, "DeviceActivation.UserId=" + Viewer, "DeviceActivation.DeviceId=two");
        // "one" was created as Approved, so the Pending filter leaves only "two", and FirstId
        // picks that activation.
        var list = await Api(client, "device-activations?status=Pending");
        Assert.DoesNotContain("one", list);

        var edit = "/Identity/DeviceActivations/EditModal?id=" + FirstId(list);
        await Post(client, edit, "DeviceActivation.UserId=" + Viewer, "DeviceActivation.DeviceId=two", "DeviceActivation.Status=Rejected");
        Assert.Contains("selected=\"selected\" value=\"Rejected\"", await client.GetStringAsync(edit));

        var excel = await client.GetByteArrayAsync("/api/identity-device/device-activations/as-excel-file?status=Rejected");
        // With the header row on, each row exposes its columns by header name, and Assert.Single
        // requires exactly one Rejected row.
        Assert.Equal("two", Assert.Single(new MemoryStream(excel).Query(useHeaderRow: true)).DeviceId);

        // The filter "VIEW" matches the user "viewer" despite the different case, and the whole
        // JSON body must match exactly.
        Assert.Equal($"{{\"items\":[{{\"id\":\"{Viewer}\",\"displayName\":\"viewer\"}}]}}", await Api(client, "device-activations/user-lookup?filter=VIEW"));
        Assert.DoesNotContain(Admin, await Api(client, "device-activations/user-lookup?maxResultCount=1&skipCount=1"));
    }

    [Fact]
    public async Task The_settings_group_shows_only_with_its_permission()
    {
        // \s* allows line breaks and spaces between the setting's label and its value of 5.
        Assert.Matches("Maximum devices per user</dt>\\s*<dd>5<", await Client().GetStringAsync("/SettingManagement"));
        Assert.DoesNotContain("Maximum devices", await Client("viewer").GetStringAsync("/SettingManagement"));
    }
}
