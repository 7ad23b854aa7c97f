// Stand-in for NData's EZData.Property (NData can't be had here): a value that raises OnChange when it changes.
using System;
using System.Collections.Generic;

namespace EZData
{
    public abstract class Property
    {
        public event Action OnChange;

        protected void RaiseOnChange()
        {
            if (OnChange != null) OnChange();
        }

        internal abstract object BoxedValue { get; }
    }

    public class Property<T> : Property
    {
        T _value;

        public Property() { }
        public Property(T value) { _value = value; }

        public T Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        public T GetValue() { return _value; }

        public void SetValue(T value)
        {
            if (EqualityComparer<T>.Default.Equals(_value, value)) return;
            _value = value;
            RaiseOnChange();
        }

        internal override object BoxedValue { get { return _value; } }
    }
}
