/*
 * Checks the camera against a CameraTarget: CameraManager's vertical pan toward it, and the
 * orthographic zoom eased from the vertical gap. Every expectation is counted in 0.02 s frames.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    static Camera MainCamera(float x, float y)
    {
        var camera = World.Make("Main Camera", x, y);
        camera.tag = "MainCamera";
        return camera.AddComponent<Camera>();
    }

    static GameObject Target(float x, float y)
    {
        var target = World.Make("Target", x, y);
        target.tag = "CameraTarget";
        target.AddComponent<CameraTarget>();
        return target;
    }

    [Fact]
    public void TheCameraPansToATargetInRangeOverFiftyStepsOnceAndOnceMoreAfterTheSwitch()
    {
        Camera camera = null;
        GameObject target = null;
        var values = World.Load(40, () =>
        {
            camera = MainCamera(0, 0);
            camera.gameObject.AddComponent<CameraManager>();
            target = Target(0.99f, 4);
            target.AddComponent<Background>();
            target.AddComponent<Rigidbody2D>();
        });

        // 2 and 3.92 are 25 and 49 fiftieths of the 4-unit rise, and 1.96 is 25 fiftieths of 3.92
        // taken back once the target is put at y 0. So the test expects each pan to move in equal
        // fiftieths of its distance.
        World.Frames(27);
        Assert.Equal(2, camera.transform.position.y, 3);
        World.Frames(24);
        Assert.Equal(3.92, camera.transform.position.y, 3);

        values._isSwitch = true;
        values._backgroundSpeed = -0.05f;
        target.transform.position = new Vector3(-0.9f, 0, 0);
        World.Frames(27);
        Assert.Equal(1.96, camera.transform.position.y, 3);
    }

    [Theory]
    [InlineData(4)]
    [InlineData(-4)]
    public void TheZoomEasesTowardTheTargetsVerticalGapAndComesBackThreeSecondsLater(float gap)
    {
        Camera camera = null;
        World.Load(40, () =>
        {
            camera = MainCamera(0, 0);
            World.Make("Player", 0, 0).AddComponent<CameraTargetFollowPlayer>();
            Target(0, gap);
        });

        // Both signs of gap give the same sizes, so the zoom follows the gap's size. 1 plus 149
        // frames of 0.02 s make the three seconds after which the size returns to the default 5.
        World.Frames(1);
        Assert.Equal(4.95, camera.orthographicSize, 3);
        World.Frames(149);
        Assert.Equal(4, camera.orthographicSize, 2);
        World.Frames(1);
        Assert.Equal(5, camera.orthographicSize, 3);
    }
}
