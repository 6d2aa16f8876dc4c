// Example: a bone with setup scale (2, 0.5) and shear (10, -5), a ScaleTimeline and a ShearTimeline
// keyed at 1 s, 2 s and 4 s, applied from the setup pose at a few times and once with alpha 0.5.
using System;
using Spine;

public static class Program
{
    public static void Main()
    {
        Skeleton skeleton = new Skeleton();
        skeleton.bones.Add(new Bone(new BoneData("turret") { scaleX = 2, scaleY = 0.5f, shearX = 10, shearY = -5 }));
        Bone bone = skeleton.bones.Items[0];
        // Keys (time, x, y): scale multiplies the setup scale, shear adds to the setup shear.
        ScaleTimeline scale = new ScaleTimeline(3);
        new float[] { 1, 1, 1, 2, 1.5f, 2, 4, 0.5f, 4 }.CopyTo(scale.frames, 0);
        ShearTimeline shear = new ShearTimeline(3);
        new float[] { 1, 0, 0, 2, 20, 10, 4, -10, 30 }.CopyTo(shear.frames, 0);

        float[][] runs = { new[] { 0.5f, 1 }, new[] { 1.5f, 1 }, new[] { 3f, 1 }, new[] { 5f, 1 }, new[] { 3f, 0.5f } };
        foreach (float[] run in runs)
        {
            bone.SetToSetupPose();
            scale.Apply(skeleton, 0, run[0], null, run[1]);
            shear.Apply(skeleton, 0, run[0], null, run[1]);
            Console.WriteLine("time {0} alpha {1}: scaleX {2} scaleY {3} shearX {4} shearY {5}",
                run[0], run[1], bone.scaleX, bone.scaleY, bone.shearX, bone.shearY);
        }
    }
}
