// Stand-in for SplineTrailRenderer, the boat's wake (a renderer, plain): it keeps its settings and
// draws nothing.
using UnityEngine;

public class SplineTrailRenderer : MonoBehaviour
{
	public bool emit = true;
	public Color vertexColor = new Color(1, 1, 1, 1);

	public void Clear() { }
}
