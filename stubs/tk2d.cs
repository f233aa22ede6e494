// Stand-in for 2D Toolkit (tk2d): sprites keep the name of the sprite they show, and a button takes
// the touches that begin over its collider, as seen from its camera.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public string spriteName;
	public Color color = new Color(1, 1, 1, 1);

	public void SetSprite(string newSpriteName) { spriteName = newSpriteName; }
}

public class tk2dSlicedSprite : tk2dSprite
{
	public Vector2 dimensions;
}

public class tk2dSpriteCollectionData { }

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton source);

	public event ButtonHandlerDelegate ButtonDownEvent, ButtonUpEvent, ButtonPressedEvent;

	public Camera viewCamera;
	public GameObject targetObject;
	public string messageName = "";

	/// <summary>The finger that holds the button, or -1.</summary>
	public int finid = -1;

	void Update()
	{
		foreach (Touch t in Input.touches)
		{
			if (finid == -1 && t.phase == TouchPhase.Began && Over(t))
			{
				finid = t.fingerId;
				if (ButtonDownEvent != null) ButtonDownEvent(this);
			}
			else if (t.fingerId == finid && t.phase == TouchPhase.Ended)
			{
				finid = -1;
				if (ButtonUpEvent != null) ButtonUpEvent(this);
				if (!Over(t)) continue;
				if (ButtonPressedEvent != null) ButtonPressedEvent(this);
				if (targetObject) targetObject.SendMessage(messageName);
			}
		}
	}

	bool Over(Touch t)
	{
		RaycastHit hit;
		return collider.Raycast(viewCamera.ScreenPointToRay(t.position), out hit, 1e8f);
	}
}
