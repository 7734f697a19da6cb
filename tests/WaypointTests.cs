/*
 * Loads the waypoint scene and checks the manager lookup by path name, a clicked target following
 * a path, the one-shot Cooltimer callback, and spawning at a tap.
 */
using Alrelix;
using UnityEngine;
using Xunit;

public class WaypointTests : GameTest
{
    static Transform Car => GameObject.Find("Araba").transform;

    [Fact]
    public void ManagerIsFoundOnceAndAnswersByName()
    {
        Run("scene waypoints");
        Assert.True(Get<Collider>("WaypointManager").enabled);
        // The first read of instance disables the manager's collider, as the assertions on either
        // side show.
        WaypointManager manager = WaypointManager.instance;
        Assert.False(Get<Collider>("WaypointManager").enabled);
        Assert.Equal("yol1", manager.GetPathData("yol1").pathName);
        Assert.Null(manager.GetPathData("yok"));

        // A new scene has a new manager.
        Run("scene waypoints");
        Assert.NotSame(manager, WaypointManager.instance);
    }

    [Fact]
    public void ClickSendsTheTargetAlongThePath()
    {
        Run("scene waypoints", "tap 840 510");
        Run("wait 0.4");
        // At 0.4 s x is already -5 while y is still between -3 and 3; at 0.8 s y is 3, and by 2.3
        // s the car rests at (2, 1.5).
        Assert.Equal(-5f, Car.position.x, 3);
        Assert.InRange(Car.position.y, -3f, 3f);
        Run("wait 0.4");
        Assert.Equal(3f, Car.position.y, 3);
        Run("wait 1.5");
        Assert.Equal(new Vector3(2, 1.5f, 0), Car.position);

        // An unknown path name leaves the target where it is.
        Run("tap 1190 60", "wait 1");
        Assert.Equal(new Vector3(2, 1.5f, 0), Car.position);
    }

    [Fact]
    public void CooltimerCallsBackOnceAfterItsTime()
    {
        Run("scene waypoints", "wait 3.1");
        Assert.Contains("Cooltimer: 3 s geçti", Printed);
        Assert.Null(Get<Cooltimer>("WaypointManager"));

        int calls = 0;
        Component holder = Get<Transform>("Araba");
        // The first callback adds 10 so it can be told apart; a second Set on the same holder must
        // replace it, since calls is still 0 at 1.4 s and 1 at 2.6 s.
        Cooltimer.Set(holder, 1, () => calls += 10);
        Run("wait 0.5");
        Cooltimer.Set(holder, 1, () => calls++);
        Run("wait 0.9");
        Assert.Equal(0, calls);
        Run("wait 0.2", "wait 1");
        Assert.Equal(1, calls);
        Assert.Null(holder.GetComponent<Cooltimer>());
    }

    [Fact]
    public void TapSpawnsAtTheTouchPoint()
    {
        Run("scene waypoints", "tap 100 600");
        Assert.Equal(new Vector3(-5.4f, 2.4f, 0), GameObject.Find("kutu(Clone)").transform.position);
    }
}
