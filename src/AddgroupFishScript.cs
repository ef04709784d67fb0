/// <summary>
/// Group spawner on "AddGroupFish" (levels 15-18): GroupFish1/GroupFish2 prefabs at kinds 5-6.
/// </summary>
public class AddgroupFishScript : AddFishLevel {
}
