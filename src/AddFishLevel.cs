using UnityEngine;

/// <summary>
/// Keeps a level's fish swimming: while a kind has fewer swimming than its maximum, one more is
/// spawned at a random side edge. Kinds 0-4 are fish named "1001".."1005" (HealthScript counts
/// them down by name); kinds 5-6 are GroupFish1/GroupFish2, which keep their "(Clone)" name for
/// GroupFishScript. AddFishLevelN and AddgroupFishScript differ only in inspector values.
/// </summary>
public class AddFishLevel : MonoBehaviour {
	/// <summary>
	/// The level's top player score; the player grows at a third and two thirds of it.
	/// </summary>
	public int maxScoreFishPlayer;
	/// <summary>
	/// Fish levels the player's growth steps are measured against.
	/// </summary>
	public int scoreFish3;
	public int scoreFish4;

	public int numberFish1curnet;
	public int numberFish2curnet;
	public int numberFish3curnet;
	public int numberFish4curnet;
	public int numberFish5curnet;
	public int numberGroupFish1curnet;
	public int numberGroupFish2curnet;

	/// <summary>
	/// Prefab per kind (0-4: fish 1-5, 5-6: GroupFish1, GroupFish2); a null prefab is skipped.
	/// </summary>
	public GameObject[] prefabs;
	/// <summary>
	/// Most of each kind swimming at once, same index as prefabs.
	/// </summary>
	public int[] maxNumbers;
	/// <summary>
	/// Spawn x is minX or maxX, y random in minY..maxY.
	/// </summary>
	public float minX = -7f;
	public float maxX = 7f;
	public float minY = -4f;
	public float maxY = 4f;

	void Update () {
		for (int i = 0; i < prefabs.Length; i++) {
			if (prefabs [i] == null || Number (i) >= maxNumbers [i])
				continue;
			GameObject fish = Instantiate (prefabs [i]);
			fish.transform.position = new Vector3 (Random.Range (0, 2) == 0 ? minX : maxX, Random.Range (minY, maxY), 0);
			if (i < 5)
				fish.name = (1001 + i).ToString ();
			Number (i)++;
		}
	}

	/// <summary>
	/// The swimming count of kind i.
	/// </summary>
	ref int Number (int i) {
		switch (i) {
		case 0: return ref numberFish1curnet;
		case 1: return ref numberFish2curnet;
		case 2: return ref numberFish3curnet;
		case 3: return ref numberFish4curnet;
		case 4: return ref numberFish5curnet;
		case 5: return ref numberGroupFish1curnet;
		default: return ref numberGroupFish2curnet;
		}
	}
}
