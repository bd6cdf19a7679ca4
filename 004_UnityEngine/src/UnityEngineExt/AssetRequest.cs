using UnityEngine;

namespace UnityEngineExt
{
    /// <summary>
    /// Handle of AssetManager.LoadAsync. Coroutines can yield it: they go on once isDone is true,
    /// which is from the frame after the request was made.
    /// </summary>
    public class AssetRequest : CustomYieldInstruction
    {
        readonly Object m_asset;
        readonly int m_frame;

        public AssetRequest(Object asset)
        {
            m_asset = asset;
            m_frame = Time.frameCount;
        }

        public Object asset
        {
            get { return m_asset; }
        }

        public bool isDone
        {
            get { return Time.frameCount > m_frame; }
        }

        public float progress
        {
            get { return isDone ? 1f : 0.9f; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }
    }
}
