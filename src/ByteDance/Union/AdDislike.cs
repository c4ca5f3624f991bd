/*
 * Wraps an Android-side ad object so Unity code can open its dislike dialog and register a dislike
 * listener, forwarding each call by method name to the Java object.
 */
using UnityEngine;

namespace ByteDance.Union
{
    /// <summary>
    /// 不喜欢弹窗，用于自渲染 Feed 广告不喜欢反馈
    /// </summary>
    public sealed class AdDislike
    {
       
        private readonly AndroidJavaObject ad;

        /// <summary>
        /// Internal, so only code in this assembly that already holds the Java ad object can create
        /// one.
        /// </summary>
        internal AdDislike(AndroidJavaObject ad)
        {
            this.ad = ad;
        }
        /// <summary>
        /// 弹出不喜欢Dialog
        /// </summary>
        public void ShowDislikeDialog()
        {
            ad.Call("showDislikeDialog");
        }
        /// <summary>
        /// 设置不喜欢回调
        /// </summary>
        /// <param name="listener"></param>
        public void SetDislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            // The C# listener is wrapped in a callback object before it is handed to the Java
            // side.
            var dilikeWrap = new DislikeInteractionCallback(listener);
            ad.Call("setDislikeInteractionCallback", dilikeWrap);
        }
    }
}
