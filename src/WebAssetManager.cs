using UnityEngine;

public class WebAssetManager : MonoBehaviour {
	private static WebAssetManager instance;
	private string staticResourceBaseUrl;
	private string appBaseUrl;

	public static WebAssetManager Instance{
		get {
			// Created lazily on first access through Instance, on its own object: a component made
			// with new compares equal to null.
			if (instance == null)
				instance = new GameObject ("WebAssetManager").AddComponent<WebAssetManager> ();

			return instance;
		}
	}

	/// <summary>
	/// These properties use the stored instance field directly, so Instance must be read before
	/// they are used.
	/// </summary>
	public static string StaticResourceBaseUrl{
		set { instance.staticResourceBaseUrl = value; }
		get { return instance.staticResourceBaseUrl; }
	}

	public static string AppBaseUrl{
		set { instance.appBaseUrl = value; }
		get { return instance.appBaseUrl; }
	}

	void Awake(){
		// Keeps this object across scene loads.
		DontDestroyOnLoad (this);
	}
}
