/*
 * Two xUnit facts drive AIPathSerializer through the stub engine. One clears AstarPath.active and
 * re-enables the serializer, then expects the active AstarPath to be restored, Awake to rerun only
 * on components of active GameObjects, and pending path requests to be cancelled. The other
 * expects serialization to cache graph bytes and restore the last cached ones, but only while an
 * AstarPath is active.
 */
using Pathfinding;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class AIPathSerializerTests {
    [Fact]
    public void LaterEnableReinitializesActivePathFinders () {
        var astar = new GameObject ().AddComponent<AstarPath> ();
        var seeker = astar.gameObject.AddComponent<Seeker> ();
        var agent = astar.gameObject.AddComponent<AIBase> ();
        var inactive = new GameObject ().AddComponent<Seeker> ();
        inactive.gameObject.SetActive (false);
        var serializer = astar.gameObject.AddComponent<AIPathSerializer> ();
        agent.waitingForPathCalculation = true;
        AstarPath.active = null;
        serializer.enabled = false;
        serializer.enabled = true;
        Same (astar, AstarPath.active);
        // AddComponent already ran Awake once, so a count of 2 means re-enabling ran it a second
        // time.
        Equal (2, seeker.awakeCount);
        Equal (1, inactive.awakeCount);
        False (agent.waitingForPathCalculation);
    }

    [Fact]
    public void GraphsAreCachedAndLoadedWhenActive () {
        var data = new GameObject ().AddComponent<AstarPath> ().data;
        ISerializationCallbackReceiver serializer = new GameObject ().AddComponent<AIPathSerializer> ();
        data.graphs = "first";
        serializer.OnBeforeSerialize ();
        data.graphs = "second";
        serializer.OnBeforeSerialize ();
        data.graphs = "third";
        serializer.OnAfterDeserialize ();
        Equal ("second", data.graphs);
        data.graphs = "third";
        AstarPath.active = null;
        serializer.OnBeforeSerialize ();
        serializer.OnAfterDeserialize ();
        Equal ("third", data.graphs);
    }
}
