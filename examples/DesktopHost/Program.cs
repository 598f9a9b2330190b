// A desktop host composing the SDK, run against the backend stand-in (see README).
using Jalronor.Sdk.ApiClient.DependencyInjection;
using Jalronor.Sdk.ApiClient.Entitlements;
using Jalronor.Sdk.ApiClient.Identity;
using Jalronor.Sdk.ApiClient.Members;
using Jalronor.Sdk.ApiClient.ProductAccess;
using Jalronor.Sdk.ApiClient.Results;
using Jalronor.Sdk.Application.Dispatching;
using Jalronor.Sdk.Composition.DependencyInjection;
using Jalronor.Sdk.Desktop.Links;
using Jalronor.Sdk.Desktop.Machine;
using Jalronor.Sdk.Desktop.Storage;
using Jalronor.Sdk.Identity.Contracts;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

// The content root is the executable's folder, so configuration files are looked up beside the
// binary rather than in the working directory; args become command-line configuration, which is
// where email and password are read from.
var builder = Host.CreateApplicationBuilder(new HostApplicationBuilderSettings { Args = args, ContentRootPath = AppContext.BaseDirectory });
// HostScope hands the builder's services and configuration to the SDK's composition modules, which
// AddApiClient then extends.
var scope = new HostScope(builder.Services, builder.Configuration);
scope.AddApiClient(c => c.WithIdentity().WithMembers().WithEntitlements());
builder.Services.AddProductAccess(builder.Configuration);
// One DesktopPart singleton serves all three host interfaces: each factory below resolves this
// same instance, so machine name, data folder and link opening come from one object.
builder.Services.AddSingleton<DesktopPart>();
builder.Services.AddSingleton<IMachineIdentity>(provider => provider.GetRequiredService<DesktopPart>());
builder.Services.AddSingleton<IAppDataFolder>(provider => provider.GetRequiredService<DesktopPart>());
builder.Services.AddSingleton<IExternalLinks>(provider => provider.GetRequiredService<DesktopPart>());
using var host = builder.Build();

// The configuration indexer gives null for an absent key, so a missing email or password throws
// here, before any backend call.
var email = builder.Configuration["email"] ?? throw new ArgumentException("Give --email and --password.");
var password = builder.Configuration["password"] ?? throw new ArgumentException("Give --email and --password.");
var services = host.Services;
var identity = services.GetRequiredService<IIdentityClient>();
var dispatcher = services.GetRequiredService<IDispatcher>();

var access = services.GetRequiredService<ProductAccess>();
// The startup check runs before anyone signs in, and its standing is printed as found.
Console.WriteLine($"Standing at startup: {await services.GetRequiredService<ProductAccessAtStartup>().CheckAsync(access, default)}");

var signedIn = await identity.SignUpAsync(new SignUpRequest { Email = email, Password = password, DisplayName = email.Split('@')[0] }, default);
if (signedIn.Problem?.Code == "identity.email.taken")
{
    signedIn = await identity.SignInAsync(new SignInRequest { Email = email, Password = password }, default);
}
// Any other refusal from sign-up or sign-in is printed and ends the run with exit code 1.
if (Failed(signedIn.Problem, "Sign-in"))
{
    return 1;
}

var me = await dispatcher.QueryAsync(new GetSignedInPerson(), default);
if (!Failed(me.Problem, "Signed-in person"))
{
    // Value is read only when Failed found no problem.
    Console.WriteLine($"Signed in: {me.Value!.DisplayName} <{me.Value.Email}>, email verified: {me.Value.EmailVerified}");
}

var members = services.GetRequiredService<IMembersClient>();
// The N format writes the Guid as 32 hex digits without hyphens, so each run invites a fresh
// address.
var invited = await members.InviteAsync(new InviteMemberRequest { Email = $"teammate.{Guid.NewGuid():N}@example.test", Roles = ["editor"] }, default);
var invitations = await members.InvitationsAsync(1, 20, default);
// The && stops at a refused invitation, so a refused listing is then neither printed nor checked.
if (!Failed(invited.Problem, "Invitation") && !Failed(invitations.Problem, "Invitations"))
{
    Console.WriteLine($"Invitations ({invitations.Value!.Total}): {string.Join(", ", invitations.Value.Items.Select(invitation => invitation.Email))}");
}

var entitlements = await dispatcher.QueryAsync(new GetEntitlements(), default);
if (!Failed(entitlements.Problem, "Entitlements"))
{
    // A missing plan prints as none.
    Console.WriteLine($"Entitlements: plan {entitlements.Value!.PlanId ?? "none"}, features [{string.Join(", ", entitlements.Value.Features.Select(feature => feature.Id))}]");
}

// The standing carries no problem to check, so it is printed as it comes.
var standing = await dispatcher.QueryAsync(new GetProductStanding(), default);
Console.WriteLine($"Product standing of {standing.Product}: {standing.Standing} ({standing.Name})");

// A refused sign-out is printed, yet the run still ends with 0.
Failed((await dispatcher.SendAsync(new SignOutOfJalronor(), default)).Problem, "Sign-out");
Console.WriteLine("Signed out.");
return 0;

// Prints the step's refusal with its code, numeric status and detail, and returns whether there
// was one, so callers both report and branch with a single call.
static bool Failed(ApiProblem? problem, string step)
{
    if (problem is not null)
    {
        Console.WriteLine($"{step} refused: {problem.Code} ({(int)problem.Status}) {problem.Detail}");
    }
    return problem is not null;
}

/// <summary>The host's builder, as the SDK's modules see it.</summary>
internal sealed record HostScope(IServiceCollection Services, IConfiguration Configuration) : IJalronorCompositionScope;

/// <summary>The host's own part, in its plainest form: this machine's name, a folder for its data, and links printed rather than opened.</summary>
internal sealed class DesktopPart : IMachineIdentity, IAppDataFolder, IExternalLinks
{
    /// <summary>
    /// The Create option makes the local application data folder if it is absent; the
    /// JalronorExample folder under it is not created here.
    /// </summary>
    public string Path { get; } = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "JalronorExample");

    public Task<string> MachineAsync(CancellationToken cancellationToken) => Task.FromResult(Environment.MachineName);

    public Task OpenAsync(Uri address, CancellationToken cancellationToken)
    {
        // Links are printed, never opened.
        Console.WriteLine($"Would open {address}");
        return Task.CompletedTask;
    }
}
