using System;
using EVTELIX.Network.Thrift.Model;
using Thrift.Protocol;

// The server answered with an error; its name is the message, a localization key as RaceRealTime shows it.
public class ClientServerException : Exception
{
    public ClientServerException(ResponseError error) : this(null, error)
    {
    }

    public ClientServerException(TBase response, ResponseError error) : base(error.ToString())
    {
        Response = response;
        Error = error;
    }

    public TBase Response { get; private set; }

    public ResponseError Error { get; private set; }
}
