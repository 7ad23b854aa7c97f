using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public static class DecalLayerExtensions
{
    // The same decal in another list: a saved layer is found by its id; an unsaved one (no id)
    // is itself, or else an unsaved layer with equal placement.
    public static DecalLayer TryGetSameInList(this DecalLayer layer, List<DecalLayer> list)
    {
        if (list == null) return null;
        if (layer.__isset.id)
        {
            return list.Find(l => l.__isset.id && l.Id == layer.Id);
        }
        return list.Find(l => ReferenceEquals(l, layer)) ?? list.Find(l => !l.__isset.id && l.Equal(layer));
    }

    public static DecalLayer TryGetEqualInList(this DecalLayer layer, List<DecalLayer> list)
    {
        return list == null ? null : list.Find(l => l.Equal(layer));
    }

    // Equal look on the car: every field but the id.
    public static bool Equal(this DecalLayer a, DecalLayer b)
    {
        if (ReferenceEquals(a, b)) return true;
        if (a == null || b == null) return false;
        return a.__isset.decalId == b.__isset.decalId && (!a.__isset.decalId || a.DecalId == b.DecalId)
               && a.__isset.x == b.__isset.x && (!a.__isset.x || a.X == b.X)
               && a.__isset.y == b.__isset.y && (!a.__isset.y || a.Y == b.Y)
               && a.__isset.scale == b.__isset.scale && (!a.__isset.scale || a.Scale == b.Scale)
               && a.__isset.angle == b.__isset.angle && (!a.__isset.angle || a.Angle == b.Angle)
               && a.__isset.flipped == b.__isset.flipped && (!a.__isset.flipped || a.Flipped == b.Flipped)
               && a.__isset.color == b.__isset.color && (!a.__isset.color || a.Color == b.Color);
    }

    // Copies every field but the id, set flags included.
    public static void CopyFrom(this DecalLayer to, DecalLayer from)
    {
        DecalLayer.Isset isset = from.__isset;
        isset.id = to.__isset.id;
        to.DecalId = from.DecalId;
        to.X = from.X;
        to.Y = from.Y;
        to.Scale = from.Scale;
        to.Angle = from.Angle;
        to.Flipped = from.Flipped;
        to.Color = from.Color;
        to.__isset = isset;
    }
}
