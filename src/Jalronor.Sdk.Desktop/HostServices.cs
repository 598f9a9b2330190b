// The host's part: a desktop host implements these and hands them in; the SDK only calls them.
namespace Jalronor.Sdk.Desktop.Links
{
    /// <summary>Opens an address in the person's browser.</summary>
    public interface IExternalLinks
    {
        Task OpenAsync(Uri address, CancellationToken cancellationToken);
    }
}

namespace Jalronor.Sdk.Desktop.Files
{
    /// <summary>A kind of file a dialog offers: its name and extensions.</summary>
    public sealed record FileKind(string Name, IReadOnlyList<string> Extensions);

    /// <summary>A file's text as read, or why it was not.</summary>
    public sealed record MachineFileText(string? Content, string? Refusal);

    /// <summary>The host's file dialogs.</summary>
    public interface IFileDialogs
    {
        /// <summary>The path of the file the person chose among <paramref name="kinds"/>, <see langword="null"/> where they chose none.</summary>
        Task<string?> OpenAsync(IReadOnlyList<FileKind> kinds, CancellationToken cancellationToken);
    }

    /// <summary>The files of this machine, as the host reads them.</summary>
    public interface IMachineFiles
    {
        Task<MachineFileText> ReadTextAsync(string path, CancellationToken cancellationToken);
    }
}

namespace Jalronor.Sdk.Desktop.Machine
{
    /// <summary>What this machine is called for a licence: one stable identifier.</summary>
    public interface IMachineIdentity
    {
        Task<string> MachineAsync(CancellationToken cancellationToken);
    }
}

namespace Jalronor.Sdk.Desktop.Storage
{
    /// <summary>The folder the app's data is kept in on this machine.</summary>
    public interface IAppDataFolder
    {
        string Path { get; }
    }

    /// <summary>The platform's store of secrets.</summary>
    public interface ISecretStore
    {
        Task<string?> ReadAsync(string key, CancellationToken cancellationToken);
        Task WriteAsync(string key, string value, CancellationToken cancellationToken);
        Task DeleteAsync(string key, CancellationToken cancellationToken);
    }
}
