/*
 * Gathers the player's mask objects, eye and body renderers, eye materials and an origin transform
 * behind a lazily cached Instance.
 */
using UnityEngine;

public class ActivePlayerMasks : MonoBehaviour {
	public GameObject[] Masks;
	public SkinnedMeshRenderer eye;
	public SkinnedMeshRenderer body;
	public Material[] eyes; 

	public Transform Origin;
	private static ActivePlayerMasks _instance;
	public static ActivePlayerMasks Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ActivePlayerMasks>();
			}
			return _instance;
		}
	}
}
