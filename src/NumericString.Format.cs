using System.Text;

public sealed partial class NumericString
{
    private static void ClearString(StringBuilder str)
    {
        str.Length = 0;
    }

    /// <summary>
    /// Writes count digits into str from index start, as the format places them: '0' takes a digit
    /// or else a zero, '#' a digit or else nothing, and any other character is copied while digits
    /// or forced zeros are still to come. The integral part comes reversed (format and digits from
    /// the least significant): digits beyond the placeholders go with the last one, and a negative
    /// sign goes in front. The fractional part comes in reading order; it has no more digits than
    /// placeholders.
    /// </summary>
    private static void FormatString(char[] digits, int count, int sign, char[] format, int formatZerosCount,
        int formatDigitsCount, StringBuilder str, int start, bool reversed)
    {
        str.Length = start;

        var placeholders = formatZerosCount + formatDigitsCount;
        var placeholder = 0;
        var zeros = 0;
        var digit = 0;
        for (var i = 0; i < format.Length; i++)
        {
            var ch = format[i];
            if (ch == ZERO_PLACEHOLDER || ch == DIGIT_PLACEHOLDER)
            {
                placeholder++;
                if (ch == ZERO_PLACEHOLDER)
                    zeros++;

                if (digit < count)
                    Put(str, start, digits[digit++], reversed);
                else if (ch == ZERO_PLACEHOLDER)
                    Put(str, start, ZERO_PLACEHOLDER, reversed);

                if (reversed && placeholder == placeholders)
                {
                    while (digit < count)
                        Put(str, start, digits[digit++], reversed);
                }
            }
            else if (digit < count || zeros < formatZerosCount)
            {
                Put(str, start, ch, reversed);
            }
        }

        // A format with no placeholders still shows every digit.
        while (reversed && digit < count)
            Put(str, start, digits[digit++], reversed);

        if (sign < 0)
            str.Insert(start, '-');
    }

    // Reversed parts are written from the least significant character, so each goes in front.
    private static void Put(StringBuilder str, int start, char ch, bool reversed)
    {
        if (reversed)
            str.Insert(start, ch);
        else
            str.Append(ch);
    }
}
