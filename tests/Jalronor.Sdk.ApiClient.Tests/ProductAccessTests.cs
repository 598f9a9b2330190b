/*
 * Tests the desktop product-access layer as a desktop host composes it, with the Host class
 * answering the machine identity, app-data folder, link, file dialog and machine file interfaces.
 * Commands and queries go through IDispatcher and return a reading of the product standing (signed
 * out, unverified, no plan, non-commercial, unreachable) together with refusals. Several tests
 * compose a series of providers over the same Host, so its temporary folder carries the stored
 * license, nonce, seen instant and non-commercial declaration from one start to the next.
 * Host.Held lets a test stall the machine lookup to observe concurrent callers.
 */
using System.Buffers.Text;
using System.Text.Json;
using Jalronor.Sdk.ApiClient.DependencyInjection;
using Jalronor.Sdk.ApiClient.ProductAccess;
using Jalronor.Sdk.ApiClient.Sessions;
using Jalronor.Sdk.Application.Dispatching;
using Jalronor.Sdk.Desktop.Files;
using Jalronor.Sdk.Desktop.Links;
using Jalronor.Sdk.Desktop.Machine;
using Jalronor.Sdk.Desktop.Storage;
using Jalronor.Sdk.Domain.Identifiers;
using Jalronor.Sdk.Identity.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace Jalronor.Sdk.ApiClient.Tests;

