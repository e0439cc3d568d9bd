// Stand-in for 2D Toolkit's runtime (tk2dButton, tk2dSpriteCollectionData), outside code that can't be
// had here. The host wires each button as the scene's inspector does: the object and the method name
// that a click sends.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject target;
	public string method;

	// A click on a disabled button does nothing.
	void OnMouseUp ()
	{
		if (enabled && target != null)
			target.SendMessage (method);
	}
}

// A type only: src/tk2dRuntime names it and nothing calls it.
public class tk2dSpriteCollectionData
{
}
