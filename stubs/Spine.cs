// Stand-in for the Spine runtime (Spine, Spine.Unity): the animation tracks are kept; there is no
// skeleton data and nothing is drawn, so a queued animation waits until it is replaced.
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        public string Name;
        public bool Loop;
        public TrackEntry Next;
    }

    public class AnimationState
    {
        private readonly System.Collections.Generic.Dictionary<int, TrackEntry> tracks = new System.Collections.Generic.Dictionary<int, TrackEntry>();

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            return tracks.TryGetValue(trackIndex, out entry) ? entry : null;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return tracks[trackIndex] = new TrackEntry { Name = animationName, Loop = loop };
        }

        /// <summary>Queues the animation after the last one on the track; the delay is not kept.</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null) return SetAnimation(trackIndex, animationName, loop);
            while (last.Next != null) last = last.Next;
            return last.Next = new TrackEntry { Name = animationName, Loop = loop };
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public AnimationState state = new AnimationState();

        /// <summary>The animation on track 0, null when there is none.</summary>
        public string AnimationName
        {
            get
            {
                TrackEntry entry = state.GetCurrent(0);
                return entry == null ? null : entry.Name;
            }
        }
    }
}
