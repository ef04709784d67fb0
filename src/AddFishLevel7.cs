/// <summary>
/// Fish spawner on "AddFish" for levels 13-14; its values are set in the inspector.
/// </summary>
public class AddFishLevel7 : AddFishLevel {
}
