/*
 * Checks the rough shape of an email address with a regular expression after trimming.
 */
using System.Text.RegularExpressions;

public static class EmailValidator
{
    private static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s.]+$");

    public static bool ValidateEmail(string email)
    {
        // Null or empty input returns false. A whitespace-only string trims to empty and also
        // fails the regex.
        return !string.IsNullOrEmpty(email) && EmailRegex.IsMatch(email.Trim());
    }
}
