/*
 * Uses reflection to re-run the private Awake of the AstarPath on this object, of each active
 * Seeker and of each active AIBase agent whenever this component is enabled again after its first
 * enable, and cancels each agent's pending path request. It caches graph bytes before each
 * serialization and loads them back after deserialization.
 */
using System.Reflection;
using UnityEngine;

using Pathfinding.Serialization;
using Pathfinding;

[System.Serializable]
public class AIPathSerializer : MonoBehaviour, ISerializationCallbackReceiver {
    byte[] bytes;
    /// <summary>
    /// Unity serializes this public flag, so after a script reload it is still true and OnEnable
    /// takes the re-initialization branch.
    /// </summary>
    public bool recompiled;

    void OnEnable () {
        if (recompiled) {
            MonoBehaviour.print ("AIPathSerializer is automatically re-initializing all path finders!");
            AstarPath ap = GetComponent<AstarPath>();

            MethodInfo awakeMethod = typeof(AstarPath).GetMethod ("Awake",BindingFlags.Instance | BindingFlags.NonPublic);
            awakeMethod.Invoke (ap, null);

            awakeMethod = typeof (Seeker).GetMethod ("Awake",BindingFlags.Instance | BindingFlags.NonPublic);
            // FindObjectsOfType returns only active objects, so disabled seekers are skipped.
            foreach (Seeker s in UnityEngine.Object.FindObjectsOfType<Seeker> ())
                awakeMethod.Invoke (s,null);

            awakeMethod = typeof (AIBase).GetMethod ("Awake",BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo cancelCurrentPathRequestMethod = typeof (AIBase).GetMethod ("CancelCurrentPathRequest",
                                                                                   BindingFlags.Instance |
                                                                                   BindingFlags.NonPublic);
            foreach (AIBase agent in UnityEngine.Object.FindObjectsOfType<AIBase> ()) {
                awakeMethod.Invoke (agent,null);
                // Runs after Awake, so the re-initialized agent has no request pending.
                cancelCurrentPathRequestMethod.Invoke (agent,null);
            }
        }

        recompiled = true;
    }

    #region ISerializationCallbackReceiver implementation
    void ISerializationCallbackReceiver.OnBeforeSerialize () {
        // Graphs are captured while an AstarPath is active.
        if (AstarPath.active) {
            bytes = AstarPath.active.data.SerializeGraphs();
        }
    }

    void ISerializationCallbackReceiver.OnAfterDeserialize () {
        // With no active AstarPath, the cached bytes stay unloaded.
        if (bytes != null && AstarPath.active) {
            AstarPath.active.data.DeserializeGraphs(bytes);
        }
    }
    #endregion
}
