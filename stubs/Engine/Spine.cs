// Stand-in for the Spine runtime: the skeleton and timeline pieces the project's own timelines extend, and Spine.Unity's SkeletonAnimation keeping its animation state, enough for the game's scripts to run.
using System;

namespace Spine
{
    public class ExposedList<T>
    {
        public T[] Items = new T[4];
        public int Count;

        public void Add(T item)
        {
            if (Count == Items.Length) Array.Resize(ref Items, Items.Length * 2);
            Items[Count++] = item;
        }
    }

    public class Event { }

    /// <summary>
    /// A bone's setup pose.
    /// </summary>
    public class BoneData
    {
        public string name;
        public float x, y, rotation, scaleX = 1, scaleY = 1, shearX, shearY;

        public BoneData(string name) { this.name = name; }
    }

    /// <summary>
    /// A bone's current pose, which timelines blend towards keyed values.
    /// </summary>
    public class Bone
    {
        public BoneData data;
        public float x, y, rotation, scaleX, scaleY, shearX, shearY;

        public Bone(BoneData data)
        {
            this.data = data;
            SetToSetupPose();
        }

        public void SetToSetupPose()
        {
            x = data.x;
            y = data.y;
            rotation = data.rotation;
            scaleX = data.scaleX;
            scaleY = data.scaleY;
            shearX = data.shearX;
            shearY = data.shearY;
        }
    }

    public class Skeleton
    {
        public ExposedList<Bone> bones = new ExposedList<Bone>();
    }

    public class Animation
    {
        /// <summary>
        /// values holds records of step floats, each starting with a time in ascending order.
        /// Returns the index of the first record after target, or of the last record.
        /// </summary>
        public static int binarySearch(float[] values, float target, int step)
        {
            int low = 0;
            int high = values.Length / step - 1;
            while (low < high)
            {
                int middle = (low + high) / 2;
                if (values[middle * step] <= target) low = middle + 1;
                else high = middle;
            }
            return low * step;
        }
    }

    public interface Timeline
    {
        void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha);
    }

    /// <summary>
    /// A timeline with a curve between each pair of keys; every curve is linear here.
    /// </summary>
    public abstract class CurveTimeline : Timeline
    {
        readonly int m_FrameCount;

        protected CurveTimeline(int frameCount) { m_FrameCount = frameCount; }

        public int FrameCount { get { return m_FrameCount; } }

        /// <summary>
        /// Maps the linear progress between key frameIndex and the next to the curve's progress.
        /// </summary>
        public float GetCurvePercent(int frameIndex, float percent)
        {
            return Math.Max(0, Math.Min(1, percent));
        }

        public abstract void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha);
    }

    /// <summary>
    /// frames holds triples of [time, x, y]; the keyed values are added to the bone's setup
    /// position, and alpha blends from the current position towards them.
    /// </summary>
    public class TranslateTimeline : CurveTimeline
    {
        public int boneIndex;
        public float[] frames;

        public TranslateTimeline(int frameCount) : base(frameCount)
        {
            frames = new float[frameCount * 3];
        }

        public override void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha)
        {
            if (time < frames[0]) return;
            Bone bone = skeleton.bones.Items[boneIndex];
            if (time >= frames[frames.Length - 3])
            {
                bone.x += (bone.data.x + frames[frames.Length - 2] - bone.x) * alpha;
                bone.y += (bone.data.y + frames[frames.Length - 1] - bone.y) * alpha;
                return;
            }
            int next = Animation.binarySearch(frames, time, 3);
            float prevX = frames[next - 2], prevY = frames[next - 1];
            float nextTime = frames[next], prevTime = frames[next - 3];
            float percent = GetCurvePercent(next / 3 - 1, (time - prevTime) / (nextTime - prevTime));
            bone.x += (bone.data.x + prevX + (frames[next + 1] - prevX) * percent - bone.x) * alpha;
            bone.y += (bone.data.y + prevY + (frames[next + 2] - prevY) * percent - bone.y) * alpha;
        }
    }

    /// <summary>
    /// Keeps what each track plays. Animations have no data here, so one played without looping
    /// completes on the first update that moves time on, raising Complete.
    /// </summary>
    public class AnimationState
    {
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        public event CompleteDelegate Complete;

        public float TimeScale = 1;

        readonly System.Collections.Generic.Dictionary<int, string> m_Tracks = new System.Collections.Generic.Dictionary<int, string>();
        readonly System.Collections.Generic.HashSet<int> m_Finishing = new System.Collections.Generic.HashSet<int>();

        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            m_Tracks[trackIndex] = animationName;
            if (loop) m_Finishing.Remove(trackIndex);
            else m_Finishing.Add(trackIndex);
        }

        internal void Update(float delta)
        {
            if (delta * TimeScale <= 0) return;
            foreach (int track in new System.Collections.Generic.List<int>(m_Finishing))
            {
                m_Finishing.Remove(track);
                if (Complete != null) Complete(this, track, 1);
            }
        }
    }
}

namespace Spine.Unity
{
    /// <summary>
    /// A skeleton asset; the start makes one per tank skin.
    /// </summary>
    public class SkeletonDataAsset : UnityEngine.Object { }

    public class SkeletonAnimation : UnityEngine.Behaviour
    {
        public SkeletonDataAsset skeletonDataAsset;

        public AnimationState state { get; private set; }

        void Awake() { Initialize(false); }

        /// <summary>
        /// Makes a fresh animation state, or keeps the one there unless overwrite.
        /// </summary>
        public void Initialize(bool overwrite)
        {
            if (state != null && !overwrite) return;
            state = new AnimationState();
        }

        void Update() { state.Update(UnityEngine.Time.deltaTime); }
    }
}
