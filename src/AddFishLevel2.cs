/// <summary>
/// Fish spawner on "AddFish" for levels 3-4; its values are set in the inspector.
/// </summary>
public class AddFishLevel2 : AddFishLevel {
}
