using UnityEngine;

/// <summary>
/// The start. It builds what the game's Unity scene and prefabs would hold: the singletons, the
/// screen managers with their screens, the round's objects and prefabs and the spots' level data,
/// with the values an inspector would set. Everything is built under an inactive root, which is
/// then activated, so every Awake sees a finished scene, as when Unity loads a scene.
/// A prefab is an inactive object under the inactive "Prefabs" root; its clones are active.
/// </summary>
public static partial class GameScene
{
	static GameObject mRoot, mPrefabs;

	public static void Build()
	{
		mRoot = new GameObject("GameScene");
		mRoot.SetActive(false);
		mPrefabs = new GameObject("Prefabs");
		mPrefabs.SetActive(false);
		BuildRound();
		BuildScreens();
		mRoot.SetActive(true);
	}

	// An object of the scene, under the scene root unless a parent is given.
	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = (parent != null ? parent : mRoot).transform;
		return go;
	}

	// A prefab: kept under the inactive prefab root, so nothing in it runs until it is cloned.
	static GameObject Prefab(string name)
	{
		return Make(name, mPrefabs);
	}

	// A blank placeholder texture.
	static Texture2D Blank(string name)
	{
		return new Texture2D { name = name };
	}

	// A GUITexture at (x, y) in viewport units, w x h pixels, centred there.
	static GUITexture Image(GameObject parent, string name, float x, float y, float w = 120, float h = 50)
	{
		GameObject go = Make(name, parent);
		go.transform.position = new Vector3(x, y, 1);
		GUITexture tex = go.AddComponent<GUITexture>();
		tex.texture = Blank(name);
		tex.pixelInset = new Rect(-w / 2, -h / 2, w, h);
		return tex;
	}

	// A button of a screen: its object name is the one the screen's manager compares.
	static GUIItemButton Button(GameObject screen, string name, float x, float y, float w = 120, float h = 50)
	{
		GUITexture tex = Image(screen, name, x, y, w, h);
		GUIItemButton button = tex.gameObject.AddComponent<GUIItemButton>();
		button._texNormalState = (Texture2D)tex.texture;
		button._texSelectedState = Blank(name + "Selected");
		return button;
	}

	// A GUIText at (x, y) in viewport units.
	static GUIText Label(GameObject parent, string name, float x, float y, string text = "")
	{
		GameObject go = Make(name, parent);
		go.transform.position = new Vector3(x, y, 2);
		GUIText label = go.AddComponent<GUIText>();
		label.text = text;
		return label;
	}

	// A 3D text at a world position.
	static TextMesh Text3D(GameObject parent, string name, Vector3 position, string text = "")
	{
		GameObject go = Make(name, parent);
		go.transform.position = position;
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}
}
