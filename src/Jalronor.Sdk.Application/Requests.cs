// The maker's application kit, written here with only what the SDK's requests and handlers use.
namespace Jalronor.Sdk.Application.Commands
{
    /// <summary>A request that changes something and answers nothing.</summary>
    public interface ICommand;

    /// <summary>A request that changes something and answers with <typeparamref name="TResult"/>.</summary>
    public interface ICommand<TResult>;
}

namespace Jalronor.Sdk.Application.Queries
{
    /// <summary>A request that reads <typeparamref name="TResult"/> and changes nothing.</summary>
    public interface IQuery<TResult>;
}

namespace Jalronor.Sdk.Application.Handlers
{
    using Jalronor.Sdk.Application.Commands;
    using Jalronor.Sdk.Application.Queries;

    /// <summary>Handles <typeparamref name="TCommand"/>.</summary>
    public interface ICommandHandler<in TCommand> where TCommand : ICommand
    {
        Task HandleAsync(TCommand command, CancellationToken cancellationToken);
    }

    /// <summary>Handles <typeparamref name="TCommand"/>, answering with <typeparamref name="TResult"/>.</summary>
    public interface ICommandHandler<in TCommand, TResult> where TCommand : ICommand<TResult>
    {
        Task<TResult> HandleAsync(TCommand command, CancellationToken cancellationToken);
    }

    /// <summary>Answers <typeparamref name="TQuery"/> with <typeparamref name="TResult"/>.</summary>
    public interface IQueryHandler<in TQuery, TResult> where TQuery : IQuery<TResult>
    {
        Task<TResult> HandleAsync(TQuery query, CancellationToken cancellationToken);
    }
}

namespace Jalronor.Sdk.Application.DependencyInjection
{
    using Microsoft.Extensions.DependencyInjection;

    /// <summary>Registers the handlers one assembly holds; the maker's generator writes one per assembly.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
    public abstract class ApplicationHandlersAttribute : Attribute
    {
        public abstract void Register(IServiceCollection services);
    }
}
