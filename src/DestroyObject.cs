/*
 * Destroys its GameObject destroyTime seconds after Start, which is one second by default.
 */
using UnityEngine;

[System.Serializable]
public class DestroyObject : MonoBehaviour {

	public float destroyTime;

	public DestroyObject() {
		destroyTime = 1;
	}

	public virtual void Start() {
		Destroy(gameObject,destroyTime);
	}

}
