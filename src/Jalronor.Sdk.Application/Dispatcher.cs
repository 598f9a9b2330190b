/*
 * Finds the handler for a request in the service container and calls its HandleAsync by
 * reflection. The handler interface is built from the request's runtime type, plus the result type
 * for the answering kinds. Commands without a result, commands with one, and queries each close a
 * different handler interface, then share one resolve-and-invoke path.
 */
using System.Reflection;
using Jalronor.Sdk.Application.Commands;
using Jalronor.Sdk.Application.Handlers;
using Jalronor.Sdk.Application.Queries;
using Microsoft.Extensions.DependencyInjection;

namespace Jalronor.Sdk.Application.Dispatching;

/// <summary>Hands a request to the one handler registered for it.</summary>
public interface IDispatcher
{
    Task SendAsync(ICommand command, CancellationToken cancellationToken);

    Task<TResult> SendAsync<TResult>(ICommand<TResult> command, CancellationToken cancellationToken);

    Task<TResult> QueryAsync<TResult>(IQuery<TResult> query, CancellationToken cancellationToken);
}

/// <summary>The <see cref="IDispatcher"/> that finds the handler in the container.</summary>
public sealed class Dispatcher : IDispatcher
{
    private readonly IServiceProvider _services;

    public Dispatcher(IServiceProvider services)
    {
        ArgumentNullException.ThrowIfNull(services);
        _services = services;
    }

    public Task SendAsync(ICommand command, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(command);
        // Uses command.GetType(), not the static type, so a handler registered for the concrete
        // command class is the one found.
        return Handle(typeof(ICommandHandler<>).MakeGenericType(command.GetType()), command, cancellationToken);
    }

    public Task<TResult> SendAsync<TResult>(ICommand<TResult> command, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(command);
        // Closes the interface over both the concrete command type and TResult. The cast holds
        // because the resolved handler's HandleAsync returns Task<TResult>.
        return (Task<TResult>)Handle(typeof(ICommandHandler<,>).MakeGenericType(command.GetType(), typeof(TResult)), command, cancellationToken);
    }

    public Task<TResult> QueryAsync<TResult>(IQuery<TResult> query, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(query);
        return (Task<TResult>)Handle(typeof(IQueryHandler<,>).MakeGenericType(query.GetType(), typeof(TResult)), query, cancellationToken);
    }

    private Task Handle(Type handlerType, object request, CancellationToken cancellationToken)
    {
        // Throws when no handler is registered for that closed interface type.
        var handler = _services.GetRequiredService(handlerType);
        // Looked up on the closed interface, HandleAsync is its only method. DoNotWrapExceptions
        // lets a handler's synchronous throw surface as itself rather than as
        // TargetInvocationException.
        return (Task)handlerType.GetMethod("HandleAsync")!.Invoke(handler, BindingFlags.DoNotWrapExceptions, null, [request, cancellationToken], null)!;
    }
}
