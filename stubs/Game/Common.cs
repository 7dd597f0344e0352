// Stands in for the game's read-only list.
using System.Collections.ObjectModel;
namespace Timberborn.Common;

public class ReadOnlyList<T>(IList<T> list) : ReadOnlyCollection<T>(list);

public static class ListExtensions {
    public static ReadOnlyList<T> AsReadOnlyList<T>(this List<T> list) => new(list);
}
