/*
 * Checks in-level behaviour over time: the guide arrow, traffic cars, a pedestrian, a truck moved
 * between destinations, the fuel gauge, the steering wheels and effects near the camera. Faces
 * compares an object's forward vector with the unit direction to a target, and most tests load the
 * level scene, then move objects or toggle components and step time with Run. Three tests start
 * with Drive(1) instead of loading the level themselves.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
    static void Faces(Transform from, Transform target)
    {
        // The object must look straight at the target's position, not just roughly along it.
        Assert.Equal((target.position - from.position).normalized, from.forward);
    }

    [Fact]
    public void ArrowFacesTheActiveLevelsTarget()
    {
        // With levels at 2 and no active flags, the arrow points at Target1.
        Set("levels", 2);
        Load("level", "wait 0.1");
        Faces(Get<LookAtBehaviour>().transform, Get<LookAtBehaviour>().Target1);
    }

    [Fact]
    public void ArrowTakesTheFirstActiveFlagOfItsChain()
    {
        Load("level", "wait 0.1");
        LookAtBehaviour arrow = Get<LookAtBehaviour>();
        // Every flag is set at once; each pass expects the first flag still set, then clears it,
        // so the targets run Target15, Target3, Target17, Target25, and with only level2 is active
        // left the arrow returns to Target1.
        string[] flags = { "level1 is active", "level3 is active", "level6 point2 is active", "lastpoint" };
        Transform[] targets = { arrow.Target15, arrow.Target3, arrow.Target17, arrow.Target25 };
        Set("level2 is active", 1);
        foreach (string flag in flags)
            Set(flag, 1);
        for (int i = 0; i < flags.Length; i++)
        {
            Run("wait 0.02");
            Faces(arrow.transform, targets[i]);
            Set(flags[i], 0);
        }
        Run("wait 0.02");
        Faces(arrow.transform, arrow.Target1);
    }

    [Fact]
    public void TrafficCarDrivesToItsWaypointAndShowsTheLevelsCars()
    {
        Set("level1 cars", 1);
        Drive(1);
        waypoints car = Get<waypoints>();
        // The car's speed field must match its Rigidbody speed to three decimals, its wheels must
        // be turned, and it heads for target[5].
        Assert.Equal(car.speed, car.GetComponent<Rigidbody>().velocity.magnitude, 3);
        Assert.NotEqual(Vector3.forward, car.Wheelmesh[0].forward);
        Faces(car.transform, car.target[5]);
        // Reaching target[5] shows the level 1 cars and target[0], hides the others, and resets
        // waypoint to 0.
        Run("enter waypoints target[5]");
        Assert.True(Shown("car1") && Shown("car2") && Shown("car11") && Shown("target[0]"));
        Assert.False(Shown("car3") || Shown("car10"));
        Assert.Equal(0, car.waypoint);
    }

    [Fact]
    public void TrafficCarStopsForThePlayerAndTrafficAndGoesOn()
    {
        Drive(1);
        Rigidbody car = Get<waypoints>().GetComponent<Rigidbody>();
        // Each event is followed by a wait 0.1 seconds short of its pause, 5.9 or 3.9, while the
        // car must be still, then 0.2 more, 6.1 or 4.1, after which it must be moving again.
        foreach (string[] stop in new[] { new[] { "enter", "Player", "6" }, new[] { "leave", "Player", "4" }, new[] { "enter", "Traffic", "6" } })
        {
            Run(stop[0] + " waypoints " + stop[1], "wait " + (float.Parse(stop[2]) - 0.1f));
            Assert.Equal(Vector3.zero, car.velocity);
            Run("wait 0.2");
            Assert.NotEqual(Vector3.zero, car.velocity);
        }
    }

    [Fact]
    public void PedestrianWalksItsRoundHeldToTheTerrain()
    {
        Set("levels", 1);
        Load("level", "wait 0.1", "call LevelManager.steering");
        waypointstraffic walker = Get<waypointstraffic>();
        // Raising the terrain by 2 must lift the walker to height 2 within 0.02 seconds.
        Get<Terrain>().transform.position = new Vector3(0, 2, 0);
        Run("wait 0.02");
        Assert.Equal(2, walker.transform.position.y);
        Assert.True(walker.GetComponent<Animation>().IsPlaying("Walk"));
        foreach (Transform stop in new[] { walker.starttarget, walker.target2, walker.target3, walker.target4, walker.starttarget })
        {
            // Up to 300 steps of 0.1 seconds, 30 seconds per stop, until the walker is within 3
            // units; the fuel alert pauses time, so it is closed whenever it shows.
            for (int i = 0; i < 300 && Vector3.Distance(walker.transform.position, stop.position) >= 3; i++)
                Run(Shown("alertFuel") ? "call truckFuell.closeAlert" : "wait 0.1");
            Run("wait 0.02");
            Assert.True(walker.GetComponent<Animation>().IsPlaying("Idle"));
            // After 1.1 seconds idle the walker moves on; the round ends back at starttarget,
            // walking again.
            Run("wait 1.1");
        }
        Assert.True(walker.GetComponent<Animation>().IsPlaying("Walk"));
    }

    [Fact]
    public void TruckOnRailsDrivesToItsDestinationsAndChangesColour()
    {
        Drive(1);
        movetowards truck = Get<movetowards>();
        Vector3 start = truck.transform.position;
        Material paint = truck.abc.GetComponent<Renderer>().materials[0];
        // Move 1 reaches destinations[1] within 8 seconds, paints green and clears truck2 and
        // move; Move 2 paints blue at once, and a later Move 1 puts the truck straight back at its
        // start.
        Run("call movetowards.Move 1", "wait 8");
        Assert.Equal(Color.green, paint.color);
        Assert.False(truck.truck2.activeSelf || truck.move);
        Assert.InRange(Vector3.Distance(truck.destinations[1].position, truck.transform.position), 0, 0.1f);
        Run("call movetowards.Move 2");
        Assert.Equal(Color.blue, paint.color);
        Run("call movetowards.Move 1");
        Assert.Equal(start, truck.transform.position);
        // The first U press keeps blue and the second gives red.
        Run("key U", "wait 0.02");
        Assert.Equal(Color.blue, paint.color);
        Run("key U", "wait 0.02");
        Assert.Equal(Color.red, paint.color);
    }

    [Fact]
    public void FuelDrainsAndItsAlertPausesOnce()
    {
        Set("levels", 1);
        // After 5 seconds of steering the gauge is near 0.55; 5.1 seconds more shows the alert and
        // stops time, and after closing it time runs again and the gauge empties within 5 seconds
        // without the alert coming back.
        Load("level", "wait 0.1", "call LevelManager.steering", "wait 5");
        Image gauge = Get<truckFuell>().GetComponentInChildren<Image>();
        Assert.InRange(gauge.fillAmount, 0.54f, 0.56f);
        Run("wait 5.1");
        Assert.True(Shown("alertFuel"));
        Assert.Equal(0, Time.timeScale);
        Run("call truckFuell.closeAlert", "wait 5");
        Assert.False(Shown("alertFuel"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, gauge.fillAmount);
    }

    [Fact]
    public void SteeringWheelHandsOverWhenItsAnimatorStops()
    {
        Set("levels", 1);
        Load("level", "wait 0.1");
        // Stopping one wheel's animator hands over to the other wheel within 0.02 seconds.
        Obj("LeftSt").GetComponent<Animator>().enabled = false;
        Run("wait 0.02");
        Assert.True(Shown("RightSt"));
        Assert.False(Shown("LeftSt"));
        Obj("LeftSt").GetComponent<Animator>().enabled = true;
        Obj("RightSt").GetComponent<Animator>().enabled = false;
        Run("wait 0.02");
        Assert.True(Shown("LeftSt"));
        Assert.False(Shown("RightSt"));
        // With both animators stopped, the left wheel's hand-over holds for the frame.
        Obj("LeftSt").GetComponent<Animator>().enabled = false;
        Run("wait 0.02");
        Assert.True(Shown("RightSt"));
        Assert.False(Shown("LeftSt"));
    }

    [Fact]
    public void CameraFollowsSpinsFacesTheCameraAndScrolls()
    {
        Set("levels", 1);
        Load("level", "wait 0.1", "call LevelManager.steering");
        slider follower = Get<slider>();
        // The follower must keep this offset to its target after the target moves 5 units.
        Vector3 offset = follower.transform.position - follower.target.position;
        follower.target.position += new Vector3(5, 0, 0);
        Transform spinner = Get<RotateBehaviour>().transform;
        Vector3 spun = Quaternion.Euler(0, 90, 0) * spinner.forward;
        Material scrolled = Get<ScrollBehaviour>().GetComponent<Renderer>().materials[0];
        float before = scrolled.GetTextureOffset("_MainTex").x;
        // In 1 second the spinner turns 90 degrees about Y and the texture offset grows by 1.
        // While the renderer is off the offset stays put, and once it is back on, 0.02 seconds
        // later, it reads before + 3.02, the 1 + 2 + 0.02 seconds elapsed, so the offset follows
        // elapsed time rather than only the frames it was drawn.
        Run("wait 1");
        Assert.Equal(spun, spinner.forward);
        Assert.Equal(before + 1, scrolled.GetTextureOffset("_MainTex").x, 3);
        Faces(Get<LookAtCameraBehaviour>().transform, Obj("maincamera").transform);
        Get<ScrollBehaviour>().GetComponent<Renderer>().enabled = false;
        Run("wait 2");
        Assert.True(Vector3.Distance(follower.transform.position, follower.target.position + offset) < 0.01f);
        Assert.Equal(before + 1, scrolled.GetTextureOffset("_MainTex").x, 3);
        Get<ScrollBehaviour>().GetComponent<Renderer>().enabled = true;
        Run("wait 0.02");
        Assert.Equal(before + 3.02f, scrolled.GetTextureOffset("_MainTex").x, 3);
    }
}
