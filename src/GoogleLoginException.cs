/*
 * Exception for failed Google sign-in, with or without a message.
 */
using System;

public class GoogleLoginException : Exception
{
    public GoogleLoginException()
    {
    }

    public GoogleLoginException(String message) : base(message)
    {
    }
}
