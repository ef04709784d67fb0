/// <summary>
/// Fish spawner on "AddFish" for levels 27-30 and 35-40; its values are set in the inspector.
/// </summary>
public class AddFishLevel14 : AddFishLevel {
}
