// Stand-in for EasyFontTextMesh, a text mesh: it keeps its text and draws nothing.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string Text { get; set; }
}
