using System.Reflection;
using Thrift.Protocol;

namespace EVTELIX.Network.Thrift.Model
{
  public static class ModelCopyExtension
  {
    // Copies every field set in the source over the target, leaving the others as they are.
    public static void CopyTo<T>(this T source, T target) where T : TBase {
      object isset = typeof(T).GetField("__isset").GetValue(source);
      foreach (FieldInfo field in isset.GetType().GetFields()) {
        if (!(bool)field.GetValue(isset)) {
          continue;
        }
        PropertyInfo property = typeof(T).GetProperty(char.ToUpperInvariant(field.Name[0]) + field.Name.Substring(1));
        property.SetValue(target, property.GetValue(source));
      }
    }
  }
}
