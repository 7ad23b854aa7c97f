using System;
using EVTELIX.Network.Thrift.Model;

public static class ExceptionExtensions
{
    // True when the server answered with the given error.
    public static bool IsResponseErr(this Exception exception, ResponseError error)
    {
        var serverException = exception as ClientServerException;
        return serverException != null && serverException.Error == error;
    }
}
