// Stands in for the game's grid of placed block objects.
using Timberborn.BaseComponentSystem;
using UnityEngine;
namespace Timberborn.BlockSystem;

public class BlockObject : BaseComponent {
    public Vector3Int Coordinates { get; set; }
}

public interface IBlockService {
    T GetBottomObjectComponentAt<T>(Vector3Int coordinates);
}

public class BlockService : IBlockService {
    private readonly Dictionary<Vector3Int, BlockObject> _bottomObjects = new();

    // The first object placed in a cell stays its bottom object.
    public void Place(BlockObject blockObject) =>
        _bottomObjects.TryAdd(blockObject.Coordinates, blockObject);

    public T GetBottomObjectComponentAt<T>(Vector3Int coordinates) =>
        _bottomObjects.TryGetValue(coordinates, out BlockObject blockObject)
            ? blockObject.GetComponentFast<T>()
            : default;
}
