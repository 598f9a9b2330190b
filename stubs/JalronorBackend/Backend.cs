// Stand-in for the Jalronor backend, which can't be had here: in-memory state, the SDK's own contracts on the wire.
using System.Runtime.CompilerServices;
using Jalronor.Sdk.ApiClient.Serialization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Http.Json;
using Microsoft.Extensions.Options;

namespace JalronorBackend;

/// <summary>
/// Builds the app with a fresh Store and JSON options copied from the SDK's ApiClientSerialization
/// settings, then maps every route set, and GuardAsync wraps each request while it holds the
/// store's gate. GuardAsync keeps the session it finds in HttpContext.Items, and Caller.BindAsync
/// reads it back from there. A tenant header that is not a Guid falls back to the session's tenant.
/// </summary>
public static class Backend
{
    /// <summary>The whole stand-in, with fresh state: every route mapped, nothing started.</summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ApplicationName = typeof(Backend).Assembly.GetName().Name,
            ContentRootPath = AppContext.BaseDirectory,
        });

        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.Services.Configure<RouteHandlerOptions>(options => options.ThrowOnBadRequest = true);
        builder.Services.ConfigureHttpJsonOptions(options =>
        {
            var json = ApiClientSerialization.Json;
            options.SerializerOptions.PropertyNamingPolicy = json.PropertyNamingPolicy;
            options.SerializerOptions.PropertyNameCaseInsensitive = json.PropertyNameCaseInsensitive;
            options.SerializerOptions.NumberHandling = json.NumberHandling;
            options.SerializerOptions.DefaultIgnoreCondition = json.DefaultIgnoreCondition;
            foreach (var converter in json.Converters)
                options.SerializerOptions.Converters.Add(converter);
        });

        var app = builder.Build();
        var store = new Store();
        app.Use((http, next) => GuardAsync(http, next, store));
        app.MapIdentity(store);
        app.MapMembers(store);
        app.MapEntitlements(store);
        app.MapBilling(store);
        app.MapApps(store);
        return app;
    }

    /// <summary>A service's routes, whose bodies are checked for the fields they require.</summary>
    internal static RouteGroupBuilder Service(this WebApplication app, string prefix)
    {
        var group = app.MapGroup(prefix);
        group.AddEndpointFilter(RequireFieldsAsync);
        return group;
    }

    internal static string BaseOf(HttpRequest request) => $"{request.Scheme}://{request.Host}{request.PathBase}";

    internal static string Escape(string value) => Uri.EscapeDataString(value);

    internal static (List<T> Items, int Total) Page<T>(IEnumerable<T> all, int? page, int? size)
    {
        var items = all.ToList();
        var take = size is > 0 ? size.Value : 20;
        var skip = ((page is > 0 ? page.Value : 1) - 1) * take;
        return (items.Skip(skip).Take(take).ToList(), items.Count);
    }

    internal static bool Has(string? text, string? search) =>
        text is not null && text.Contains(search ?? string.Empty, StringComparison.OrdinalIgnoreCase);

    // One request at a time (the state is plain collections), the session checked where the route
    // needs one, and every failure written as the problem body the SDK reads.
    private static async Task GuardAsync(HttpContext http, RequestDelegate next, Store store)
    {
        await store.Gate.WaitAsync(http.RequestAborted);
        try
        {
            if (http.GetEndpoint() is { } endpoint && endpoint.Metadata.GetMetadata<IAllowAnonymous>() is null)
                http.Items[typeof(Session)] = store.SessionOf(http.Request.Headers.Authorization.ToString())
                    ?? throw new Refusal(401, "identity.access.unauthenticated", "No live session goes with this request.");

            await next(http);

            if (!http.Response.HasStarted && http.Response.StatusCode >= 400)
            {
                var status = http.Response.StatusCode;
                var code = status switch { 404 => "request.not_found", 405 => "request.method_not_allowed", 400 => "request.invalid", _ => "request.failed" };
                await WriteProblemAsync(http, new Refusal(status, code, $"The request failed with status {status}."));
            }
        }
        catch (Refusal refusal) when (!http.Response.HasStarted)
        {
            await WriteProblemAsync(http, refusal);
        }
        catch (BadHttpRequestException bad) when (!http.Response.HasStarted)
        {
            await WriteProblemAsync(http, new Refusal(bad.StatusCode, "request.invalid", bad.InnerException?.Message ?? bad.Message));
        }
        catch (Exception failure) when (!http.Response.HasStarted && failure is not OperationCanceledException)
        {
            http.RequestServices.GetRequiredService<ILoggerFactory>().CreateLogger(typeof(Backend)).LogError(failure, "The stand-in failed.");
            await WriteProblemAsync(http, new Refusal(500, "server.error", failure.Message));
        }
        finally { store.Gate.Release(); }
    }

    private static Task WriteProblemAsync(HttpContext http, Refusal refusal)
    {
        var json = http.RequestServices.GetRequiredService<IOptions<JsonOptions>>().Value.SerializerOptions;
        http.Response.StatusCode = refusal.Status;
        return http.Response.WriteAsJsonAsync(new Problem(refusal.Status, refusal.Code, refusal.Message), json, "application/problem+json");
    }

    // System.Text.Json refuses a required field left out; this refuses one sent as null. A route that
    // answers nothing answers 204.
    private static async ValueTask<object?> RequireFieldsAsync(EndpointFilterInvocationContext context, EndpointFilterDelegate next)
    {
        var missing = context.Arguments
            .Where(argument => argument?.GetType().Namespace?.StartsWith("Jalronor.Sdk", StringComparison.Ordinal) is true)
            .SelectMany(argument => argument!.GetType().GetProperties()
                .Where(p => p.IsDefined(typeof(RequiredMemberAttribute), inherit: false) && p.GetValue(argument) is null))
            .FirstOrDefault();
        if (missing is not null)
            throw Refusal.Invalid($"The field {missing.Name} is required.");

        var answer = await next(context);
        return answer is EmptyHttpResult ? Results.NoContent() : answer;
    }

    private sealed record Problem(int Status, string Code, string Detail);
}

/// <summary>A failure, answered as a problem body.</summary>
internal sealed class Refusal(int status, string code, string detail) : Exception(detail)
{
    public int Status { get; } = status;
    public string Code { get; } = code;

    public static Refusal Invalid(string detail) => new(400, "request.invalid", detail);
    public static Refusal NotFound(string code, string detail) => new(404, code, detail);
}

/// <summary>Who calls, in which tenant (X-Jalronor-Tenant, else the session's) and for which app (X-Jalronor-App).</summary>
internal sealed record Caller(Session Session, Guid Tenant, string? App)
{
    public Guid User => Session.User;

    public static ValueTask<Caller?> BindAsync(HttpContext http)
    {
        var session = (Session)http.Items[typeof(Session)]!;
        var tenant = Guid.TryParse(http.Request.Headers["X-Jalronor-Tenant"].ToString(), out var named) ? named : session.Tenant;
        var app = http.Request.Headers["X-Jalronor-App"].ToString();
        return ValueTask.FromResult<Caller?>(new Caller(session, tenant, app.Length > 0 ? app : null));
    }
}
