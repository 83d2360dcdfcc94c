// Stand-in for the action-camera asset, which is not available here: only the members the game
// sets and reads. The real camera follows ObjectLookAt; here it only records it.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour {
    public GameObject ObjectLookAt;
    public GameObject ObjectLookAtRoot;
}

public class AS_RagdollReplace : MonoBehaviour {
    public GameObject LootAtObject;
}
