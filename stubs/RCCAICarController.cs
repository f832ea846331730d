// Stand-in for RCCAICarController of the outside vehicle-physics asset: the scripts only switch it off.
using UnityEngine;

[System.Serializable]
public class RCCAICarController : MonoBehaviour {
}
