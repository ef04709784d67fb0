/// <summary>
/// Fish spawner on "AddFish" for levels 9-10; its values are set in the inspector.
/// </summary>
public class AddFishLevel5 : AddFishLevel {
}
