/// <summary>
/// Fish spawner on "AddFish" for levels 19-26; its values are set in the inspector.
/// </summary>
public class AddFishLevel10 : AddFishLevel {
}
