/// <summary>
/// Fish spawner on "AddFish" for levels 31-34; its values are set in the inspector.
/// </summary>
public class AddFishLevel16 : AddFishLevel {
}
