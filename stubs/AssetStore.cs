// Stand-ins for two asset-store parts: NGUI's TweenScale (the scripts only switch it on) and the minimap
// kit's bl_MiniMapItem (a marker on the minimap).
using UnityEngine;

public class TweenScale : Behaviour { }

public class bl_MiniMapItem : MonoBehaviour
{
	/// <summary>Removes the marker.</summary>
	public void DestroyItem (bool immediate) { Destroy (this); }
}
