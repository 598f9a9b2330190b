namespace Jalronor.Sdk.ApiClient.Caching;

/// <summary>
/// The readings one client service keeps, recall-ordered so the readings most recently
/// looked at are the last to go. At most <c>limit</c> readings are held; keeping one more
/// evicts the least recently used. One lock covers the two structures.
/// </summary>
internal sealed class BoundedReadings<TValue>(int limit) where TValue : class
{
    private readonly int _limit = limit >= 1
        ? limit
        : throw new ArgumentOutOfRangeException(nameof(limit), limit, null);

    private readonly Dictionary<string, LinkedListNode<(string Name, TValue Value)>> _byName = new(StringComparer.Ordinal);
    private readonly LinkedList<(string Name, TValue Value)> _byUse = new();
    private readonly Lock _gate = new();

    /// <summary>The kept reading called <paramref name="name"/>, or <c>null</c>.</summary>
    public TValue? Read(string name)
    {
        lock (_gate)
        {
            if (!_byName.TryGetValue(name, out var node))
                return null;

            _byUse.Remove(node);
            _byUse.AddFirst(node);
            return node.Value.Value;
        }
    }

    /// <summary>Keeps <paramref name="value"/> as reading <paramref name="name"/>, evicting the least recently used reading past the limit.</summary>
    public void Keep(string name, TValue value)
    {
        lock (_gate)
        {
            // Dropping the old node first keeps one node per name; a leftover duplicate would
            // later be evicted and remove the fresh entry by name.
            if (_byName.Remove(name, out var existing))
                _byUse.Remove(existing);

            _byName[name] = _byUse.AddFirst((name, value));

            // Count exceeds the limit by at most one here, so one eviction suffices, and with a
            // limit of at least one the entry just added at the front is never the one evicted.
            if (_byName.Count > _limit && _byUse.Last is { } stale)
            {
                _byUse.RemoveLast();
                _byName.Remove(stale.Value.Name);
            }
        }
    }

    /// <summary>Forgets every reading whose name matches <paramref name="matches"/>.</summary>
    public void ForgetWhere(Func<string, bool> matches)
    {
        lock (_gate)
        {
            // ToList snapshots the matches, because removing entries while enumerating the keys
            // throws.
            foreach (var name in _byName.Keys.Where(matches).ToList())
            {
                _byUse.Remove(_byName[name]);
                _byName.Remove(name);
            }
        }
    }

    /// <summary>Forgets every reading.</summary>
    public void Clear()
    {
        lock (_gate)
        {
            _byName.Clear();
            _byUse.Clear();
        }
    }
}
