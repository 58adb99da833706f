// Stand-in for the Facebook SDK for Unity (namespace Facebook.Unity): the result types handed to FB callbacks
// and the access token. The stand-in's only result is NotLoggedInResult: an error, no token, no data.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public interface IGraphResult
    {
        IDictionary<string, object> ResultDictionary { get; }
        string Error { get; }
        bool Cancelled { get; }
    }

    public interface ILoginResult
    {
        AccessToken AccessToken { get; }
        string Error { get; }
        bool Cancelled { get; }
    }

    public interface IPayResult
    {
        IDictionary<string, object> ResultDictionary { get; }
        string Error { get; }
        bool Cancelled { get; }
    }

    public interface IAppRequestResult
    {
        string RequestID { get; }
        IEnumerable<string> To { get; }
    }

    /// <summary>
    /// Unlike the SDK's AccessToken, this one has no constructor, token string or expiry time, so
    /// its UserId and Permissions are always null.
    /// </summary>
    public class AccessToken
    {
        public string UserId { get; private set; }

        public IEnumerable<string> Permissions { get; private set; }
    }

    internal class NotLoggedInResult : IGraphResult, ILoginResult, IPayResult, IAppRequestResult
    {
        public NotLoggedInResult(string error)
        {
            Error = error;
            ResultDictionary = new Dictionary<string, object>();
            To = new List<string>();
        }

        public IDictionary<string, object> ResultDictionary { get; private set; }

        public string Error { get; private set; }

        public bool Cancelled
        {
            get { return false; }
        }

        public AccessToken AccessToken
        {
            get { return null; }
        }

        public string RequestID
        {
            get { return null; }
        }

        public IEnumerable<string> To { get; private set; }

        public override string ToString()
        {
            return Error;
        }
    }
}
