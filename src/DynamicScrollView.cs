using UnityEngine;

/// <summary>
/// The language list ("ScrollVewLanguage"): one ScrollItem row per flag under content.
/// </summary>
public class DynamicScrollView : MonoBehaviour {
	/// <summary>
	/// One flag per language, in the saved "Language" index order.
	/// </summary>
	public Sprite[] iconFlags;
	/// <summary>
	/// Row prefab carrying a ScrollItem.
	/// </summary>
	public GameObject itemPrefab;
	public Transform content;

	void Start () {
		for (int i = 0; i < iconFlags.Length; i++) {
			GameObject row = Instantiate (itemPrefab);
			row.transform.SetParent (content, false);
			ScrollItem item = row.GetComponent<ScrollItem> ();
			item.index = i;
			item.language = (Language)i;
			item.iconFlag.sprite = iconFlags [i];
			item.indexText.text = item.language.ToString ();
			item.dynamicScrollView = this;
		}
	}
}
