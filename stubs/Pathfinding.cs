// Stand-in for the pathfinding package.
using System.Text;
using UnityEngine;

namespace Pathfinding.Serialization { }

namespace Pathfinding {
    /// <summary>
    /// Graphs are a plain string round-tripped as UTF-8, unlike the package's graph objects
    /// serialized to bytes.
    /// </summary>
    public class AstarData {
        public string graphs;
        public byte[] SerializeGraphs () => Encoding.UTF8.GetBytes (graphs);
        public void DeserializeGraphs (byte[] bytes) => graphs = Encoding.UTF8.GetString (bytes);
    }

    public class Seeker : MonoBehaviour {
        public int awakeCount;
        void Awake () => awakeCount++;
    }

    public class AIBase : MonoBehaviour {
        public bool waitingForPathCalculation;
        Seeker seeker;
        void Awake () => seeker = GetComponent<Seeker> ();
        void CancelCurrentPathRequest () => waitingForPathCalculation = false;
    }
}

public class AstarPath : MonoBehaviour {
    public static AstarPath active;
    public Pathfinding.AstarData data = new ();
    void Awake () => active = this;
}
