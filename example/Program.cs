/*
 * Builds a scene with an AstarPath, an AIPathSerializer, an active AIBase and an inactive one,
 * then clears AstarPath.active and re-enables the serializer. It then passes two command-line
 * strings through the serializer's serialization callbacks and prints the state after each stage.
 */
using Pathfinding;
using UnityEngine;
using static System.Console;

var astar = new GameObject ().AddComponent<AstarPath> ();
var serializer = astar.gameObject.AddComponent<AIPathSerializer> ();
var agent = new GameObject ().AddComponent<Seeker> ().gameObject.AddComponent<AIBase> ();
var inactive = new GameObject ().AddComponent<AIBase> ();
inactive.gameObject.SetActive (false);
agent.waitingForPathCalculation = inactive.waitingForPathCalculation = true;
AstarPath.active = null;
serializer.enabled = false;
serializer.enabled = true;
WriteLine ($"AstarPath active: {(bool)AstarPath.active}, agents waiting: {agent.waitingForPathCalculation}, {inactive.waitingForPathCalculation}");

ISerializationCallbackReceiver receiver = serializer;
// Needs two command-line arguments; with fewer, indexing args throws.
astar.data.graphs = args[0];
receiver.OnBeforeSerialize ();
astar.data.graphs = args[1];
receiver.OnAfterDeserialize ();
WriteLine ($"graphs: {astar.data.graphs}");
