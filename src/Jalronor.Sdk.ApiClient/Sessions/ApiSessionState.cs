using System.Threading;
using System.Threading.Tasks;

namespace Jalronor.Sdk.ApiClient.Sessions;

public interface IApiSessionStore
{
	ValueTask<ApiSession> ReadAsync(CancellationToken cancellationToken);
	ValueTask WriteAsync(ApiSession session, CancellationToken cancellationToken);
	ValueTask ClearAsync(CancellationToken cancellationToken);
}

public interface IClearedOnSignOut
{
	Task ClearAsync(CancellationToken cancellationToken);
}
