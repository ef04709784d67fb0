/// <summary>
/// Fish spawner on "AddFish" for levels 5-6; its values are set in the inspector.
/// </summary>
public class AddFishLevel3 : AddFishLevel {
}
