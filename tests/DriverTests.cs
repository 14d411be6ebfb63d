/*
 * Checks the AI drivers and the car select camera by placing objects, advancing time with Run, and
 * reading the inputs and indexes they leave. CarAI follows the PathNode children of its
 * pathContainer and writes into the CarControl on its own object. WayPointAI steers toward its
 * wayPoints. CameraCarSelect turns among its cars and then loads level 1. All positions lie on the
 * x-z plane, so each steering value follows from a two-dimensional angle.
 */
using UnityEngine;
using Xunit;

// AI drivers and the car select camera.
public class DriverTests : SceneTest
{
    /// <summary>
    /// Setting the parent before the position does no harm here, because the path sits at the
    /// origin, unrotated and unscaled, so local and world positions match.
    /// </summary>
    private static Transform Node(Transform path, Vector3 position, float throttle, float brake)
    {
        GameObject node = new GameObject("Node");
        node.tag = "PathNode";
        node.transform.parent = path;
        node.transform.position = position;
        TriggerAISpeed speed = node.AddComponent<TriggerAISpeed>();
        speed.carThrottleSpeed = throttle;
        speed.carBrakeSpeed = brake;
        return node.transform;
    }

    [Fact]
    public void CarAIDrivesItsPathNodeByNodeAndWraps()
    {
        Transform path = new GameObject("Path").transform;
        Node(path, new Vector3(0, 0, 10), 1f, 0f);
        Node(path, new Vector3(2, 0, 20), 0.5f, 0.3f);
        Node(path, new Vector3(0, 0, 30), 0.8f, 0f);
        // An untagged child with no TriggerAISpeed must not count as a node, so three nodes are
        // expected.
        new GameObject("Sign").transform.parent = path;
        CarAI ai = new GameObject("AI").AddComponent<CarAI>();
        ai.pathContainer = path;
        CarControl car = ai.GetComponent<CarControl>();

        Run(0.1f, 0.1f);
        Assert.Equal(3, ai.pathTFMs.Count);
        Assert.Equal(new object[] { 0f, 0.3f, 0f, 0f, 1 }, new object[] { car.steerInput, car.motorInput, car.brakeInput, car.handbrakeInput, car.gearInput });

        // Three units short of node 0 at z 10, which is expected to move counter to 1.
        ai.transform.position = new Vector3(0, 0, 7);
        Run(0.1f, 0.1f);
        Assert.Equal(1, ai.counter);
        Run(0.1f, 0.1f);
        // From (0,0,7) to node 1 at (2,0,20) the offset is 2 across and 13 ahead: atan2(2,13) is
        // about 8.75 degrees, which divided by 180 gives about 0.049; brake and motor take node
        // 1's 0.3 and 0.5.
        Assert.Equal(Mathf.Atan2(2, 13) * Mathf.Rad2Deg / 180, car.steerInput, 4);
        Assert.Equal(0.3f, car.brakeInput);
        Assert.Equal(0.5f, car.motorInput, 4);

        // Two units from the last node, so counter must wrap from 2 back to 0.
        ai.counter = 2;
        ai.transform.position = new Vector3(0, 0, 28);
        Run(0.1f, 0.1f);
        Assert.Equal(0, ai.counter);
    }

    [Fact]
    public void CarAISteersLeftByTheAngleAndTakesTheNearestNodeWhenFarAside()
    {
        Transform path = new GameObject("Path").transform;
        Node(path, new Vector3(0, 0, 10), 1f, 0f);
        Node(path, new Vector3(2, 0, 20), 1f, 0f);
        CarAI ai = new GameObject("AI").AddComponent<CarAI>();
        ai.pathContainer = path;
        // Node 1 lies about 8.2 away, against about 15.6 for node 0, so node 1 is expected as the
        // target; it lies to the left, which gives a negative steer.
        ai.transform.position = new Vector3(10, 0, 22);
        Run(0.5f, 0.5f);
        Assert.Equal(1, ai.counter);
        Assert.Equal(-0.5f, ai.GetComponent<CarControl>().steerInput);
    }

    [Fact]
    public void WayPointAISteersToItsWaypointAndTakesTheNextWithinItsDistance()
    {
        WayPointAI ai = new GameObject("AI").AddComponent<WayPointAI>();
        CarControl car = ai.gameObject.AddComponent<CarControl>();
        GameObject first = new GameObject("First"), second = new GameObject("Second");
        first.transform.position = new Vector3(0, 0, 10);
        second.transform.position = new Vector3(10, 0, 10);
        ai.wayPoints = new[] { first, second };
        ai.distance = 2f;
        car.steerInput = 9f;
        // The first waypoint is straight ahead, so the preset 9 must be replaced by 0.
        Run(0.02f);
        Assert.Equal(0f, car.steerInput, 4);

        // Half a unit from the first waypoint, inside distance 2, so currentPoint moves to 1. The
        // second waypoint is 10 across and 0.5 ahead, which gives atan2(10, 0.5), about 1.52, in
        // radians.
        ai.transform.position = new Vector3(0, 0, 9.5f);
        Run(0.04f);
        Assert.Equal(1, ai.currentPoint);
        Assert.Equal(Mathf.Atan2(10f, 0.5f), car.steerInput, 4);
        // On the second waypoint the index wraps to 0. Facing -x from there puts the first
        // waypoint dead ahead, which shows that steering is measured from the car's own heading.
        ai.transform.position = second.transform.position;
        Run(0.02f);
        Assert.Equal(0, ai.currentPoint);
        ai.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
        Run(0.02f);
        Assert.Equal(0f, car.steerInput, 4);
    }

    [Fact]
    public void CameraStepsThroughTheCarsBothWaysFacingEachAndSelectsOne()
    {
        // index is static and outlives each test, so it is reset first.
        CameraCarSelect.index = 0;
        CameraCarSelect select = new GameObject("Camera").AddComponent<CameraCarSelect>();
        select.gameObject.AddComponent<Camera>();
        select.gameObject.AddComponent<AudioListener>();
        select.cars = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            select.cars[i] = new GameObject("Car" + i).transform;
            select.cars[i].position = new Vector3(i * 10 - 10, 0, 20);
        }
        Run(0.02f);

        // Previous from 0 wraps to car 2 at (10,0,20). The camera stays at the origin, so its
        // forward must match that car's position vector. Two Nexts then go 2, 0, 1, which leaves
        // prevIndex 0.
        select.OnSelectPrevious();
        Assert.Equal(new[] { 2, 0 }, new[] { CameraCarSelect.index, CameraCarSelect.prevIndex });
        Assert.Equal(0f, Vector3.Angle(select.cars[2].position, select.transform.forward), 2);
        select.OnSelectNext();
        select.OnSelectNext();
        Assert.Equal(new[] { 1, 0 }, new[] { CameraCarSelect.index, CameraCarSelect.prevIndex });
        Assert.Equal(0f, Vector3.Angle(Vector3.forward, select.transform.forward), 2);

        // After 2.9 s the Camera is still there. By 3.1 s both it and the AudioListener must be
        // gone, the object renamed and level 1 loaded, while the object itself survives the load.
        select.OnSelectCar();
        Run(2.9f);
        Assert.True(select.GetComponent<Camera>());
        Run(0.2f);
        Assert.False(select.GetComponent<Camera>() || select.GetComponent<AudioListener>());
        Assert.Equal("CarSelector", select.name);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(select);
    }
}
