/*
 * Keys bone shear with the same triple layout and key lookup as the scale timeline, but keyed
 * values are added to the setup shear rather than multiplied.
 */
namespace Spine {
	public class ShearTimeline : TranslateTimeline {
		public ShearTimeline (int frameCount) : base(frameCount) {
		}

		override public void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents,
			float alpha) {
			float[] frames = this.frames;
			if (time < frames[0]) return; // Time is before first frame.

			Bone bone = skeleton.bones.Items[boneIndex];

			if (time >= frames[frames.Length - 3]) { // Time is after last frame.
				// Blending moves the current shear toward the target by alpha, e.g. setup 10, key
				// 20, current 10 and alpha 0.5 give 20.
				bone.shearX += (bone.data.shearX + frames[frames.Length - 2] - bone.shearX) * alpha;
				bone.shearY += (bone.data.shearY + frames[frames.Length - 1] - bone.shearY) * alpha;
				return;
			}

			// Interpolate between the previous frame and the current frame.
			int frameIndex = Animation.binarySearch(frames, time, 3);
			float prevFrameX = frames[frameIndex - 2];
			float prevFrameY = frames[frameIndex - 1];
			float frameTime = frames[frameIndex];
			float percent = GetCurvePercent(frameIndex / 3 - 1,
				1 - (time - frameTime) / (frames[frameIndex - 3] - frameTime));

			bone.shearX += (bone.data.shearX + (prevFrameX + (frames[frameIndex + 1] - prevFrameX) * percent)
				- bone.shearX) * alpha;
			bone.shearY += (bone.data.shearY + (prevFrameY + (frames[frameIndex + 2] - prevFrameY) * percent)
				- bone.shearY) * alpha;
		}
	}
}
