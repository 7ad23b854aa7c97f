/*
 * Turns a long or double into text through placeholder formats, where '0' and '#' mark digits for
 * the integral and the fractional parts. Digits are gathered into a reused char buffer and written
 * into one of two StringBuilders. ToString rebuilds only after SetValue changed the value, and it
 * returns the same string instance while the text stays equal. FormatString and ClearString are
 * defined in another part of this partial class.
 */
using System;
using System.Linq;
using System.Text;

/// <summary>
/// Целочисленная обточка для символьного представления числа.
/// </summary>
public sealed partial class NumericString
{
    private const char ZERO_PLACEHOLDER = '0';
    private const char DIGIT_PLACEHOLDER = '#';

    /// <summary>
    /// Holds 19 characters, enough for every decimal digit of a long and for the 9 fractional
    /// digits at most.
    /// </summary>
    private readonly char[] digits;

    /// <summary>
    /// Stored reversed, because the digits are collected starting with the least significant one.
    /// </summary>
    private readonly char[] integralFormat;
    private readonly int integralFormatZerosCount;
    private readonly int integralFormatDigitsCount;

    private readonly char[] fractionalFormat;
    private readonly int fractionalFormatZerosCount;
    private readonly int fractionalFormatDigitsCount;

    private readonly int fractionalPartPrecision;

    // Буффер строкового представления. В него записываются готовые символьные данные.
    private readonly StringBuilder firstString;
    private readonly StringBuilder secondString;

    /// <summary>
    /// Points at the buffer whose text is in currentText; the other buffer receives the next
    /// rebuild.
    /// </summary>
    private StringBuilder currentString;
    private string currentText;

    // Флаг того, что символьное представление отличается от актуального
    private bool stringIsDirty;

    // "Сырое" числовое значение. Может быть либо типа long, либо типа double.
    private long? valueLong;
    private double? valueDouble;

    public NumericString() : this(string.Empty, '.')
    {
    }

    public NumericString(string fractionalPartFormat, char radixPoint = '.') : this(string.Empty, fractionalPartFormat, radixPoint)
    {
    }

    public NumericString(string integralPartFormat, string fractionalPartFormat, char radixPoint = '.')
    {
        // Math.Max(19, 9) is 19.
        digits = new char[Math.Max(19, 9)];

        integralFormat = string.IsNullOrEmpty(integralPartFormat) ? new[] {ZERO_PLACEHOLDER} : integralPartFormat.ToCharArray();
        Array.Reverse(integralFormat);
        integralFormatZerosCount = integralFormat.Count(ch => ch == ZERO_PLACEHOLDER);
        integralFormatDigitsCount = integralFormat.Count(ch => ch == DIGIT_PLACEHOLDER);

        if (string.IsNullOrEmpty(fractionalPartFormat))
        {
            // The default fractional format is the radix point, one '0' and eight '#', so it
            // allows 9 digits.
            fractionalFormat = new char[10];
            fractionalFormat[0] = radixPoint;
            if (fractionalFormat.Length > 1)
                fractionalFormat[1] = ZERO_PLACEHOLDER;
            for (var i = 2; i < fractionalFormat.Length; i++)
                fractionalFormat[i] = DIGIT_PLACEHOLDER;
        }
        else
        {
            fractionalFormat = (radixPoint + fractionalPartFormat).ToCharArray();
        }

        fractionalFormatZerosCount = fractionalFormat.Count(ch => ch == ZERO_PLACEHOLDER);
        fractionalFormatDigitsCount = fractionalFormat.Count(ch => ch == DIGIT_PLACEHOLDER);

        // For example, "00#" gives 2 zeros plus 1 digit, a precision of 3. Any format allowing
        // more than 9 digits is capped at 9.
        fractionalPartPrecision = Math.Min(fractionalFormatZerosCount + fractionalFormatDigitsCount, 9);

        // Two buffers are swapped so the new text is compared with the one last returned.
        firstString = new StringBuilder(20 + integralFormat.Length + 9 + fractionalFormat.Length);
        secondString = new StringBuilder(firstString.Capacity);

        ClearString(firstString);
        ClearString(secondString);

        currentString = firstString;

        stringIsDirty = true;
        valueLong = null;
        valueDouble = null;
    }

