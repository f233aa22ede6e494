// Stand-in for NGUI: only the widget types and members that the game uses; it draws nothing.
using UnityEngine;

public class UIButtonColor : MonoBehaviour { }

public class UIButton : MonoBehaviour { }

public class EventDelegate { }

public class UITexture : MonoBehaviour
{
	public Material material;
	public Shader shader;
}
