// Stand-in for the iTween plug-in's path component: a named object holding the nodes of a path.
using System.Linq;
using UnityEngine;

public class iTweenPath : MonoBehaviour {
	public Vector3[] nodes;

	public static Vector3[] GetPath(string name) { return FindObjectsOfType<iTweenPath>().First(p => p.name == name).nodes; }
}
