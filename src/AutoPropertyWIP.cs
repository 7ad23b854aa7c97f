/*
 * Animates a property of any component, found by reflection from the component c and the name
 * propertyName. The endpoints are kept in a serializable Value struct that holds one of float,
 * Vector3, Rect or Color, plus a flag saying which is in use. Apply interpolates two Values of the
 * same kind and writes the result through reflection. The editor preview stores the property's
 * value before calling Play and writes it back on stop.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Serialization;

public class AutoPropertyWIP : AutoAnimation
{
  private PropertyInfo prop;

  [SerializeField, HideInInspector]
  public Component c;

  [SerializeField, HideInInspector]
  public string propertyName;

  [SerializeField, HideInInspector]
  private Value from;

  [SerializeField, HideInInspector]
  private Value to;

  private object editorPlayStartedFrom;

  private PropertyInfo targetProperty
  {
    get
    {
      // The cached PropertyInfo is looked up again whenever propertyName no longer matches its
      // name, so renaming the target property takes effect.
      if (prop == null || prop.Name != propertyName)
        prop = c.GetType().GetProperty(propertyName);
      return prop;
    }
  }

  public object From
  {
    get { return from.Get(); }
    set
    {
      from.Set(value);
    }
  }

  public object To
  {
    get
    {
      return to.Get();
    }
    set
    {
      to.Set(value);
    }
  }

  /// <summary>
  /// Converts the interpolated value to the property's declared type before writing it; if from and
  /// to hold different kinds, the lerp gives null and nothing is written.
  /// </summary>
  protected override void Apply(float curveVal)
  {
    var value = Value.LerpUnclamped(from, to, curveVal);
    if (value == null)
      return;
    var t = Convert.ChangeType(value, targetProperty.PropertyType);
    targetProperty.SetValue(c, t, null);
  }

  public override void StartFromCurrentValue()
  {
    from.Set(targetProperty.GetValue(c, null));
  }

  public override void CurrentValueFromStart()
  {
    throw new NotImplementedException();
  }

  public override void EndFromCurrentValue()
  {
    to.Set(targetProperty.GetValue(c, null));
  }

  public override void CurrentValueFromEnd()
  {
    throw new NotImplementedException();
  }

  public override void Editor_StartAnimation()
  {
    editorPlayStartedFrom = targetProperty.GetValue(c, null);
    Play();
  }

  public override void Editor_StopAnimation()
  {
    targetProperty.SetValue(c, Convert.ChangeType(editorPlayStartedFrom, targetProperty.PropertyType), null);
  }


  [Serializable]
  private struct Value
  {
    public bool bf;
    public float f;
    public bool bv;

    public Vector3 vec;
    public bool brect;
    public Rect rect;
    public bool bcolor;
    public Color color;

    public object Get()
    {
      // Checked in the order float, Vector3, Rect, Color. With no flag set, as after Set with an
      // unsupported type such as Vector2, the result is null.
      if (bf)
        return f;
      if (bv)
        return vec;
      if (brect)
        return rect;
      if (bcolor)
        return color;
      return null;
    }

    public void Set(object o)
    {
      bf = false;
      bv = false;
      brect = false;
      bcolor = false;
      if (o.GetType().IsAssignableFrom(typeof(float)))
      {
        f = (float)Convert.ChangeType(o, typeof(float));
        bf = true;
      }
      if (o.GetType().IsAssignableFrom(typeof(Vector3)))
      {
        vec = (Vector3)Convert.ChangeType(o, typeof(Vector3));
        bv = true;
      }
      if (o.GetType().IsAssignableFrom(typeof(Rect)))
      {
        rect = (Rect)Convert.ChangeType(o, typeof(Rect));
        brect = true;
      }
      if (o.GetType().IsAssignableFrom(typeof(Color)))
      {
        color = (Color)Convert.ChangeType(o, typeof(Color));
        bcolor = true;
      }
    }

    /// <summary>
    /// Returns null unless both endpoints hold the same kind.
    /// </summary>
    public static object LerpUnclamped(Value from, Value to, float lerpVal)
    {
      if (from.bf && to.bf)
        return AutoAnimation.LerpUnclamped(from.f, to.f, lerpVal);
      if (from.bv && to.bv)
        return AutoAnimation.LerpUnclamped(from.vec, to.vec, lerpVal);
      if (from.brect && to.brect)
        return AutoAnimation.LerpUnclamped(from.rect, to.rect, lerpVal);
      if (from.bcolor && to.bcolor)
        return AutoAnimation.LerpUnclamped(from.color, to.color, lerpVal);
      return null;
    }
  }
}
