/*
 * A component whose only method, Main, is empty, so attaching it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Cargo : MonoBehaviour {
	public virtual void  Main (){
	}
}
