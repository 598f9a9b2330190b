// Stand-in for the Jalronor backend, which can't be had here: in-memory state, the SDK's own contracts on the wire.
using Jalronor.Sdk.AppCatalog.Contracts;
using Jalronor.Sdk.Site.Contracts;
using Jalronor.Sdk.Storage.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace JalronorBackend;

/// <summary>
/// Maps the settings, app catalog, storage and site routes onto one shared Store, and each handler
/// reads or writes its collections directly. Settings exist only for the three keys in Schema and
/// are kept per app, named by the X-Jalronor-App header. Probes check values against fixed rules,
/// and diagnostics in this stub always reports no problems. Uploaded files are held whole in
/// memory. Their links point at this server's own /stub/files route, which serves them without a
/// session and does not check the expiry it hands out. Site contacts and events are only added to
/// lists, which can be read back at /stub/site.
/// </summary>
internal static class AppsRoutes
{
    private static readonly (string Key, string Default)[] Schema = [("theme", "light"), ("page-size", "20"), ("start-page", "home")];

    public static void MapApps(this WebApplication app, Store store)
    {
        MapSettings(app.Service("/settings"), store);
        MapCatalog(app.Service("/apps"), store);
        MapStorage(app, store);
        MapSite(app, store);
    }

    private static void MapSettings(RouteGroupBuilder settings, Store store)
    {
        settings.MapGet("/schema", (Caller caller) => new SettingsResponse
        {
            App = AppOf(caller),
            Items = [.. Schema.Select(s => new SettingResponse { Key = s.Key, DefaultValue = s.Default })],
        });

        settings.MapGet("/values", (Caller caller) => new SettingsResponse
        {
            App = AppOf(caller),
            Items = [.. Schema.Select(s =>
                new SettingResponse { Key = s.Key, DefaultValue = s.Default, Value = store.Settings.GetValueOrDefault((AppOf(caller), s.Key)) })],
        });

        settings.MapPut("/values/{key}", (string key, SetSettingRequest request, Caller caller) =>
        {
            store.Settings[(AppOf(caller), KnownKey(key))] = request.Value;
        });

        settings.MapDelete("/values/{key}", (string key, Caller caller) => { store.Settings.Remove((AppOf(caller), KnownKey(key))); });

        settings.MapPost("/probes/{key}", (string key, ProbeSettingRequest request, Caller caller) =>
        {
            AppOf(caller);
            var problem = KnownKey(key) switch
            {
                "page-size" when !int.TryParse(request.Value, out var size) || size is < 1 or > 500 => "page-size must be a whole number from 1 to 500.",
                "theme" when request.Value is not ("light" or "dark") => "theme must be light or dark.",
                "start-page" when string.IsNullOrWhiteSpace(request.Value) => "start-page must not be empty.",
                _ => null,
            };
            return new SettingProbeResponse { Key = key, Valid = problem is null, Detail = problem };
        });

        settings.MapGet("/diagnostics", () => new SettingDiagnosticsResponse { Checked = store.Settings.Count, Problems = [] });
    }

    private static void MapCatalog(RouteGroupBuilder apps, Store store)
    {
        apps.MapGet("/", () => new RegisteredAppsResponse { Items = [.. store.Apps.Values] });

        apps.MapGet("/{slug}/readiness", (string slug) =>
        {
            var registered = Registered(store, slug);
            var ready = !string.IsNullOrWhiteSpace(registered.Connection);
            return new AppReadinessResponse { Slug = slug, Ready = ready, Missing = ready ? [] : ["connection"] };
        });

        apps.MapPost("/", (RegisterAppRequest request) =>
        {
            if (store.Apps.ContainsKey(request.Slug))
                throw new Refusal(409, "apps.app.exists", $"An app is already registered as {request.Slug}.");
            return store.Apps[request.Slug] = new RegisteredAppResponse { Slug = request.Slug, Name = request.Name, Connection = request.Connection };
        });

        apps.MapPost("/{slug}/archive", (string slug) => store.Apps[slug] = Registered(store, slug) with { Archived = true });
        apps.MapDelete("/{slug}/archive", (string slug) => store.Apps[slug] = Registered(store, slug) with { Archived = false });
        apps.MapPut("/{slug}/connection", (string slug, ChangeConnectionRequest request) =>
            store.Apps[slug] = Registered(store, slug) with { Connection = request.Connection });
        apps.MapPut("/{slug}/name", (string slug, RenameAppRequest request) =>
            store.Apps[slug] = Registered(store, slug) with { Name = request.Name });
    }

