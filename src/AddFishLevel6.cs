/// <summary>
/// Fish spawner on "AddFish" for levels 11-12; its values are set in the inspector.
/// </summary>
public class AddFishLevel6 : AddFishLevel {
}
