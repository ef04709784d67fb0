// Stand-in for the Facebook SDK (Facebook.Unity): no network; each call prints what it would send
// and calls back with a result that has no error and is not cancelled.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
    }

    public interface IAppRequestResult : IResult { }

    public interface IShareResult : IResult { }

    class Result : IAppRequestResult, IShareResult
    {
        public string Error => null;
        public bool Cancelled => false;
    }

    public static class FB
    {
        public static void Init() => Debug.Log("FB init");

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters,
            IEnumerable<string> excludeIds, int? maxRecipients, string data, string title,
            FacebookDelegate<IAppRequestResult> callback)
        {
            Debug.Log("FB app request: " + title + ": " + message);
            callback?.Invoke(new Result());
        }

        public static void ShareLink(Uri contentURL, FacebookDelegate<IShareResult> callback)
        {
            Debug.Log("FB share: " + contentURL);
            callback?.Invoke(new Result());
        }
    }
}
