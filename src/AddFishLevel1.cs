/// <summary>
/// Fish spawner on "AddFish" for levels 1-2; its values are set in the inspector.
/// </summary>
public class AddFishLevel1 : AddFishLevel {
}
