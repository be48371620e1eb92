/*
 * Applies the current scene record to the shared level materials and to the directional light, and
 * publishes the record's item skin through the static index. Awake resets loadIndex, reskins
 * through FreashScene, and then reads the record again to get itemSkin.
 */
using UnityEngine;
using GameDataEditor;

public class SceneChanger : MonoBehaviour
{

	
	public Material road;
	public Material cliff;
	public Material two;
	public Material ground;
	public Material bottom;

	public static int index = 0;

	public static int loadIndex;

	void Awake()
	{
		loadIndex = 0;
		FreashScene ();

		GDESceneDataData data;
		Main.Sington().GetGameDate().TryGetCustom(Main.Sington().GetUserData().nowScene, out data);

		index = data.itemSkin;

	}

	public void FreashScene()
	{
		GDESceneDataData data;
		Main.Sington().GetGameDate().TryGetCustom(Main.Sington().GetUserData().nowScene, out data);

		// Each texture is loaded from Resources by the path stored in the record and set as the
		// material's _MainTex, so every renderer that uses these materials changes together.
		road.SetTexture ("_MainTex", Resources.Load (data.roadTexture) as Texture);

		cliff.SetTexture ("_MainTex",  Resources.Load (data.cliffTexture) as Texture);

		two.SetTexture ("_MainTex",  Resources.Load (data.twoTexture) as Texture);

		ground.SetTexture ("_MainTex",  Resources.Load (data.groundTexture) as Texture);

		bottom.SetTexture ("_MainTex",  Resources.Load (data.bottomTexture) as Texture);

		// The light is looked up by the object name "Directional light".
		GameObject.Find ("Directional light").gameObject.GetComponent<Light> ().intensity = data.light;
	}
}