[Collection(BackendCollection.Name)]
public sealed class ProductAccessTests(BackendFixture backend) : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own Host and
    /// temporary folder.
    /// </summary>
    private readonly Host _host = new();

    /// <summary>
    /// Runs after each test and removes the folder every composed provider wrote into.
    /// </summary>
    public void Dispose() => Directory.Delete(_host.Path, recursive: true);

    [Fact]
    public async Task Signed_out_with_no_key_reads_signed_out_or_by_default_non_commercial_kept_across_starts()
    {
        // Without the default and without a session or key, the standing is SignedOut.
        using (var plain = Compose())
        {
            Assert.Equal(ProductStanding.SignedOut, (await Dispatcher(plain).QueryAsync(new GetProductStanding(), default)).Standing);
        }

        // With the default on and nothing stored, the first standing query declares non-commercial
        // use and stamps when it began.
        using (var first = Compose(nonCommercialByDefault: true))
        {
            var reading = await Dispatcher(first).QueryAsync(new GetProductStanding(), default);
            Assert.Equal((ProductStanding.NonCommercial, true), (reading.Standing, reading.NonCommercialSince is not null));
        }

        // This start has the default off yet still reads NonCommercial, because the earlier
        // declaration was stored in the Host folder.
        using var second = Compose();
        Assert.Equal(ProductStanding.NonCommercial, (await Dispatcher(second).QueryAsync(new GetProductStanding(), default)).Standing);
    }

    [Fact]
    public async Task Signing_in_reads_refused_unverified_or_no_plan_and_signing_out_tells_the_host()
    {
        using var services = Compose();
        var dispatcher = Dispatcher(services);
        // Creating the verified person leaves a session in this provider, so it is signed out
        // first to start from SignedOut.
        var verified = await backend.VerifiedPersonAsync(services);
        await dispatcher.SendAsync(new SignOutOfProduct(), default);

        // A wrong password is refused as InvalidCredential and does not change the standing.
        var refused = await dispatcher.SendAsync(new SignInToProduct(new SignInRequest { Email = verified.Email, Password = "wrong" }), default);
        Assert.Equal((ProductRefusal.InvalidCredential, ProductStanding.SignedOut), (refused.Answer.Refusal, refused.Reading.Standing));

        // Signing up puts an unverified session in this provider, which the recheck reports as
        // Unverified; resending verification is then allowed.
        await backend.SignUpAsync(services);
        Assert.Equal(ProductStanding.Unverified, (await dispatcher.SendAsync(new CheckProductAccessAgain(), default)).Standing);
        Assert.Null((await dispatcher.SendAsync(new ResendProductVerification(), default)).Answer.Refusal);

        // The verified person has no entitlement, so sign-in succeeds with NoPlan, and the reading
        // carries their name and billing-administrator flag.
        var noPlan = await dispatcher.SendAsync(new SignInToProduct(new SignInRequest { Email = verified.Email, Password = verified.Password }), default);
        Assert.Equal((null, ProductStanding.NoPlan, "Ada", true), (noPlan.Answer.Refusal, noPlan.Reading.Standing, noPlan.Reading.Name, noPlan.Reading.AdministersBilling));

        var told = 0;
        // The handler counts SignedOut events; exactly one is raised for the single sign-out
        // below.
        services.GetRequiredService<ProductAccess.ProductAccess>().SignedOut += () => { told++; return Task.CompletedTask; };
        Assert.Equal(ProductStanding.SignedOut, (await dispatcher.SendAsync(new SignOutOfProduct(), default)).Standing);
        Assert.Equal(1, told);
    }

    [Fact]
    public async Task Asking_for_the_standing_while_the_startup_check_runs_waits_for_it()
    {
        using var services = Compose();
        await backend.SignUpAsync(services);
        // Held blocks every MachineAsync call until it is completed, keeping the startup check in
        // progress.
        var held = new TaskCompletionSource();
        _host.Held = held.Task;
        var check = services.GetRequiredService<ProductAccessAtStartup>().CheckAsync(services.GetRequiredService<ProductAccess.ProductAccess>(), default);
        var asked = Dispatcher(services).QueryAsync(new GetProductStanding(), default);
        // The delay lets the query reach the machine lookup if it were going to run its own; one
        // lookup in all shows the query waited for the startup check instead.
        await Task.Delay(300);
        Assert.Equal(1, _host.MachinesAsked);
        held.SetResult();
        // Once released, the check and the waiting query both give the Unverified standing left by
        // the sign-up.
        Assert.Equal((ProductStanding.Unverified, ProductStanding.Unverified), (await check, (await asked).Standing));
    }

    [Fact]
    public async Task With_the_backend_out_of_reach_signing_in_is_refused_and_a_check_reads_unreachable()
    {
        var sessions = new InMemoryApiSessionStore();
        // The API address is pointed at a loopback port no backend answers, and the session store
        // is kept so a session can be written into it directly.
        using var services = Compose(address: "http://127.0.0.1:9", sessions: sessions);
        var dispatcher = Dispatcher(services);

        var refused = await dispatcher.SendAsync(new SignInToProduct(new SignInRequest { Email = "a@example.test", Password = "whatever" }), default);
        Assert.Equal(ProductRefusal.Unreachable, refused.Answer.Refusal);

        // A stored session gives the recheck something to refresh, so it reads Unreachable rather
        // than SignedOut.
        await sessions.WriteAsync(new ApiSession { AccessToken = "token", RefreshToken = "refresh", User = new UserId(Guid.NewGuid()) }, default);
        Assert.Equal(ProductStanding.Unreachable, (await dispatcher.SendAsync(new CheckProductAccessAgain(), default)).Standing);
    }

    [Fact]
    public async Task Non_commercial_use_is_declared_and_withdrawn_asking_for_a_way_in()
    {
        using var services = Compose();
        var dispatcher = Dispatcher(services);

        var declared = await dispatcher.SendAsync(new DeclareNonCommercialUse(), default);
        Assert.Equal((ProductStanding.NonCommercial, true), (declared.Standing, declared.NonCommercialSince is not null));

        var withdrawn = await dispatcher.SendAsync(new WithdrawNonCommercialUse(), default);
        // Withdrawing clears the declaration instant and marks that the user asked for a way in,
        // leaving SignedOut.
        Assert.Equal((ProductStanding.SignedOut, true, null), (withdrawn.Standing, withdrawn.WayInAsked, withdrawn.NonCommercialSince));
    }

    [Fact]
    public async Task No_declaration_is_made_by_default_where_a_way_in_was_asked_for_or_the_session_ended()
    {
        var sessions = new InMemoryApiSessionStore();
        using var services = Compose(nonCommercialByDefault: true, sessions: sessions);
        var dispatcher = Dispatcher(services);

        // With the default on, a withdrawal made before any declaration still leaves no
        // declaration; the default does not step in.
        var withdrawn = await dispatcher.SendAsync(new WithdrawNonCommercialUse(), default);
        Assert.Equal((ProductStanding.SignedOut, null), (withdrawn.Standing, withdrawn.NonCommercialSince));

        // The new start shares the session store with the first one.
        using var ended = Compose(nonCommercialByDefault: true, sessions: sessions);
        // The written session is unknown to the backend, so reading the standing finds it ended
        // and, with it, skips the default declaration.
        await sessions.WriteAsync(new ApiSession { AccessToken = "stale", RefreshToken = "unknown", User = new UserId(Guid.NewGuid()) }, default);
        var reading = await Dispatcher(ended).QueryAsync(new GetProductStanding(), default);
        Assert.Equal((ProductStanding.SignedOut, true, null), (reading.Standing, reading.SessionEnded, reading.NonCommercialSince));
    }

    [Fact]
    public async Task A_machine_code_names_the_product_machine_and_one_pending_nonce()
    {
        using var services = Compose();
        var dispatcher = Dispatcher(services);

        // The machine code is Base64Url-encoded JSON; both codes are decoded to compare their
        // fields.
        var first = JsonSerializer.Deserialize<JsonElement>(Base64Url.DecodeFromChars(await dispatcher.QueryAsync(new GetMachineCode(), default)));
        var second = JsonSerializer.Deserialize<JsonElement>(Base64Url.DecodeFromChars(await dispatcher.QueryAsync(new GetMachineCode(), default)));

        Assert.Equal(("jalronor-studio", "machine-1"), (first.GetProperty("product").GetString(), first.GetProperty("machine").GetString()));
        // A second request reuses the stored pending nonce instead of creating another, so one
        // nonce is pending at a time.
        Assert.Equal(first.GetProperty("nonce").GetString(), second.GetProperty("nonce").GetString());
    }

    /// <summary>
    /// Structure is checked before the signature: a string without dots and one with an empty
    /// middle part are Malformed, while three non-empty parts reach the signature check and fail
    /// there, even with surrounding spaces and newlines.
    /// </summary>
    [Theory]
    [InlineData("garbage", OfflineActivationRefusal.Malformed)]
    [InlineData("eyJhIjoxfQ..c2ln", OfflineActivationRefusal.Malformed)]
    [InlineData("eyJhIjoxfQ.eyJwcm9kdWN0IjoiamFscm9ub3Itc3R1ZGlvIn0.c2lnbmF0dXJl", OfflineActivationRefusal.Signature)]
    [InlineData(" eyJhIjoxfQ.\neyJwcm9kdWN0IjoiamFscm9ub3Itc3R1ZGlvIn0.c2lnbmF0dXJl\n", OfflineActivationRefusal.Signature)]
    public async Task A_key_nobody_trusted_is_refused_in_order(string key, OfflineActivationRefusal refusal)
    {
        using var services = Compose();

        var activated = await Dispatcher(services).SendAsync(new ActivateLicense(key), default);

        Assert.Equal(refusal, activated.Activation.Refusal);
        // A refused key never leaves an offline key in the reading.
        Assert.False(activated.Reading.OfflineKey);
    }

    [Fact]
    public async Task A_key_file_is_read_through_the_host_and_an_oversized_or_unreadable_one_refused()
    {
        using var services = Compose();
        var dispatcher = Dispatcher(services);
        // The 16385-character file is treated as oversized, and the locked file returns a read
        // error with no text; both are refused as Unreadable.
        _host.Files["big.license"] = new MachineFileText(new string('a', 16385), null);
        _host.Files["locked.license"] = new MachineFileText(null, "denied");
        _host.Files["key.license"] = new MachineFileText("not.a.key!", null);

        Assert.Equal(OfflineActivationRefusal.Unreadable, (await dispatcher.SendAsync(new ActivateOfflineLicense("big.license"), default)).Activation.Refusal);
        Assert.Equal(OfflineActivationRefusal.Unreadable, (await dispatcher.SendAsync(new ActivateOfflineLicense("locked.license"), default)).Activation.Refusal);
        // A file that reads fine has its text passed on to the key checks, which refuse it as
        // Malformed.
        Assert.Equal(OfflineActivationRefusal.Malformed, (await dispatcher.SendAsync(new ActivateOfflineLicense("key.license"), default)).Activation.Refusal);
    }

    [Fact]
    public async Task With_no_key_kept_there_is_nothing_to_deactivate_and_no_code_to_give_away()
    {
        using var services = Compose();
        var dispatcher = Dispatcher(services);

        // Deactivating with no stored key throws rather than coming back as a refusal.
        await Assert.ThrowsAsync<InvalidOperationException>(() => dispatcher.SendAsync(new DeactivateLicense(), default));
        Assert.Null(await dispatcher.QueryAsync(new GetDeactivationCode(), default));
        Assert.Null((await dispatcher.SendAsync(new ForgetDeactivationCode(), default)).PendingDeactivationCode);
    }

    [Fact]
    public async Task Each_site_page_is_opened_at_the_address_the_site_builds()
    {
        using var services = Compose();

        // Host.Opened records each address in call order, so the list below follows the enum order
        // and the Site:BaseAddress setting.
        foreach (var page in Enum.GetValues<JalronorSitePage>())
        {
            await Dispatcher(services).SendAsync(new OpenJalronorSitePage(page), default);
        }

        Assert.Equal(
            ["https://jalronor.example.test/sign-up", "https://jalronor.example.test/forgot-password", "https://jalronor.example.test/jalronor-studio/pricing", "https://jalronor.example.test/account/subscriptions/jalronor-studio"],
            _host.Opened.Select(address => address.AbsoluteUri));
    }

    [Fact]
    public async Task What_the_stores_keep_is_read_back_by_a_new_start_a_cleared_part_is_gone_and_an_unreadable_file_is_not_there()
    {
        var declaredOn = DateTimeOffset.UtcNow;
        using (var first = Compose())
        {
            var licenses = first.GetRequiredService<ILicenseStore>();
            // The first start writes a license, a pending nonce and a deactivation code, then
            // forgets the code again before the declaration.
            await licenses.KeepAsync(new KeptLicense { Token = "a.b.c", Person = new CurrentUserResponse { UserId = new UserId(Guid.NewGuid()), Email = "a@example.test" } }, default);
            await licenses.KeepPendingNonceAsync("nonce", default);
            await licenses.KeepPendingDeactivationCodeAsync("code", default);
            await licenses.ForgetPendingDeactivationCodeAsync(default);
            await first.GetRequiredService<INonCommercialUseStore>().DeclareAsync(declaredOn, default);
        }

        using (var second = Compose())
        {
            var licenses = second.GetRequiredService<ILicenseStore>();
            Assert.Equal(("a.b.c", "a@example.test"), ((await licenses.ReadAsync(default))!.Token, (await licenses.ReadAsync(default))!.Person!.Email));
            // The forgotten deactivation code reads back as null while the nonce survives.
            Assert.Equal(("nonce", null), (await licenses.PendingNonceAsync(default), await licenses.PendingDeactivationCodeAsync(default)));
            Assert.Equal(declaredOn, await second.GetRequiredService<INonCommercialUseStore>().DeclaredOnAsync(default));
            // Clearing here leaves no stored license for the third start.
            await licenses.ClearAsync(default);
        }

        // The store files live in a folder under the Host path and are named after the product.
        var folder = Path.Combine(_host.Path, FileLicenseStore.Folder);
        // A whitespace-only pending file and broken JSON in the declaration file must both read as
        // absent rather than throw.
        File.WriteAllText(Path.Combine(folder, "jalronor-studio.pending"), "  ");
        File.WriteAllText(Path.Combine(folder, "jalronor-studio.non-commercial.json"), "{ not json");
        using var third = Compose();
        Assert.Null(await third.GetRequiredService<ILicenseStore>().ReadAsync(default));
        Assert.Null(await third.GetRequiredService<ILicenseStore>().PendingNonceAsync(default));
        Assert.Null(await third.GetRequiredService<INonCommercialUseStore>().DeclaredOnAsync(default));
    }

    [Fact]
    public async Task A_seen_instant_is_no_news_when_not_later_held_in_memory_within_the_gap_and_written_past_it()
    {
        var kept = DateTimeOffset.UtcNow;
        using (var first = Compose())
        {
            var licenses = first.GetRequiredService<ILicenseStore>();
            // With nothing stored yet, the first instant is written, so the second start reads it
            // back.
            await licenses.SeenAsync(kept, default);
            // An earlier instant is no news and leaves the last seen value as it was.
            await licenses.SeenAsync(kept.AddMinutes(-5), default);
            Assert.Equal(kept, await licenses.LastSeenOnAsync(default));
            // A later instant within the SeenWriting gap is held in memory only: this start reads
            // it, the next start still reads kept.
            await licenses.SeenAsync(kept + FileLicenseStore.SeenWriting / 2, default);
            Assert.Equal(kept + FileLicenseStore.SeenWriting / 2, await licenses.LastSeenOnAsync(default));
        }

        using (var second = Compose())
        {
            var licenses = second.GetRequiredService<ILicenseStore>();
            Assert.Equal(kept, await licenses.LastSeenOnAsync(default));
            // An instant a full SeenWriting gap after the stored one is written to disk, which the
            // third start reads back.
            await licenses.SeenAsync(kept + FileLicenseStore.SeenWriting, default);
        }

        using var third = Compose();
        Assert.Equal(kept + FileLicenseStore.SeenWriting, await third.GetRequiredService<ILicenseStore>().LastSeenOnAsync(default));
    }

    private static IDispatcher Dispatcher(IServiceProvider services) => services.GetRequiredService<IDispatcher>();

    // The SDK as a desktop host composes it, with the host's own part handed in.
    private ServiceProvider Compose(bool nonCommercialByDefault = false, string? address = null, IApiSessionStore? sessions = null)
    {
        // The bool is stored as its text, "True" or "False", for configuration binding.
        var settings = new Dictionary<string, string?>
        {
            ["ProductAccess:Product"] = "jalronor-studio",
            ["ProductAccess:Feature"] = "export",
            ["ProductAccess:NonCommercialByDefault"] = nonCommercialByDefault.ToString(),
            ["Site:BaseAddress"] = "https://jalronor.example.test",
        };
        // Without an address the backend fixture's own API address is used; the unreachable test
        // overrides it here.
        if (address is not null)
        {
            settings["ApiClient:BaseAddress"] = address;
        }
        // A session store is swapped in only when given, letting a test share one store across
        // providers or write sessions into it directly.
        return backend.Compose(
            c => (sessions is null ? c : c.UsingSessionStore(sessions)).WithIdentity().WithEntitlements(),
            settings,
            (services, configuration) =>
            {
                services.AddProductAccess(configuration);
                // The same Host instance answers all five host interfaces, so the tests can read
                // its records and set its files.
                services.AddSingleton<IMachineIdentity>(_host).AddSingleton<IAppDataFolder>(_host).AddSingleton<IExternalLinks>(_host);
                services.AddSingleton<IFileDialogs>(_host).AddSingleton<IMachineFiles>(_host);
            });
    }

    private sealed class Host : IMachineIdentity, IAppDataFolder, IExternalLinks, IFileDialogs, IMachineFiles
    {
        /// <summary>
        /// Each Host creates its own new temporary folder, which the store files are written under.
        /// </summary>
        public string Path { get; } = Directory.CreateTempSubdirectory("jalronor-tests-").FullName;

        public List<Uri> Opened { get; } = [];

        public Dictionary<string, MachineFileText> Files { get; } = [];

        /// <summary>
        /// Starts completed, so machine lookups return at once unless a test sets an unfinished
        /// task.
        /// </summary>
        public Task Held { get; set; } = Task.CompletedTask;

        /// <summary>
        /// A field rather than a property, because Interlocked.Increment needs it by reference
        /// while lookups may run concurrently.
        /// </summary>
        public int MachinesAsked;

        public async Task<string> MachineAsync(CancellationToken cancellationToken)
        {
            Interlocked.Increment(ref MachinesAsked);
            await Held;
            return "machine-1";
        }

        public Task OpenAsync(Uri address, CancellationToken cancellationToken)
        {
            Opened.Add(address);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The file dialog always answers as if the user cancelled.
        /// </summary>
        public Task<string?> OpenAsync(IReadOnlyList<FileKind> kinds, CancellationToken cancellationToken) => Task.FromResult<string?>(null);

        /// <summary>
        /// A path the test did not add throws KeyNotFoundException from the dictionary.
        /// </summary>
        public Task<MachineFileText> ReadTextAsync(string path, CancellationToken cancellationToken) => Task.FromResult(Files[path]);
    }
}
