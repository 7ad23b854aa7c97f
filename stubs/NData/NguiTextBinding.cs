// Stand-in for NData's NguiTextBinding (NData can't be had here): a label that shows the value of the property at its path and follows its changes.
using System;
using EZData;

public class NguiTextBinding : NguiBinding
{
    Property _property;
    Func<object> _value;

    protected override void Bind()
    {
        if (!Find<string>()) Find<int>();
    }

    bool Find<T>()
    {
        var property = FindProperty<T>(Path, OnChange);
        if (property == null) return false;
        _property = property;
        _value = () => property.GetValue();
        return true;
    }

    protected override void Unbind()
    {
        if (_property != null) _property.OnChange -= OnChange;
        _property = null;
        _value = null;
    }

    protected override void OnChange()
    {
        var label = GetComponent<UILabel>();
        if (label != null && _value != null) label.text = Convert.ToString(_value());
    }
}
