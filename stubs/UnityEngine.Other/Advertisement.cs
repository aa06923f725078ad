// Stand-in for the engine's ad service API, 2.x shape (UnityEngine.Advertisements): no ad is ready unless the host says so.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static readonly HashSet<string> _ready = new HashSet<string>();

        /// <summary>Host side: the result a shown ad reports (default Finished).</summary>
        public static ShowResult NextResult = ShowResult.Finished;

        static Advertisement()
        {
            Engine.Resetting += ResetStandIn;
        }

        /// <summary>Host side: makes a placement ready or not.</summary>
        public static void SetReady(string placementId, bool ready)
        {
            if (ready)
            {
                _ready.Add(placementId);
            }
            else
            {
                _ready.Remove(placementId);
            }
        }

        /// <summary>Host side: nothing ready, NextResult back to Finished (also on Engine.Reset).</summary>
        public static void ResetStandIn()
        {
            _ready.Clear();
            NextResult = ShowResult.Finished;
        }

        public static bool IsReady(string placementId)
        {
            return _ready.Contains(placementId);
        }

        // The ad "plays" at once: the callback hears NextResult when the placement is ready, else Failed.
        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = IsReady(placementId) ? NextResult : ShowResult.Failed;
            if (showOptions != null && showOptions.resultCallback != null)
            {
                showOptions.resultCallback(result);
            }
        }
    }
}
