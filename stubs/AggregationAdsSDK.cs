// A plain stand-in for the video-ad SDK: no ads are shown; every recorded block reports a
// finished video to the listener at once.
using System.Collections.Generic;

namespace AggregationAdsSDK
{
    public delegate void VideoAdListener(string msg, string blockId);

    public static class AggregationVideoAd
    {
        private static List<string> blocks = new List<string>();
        private static VideoAdListener listener;

        public static void InitSDK(string appKey, string[] blockIds)
        {
            blocks.AddRange(blockIds);
        }

        public static bool IsAvailable(string blockId)
        {
            return blocks.Contains(blockId);
        }

        public static void SetVideoAdListener(VideoAdListener videoAdListener)
        {
            listener = videoAdListener;
        }

        public static void Show(string blockId)
        {
            listener("AggregationVideoAdCanSendReward", blockId);
        }
    }
}
