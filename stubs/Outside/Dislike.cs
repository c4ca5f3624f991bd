// Stand-in for the ad SDK's dislike types (an ad service), so that src/ByteDance/Union/AdDislike.cs
// compiles; no Java side is reached.
using UnityEngine;

namespace ByteDance.Union
{
    public interface IDislikeInteractionListener
    {
    }

    public sealed class DislikeInteractionCallback : AndroidJavaProxy
    {
        private readonly IDislikeInteractionListener listener;

        public DislikeInteractionCallback(IDislikeInteractionListener listener) : base("com.bytedance.sdk.openadsdk.TTAdDislike$DislikeInteractionCallback")
        {
            this.listener = listener;
        }
    }
}
