// Stand-in for the minimap plug-in: the map's target, which the game sets, and each point's icon.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}

/// <summary>
/// Puts a point's icon on the minimap while the point is there.
/// </summary>
public class bl_MiniMapItem : MonoBehaviour
{
	GameObject icon;

	void Awake ()
	{
		icon = new GameObject (name + " icon");
	}

	public void DestroyItem (bool immediate)
	{
		Destroy (icon);
	}
}
