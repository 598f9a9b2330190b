/*
 * Runs the SDK's settings, storage, apps and site clients against the shared backend fixture, one
 * test per area. Each test builds its own service provider through the fixture with only the
 * features it needs, signs up a fresh user where a session is needed, resolves a client, and
 * checks each result's Value, IsSuccess or Problem. Names built from a new Guid keep each test's
 * data apart from other data on the shared backend. The site test builds its provider directly,
 * with no identity, and then reads back what the backend recorded through its stub endpoint.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Jalronor.Sdk.ApiClient.Apps;
using Jalronor.Sdk.ApiClient.DependencyInjection;
using Jalronor.Sdk.ApiClient.Identity;
using Jalronor.Sdk.ApiClient.Settings;
using Jalronor.Sdk.ApiClient.Site;
using Jalronor.Sdk.ApiClient.Storage;
using Jalronor.Sdk.AppCatalog.Contracts;
using Jalronor.Sdk.Identity.Contracts;
using Jalronor.Sdk.Site.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Refit;

namespace Jalronor.Sdk.ApiClient.Tests;

/// <summary>
/// Joins the collection that shares the BackendFixture, so every test here talks to the same
/// running backend.
/// </summary>
[Collection(BackendCollection.Name)]
public sealed class SettingsStorageAppsSiteTests(BackendFixture backend)
{
    [Fact]
    public async Task An_apps_settings_are_read_set_reset_probed_and_diagnosed()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithSettings());
        await backend.SignUpAsync(services);
        var settings = services.GetRequiredService<ISettingsClient>();
        // A unique app name, so settings left by other tests or runs cannot change what this test
        // reads.
        var app = $"app-{Guid.NewGuid():N}";

        Assert.Contains((await settings.SchemaAsync(app, default)).Value!.Items, setting => setting.Key == "theme");
        // The steps depend on their order: the state read after Set must show "dark", and the read
        // after Reset must show a null value.
        Assert.True((await settings.SetAsync("theme", new SetSettingRequest { Value = "dark" }, app, default)).IsSuccess);
        Assert.Equal("dark", (await settings.StateAsync(app, default)).Value!.Items.Single(setting => setting.Key == "theme").Value);
        Assert.True((await settings.DiagnosticsAsync(default)).Value!.Checked > 0);
        Assert.True((await settings.ResetAsync("theme", app, default)).IsSuccess);
        Assert.Null((await settings.StateAsync(app, default)).Value!.Items.Single(setting => setting.Key == "theme").Value);
        // Probing checks a value without saving it: "many" is rejected for page-size and "50" is
        // accepted.
        Assert.False((await settings.ProbeAsync("page-size", new ProbeSettingRequest { Value = "many" }, app, default)).Value!.Valid);
        Assert.True((await settings.ProbeAsync("page-size", new ProbeSettingRequest { Value = "50" }, app, default)).Value!.Valid);
    }

    [Fact]
    public async Task A_kept_schema_is_served_without_a_call_and_gone_after_another_sign_in_or_sign_out()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithSettings());
        await backend.SignUpAsync(services);
        var settings = services.GetRequiredService<ISettingsClient>();
        var identity = services.GetRequiredService<IIdentityClient>();
        // The first schema read fetches the schema from the backend, and later reads for "studio"
        // are compared with this object.
        var kept = await settings.SchemaAsync("studio", default);

        // The same instance coming back shows the second read was served from the kept schema.
        Assert.Same(kept.Value, (await settings.SchemaAsync("studio", default)).Value);
        // Signing up as another user must drop the kept schema, so a new instance is returned.
        await backend.SignUpAsync(services, "Grace");
        Assert.NotSame(kept.Value, (await settings.SchemaAsync("studio", default)).Value);
        await identity.SignOutAsync(default);
        // After sign-out the read reaches the server and gets Unauthorized, which shows nothing
        // was served from the kept schema.
        Assert.Equal(HttpStatusCode.Unauthorized, (await settings.SchemaAsync("studio", default)).Problem!.Status);
    }

    [Fact]
    public async Task A_file_is_uploaded_listed_read_linked_and_deleted()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithStorage());
        var (_, access) = await backend.SignUpAsync(services);
        var storage = services.GetRequiredService<IStorageClient>();
        byte[] bytes = [1, 2, 3, 250];
        var tag = $"tag-{Guid.NewGuid():N}";

        var stored = (await storage.SendAsync(new StreamPart(new MemoryStream(bytes), "notes.bin"), "notes.bin", [tag, "draft"], "private", default)).Value!;
        // This second file shares only the "draft" tag, so listing by the unique tag must return
        // just the first file.
        await storage.SendAsync(new StreamPart(new MemoryStream(bytes), "other.bin"), "other.bin", ["draft"], "private", default);

        var listed = (await storage.ListAsync(access.UserId.Value, [tag], 1, 10, default)).Value!;
        Assert.Equal(stored.Id, Assert.Single(listed.Items).Id);
        // The name comes from the file read, and the visibility from the upload result.
        Assert.Equal(("notes.bin", "private"), ((await storage.FileAsync(stored.Id, default)).Value!.Name, stored.Visibility));
        // The downloaded content must match the uploaded bytes exactly.
        Assert.Equal(bytes, (await storage.ContentAsync(stored.Id, default)).Value);
        Assert.False(string.IsNullOrEmpty((await storage.LinkAsync(stored.Id, default)).Value!.Address));

        Assert.True((await storage.DeleteAsync(stored.Id, default)).IsSuccess);
        var gone = await storage.FileAsync(stored.Id, default);
        // After deletion, reading the file gives NotFound with the problem code, and reading the
        // content also gives NotFound.
        Assert.Equal((HttpStatusCode.NotFound, "storage.file.not_found"), (gone.Problem!.Status, gone.Problem.Code));
        Assert.Equal(HttpStatusCode.NotFound, (await storage.ContentAsync(stored.Id, default)).Problem!.Status);
    }

    [Fact]
    public async Task Apps_are_registered_read_archived_restored_reconnected_and_renamed()
    {
        using var services = backend.Compose(c => c.WithIdentity().WithApps());
        await backend.SignUpAsync(services);
        var apps = services.GetRequiredService<IAppsClient>();
        var slug = $"app-{Guid.NewGuid():N}";

        Assert.Equal(slug, (await apps.RegisterAsync(new RegisterAppRequest { Slug = slug, Name = "Studio" }, null, default)).Value!.Slug);
        // The app is not ready until it has a connection, and it becomes ready after
        // ChangeConnectionAsync.
        Assert.False((await apps.ReadinessAsync(slug, null, default)).Value!.Ready);
        // Archive and Restore each return the app's new Archived flag.
        Assert.True((await apps.ArchiveAsync(slug, null, default)).Value!.Archived);
        Assert.False((await apps.RestoreAsync(slug, null, default)).Value!.Archived);
        await apps.ChangeConnectionAsync(slug, new ChangeConnectionRequest { Connection = "https://studio.example.test" }, null, default);
        Assert.True((await apps.ReadinessAsync(slug, null, default)).Value!.Ready);
        await apps.RenameAsync(slug, new RenameAppRequest { Name = "Studio 2" }, null, default);

        // Single also asserts that exactly one listed app has this slug; its name and connection
        // must show the rename and the connection change.
        var registered = (await apps.AppsAsync(null, default)).Value!.Items.Single(app => app.Slug == slug);
        Assert.Equal(("Studio 2", "https://studio.example.test"), (registered.Name, registered.Connection));
    }

    [Fact]
    public async Task Site_messages_and_events_of_both_shapes_are_sent_without_a_session()
    {
        // Built without identity and without any sign-up, so these calls succeed without a
        // session.
        using var services = new ServiceCollection().AddApiClient(backend.Configuration(), [], site: true).BuildServiceProvider();
        var marker = Guid.NewGuid().ToString("N");

        // The two site calls here go through the result-wrapping clients, and the next two go
        // through the Refit interfaces, which report IsSuccessful.
        Assert.True((await services.GetRequiredService<ISiteContactClient>().SendAsync(new SiteContactRequest { Email = "a@example.test", Message = marker }, default)).IsSuccess);
        Assert.True((await services.GetRequiredService<ISiteEventsClient>().TellAsync(new SiteEventRequest { Name = marker }, default)).IsSuccess);
        var contacted = await services.GetRequiredService<ISiteContactApi>().ContactAsync(new CreateSiteContactRequest { Email = "b@example.test", Message = marker });
        var told = await services.GetRequiredService<ISiteEventsApi>().EventAsync(new SiteEventRequest { Name = marker, Page = "pricing" });
        Assert.True(contacted.IsSuccessful && told.IsSuccessful);

        // A plain HttpClient reads the backend's record of what it received, apart from the SDK.
        using var http = new HttpClient { BaseAddress = new Uri(backend.Address) };
        var site = await http.GetFromJsonAsync<JsonElement>("/stub/site");
        // Each shape sent one contact and one event with the marker, so two of each must be
        // recorded.
        Assert.Equal(2, site.GetProperty("contacts").EnumerateArray().Count(contact => contact.GetProperty("message").GetString() == marker));
        Assert.Equal(2, site.GetProperty("events").EnumerateArray().Count(told => told.GetProperty("name").GetString() == marker));
    }
}
