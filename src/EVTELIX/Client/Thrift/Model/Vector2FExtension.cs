/*
 * Bridges the Thrift Vector2F and Unity's Vector2: an implicit cast narrows X and Y to float, and
 * Copy writes a Vector2 back.
 */
using UnityEngine;

namespace EVTELIX.Client.Thrift.Model
{
  public partial class Vector2F
  {
    public static implicit operator Vector2(Vector2F vector)
    {
      return new Vector2((float)vector.X, (float)vector.Y);
    }

    public void Copy(Vector2 vector)
    {
      X = vector.x;
      Y = vector.y;
    }
  }
}