    private static void MapStorage(WebApplication app, Store store)
    {
        var storage = app.Service("/storage");

        storage.MapPost("/files", async (HttpRequest http, Caller caller) =>
        {
            if (!http.HasFormContentType)
                throw Refusal.Invalid("Files are sent as multipart/form-data.");
            var form = await http.ReadFormAsync();
            var file = form.Files["file"] ?? throw Refusal.Invalid("The field file is required.");
            var name = form["name"].ToString() is { Length: > 0 } named ? named : file.FileName;
            using var content = new MemoryStream();
            await file.CopyToAsync(content);

            var stored = new StoredFileResponse
            {
                Id = Store.NewToken(6),
                Name = name.Length > 0 ? name : throw Refusal.Invalid("The field name is required."),
                Owner = caller.User,
                Tags = [.. form["tags"].OfType<string>().Where(tag => tag.Length > 0).Distinct()],
                Visibility = form["visibility"].ToString() is { Length: > 0 } visibility ? visibility : "private",
                Size = content.Length,
            };
            store.Files[stored.Id] = new StoredFile(stored, content.ToArray());
            return stored;
        });

        storage.MapGet("/files", (Guid? owner, [FromQuery] string[]? tag, int? page, int? size) =>
        {
            var (items, total) = Backend.Page(
                store.Files.Values.Select(f => f.Response)
                    .Where(f => owner is null || f.Owner == owner)
                    .Where(f => (tag ?? []).All(f.Tags.Contains)),
                page, size);
            return new StoredFilesResponse { Items = items, Total = total };
        });

        storage.MapGet("/files/{id}", (string id) => FileOf(store, id).Response);
        storage.MapGet("/files/{id}/content", (string id) => Results.File(FileOf(store, id).Content, "application/octet-stream"));

        storage.MapGet("/files/{id}/link", (string id, HttpRequest http) =>
            new FileLinkResponse
            {
                Address = $"{Backend.BaseOf(http)}/stub/files/{Backend.Escape(FileOf(store, id).Response.Id)}",
                ExpiresOn = DateTimeOffset.UtcNow.AddHours(1),
            });

        storage.MapDelete("/files/{id}", (string id) => { store.Files.Remove(FileOf(store, id).Response.Id); });
        app.MapGet("/stub/files/{id}", (string id) => Results.File(FileOf(store, id).Content, "application/octet-stream")).AllowAnonymous();
    }

    private static void MapSite(WebApplication app, Store store)
    {
        var site = app.Service("/site/v1").AllowAnonymous();
        site.MapPost("/contact", (SiteContactRequest request) => { store.SiteContacts.Add(request); });
        site.MapPost("/events", (SiteEventRequest request) => { store.SiteEvents.Add(request); });

        var api = app.Service("/api/v1").AllowAnonymous();
        api.MapPost("/contacts", (CreateSiteContactRequest request) =>
        {
            store.SiteContacts.Add(request);
            return new SiteContactResponse { Id = Guid.NewGuid() };
        });
        api.MapPost("/events", (SiteEventRequest request) =>
        {
            store.SiteEvents.Add(request);
            return new SiteEventResponse { Id = Guid.NewGuid() };
        });

        app.MapGet("/stub/site", () => new { Contacts = store.SiteContacts, Events = store.SiteEvents }).AllowAnonymous();
    }

    private static string AppOf(Caller caller) => caller.App ?? throw Refusal.Invalid("The header X-Jalronor-App names the app; it is required here.");

    private static string KnownKey(string key) =>
        Schema.Any(s => s.Key == key) ? key : throw Refusal.NotFound("settings.key.not_found", $"There is no setting {key}.");

    private static RegisteredAppResponse Registered(Store store, string slug) =>
        store.Apps.GetValueOrDefault(slug) ?? throw Refusal.NotFound("apps.app.not_found", $"There is no app {slug}.");

    private static StoredFile FileOf(Store store, string id) =>
        store.Files.GetValueOrDefault(id) ?? throw Refusal.NotFound("storage.file.not_found", $"There is no file {id}.");
}