    public void SetValue(long value)
    {
        stringIsDirty = stringIsDirty || value != valueLong || !valueLong.HasValue;
        // Switching between long and double clears the other value, so ToString reads only the
        // most recent one.
        valueLong = value;
        valueDouble = null;
    }

    public void SetValue(double value)
    {
        stringIsDirty = stringIsDirty || value != valueDouble || !valueDouble.HasValue;
        valueDouble = value;
        valueLong = null;
    }

    public override string ToString()
    {
        if (stringIsDirty)
        {
            // Writes into the buffer that is not current, so the new text can be compared with the
            // text last returned.
            var str = ReferenceEquals(currentString, firstString) ? secondString : firstString;

            if (valueDouble.HasValue)
                DoubleToString(valueDouble.Value, str);
            else if (valueLong.HasValue)
                LongToString(valueLong.Value, str);
            else
                ClearString(str);

            // A text equal to the last one keeps the string already returned.
            if (!str.Equals(currentString) || currentText == null)
            {
                currentString = str;
                currentText = str.ToString();
            }

            stringIsDirty = false;
        }

        return currentText;
    }

    private void LongToString(long value, StringBuilder str)
    {
        var realDigitsCount = 0;

        // Собираем позначно цифры искомого числа в массив.
        // На данном этапе мы не задумываемся о формате.
        // Проверка айдет на ту часть, которая может быть отпечатана - то есть, буфер.
        var val = value;
        for (var i = 0; i < digits.Length; i++)
        {
            // % on a negative long gives a negative remainder, which the next line negates. This
            // avoids taking the absolute value of long.MinValue, which would overflow.
            var curDigit = val % 10;
            val /= 10;

            digits[i] = (char)(ZERO_PLACEHOLDER + (curDigit < 0 ? -curDigit : curDigit));

            realDigitsCount++;
            if (val == 0)
                break;
        }

        // For example, -305 yields the digits '5', '0', '3' with count 3 and sign -1; 0 yields one
        // '0' with sign 0.
        FormatString(digits, realDigitsCount, Math.Sign(value), integralFormat, integralFormatZerosCount, integralFormatDigitsCount, str, 0, true);
    }

    private void DoubleToString(double value, StringBuilder str)
    {
        // NaN and either infinity produce an empty text.
        if (double.IsNaN(value) || double.IsInfinity(value))
        {
            ClearString(str);
            return;
        }

        // Values between -1 and 0 would cast to 0 and lose their sign, so the '0' is written here
        // with sign -1.
        if (value < 0 && value > -1)
        {
            digits[0] = ZERO_PLACEHOLDER;
            FormatString(digits, 1, -1, integralFormat, integralFormatZerosCount, integralFormatDigitsCount, str, 0, true);
        }
        else
            LongToString((long)value, str);

        var count = fractionalPartPrecision;
        var curPowOf10 = 10L;
        for (var i = 0; i < count; i++)
        {
            // Digits are truncated, not rounded: 3.14159 at precision 3 yields 1, 4 and 1 from
            // 31.4, 314.1 and 3141.5.
            var dPowOfPrecision = value * curPowOf10;
            var curDigit = (long)(dPowOfPrecision % 10);

            digits[i] = (char)(ZERO_PLACEHOLDER + (curDigit < 0 ? -curDigit : curDigit));
            curPowOf10 *= 10;
        }

        // Trailing zeros are dropped but one digit is always kept, e.g. 2.5 at precision 3 gives
        // the digits 5, 0, 0 and count 1.
        for (; count > 1 && digits[count - 1] == ZERO_PLACEHOLDER; count--)
        {
        }

        // The fractional part is appended after the integral text already in str.
        FormatString(digits, count, 1, fractionalFormat, fractionalFormatZerosCount, fractionalFormatDigitsCount, str, str.Length, false);
    }
}
